/*
 * Enum of notification type codes, cast from notification ids in tests.
 */
namespace telmeRex.MSSQL;

public enum NotificationTypes
{
}
