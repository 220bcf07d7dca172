/*
 * One dated sum to decompose; restaurant and product count as allowed unless set to false.
 */
using System;

namespace telmeRex.Services.Models.Payments;

public class SumForDecomposition
{
    public DateTime Date { get; set; }
    public decimal Sum { get; set; }
    public bool IsRestaurantAllowed { get; set; } = true;
    public bool IsAllowProduct { get; set; } = true;
}
