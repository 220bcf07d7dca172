/*
 * Holds the fields shared by RestaurantModel and RestaurantListModel, which fill them in their
 * constructors; it has no logic of its own.
 */
namespace telmeRex.Services.Models.Restaurants;

public class RestaurantModelBase {
  public int Id { get; set; }
  public bool IsReadyToConnect { get; set; }
  public string Name { get; set; }
  public string Address { get; set; }
  public string Description { get; set; }
  /// <summary>
  /// Null rather than empty when no phone remains after trimming.
  /// </summary>
  public string[] Phones { get; set; }
  public string WebSite { get; set; }
  public short TypeId { get; set; }
  public string TypeName { get; set; }
  public double? Latitude { get; set; }
  public double? Longitude { get; set; }
  /// <summary>
  /// These lists can be null, because both constructors set them to null when the source string or
  /// collection is empty.
  /// </summary>
  public IList<SpecialOffer> SpecialOffers { get; set; }
  public double Rating { get; set; }
  public string? Logo { get; set; }
  public IList<string> Images { get; set; }
  public string LunchTimeFrom { get; set; }
  public string LunchTimeTo { get; set; }

  public decimal? MinLunchPrice { get; set; }
  public decimal? MaxLunchPrice { get; set; }

  public int? LoyaltyPrice { get; set; }
  public string LoyaltyDescription { get; set; }
  public IList<LoyaltyRule> LoyaltyRules { get; set; }
  public string LunchDescription { get; set; }
  public string DeliveryDescription { get; set; }
  public string PromotionDescription { get; set; }
  public List<ScheduleDayModel> Schedule { get; set; }
  public bool CardPayment { get; set; }
  public bool QrPayment { get; set; }
  /// <summary>
  /// RestaurantListModel computes this from Schedule and the staff local time.
  /// </summary>
  public bool IsOpen { get; set; }
}
