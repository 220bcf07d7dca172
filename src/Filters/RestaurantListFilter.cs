/*
 * Bundles optional restaurant list criteria: coordinates, payment-type flags defaulting to false,
 * search text, sort type, offer flags and cuisine types as integers, with every other default
 * null.
 */
namespace telmeRex.Services.Models.Filters
{
    public record RestaurantListFilter(
        double? Latitude = null,
        double? Longitude = null,
        bool? QrPayment = false,
        bool? CardPayment = false,
        string SearchText = null,
        int? SortType = null,
        bool? BusinessLunch = null,
        bool? MenuDiscount = null,
        bool? SpecialOffers = null,
        bool? Gifts = null,
        IEnumerable<int> CuisineTypes = null);
}
