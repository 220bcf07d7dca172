/*
 * Holds one compensation rule: an optional time window, an amount and its product restrictions.
 */
namespace telmeRex.MSSQL.Models.NewCompensation;

public class Rule
{
    public Guid Id { get; set; }
    public TimeSpan? TimeFrom { get; set; }
    public TimeSpan? TimeTo { get; set; }
    public decimal Amount { get; set; }
    public ICollection<RuleProduct> RuleProducts { get; set; }
}
