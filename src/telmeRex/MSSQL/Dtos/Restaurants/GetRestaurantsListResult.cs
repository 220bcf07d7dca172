/*
 * Holds one restaurant row of a list query as flat values. Several of its collections arrive
 * packed into strings, and RestaurantListModel unpacks them, as RestaurantTests shows.
 */
namespace telmeRex.MSSQL.Dtos.Restaurants;

public class GetRestaurantsListResult
{
    public int Id { get; set; }
    public bool IsReadyToConnect { get; set; }
    public string Name { get; set; }
    public int? LogoImage { get; set; }
    public double RatingAverage { get; set; }
    public string Address { get; set; }
    /// <summary>
    /// Semicolon-separated; RestaurantTests expects leading and trailing separators to yield no
    /// empty entries.
    /// </summary>
    public string Phones { get; set; }
    public string WebSite { get; set; }
    /// <summary>
    /// JSON array of objects with an ImageId, each turned into an image link.
    /// </summary>
    public string Images { get; set; }
    /// <summary>
    /// JSON array of days with DayOfWeek, From, To and two all-day flags.
    /// </summary>
    public string Schedule { get; set; }
    public string LunchDescription { get; set; }
    public TimeSpan? LunchTimeFrom { get; set; }
    public TimeSpan? LunchTimeTo { get; set; }
    public decimal? MinLunchPrice { get; set; }
    public decimal? MaxLunchPrice { get; set; }
    public string PromotionDescription { get; set; }
    public string Description { get; set; }
    public int? RubToPoint { get; set; }
    public string LoyaltyDescription { get; set; }
    public string LoyaltyRules { get; set; }
    public short TypeId { get; set; }
    public string TypeName { get; set; }
    public double? Latitude { get; set; }
    public double? Longitude { get; set; }
    public string SpecialOffers { get; set; }
    public string DeliveryDescription { get; set; }
    public bool QrPayment { get; set; }
    public bool CardPayment { get; set; }
}
