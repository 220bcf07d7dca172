/*
 * Holds one image id from a catering point's image list.
 */
namespace telmeRex.MSSQL.Models;

public class CateringPoint_ImageStore
{
    public int ImageId { get; set; }
}
