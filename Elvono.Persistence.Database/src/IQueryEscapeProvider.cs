/*
 * Declares the strings that quote identifiers and prefix parameter names.
 */
namespace Elvono.Persistence.Database {
  public interface IQueryEscapeProvider {
    string BeginEscape {
      get;
    }

    string EndEscape {
      get;
    }

    string ParameterEscape {
      get;
    }
  }
}
