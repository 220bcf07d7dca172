/*
 * Operation totals filter with a required From; the validator checks To only when it is set, and
 * then requires it strictly after From.
 */
using FluentValidation;

namespace telmeRex.Services.Models.Customer;

public class TotalOperationsFilter
{
    public DateTime? Month { get; init; }
    public DateTime From { get; init; }
    public DateTime? To { get; init; }
}

public class TotalOperationsFilterValidator : AbstractValidator<TotalOperationsFilter>
{
    public TotalOperationsFilterValidator()
    {
        RuleFor(x => x.To)
            .GreaterThan(x => x.From)
            .When(x => x.To.HasValue);
    }
}
