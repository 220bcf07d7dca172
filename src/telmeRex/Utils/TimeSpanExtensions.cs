namespace telmeRex.Utils;

public static class TimeSpanExtensions
{
    /// <summary>
    /// "hh:mm", e.g. 12:00; null for null.
    /// </summary>
    public static string ToHoursAndMinutes(this TimeSpan? time) => time?.ToString(@"hh\:mm");
}
