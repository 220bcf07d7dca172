/*
 * Spending for a date string and restaurant, with the amounts spent from compensation and from
 * personal limit.
 */
namespace telmeRex.Services.Models.Reports;

public class SpendingReportItemModel
{
    public string Date { get; set; }
    public int RestaurantId { get; set; }
    public string RestaurantName { get; set; }
    public decimal CompensationSpentSum { get; set; }
    public decimal PersonalLimitSpentSum { get; set; }
}
