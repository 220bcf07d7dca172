/*
 * Mutable settings object holding an app version string and an update-needed flag.
 */
using System;

namespace telmeRex.Services.Models;

public class MobileAppSettings: IMobileAppSettings
{
    public string Version { get; set; }
    public bool NeedToUpdate { get; set; }
}
