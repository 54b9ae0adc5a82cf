/*
 * Registration attribute that writes an XML designer view entry under XmlDesigners\{factory GUID}
 * when the package is registered and deletes that key when it is unregistered. The constructor
 * resolves the editor factory GUID, and optional named properties add namespace, extension and
 * match values. Several uses are allowed on one class, but uses that share a factory GUID write to
 * the same key.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using Microsoft.VisualStudio.Shell;

namespace Selnebex.Elvono.VsPackage.RegistrationAttributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class ProvideXmlViewAttribute : RegistrationAttribute
    {
        private Guid factory;
        private Guid logicalView;
        private string _name;
        private string _extension;
        private string _namespace;
        private bool _matchboth;

        /// <summary>
        /// The logical view is parsed first, so a malformed logicalViewGuid throws before
        /// factoryType is checked; a string factoryType is parsed as a GUID, a Type gives its GUID
        /// and its name, and any other kind throws ArgumentException.
        /// </summary>
        public ProvideXmlViewAttribute(object factoryType, string logicalViewGuid)
        {
            logicalView = new Guid(logicalViewGuid);

            //there are three possible types from which we can extract the editor factory guid.
            if (factoryType is string)
                factory = new Guid((string)factoryType);
            else if (factoryType is Type)
            {
                factory = ((Type)factoryType).GUID;
                // _name is still null here, because named arguments are applied after the
                // constructor runs, so an explicit Name overrides the type name.
                if (_name == null)
                    _name = ((Type)factoryType).Name;
            }
            else if (factoryType is Guid)
                factory = (Guid)factoryType;
            else
                throw new ArgumentException("factoryType");
        }

        public Guid FactoryType { get { return factory; } }

        public Guid LogicalView { get { return logicalView; } }

        //editor name
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }


        //The extension the editor factory should be registered with
        public string Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        //Whether the editor match both the logical view AND the extension
        public bool MatchBoth
        {
            get { return _matchboth; }
            set { _matchboth = value; }
        }

        private string XmlViewPath
        {
            // The "B" format puts braces around the GUID in the key name, e.g.
            // XmlDesigners\{xxxxxxxx-xxxx-...}.
            get { return string.Format(CultureInfo.InvariantCulture, "XmlDesigners\\{0}", factory.ToString("B")); }
        }


        public override void Register(RegistrationContext context)
        {
            context.Log.WriteLine(string.Format(CultureInfo.CurrentCulture, "XmlDesignerView:  {0}\n", _name));

            using (Key childKey = context.CreateKey(XmlViewPath))
            {
                // Values use the "D" format without braces, unlike the key name.
                childKey.SetValue("Editor", factory.ToString("D"));
                childKey.SetValue("LogicalView", logicalView.ToString("D"));
                if (_name == null)
                    _name = string.Empty;
                // A null value name writes the key's default value; because of the substitution
                // above, that value is always written, even when no name was given.
                childKey.SetValue(null, _name);

                if (_namespace != null)
                    childKey.SetValue("Namespace", _namespace);

                if (_extension != null)
                    childKey.SetValue("Extension", _extension);

                // Match is written only when MatchBoth is true; when it is false, no value is
                // written.
                if (_matchboth)
                    childKey.SetValue("Match", "both");
            }
        }

        public override void Unregister(RegistrationContext context)
        {
            context.RemoveKey(XmlViewPath);
        }
    }
}
