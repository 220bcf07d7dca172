/*
 * Names one catering point that a restaurant group allows.
 */
namespace telmeRex.MSSQL.Models.NewCompensation;

public class AllowedCateringPointClient
{
    public int CateringPointId { get; set; }
}
