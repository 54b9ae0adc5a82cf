/*
 * Wraps one XML node and its owning document as an editable item; the access level lives in a node
 * attribute created on first use, and subclasses supply Id and GenerateName.
 */
using System;
using System.ComponentModel;
using System.Xml;
using Selnebex.Elvono.Xml;
using System.Xml.XPath;


namespace Selnebex.Elvono.Xml.Impl
{
	abstract class NodeBase : IGenerateable, INotifyPropertyChanged
	{
		private readonly Document _document;
		internal Document Document { get { return _document; } }

		private readonly System.Xml.XmlNode _xmlNode;
		internal System.Xml.XmlNode XmlNode { get { return _xmlNode; } }

		protected NodeBase (Document document, System.Xml.XmlNode xmlNode)
		{
			if (document == null
				|| xmlNode == null)
			{
				System.Diagnostics.Debugger.Break();
			}

			_document = document;
			_xmlNode = xmlNode;
		}

		/// <summary>
		/// Looks the attribute up by name; if absent, creates it through the owning document's
		/// XmlDocument and appends it to this node, so later lookups return the same attribute.
		/// </summary>
		protected System.Xml.XmlAttribute GetOrCreateAttribute (string attributeName)
		{
			System.Xml.XmlAttribute xmlAttribute = this.XmlNode.Attributes[attributeName];

			if (xmlAttribute == null)
			{
				xmlAttribute = this.Document.XmlDocument.CreateAttribute (attributeName);
				this.XmlNode.Attributes.Append (xmlAttribute);
			}

			return xmlAttribute;
		}

		#region IIdentifiable Members

		public abstract string Id { get; set; }

		#endregion

		#region IGenerateable Members

		public int GenerateAccess
		{
			get
			{
				// A read on a missing attribute adds it with an empty value, which Int32.Parse
				// rejects with a FormatException.
				XmlAttribute generateAccess = GetOrCreateAttribute ("GenerateAccess");
				return Int32.Parse (generateAccess.Value);
			}
			set
			{
				XmlAttribute generateAccess = GetOrCreateAttribute ("GenerateAccess");
				// Stored as decimal text, so 3 becomes "3" and the getter parses it back.
				generateAccess.Value = value.ToString ();
			}
		}

		public abstract string GenerateName { get; set; }

		#endregion

		#region INotifyPropertyChanged Members

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropertyChanged (string propertyName)
		{
			// The event is null when no handler is subscribed.
			if (PropertyChanged != null)
				PropertyChanged (this, new System.ComponentModel.PropertyChangedEventArgs (propertyName));
		}
		#endregion
	}
}
