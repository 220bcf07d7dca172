/*
 * Bundles notification items with three flags telling whether specific notifications should be
 * shown.
 */
using System.Collections.Generic;

namespace telmeRex.Services.Models.Notifications;

public class NotificationsModel
{
    public bool ShowCylenoNotification { get; set; }
    public bool ShowDalromexNotification { get; set; }
    public bool ShowQuarantineNotification { get; set; }
    public IEnumerable<NotificationItemModel> Notifications { get; set; }
}
