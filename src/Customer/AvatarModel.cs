/*
 * Holds an uploaded avatar file and validates it: the file is required first, then image checks
 * run with the configured avatar size limit.
 */
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;

namespace telmeRex.Services.Models.Customer;

public record AvatarModel(IFormFile File);

public class AvatarModelValidator : AbstractValidator<AvatarModel>
{
    public AvatarModelValidator(IOptions<ImageSettings> options)
    {
        RuleFor(x => x.File)
            .NotNull()
            .WithMessage("File is empty");
        
        // Guarding on null leaves a missing file with only the NotNull error.
        When(x => x.File != null, () =>
        {
            RuleFor(x => x.File)
                .SetValidator(new ImageBaseValidator(options.Value.MaxKbAvatarSize));
        });
        
    }
}
