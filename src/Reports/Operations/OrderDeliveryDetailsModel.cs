/*
 * Delivery order details: id, optional number and local delivery time, address, discount and the
 * ordered items.
 */
using System;

namespace telmeRex.Services.Models.Reports.Operations;

public class OrderDeliveryDetailsModel
{
    public int Id { get; set; }

    public int? Number { get; set; }

    public DateTime? DeliveryDateTimeLocal { get; set; }

    public string DeliveryAddress { get; set; }

    public decimal Discount { get; set; }

    public OrderDetailsItemModel[] Items { get; set; }
}
