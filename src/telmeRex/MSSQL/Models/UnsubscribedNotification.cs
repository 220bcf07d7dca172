/*
 * Names one notification type the user has unsubscribed from.
 */
namespace telmeRex.MSSQL.Models;

public class UnsubscribedNotification
{
    public int NotificationTypeId { get; set; }
}
