/*
 * Holds one rating value together with the rating staff member's id.
 */
namespace telmeRex.MSSQL.Models;

public class CateringPoint_Rating
{
    public int StaffId { get; set; }
    public int Value { get; set; }
}
