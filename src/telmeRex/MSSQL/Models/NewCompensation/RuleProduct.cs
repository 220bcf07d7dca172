/*
 * Ties a product type code to the restaurant groups allowed for it.
 */
namespace telmeRex.MSSQL.Models.NewCompensation;

public class RuleProduct
{
    public int ProductId { get; set; }
    public ICollection<RuleAllowedRestaurant> AllowedRestaurants { get; set; }
}
