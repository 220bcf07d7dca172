/*
 * Extends the paginated filter with an optional latitude and longitude.
 */
namespace telmeRex.Services.Models.Filters.Delivery
{
    public class JoinRestaurantsFilterModel : PaginatedFilterModel
    {
        public double? Latitude { get; set; } 
        public double? Longitude { get; set; }
    }
}
