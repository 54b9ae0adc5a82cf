/*
 * Builds or refreshes a view node in an XML-backed document from a data view, and wraps existing
 * XML view elements as nodes. For a data view, the lowercased name is looked up in the document's
 * views. If it is absent, a new "View" element and node are created with public, generated
 * defaults; otherwise the existing node is reused. Its columns are then synced: missing ones are
 * created through the column factory, existing ones are updated, and nodes without a matching
 * column are removed. Both Create overloads accept only a concrete Document and throw otherwise.
 */
using System.Xml;
using Selnebex.Elvono.Data;
using System;
using System.Collections.Generic;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ViewNodeFactory : IViewNodeFactory
    {
        private readonly IColumnNodeFactory _columnFactory;

        /// <summary>
        /// A null column factory is rejected here, since every view node built here is handed this
        /// factory.
        /// </summary>
        public ViewNodeFactory(IColumnNodeFactory columnFactory)
        {
            if (columnFactory == null)
                throw new ArgumentNullException(nameof(columnFactory));

            _columnFactory = columnFactory;
        }

        private IColumnNodeFactory ColumnFactory { get { return _columnFactory; } }

        public IViewNode Create(IDocument elvonoDocument, Selnebex.Elvono.Data.IView view)
        {
            var document = elvonoDocument as Document;
            if (document != null)
            {
                // The lowercased name is the node id, so a view named "Orders" gets the id
                // "orders".
                var viewId = view.Name.ToLower();

                IViewNode viewNode;
                if (!document.Views.Contains(viewId))
                {
                    var viewXmlNode = document.XmlDocument.CreateElement("View");

                    viewNode = new ViewNode(document, viewXmlNode, ColumnFactory);
                    viewNode.Id = viewId;
                    viewNode.GenerateName = view.Name;
                    viewNode.GenerateAccess = GenerateElements.Access.Public;
                    viewNode.Generate = true;
                }
                else
                {
                    viewNode = document.Views[view.Name];
                }

                // This is set on both branches so a reused node also carries the current view
                // name.
                viewNode.ViewName = view.Name;

                CreateColumns(view, viewNode);
                RemoveDeletedColumns(view, viewNode);

                return viewNode;
            }

            throw new Exception("Cannot create new ViewNode");
        }

        private void CreateColumns(IView view, IViewNode viewNode)
        {
            foreach (var column in view.Columns)
            {
                if (!viewNode.Columns.Contains(column.ColumnName))
                {
                    // The cast throws InvalidCastException if viewNode is an IViewNode other than
                    // ViewNode.
                    var columnNode = ColumnFactory.Create(((ViewNode)viewNode).Document, column);
                    viewNode.Columns.Add(columnNode);
                }
                else
                    viewNode.Columns[column.ColumnName].SetDatabaseData(column);
            }
        }

        private static void RemoveDeletedColumns(IView view, IViewNode viewNode)
        {
            foreach (var columnNode in viewNode.Columns)
            {
                var columnFound = false;
                foreach (var column in view.Columns)
                {
                    // A node survives only if some column's lowercased name equals its Id; for
                    // example, column "CustomerId" matches id "customerid".
                    if (column.ColumnName.ToLower().Equals(columnNode.Id))
                    {
                        columnFound = true;
                    }
                }

                if (!columnFound)
                {
                    viewNode.Columns.Remove(columnNode);
                }
            }
        }

        /// <summary>
        /// This wraps an existing XML element as is and does not sync columns against any data
        /// view.
        /// </summary>
        public IViewNode Create(IDocument elvonoDocument, XmlNode viewNode)
        {
            var document = elvonoDocument as Document;
            if(document != null)
                return new ViewNode(document, viewNode, ColumnFactory);

            throw new Exception("Cannot create new ViewNode");
        }
    }
}
