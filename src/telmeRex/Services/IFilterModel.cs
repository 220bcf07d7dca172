/*
 * Interface with no members, usable as a marker on types.
 */
namespace telmeRex.Services;

public interface IFilterModel
{
}
