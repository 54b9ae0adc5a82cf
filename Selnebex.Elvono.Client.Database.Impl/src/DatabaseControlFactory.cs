/*
 * Lets the control manager build a DatabaseControl for an IDocument. Create casts blindly and
 * depends on WorksWith being checked first.
 */
using System.Windows.Controls;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.Client.Database.Impl
{
    class DatabaseControlFactory : IDatabaseControlFactory
    {
        public bool WorksWith( object @object )
        {
            return @object is IDocument;
        }

        public UserControl Create( object @object )
        {
            var document = (IDocument)@object;

            return new DatabaseControl( document );
        }
    }
}
