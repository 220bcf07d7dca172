/*
 * Settings that hold username and password credentials for a bank service.
 */
namespace telmeRex.Services.Models;

public interface IBankServiceSettings
{
    string Username { get; set; }
    string Password { get; set; }
}
