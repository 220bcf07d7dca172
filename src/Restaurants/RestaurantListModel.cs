/*
 * Builds a restaurant list entry from a flat query row whose schedule, images, loyalty rules and
 * special offers arrive as JSON arrays of string key/value objects. Each JSON field is parsed with
 * Newtonsoft into the shared base-class lists, and a null or empty string yields a null list. The
 * parsed schedule is then matched against the given local time to set IsOpen. Compensation periods
 * are looked up by restaurant id in the supplied periods object.
 */
using Newtonsoft.Json;
using telmeRex.MSSQL.Dtos.Restaurants;
using telmeRex.MSSQL.Interfaces;
using telmeRex.MSSQL.Models;
using telmeRex.Services.Models.Customer;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Restaurants;

public class RestaurantListModel : RestaurantModelBase, ICateringPointId {
  public RestaurantListModel(GetRestaurantsListResult restaurant, string domain, CompensationPeriodsWithRestaurants periods,  DateTime staffLocalTime) {
    // Each schedule entry must hold DayOfWeek, DayAndNight and UntilLastGuest, and the two flags
    // go through bool.Parse; From and To are optional and become null when absent.
    var schedule = string.IsNullOrEmpty(restaurant.Schedule)
                     ? null
                     : JsonConvert
                       .DeserializeObject<List<Dictionary<string, string>>>(restaurant.Schedule)
                       .Select(s => new ScheduleDayModel {
                         DayName = s["DayOfWeek"],
                         TimeFrom = s.Keys.Contains("From") ? s["From"] : null,
                         TimeTo = s.Keys.Contains("To") ? s["To"] : null,
                         IsAroundTheClock = bool.Parse(s["DayAndNight"]),
                         UntilLastGuest = bool.Parse(s["UntilLastGuest"])
                       }).ToList();

    // Each image becomes a URL joined from the domain, the fixed /image/image/ path and ImageId;
    // for example, domain D and ImageId 7 give D/image/image/7.
    var images = string.IsNullOrEmpty(restaurant.Images)
                   ? null
                   : JsonConvert
                     .DeserializeObject<List<Dictionary<string, string>>>(restaurant.Images)
                     .Select(i => domain
                            + "/image/image/"
                            + i["ImageId"])
                     .ToList();

    var loyaltyRules = string.IsNullOrEmpty(restaurant.LoyaltyRules)
                         ? null
                         : JsonConvert
                           .DeserializeObject<List<Dictionary<string, string>>>(restaurant.LoyaltyRules)
                           .Select(lr => new LoyaltyRule {
                             Value = lr["PointToPrize"],
                             Name = lr["PrizeName"]
                           })
                           .ToList();

    // Type goes through Convert.ToInt32, so it must be a whole-number string; Description is
    // optional.
    var specialOffers = string.IsNullOrEmpty(restaurant.SpecialOffers)
                          ? null
                          : JsonConvert
                            .DeserializeObject<List<Dictionary<string, string>>>(restaurant.SpecialOffers)
                            .Select(lr => new SpecialOffer {
                              Type = Convert.ToInt32(lr["Type"]),
                              Name = lr["Name"],
                              Description = lr.ContainsKey("Description")
                                              ? lr["Description"]
                                              : null
                            })
                            .ToList();

    // Outer semicolons are trimmed before splitting, so "a;b;" becomes "a;b" and gives two phones,
    // while a value of only semicolons or spaces ends as null Phones.
    var phones = restaurant.Phones?.Trim(';').Trim();

    // True when any entry for the current weekday covers the local time of day; a null schedule
    // gives false through the ?? fallback.
    var isOpen =
      schedule?.Any(x => {
                 // DayName must be an integer in DayOfWeek numbering, where Sunday is 0. The times
                 // are parsed before the weekday check, so a malformed time on any entry reached
                 // before a match throws.
                 var dayOfWeek = int.Parse(x.DayName);

                 var timeFrom = string.IsNullOrEmpty(x.TimeFrom)
                                  ? (TimeSpan?)null
                                  : TimeSpan.Parse(x.TimeFrom);

                 var timeTo = string.IsNullOrEmpty(x.TimeTo)
                                ? (TimeSpan?)null
                                : TimeSpan.Parse(x.TimeTo);

                 if (dayOfWeek != (int)staffLocalTime.DayOfWeek)
                   return false;

                 if (x.IsAroundTheClock)
                   return true;

                 // A null timeFrom makes every lifted comparison false, so an entry without From
                 // opens only through IsAroundTheClock; UntilLastGuest keeps the place open from
                 // From to the end of the day whatever To says.
                 if (!x.IsAroundTheClock
                  && x.UntilLastGuest
                  && timeFrom <= staffLocalTime.TimeOfDay)
                   return true;

                 if (!x.IsAroundTheClock
                  && timeFrom <= staffLocalTime.TimeOfDay
                  && staffLocalTime.TimeOfDay <= timeTo)
                   return true;

                 // Matches hours that wrap past midnight against today's entry: with From 22:00
                 // and To 02:00, a time of 01:00 fails the check above but passes here because
                 // 01:00 <= 02:00.
                 if (!x.IsAroundTheClock
                  && timeFrom > timeTo
                  && (staffLocalTime.TimeOfDay <= timeTo
                   || staffLocalTime.TimeOfDay >= timeFrom))
                   return true;

                 return false;
               })
    ?? false;

    Id = restaurant.Id;
    IsReadyToConnect = restaurant.IsReadyToConnect;
    Name = restaurant.Name;
    Logo = LogoPathBuilder.LogoPath(restaurant.LogoImage, domain);
    Rating = restaurant.RatingAverage;
    Address = restaurant.Address;
    Phones = string.IsNullOrEmpty(phones)
               ? null
               : phones.Split(';');
    WebSite = restaurant.WebSite;
    Images = images;
    Schedule = schedule;
    LunchDescription = restaurant.LunchDescription;
    LunchTimeFrom = restaurant.LunchTimeFrom?.ToString(@"hh\:mm\:ss");
    LunchTimeTo = restaurant.LunchTimeTo?.ToString(@"hh\:mm\:ss");
    MinLunchPrice = restaurant.MinLunchPrice;
    MaxLunchPrice = restaurant.MaxLunchPrice;
    PromotionDescription = restaurant.PromotionDescription;
    Description = restaurant.Description;
    LoyaltyPrice = restaurant.RubToPoint;
    LoyaltyDescription = restaurant.LoyaltyDescription;
    LoyaltyRules = loyaltyRules;
    TypeId = restaurant.TypeId;
    TypeName = restaurant.TypeName;
    Latitude = restaurant.Latitude;
    Longitude = restaurant.Longitude;
    SpecialOffers = specialOffers;
    DeliveryDescription = restaurant.DeliveryDescription;
    QrPayment = restaurant.QrPayment;
    CardPayment = restaurant.CardPayment;

    // A null periods object and a null lookup result both give an empty array, so
    // MultiCompensation is never null after construction.
    MultiCompensation = periods?.GetTimePeriods(restaurant.Id)  ?? Array.Empty<PeriodModel>();

    IsOpen = isOpen;
  }


  /// <summary>
  /// The constructor leaves this at false.
  /// </summary>
  public bool IsLockedByCompensation { get; set; }
  
  public PeriodModel[] MultiCompensation { get; set; }
}
