/*
 * Flat account snapshot that holds every field of BillingSettingsModel and BalanceModel under the
 * same names, plus BankSettingsModel's card and limit fields but a DebtSum total instead of its
 * DebtOrders list, and adds spending, vacation, organisation-limit and multi-compensation values;
 * money is decimal while dates and times are strings.
 */
namespace telmeRex.Services.Models
{
    public class CustomerAccountModel
    {
        public string Username { get; set; }
        public decimal CurrentLimit { get; set; }
        /// <summary>
        /// Nullable members such as this one, WorkDays, LimitSum, ActualLimitSum, DailyCompensation
        /// and OrganisationLimit let absence be told apart from zero.
        /// </summary>
        public long? CardId { get; set; }
        public decimal ActualBalance { get; set; }
        public string ActualDateUtc { get; set; }
        public decimal PeriodBalance { get; set; }
        public string PeriodStartUtc { get; set; }
        public string PeriodEndUtc { get; set; }
        public short PeriodType { get; set; }
        public short CompensationType { get; set; }
        public short? WorkDays { get; set; }
        public short CompensationResetType { get; set; }
        public bool IsCompensationAccumulated { get; set; }
        public decimal AccumulatedCompensationSum { get; set; }
        public decimal SpentSum { get; set; }
        public bool CompensationOnWeekendsAllowed { get; set; }
        public string CompensationTimeLimitFrom { get; set; }
        public string CompensationTimeLimitTo { get; set; }
        public string BankCard { get; set; }
        public bool IsAllowedToBindCard { get; set; }
        public bool BankCardHasExpired { get; set; }
        public decimal DebtSum { get; set; }
        public int LimitScheme { get; set; }
        public decimal? LimitSum { get; set; }
        public decimal CompensationSum { get; set; }
        public decimal MaxBalanceSum { get; set; }
        public decimal ActualCompensationSum { get; set; }
        public decimal? ActualLimitSum { get; set; }
        public decimal? DailyCompensation { get; set; }
        /// <summary>
        /// Vacation bounds are plain strings; nothing here checks their format or that start
        /// precedes end.
        /// </summary>
        public string VacationDateStart { get; set; }
        public string VacationDateEnd { get; set; }
        public decimal? OrganisationLimit { get; set; }
        public string MaxBalanceTimeLimitFrom { get; set; }
        public string MaxBalanceTimeLimitTo { get; set; }
        public bool MaxBalanceOnWeekendsAllowed { get; set; }
        /// <summary>
        /// The flag and the MultiCompensation array are independent members; the class does not
        /// keep them consistent.
        /// </summary>
        public bool IsMultiCompensation { get; set; }
        public Services.Models.Customer.CompensationModel[] MultiCompensation { get; set; }
        public bool IsFizikBlocked { get; set; }
    }
}
