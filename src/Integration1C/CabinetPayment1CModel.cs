/*
 * Plain data carrier for one client's cabinet payment over a period, with price, count, total sum,
 * group id and a UTC timestamp.
 */
using System;

namespace telmeRex.Services.Models.Integration1C;

public class CabinetPayment1CModel
{
    public int ClientId { get; set; }
    public DateTime PeriodStart { get; set; }
    public DateTime PeriodEnd { get; set; }
    public decimal CabinetPrice { get; set; }
    public int CabinetCount { get; set; }
    public decimal TotalSum { get; set; }
    public DateTime DateTimeUtc { get; set; }
    public int ClientGroupId { get; set; }
}
