/*
 * Declares an empty sealed internal class with no members.
 */
namespace Selnebex.Elvono.Data.Impl.Common
{
  sealed class StoredProcedureFactory
  {
  }
}
