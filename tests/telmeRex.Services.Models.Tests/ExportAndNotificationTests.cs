/*
 * Tests mapping and serialization of export, report, notification and payment models. The cases
 * cover a client copied into its export model, a report close time kept alongside its UTC value,
 * and notification groups marked with unsubscribes. They also cover a payment answer whose time
 * text round-trips into the next request, and a delivery dish written as JSON under its own field
 * names.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using telmeRex.MSSQL;
using telmeRex.MSSQL.Models;
using telmeRex.Services.Models.Integration1C;
using telmeRex.Services.Models.Notifications;
using telmeRex.Services.Models.Payments;
using telmeRex.Services.Models.Reports;

namespace telmeRex.Services.Models.Tests;

public class ExportAndNotificationTests
{
    [Fact]
    public void EmployerClient_copies_the_client_and_its_cabinet_price()
    {
        var client = new Client1 {
            Id = 7, OrganizationName = "ООО Ромашка", INN = "7701234567", KPP = "770101001", BankName = "Банк",
            CommissionLunch = 1.5, ClinetTypeId = 2, ClientCabinetPrice = 500 };

        // Copies the client field by field, reading ClinetTypeId into ClientTypeId.
        var model = new EmployerClient1CModel(client);

        Assert.Equal((7, "ООО Ромашка", "7701234567", "770101001", "Банк", 1.5),
            (model.Id, model.OrganizationName, model.INN, model.KPP, model.BankName, model.CommissionLunch));
        Assert.Equal((short)2, model.ClientTypeId);
        Assert.Equal(500, model.ClientCabinetPrice);
    }

    [Fact]
    public void Report1C_keeps_the_close_date_three_hours_ahead_of_utc()
    {
        // Built with an Unspecified 12:00 close time.
        var report = new Report1CModel { CloseDate = new DateTime(2026, 12, 14, 12, 0, 0) };

        // The UTC value is the close time minus three hours, 12:00 giving 09:00, with Utc kind.
        Assert.Equal(new DateTime(2026, 12, 14, 9, 0, 0), report.CloseDateUtc);
        Assert.Equal(DateTimeKind.Utc, report.CloseDateUtc!.Value.Kind);
        // An unset close time gives a null UTC value.
        Assert.Null(new Report1CModel().CloseDateUtc);

        // Setting the UTC value writes the close time three hours later, so 09:00 becomes 12:00,
        // and reading it back returns the same UTC value.
        report.CloseDateUtc = new DateTime(2026, 12, 15, 9, 0, 0, DateTimeKind.Utc);
        Assert.Equal((new DateTime(2026, 12, 15, 12, 0, 0), new DateTime(2026, 12, 15, 9, 0, 0)), (report.CloseDate, report.CloseDateUtc));
    }

    [Fact]
    public void NotificationGroup_marks_unsubscribed_items_and_hides_its_priority()
    {
        var group = new DicNotificationGroup { Name = "Заказы", Priority = 5 };
        var notifications = new List<DicNotification> {
            new() { Id = 1, Name = "Заказ принят", GroupId = (NotificationGroupType)2, Group = group },
            new() { Id = 2, Name = "Заказ доставлен", GroupId = (NotificationGroupType)2, Group = group } };

        // Notification 2 is listed as unsubscribed, so just notification 1 stays subscribed.
        var settings = new NotificationSettings(new[] {
            new NotificationGroup(notifications, new List<UnsubscribedNotification> { new() { NotificationTypeId = 2 } }) });

        var result = Assert.Single(settings.NotificationGroups);
        // The group's type and name come from the notifications' GroupId and Group.
        Assert.Equal(((NotificationGroupType)2, "Заказы"), (result.Type, result.Name));
        Assert.Equal(new[] { ((NotificationTypes)1, true), ((NotificationTypes)2, false) },
            result.Notifications.Select(n => (n.Type, n.IsSubscribed)));
        // The group record holds Priority, but the serialized group view does not.
        Assert.DoesNotContain("Priority", Newtonsoft.Json.JsonConvert.SerializeObject(result));
    }

    [Fact]
    public void PaymentOpportunity_date_can_be_sent_back_with_the_next_request()
    {
        // The constructor takes the UTC time as a DateTime, and the next assertion shows it
        // exposed as ISO 8601 text with a Z suffix.
        var answer = new PaymentOpportunityModel(350, 300, 50, new DateTime(2026, 12, 14, 9, 5, 7, DateTimeKind.Utc), true, true, false, null);
        // The text goes back unchanged, and the request model passes data-annotation validation
        // with it.
        var next = new UserPaymentOpportunityParameterModel { SumDateTimeUtc = answer.SumDateTimeUtc, Sum = answer.Sum };

        Assert.Equal("2026-12-14T09:05:07Z", answer.SumDateTimeUtc);
        Assert.True(Validator.TryValidateObject(next, new ValidationContext(next), null, validateAllProperties: true));
    }

    [Fact]
    public void DeliveryDish_is_written_in_snake_case_with_its_sum()
    {
        var dish = new DeliveryOrderDishItemModel { DishCode = "A1", DishName = "Борщ", DishCount = 2, DishPrice = 150 };

        // Properties serialize under JSON names that differ from the property names.
        var json = JsonSerializer.Serialize(dish);

        Assert.Contains("\"external_article\":\"A1\"", json);
        Assert.Contains("\"quantity\":2", json);
        Assert.Contains("\"price\":150", json);
        // monetary is derived as count times price, so 2 × 150 = 300.
        Assert.Contains("\"monetary\":300", json);
        // The dish name survives a round trip.
        Assert.Equal("Борщ", JsonSerializer.Deserialize<DeliveryOrderDishItemModel>(json)!.DishName);
    }
}
