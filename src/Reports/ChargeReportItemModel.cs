/*
 * Carries one charge report row: a date string and three decimal sums for that date.
 */
namespace telmeRex.Services.Models.Reports; 

public class ChargeReportItemModel {
  public string Date { get; set; }
  public decimal CompensationChargedSum { get; set; }
  public decimal OrganizationLimitChargedSum { get; set; }
  public decimal ResetAccumulatedCompensationSum { get; set; }
}
