/*
 * One row of the operations report: local time, operation id and type, optional order status, debt
 * flag, sum, restaurant and delivery summary.
 */
using System;

namespace telmeRex.Services.Models.Reports.Operations;

public class OperationsReportItemModel
{
    public DateTime DateTimeLocal { get; set; }

    public int OperationId { get; set; }

    public OperationType Type { get; set; }

    public OrderStatus? OrderStatus { get; set; }

    public bool HasDebt { get; set; }

    public decimal Sum { get; set; }

    public RestaurantItemModel Restaurant { get; set; }

    public OrderDeliveryItemModel OrderDelivery { get; set; }
}
