/*
 * Payment of an operation as compensation, surcharge and purse sums, plus whether the purse part
 * is paid.
 */
namespace telmeRex.Services.Models.Reports.Operations;

public class PaymentDetailsModel
{
    public decimal CompensationSum { get; set; }

    public decimal SurchargeSum { get; set; }

    public decimal PurseSum { get; set; }

    public bool IsPurseSumPaid { get; set; }
}
