/*
 * Detailed view of one operation: local times, sum, optional order status and cancel time, debt
 * flag, and nested restaurant, payment and delivery details.
 */
using System;

namespace telmeRex.Services.Models.Reports.Operations;

public class OperationDetailsModel
{
    public int Id { get; set; }

    public DateTime DateTimeLocal { get; set; }

    public decimal Sum { get; set; }

    public OrderStatus? OrderStatus { get; set; }

    public bool HasDebt { get; set; }

    public DateTime? CanceledDateTimeLocal { get; set; }

    public RestaurantDetailsModel Restaurant { get; set; }

    public PaymentDetailsModel PaymentDetails { get; set; }

    public OrderDeliveryDetailsModel OrderDelivery { get; set; }
}
