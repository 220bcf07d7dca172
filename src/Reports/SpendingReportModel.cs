/*
 * Spending report with totals for compensation, personal limit and overall sum, plus the item
 * rows.
 */
using System.Collections.Generic;

namespace telmeRex.Services.Models.Reports;

public class SpendingReportModel
{
    public decimal TotalCompensationSpentSum { get; set; }
    public decimal TotalPersonalLimitSpentSum { get; set; }
    public decimal TotalSum { get; set; }
    public IEnumerable<SpendingReportItemModel> Items { get; set; }
}
