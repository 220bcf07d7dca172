/*
 * One restaurant phone number tagged with its PhoneType.
 */
namespace telmeRex.Services.Models.Reports.Operations;

public class RestaurantPhoneModel
{
    public string PhoneNumber { get; set; }

    public PhoneType PhoneType { get; set; }
}
