/*
 * Enum type named for order delivery kinds.
 */
namespace telmeRex.Utils;

public enum OrderDeliveryType
{
}
