/*
 * Immutable positional record carrying the current and new password.
 */
namespace telmeRex.Services.Models
{
    public record ChangePasswordModel(string CurrentPassword, string NewPassword);
}
