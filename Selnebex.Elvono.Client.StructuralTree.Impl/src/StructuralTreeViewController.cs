/*
 * Fills a WPF tree from the project document after bringing the document in line with the live
 * database, and forwards selection changes to subscribers. When the tree view loads, AssignNodes
 * resets the document and the database and adds a root item for the connection. Then, for tables,
 * stored procedures and views in turn (each skipped if the document ignores it), it adds missing
 * document nodes, drops nodes with no database match and builds that branch. GetTreeViewItem
 * creates every item, sets its state from the node's Generate flag and subscribes to node changes,
 * so each item's text and state follow edits of its node.
 */
using Selnebex.Elvono.Client.StructuralTree;
using Selnebex.Elvono.Data;
using Selnebex.Elvono.Xml;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Selnebex.Elvono.Client.StructuralTree.Impl
{
    internal class StructuralTreeViewController : IStructuralTreeViewController
    {
        private readonly IDatabase _database;
        private readonly IDocument _document;
        private readonly StructuralTreeBitmapSourceService _bitmapSourceService;
        /// <summary>
        /// The tree this controller fills; the factory has already placed it in the container
        /// panel.
        /// </summary>
        private readonly TreeView _treeView;

        public StructuralTreeViewController(IDatabase database, IDocument document, TreeView treeView, StructuralTreeBitmapSourceService bitmapSourceService)
        {
            this._database = database;
            this._bitmapSourceService = bitmapSourceService;
            this._document = document;
            this._treeView = treeView;
            this._treeView.SelectedItemChanged += TreeView_SelectedItemChanged;
            // Filling happens on every Loaded raise rather than in the constructor, and each run
            // starts with Reset, so the tree is rebuilt from the current database each time the
            // view loads.
            this._treeView.Loaded += (s, e) => AssignNodes();
        }

        public TreeView TreeView { get { return this._treeView; } }

        public IDocument Document { get { return this._document; } }

        public IDatabase Database { get { return this._database; } }

        public StructuralTreeBitmapSourceService BitmapSourceService { get { return this._bitmapSourceService; } }

        #region events

        public event EventHandler SelectedItemChanged;

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The newly selected item is passed as the event sender, so subscribers receive the
            // item rather than this controller.
            OnSelectedItemChanged(e.NewValue);
            // Marking the routed event handled stops it from bubbling to ancestor elements.
            e.Handled = true;
        }

        private void OnSelectedItemChanged(object sender)
        {
            if (SelectedItemChanged != null)
                SelectedItemChanged(sender, EventArgs.Empty);
        }
        #endregion

        #region procedures

        private void AssignNodes()
        {
            // The document and the database are reset before either is read, and the items of an
            // earlier load are removed, on every load.
            Reset();
            TreeView.Items.Clear();

            // The connection root reuses the view icons for both its states.
            BitmapSource connectionNormal = BitmapSourceService.GetBitmapSource(Resources.views_16_normal);
            BitmapSource connectionDisabled = BitmapSourceService.GetBitmapSource(Resources.views_16_dis);

            // The root item is tagged with the document itself, so its state and property
            // subscription depend on which interfaces the document implements.
            StructuralTreeItem connectionItem = GetTreeViewItem(Document.ConnectionKey, Document, connectionNormal, connectionDisabled);
            TreeView.Items.Add(connectionItem);
            // The connection root becomes the initial selection after each load.
            connectionItem.IsSelected = true;
            if (!Document.IgnoreTables)
            {
                // Create document nodes from the database
                foreach (ITable table in Database.Tables)
                {
                    // CreateOrUpdateTable returns the document's node for this table. The node is
                    // added only when Tables does not yet contain its Id, so repeated loads do not
                    // duplicate tables.
                    ITableNode tableNode = Document.CreateOrUpdateTable(table);
                    if (!Document.Tables.Contains(tableNode.Id))
                        Document.Tables.Add(tableNode);
                }

                // Remove document nodes for tables that does not exist in the database anymore

                foreach (ITableNode tableNode in Document.Tables)
                {
                    bool found = false;
                    foreach (ITable table in Database.Tables)
                    {
                        // Names are compared after lower-casing, so the node name Orders matches
                        // the database table ORDERS and is kept. A node that matches no table is
                        // removed. Scanning continues after a match.
                        if (tableNode.TableName.ToLower().Equals(table.Name.ToLower()))
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        Document.Tables.Remove(tableNode);
                    }
                }

                // The branch is built from the synced document nodes, not from the database
                // objects, so every item is tagged with a document node.
                BuildTableTree(connectionItem, Document.Tables);
            }
            if (!Document.IgnoreStoredProcedures)
            {
                // Create document nodes from the database
                foreach (IStoredProcedure storedProcedure in Database.StoredProcedures)
                {
                    // Works the same way as the table sync: an existing node is updated, and a new
                    // node is added only if its Id is absent.
                    IStoredProcedureNode storedProcedureNode = Document.CreateOrUpdateStoredProcedure(storedProcedure);
                    if (!Document.StoredProcedures.Contains(storedProcedureNode.Id))
                        Document.StoredProcedures.Add(storedProcedureNode);
                }

                // Remove document nodes for stored procedures that does not exist in the database anymore
                foreach (IStoredProcedureNode storedProcedureNode in Document.StoredProcedures)
                {
                    bool found = false;
                    foreach (IStoredProcedure storedProcedure in Database.StoredProcedures)
                    {
                        // A case-insensitive name match keeps the node. A procedure node with no
                        // match in the database is removed.
                        if (storedProcedureNode.StoredProcedureName.ToLower().Equals(storedProcedure.Name.ToLower()))
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        Document.StoredProcedures.Remove(storedProcedureNode);
                    }
                }

                BuildStoredProcedureTree(connectionItem, Document.StoredProcedures);
            }
            if (!Document.IgnoreViews)
            {
                // Create document nodes from the database
                foreach (IView view in Database.Views)
                {
                    // Works the same way as the table sync, applied to views.
                    IViewNode viewNode = Document.CreateOrUpdateView(view);
                    if (!Document.Views.Contains(viewNode.Id))
                        Document.Views.Add(viewNode);
                }

                // Remove document nodes for views that does not exist in the database anymore
                foreach (IViewNode viewNode in Document.Views)
                {
                    bool found = false;
                    foreach (IView view in Database.Views)
                    {
                        // A case-insensitive name match against the database views decides whether
                        // the node stays.
                        if (viewNode.ViewName.ToLower().Equals(view.Name.ToLower()))
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        Document.Views.Remove(viewNode);
                    }
                }

                BuildViewTree(connectionItem, Document.Views);
            }
        }

        private void Reset()
        {
            Document.Reset();
            Database.Reset();
        }

        /// <summary>
        /// Adds a Tables header under the root. Each table node gets its own item with three fixed
        /// children, Columns, PrimaryKeys and ForeignKeys, and each of these lists its entries.
        /// </summary>
        private void BuildTableTree(ItemsControl databaseItem, System.Collections.Generic.IEnumerable<ITableNode> tables)
        {
            #region icons

            BitmapSource tableNormal = BitmapSourceService.GetBitmapSource(Resources.table_16_normal);
            BitmapSource tableDisabled = BitmapSourceService.GetBitmapSource(Resources.table_16_dis);

            BitmapSource columnNormal = BitmapSourceService.GetBitmapSource(Resources.column_16_normal);
            BitmapSource columnDisabled = BitmapSourceService.GetBitmapSource(Resources.column_16_dis);

            BitmapSource primaryKeyNormal = BitmapSourceService.GetBitmapSource(Resources.primary_key_16_normal);
            BitmapSource primaryKeyDisabled = BitmapSourceService.GetBitmapSource(Resources.primary_key_16_dis);

            BitmapSource foreignKeyNormal = BitmapSourceService.GetBitmapSource(Resources.foreign_key_16_normal);
            BitmapSource foreignKeyDisabled = BitmapSourceService.GetBitmapSource(Resources.foreign_key_16_dis);

            #endregion

            #region texts

            // Tables
            // Columns
            // PrimaryKeys 
            // ForeignKeys 

            string itemTextTables = "Tables";
            string itemTextColumns = "Columns";
            string itemTextPrimaryKeys = "PrimaryKeys";
            string itemTextForeignKeys = "ForeignKeys";

            #endregion

            // A header titled Tables that is already among the root's children is reused and
            // emptied. Otherwise a new header is created, tagged with the table collection and
            // using the normal icon for both states.
            TreeViewItem tablesTreeViewItem = FindTreeViewItemByDisplayText(databaseItem, itemTextTables) ?? GetTreeViewItem(itemTextTables, tables, tableNormal, tableNormal);

            tablesTreeViewItem.Items.Clear();
            databaseItem.Items.Add(tablesTreeViewItem);

            foreach (ITableNode tableNode in tables)
            {

                TreeViewItem tableTreeViewItem = GetTreeViewItem(tableNode.GenerateName, tableNode, tableNormal, tableDisabled);
                tablesTreeViewItem.Items.Add(tableTreeViewItem);

                #region === COLUMNS ===

                // The Columns header is tagged with the column collection. Each column below it is
                // tagged with its own column node, so that node's Generate flag can drive the
                // column's state.
                TreeViewItem columnsTreeViewItem = GetTreeViewItem(itemTextColumns, tableNode.Columns, columnNormal, columnNormal);
                tableTreeViewItem.Items.Add(columnsTreeViewItem);

                foreach (IColumnNode columnNode in tableNode.Columns)
                {
                    TreeViewItem columnTreeViewItem = GetTreeViewItem(columnNode.GenerateName, columnNode, columnNormal, columnDisabled);
                    columnsTreeViewItem.Items.Add(columnTreeViewItem);
                }

                #endregion

                #region === PRIMARY KEYS ===

                // Key headers carry a null tag, so they always stay Normal and never subscribe to
                // property changes.
                TreeViewItem primaryKeysTreeViewItem = GetTreeViewItem(itemTextPrimaryKeys, null, primaryKeyNormal, primaryKeyNormal);
                tableTreeViewItem.Items.Add(primaryKeysTreeViewItem);

                foreach (IPrimaryKeyNode primaryKey in tableNode.PrimaryKeys)
                {
                    // A primary key is shown only when its column exists in the table's columns.
                    // Its label is taken from that column's GenerateName, not from the key.
                    if (tableNode.Columns.Contains(primaryKey.ColumnName))
                    {
                        string primaryKeyDisplayText = tableNode.Columns[primaryKey.ColumnName].GenerateName;

                        StructuralTreeItem primaryKeyTreeViewItem = GetTreeViewItem(primaryKeyDisplayText, primaryKey, primaryKeyNormal, primaryKeyDisabled);
                        primaryKeysTreeViewItem.Items.Add(primaryKeyTreeViewItem);
                    }
                }

                #endregion

                #region === FOREIGN KEYS ===

                TreeViewItem foreignKeysTreeViewItem = GetTreeViewItem(itemTextForeignKeys, null, foreignKeyNormal, foreignKeyNormal);
                tableTreeViewItem.Items.Add(foreignKeysTreeViewItem);

                foreach (IForeignKeyNode foreignKey in tableNode.ForeignKeys)
                {
                    // Foreign keys follow the same rule, using the column named by
                    // ForeignKeyColumnName for both the check and the label.
                    if (tableNode.Columns.Contains(foreignKey.ForeignKeyColumnName))
                    {
                        string foreignKeyDisplayText = tableNode.Columns[foreignKey.ForeignKeyColumnName].GenerateName;

                        StructuralTreeItem foreignKeyTreeViewItem = GetTreeViewItem(foreignKeyDisplayText, foreignKey, foreignKeyNormal, foreignKeyDisabled);
                        foreignKeysTreeViewItem.Items.Add(foreignKeyTreeViewItem);
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Returns the first direct child of the control whose DisplayText equals the given text,
        /// or null. Only the immediate Items are searched. Every child must be a TreeViewItem
        /// because the loop casts each one, and children that are not StructuralTreeItem are
        /// skipped.
        /// </summary>
        private static TreeViewItem FindTreeViewItemByDisplayText(ItemsControl treeView, IEquatable<string> displayText)
        {
            foreach (TreeViewItem item in treeView.Items)
            {
                StructuralTreeItem structuralNode = item as StructuralTreeItem;
                if (structuralNode != null)
                {
                    // This is plain string equality, so Tables and tables do not match.
                    if (displayText.Equals(structuralNode.DisplayText))
                        return structuralNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a Views header with one item per view node, and places that view's columns directly
        /// beneath it. The view icons are used for both views and columns.
        /// </summary>
        private void BuildViewTree(ItemsControl databaseItem, System.Collections.Generic.IEnumerable<IViewNode> views)
        {
            #region icons

            BitmapSource viewNormal = BitmapSourceService.GetBitmapSource(Resources.views_16_normal);
            BitmapSource viewDisabled = BitmapSourceService.GetBitmapSource(Resources.views_16_dis);

            #endregion

            #region texts

            // Views
            string itemTextViews = "Views";

            #endregion

            // An existing Views header found by its text is reused and emptied; otherwise a new
            // one is created, tagged with the view collection.
            TreeViewItem viewsTreeViewItem = FindTreeViewItemByDisplayText(TreeView, itemTextViews) ?? GetTreeViewItem(itemTextViews, views, viewNormal, viewNormal);

            viewsTreeViewItem.Items.Clear();
            databaseItem.Items.Add(viewsTreeViewItem);

            foreach (IViewNode viewNode in views)
            {
                TreeViewItem viewTreeViewItem = GetTreeViewItem(viewNode.GenerateName, viewNode, viewNormal, viewDisabled);
                viewsTreeViewItem.Items.Add(viewTreeViewItem);

                foreach (IColumnNode columnNode in viewNode.Columns)
                {
                    TreeViewItem columnTreeViewItem = GetTreeViewItem(columnNode.GenerateName, columnNode, viewNormal, viewDisabled);
                    viewTreeViewItem.Items.Add(columnTreeViewItem);
                }
            }
        }

        /// <summary>
        /// Adds a Stored Procedures header with one item per procedure and the procedure's
        /// parameters as its children. Procedures use the script icons and parameters use the
        /// object icons.
        /// </summary>
        private void BuildStoredProcedureTree(ItemsControl databaseItem, System.Collections.Generic.IEnumerable<IStoredProcedureNode> storedProcedures)
        {
            #region icons

            BitmapSource storedProcedureNormal = BitmapSourceService.GetBitmapSource(Resources.script_16_normal);
            BitmapSource storedProcedureDisabled = BitmapSourceService.GetBitmapSource(Resources.script_16_dis);

            BitmapSource parameterNormal = BitmapSourceService.GetBitmapSource(Resources.objects_16_normal);
            BitmapSource parameterDisabled = BitmapSourceService.GetBitmapSource(Resources.objects_ok_16_dis);

            #endregion

            #region texts

            string itemTextStoredProcedures = "Stored Procedures";

            #endregion

            // An existing header found by its text is reused and emptied; otherwise a new one is
            // created, tagged with the procedure collection.
            TreeViewItem storedProceduresTreeViewItem = FindTreeViewItemByDisplayText(TreeView, itemTextStoredProcedures) ?? GetTreeViewItem(itemTextStoredProcedures, storedProcedures, storedProcedureNormal, storedProcedureNormal);

            storedProceduresTreeViewItem.Items.Clear();
            databaseItem.Items.Add(storedProceduresTreeViewItem);

            foreach (IStoredProcedureNode storedProcedure in storedProcedures)
            {
                TreeViewItem storedProcedureTreeViewItem = GetTreeViewItem(storedProcedure.GenerateName, storedProcedure, storedProcedureNormal, storedProcedureDisabled);
                storedProceduresTreeViewItem.Items.Add(storedProcedureTreeViewItem);

                foreach (IParameterNode parameter in storedProcedure.Parameters)
                {
                    TreeViewItem parameterTreeViewItem = GetTreeViewItem(parameter.GenerateName, parameter, parameterNormal, parameterDisabled);
                    storedProcedureTreeViewItem.Items.Add(parameterTreeViewItem);
                }
            }
        }

        /// <summary>
        /// Every item starts as Normal. Only a tag that is both IGenerateable and IClass can become
        /// Unchecked, which happens when its Generate flag is false. Any IGenerateable tag gets
        /// this controller's handler for the item created here.
        /// </summary>
        private StructuralTreeItem GetTreeViewItem(string displayText, object tag, BitmapSource normal, BitmapSource disabled)
        {
            StructuralTreeItemState state = StructuralTreeItemState.Normal;

            IGenerateable modelNode = tag as IGenerateable;
            if (modelNode != null)
            {
                IClass classNode = tag as IClass;
                // only class type nodes are generateable
                if (classNode != null)
                {
                    // For example, a table node with Generate set to false yields an Unchecked
                    // item, and one with Generate set to true yields a Normal item.
                    state = classNode.Generate ? StructuralTreeItemState.Normal : StructuralTreeItemState.Unchecked;
                }
            }

            StructuralTreeItem item = new StructuralTreeItem(displayText, tag, normal, disabled, state);
            if (modelNode != null)
                modelNode.PropertyChanged += (sender, e) => GenerateableClassNode_PropertyChanged(item, e);

            return item;
        }

        /// <summary>
        /// Acts on the item of the node that changed and reads values from that item's tag.
        /// A GenerateName change copies the tag's GenerateName into the item's DisplayText. A
        /// Generate change sets the state to Normal or Unchecked. Other property names are ignored.
        /// </summary>
        void GenerateableClassNode_PropertyChanged(StructuralTreeItem item, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "GenerateName":
                    IGenerateable tag = item.Tag as IGenerateable;
                    if (tag != null)
                        item.DisplayText = tag.GenerateName;
                    break;
                case "Generate":
                    IClass node = item.Tag as IClass;
                    if (node != null)
                    {
                        item.State = node.Generate ? StructuralTreeItemState.Normal : StructuralTreeItemState.Unchecked;
                    }
                    break;
            }
        }
        #endregion
    }
}
