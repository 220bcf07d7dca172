/*
 * Input for a payment opportunity check with date, sum, and optional user and card.
 */
using System.ComponentModel.DataAnnotations;

namespace telmeRex.Services.Models.Payments;

public class UserPaymentOpportunityParameterModel
{
    /// <summary>
    /// Requires text ending in the yyyy-mm-ddThh:mm:ssZ shape, the same shape
    /// PaymentOpportunityModel produces.
    /// </summary>
    [RegularExpression("\\d{4}-\\d{2}-\\d{2}T\\d{2}:\\d{2}:\\d{2}Z$", ErrorMessage = "Date is not valid (yyyy-mm-ddThh:mm:ssZ)")]
    public string SumDateTimeUtc { get; set; }

    public decimal Sum { get; set; }
    public int? UserId { get; set; }
    public string CardId { get; set; }
}
