/*
 * Data carrier for one payment: client, integer SumInKop amount, time, 1C ids and income flag.
 */
using System;

namespace telmeRex.Services.Models.Integration1C;

public class Payment1CModel
{
    public int ClientId { get; set; }
    public int SumInKop { get; set; }
    public DateTime DateTime { get; set; }
    public string Id1C { get; set; }
    public string ContractId1C { get; set; }
    public bool IsIncome { get; set; }
}
