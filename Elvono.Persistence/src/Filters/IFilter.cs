/*
 * A filter renders itself as text with help from the supplied context.
 */
namespace Elvono.Persistence.Filters
{
    public interface IFilter
    {
        string ToString(IFilterContext context);
    }
}
