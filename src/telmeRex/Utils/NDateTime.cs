/*
 * Exposes the current UTC time through one static property.
 */
namespace telmeRex.Utils;

public static class NDateTime
{
    public static DateTime UtcNow => DateTime.UtcNow;
}
