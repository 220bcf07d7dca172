/*
 * Pairs a decimal balance with a date value kept as a string.
 */
namespace telmeRex.Services.Models
{
    public class BalanceModel
    {
        public decimal ActualBalance { get; set; }
        public string ActualDateUtc { get; set; }
    }
}
