/*
 * Creates CodeDom methods for table statements. CreateInsert returns a method named Insert while
 * walking the table's columns to assemble INSERT text and matching parameter names.
 */
using System.CodeDom;
using System.Collections.Generic;
using System.Text;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom.Impl
{
    internal partial class StatementFactory : IStatementFactory
    {
        private readonly IPropertyFieldNameService _fieldNameService;
        private readonly ISummaryCommentFactory _summaryFactory;

        public StatementFactory(ISummaryCommentFactory summaryFactory, IPropertyFieldNameService fieldNameService)
        {
            _summaryFactory = summaryFactory;
            _fieldNameService = fieldNameService;
        }

        public ISummaryCommentFactory SummaryFactory { get { return _summaryFactory; } }
        public IPropertyFieldNameService FieldNameService { get { return _fieldNameService; } }

        CodeMemberMethod IStatementFactory.CreateInsert(ITableNode tableNode)
        {
            var method = new CodeMemberMethod { Name = "Insert" };
            var queryBuilder = new StringBuilder($"INSERT INTO {tableNode.TableName}(");
            var values = new List<string>(tableNode.Columns.Count);

            // Each column appends "Name," to the SQL text and "@Name" to the value list. For
            // example, columns Id and Title on table T give "INSERT INTO T(Id,Title," with @Id and
            // @Title.
            foreach (var column in tableNode.Columns)
            {
                queryBuilder.Append($"{column.ColumnName},");
                values.Add($"@{column.ColumnName}");
            }
            return method;
        }
    }
}
