/*
 * Holds a long Id; StaffTests pass one to mark a bound card.
 */
namespace telmeRex.MSSQL.Models;

public class BindingCard
{
    public long Id { get; set; }
}
