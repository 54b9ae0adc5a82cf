/*
 * Creates the escape provider that matches a given connection.
 */
namespace Elvono.Persistence.Database {
  public interface IQueryEscapeProviderFactory {
    IQueryEscapeProvider Create(IConnection connection);
  }
}
