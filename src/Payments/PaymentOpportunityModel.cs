/*
 * Immutable answer describing what a user may pay: sums, card binding state, bank debt flag and a
 * message, all fixed once in the constructor.
 */
using System;

namespace telmeRex.Services.Models.Payments;

public class PaymentOpportunityModel
{
    public decimal Sum { get; }
    public decimal CompensationSum { get; }
    public decimal PurseSum { get; }
    public string SumDateTimeUtc { get; }
    public bool HasBindingCard { get; }
    public bool IsAllowToBindCard { get; }
    public bool HasBankDebt { get; }
    public string Message { get; }

    public PaymentOpportunityModel(decimal sum, decimal compensationSum, decimal purseSum, DateTime nowUtc, bool hasBindingCard, bool isAllowToBindCard, bool hasBankDebt, string message)
    {
        Sum = sum;
        CompensationSum = compensationSum;
        PurseSum = purseSum;
        // Formatted with the invariant culture and a literal Z suffix; the DateTime Kind is not
        // checked or converted, so nowUtc must already hold UTC.
        SumDateTimeUtc = nowUtc.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);
        HasBindingCard = hasBindingCard;
        IsAllowToBindCard = isAllowToBindCard;
        HasBankDebt = hasBankDebt;
        Message = message;
    }
}
