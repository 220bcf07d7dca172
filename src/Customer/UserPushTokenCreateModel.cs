/*
 * Push token registration input and its validator: all three fields must be non-null and
 * non-empty, token and device id at most 256 characters, device info at most 512.
 */
using FluentValidation;

namespace telmeRex.Services.Models.Customer;

public class UserPushTokenCreateModel
{
    public string FCMToken { get; set; }
    public string DeviceId { get; set; }
    public string DeviceInfo { get; set; }
}

public class UserPushTokenCreateModelValidator : AbstractValidator<UserPushTokenCreateModel>
{
    public UserPushTokenCreateModelValidator()
    {
        RuleFor(x => x.FCMToken).NotNull().NotEmpty().MaximumLength(256);
        RuleFor(x => x.DeviceId).NotNull().NotEmpty().MaximumLength(256);
        RuleFor(x => x.DeviceInfo).NotNull().NotEmpty().MaximumLength(512);
    }
}
