/*
 * Phone order kinds with explicit values 1 and 2 and Russian display labels.
 */
using System.ComponentModel;

namespace telmeRex.Services.Models.Reports.Operations;

public enum PhoneType
{
    [Description("Доставка из ресторана")]
    JoinDelivery = 1,
    [Description("Самовывоз")]
    TakeAway = 2,
}
