/*
 * Holds a geographic coordinate pair with an address string.
 */
namespace telmeRex.Services.Models
{
    public class AddressModel
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string Address { get; set; }
    }
}
