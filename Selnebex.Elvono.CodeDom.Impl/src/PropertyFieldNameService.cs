/*
 * Prefixes a property name with an underscore to name its backing field, e.g. Title becomes
 * _Title.
 */
namespace Selnebex.Elvono.CodeDom.Impl
{
    internal class PropertyFieldNameService : IPropertyFieldNameService
    {
        public string GetFieldName(string propertyName)
        {
            return $"_{propertyName}";
        }
    }
}
