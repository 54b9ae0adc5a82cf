/*
 * Holds one key relation as four names that cannot change: the referenced table and column, and
 * the referencing table and column. The internal constructor sets them once and the properties
 * only read them; ReferenceKey uses the same layout.
 */
#region using


#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
    internal class ForeignKey : IForeignKey
    {
        #region Fields

        private readonly string _primaryKeyTableName;
        private readonly string _primaryKeyColumnName;
        private readonly string _foreignKeyTableName;
        private readonly string _foreignKeyColumnName;

        #endregion

        #region Constructors

        /// <summary>
        /// Argument order is primary table, primary column, foreign table, foreign column; no value
        /// is checked, so null or empty names are stored as given.
        /// </summary>
        internal ForeignKey(string primaryKeyTableName, string primaryKeyColumnName, string foreignKeyTableName, string foreignKeyColumnName)
      {
          _primaryKeyTableName = primaryKeyTableName;
          _primaryKeyColumnName = primaryKeyColumnName;
          _foreignKeyTableName = foreignKeyTableName;
          _foreignKeyColumnName = foreignKeyColumnName;
      }
        #endregion

      public string PrimaryKeyTableName
      {
        get { return _primaryKeyTableName; }
      }

      public string PrimaryKeyColumnName
      {
        get { return _primaryKeyColumnName; }
      }

      public string ForeignKeyTableName
      {
        get { return _foreignKeyTableName; }
      }

      public string ForeignKeyColumnName
      {
        get { return _foreignKeyColumnName; }
      }
    }
}
