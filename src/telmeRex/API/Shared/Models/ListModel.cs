/*
 * Wraps a list of items of any type in one settable property.
 */
namespace telmeRex.API.Shared.Models;

public class ListModel<T>
{
    public List<T> Items { get; set; }
}
