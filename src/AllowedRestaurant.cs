/*
 * Plain holder of a restaurant's numeric id, name and address.
 */
namespace telmeRex.Services.Models
{
    public class AllowedRestaurant
    {
        public int Id { get; set; }
        public string RestaurantName { get; set; }
        public string RestaurantAddress { get; set; }
    }
}
