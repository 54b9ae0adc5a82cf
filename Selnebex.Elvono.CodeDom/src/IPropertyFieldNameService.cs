namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// Names the backing field of a generated property.
    /// </summary>
    public interface IPropertyFieldNameService
    {
        string GetFieldName(string propertyName);
    }
}
