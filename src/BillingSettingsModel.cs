/*
 * Carries billing period and compensation settings as plain values: amounts are decimal, type
 * codes are short integers, and period and time bounds are strings, so any parsing falls to
 * whoever reads them.
 */
namespace telmeRex.Services.Models
{
    public class BillingSettingsModel
    {
        public decimal CurrentLimit { get; set; }
        /// <summary>
        /// Nullable, so null means no id was given, distinct from any number.
        /// </summary>
        public long? CardId { get; set; }
        public decimal PeriodBalance { get; set; }
        public string PeriodStartUtc { get; set; }
        public string PeriodEndUtc { get; set; }
        public short PeriodType { get; set; }
        public short CompensationType { get; set; }
        public short? WorkDays { get; set; }
        public short CompensationResetType { get; set; }
        public bool IsCompensationAccumulated { get; set; }
        public decimal AccumulatedCompensationSum { get; set; }
        public bool CompensationOnWeekendsAllowed { get; set; }
        public string CompensationTimeLimitFrom { get; set; }
        public string CompensationTimeLimitTo { get; set; }
        public bool IsAllowedToBindCard { get; set; }
        public decimal CompensationSum { get; set; }
    }
}
