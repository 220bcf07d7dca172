/*
 * Tests how an employee's settings become a period of balances and how orders and transactions
 * draw on it. RuleSettingsForDatePeriod maps Staff or future settings both ways and cuts its time
 * range into days. StaffPeriodData is built by Period from those settings, an optional card, the
 * savings and compensation data whose multi rules use UTC+3, and it then deducts orders in turn.
 * Each deduction changes the period's balances, so later orders within one test see what earlier
 * ones left. Period zeroes the limit and the personal balance before any deduction.
 */
using telmeRex.MSSQL.Models;
using telmeRex.MSSQL.Models.NewCompensation;
using telmeRex.Services.Models.Payments;
using telmeRex.Services.Models.Staff;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Tests;

// The dates below are read in the machine's time zone, which is UTC here.
public class StaffTests
{
    /// <summary>
    /// Midnight Monday in UTC; orders add hours to it.
    /// </summary>
    private static readonly DateTime MondayUtc = new(2026, 12, 14, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Compensation 300 and savings 100 with no MaxBalance; each call returns a new record, so a
    /// test can change it freely.
    /// </summary>
    private static MSSQL.Models.Staff Employee() => new() {
        Id = 11, ClientId = 3, Compensation = 300, MaxBalance = 0, AccumulatedCompensationSum = 100 };

    /// <summary>
    /// Wraps each multi rule with a time zone of 3, so rule windows are read as UTC+3; the optional
    /// card and client change how an exceeded order is answered.
    /// </summary>
    private static StaffPeriodData Period(MSSQL.Models.Staff staff, BindingCard card = null, Client client = null, List<Rule> multiRules = null)
    {
        var rule = RuleSettingsForDatePeriod.MapFromStaff(staff, multiRules);
        var compensation = new CompensationData(staff.Compensation,
            rule.MultiRules.Select(r => new CompensationMultiRule(r, timeZone: 3)).ToList());
        var period = new StaffPeriodData(rule, card, staff.AccumulatedCompensationSum, false, compensation, client);
        period.SetLimit(0, 0, 0, new List<SumDecompositionExtraData>());
        period.SetPersonalBalance(0, 0, new List<SumDecompositionExtraData>());
        return period;
    }

    [Fact]
    public void Calendar_list_cuts_the_period_into_days()
    {
        // Starts at 06:00 Monday and ends 2.5 days later, at 18:00 Wednesday, so the list has a
        // partial first day, one whole day and a partial last day.
        var start = new DateTime(2026, 12, 14, 6, 0, 0, DateTimeKind.Utc);
        var settings = new RuleSettingsForDatePeriod { StartDateTimeUtc = start, EndDateTimeUtc = start.AddDays(2.5) };

        var days = settings.GenerateCalendarList().ToList();

        Assert.Equal(3, days.Count);
        Assert.Equal(start, days[0].Item1);
        Assert.Equal(start.AddDays(2.5), days[2].Item2);
        Assert.Equal(new DateTime(2026, 12, 15), days[1].Item1);
        // Each day ends one millisecond before the next begins.
        Assert.Equal(days[1].Item1.AddMilliseconds(-1), days[0].Item2);
        Assert.Equal(days[2].Item1.AddMilliseconds(-1), days[1].Item2);

        settings = new RuleSettingsForDatePeriod { StartDateTimeUtc = start.AddHours(16), EndDateTimeUtc = start.AddDays(1) };
        // From 22:00 to 06:00 the next day the pieces start at 22:00 and at the following
        // midnight, written as 16 and 18 hours after the 06:00 start.
        Assert.Equal(new[] { start.AddHours(16), start.AddHours(18) }, settings.GenerateCalendarList().Select(d => d.Item1));
    }

    [Fact]
    public void Staff_settings_survive_the_round_trip_and_future_settings_keep_the_marked_fields()
    {
        var staff = new MSSQL.Models.Staff {
            Id = 11, Compensation = 300, ClientId = 3, CompensationType = 1, DailyCompensation = 50, FizikLimit = 1000,
            IsFizik = true, IsFizikBlocked = true, MaxBalance = 700, AccumulatedCompensationSum = 120, CalculateForWeekends = true,
            ChargeRuleId = 2, CompensationOnWeekends = true, CompensationRuleId = 4, CompensationTimeStart = TimeSpan.FromHours(12),
            CompensationTimeEnd = TimeSpan.FromHours(14), IsCompensationAccumulated = true, TimeLimitFrom = 600, TimeLimitTo = 900,
            WorkDaysCount = 22, СhargeOnWeekends = true, IsCompensationTimeLimit = true, IsAllowToBeFizik = true, IsNewFizikLimit = true };

        // IsMultiCompensation is still false, so the passed rule is dropped.
        var settings = RuleSettingsForDatePeriod.MapFromStaff(staff, new List<Rule> { new() });
        var back = settings.MapToStaff();

        Assert.True(settings.ChargeOnWeekends);
        Assert.Empty(settings.MultiRules);
        // Compares every Staff property by reflection, so a new property that the mapping skips
        // fails here.
        foreach (var property in typeof(MSSQL.Models.Staff).GetProperties())
            Assert.Equal(property.GetValue(staff), property.GetValue(back));

        staff.IsMultiCompensation = true;
        var future = new Staff_FutureSetting { StaffId = 11, StartDateTimeUtc = MondayUtc, Compensation = 400, MaxBalance = 50 };
        var rules = new List<Rule> { new() };
        // Takes the start, 400 and 50 from the future record, its default ChargeOnWeekends false
        // and its AccumulatedCompensationSum of 0 rather than the staff's 120.
        var fromFuture = RuleSettingsForDatePeriod.MapFromStaffFutureSetting(future, staff, rules);

        Assert.Equal((MondayUtc, 400m, 50m, false, (decimal?)0), (fromFuture.StartDateTimeUtc, fromFuture.Compensation,
            fromFuture.MaxBalance, fromFuture.ChargeOnWeekends, fromFuture.AccumulatedCompensationSum));
        // The future record has no Fizik or multi-compensation fields, so these come from the
        // staff.
        Assert.Equal(((decimal?)1000, true, true, true, true), (fromFuture.FizikLimit, fromFuture.IsFizik,
            fromFuture.IsFizikBlocked, fromFuture.IsNewFizikLimit, fromFuture.IsMultiCompensation));
        // The rule list is kept as the same instance.
        Assert.Same(rules, fromFuture.MultiRules);
    }

    [Fact]
    public void Order_is_paid_from_compensation_then_savings_and_the_next_one_exceeds_the_limit()
    {
        var period = Period(Employee());

        // 300 of compensation plus 50 of the 100 savings covers 350 with no surcharge, leaving 50
        // savings, a FreeBalance of 50 and a FreeLimit of 50.
        var first = period.DeductOrderFromBalance(MondayUtc.AddHours(13), 350, isDayOff: false, haveAlfaDebt: false);

        Assert.False(first.ExceedingLimit);
        Assert.Equal((350m, 0m, 0m, 50m, 50m), (first.Compensation, first.Surcharge, first.FreeCompensation, first.FreeBalance, first.FreeLimit));
        Assert.Equal(50, period.AccumulatedSumBalance);
        // Weekday name and day.month text come from the order time.
        Assert.Equal(("Понедельник", "14.12"), (first.DayOfWeek, first.ShortDate));
        Assert.Equal(PaymentOpportunityType.Default, first.PaymentOpportunityType);

        // 100 exceeds the 50 left, so nothing is deducted and savings stay at 50.
        var second = period.DeductOrderFromBalance(MondayUtc.AddHours(14), 100, false, false);

        Assert.True(second.ExceedingLimit);
        Assert.Equal(50, second.FreeLimit);
        Assert.Equal(50, period.AccumulatedSumBalance);
        // Without a card or a client allowing it, the outcome is HaveNotMoneyInWallet.
        Assert.Equal(PaymentOpportunityType.HaveNotMoneyInWallet, second.PaymentOpportunityType);

        // With a client whose IsFizikAllow is set, the same exceeded order asks for a transfer and
        // reports StaffAllowToBeFizik.
        var allowed = Period(Employee(), client: new Client { IsFizikAllow = true });
        allowed.DeductOrderFromBalance(MondayUtc.AddHours(13), 350, false, false);
        var exceeded = allowed.DeductOrderFromBalance(MondayUtc.AddHours(14), 100, false, false);
        Assert.Equal(PaymentOpportunityType.NeedTransferToCompensatOrder, exceeded.PaymentOpportunityType);
        Assert.True(exceeded.StaffAllowToBeFizik);
    }

    [Fact]
    public void Individual_payer_with_a_card_pays_the_rest_as_surcharge()
    {
        var staff = Employee();
        staff.IsFizik = true;
        staff.FizikLimit = 1000;
        var period = Period(staff, new BindingCard { Id = 1 });

        // 300 of compensation and 100 of savings give 400, and the other 100 is surcharge;
        // FreeLimit is 1000 - 500 = 500.
        var order = period.DeductOrderFromBalance(MondayUtc.AddHours(13), 500, false, false);

        Assert.Equal((false, 400m, 100m, 500m), (order.ExceedingLimit, order.Compensation, order.Surcharge, order.FreeLimit));
        Assert.True(order.HaveCurrentBindingCard);
        Assert.Equal(PaymentOpportunityType.Default, order.PaymentOpportunityType);

        // A new period with the same staff starts again at 100 savings; without a card the order
        // exceeds and asks for one.
        var noCard = Period(staff).DeductOrderFromBalance(MondayUtc.AddHours(13), 500, false, false);
        Assert.True(noCard.ExceedingLimit);
        Assert.Equal(PaymentOpportunityType.NeedAddCard, noCard.PaymentOpportunityType);
    }

    [Fact]
    public void Day_off_without_weekend_compensation_uses_savings_alone()
    {
        var period = Period(Employee());

        // On a day off compensation is restricted, so 80 comes from savings alone, leaving
        // FreeCompensation at 300 and savings at 100 - 80 = 20.
        var order = period.DeductOrderFromBalance(MondayUtc.AddHours(13), 80, isDayOff: true, haveAlfaDebt: false);

        Assert.True(order.RestrictionCompensation);
        Assert.Equal((80m, 300m, 20m), (order.Compensation, order.FreeCompensation, period.AccumulatedSumBalance));
        // 50 exceeds the 20 savings left.
        Assert.True(period.DeductOrderFromBalance(MondayUtc.AddHours(14), 50, true, false).ExceedingLimit);

        // No accumulation when the period ends on a day off, unless CompensationRuleId is 1.
        Assert.False(period.AccumulateCompensationOnEnd(endDateIsDayOff: true));
        Assert.True(period.AccumulateCompensationOnEnd(endDateIsDayOff: false));
        var staff = Employee();
        staff.CompensationRuleId = 1;
        Assert.True(Period(staff).AccumulateCompensationOnEnd(endDateIsDayOff: true));

        // With MaxBalance charged on days off, an order on one may reach MaxBalance whatever the compensation.
        staff = Employee();
        staff.MaxBalance = 200;
        staff.СhargeOnWeekends = true;
        var charged = Period(staff).DeductOrderFromBalance(MondayUtc.AddHours(13), 150, true, false);
        // Savings cover 100 and the other 50 is surcharge, so 150 stays within MaxBalance 200
        // without a card.
        Assert.Equal((false, 100m, 50m), (charged.ExceedingLimit, charged.Compensation, charged.Surcharge));
    }

    [Fact]
    public void Compensation_hours_limit_when_compensation_is_used()
    {
        var staff = Employee();
        staff.CompensationTimeStart = TimeSpan.FromHours(22);
        staff.CompensationTimeEnd = TimeSpan.FromHours(2);

        // 01:00 falls inside the window past midnight and 23:00 inside it before midnight.
        Assert.False(Period(staff).DeductOrderFromBalance(MondayUtc.AddHours(1), 50, false, false).RestrictionCompensation);
        Assert.False(Period(staff).DeductOrderFromBalance(MondayUtc.AddHours(23), 50, false, false).RestrictionCompensation);

        // At 13:00 compensation is restricted, so 50 comes from savings, leaving FreeCompensation
        // at 300 and FreeLimit at 100 - 50 = 50.
        var outside = Period(staff).DeductOrderFromBalance(MondayUtc.AddHours(13), 50, false, false);
        Assert.True(outside.RestrictionCompensation);
        Assert.Equal((50m, 300m, 50m), (outside.Compensation, outside.FreeCompensation, outside.FreeLimit));
    }

    [Fact]
    public void Multi_rule_order_uses_the_balance_of_the_rule_whose_window_holds_it()
    {
        var staff = Employee();
        staff.IsMultiCompensation = true;
        var lunch = new Rule { Id = Guid.NewGuid(), TimeFrom = TimeSpan.FromHours(12), TimeTo = TimeSpan.FromHours(14), Amount = 200 };
        var period = Period(staff, multiRules: new List<Rule> { lunch });

        // 12:00-14:00 at UTC+3 is 09:00-11:00 UTC.
        var inside = period.DeductOrderFromBalance(MondayUtc.AddHours(10), 150, false, false);
        // Inside the window 150 comes from the rule's 200, leaving 50 of it and the 100 savings
        // untouched.
        Assert.Equal((false, 150m, 50m, 100m), (inside.RestrictionCompensation, inside.Compensation, inside.FreeCompensation, period.AccumulatedSumBalance));

        // 12:00 UTC is 15:00 at UTC+3, outside the window, so the order starts from the 100
        // savings, takes 60 of them and leaves 40, with no free compensation.
        var outside = period.DeductOrderFromBalance(MondayUtc.AddHours(12), 60, false, false);
        Assert.True(outside.RestrictionCompensation);
        Assert.Equal((100m, 60m, 0m, 40m), (outside.StartedBalanceCompensation, outside.Compensation, outside.FreeCompensation, period.AccumulatedSumBalance));
        // The rule keeps its 50, since the order outside its window left it alone.
        Assert.Equal(50, period.CompensationData.MultiRules.Single().Balance);

        // 02:00-10:00 at UTC+3 starts at 23:00 UTC the day before.
        var breakfast = new Rule { Id = Guid.NewGuid(), TimeFrom = TimeSpan.FromHours(2), TimeTo = TimeSpan.FromHours(10), Amount = 200 };
        // Half an hour before Monday in UTC is 02:30 at UTC+3, inside the breakfast window, so 150
        // of its 200 is used, leaving 50 while the 100 savings stay.
        var early = Period(staff, multiRules: new List<Rule> { breakfast }).DeductOrderFromBalance(MondayUtc.AddHours(-0.5), 150, false, false);
        Assert.Equal((false, 50m, 100m), (early.RestrictionCompensation, early.FreeCompensation, early.FreeBalance - early.FreeCompensation));
    }

    [Fact]
    public void Committed_transactions_lower_the_compensation_balance()
    {
        var staff = Employee();
        staff.IsMultiCompensation = true;
        var period = Period(staff, multiRules: new List<Rule> {
            new() { Id = Guid.NewGuid(), TimeFrom = TimeSpan.FromHours(12), TimeTo = TimeSpan.FromHours(14), Amount = 200 } });

        // 10:00 UTC falls inside the 09:00-11:00 UTC window, and 16:00 UTC, which is 19:00 at
        // UTC+3, falls outside it.
        period.DeductFromBalance(new[] {
            new Transaction { CompensationSum = 120, DateTimeUtc = MondayUtc.AddHours(10) },
            new Transaction { CompensationSum = 30, DateTimeUtc = MondayUtc.AddHours(16) } });

        // The overall balance takes both transactions: 300 - 120 - 30 = 150.
        Assert.Equal(150, period.CompensationData.GetBalance());
        // At 10:00 the balance is the rule's 200 minus the 120 spent in its window, giving 80.
        Assert.Equal(80, period.CompensationData.GetBalance(MondayUtc.AddHours(10)));
    }
}
