/*
 * Turns one compensation rule into display data for a staff member's local time: hh:mm window
 * bounds, the full amount, the amount left after this period's spending, and whether the window is
 * open now.
 */
using telmeRex.MSSQL.Models.NewCompensation;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Customer
{
    public class CompensationModel
    {
        public CompensationModel(Rule rule, decimal spentSumInPeriod, DateTime staffLocalDate)
        {
            From = rule.TimeFrom.HasValue ? rule.TimeFrom.Value.ToString(@"hh\:mm") : null;
            To = rule.TimeTo.HasValue ? rule.TimeTo.Value.ToString(@"hh\:mm") : null;
            Sum = rule.Amount;
            ActualSum = rule.Amount - spentSumInPeriod;
            // Start is inclusive and end exclusive, so with 12:00-15:00 the rule is active at
            // 12:00 but not at 15:00; a missing bound means inactive.
            IsActive = rule.TimeFrom.HasValue && rule.TimeTo.HasValue && rule.TimeFrom.Value <= staffLocalDate.TimeOfDay && rule.TimeTo.Value > staffLocalDate.TimeOfDay;
        }

        public CompensationModel() { }

        #region Properties
        public string From { get; set; }
        public string To { get; set; }
        public decimal Sum { get; set; }
        public decimal ActualSum { get; set; }
        public bool IsActive { get; set; }
        #endregion Properties
    }
}
