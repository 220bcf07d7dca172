/*
 * Short restaurant info for report rows: name, logo and phone list.
 */
namespace telmeRex.Services.Models.Reports.Operations;

public class RestaurantItemModel
{
    public string Name { get; set; }

    public string Logo { get; set; }

    public RestaurantPhoneModel[] Phones { get; set; }
}
