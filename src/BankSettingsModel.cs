/*
 * Groups a card string, a limit scheme code, an optional limit sum and DebtOrder entries.
 */
namespace telmeRex.Services.Models
{
    public class BankSettingsModel
    {
        public string BankCard { get; set; }
        public int LimitScheme { get; set; }
        public decimal? LimitSum { get; set; }
        public IEnumerable<DebtOrder> DebtOrders { get; set; }
    }
}
