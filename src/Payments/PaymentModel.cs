/*
 * API input for a payment at a catering point: type byte, sum, and optional device, transaction,
 * user, card and external identifiers.
 */
namespace telmeRex.Services.Models.Payments;

/// <summary>
/// Payment Model used for input from API
/// </summary>
public class PaymentModel
{
    public int CateringPointId { get; set; }
    public byte Type { get; set; }
    public decimal Sum { get; set; }
    public int? DeviceId { get; set; }
    public int? DeviceTransactionId { get; set; }
    public int? UserId { get; set; }
    public string CardId { get; set; }
    public string ExternalId { get; set; }
    public string ExternalDeviceId { get; set; }
}
