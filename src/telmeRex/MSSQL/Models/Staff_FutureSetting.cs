/*
 * Holds settings that take effect for an employee from StartDateTimeUtc. It repeats most Staff
 * fields but has no Fizik or multi-compensation fields. StaffTests shows MapFromStaffFutureSetting
 * taking every field held here from this record, including defaults such as a zero
 * AccumulatedCompensationSum, and taking the missing ones from the current Staff.
 */
namespace telmeRex.MSSQL.Models;

public class Staff_FutureSetting
{
    public int StaffId { get; set; }
    public DateTime StartDateTimeUtc { get; set; }
    public decimal Compensation { get; set; }
    public int ClientId { get; set; }
    public short CompensationType { get; set; }
    public decimal? DailyCompensation { get; set; }
    public bool IsDeleted { get; set; }
    public decimal MaxBalance { get; set; }
    public decimal AccumulatedCompensationSum { get; set; }
    public bool CalculateForWeekends { get; set; }
    public short ChargeRuleId { get; set; }
    public bool CompensationOnWeekends { get; set; }
    public short CompensationRuleId { get; set; }
    public TimeSpan? CompensationTimeEnd { get; set; }
    public TimeSpan? CompensationTimeStart { get; set; }
    public bool IsCompensationAccumulated { get; set; }
    public int TimeLimitFrom { get; set; }
    public int TimeLimitTo { get; set; }
    public short? WorkDaysCount { get; set; }
    public bool СhargeOnWeekends { get; set; }
    public bool? IsCompensationTimeLimit { get; set; }
    public bool? IsAllowToBeFizik { get; set; }
}
