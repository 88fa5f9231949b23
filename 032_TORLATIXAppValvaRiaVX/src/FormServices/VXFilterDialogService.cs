/*
 * Supplies static helpers for a filter dialog. It picks the comparison operators offered for a
 * column type, makes sure a filter holds default section, lateral and node queries, and selects
 * which queries to show. It also narrows search columns, turns grid rows into query conditions,
 * writes user queries to an XML file and counts matching records. Each call builds a fresh
 * operator set, a dictionary from operator token to translated label. Grid rows flow through
 * BuildConditions into BuildQueryDefinition, whose result can be counted with
 * GetMatchingRecordCount or saved with other queries by SaveQueriesToFile.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Holds no instance state: every member is static, and the only shared data are the constants
    /// below.
    /// </summary>
    internal class VXFilterDialogService
    {
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call here, together with a
        /// per-operator key and an English label.
        /// </summary>
        private const String CLASS_NAME = @"TORLATIX.App.ValvaRia.VX.DIALOGS.VXFilterDialog";
        /// <summary>
        /// Names given to the default queries. PrepareListFromFilter tests for them with Contains,
        /// so a query named, for example, "Default section copy" also counts as present.
        /// </summary>
        private const String DEFAULT_SECTION_FILTER_NAME = "Default section";
        private const String DEFAULT_LATERAL_FILTER_NAME = "Default lateral";
        private const String DEFAULT_NODE_FILTER_NAME = "Default node";

        /// <summary>
        /// Gets the available operators for a column type and nullability constraint.
        /// </summary>
        public static Dictionary<String, String> GetOperatorsForColumn(String columnType, Boolean isNullable)
        {
            // Codes outside the listed ones fall through to the default set. For example, ("INT",
            // true) gives the six comparisons plus "is empty" and "is not empty", eight entries in
            // all. ("TXT", false) still gives eight, because the string set ignores isNullable.
            // ("XYZ", true) gives the default eight, which include like and not like but no
            // emptiness tests.
            switch (columnType)
            {
                // Numeric data types
                case "INT":
                case "DEC":
                    return GetNumberQueryOperators(isNullable);

                // String-like types
                case "GUI":
                case "TXT":
                    return GetStringQueryOperators();

                // Date/time types
                case "DAT":
                case "TIM":
                    return GetDateTimeOperators(isNullable);

                // Boolean type
                case "BOL":
                    return GetBooleanQueryOperators(isNullable);
            }

            // Default fallback
            return GetDefaultQueryOperators();
        }

        /// <summary>
        /// Used only for unrecognised column types. It offers both ordering comparisons and like
        /// patterns, and never the emptiness operators, whatever the nullability.
        /// </summary>
        private static Dictionary<String, String> GetDefaultQueryOperators()
        {
            return new Dictionary<String, String> {
            { ">", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_g", "greater") },
            { ">=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ge", "greater or equal") },
            { "=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
            { "<>", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
            { "<", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_l", "less") },
            { "<=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_le", "less or equal") },
            { "like", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_like", "like") },
            { "not like", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_not_like", "not like") },
        };
        }

        /// <summary>
        /// Changes the given dictionary in place. Dictionary.Add throws on a key that is already
        /// present, so this is called only on sets built without the emptiness keys.
        /// </summary>
        private static void AddNullableOperators(Dictionary<String, String> operators, Boolean isNullable)
        {
            if (isNullable)
            {
                operators.Add("is empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_empty", "is empty"));
                operators.Add("is not empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_not_empty", "is not empty"));
            }
        }

        /// <summary>
        /// Offers ordering and equality comparisons only, with no pattern matching. Nullable
        /// columns get two more entries.
        /// </summary>
        private static Dictionary<String, String> GetDateTimeOperators(Boolean isNullable)
        {
            var operators = new Dictionary<String, String> {
            { ">", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_g", "greater") },
            { ">=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ge", "greater or equal") },
            { "=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
            { "<>", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
            { "<", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_l", "less") },
            { "<=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_le", "less or equal") },
        };

            AddNullableOperators(operators, isNullable);
            return operators;
        }

        /// <summary>
        /// Unlike the other typed sets, this one always includes both emptiness operators and has
        /// no ordering comparisons. It adds set membership through in and not in.
        /// </summary>
        private static Dictionary<String, String> GetStringQueryOperators()
        {
            return new Dictionary<String, String> {
            { "=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
            { "like", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_like", "like") },
            { "not like", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_not_like", "not like") },
            { "<>", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
            { "in", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_in", "IN") },
            { "not in", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_not_in", "not in") },
            { "is not empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_not_empty", "is not empty") },
            { "is empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_empty", "is empty") },
        };
        }

        /// <summary>
        /// Offers equality only: two entries, or four when the column is nullable.
        /// </summary>
        private static Dictionary<String, String> GetBooleanQueryOperators(Boolean isNullable)
        {
            var operators = new Dictionary<String, String> {
            { "=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
            { "<>", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
        };

            AddNullableOperators(operators, isNullable);
            return operators;
        }

        /// <summary>
        /// Offers the same six comparisons as the date/time set, with emptiness tests appended only
        /// for nullable columns.
        /// </summary>
        private static Dictionary<String, String> GetNumberQueryOperators(Boolean isNullable)
        {
            var operators = new Dictionary<String, String> {
            { ">", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_g", "greater") },
            { ">=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ge", "greater or equal") },
            { "=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
            { "<>", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
            { "<", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_l", "less") },
            { "<=", Translation.Txt (CLASS_NAME, "VXFilterGridQueryOperator_le", "less or equal") },
        };

            AddNullableOperators(operators, isNullable);
            return operators;
        }

        /// <summary>
        /// Appends any missing default query to filter.Queries before selecting, so the caller's
        /// filter keeps the added defaults. The result keeps non-predefined queries whose NodeQuery
        /// matches the project mode and whose FilterType equals type or is NONE. For example, with
        /// mode "SEC" and type SECTION, the default section query and any NONE-typed queries are
        /// returned, but the default lateral query is not.
        /// </summary>
        public static VXFilterQueryDefinition[] PrepareListFromFilter(VxFilter filter, SewerItemType type = SewerItemType.NONE)
        {
            // With no open project, section/lateral mode is used. Only an active mode of exactly
            // "NOD" selects node queries.
            Boolean takenodes = false;
            if (WCProject.CurrentProject != null)
            {
                takenodes = (WCProject.CurrentProject.ActiveSecLatNod == "NOD");
            }

            // validate if filter contains default section, lateral, node filters
            if (filter.Queries.FirstOrDefault(x => x.Name.Contains(DEFAULT_SECTION_FILTER_NAME)) == null)
            {
                // add default section filter
                filter.Queries.Add(new VXFilterQueryDefinition()
                {
                    Name = DEFAULT_SECTION_FILTER_NAME,
                    Predefined = false,
                    NodeQuery = false,
                    FilterType = SewerItemType.SECTION,
                    Conditions = new List<VXFilterQueryCondition>() { new VXFilterQueryCondition() }
                });
            }

            if (filter.Queries.FirstOrDefault(x => x.Name.Contains(DEFAULT_LATERAL_FILTER_NAME)) == null)
            {
                // add default lateral filter
                filter.Queries.Add(new VXFilterQueryDefinition()
                {
                    Name = DEFAULT_LATERAL_FILTER_NAME,
                    Predefined = false,
                    NodeQuery = false,
                    FilterType = SewerItemType.LATERALS,
                    Conditions = new List<VXFilterQueryCondition>() { new VXFilterQueryCondition() }
                });
            }

            if (filter.Queries.FirstOrDefault(x => x.Name.Contains(DEFAULT_NODE_FILTER_NAME)) == null)
            {
                // add default node filter
                filter.Queries.Add(new VXFilterQueryDefinition()
                {
                    Name = DEFAULT_NODE_FILTER_NAME,
                    Predefined = false,
                    FilterType = SewerItemType.NODE,
                    Conditions = new List<VXFilterQueryCondition>() { new VXFilterQueryCondition() }
                });
            }

            // unfold queries to display
            return filter.Queries
                .Where(x =>
                    x.Predefined == false
                    && x.NodeQuery == takenodes
                    && (x.FilterType == type || x.FilterType == SewerItemType.NONE))
                .ToArray();
        }

        /// <summary>
        /// Keeps every column of other tables, and of tableName only those whose BoundColumn is in
        /// columnsToBeAdded. For example, if table SECTION has columns A and B and the list holds
        /// only A's bound column, B's ColumnName is put on the ignore list, so B is dropped.
        /// Columns of other tables with the same name are kept.
        /// </summary>
        public static IEnumerable<SearchColumn> LimitColumnsFromTableTo(IEnumerable<SearchColumn> columns, String tableName, List<String> columnsToBeAdded)
        {
            // gets a list of column names for the table which will be ignored
            var ignoredColumns = columns
                .Where(c => c.TableName == tableName && !columnsToBeAdded.Contains(c.BoundColumn))
                .Select(c => c.ColumnName);

            // ignoredColumns is a deferred query, so it is re-evaluated for every element tested
            // here; dropping is by ColumnName and applies only to columns of the given table.
            return columns.Where(x => x.TableName != tableName || !ignoredColumns.Contains(x.ColumnName));
        }

        /// <summary>
        /// Builds one condition per grid row, in input order, all joined with logicOperator. An
        /// empty input yields an empty list.
        /// </summary>
        public static List<VXFilterQueryCondition> BuildConditions(IEnumerable<VxFilterGridItem> items, string logicOperator)
        {
            // prepare conditions
            List<VXFilterQueryCondition> conditions = new List<VXFilterQueryCondition>();
            foreach (VxFilterGridItem item in items)
            {
                SearchColumn constraintColumn = item.SearchFieldColumn;
                var tableName = constraintColumn.TableName;

                // When the template column's bound property refers to another object, the
                // condition targets that object's name instead of the search column's own table. A
                // null TemplateColumn keeps the original table.
                if (constraintColumn.TemplateColumn?.BoundProperty.RefersTo != null)
                {
                    tableName = constraintColumn.TemplateColumn.BoundProperty.RefersTo.ObjectName;
                }

                // A null filter value stays null; any other value is stored as its ToString text.
                var condition = new VXFilterQueryCondition()
                {
                    TableName = tableName,
                    Column = constraintColumn.BoundColumn,
                    ColumnType = constraintColumn.DataType,
                    LogicOperator = logicOperator,
                    Operator = item.CompareOperator,
                    Value = item.FilterValue == null ? null : item.FilterValue.ToString()
                };

                conditions.Add(condition);
            }

            // The last condition has no following condition to join, so its operator is blanked.
            // For example, three rows with "AND" end up with "AND", "AND" and "".
            var conditionsCount = conditions.Count;
            if (conditionsCount > 0)
            {
                // clear the operation value on the last added condition
                conditions[conditionsCount - 1].LogicOperator = String.Empty;
                conditions[conditionsCount - 1].LogicOperatorTranslation = String.Empty;
            }

            return conditions;
        }

        /// <summary>
        /// Wraps the list from BuildConditions in a new definition that carries the empty-value
        /// flag and the item type. Name and Predefined are not set here.
        /// </summary>
        public static VXFilterQueryDefinition BuildQueryDefinition(IEnumerable<VxFilterGridItem> items, string logicOperator, Boolean filterEmptyValues, SewerItemType filterType)
        {
            VXFilterQueryDefinition newQueryDef = new VXFilterQueryDefinition()
            {
                FilterEmptyValues = filterEmptyValues,
                FilterType = filterType,
                Conditions = null,
            };

            // prepare conditions
            newQueryDef.Conditions = BuildConditions(items, logicOperator);

            var conditionsCount = newQueryDef.Conditions.Count;
            if (conditionsCount > 0)
            {
                // clear the operation value on the last added condition
                newQueryDef.Conditions[conditionsCount - 1].LogicOperator = String.Empty;
                newQueryDef.Conditions[conditionsCount - 1].LogicOperatorTranslation = String.Empty;
            }

            return newQueryDef;
        }

        /// <summary>
        /// Writes the given queries to the user filter configuration file under the root folder as
        /// XML. Predefined queries and the query named filterFromGridName are left out. Returns
        /// true once the writer has been closed.
        /// </summary>
        public static Boolean SaveQueriesToFile(IEnumerable<VXFilterQueryDefinition> queries, String filterFromGridName)
        {
            String filePath = Path.Combine(V9DataStructure.RootFolder, @"Common\Config\FilterUserConfig.conf");

            VXFilterConfiguration configData = new VXFilterConfiguration()
            {
                VXQueryDefinitions = queries
                // don't store preddefined filters
                // don't store filter from grid
                    .Where(x => x.Predefined == false && x.Name != filterFromGridName)
                    .ToList()
            };

            XmlSerializer serializer = new XmlSerializer(typeof(VXFilterConfiguration));
            // A StreamWriter created from only a path overwrites an existing file rather than
            // appending to it.
            StreamWriter file = new StreamWriter(@filePath);
            serializer.Serialize(file, configData);
            file.Close();

            return true;
        }

        /// <summary>
        /// Chooses the entity and item type from the mode code. "NOD" counts NODE results and "SEC"
        /// counts SECTION results. Any other value, null included, counts laterals through the
        /// SECTION entity with SewerItemType.LATERALS.
        /// </summary>
        public static Int32 GetMatchingRecordCount(VxFilter filter, VXFilterQueryDefinition queryDefinition, String activeSecLatNod)
        {
            if (activeSecLatNod == "NOD")
            {
                return filter.PrepareQuery<NODE>(queryDefinition, SewerItemType.NODE).ExecuteKeyQuery().Count();
            }

            if (activeSecLatNod == "SEC")
            {
                queryDefinition.Conditions.GetOnlySections();
                return filter.PrepareQuery<SECTION>(queryDefinition, SewerItemType.SECTION).ExecuteKeyQuery().Count();
            }

            queryDefinition.Conditions.GetOnlyLaterals();
            return filter.PrepareQuery<SECTION>(queryDefinition, SewerItemType.LATERALS).ExecuteKeyQuery().Count();
        }
    }
}
