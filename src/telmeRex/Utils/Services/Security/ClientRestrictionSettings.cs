/*
 * Client restriction settings type; it carries no members.
 */
namespace telmeRex.Utils.Services.Security;

public class ClientRestrictionSettings
{
}
