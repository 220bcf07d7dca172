/*
 * Builds a named notification group from its notification types, marking each type subscribed
 * unless an unsubscribe entry has its id.
 */
using System.Collections.Generic;
using System.Linq;
using telmeRex.MSSQL;
using telmeRex.MSSQL.Models;
using Newtonsoft.Json;

namespace telmeRex.Services.Models.Notifications;

public class NotificationGroup
{
    public NotificationGroup(List<DicNotification> notifications, List<UnsubscribedNotification> unsubscribes)
    {
        DicNotification notificationType = notifications.FirstOrDefault();
        // With an empty list, or when the first type has no Group, the constructor returns early
        // and every property stays default, leaving Notifications null.
        if (notificationType?.Group == null) return;

        // Group id, name and priority come from the first entry only; .Value requires GroupId to
        // be set whenever Group is.
        Type = notificationType.GroupId!.Value;
        Name = notificationType.Group.Name;
        Priority = notificationType.Group.Priority;
        Notifications = notifications.Select(n =>
                new NotificationItem(n, unsubscribes.Any(un => un.NotificationTypeId == n.Id)))
            .ToArray();
    }

    public NotificationGroupType Type { get; set; }

    public string Name { get; set; }

    /// <summary>
    /// Priority is left out of Newtonsoft JSON output.
    /// </summary>
    [JsonIgnore] public int Priority { get; set; }

    public NotificationItem[] Notifications { get; set; }
}
