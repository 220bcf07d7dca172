/*
 * Holds a catering point type's name, shown as the details' TypeName.
 */
namespace telmeRex.MSSQL.Models;

public class DicCateringPointType
{
    public string Name { get; set; }
}
