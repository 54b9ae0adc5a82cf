/*
 * Turns a filter comparison operator and its value into the SQL operator text and the value to
 * bind. Both methods take the same (value, operator) pair and stay in step: the three
 * string-matching operators all become LIKE while GetSqlValue adds the % wildcards, and Equal and
 * NotEqual turn into IS NULL and IS NOT NULL when the value is null or DBNull. One stateless
 * instance, built by the static constructor, is shared through Instance. Any operator outside the
 * nine handled makes either method throw NotSupportedException.
 */
using System;
using System.Diagnostics;
using Elvono.Persistence.Filters;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Implements CompareOperator to sql-operator conversion
    /// </summary>
    [Serializable]
    internal class CompareOperatorService
    {
        #region Fields

        /// <summary>
        /// Each operator string has a space on both sides, so it can sit straight between a column
        /// name and a parameter without adding separators.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string like = " LIKE ";
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string equal = " = ";
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string greater = " > ";
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string greaterEqual = " >= ";
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string lower = " < ";
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string lowerEqual = " <= ";
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string notEqual = " <> ";
        /// <summary>
        /// The @ is needed because null is a keyword; this and notNull stand in for equal and
        /// notEqual when the compared value is missing.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string @null = " IS NULL ";
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        const string notNull = " IS NOT NULL ";

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        static readonly CompareOperatorService _instance;

        #endregion



        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        CompareOperatorService()
        {
        }

        /// <summary>
        /// Lazy Instance initializer
        /// </summary>
        static CompareOperatorService()
        {
            // The runtime runs a static constructor once, before the first use of Instance, so
            // every caller gets this same object.
            _instance = new CompareOperatorService();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        public static CompareOperatorService Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion



        #region Public functions

        /// <summary>
        /// Converts a object into a string of a sql-operator
        /// </summary>
        /// <param name="value"></param>
        /// <param name="operator"></param>
        /// <returns></returns>
        public string GetSqlOperator( object value, CompareOperator @operator )
        {
            switch ( @operator )
            {
                // BeginWith, Contains and EndWith all give LIKE; only the pattern built by
                // GetSqlValue tells them apart.
                case CompareOperator.BeginWith: return like;
                case CompareOperator.Contains: return like;
                case CompareOperator.EndWith: return like;
                case CompareOperator.Equal:
                    // Null and DBNull.Value both count as missing, because "= NULL" matches no row
                    // in SQL; for example (null, Equal) gives " IS NULL ".
                    return ( ( null != value ) && ( DBNull.Value != value ) ) ? equal : @null;
                case CompareOperator.Greater: return greater;
                case CompareOperator.GreaterEqual: return greaterEqual;
                case CompareOperator.Lower: return lower;
                case CompareOperator.LowerEqual: return lowerEqual;
                case CompareOperator.NotEqual:
                    return ( ( null != value ) && ( DBNull.Value != value ) ) ? notEqual : notNull;
                default: throw new NotSupportedException( string.Format( "'{0}' is not supported", @operator ) );
            }
        }

        /// <summary>
        /// Gets a SQL value for a ( value, operator ) tuple
        /// </summary>
        /// <param name="value"></param>
        /// <param name="operator"></param>
        /// <returns></returns>
        public object GetSqlValue( object value, CompareOperator @operator )
        {
            switch ( @operator )
            {
                // string.Format turns null into an empty string, so BeginWith gives "ab%" for "ab"
                // and just "%" for null; Contains gives "%ab%".
                case CompareOperator.BeginWith: return string.Format( "{0}%", value );
                case CompareOperator.Contains: return string.Format( "%{0}%", value );
                case CompareOperator.EndWith: return string.Format( "%{0}", value );
                // A null value becomes DBNull.Value, the same case that GetSqlOperator answers
                // with IS NULL or IS NOT NULL.
                case CompareOperator.Equal: return value ?? DBNull.Value;
                case CompareOperator.Greater: return value;
                case CompareOperator.GreaterEqual: return value;
                case CompareOperator.Lower: return value;
                case CompareOperator.LowerEqual: return value;
                case CompareOperator.NotEqual: return value ?? DBNull.Value;
                default: throw new NotSupportedException( string.Format( "'{0}' is not supported", @operator ) );
            }
        }

        #endregion
    }
}
