/*
 * Plain data holder for a restaurant's id, name, address, date-time string, numeric type, logo,
 * cuisine names and optional order minimums.
 */
namespace telmeRex.Services.Models.Restaurants;

public class NewRestaurantModel {
  public long Id { get; set; }
  public string Name { get; set; }
  public string Address { get; set; }
  public string DateTimeUtc { get; set; }
  public int Type { get; set; }
  public string Logo { get; set; }
  public IEnumerable<string> Cuisines { get; set; }
  public decimal? MinOrderSum { get; set; }
  public decimal? MinOrderTime { get; set; }
}
