// ReSharper disable UnusedMember.Global
namespace telmeRex.Services.Models.Reports.Operations;

/// <summary>
/// Numbers follow declaration order, with Create as 0.
/// </summary>
public enum OrderStatus
{
    Create,
    Accepted,
    Cancelled
}
