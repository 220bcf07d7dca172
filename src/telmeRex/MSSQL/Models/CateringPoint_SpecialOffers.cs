/*
 * Holds an offer's type code, its named type record and a description.
 */
namespace telmeRex.MSSQL.Models;

public class CateringPoint_SpecialOffers
{
    public int Type { get; set; }
    public DicSpecialOfferType TypeNavigation { get; set; }
    public string Description { get; set; }
}
