/*
 * Holds one offer's numeric type, its name and optional description text.
 */
namespace telmeRex.Services.Models.Restaurants;

public class SpecialOffer {
  public int Type { get; set; }
  public string Name { get; set; }
  public string Description { get; set; }
}
