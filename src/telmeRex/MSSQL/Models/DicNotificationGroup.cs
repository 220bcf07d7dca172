/*
 * Holds a group name and a priority, which the serialized group view leaves out.
 */
namespace telmeRex.MSSQL.Models;

public class DicNotificationGroup
{
    public string Name { get; set; }
    public int Priority { get; set; }
}
