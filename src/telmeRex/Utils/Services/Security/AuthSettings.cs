/*
 * Authentication settings type; it carries no members.
 */
namespace telmeRex.Utils.Services.Security;

public class AuthSettings
{
}
