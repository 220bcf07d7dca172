/*
 * Paged customer operation query with optional local date bounds, catering point types to match,
 * and free-text search.
 */
using telmeRex.Services.Models.Reports.Operations;

namespace telmeRex.Services.Models.Customer;

public class CustomerOperationFilter : PageFilter
{
    public DateTime? FromLocal { get; set; }
    public DateTime? ToLocal { get; set; }
    public CateringPointType[] CateringPointTypes { get; set; }
    public string SearchString { get; set; }
}
