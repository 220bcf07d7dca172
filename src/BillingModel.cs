/*
 * Pairs a decimal card limit with a flag marking it as new.
 */
namespace telmeRex.Services.Models
{
    public class BillingModel
    {
        public decimal BankCardLimit { get; set; }
        public bool IsNewBankCardLimit { get; set; }
    }
}
