/*
 * Runs three console demonstrations of the service models and prints what each returns. The first
 * shows validation errors for a join application, the second the compensation message for two
 * time-window rules, and the third how one order is split between compensation with savings and
 * the employee's own money. Each block builds its own inputs inline, so the blocks share no state.
 */
using telmeRex.MSSQL.Models.NewCompensation;
using telmeRex.Services.Models;
using telmeRex.Services.Models.Customer;
using telmeRex.Services.Models.Payments;
using telmeRex.Services.Models.Staff;

// A partner's join application whose KPP is one digit short.
var application = new JoinPartnersModel(
    "Столовая", "Москва, ул. Ленина, 1", "site.com", null, "7701234567",
    "ООО Столовая", "Иванов И. И.", "Директор", "77010100", "1027700000001", "Москва, ул. Ленина, 1",
    "044525225", "Банк", "30101810400000000225", "40702810000000000001", true, 20,
    "Пётр", "Менеджер", "+7 900 000-00-00", "partner@site.com");
Console.WriteLine("Join application:");
// Each failed check prints as the property name and its message; an application with no errors
// prints just the heading.
foreach (var error in new JoinPartnersModelValidator().Validate(application).Errors)
    Console.WriteLine($"  {error.PropertyName}: {error.ErrorMessage}");

// An employee's compensation message for a lunch rule and a dinner rule.
var rules = new List<Rule>
{
    new() { Id = Guid.NewGuid(), TimeFrom = new TimeSpan(12, 0, 0), TimeTo = new TimeSpan(14, 0, 0), Amount = 300 },
    new() { Id = Guid.NewGuid(), TimeFrom = new TimeSpan(18, 0, 0), TimeTo = new TimeSpan(20, 0, 0), Amount = 200 }
};
Console.WriteLine("Compensation message:");
Console.WriteLine("  " + new CompensationPeriods(rules).GetMessage(chargeOnWeekends: false, isAllowPersonalFunds: true));

// An order of 350 by an employee with 300 of compensation and 100 in savings.
var staff = new telmeRex.MSSQL.Models.Staff { Id = 1, ClientId = 1, Compensation = 300, AccumulatedCompensationSum = 100 };
// The period gets the mapped settings, a null card and client, the savings of 100 and compensation
// data with no multi rules.
var period = new StaffPeriodData(RuleSettingsForDatePeriod.MapFromStaff(staff), null, staff.AccumulatedCompensationSum,
    false, new CompensationData(staff.Compensation, new List<CompensationMultiRule>()), null);
period.SetLimit(0, 0, 0, new List<SumDecompositionExtraData>());
period.SetPersonalBalance(0, 0, new List<SumDecompositionExtraData>());
// StaffTests expects the same 300 and 100 at 13:00 to give 350 from compensation and savings, 0
// own money, 0 compensation left and 50 savings left.
var split = period.DeductOrderFromBalance(new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc), 350, isDayOff: false, haveAlfaDebt: false);
Console.WriteLine("Order split:");
Console.WriteLine($"  sum {split.Sum}: compensation and savings {split.Compensation}, own money {split.Surcharge}, " +
                  $"compensation left {split.FreeCompensation}, savings left {period.AccumulatedSumBalance}, limit left {split.FreeLimit}");
