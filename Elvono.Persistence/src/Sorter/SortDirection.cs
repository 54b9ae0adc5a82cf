/*
 * Direction of a sort, ascending or descending.
 */
namespace Elvono.Persistence.Sorter
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}
