/*
 * Wraps identifiers in begin and end escape strings and prefixes parameter names, taking the
 * strings from either a data configuration or an escape provider.
 */
using System;
using Elvono.Persistence.Database.Entities;

namespace Elvono.Persistence.Database {
  [Serializable]
  internal class QueryEscapeService {
    public string EscapeValue(string valueToEscape, IDataConfiguration configuration) {
      // With begin "[" and end "]", "Name" becomes "[Name]".
      return string.Format("{0}{1}{2}", configuration.BeginEscape, valueToEscape, configuration.EndEscape);
    }

    public string EscapeValue(string valueToEscape, IQueryEscapeProvider provider) {
      return string.Format("{0}{1}{2}", provider.BeginEscape, valueToEscape, provider.EndEscape);
    }

    public string EscapeParameterName(string parameterNameToEscape, IDataConfiguration configuration) {
      // Parameter names get only a prefix; nothing is appended after them.
      return string.Format("{0}{1}", configuration.ParameterEscape, parameterNameToEscape);
    }

    public string EscapeParameterName(string parameterNameToEscape, IQueryEscapeProvider provider) {
      return string.Format("{0}{1}", provider.ParameterEscape, parameterNameToEscape);
    }
  }
}
