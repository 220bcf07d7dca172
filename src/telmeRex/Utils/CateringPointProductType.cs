/*
 * Product kinds; CompensationPeriodsTests match Delivery against a rule's ProductId by integer
 * value.
 */
namespace telmeRex.Utils;

public enum CateringPointProductType
{
    Catering,
    Delivery
}
