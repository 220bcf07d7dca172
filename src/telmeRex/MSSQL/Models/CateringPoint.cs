/*
 * Holds a catering point's stored details with its ratings, images, schedule, loyalty rules and
 * special offers, and RestaurantModel turns all of it into the details view. Each collection
 * starts empty rather than null, and RestaurantTests shows empty collections coming out of that
 * view as null.
 */
namespace telmeRex.MSSQL.Models;

public class CateringPoint
{
    public int Id { get; set; }
    /// <summary>
    /// RestaurantTests expects Status 3 to make the point ready to connect and Status 2 not to.
    /// </summary>
    public int Status { get; set; }
    public string Name { get; set; }
    public string Address { get; set; }
    public string Phones { get; set; }
    public string WebSite { get; set; }
    public string LunchDescription { get; set; }
    public TimeSpan? LunchTimeFrom { get; set; }
    public TimeSpan? LunchTimeTo { get; set; }
    public decimal? MinLunchPrice { get; set; }
    public decimal? MaxLunchPrice { get; set; }
    public string PromotionDescription { get; set; }
    public string Description { get; set; }
    public int? RubToPoint { get; set; }
    public string LoyaltyDescription { get; set; }
    public short? TypeId { get; set; }
    public DicCateringPointType Type { get; set; }
    public double? Lat { get; set; }
    public double? Lng { get; set; }
    public string DeliveryDescription { get; set; }
    public bool IsQrPaymentActive { get; set; }
    public bool IsCardTelmeRexActive { get; set; }
    public int? LogoId { get; set; }

    /// <summary>
    /// One staff member can hold several entries; RestaurantTests shows a repeat entry left out of
    /// the average.
    /// </summary>
    public ICollection<CateringPoint_Rating> CateringPoint_Rating { get; set; } = [];
    public ICollection<CateringPoint_ImageStore> CateringPoint_ImageStore { get; set; } = [];
    public ICollection<CateringPoint_Schedule> CateringPoint_Schedule { get; set; } = [];
    public ICollection<CateringPoint_LoyaltyRule> LoyaltyRules { get; set; } = [];
    public ICollection<CateringPoint_SpecialOffers> CateringPoint_SpecialOffers { get; set; } = [];
}
