/*
 * Short delivery order info for report rows: cancel possibility, order id, delivery type, UTC
 * order time and local delivery time.
 */
using System;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Reports.Operations;

public class OrderDeliveryItemModel
{
    public bool IsPossibleCancel { get; set; }

    /// <summary>
    /// OrderDelivery.Id
    /// </summary>
    public int? OrderId { get; set; }

    public OrderDeliveryType? DeliveryType { get; set; }

    public DateTime? OrderTimeUtc { get; set; }

    public DateTime? DeliveryDateTimeLocal { get; set; }
}
