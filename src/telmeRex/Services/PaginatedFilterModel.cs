/*
 * Implements IFilterModel with a short type code plus page and limit integers.
 */
namespace telmeRex.Services
{
    public class PaginatedFilterModel : IFilterModel
    {
        public short Type { get; set; }

        public int Page { get; set; }

        public int Limit { get; set; }
    }
}
