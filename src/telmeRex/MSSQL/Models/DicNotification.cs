/*
 * Holds a notification's id, its name, an optional group code and the group record.
 */
namespace telmeRex.MSSQL.Models;

public class DicNotification
{
    public int Id { get; set; }
    public string Name { get; set; }
    public NotificationGroupType? GroupId { get; set; }
    public DicNotificationGroup Group { get; set; }
}
