/*
 * Tests the compensation period models built from rules. CompensationPeriods picks the rule active
 * at a given time, lists each rule's window as text and builds the message shown to the user.
 * CompensationPeriodsWithRestaurants also narrows each rule to the catering points its Delivery
 * product allows. Shared helpers build rules with whole-hour windows, a rule restricted to one
 * point through product, group and allowed-point records, and point lists on which CheckPoints
 * marks the locked ones. RestaurantTests reuses the rule helpers.
 */
using telmeRex.MSSQL.Dtos.Restaurants;
using telmeRex.MSSQL.Models.NewCompensation;
using telmeRex.Services.Models.Customer;
using telmeRex.Services.Models.Restaurants;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Tests;

public class CompensationPeriodsTests
{
    /// <summary>
    /// Midnight on a Monday with Unspecified kind; tests add hours to it to get local times of day.
    /// </summary>
    private static readonly DateTime Monday = new(2026, 12, 14);

    /// <summary>
    /// Internal so that RestaurantTests can reuse it. The hours count from midnight, so Rule(12,
    /// 14, 300) is the 12:00-14:00 window worth 300, and its RuleProducts stays null.
    /// </summary>
    internal static Rule Rule(int fromHour, int toHour, decimal amount) =>
        new() { Id = Guid.NewGuid(), TimeFrom = TimeSpan.FromHours(fromHour), TimeTo = TimeSpan.FromHours(toHour), Amount = amount };

    /// <summary>
    /// Builds the 12:00-14:00 rule worth 300 whose one product allows just the given point, through
    /// one restaurant group that groupDeleted can mark deleted.
    /// </summary>
    internal static Rule DeliveryRuleForPoint(int cateringPointId, bool groupDeleted = false)
    {
        var rule = Rule(12, 14, 300);
        rule.RuleProducts = new List<RuleProduct> {
            new() {
                // Matched by the enum's integer value, so periods built for Catering ignore this
                // restriction, as the Catering test shows.
                ProductId = (int)CateringPointProductType.Delivery,
                AllowedRestaurants = new List<RuleAllowedRestaurant> {
                    new() {
                        RestaurantGroup = new RestaurantGroup {
                            IsDeleted = groupDeleted,
                            AllowedCateringPointClients = new List<AllowedCateringPointClient> { new() { CateringPointId = cateringPointId } } } } } } };
        return rule;
    }

    /// <summary>
    /// Builds list items from rows carrying just an Id, with no compensation periods.
    /// </summary>
    private static List<RestaurantListModel> Points(params int[] ids) =>
        ids.Select(id => new RestaurantListModel(new GetRestaurantsListResult { Id = id }, "https://x", null, Monday)).ToList();

    /// <summary>
    /// Runs CheckPoints over fresh points 5 and 6 with a callback that sets IsLockedByCompensation,
    /// then returns the ids it marked. New points each call keep results from carrying over between
    /// assertions.
    /// </summary>
    private static int[] Locked(CompensationPeriodsWithRestaurants periods, DateTime localTime, bool isDayOff)
    {
        var points = Points(5, 6);
        periods.CheckPoints(points, chargeOnWeekends: false, localTime, isDayOff, p => p.IsLockedByCompensation = true);
        return points.Where(p => p.IsLockedByCompensation).Select(p => p.Id).ToArray();
    }

    [Fact]
    public void Periods_give_the_active_rule_the_periods_and_the_message()
    {
        var lunch = Rule(12, 14, 300);
        var periods = new CompensationPeriods(new List<Rule> { lunch, Rule(18, 20, 200) });

        // 13:00 lies inside 12:00-14:00, but 14:00 does not, so a window's end is excluded.
        Assert.Same(lunch, periods.GetActiveRule(Monday.AddHours(13)));
        Assert.Null(periods.GetActiveRule(Monday.AddHours(14)));
        // Each rule's window comes out as hh:mm text.
        Assert.Equal(new[] { ("12:00", "14:00"), ("18:00", "20:00") }, periods.TimePeriods.Select(p => (p.From, p.To)));
        // With chargeOnWeekends false the message limits payment to weekdays, and
        // isAllowPersonalFunds appends the personal-funds sentence; the next assertion flips both
        // flags and both additions disappear.
        Assert.Equal("Оплата компенсацией доступна по будням в периоды: 12:00-14:00, 18:00-20:00. В остальное время вы можете расплатиться личными средствами",
            periods.GetMessage(chargeOnWeekends: false, isAllowPersonalFunds: true));
        Assert.Equal("Оплата компенсацией доступна в периоды: 12:00-14:00, 18:00-20:00",
            periods.GetMessage(chargeOnWeekends: true, isAllowPersonalFunds: false));
    }

    [Fact]
    public void Periods_without_rules_give_the_deny_message()
    {
        var periods = new CompensationPeriods(new List<Rule>());

        // With no rules the deny message is used, still followed by the personal-funds sentence
        // when that is allowed.
        Assert.Equal("Оплата компенсацией недоступна. Но вы можете расплатиться личными средствами", periods.GetMessage(false, true));
        // The static deny message depends on the personal-funds flag alone.
        Assert.Equal("Оплата компенсацией недоступна", CompensationPeriods.GetCompensationDenyMessage(false));
    }

    [Fact]
    public void Delivery_periods_hold_only_the_points_the_rule_allows()
    {
        var rule = DeliveryRuleForPoint(5);
        var delivery = new CompensationPeriodsWithRestaurants(new List<Rule> { rule }, CateringPointProductType.Delivery);
        var inside = Monday.AddHours(13);

        // Point 5 gets the rule's window and point 6, which the rule does not allow, gets none.
        Assert.Single(delivery.GetTimePeriods(5));
        Assert.Empty(delivery.GetTimePeriods(6));
        // At 13:00 on a workday point 5 has an active period, so point 6 is the one locked.
        Assert.Equal(new[] { 6 }, Locked(delivery, inside, isDayOff: false));
        // On a day off with chargeOnWeekends false even point 5 is locked.
        Assert.Equal(new[] { 5, 6 }, Locked(delivery, inside, isDayOff: true));
        // At 15:00 the window has closed, so both points are locked.
        Assert.Equal(new[] { 5, 6 }, Locked(delivery, Monday.AddHours(15), isDayOff: false));

        // Allowing needs an allowed point, a time inside a window, and either a workday or
        // chargeOnWeekends.
        Assert.True(delivery.IsAllowByNow(5, isDayOff: false, inside, chargeOnWeekends: false));
        Assert.False(delivery.IsAllowByNow(6, isDayOff: false, inside, chargeOnWeekends: false));
        Assert.False(delivery.IsAllowByNow(5, isDayOff: true, inside, chargeOnWeekends: false));
        Assert.True(delivery.IsAllowByNow(5, isDayOff: true, inside, chargeOnWeekends: true));

        // A point with periods gets a message naming its windows; point 6, with none, gets the
        // plain deny message.
        Assert.Equal("Сейчас оплата компенсацией недоступна. Она доступна по будням в периоды: 12:00-14:00. Но вы можете расплатиться личными средствами",
            delivery.GetMessageByNow(false, 5, true));
        Assert.Equal("Оплата компенсацией недоступна. Но вы можете расплатиться личными средствами", delivery.GetMessageByNow(false, 6, true));
    }

    [Fact]
    public void Catering_periods_hold_every_point_and_a_deleted_group_allows_none()
    {
        // Catering periods skip the Delivery restriction, so point 6 still gets the window and
        // nothing is locked at 13:00.
        var catering = new CompensationPeriodsWithRestaurants(new List<Rule> { DeliveryRuleForPoint(5) }, CateringPointProductType.Catering);
        Assert.Single(catering.GetTimePeriods(6));
        Assert.Empty(Locked(catering, Monday.AddHours(13), isDayOff: false));

        // A deleted restaurant group allows no point, so even point 5 gets no period and both
        // points are locked.
        var deleted = new CompensationPeriodsWithRestaurants(new List<Rule> { DeliveryRuleForPoint(5, groupDeleted: true) }, CateringPointProductType.Delivery);
        Assert.Empty(deleted.GetTimePeriods(5));
        Assert.Equal(new[] { 5, 6 }, Locked(deleted, Monday.AddHours(13), isDayOff: false));

        // A rule with no products carries no point restriction, so Delivery periods give it to
        // point 6 as well.
        var unrestricted = new CompensationPeriodsWithRestaurants(new List<Rule> { Rule(12, 14, 300) }, CateringPointProductType.Delivery);
        Assert.Single(unrestricted.GetTimePeriods(6));
    }

    [Fact]
    public void CompensationModel_shows_what_is_left_of_a_rule_and_whether_it_is_active()
    {
        var rule = Rule(12, 14, 300);

        // 350 spent against a 300 rule gives an ActualSum of 300 - 350 = -50, while Sum stays the
        // rule's amount. 12:00, the window start, counts as active.
        var model = new CompensationModel(rule, 350, Monday.AddHours(12));

        Assert.Equal((-50m, 300m, "12:00", "14:00", true), (model.ActualSum, model.Sum, model.From, model.To, model.IsActive));
        // 14:00, the window end, is not active.
        Assert.False(new CompensationModel(rule, 0, Monday.AddHours(14)).IsActive);
    }
}
