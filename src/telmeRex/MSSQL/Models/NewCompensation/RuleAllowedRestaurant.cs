/*
 * Points a rule product at the restaurant group it allows.
 */
namespace telmeRex.MSSQL.Models.NewCompensation;

public class RuleAllowedRestaurant
{
    public RestaurantGroup RestaurantGroup { get; set; }
}
