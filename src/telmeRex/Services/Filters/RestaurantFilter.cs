/*
 * Search and sort criteria for restaurants; only SortType carries a Required attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace telmeRex.Services.Filters
{
    public class RestaurantFilter
    {
        public string Name { get; set; }
        [Required]
        public int SortType { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        /// <summary>
        /// Nullable flags can be left unset, unlike CardPayment and QrPayment, which always hold
        /// true or false.
        /// </summary>
        public bool? Loyalty { get; set; }
        public bool? MenuDiscount { get; set; }
        public bool? SpecialOffers { get; set; }
        public bool? LunchNow { get; set; }
        public bool? Gifts { get; set; }
        public IEnumerable<int> CuisineTypes { get; set; }
        public bool CardPayment { get; set; }
        public bool QrPayment { get; set; }
    }
}
