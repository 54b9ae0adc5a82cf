/*
 * Connectives for combining filters, each with its space-padded keyword as its EnumDescription.
 */
namespace Elvono.Persistence.Filters
{
    public enum CompoundOperator
    {
        [EnumDescription(" AND ")]
        And,
        [EnumDescription(" OR ")]
        Or,

    }
}
