/*
 * Holds the name shown for a special offer type.
 */
namespace telmeRex.MSSQL.Models;

public class DicSpecialOfferType
{
    public string Name { get; set; }
}
