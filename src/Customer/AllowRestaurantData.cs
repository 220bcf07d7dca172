/*
 * Carries whether a restaurant is allowed, plus optional compensation periods defaulting to null.
 */
namespace telmeRex.Services.Models.Customer
{
    public record AllowRestaurantData(bool IsAllowedRestaurant, CompensationPeriodsWithRestaurants Periods = null);
}
