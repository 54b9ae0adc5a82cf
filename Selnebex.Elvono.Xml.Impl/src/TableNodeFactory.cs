/*
 * Merges database table metadata into a table node of a Document, or wraps an existing table
 * element. Create reuses the table found by lower-cased name or starts a new one, then records the
 * table name. It then syncs columns: new columns are created through the column factory, existing
 * ones are refreshed, and columns missing from the metadata are removed. Primary and foreign keys
 * are instead cleared and rebuilt from scratch on every call. The three child factories are
 * injected, must be non-null, and are handed on to every TableNode built here.
 */
using System;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class TableNodeFactory : ITableNodeFactory
    {
        private readonly IColumnNodeFactory _columnFactory;
        private readonly IForeignKeyNodeFactory _foreignKeyFactory;
        private readonly IPrimaryKeyNodeFactory _primaryKeyFactory;

        public TableNodeFactory(IColumnNodeFactory columnFactory, IPrimaryKeyNodeFactory primaryKeyFactory, IForeignKeyNodeFactory foreignKeyFactory)
        {
            // All three factories must be supplied, since each one is passed into every TableNode
            // this factory creates.
            if(columnFactory == null) throw new ArgumentNullException("columnFactory");
            if(primaryKeyFactory == null) throw new ArgumentNullException("primaryKeyFactory");
            if(foreignKeyFactory == null) throw new ArgumentNullException("foreignKeyFactory");

            _columnFactory = columnFactory;
            _primaryKeyFactory = primaryKeyFactory;
            _foreignKeyFactory = foreignKeyFactory;
        }

        private IColumnNodeFactory ColumnFactory
        {
            get { return _columnFactory; }
        }

        public IPrimaryKeyNodeFactory PrimaryKeyFactory
        {
            get { return _primaryKeyFactory; }
        }

        public IForeignKeyNodeFactory ForeignKeyFactory
        {
            get { return _foreignKeyFactory; }
        }

        #region INodeFactory<ITableNode,ITable> Members

        public ITableNode Create(IDocument elvonoDocument, ITable table)
        {
            var document = elvonoDocument as Document;
            if (document != null)
            {
                string tableId = table.Name.ToLower();

                ITableNode tableNode = GetTableNode(table, document, tableId);

                tableNode.TableName = table.Name;

                // Columns are created before the removal pass. New columns take their Ids from
                // current names, so that pass never removes them.
                CreateColumns(table, tableNode);

                RemoveDeletedColumns(table, tableNode);

                CreatePrimaryKeys(table, tableNode);

                CreateForeignKeys(table, tableNode);

                return tableNode;
            }

            throw new Exception("Cannot create new Node");
        }

        private static void RemoveDeletedColumns(ITable table, ITableNode tableNode)
        {
            bool found;
            foreach (IColumnNode columnNode in tableNode.Columns)
            {
                found = false;
                foreach (IColumn columnData in table.Columns)
                {
                    // A column node survives only if some current column's lower-cased name equals
                    // its Id. Column "OrderId" keeps the node with Id "orderid".
                    if (columnData.ColumnName.ToLower().Equals(columnNode.Id))
                    {
                        found = true;
                    }
                }

                if (!found) tableNode.Columns.Remove(columnNode);
            }
        }

        public ITableNode Create(IDocument elvonoDocument, XmlNode tableNode)
        {
            var document = elvonoDocument as Document;
            if (document != null)
            {
                return new TableNode(document,
                                     tableNode, PrimaryKeyFactory,
                                     ForeignKeyFactory, ColumnFactory);
            }

            throw new Exception("Cannot create new Node");
        }

        #endregion

        private ITableNode GetTableNode(ITable table, Document document, string id)
        {
            ITableNode tableNode;
            // A new table node gets Generate set to true and public access. An existing one keeps
            // whatever these were set to.
            if (!document.Tables.Contains(id))
            {
                XmlNode tableXmlNode = document.XmlDocument.CreateElement("Table");
                // The new node is returned without being appended to document.Tables in this
                // method.
                tableNode = new TableNode(document, tableXmlNode, PrimaryKeyFactory, ForeignKeyFactory, ColumnFactory);
                
                tableNode.Id = id;
                tableNode.GenerateName = table.Name;
                tableNode.GenerateAccess = GenerateElements.Access.Public;
                tableNode.Generate = true;
            }
            else
            {
                // The indexer lower-cases table.Name, so it resolves the same Id that Contains
                // found.
                tableNode = document.Tables[table.Name];
            }
            return tableNode;
        }

        private void CreateForeignKeys(ITable table, ITableNode tableNode)
        {
            // Clearing first makes foreign keys always mirror the metadata. The Contains check
            // below only sees keys added earlier in this same loop.
            tableNode.ForeignKeys.Clear();

            IForeignKeyNode foreignKeyNode;
            foreach (IForeignKey foreignKey in table.ForeignKeys)
            {
                // Contains lower-cases the foreign key column name and compares it with each
                // node's Id attribute.
                if (!tableNode.ForeignKeys.Contains(foreignKey.ForeignKeyColumnName))
                {
                    // The cast needs the concrete TableNode to reach its Document.
                    foreignKeyNode = ForeignKeyFactory.Create(((TableNode) tableNode).Document, foreignKey);
                    tableNode.ForeignKeys.Add(foreignKeyNode);
                }
            }
        }

        private void CreatePrimaryKeys(ITable table, ITableNode tableNode)
        {
            // Works like the foreign keys: a key on "OrderId" is looked up as "orderid", matching
            // the Id PrimaryKeyNodeFactory writes, so a second key on that column is skipped.
            tableNode.PrimaryKeys.Clear();

            IPrimaryKeyNode primaryKeyNode;
            foreach (IPrimaryKey primaryKey in table.PrimaryKeys)
            {
                if (!tableNode.PrimaryKeys.Contains(primaryKey.ColumnName))
                {
                    primaryKeyNode = PrimaryKeyFactory.Create(((TableNode) tableNode).Document, primaryKey);
                    tableNode.PrimaryKeys.Add(primaryKeyNode);
                }
            }
        }

        private void CreateColumns(ITable table, ITableNode tableNode)
        {
            IColumnNode columnNode;
            foreach (IColumn column in table.Columns)
            {
                // Contains searches for the lower-cased column name, which is the Id
                // ColumnNodeFactory writes.
                if (!tableNode.Columns.Contains(column.ColumnName))
                {
                    columnNode = ColumnFactory.Create(((TableNode) tableNode).Document, column);
                    tableNode.Columns.Add(columnNode);
                }
                else
                {
                    // Existing columns are refreshed only through SetDatabaseData, so the Id,
                    // GenerateName, GenerateType and GenerateAccess set at creation are not
                    // re-applied here.
                    tableNode.Columns[column.ColumnName].SetDatabaseData(column);
                }
            }
        }
    }
}
