#region Using

using System;
using System.ComponentModel;
using Elvono.Persistence.Filters;
using Elvono.Persistence.Database.Entities;

#endregion

namespace Elvono.Persistence.Database.Filters
{
    /// <summary>
    /// A filter which compare a field against another field.
    /// </summary>
    [Serializable]
    public class CompareFilter : IFilter
    {
        #region Fields

        private static readonly IEntityTableNameService _tableNameService = new EntityTableNameService();
        private static readonly IEntityColumnNameService _columnNameService = new EntityColumnNameService();

        /// <summary>
        /// Private backing field for <see cref="Left"/>
        /// </summary>
        private readonly CompareItem _left;

        /// <summary>
        /// Private backing field for <see cref="Operator"/>
        /// </summary>
        private readonly CompareOperator _operator;

        /// <summary>
        /// Private backing field for <see cref="Right"/>
        /// </summary>
        private readonly CompareItem _right;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CompareFilter"/> class.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="operator">The operator.</param>
        /// <param name="right">The right.</param>
        /// <exception cref="ArgumentNullException">if left is <b>null</b>.</exception>
        /// <exception cref="InvalidEnumArgumentException">if operator is no valid <see cref="CompareOperator"/>.</exception>
        /// <exception cref="ArgumentNullException">if right is <b>null</b>.</exception>
        public CompareFilter(CompareItem left, CompareOperator @operator, CompareItem right)
        {
            if (left == null)
            {
                throw new ArgumentNullException("left");
            }

            if(!Enum.IsDefined(typeof(CompareOperator), @operator))
            {
                throw new InvalidEnumArgumentException("operator", (int)@operator, typeof(CompareOperator));
            }

            if(right == null)
            {
                throw new ArgumentNullException("right");
            }

            _left = left;
            _operator = @operator;
            _right = right;
        }

        #endregion

        /// <summary>
        /// Gets the operator.
        /// </summary>
        /// <value>The operator.</value>
        public CompareOperator Operator
        {
            get { return _operator; }
        }

        /// <summary>
        /// Gets the right.
        /// </summary>
        /// <value>The right.</value>
        public CompareItem Right
        {
            get { return _right; }
        }

        /// <summary>
        /// Gets the left.
        /// </summary>
        /// <value>The left.</value>
        public CompareItem Left
        {
            get { return _left; }
        }

        #region IFilter Members

        private static IEntityTableNameService TableNameService
        {
            get
            {
                return _tableNameService;
            }
        }

        private static IEntityColumnNameService ColumnNameService
        {
            get
            {
                return _columnNameService;
            }
        }

        public string ToString(IFilterContext context)
        {
            string leftEntityTable = TableNameService.GetTableName(Left.EntityType);
            string leftEntityProperty = ColumnNameService.GetColumnName(Left.EntityType, Left.EntityPropertyName);

            string rightEntityTable = TableNameService.GetTableName(Right.EntityType);
            string rightEntityProperty = ColumnNameService.GetColumnName(Right.EntityType, Right.EntityPropertyName);

            if(!context.ContainsEntityFilterType(Left.EntityType))
            {
                context.AddEntityFilterType(Left.EntityType);
            }

            if (!context.ContainsEntityFilterType(Right.EntityType))
            {
                context.AddEntityFilterType(Right.EntityType);
            }

            // The right side is a column, never null, so Equal and NotEqual compare rather than test for NULL.
            return string.Format("({0}.{1}{4}{2}.{3})",
                                 context.EscapeValue(leftEntityTable), context.EscapeValue(leftEntityProperty),
                                 context.EscapeValue(rightEntityTable), context.EscapeValue(rightEntityProperty),
                                 CompareOperatorService.Instance.GetSqlOperator(Right, Operator));
        }

        #endregion
    }
}
