/*
 * One schedule day: the day and its times as strings, plus around-the-clock and until-last-guest
 * flags.
 */
namespace telmeRex.Services.Models.Restaurants;

public class ScheduleDayModel {
  public string DayName { get; set; }
  public string TimeFrom { get; set; }
  public string TimeTo { get; set; }
  public bool IsAroundTheClock { get; set; }
  public bool UntilLastGuest { get; set; }
}
