/*
 * Result of a payment: transaction id, string timestamps, optional sums, optional external Guid
 * and a message.
 */
using System;

namespace telmeRex.Services.Models.Payments;

public class PaymentResult
{
    public long TransactionId { get; set; }
    public string DateTimeUtc { get; set; }
    public string DateCreatedUtc { get; set; }
    /// <summary>
    /// The sum fields are nullable and stay null unless assigned.
    /// </summary>
    public decimal? Sum { get; set; }
    public decimal? CompensationSum { get; set; }
    public decimal? SurchargeSum { get; set; }

    /// <summary>
    /// Can be Error or Info message
    /// </summary>
    public string Message { get; set; }
    public Guid? ExternalId { get; set; }
}
