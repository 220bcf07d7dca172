/*
 * Maps a DayOfWeek to its Russian name by indexing the array with the enum's integer value, so
 * Sunday is 0 and Monday is 1.
 */
namespace telmeRex.Utils;

public static class Convertion
{
    // In DayOfWeek order, Sunday first.
    private static readonly string[] RussianDaysOfWeek =
    {
        "Воскресенье", "Понедельник", "Вторник", "Среда", "Четверг", "Пятница", "Суббота"
    };

    public static string GetRussianDayOfWeek(DayOfWeek dayOfWeek) => RussianDaysOfWeek[(int)dayOfWeek];
}
