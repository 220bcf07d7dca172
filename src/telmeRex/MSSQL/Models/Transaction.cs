/*
 * Holds one committed order's compensation part and its UTC time.
 */
namespace telmeRex.MSSQL.Models;

public class Transaction
{
    public decimal CompensationSum { get; set; }
    public DateTime DateTimeUtc { get; set; }
}
