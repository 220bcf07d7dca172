/*
 * Pairs a points count with a prize name; views show the count as text.
 */
namespace telmeRex.MSSQL.Models;

public class CateringPoint_LoyaltyRule
{
    public int PointToPrize { get; set; }
    public string PrizeName { get; set; }
}
