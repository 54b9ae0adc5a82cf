/*
 * Same four-name relation as ForeignKey, typed as IReferenceKey so callers can tell keys that
 * point at a table from keys that leave it.
 */
#region using


#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  internal class ReferenceKey : ForeignKey, IReferenceKey
  {
      #region Constructors

    internal ReferenceKey(string primaryKeyTableName, string primaryKeyColumnName, string foreignKeyTableName, string foreignKeyColumnName) : base(primaryKeyTableName, primaryKeyColumnName, foreignKeyTableName, foreignKeyColumnName)
    { }
    #endregion
  }
}
