/*
 * Tests the two restaurant views. RestaurantListModel is built from a list-query row whose
 * collections arrive as JSON or delimited text, and RestaurantModel is built from a CateringPoint
 * with its collections. Both turn image and logo ids into links under the given domain, map
 * loyalty rules and offers, and attach the Delivery compensation windows allowed for the point.
 * The list view also works out whether the point is open at the given local time from that
 * weekday's schedule.
 */
using telmeRex.MSSQL.Dtos.Restaurants;
using telmeRex.MSSQL.Models;
using telmeRex.MSSQL.Models.NewCompensation;
using telmeRex.Services.Models.Customer;
using telmeRex.Services.Models.Restaurants;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Tests;

public class RestaurantTests
{
    private const string Domain = "https://api.example";
    private static readonly DateTime Monday = new(2026, 12, 14);

    /// <summary>
    /// Delivery periods from a rule limited to point 5, the id used by Row.
    /// </summary>
    private static CompensationPeriodsWithRestaurants DeliveryPeriods() =>
        new(new List<Rule> { CompensationPeriodsTests.DeliveryRuleForPoint(5) }, CateringPointProductType.Delivery);

    /// <summary>
    /// Point 5 with logo 17, image 42, two phones, one loyalty rule, one offer and a lunch start;
    /// the caller supplies the schedule text.
    /// </summary>
    private static GetRestaurantsListResult Row(string schedule) => new() {
        Id = 5, Name = "Столовая", LogoImage = 17, RatingAverage = 4.5,
        Schedule = schedule,
        Images = "[{\"ImageId\":\"42\"}]",
        Phones = ";+7 111;+7 222;",
        LoyaltyRules = "[{\"PointToPrize\":\"10\",\"PrizeName\":\"Кофе\"}]",
        SpecialOffers = "[{\"Type\":2,\"Name\":\"Скидка\"}]",
        LunchTimeFrom = new TimeSpan(12, 0, 0) };

    /// <summary>
    /// Builds a one-day schedule for DayOfWeek 1, the value DayOfWeek.Monday has, so it applies to
    /// the Monday dates.
    /// </summary>
    private static string Day(string from, string to) =>
        $"[{{\"DayOfWeek\":1,\"From\":\"{from}\",\"To\":\"{to}\",\"DayAndNight\":false,\"UntilLastGuest\":false}}]";

    [Fact]
    public void ListItem_is_built_from_the_stored_query_row()
    {
        // 10:00 on Monday lies within 09:00-18:00.
        var item = new RestaurantListModel(Row(Day("09:00", "18:00")), Domain, DeliveryPeriods(), Monday.AddHours(10));

        Assert.True(item.IsOpen);
        Assert.Equal(new[] { $"{Domain}/image/image/42" }, item.Images);
        Assert.Equal($"{Domain}/image/image/17", item.Logo);
        // The leading and trailing semicolons leave no empty entries.
        Assert.Equal(new[] { "+7 111", "+7 222" }, item.Phones);
        // PointToPrize arrives as text, and Value keeps it as text.
        Assert.Equal(("10", "Кофе"), (item.LoyaltyRules.Single().Value, item.LoyaltyRules.Single().Name));
        // Description stays null because the row's offer JSON has none.
        Assert.Equal((2, "Скидка", (string)null), (item.SpecialOffers.Single().Type, item.SpecialOffers.Single().Name, item.SpecialOffers.Single().Description));
        // The lunch start uses the TimeSpan's default text with seconds, unlike the hh:mm windows.
        Assert.Equal("12:00:00", item.LunchTimeFrom);
        // Point 5 is allowed by the delivery rule, so its window is attached.
        Assert.Equal(("12:00", "14:00"), (item.MultiCompensation.Single().From, item.MultiCompensation.Single().To));
    }

    [Fact]
    public void ListItem_is_open_only_within_todays_hours()
    {
        // 19:00 is after the 18:00 close.
        Assert.False(new RestaurantListModel(Row(Day("09:00", "18:00")), Domain, null, Monday.AddHours(19)).IsOpen);
        // Tuesday has no schedule entry, so the point is closed.
        Assert.False(new RestaurantListModel(Row(Day("09:00", "18:00")), Domain, null, Monday.AddDays(1).AddHours(10)).IsOpen);
        // A 20:00-02:00 entry crosses midnight; at 01:00 that Monday the test expects open, so the
        // early-morning part of the same day's entry counts.
        Assert.True(new RestaurantListModel(Row(Day("20:00", "02:00")), Domain, null, Monday.AddHours(1)).IsOpen);
        // 03:00 is past the 02:00 end and before 20:00.
        Assert.False(new RestaurantListModel(Row(Day("20:00", "02:00")), Domain, null, Monday.AddHours(3)).IsOpen);

        // A row with just an Id, and no periods passed, gives closed, no logo, null phones and an
        // empty compensation list.
        var empty = new RestaurantListModel(new GetRestaurantsListResult { Id = 6 }, Domain, null, Monday);
        Assert.Equal((false, (string)null, (string[])null), (empty.IsOpen, empty.Logo, empty.Phones));
        Assert.Empty(empty.MultiCompensation);
    }

    [Fact]
    public void Details_are_built_from_the_catering_point()
    {
        var point = new CateringPoint {
            Id = 5, Status = 3, Name = "Столовая", Type = new DicCateringPointType { Name = "Ресторан" },
            CateringPoint_Rating = new List<CateringPoint_Rating> {
                new() { StaffId = 1, Value = 4 }, new() { StaffId = 2, Value = 5 },
                new() { StaffId = 3, Value = 5 }, new() { StaffId = 1, Value = 1 } } };

        var model = new RestaurantModel(point, Domain, chargeOnWeekends: false, isMultiCompensation: true, DeliveryPeriods());

        // Averages one value per staff member: (4 + 5 + 5) / 3 = 4.67 shown as 4.7, with staff 1's
        // second rating of 1 left out.
        Assert.Equal(4.7, model.Rating);
        Assert.True(model.IsReadyToConnect);
        Assert.Equal("Ресторан", model.TypeName);
        // Empty collections come out as null, not as empty arrays.
        Assert.Null(model.Schedule);
        Assert.Null(model.Images);
        Assert.Null(model.LoyaltyRules);
        Assert.Null(model.SpecialOffers);
        // With isMultiCompensation true, point 5 gets the delivery window.
        Assert.Equal("12:00", model.MultiCompensation.Single().From);
        // Status 2 is not ready to connect.
        Assert.False(new RestaurantModel(new CateringPoint { Status = 2, Type = point.Type }, Domain, false, false, null).IsReadyToConnect);
    }

    [Fact]
    public void Details_map_the_point_collections()
    {
        var point = new CateringPoint {
            Id = 6, Type = new DicCateringPointType { Name = "Ресторан" }, LogoId = 17,
            CateringPoint_ImageStore = new List<CateringPoint_ImageStore> { new() { ImageId = 42 } },
            CateringPoint_Schedule = new List<CateringPoint_Schedule> { new() { DayOfWeek = 1, From = TimeSpan.FromHours(9), To = TimeSpan.FromHours(18) } },
            LoyaltyRules = new List<CateringPoint_LoyaltyRule> { new() { PointToPrize = 10, PrizeName = "Кофе" } },
            CateringPoint_SpecialOffers = new List<CateringPoint_SpecialOffers> {
                new() { Type = 2, TypeNavigation = new DicSpecialOfferType { Name = "Скидка" }, Description = "10%" } } };

        var model = new RestaurantModel(point, Domain, false, isMultiCompensation: false, DeliveryPeriods());

        // No ratings give 0.
        Assert.Equal(0, model.Rating);
        Assert.Equal($"{Domain}/image/image/17", model.Logo);
        Assert.Equal(new[] { $"{Domain}/image/image/42" }, model.Images);
        // DayName is the DayOfWeek number as text, and the times keep their seconds.
        Assert.Equal(("1", "09:00:00", "18:00:00"), (model.Schedule.Single().DayName, model.Schedule.Single().TimeFrom, model.Schedule.Single().TimeTo));
        Assert.Equal(("10", "Кофе"), (model.LoyaltyRules.Single().Value, model.LoyaltyRules.Single().Name));
        Assert.Equal((2, "Скидка", "10%"), (model.SpecialOffers.Single().Type, model.SpecialOffers.Single().Name, model.SpecialOffers.Single().Description));
        // Empty here because point 6 is not the one the delivery rule allows, and the flag is also
        // off.
        Assert.Empty(model.MultiCompensation);
    }
}
