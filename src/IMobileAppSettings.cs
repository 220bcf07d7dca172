/*
 * Mobile app version settings, with a flag for whether an update is required.
 */
namespace telmeRex.Services.Models;

public interface IMobileAppSettings
{
    string Version { get; set; }
    bool NeedToUpdate { get; set; }
}
