/*
 * Service-wide settings contract: website, frontend and base domains, the database connection
 * string, and grouped client restriction, authentication and notification settings.
 */
using telmeRex.Services.Models.Notifications;
using telmeRex.Utils.Services.Security;

namespace telmeRex.Services.Models;

public interface IServiceSettings
{
    string WebsiteDomain { get; set; }
    string FrontendDomain { get; set; }
    string Domain { get; set; }
    string DatabaseConnectionString { get; set; }
    
    ClientRestrictionSettings ClientRestrictionSettings { get; set; }
    AuthSettings AuthSettings { get; set; }
    NotificationSettings NotificationSettings { get; set; }
}
