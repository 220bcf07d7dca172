/*
 * Holds two settable integers, a page and a limit, for paging.
 */
namespace telmeRex.Services.Models.Customer;

public class PageFilter
{
    public int Page { get; set; }

    public int Limit { get; set; }
}
