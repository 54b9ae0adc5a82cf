/*
 * Comparison kinds for a filter condition, covering equality, ordering and string prefix, suffix
 * and containment.
 */
namespace Elvono.Persistence.Filters
{
    public enum CompareOperator
    {
        Equal,
        NotEqual,
        Lower,
        LowerEqual,
        Greater,
        GreaterEqual,
        BeginWith,
        EndWith,
        Contains
        


    }
}
