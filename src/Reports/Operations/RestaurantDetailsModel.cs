/*
 * Restaurant requisites for operation details: id, name, address, legal entity, INN and OGRN.
 */
namespace telmeRex.Services.Models.Reports.Operations;

public class RestaurantDetailsModel
{
    public int Id { get; set; }

    public string Name { get; set; }

    public string Address { get; set; }

    public string LegalEntity { get; set; }

    public string Inn { get; set; }

    public string Ogrn { get; set; }
}
