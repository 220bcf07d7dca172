/*
 * Lists the allowed catering points; CompensationPeriodsTests expect a deleted group to allow
 * none.
 */
namespace telmeRex.MSSQL.Models.NewCompensation;

public class RestaurantGroup
{
    public bool IsDeleted { get; set; }
    public ICollection<AllowedCateringPointClient> AllowedCateringPointClients { get; set; }
}
