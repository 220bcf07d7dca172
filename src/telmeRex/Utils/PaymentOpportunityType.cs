/*
 * Outcomes of a payment check; StaffTests expect Default when an order fits.
 */
namespace telmeRex.Utils;

public enum PaymentOpportunityType
{
    Default = 0,
    NeedTransferToCompensatOrder,
    NeedPay,
    NeedAddSum,
    NeedAddCard,
    HaveNotMoneyInWallet
}
