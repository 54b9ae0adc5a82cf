/*
 * Foreign key node naming the referencing and referenced tables and columns, with generation
 * settings; SetDatabaseData fills it from a database foreign key.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IForeignKeyNode : IGenerateable
    {
        string ForeignKeyColumnName { get; set; }

        string ForeignKeyTableName { get; set; }

        string PrimaryKeyColumnName { get; set; }

        string PrimaryKeyTableName { get; set; }

        void SetDatabaseData(IForeignKey foreignKey);
    }
}
