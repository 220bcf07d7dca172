/*
 * Pairs a points value, kept as a string, with a prize name.
 */
namespace telmeRex.Services.Models.Restaurants;

public class LoyaltyRule {
  public string Value { get; set; }
  public string Name { get; set; }
}
