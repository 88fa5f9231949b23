/*
 * Builds a flat table of one named rule's checks from a rules DataSet, one row per table, field
 * and criterion, and reports through the passed Task whether the rule is enabled. It walks the
 * rule, table, relation, field and criteria tables in that order, joining each level to the next
 * by its numeric id, and puts the last relation keys found for a table on every row of that table.
 */
using System;
using System.Data;
using TORLATIX.ValvaRia.DataValidator.Model;

namespace TORLATIX.ValvaRia.DataValidator.Logic
{
    public class RuleTable
    {
        public DataTable CreateTableWithRuleValues(String ruleName, Task task, DataSet rulesSet)
        {
            DataTable dtMessage = new DataTable("Description");
            // Stays false when no rule row matches the description; otherwise the task value of
            // the last matching rule row wins.
            task.Bool = false;
            String[] dtColumns = {
                "tableName",
                "fieldName",
                "criterionBinder",
                "criterionOperator",
                "criterionValue",
                "primaryKey",
                "foreignKey",
                "ruleId"
            };
            foreach (String dtColunmName in dtColumns)
            {
                dtMessage.Columns.Add(dtColunmName);
            }

            // ruleName needs at least two characters here; when it starts with VR, the first ten
            // characters are dropped and only the rest is matched against the description column.
            if (ruleName.Substring(0, 2) == "VR") ruleName = ruleName.Substring(10, ruleName.Length - 10);

            DataRow[] ruleId = rulesSet.Tables["rule"].Select("description='" + ruleName + "'");
            foreach (DataRow rid in ruleId)
            {
                String task1 = rid["task"].ToString();
                String ruleId1 = rid["ruleId"].ToString();
                task.Bool = Convert.ToBoolean(task1);
                // rule_id is the numeric key the table rows refer to, while ruleId is the value
                // written to every output row.
                Int32 ruleId2 = (Int32)rid["rule_id"];

                DataRow[] tid = rulesSet.Tables["table"].Select("rule_id=" + "'" + ruleId2.ToString() + "'");
                foreach (DataRow tbl in tid)
                {
                    Int32 tableId = (Int32)tbl["table_id"];
                    String primaryKey = String.Empty;
                    String foreignKey = String.Empty;

                    if (rulesSet.Tables.Contains("relation"))
                    {
                        // When several relation rows match, the last one sets both keys.
                        foreach (DataRow rel in rulesSet.Tables["relation"].Select("table_id=" + "'" + tableId.ToString() + "'"))
                        {
                            primaryKey = rel["primaryKey"].ToString();
                            foreignKey = rel["foreignKey"].ToString();
                        }
                    }

                    if (rulesSet.Tables.Contains("field"))
                    {
                        DataRow[] fid = rulesSet.Tables["field"].Select("table_id=" + "'" + tableId.ToString() + "'");
                        foreach (DataRow f in fid)
                        {
                            Int32 fieldId = (Int32)f["field_id"];

                            DataRow[] cid = rulesSet.Tables["criteria"].Select("field_id=" + "'" + fieldId.ToString() + "'");
                            foreach (DataRow c in cid)
                            {
                                // A field with no criteria adds no row.
                                dtMessage.Rows.Add(new Object[] { tbl["tableName"].ToString(), f["fieldName"].ToString(), c["criterionBinder"].ToString(), c["criterionOperator"].ToString(), c["criterionValue"].ToString(), primaryKey, foreignKey, ruleId1 });
                            }
                        }
                        // A table with no fields still gets one row carrying only its name and
                        // keys, with an empty ruleId; when there is no field table at all, no row
                        // is added for it.
                        if (fid.Length == 0) dtMessage.Rows.Add(new Object[] { tbl["tableName"].ToString(), String.Empty, String.Empty, String.Empty, String.Empty, primaryKey, foreignKey, String.Empty });
                    }
                }
            }

            return dtMessage;
        }
    }
}
