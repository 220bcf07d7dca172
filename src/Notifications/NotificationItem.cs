/*
 * View of one notification type and whether the user is subscribed to it.
 */
using telmeRex.MSSQL;
using telmeRex.MSSQL.Models;

namespace telmeRex.Services.Models.Notifications;

public class NotificationItem
{
    public NotificationItem(DicNotification notification, bool isUnsubscribed)
    {
        Name = notification.Name;
        // The entity Id is cast directly to NotificationTypes, so ids must match the enum values.
        Type = (NotificationTypes)notification.Id;
        // Subscription is the negation of the unsubscribed flag.
        IsSubscribed = !isUnsubscribed;
    }

    public NotificationItem()
    {
    }

    public string Name { get; set; }

    public NotificationTypes Type { get; set; }

    public bool IsSubscribed { get; set; }
}
