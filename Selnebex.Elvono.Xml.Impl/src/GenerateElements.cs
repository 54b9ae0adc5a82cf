using System.Reflection;

namespace Selnebex.Elvono.Xml.Impl
{
    /// <summary>
    /// Access levels of a generated class, as the int GenerateAccess of a class node holds them.
    /// </summary>
    internal static class GenerateElements
    {
        internal static class Access
        {
            internal const int Public = (int)TypeAttributes.Public;
        }
    }
}
