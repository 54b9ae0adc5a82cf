/*
 * Lets the control manager build a ClassControl for an IClass. Create casts without checking, so
 * it relies on WorksWith having accepted the object first.
 */
using System.Windows.Controls;
using Selnebex.Elvono.Xml;



namespace Selnebex.Elvono.Client.Database.Impl
{
    class ClassControlFactory : IDatabaseControlFactory
    {
        bool IDatabaseControlFactory.WorksWith(object @object)
        {
            return @object is IClass;
        }

        UserControl IDatabaseControlFactory.Create(object @object)
        {
            var node = (IClass)@object;

            return new ClassControl(node);
        }
    }
}
