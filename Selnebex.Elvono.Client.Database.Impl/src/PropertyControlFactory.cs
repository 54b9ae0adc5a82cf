/*
 * Lets the control manager build a PropertyControl for an IProperty. Create casts without checking
 * and relies on WorksWith accepting the object beforehand.
 */
using System.Windows.Controls;
using Selnebex.Elvono.Xml;



namespace Selnebex.Elvono.Client.Database.Impl
{
    class PropertyControlFactory : IDatabaseControlFactory
    {
        UserControl IDatabaseControlFactory.Create(object @object)
        {
            var property = (IProperty)@object;

            return new PropertyControl(property);
        }


        bool IDatabaseControlFactory.WorksWith(object @object)
        {
            return @object is IProperty;
        }
    }
}
