// ReSharper disable All

namespace telmeRex.Services.Models.Reports.Operations;

/// <summary>
/// Members take implicit values 0 to 3 in order, so reordering changes them.
/// </summary>
public enum OperationType
{
    Compensation,
    
    Transaction,
    
    Debt,
    
    AccumulatedCompensation
}
