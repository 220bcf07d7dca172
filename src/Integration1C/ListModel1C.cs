/*
 * Shared ListModel extended with an extra Count property.
 */
using telmeRex.API.Shared.Models;

namespace telmeRex.Services.Models.Integration1C;

public class ListModel1C<T> : ListModel<T>
{
    public int Count { get; set; }
}
