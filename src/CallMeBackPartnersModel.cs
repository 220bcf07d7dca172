/*
 * Positional record for a partner callback request and its FluentValidation rules requiring name,
 * email and phone.
 */
using FluentValidation;

namespace telmeRex.Services.Models
{
    public record CallMeBackPartnersModel(string Name, string Email, string Phone);

    public class CallMeBackPartnersModelValidator : AbstractValidator<CallMeBackPartnersModel>
    {
        public CallMeBackPartnersModelValidator()
        {
            RuleFor(x => x.Name)
                .NotEmpty();

            RuleFor(x => x.Email)
                .NotEmpty()
                .Matches(@"^[\w.-]+@(?:[A-Za-z0-9](?:[A-Za-z0-9-]{0,61}[A-Za-z0-9])?\.)+[A-Za-z]{2,7}$");

            RuleFor(x => x.Phone)
                .NotEmpty();
        }
    }
}
