/*
 * Requires a read-only integer Id from an implementing type.
 */
namespace telmeRex.MSSQL.Interfaces;

public interface ICateringPointId
{
    int Id { get; }
}
