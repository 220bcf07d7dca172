/*
 * Pairs a start and an end time kept as text, such as 12:00.
 */
namespace telmeRex.MSSQL.Dtos.Restaurants;

public class PeriodModel
{
    public PeriodModel(string from, string to)
    {
        From = from;
        To = to;
    }

    public string From { get; set; }
    public string To { get; set; }
}
