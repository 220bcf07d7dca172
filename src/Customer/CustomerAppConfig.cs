/*
 * Feature switches for the customer app, each a plain boolean flag.
 */
namespace telmeRex.Services.Models.Customer;

public class CustomerAppConfig
{
    public bool LogRocketEnable { get; set; }
    public bool IsDeliveryEnable { get; set; }
    public bool IsHistoryOperationsEnable { get; set; }
}
