/*
 * Wraps text in summary tags and returns it as a single documentation comment (the true flag),
 * with the text on its own line indented by one space.
 */
using System.CodeDom;
using System.Text;

namespace Selnebex.Elvono.CodeDom.Impl
{
    internal class SummaryCommentFactory : ISummaryCommentFactory
    {
        public CodeCommentStatement Create(string text)
        {
            var builder = new StringBuilder();

            builder.AppendLine("<summary>");
            builder.AppendLine($" {text}");
            builder.Append(" </summary>");

            return new CodeCommentStatement(builder.ToString(), true);
        }
    }
}
