/*
 * Filter carrying a single product code string, with no validation attributes.
 */
namespace telmeRex.Services.Filters
{
    public class ProductFilter
    {
        public string Code { get; set; }
    }
}
