/*
 * One ordered item with its name, description, count and price.
 */
namespace telmeRex.Services.Models.Reports.Operations;

public class OrderDetailsItemModel
{
    public string Name { get; set; }

    public string Description { get; set; }

    public int Count { get; set; }

    public decimal Price { get; set; }
}
