/*
 * Data holder pairing a restaurant's id, name and address with legal entity, Inn and Ogrn strings.
 */
namespace telmeRex.Services.Models.Restaurants;

public class RestaurantInfoModel {
  public int RestaurantId { get; set; }
  public string RestaurantName { get; set; }
  public string RestaurantAddress { get; set; }
  public string LegalEntity { get; set; }
  public string Inn { get; set; }
  public string Ogrn { get; set; }
}
