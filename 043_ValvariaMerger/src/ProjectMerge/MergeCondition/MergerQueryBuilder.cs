/*
 * Assembles a SELECT statement from collected columns, a FROM clause, joins, a WHERE clause, ORDER
 * BY terms and an optional row limit. The WHERE clause is delegated to MergerConditionBuilder.
 * Build renders the statement for SQLite or MSSql. Every setter returns the builder so calls
 * chain. Build wraps the SQL and a copy of the condition parameters in a CommandWrapper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.ProjectMerge.MergeCondition
{
    public class MergerQueryBuilder
    {
        private readonly List<string> _selectColumns = new();
        private string _from = string.Empty;
        private readonly List<string> _joins = new();
        private readonly MergerConditionBuilder _whereClause = new();
        private readonly List<string> _orderBys = new();
        /// <summary>
        /// Rendered as TOP right after SELECT on MSSql and as LIMIT at the end on SQLite; other
        /// database types ignore it.
        /// </summary>
        private int? _limit = null; 

        public MergerQueryBuilder Select(params string[] columns)
        {
            _selectColumns.AddRange(columns);
            return this;
        }

        public MergerQueryBuilder From(string fromClause)
        {
            // Replaces any earlier FROM clause, whereas columns, joins and order terms accumulate.
            _from = fromClause;
            return this;
        }

        public MergerQueryBuilder Join(string joinClause)
        {
            _joins.Add(joinClause);
            return this;
        }

        public MergerQueryBuilder Where(string condition, params object[] paramValues)
        {
            _whereClause.Where(condition, paramValues);
            return this;
        }

        public MergerQueryBuilder And(string condition, params object[] paramValues)
        {
            _whereClause.And(condition, paramValues);
            return this;
        }

        public MergerQueryBuilder Or(string condition, params object[] paramValues)
        {
            _whereClause.Or(condition, paramValues);
            return this;
        }

        public MergerQueryBuilder Where(string condition, Dictionary<string, object> paramValues)
        {
            _whereClause.Where(condition, paramValues);
            return this;
        }

        public MergerQueryBuilder And(string condition, Dictionary<string, object> paramValues)
        {
            _whereClause.And(condition, paramValues);
            return this;
        }

        public MergerQueryBuilder Or(string condition, Dictionary<string, object> paramValues)
        {
            _whereClause.Or(condition, paramValues);
            return this;
        }

        public MergerQueryBuilder OrderBy(string orderByClause)
        {
            _orderBys.Add(orderByClause);
            return this;
        }

        public MergerQueryBuilder Limit(int limit)
        {
            _limit = limit;
            return this;
        }

        public CommandWrapper Build(DatabaseType databaseType = DatabaseType.SQLite)
        {
            // A builder used only for conditions, such as one from GetQueryBuilder, has no columns
            // or FROM and builds to null.
            if (!_selectColumns.Any(c => !string.IsNullOrEmpty(c)) || string.IsNullOrEmpty(_from))
            {
                return null;
            }

            var builder = new StringBuilder("SELECT ");

            // Handle TOP for MSSQL
            if (databaseType == DatabaseType.MSSql && _limit.HasValue)
            {
                builder.Append($"TOP {_limit.Value} ");
            }

            // Example: Select("INS_StartDate").From("NODINSP").OrderBy("INS_StartDate
            // DESC").Limit(1) gives SELECT INS_StartDate FROM NODINSP ORDER BY INS_StartDate DESC
            // LIMIT 1 on SQLite, and SELECT TOP 1 INS_StartDate FROM NODINSP ORDER BY
            // INS_StartDate DESC on MSSql.
            builder.Append($"{string.Join(", ", _selectColumns)} " +
                $"FROM {_from} ");

            if (_joins.Any(x => !string.IsNullOrEmpty(x)))
            {
                builder.Append($"{string.Join(" ", _joins.Where(x => !string.IsNullOrEmpty(x)))} ");
            }
            
            if (_whereClause != null && _whereClause.HasValidConditions)
            {
                builder.Append($"WHERE {_whereClause.Build()} ");
            }

            if (_orderBys.Any(x => !string.IsNullOrEmpty(x)))
            {
                builder.Append($"ORDER BY {string.Join(", ", _orderBys.Where(x => !string.IsNullOrEmpty(x)))} ");
            }

            // Handle LIMIT for SQLite (MSSQL uses TOP above)
            if (databaseType == DatabaseType.SQLite && _limit.HasValue)
            {
                builder.Append($"LIMIT {_limit.Value}");
            }

            var sql = builder.ToString();
            // ToDictionary copies the parameter map, so conditions added after Build do not change
            // the returned command.
            return new CommandWrapper(sql, _whereClause?.Parameters?.ToDictionary(x => x.Key, x => x.Value));
        }
    }
}
