/*
 * Renders a sort order as text using a command provider.
 */
namespace Elvono.Persistence.Sorter
{
    public interface ISorter
    {
        string ToString(ISorterCommandProvider provider);
    }
}
