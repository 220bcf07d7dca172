/*
 * Holds one weekday's opening hours, both nullable, plus an all-day flag and an until-last-guest
 * flag.
 */
namespace telmeRex.MSSQL.Models;

public class CateringPoint_Schedule
{
    public int DayOfWeek { get; set; }
    public TimeSpan? From { get; set; }
    public TimeSpan? To { get; set; }
    public bool DayAndNight { get; set; }
    public bool UntilLastGuest { get; set; }
}
