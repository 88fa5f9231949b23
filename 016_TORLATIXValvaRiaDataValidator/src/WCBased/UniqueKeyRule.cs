/*
 * Reports node or section rows whose identifying key appears more than once among rows with
 * OBJ_Deleted null, yielding one result per such row. Proceed first resolves the key of the
 * inspected node or section into NameToCheckFor, which narrows the later query to that key;
 * without an inspection it is cleared and every duplicate is reported. GetDataReader then picks a
 * path by Method: for GDMS the key is the composite number__key and duplicates are found by two
 * queries and an in-memory filter, otherwise the base class runs GetSqlQuery. ForNode selects the
 * node tables instead of the section tables throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    public class UniqueKeyRule : UniversalRule
    {
        /// <summary>
        /// Scope passed to Translation.Txt for every label of this rule.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataValidator.WCBased.UniqueKeyRule";

        private bool IsGDMS()
        {
            return Method == "GDMS";
        }

        private string NameToCheckFor { get; set; }

        private bool ForNode { get; }

        public override int Id => 1;

        public override string Description { get; set; }

        public override string FailureText { get; set; }

        public UniqueKeyRule(bool forNode)
        {
            ForNode = forNode;
            // Description and FailureText get the same translated label, chosen by ForNode.
            Description = FailureText = ForNode
                ? Translation.Txt(CLASS_NAME, "nodeDuplicationErrorLabel", "Duplicated node ID's")
                : Translation.Txt(CLASS_NAME, "pipeDuplicationErrorLabel", "Duplicated pipe ID's");
        }

        /// <summary>
        /// Returns null when the inspection has no joined row; otherwise the key, or for GDMS the
        /// number and key joined by two underscores, so number 12 and key A1 give 12__A1.
        /// </summary>
        private string GetMainObjectKey(IDbConnection dbConnection, Guid? inspPk)
        {
            string mainObjectKey = null;

            // The connection is closed at the end only if this method opened it.
            bool isConnectionToOpened = dbConnection.State == ConnectionState.Closed;
            if (isConnectionToOpened) dbConnection.Open();

            using (IDbCommand command = dbConnection.CreateCommand())
            {
                if (ForNode)
                    command.CommandText =
                        "SELECT OBJ_Key, OBJ_Number FROM NODINSP JOIN NODE ON INS_Node_FK = OBJ_PK WHERE NODINSP.INS_PK = @p1";
                else
                    command.CommandText =
                        "SELECT OBJ_Key, OBJ_Number FROM SECINSP JOIN SECTION ON INS_Section_FK = OBJ_PK WHERE SECINSP.INS_PK = @p1";

                IDbDataParameter parameterId = command.CreateParameter();
                parameterId.ParameterName = "p1";
                // inspPk must have a value; Proceed only calls this when it does.
                parameterId.Value = inspPk.Value;
                command.Parameters.Add(parameterId);

                using (IDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Outside GDMS, a key that isn't a string, such as DBNull, yields null.
                        mainObjectKey = IsGDMS()
                            ? $"{reader.GetValue(1)}__{reader.GetValue(0)}"
                            : reader[0] as string;
                    }

                    reader.Close();
                }
            }

            if (isConnectionToOpened) dbConnection.Close();
            return mainObjectKey;
        }

        /// <summary>
        /// As an iterator, nothing runs, including the key lookup, until the results are
        /// enumerated.
        /// </summary>
        public override IEnumerable<UniversalValidationResult> Proceed(IDbConnection dbConnection, Guid? inspPk)
        {
            if (inspPk.HasValue)
            {
                // NameToCheckFor stays set on the instance until the next call, which replaces or
                // clears it.
                NameToCheckFor = GetMainObjectKey(dbConnection, inspPk);
            }
            else
            {
                NameToCheckFor = null;
            }

            IDataReader reader = GetDataReader(dbConnection, inspPk);
            int fieldValueCount = reader.FieldCount;
            while (reader.Read())
            {
                object[] values = new object[fieldValueCount];
                reader.GetValues(values);
                // values[0] must be a Guid; both query paths put OBJ_PK first.
                yield return new UniversalValidationResult
                {
                    MainObjectPK = (Guid)values[0],
                    MainObjectText = PrepareMainObjectText(values),
                    RuleId = Id,
                    RuleFauilureText = FailureText
                };
            }
        }

        /// <summary>
        /// Column order is OBJ_PK, OBJ_SortOrder, OBJ_Type, OBJ_Key, so the label shows the sort
        /// order and the key; section rows of type LAT get the lateral label.
        /// </summary>
        private string PrepareMainObjectText(object[] values)
        {
            if (ForNode)
            {
                return Translation.Txt(CLASS_NAME, "nodeObjectLabel", "Node No: {0} - {1}", values[1], values[3]);
            }

            if (((string)values[2]) == "LAT")
            {
                return Translation.Txt(CLASS_NAME, "lateralObjectLabel", "Lateral No: {0} - {1}", values[1], values[3]);
            }

            return Translation.Txt(CLASS_NAME, "sectionObjectLabel", "Section No: {0} - {1}", values[1], values[3]);
        }

        protected override IDataReader GetDataReader(IDbConnection dbConnection, Guid? inspPk)
        {
            if (IsGDMS())
                return GetGDMSDataReader(dbConnection);
            return base.GetDataReader(dbConnection, inspPk);
        }

        private IDataReader GetGDMSDataReader(IDbConnection dbConnection)
        {
            string cmdText = ForNode ? "NODE" : "SECTION";
            if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();

            List<String> namesToCheckFor = new List<string>();

            using (IDbCommand command = dbConnection.CreateCommand())
            {
                // Finds number and key pairs occurring more than once; when NameToCheckFor is set,
                // only the pair equal to it is kept.
                command.CommandText = $"SELECT OBJ_Number, OBJ_Key FROM {cmdText} WHERE OBJ_Deleted IS NULL GROUP BY OBJ_Number, OBJ_Key HAVING COUNT(*) > 1";

                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = $"{reader.GetValue(0)}__{reader.GetValue(1)}";
                        if (!string.IsNullOrEmpty(name))
                        {
                            if (string.IsNullOrEmpty(NameToCheckFor) || name == NameToCheckFor)
                            {
                                namesToCheckFor.Add(name);
                            }
                        }
                    }

                    reader.Close();
                }
            }

            // Same first four columns as the SQL path, plus OBJ_Number to rebuild the composite
            // name.
            List<String> fieldNames = new List<string> { "OBJ_PK", "OBJ_SortOrder", "OBJ_Type", "OBJ_Key", "OBJ_Number" };
            int indexOfKey = fieldNames.IndexOf("OBJ_Key");
            int indexOfNumber = fieldNames.IndexOf("OBJ_Number");

            List<object[]> data = new List<object[]>();

            using (IDbCommand command = dbConnection.CreateCommand())
            {
                command.CommandText = $"SELECT {string.Join(",", fieldNames)} FROM {cmdText} WHERE OBJ_Deleted IS NULL";

                using (IDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Every non-deleted row is read and kept only if its composite name was
                        // found duplicated above.
                        string currentName = $"{dr.GetValue(indexOfNumber)}__{dr.GetValue(indexOfKey)}";
                        if (namesToCheckFor.Contains(currentName))
                        {
                            object[] vals = new object[fieldNames.Count];
                            dr.GetValues(vals);
                            data.Add(vals);
                        }
                    }

                    dr.Close();
                }
            }

            // The kept rows are handed back as an in-memory reader over these field names.
            return new DataProvider(fieldNames, data);
        }

        protected override String GetSqlQuery()
        {
            string cmdText = ForNode ? "NODE" : "SECTION";
            // Quotes in the key are doubled so it stays inside the string literal.
            string nameFilter = string.IsNullOrEmpty(NameToCheckFor) ? "" : " AND " + cmdText + ".OBJ_Key LIKE '" + NameToCheckFor.Replace("'", "''") + "'";
            // The subquery counts each key among non-deleted rows and keeps keys seen more than
            // once; joining back returns every non-deleted row with such a key, ordered by key.
            // Keys A, A, B return the two A rows.
            string sqlQuery = @"SELECT a.OBJ_PK, a.OBJ_SortOrder, a.OBJ_Type, a.OBJ_Key 
                    FROM " + cmdText + @" a
                    JOIN (SELECT " + cmdText + @".OBJ_Key, COUNT(*) c
                    FROM " + cmdText + @" 
                    WHERE " + cmdText + ".OBJ_Deleted IS NULL" + nameFilter + @"
                    GROUP BY " + cmdText + @".OBJ_Key
                    HAVING count(*) > 1 ) b
                    ON a.OBJ_Key = b.OBJ_Key
                    WHERE a.OBJ_Deleted is NULL
                    ORDER BY a.OBJ_Key";
            return sqlQuery;
        }
    }
}
