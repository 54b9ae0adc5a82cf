/*
 * Picks the editor for an object by asking each factory in list order. The first factory whose
 * WorksWith accepts the object builds the control, so list order decides which factory wins when
 * several accept it.
 */
using System.Collections.Generic;
using System.Windows.Controls;



namespace Selnebex.Elvono.Client.Database.Impl
{
    class DatabaseControlManager : IDatabaseControlManager
    {
        readonly IList<IDatabaseControlFactory> _controlFactories;


        public DatabaseControlManager(IList<IDatabaseControlFactory> controlFactories)
        {
            _controlFactories = controlFactories;
        }


        public UserControl Create(object @object)
        {
            foreach (var factory in _controlFactories)
            {
                if (factory.WorksWith(@object))
                {
                    return factory.Create(@object);
                }
            }

            // Returns null when no factory accepts the object, including when the list is empty.
            return null;
        }
    }
}
