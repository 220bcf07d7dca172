/*
 * Wraps the groups array passed to the constructor; the array reference is stored as given.
 */
namespace telmeRex.Services.Models.Notifications;

public class NotificationSettings
{
    public NotificationSettings(NotificationGroup[] notificationGroups)
    {
        NotificationGroups = notificationGroups;
    }

    public NotificationGroup[] NotificationGroups { get; set; }
}
