/*
 * Hosts the database viewer as a two-pane WPF control. The left pane holds a structural tree, and
 * the right pane holds the details of the selected item. LoadFile reads the description file and,
 * if it has no connection key, asks for one from the saved connection settings. It then builds the
 * database and tree controller and subscribes to selection changes. Each selection asks the
 * control manager for a matching control and shows it. Save, change tracking and the window's file
 * state all go through the loaded document.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows;
using Selnebex.Elvono.Client.Database;
using Selnebex.Elvono.Client.StructuralTree;
using Selnebex.Elvono.Client.WpfWindowPresenter;
using Selnebex.Elvono.Data;
using Selnebex.Elvono.Service;
using Selnebex.Elvono.Xml;
using XmlException = System.Xml.XmlException;
using System.Data.SqlClient;
using Selnebex.Elvono.VsPackage.Options;

namespace Selnebex.Elvono.VsPackage.Viewer
{
    /// <summary>
    /// Interaction logic for DatabaseTree.xaml
    /// </summary>
    public partial class DatabaseTree : IWpfWindowRepresentation
    {
        /// <summary>
        /// Resolved from IocService when the control is constructed, so the registrations must
        /// exist before the viewer is created.
        /// </summary>
        private readonly IDocumentFactory _documentFactory = IocService.GetObject<IDocumentFactory>();

        private readonly IStructuralTreeViewControllerFactory _treeViewControllerFactory =
            IocService.GetObject<IStructuralTreeViewControllerFactory>();

        public IDocumentFactory DocumentFactory
        {
            get
            {
                return _documentFactory;
            }
        }

        public IStructuralTreeViewControllerFactory TreeViewControllerFactory
        {
            get
            {
                return _treeViewControllerFactory;
            }
        }

        private readonly IDatabaseControlManager _databaseControlManager = IocService.GetObject<IDatabaseControlManager>();

        public DatabaseTree()
        {
            InitializeComponent();
        }

        #region IWpfWindowRepresentation Members

        /// <summary>
        /// Null until LoadFile has created the document. SaveFile and HasFileObjectChanged throw if
        /// they are used before then.
        /// </summary>
        private IDocument _document;
        internal IDocument Document
        {
            get
            {
                return _document;
            }
            set
            {
                _document = value;
            }
        }

        void IWpfWindowRepresentation.LoadFile(string fileName)
        {
            try
            {
                this.Document = this.DocumentFactory.Create(fileName);

                // A document without a connection key gets one from the user's saved settings.
                // Cancelling the dialog returns early, leaving the tree empty.
                if (this.Document.IsConnectionKeyEmpty())
                {
                    using (var dialog = new ConnectionKeySelectorDialog(new ConnectionSettingsProvider()))
                    {
                        var result = dialog.ShowDialog();
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {

                            this.Document.ConnectionKey = dialog.GetSelectedConnectionKey();
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The database is built from the document's type and connection string after any
                // key chosen above has been applied.
                var database = IocService.GetObject<IDatabaseFactory>().Create(this.Document.Type, this.Document.ConnectionString);
                var controller = this.TreeViewControllerFactory.Create(database, this.Document, pnlTree);
 
                // Selection changes are the only link from the tree to the content pane.
                controller.SelectedItemChanged += controller_SelectedItemChanged;
            }
            catch (XmlException ex)
            {
                // Specific exceptions are caught before the general one so XML and SQL errors get
                // their own titles. Each handler then breaks into a debugger, if one is attached.
                MessageBox.Show(ex.Message, "Elvono File Error", MessageBoxButton.OK,
                                MessageBoxImage.Hand);
                if (Debugger.IsAttached) Debugger.Break();
            }

            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().Name, MessageBoxButton.OK, MessageBoxImage.Hand,
                                MessageBoxResult.OK);
                if (Debugger.IsAttached) Debugger.Break();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Unhandled Exception", MessageBoxButton.OK, MessageBoxImage.Hand);
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        void IWpfWindowRepresentation.SaveFile(string fileName)
        {
            this.Document.Save(fileName);
        }

        void IWpfWindowRepresentation.Undo()
        {
            Debugger.Break();
        }

        bool IWpfWindowRepresentation.HasFileObjectChanged
        {
            get
            {
                return this.Document.HasChanged;
            }
        }

        #endregion

        #region Test connection

        /// <summary>
        /// The Conditional attribute removes every call in builds without DEBUG defined.
        /// </summary>
        [Conditional("DEBUG")]
        private static void TestConnection(IDbConnection connection)
        {
            try
            {
                connection.Open();
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        #endregion

        void controller_SelectedItemChanged(object sender, System.EventArgs e)
        {
            // The sender is assumed to be a TreeViewItem; any other sender throws
            // InvalidCastException.
            var treeViewItem = (System.Windows.Controls.TreeViewItem)sender;
            AssignContentUserControl(treeViewItem);
           
        }

        private void AssignContentUserControl(FrameworkElement selectedItem)
        {
           // The item's Tag decides which control the manager creates.
           var userControl = this._databaseControlManager.Create(selectedItem.Tag);

           // The pane is cleared first, so only one detail control is ever shown. A null result
           // leaves the pane empty.
           this.pnlContent.Children.Clear();
           if(userControl != null)
           {
             this.pnlContent.Children.Add(userControl);  
           }
        }
    }
}
