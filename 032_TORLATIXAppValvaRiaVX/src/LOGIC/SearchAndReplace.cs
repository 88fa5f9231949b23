using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Infragistics.Win;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Search and replace over the objects of the active tab of the open project (sections,
    /// laterals or nodes) and their inspections: the columns it offers, what a replacement would
    /// change and the change itself, one UPDATE a replacement.
    /// </summary>
    public class SearchAndReplace
    {
        private static readonly Regex Identifier = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        private static WCProject Project => WCProject.CurrentProject;

        /// <summary>Whether the nodes' tab is the active one (else the sections' or laterals').</summary>
        public bool IsNodeActive => Project?.ActiveSecLatNod == "NOD";

        private WCTemplate Template => IsNodeActive ? Project.CurrentTemplateNode : Project.CurrentTemplateSection;

        /// <summary>The columns of the active tab's table, and of its inspections' table when withInspectionColumns.</summary>
        public IEnumerable<SearchColumn> LoadColumns(bool withInspectionColumns)
        {
            var tables = new List<Type> { IsNodeActive ? typeof(NODE) : typeof(SECTION) };
            if (withInspectionColumns)
            {
                tables.Add(IsNodeActive ? typeof(NODINSP) : typeof(SECINSP));
            }
            WCTemplate template = Template;
            foreach (Type table in tables)
            {
                foreach (PropertyInfo property in table.GetProperties())
                {
                    var scalar = property.GetCustomAttribute<EdmScalarPropertyAttribute>();
                    if (scalar == null || scalar.EntityKeyProperty)
                    {
                        continue;
                    }
                    yield return new SearchColumn
                    {
                        TableName = table.Name,
                        BoundColumn = property.Name,
                        ColumnName = property.Name,
                        DataType = TypeCode(Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType),
                        TemplateColumn = template?.Views.SelectMany(view => view.Columns).FirstOrDefault(column =>
                            column.BoundProperty?.PropertyName == property.Name
                            && (column.BoundProperty.ObjectName == null || column.BoundProperty.ObjectName == table.Name)),
                    };
                }
            }
        }

        /// <summary>A reference column holds the key of another object (its name ends in _REF).</summary>
        public bool IsReferenceColumn(string boundColumn)
        {
            return boundColumn != null && boundColumn.EndsWith("_REF", StringComparison.Ordinal);
        }

        /// <summary>Free text is allowed where the value is neither a reference nor one of a template value list.</summary>
        public bool AllowUserToTypeInFreeText(SearchColumn column)
        {
            return !IsReferenceColumn(column.BoundColumn) && string.IsNullOrEmpty(column.TemplateColumn?.ValueListName);
        }

        /// <summary>The values of the template value list of the column; empty when it has none.</summary>
        public ValueList GetListForColumn(SearchColumn column)
        {
            var list = new ValueList();
            TemplateValueList values = Template?.ValueLists.FirstOrDefault(l => l.Name == column.TemplateColumn?.ValueListName);
            foreach (TemplateValueListItem item in values?.Items ?? new List<TemplateValueListItem>())
            {
                list.ValueListItems.Add(new ValueListItem(item.Key, item.Key));
            }
            return list;
        }

        /// <summary>
        /// The objects a reference column may point to (key and shown property of the table the
        /// template says it refers to); empty when the template does not say.
        /// </summary>
        public ValueList GetOptionsForReference(SearchColumn column)
        {
            var list = new ValueList();
            TemplateBoundProperty refersTo = column.TemplateColumn?.BoundProperty?.RefersTo;
            Type table = refersTo?.ObjectName == null ? null : typeof(SECTION).Assembly.GetType(typeof(SECTION).Namespace + "." + refersTo.ObjectName);
            if (table == null)
            {
                return list;
            }
            string key = KeyColumn(table);
            string shown = Checked(refersTo.PropertyName ?? "OBJ_Key");
            foreach (ReferenceOption option in Project.UserDatabase.ExecuteFunc(context =>
                context.ExecuteStoreQuery<ReferenceOption>($"SELECT {key} AS Id, CAST({shown} AS TEXT) AS Text FROM {table.Name}").ToList()))
            {
                list.ValueListItems.Add(new ValueListItem(option.Id, option.Text));
            }
            return list;
        }

        /// <summary>How many values the replacements would change, and the keys of their rows by table.</summary>
        public (int itemsToReplace, Dictionary<string, HashSet<Guid>> itemsToReplaceByInspection) CalculateItemsToReplace(IEnumerable<SearchAndReplaceItem> replacements)
        {
            var byTable = new Dictionary<string, HashSet<Guid>>();
            int count = 0;
            foreach (SearchAndReplaceItem item in replacements)
            {
                var parameters = new List<object>();
                Type table = TableOf(item.Column);
                string sql = $"SELECT {KeyColumn(table)} FROM {table.Name} WHERE {Where(item, table, parameters)}";
                List<Guid> keys = Project.UserDatabase.ExecuteFunc(context => context.ExecuteStoreQuery<Guid>(sql, parameters.ToArray()).ToList());
                count += keys.Count;
                if (!byTable.TryGetValue(table.Name, out HashSet<Guid> tableKeys))
                {
                    byTable[table.Name] = tableKeys = new HashSet<Guid>();
                }
                tableKeys.UnionWith(keys);
            }
            return (count, byTable);
        }

        /// <summary>
        /// Runs the replacements one after another and returns the number of values changed; the
        /// progress is the percentage of replacements done. The project's loaded objects are read
        /// again, so they show the new values.
        /// </summary>
        public int ExecuteUpdateSql(IEnumerable<SearchAndReplaceItem> replacements, Action<int> updateProgressAction)
        {
            List<SearchAndReplaceItem> items = replacements.ToList();
            int updated = 0;
            for (int i = 0; i < items.Count; i++)
            {
                var parameters = new List<object>();
                Type table = TableOf(items[i].Column);
                string value = "NULL";
                if (!string.IsNullOrEmpty(items[i].ReplaceValue?.ToString()))
                {
                    value = "{0}";
                    parameters.Add(items[i].ReplaceValue);
                }
                string sql = $"UPDATE {table.Name} SET {Checked(items[i].Column.BoundColumn)} = {value} WHERE {Where(items[i], table, parameters)}";
                updated += Project.UserDatabase.ExecuteFunc(context => context.ExecuteStoreCommand(sql, parameters.ToArray()));
                updateProgressAction?.Invoke((i + 1) * 100 / items.Count);
            }
            Project.UserDatabase.ExecuteAction(context =>
            {
                var loaded = context.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Modified)
                    .Where(entry => entry.Entity != null && items.Any(item => item.Column.TableName == entry.Entity.GetType().Name))
                    .Select(entry => entry.Entity).ToList();
                context.Refresh(RefreshMode.StoreWins, loaded);
            });
            return updated;
        }

        /// <summary>
        /// The rows of the replacement: not deleted, of the active tab's kind (the sections' or the
        /// laterals' rows, and their inspections) and holding the searched value (null or empty:
        /// an empty value).
        /// </summary>
        private string Where(SearchAndReplaceItem item, Type table, List<object> parameters)
        {
            string column = Checked(item.Column.BoundColumn);
            string prefix = table == typeof(SECINSP) || table == typeof(NODINSP) ? "INS" : "OBJ";
            var where = new List<string> { prefix + "_Deleted IS NULL" };
            if (!IsNodeActive)
            {
                string ofKind = "OBJ_Type = {" + parameters.Count + "}";
                parameters.Add(Project.ActiveSecLatNod == "LAT" ? "LAT" : "SEC");
                where.Add(table == typeof(SECTION) ? ofKind : $"INS_Section_FK IN (SELECT OBJ_PK FROM SECTION WHERE {ofKind})");
            }
            if (string.IsNullOrEmpty(item.SearchValue?.ToString()))
            {
                where.Add($"({column} IS NULL OR {column} = '')");
            }
            else
            {
                where.Add(column + " = {" + parameters.Count + "}");
                parameters.Add(item.SearchValue);
            }
            return string.Join(" AND ", where);
        }

        /// <summary>The entity of the column's table; only the tables LoadColumns offers.</summary>
        private Type TableOf(SearchColumn column)
        {
            Type table = new[] { typeof(SECTION), typeof(SECINSP), typeof(NODE), typeof(NODINSP) }.FirstOrDefault(t => t.Name == column.TableName);
            return table ?? throw new ArgumentException("Not a table of search and replace: " + column.TableName);
        }

        private static string KeyColumn(Type table)
        {
            return table.GetProperties().First(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>()?.EntityKeyProperty == true).Name;
        }

        private static string Checked(string name)
        {
            if (name == null || !Identifier.IsMatch(name))
            {
                throw new ArgumentException("Not a column name: " + name);
            }
            return name;
        }

        private static string TypeCode(Type type)
        {
            if (type == typeof(string)) return "TXT";
            if (type == typeof(Guid)) return "GUI";
            if (type == typeof(bool)) return "BOL";
            if (type == typeof(DateTime)) return "DAT";
            if (type == typeof(TimeSpan)) return "TIM";
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float)) return "DEC";
            return "INT";
        }

        private class ReferenceOption
        {
            public Guid Id { get; set; }

            public string Text { get; set; }
        }
    }
}
