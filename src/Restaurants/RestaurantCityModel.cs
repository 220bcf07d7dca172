/*
 * Plain pair of a numeric id and a name, with no behavior.
 */
namespace telmeRex.Services.Models.Restaurants;

public class RestaurantCityModel {
  public int Id { get; set; }
  public string Name { get; set; }
}
