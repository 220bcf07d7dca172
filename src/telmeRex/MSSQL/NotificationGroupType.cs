/*
 * Enum of notification group codes, used through integer casts in tests.
 */
namespace telmeRex.MSSQL;

public enum NotificationGroupType
{
}
