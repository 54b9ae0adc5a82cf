// Stand-in for the Spring.NET object container (not served): a small XML object container with
// the members that IocService calls. It reads <objects><object id=".." type="Full.Type, Assembly">
// with <constructor-arg ref=".."/>, <constructor-arg value=".."/> and
// <constructor-arg><list><ref object=".."/></list></constructor-arg>, and keeps one instance per id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using Spring.Objects;

namespace Spring.Context
{
    public interface IApplicationContext
    {
        object GetObject(string name);
    }
}

namespace Spring.Objects
{
    /// <summary>
    /// One &lt;object&gt; element of the file: its type and its constructor arguments.
    /// </summary>
    public class ObjectDefinition
    {
        public ObjectDefinition(XmlElement element)
        {
            Id = element.GetAttribute("id");
            TypeName = element.GetAttribute("type");
            Arguments = element.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "constructor-arg").ToList();
        }

        public string Id { get; private set; }

        public string TypeName { get; private set; }

        public IList<XmlElement> Arguments { get; private set; }
    }
}

namespace Spring.Context.Support
{
    public class XmlApplicationContext : Context.IApplicationContext
    {
        private readonly Dictionary<string, ObjectDefinition> _definitions = new Dictionary<string, ObjectDefinition>();
        private readonly Dictionary<string, object> _instances = new Dictionary<string, object>();

        public XmlApplicationContext(string location)
        {
            var document = new XmlDocument();
            document.Load(location.StartsWith("file://") ? location.Substring("file://".Length) : location);
            foreach (XmlElement element in document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "object"))
            {
                var definition = new ObjectDefinition(element);
                _definitions.Add(definition.Id, definition);
            }
        }

        public object GetObject(string name)
        {
            lock (_instances)
            {
                object instance;
                // Objects are created lazily on the first GetObject. Spring.NET's application
                // context creates its singletons when the context starts.
                if (!_instances.TryGetValue(name, out instance))
                {
                    ObjectDefinition definition;
                    if (!_definitions.TryGetValue(name, out definition))
                    {
                        // This stub throws KeyNotFoundException, whereas Spring.NET throws
                        // NoSuchObjectDefinitionException.
                        throw new KeyNotFoundException(string.Format("No object named '{0}' is defined", name));
                    }
                    instance = Create(definition);
                    _instances.Add(name, instance);
                }
                return instance;
            }
        }

        private object Create(ObjectDefinition definition)
        {
            Type type = Type.GetType(definition.TypeName, true);
            // This stub picks the first constructor with the right parameter count and passes
            // arguments by position. Spring.NET also matches argument types, names and index
            // attributes.
            ConstructorInfo constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(c => c.GetParameters().Length == definition.Arguments.Count);
            ParameterInfo[] parameters = constructor.GetParameters();
            var arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                arguments[i] = Resolve(definition.Arguments[i], parameters[i].ParameterType);
            }
            return constructor.Invoke(arguments);
        }

        private object Resolve(XmlElement argument, Type parameterType)
        {
            if (argument.HasAttribute("ref"))
            {
                return GetObject(argument.GetAttribute("ref"));
            }
            if (argument.HasAttribute("value"))
            {
                return Convert.ChangeType(argument.GetAttribute("value"), parameterType, CultureInfo.InvariantCulture);
            }
            XmlElement list = argument.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "list");
            Type itemType = parameterType.IsArray ? parameterType.GetElementType() : parameterType.GetGenericArguments()[0];
            var items = (IList) Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (XmlElement reference in list.ChildNodes.OfType<XmlElement>())
            {
                items.Add(GetObject(reference.GetAttribute("object")));
            }
            if (!parameterType.IsArray)
            {
                return items;
            }
            Array array = Array.CreateInstance(itemType, items.Count);
            items.CopyTo(array, 0);
            return array;
        }
    }
}
