/*
 * Holds one staff member's compensation settings together with the UTC window they apply to, and
 * converts between that form and the Staff and Staff_FutureSetting entities. MapFromStaff stamps
 * the window start with the current UTC time, while MapFromStaffFutureSetting takes it from the
 * future setting. Both leave the end at default, so EndDateTimeUtc has to be assigned before
 * GenerateCalendarList is called. GenerateCalendarList then cuts the window into one UTC interval
 * per server-local calendar day, and MapToStaff copies the settings back into a new Staff.
 */
using telmeRex.MSSQL.Models.NewCompensation;

namespace telmeRex.Services.Models.Staff;

public class RuleSettingsForDatePeriod {
  /// <summary>
  /// GenerateCalendarList clamps its first and last intervals to these two bounds.
  /// </summary>
  public DateTime StartDateTimeUtc { get; set; }
  public DateTime EndDateTimeUtc { get; set; }

  public decimal Compensation { get; set; }
  public int ClientId { get; set; }
  public short CompensationType { get; set; }
  public decimal? DailyCompensation { get; set; }
  public decimal? FizikLimit { get; set; }
  public bool IsDeleted { get; set; }
  public bool IsFizik { get; set; }
  public bool IsFizikBlocked { get; set; }
  public decimal MaxBalance { get; set; }
  public decimal? AccumulatedCompensationSum { get; set; }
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

  public bool ChargeOnWeekends { get; set; }
  public bool? IsCompensationTimeLimit { get; set; }
  public bool? IsAllowToBeFizik { get; set; }

  public bool IsNewFizikLimit { get; set; }

  public int StaffId { get; set; }
  
  public bool IsMultiCompensation { get; set; }
  
  public List<Rule> MultiRules { get; set; }

  public IEnumerable<Tuple<DateTime, DateTime>> GenerateCalendarList() {
    // The day count comes from the local dates of the two ends, and the days start at the local
    // midnight of the start date, so a partial last day is kept; if the end's local date is two
    // or more days before the start's, Enumerable.Range throws on the negative count.
    var startDate = StartDateTimeUtc.ToLocalTime().Date;
    var days = Enumerable.Range(0, 1 + (EndDateTimeUtc.ToLocalTime().Date - startDate).Days)
                         .Select(offset => startDate.AddDays(offset));

    // Each local midnight is converted to its UTC instant; for example, with local time at UTC+3,
    // the midnight that starts a local day is 21:00 UTC on the previous day.
    var daysUtc = days.Select(day => day.ToUniversalTime());

    var calendarList = daysUtc.Select(day => {
      // The end is the next local midnight minus one millisecond. It is found by going back to
      // local time, adding a day and converting again, so a day that is 23 or 25 hours long across
      // a DST change gets its real length.
      var dayEnd = day.ToLocalTime().AddDays(1).ToUniversalTime().AddMilliseconds(-1);

      // Days ascend, so only the first interval can start before the window and only the last can
      // end after it. For example, at UTC+3 a window from 10:00 UTC on day 1 to 05:00 UTC on day 3
      // gives three intervals: 10:00 to 20:59:59.999 on day 1, 21:00 on day 1 to 20:59:59.999 on
      // day 2, and 21:00 on day 2 to 05:00 on day 3.
      var dayStart = day < StartDateTimeUtc ? StartDateTimeUtc : day;
      var dayEndDate = dayEnd > EndDateTimeUtc ? EndDateTimeUtc : dayEnd;

      return new Tuple<DateTime, DateTime>(dayStart, dayEndDate);
    });

    // ToList runs the lazy chain once, so every enumeration of the result sees the same intervals.
    return calendarList.ToList();
  }

  /// <summary>
  /// Creates a new Staff from these settings. StartDateTimeUtc, EndDateTimeUtc and MultiRules have
  /// no counterpart there and are dropped, and a null AccumulatedCompensationSum becomes 0.
  /// </summary>
  public MSSQL.Models.Staff MapToStaff() {
    return new MSSQL.Models.Staff {
      Id = StaffId,
      Compensation = Compensation,
      ClientId = ClientId,
      CompensationType = CompensationType,
      DailyCompensation = DailyCompensation,
      FizikLimit = FizikLimit,
      IsDeleted = IsDeleted,
      IsFizik = IsFizik,
      IsFizikBlocked = IsFizikBlocked,
      MaxBalance = MaxBalance,
      AccumulatedCompensationSum = AccumulatedCompensationSum.GetValueOrDefault(),
      CalculateForWeekends = CalculateForWeekends,
      ChargeRuleId = ChargeRuleId,
      CompensationOnWeekends = CompensationOnWeekends,
      CompensationRuleId = CompensationRuleId,
      CompensationTimeEnd = CompensationTimeEnd,
      CompensationTimeStart = CompensationTimeStart,
      IsCompensationAccumulated = IsCompensationAccumulated,
      TimeLimitFrom = TimeLimitFrom,
      TimeLimitTo = TimeLimitTo,
      WorkDaysCount = WorkDaysCount,
      СhargeOnWeekends = ChargeOnWeekends,
      IsCompensationTimeLimit = IsCompensationTimeLimit,
      IsAllowToBeFizik = IsAllowToBeFizik,
      IsNewFizikLimit = IsNewFizikLimit,
      IsMultiCompensation = IsMultiCompensation
    };
  }

  /// <summary>
  /// Describes the staff's current settings, with the window starting at Utils.NDateTime.UtcNow and
  /// the end left at default. The passed multiRules are kept only when staff.IsMultiCompensation is
  /// true; otherwise MultiRules is a new empty list, and with the flag set but no list passed it
  /// stays null.
  /// </summary>
  public static RuleSettingsForDatePeriod MapFromStaff(MSSQL.Models.Staff staff, List<Rule> multiRules = null) {
    return new RuleSettingsForDatePeriod {
      StartDateTimeUtc = Utils.NDateTime.UtcNow,
      EndDateTimeUtc = default,
      Compensation = staff.Compensation,
      ClientId = staff.ClientId,
      CompensationType = staff.CompensationType,
      DailyCompensation = staff.DailyCompensation,
      FizikLimit = staff.FizikLimit,
      IsDeleted = staff.IsDeleted,
      IsFizik = staff.IsFizik,
      IsFizikBlocked = staff.IsFizikBlocked,
      MaxBalance = staff.MaxBalance,
      AccumulatedCompensationSum = staff.AccumulatedCompensationSum,
      CalculateForWeekends = staff.CalculateForWeekends,
      ChargeRuleId = staff.ChargeRuleId,
      CompensationOnWeekends = staff.CompensationOnWeekends,
      CompensationRuleId = staff.CompensationRuleId,
      CompensationTimeEnd = staff.CompensationTimeEnd,
      CompensationTimeStart = staff.CompensationTimeStart,
      IsCompensationAccumulated = staff.IsCompensationAccumulated,
      TimeLimitFrom = staff.TimeLimitFrom,
      TimeLimitTo = staff.TimeLimitTo,
      WorkDaysCount = staff.WorkDaysCount,
      ChargeOnWeekends = staff.СhargeOnWeekends,
      IsCompensationTimeLimit = staff.IsCompensationTimeLimit,
      IsAllowToBeFizik = staff.IsAllowToBeFizik,
      IsNewFizikLimit = staff.IsNewFizikLimit,
      StaffId = staff.Id,
      IsMultiCompensation = staff.IsMultiCompensation,
      MultiRules = staff.IsMultiCompensation ? multiRules : new List<Rule>() 
    };
  }

  /// <summary>
  /// Builds the settings that take effect when the future setting starts. Because the
  /// multi-compensation flag and rules are read from currentStaff, a future setting cannot change
  /// whether multi-compensation applies, and multiRules is handled the same way as in MapFromStaff.
  /// </summary>
  public static RuleSettingsForDatePeriod MapFromStaffFutureSetting(MSSQL.Models.Staff_FutureSetting staffFutureSetting, MSSQL.Models.Staff currentStaff, List<Rule> multiRules = null) {
    return new RuleSettingsForDatePeriod {
      StartDateTimeUtc = staffFutureSetting.StartDateTimeUtc,                                     // из Staff_FutureSetting
      EndDateTimeUtc = default,
      Compensation = staffFutureSetting.Compensation,                                             // из Staff_FutureSetting
      ClientId = staffFutureSetting.ClientId,                                                     // из Staff_FutureSetting
      CompensationType = staffFutureSetting.CompensationType,                                     // из Staff_FutureSetting
      DailyCompensation = staffFutureSetting.DailyCompensation,                                   // из Staff_FutureSetting
      FizikLimit = currentStaff.FizikLimit,                                                       // из Staff (!)
      IsDeleted = staffFutureSetting.IsDeleted,                                                   // из Staff_FutureSetting
      IsFizik = currentStaff.IsFizik,                                                             // из Staff (!)
      IsFizikBlocked = currentStaff.IsFizikBlocked,                                               // из Staff (!)
      MaxBalance = staffFutureSetting.MaxBalance,                                                 // из Staff_FutureSetting
      AccumulatedCompensationSum = staffFutureSetting.AccumulatedCompensationSum,                 // из Staff_FutureSetting
      CalculateForWeekends = staffFutureSetting.CalculateForWeekends,                             // из Staff_FutureSetting
      ChargeRuleId = staffFutureSetting.ChargeRuleId,                                             // из Staff_FutureSetting
      CompensationOnWeekends = staffFutureSetting.CompensationOnWeekends,                         // из Staff_FutureSetting
      CompensationRuleId = staffFutureSetting.CompensationRuleId,                                 // из Staff_FutureSetting
      CompensationTimeEnd = staffFutureSetting.CompensationTimeEnd,                               // из Staff_FutureSetting
      CompensationTimeStart = staffFutureSetting.CompensationTimeStart,                           // из Staff_FutureSetting
      IsCompensationAccumulated = staffFutureSetting.IsCompensationAccumulated,                   // из Staff_FutureSetting
      TimeLimitFrom = staffFutureSetting.TimeLimitFrom,                                           // из Staff_FutureSetting
      TimeLimitTo = staffFutureSetting.TimeLimitTo,                                               // из Staff_FutureSetting
      WorkDaysCount = staffFutureSetting.WorkDaysCount,                                           // из Staff_FutureSetting
      ChargeOnWeekends = staffFutureSetting.СhargeOnWeekends,                                     // из Staff_FutureSetting
      IsCompensationTimeLimit = staffFutureSetting.IsCompensationTimeLimit,                       // из Staff_FutureSetting
      IsAllowToBeFizik = staffFutureSetting.IsAllowToBeFizik,                                     // из Staff_FutureSetting
      IsNewFizikLimit = currentStaff.IsNewFizikLimit,                                             // из Staff (!)
      StaffId = staffFutureSetting.StaffId,
      IsMultiCompensation = currentStaff.IsMultiCompensation,                                     // из Staff (!)
      MultiRules = currentStaff.IsMultiCompensation ? multiRules : new List<Rule>()               // из Staff (!)
    };
  }
}
