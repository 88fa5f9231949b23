using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database.Filter
{
    public interface IVxFilter
    {
        VxFilterQuery<T> PrepareQuery<T>(string tableName, VXFilterQueryDefinition definition, WCUSEREntities context) where T : EntityObject;
    }

    /// <summary>
    /// The list filter: the stored filter definitions and the queries they restrict. A definition
    /// filters the rows of its table (SECTION, NODE); a query over another entity (an inspection)
    /// keeps the rows whose parent passes.
    /// </summary>
    public partial class VxFilter : IVxFilter
    {
        private static readonly Regex Identifier = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        private static readonly string[] Operators = { "=", "<>", "<", ">", "<=", ">=", "LIKE", "NOT LIKE" };

        public List<VXFilterQueryDefinition> Queries { get; } = new List<VXFilterQueryDefinition>();

        public VxFilterQuery<T> PrepareQuery<T>(string tableName, VXFilterQueryDefinition definition, WCUSEREntities context) where T : EntityObject
        {
            return new VxFilterQuery<T>(context, GetFilteredKeys(tableName, definition, context), ParentKeyField(typeof(T), tableName));
        }

        /// <summary>
        /// Keys of the table's rows that pass the definition's conditions; null when the definition
        /// has no condition with a column (then nothing is filtered).
        /// </summary>
        private static List<Guid> GetFilteredKeys(string tableName, VXFilterQueryDefinition definition, ObjectContext context)
        {
            var conditions = definition?.Conditions?.Where(c => !string.IsNullOrEmpty(c.Column)).ToList();
            if (conditions == null || conditions.Count == 0)
            {
                return null;
            }
            CheckIdentifier(tableName);
            var sql = new StringBuilder("SELECT OBJ_PK FROM " + tableName + " WHERE OBJ_Deleted IS NULL AND (");
            var parameters = new List<object>();
            for (int i = 0; i < conditions.Count; i++)
            {
                var condition = conditions[i];
                CheckIdentifier(condition.Column);
                string op = (condition.Operator ?? "=").Trim().ToUpperInvariant();
                string column = condition.Column;
                if (op == "IS EMPTY" || op == "IS NOT EMPTY")
                {
                    // The filter dialog's empty checks: no value, or an empty text.
                    sql.Append(op == "IS EMPTY" ? "(" + column + " IS NULL OR " + column + " = '')" : "(" + column + " IS NOT NULL AND " + column + " <> '')");
                }
                else if (op == "IN" || op == "NOT IN")
                {
                    // The dialog's in / not in take the values separated by commas.
                    var values = (condition.Value ?? string.Empty).Split(',').Select(v => v.Trim()).ToList();
                    sql.Append(column).Append(' ').Append(op).Append(" (")
                        .Append(string.Join(", ", values.Select((v, k) => "{" + (parameters.Count + k) + "}"))).Append(')');
                    parameters.AddRange(values);
                }
                else
                {
                    if (!Operators.Contains(op))
                    {
                        throw new ArgumentException("Unknown filter operator: " + condition.Operator);
                    }
                    sql.Append(column).Append(' ').Append(op).Append(" {").Append(parameters.Count).Append('}');
                    parameters.Add(condition.Value);
                }
                if (i < conditions.Count - 1)
                {
                    sql.Append(string.Equals(condition.LogicOperator, "OR", StringComparison.OrdinalIgnoreCase) ? " OR " : " AND ");
                }
            }
            sql.Append(')');
            return context.ExecuteStoreQuery<Guid>(sql.ToString(), parameters.ToArray()).ToList();
        }

        private static void CheckIdentifier(string name)
        {
            if (name == null || !Identifier.IsMatch(name))
            {
                throw new ArgumentException("Not a column or table name: " + name);
            }
        }

        /// <summary>The field of T holding the key of the filtered table's row.</summary>
        private static string ParentKeyField(Type entityType, string tableName)
        {
            if (entityType.Name == tableName)
            {
                return "OBJ_PK";
            }
            if (entityType == typeof(SECINSP))
            {
                return nameof(SECINSP.INS_Section_FK);
            }
            if (entityType == typeof(NODINSP))
            {
                return nameof(NODINSP.INS_Node_FK);
            }
            throw new NotSupportedException("No filter link from " + entityType.Name + " to " + tableName);
        }
    }

    /// <summary>
    /// A query over the entity set of T, restricted to the filter's keys, that callers narrow with
    /// AppendQuery before running it.
    /// </summary>
    public class VxFilterQuery<T> where T : EntityObject
    {
        private readonly WCUSEREntities _context;
        private readonly HashSet<Guid> _keys;
        private readonly string _keyField;
        private IQueryable<T> _query;

        public VxFilterQuery(WCUSEREntities context, IEnumerable<Guid> keys, string keyField)
        {
            _context = context;
            _keys = keys == null ? null : new HashSet<Guid>(keys);
            _keyField = keyField;
            _query = context.CreateObjectSet<T>();
        }

        public VxFilterQuery<T> AppendQuery(Func<IQueryable<T>, IQueryable<T>> append)
        {
            _query = append(_query);
            return this;
        }

        /// <summary>Runs the query; skip and take of -1 mean all rows.</summary>
        public List<T> ExecuteQuery(bool distinct = true, int skip = -1, int take = -1)
        {
            IEnumerable<T> rows = _query.ToList();
            if (_keys != null)
            {
                rows = rows.Where(row => row.GetValue(_keyField) is Guid key && _keys.Contains(key));
            }
            if (distinct)
            {
                rows = rows.Distinct();
            }
            if (skip > 0)
            {
                rows = rows.Skip(skip);
            }
            if (take >= 0)
            {
                rows = rows.Take(take);
            }
            return rows.ToList();
        }

        public List<Guid> ExecuteKeyQuery()
        {
            return ExecuteQuery().Select(row => (Guid)row.GetValue("OBJ_PK")).ToList();
        }
    }

    /// <summary>The program's one list filter.</summary>
    public static class VxFilterProvider
    {
        public static IVxFilter VxFilter { get; set; } = new VxFilter();
    }
}
