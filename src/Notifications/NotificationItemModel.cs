/*
 * Data carrier for one shown notification: id, numeric type, content, description, a
 * repeat-display flag and UTC time.
 */
using System;

namespace telmeRex.Services.Models.Notifications;

public class NotificationItemModel
{
    public int Id { get; set; }

    public int Type { get; set; }

    public string Content { get; set; }

    public string Description { get; set; }

    public bool ShowMoreTimes { get; set; }

    /// <summary>
    /// Date-Time of Notification in UTC
    /// </summary>
    public DateTime DateTimeUtc { get; set; }
}
