/*
 * One debt entry: date as text, restaurant name and decimal sum.
 */
namespace telmeRex.Services.Models
{
    public class DebtOrder
    {
        public string Date { get; set; }
        public string RestaurantName { get; set; }
        public decimal Sum { get; set; }
    }
}
