/*
 * Builds a Spring.NET context once from Spring.Elvono.Data.xml beside this assembly, then returns
 * its objects by name or type name; GetObject throws if loading failed.
 */
using System;
using System.Reflection;
using System.IO;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects;
using System.Windows.Forms;

namespace Selnebex.Elvono.Service
{
    public static class IocService 
    {
        private static IApplicationContext _applicationContext;

        static IocService()
        {
            Assembly assembly = Assembly.GetAssembly(typeof(IocService));
            string objectsPath = String.Format("{0}\\Spring.Elvono.Data.xml", new FileInfo(assembly.Location).DirectoryName);

            // A missing file leaves the context null without any message.
            if (File.Exists(objectsPath))
            {
                try
                {
                    _applicationContext = new XmlApplicationContext(String.Format("file://{0}", objectsPath));
                }
                catch (Exception ex)
                {
                    // Load errors are shown in a dialog and swallowed, leaving the context null.
                    MessageBox.Show(ex.Message, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private static IApplicationContext ApplicationContext
        {
            get { return _applicationContext; }
        }

        public static T GetObject<T>() where T : class
        {
            // Uses the simple type name, so class Foo looks up object "Foo".
            return GetObject<T>(typeof(T).Name);
        }

        public static T GetObject<T>(string name) where T : class
        {
            if (ApplicationContext == null)
                throw new InvalidOperationException("The objects of Spring.Elvono.Data.xml could not be loaded");
            // The "as" cast returns null when the object is not a T.
            return ApplicationContext.GetObject(name) as T;
        }
    }
}
