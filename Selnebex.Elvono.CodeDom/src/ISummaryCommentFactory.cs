using System.CodeDom;

namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// Builds a summary documentation comment.
    /// </summary>
    public interface ISummaryCommentFactory
    {
        CodeCommentStatement Create(string text);
    }
}
