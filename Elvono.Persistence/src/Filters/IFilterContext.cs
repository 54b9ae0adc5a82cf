/*
 * Shared state used while filters render themselves. It creates and tracks query parameters and
 * escapes literal values. It records which entity types already have a filter and turns parameter
 * names into their query form.
 */
using System;

namespace Elvono.Persistence.Filters
{
    public interface IFilterContext
    {
        IParameter NewParameter();

        void AddParameter(IParameter parameter);

        bool ContainsParameter(IParameter parameter);

        string EscapeValue(string valueToEscape);

        bool ContainsEntityFilterType(Type entityType);

        void AddEntityFilterType(Type entityType);

        string GetQueryParameterName(string parameterName);
    }
}
