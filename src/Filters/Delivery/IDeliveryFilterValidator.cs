/*
 * Validates delivery filter data of type T, returning a DataAnnotations ValidationResult.
 */
using System.ComponentModel.DataAnnotations;

namespace telmeRex.Services.Models.Filters.Delivery;

public interface IDeliveryFilterValidator<in T>
{
    ValidationResult Validate(T data);
}
