/*
 * Builds a restaurant model from a CateringPoint entity and its related collections. It fills the
 * same base fields as the list model, but computes rating, images, schedule, loyalty rules and
 * offers from those collections instead of from JSON strings. Empty collections give null lists.
 * Multi-compensation periods are taken from periodsData only when the flag passed in is set.
 */
using Newtonsoft.Json;
using telmeRex.MSSQL.Dtos.Restaurants;
using telmeRex.MSSQL.Models;
using telmeRex.Services.Models.Customer;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Restaurants;

public class RestaurantModel : RestaurantModelBase {
  public RestaurantModel(CateringPoint cateringPoint, string domain, bool chargeOnWeekends, bool isMultiCompensation, CompensationPeriodsWithRestaurants periodsData) {
    var phones = cateringPoint.Phones?.Trim(';').Trim();

    // Keeps one rating per StaffId, the first in collection order, so repeated ratings by the same
    // staff member count once.
    var ratings = cateringPoint.CateringPoint_Rating.GroupBy(r => r.StaffId)
                               .Select(r => r.First())
                               .ToArray();

    Id = cateringPoint.Id;
    IsReadyToConnect = cateringPoint.Status == 3;
    Name = cateringPoint.Name;
    Address = cateringPoint.Address;
    Phones = string.IsNullOrEmpty(phones)
               ? null
               : phones.Split(';');
    WebSite = cateringPoint.WebSite;
    LunchDescription = cateringPoint.LunchDescription;
    // Both lunch times use the same hh:mm:ss pattern as RestaurantListModel and stay null when
    // absent.
    LunchTimeFrom = cateringPoint.LunchTimeFrom?.ToString(@"hh\:mm\:ss");
    LunchTimeTo = cateringPoint.LunchTimeTo?.ToString(@"hh\:mm\:ss");
    MinLunchPrice = cateringPoint.MinLunchPrice;
    MaxLunchPrice = cateringPoint.MaxLunchPrice;
    PromotionDescription = cateringPoint.PromotionDescription;
    Description = cateringPoint.Description;
    LoyaltyPrice = cateringPoint.RubToPoint;
    LoyaltyDescription = cateringPoint.LoyaltyDescription;
    // A null TypeId becomes 0.
    TypeId = cateringPoint.TypeId.GetValueOrDefault();
    TypeName = cateringPoint.Type.Name;
    Latitude = cateringPoint.Lat;
    Longitude = cateringPoint.Lng;
    DeliveryDescription = cateringPoint.DeliveryDescription;
    QrPayment = cateringPoint.IsQrPaymentActive;
    CardPayment = cateringPoint.IsCardTelmeRexActive;
    ChargeOnWeekends = chargeOnWeekends;
    IsMultiCompensationActive = isMultiCompensation;
    // With the flag clear this is an empty array; with it set and periodsData null it is null;
    // otherwise it is whatever GetTimePeriods returns.
    MultiCompensation = isMultiCompensation ? periodsData?.GetTimePeriods(cateringPoint.Id) : Array.Empty<PeriodModel>();

    Logo = LogoPathBuilder.LogoPath(cateringPoint.LogoId, domain);

    // Computes the mean in decimal and rounds it to one place with Math.Round's default to-even
    // rule; for example, ratings 4, 5 and 4 give 13/3 = 4.33, stored as 4.3, and no ratings give
    // 0.
    Rating = ratings.Length == 0
               ? 0
               : (double)Math.Round(ratings.Sum(r => (decimal)r.Value) / ratings.Length, 1);

    Images = cateringPoint.CateringPoint_ImageStore.Count == 0
               ? null
               : cateringPoint.CateringPoint_ImageStore.Select(i => $"{domain}/image/image/{i.ImageId}").ToList();

    Schedule = cateringPoint.CateringPoint_Schedule.Count == 0
                 ? null
                 : cateringPoint.CateringPoint_Schedule.Select(s => new ScheduleDayModel {
                                  DayName = s.DayOfWeek.ToString(),
                                  TimeFrom = s.From?.ToString(),
                                  TimeTo = s.To?.ToString(),
                                  IsAroundTheClock = s.DayAndNight,
                                  UntilLastGuest = s.UntilLastGuest
                                })
                                .ToList();

    LoyaltyRules = cateringPoint.LoyaltyRules.Count == 0
                     ? null
                     : cateringPoint.LoyaltyRules.Select(lr => new LoyaltyRule {
                                      Value = lr.PointToPrize.ToString(),
                                      Name = lr.PrizeName
                                    })
                                    .ToList();

    SpecialOffers = cateringPoint.CateringPoint_SpecialOffers.Count == 0
                      ? null
                      : cateringPoint.CateringPoint_SpecialOffers.Select(s => new SpecialOffer {
                                       Type = s.Type,
                                       Name = s.TypeNavigation.Name,
                                       Description = s.Description
                                     })
                                     .ToList();
  }


  public bool ChargeOnWeekends { get; set; }
  public bool IsMultiCompensationActive { get; set; }
  public PeriodModel[] MultiCompensation { get; set; }
}
