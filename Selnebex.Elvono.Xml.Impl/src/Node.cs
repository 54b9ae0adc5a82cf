using System.CodeDom;

namespace Selnebex.Elvono.Xml.Impl
{
    /// <summary>
    /// Access levels of a generated member, as the int GenerateAccess of a property node holds them.
    /// </summary>
    internal static class Node
    {
        internal static class AccessType
        {
            internal const int Protected = (int)MemberAttributes.Family;
        }
    }
}
