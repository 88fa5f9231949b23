/*
 * Builds, for each kind of inspection data, a scope that turns the rule file's rules, variables,
 * data records and info text into one SQL query over just the fields they name, then runs the
 * rules over the rows read and writes failures into the definition's result. A static table,
 * filled once under a lock, holds each named scope's tables, joins, filters, key fields, order and
 * default group, and GetNamedScope builds a main scope with its sub scopes from it. Fields are
 * registered in order through GetOrCreateField, and that order is the SELECT's column order, so a
 * field id is a position in every value row; all fields must be registered before GetDataReader
 * runs. ProceedWithRules then takes one main row or one group of sub rows, refreshes the code
 * sequence and variables, and lets each active rule report through AddFailure, which creates main
 * objects, sub objects and rule rows on demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    /// <summary>
    /// One level of validated data (for example the section inspections or their observations):
    /// it knows the tables it reads, collects the fields its rules, variables and data records
    /// name, reads exactly those fields and runs its rules on every record or group of records,
    /// writing failures to the definition's result.
    /// </summary>
    public class Scope
    {
        /// <summary>
        /// Used as the translation context of the object labels built in BuildMainObjectText.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataValidator.WCBased.Scope";
        /// <summary>
        /// A field of this name is selected as NULL and then filled per record by SetCodeSequence
        /// with the definition's code sequence of the record's inspection.
        /// </summary>
        private const string CODE_SEQUENCE_FIELD = "$codesequence";
        /// <summary>
        /// Fields starting with this prefix (any case) are selected as NULL, and registering one
        /// also registers the source field it names; see GetOrCreateField.
        /// </summary>
        private const string META_FIELD_PREFIX = "WCMETA__";

        /// <summary>
        /// Shared by every scope and filled once by Initialize; scopes of the same name share one
        /// Source object and only read it.
        /// </summary>
        private static readonly Dictionary<NamedScopes, Source> s_sources = new Dictionary<NamedScopes, Source>();

        private readonly Source m_source;
        /// <summary>
        /// Field names in registration order; a name's index here is its column in the SELECT and
        /// so its position in each value row. Names compare case-insensitively, so "obs_pk" and
        /// "OBS_PK" share one index and one column.
        /// </summary>
        private readonly List<string> m_fields = new List<string>();
        /// <summary>
        /// Data records in the order added; GetDataReader queries them in this order after the
        /// scope's own query.
        /// </summary>
        private readonly List<DataRecord> m_dataRecords = new List<DataRecord>();
        /// <summary>
        /// Scope-level variables, recalculated in this order for every record by
        /// CalculateScopeVariables.
        /// </summary>
        private readonly List<Variable> m_scopeVariables = new List<Variable>();
        /// <summary>
        /// Current values by variable name (any case); rules read and write them through
        /// GetVariableValue and SetVariableValue, and ResetVariables restores them from the start
        /// values.
        /// </summary>
        private readonly Dictionary<string, object> m_variableValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The start value of each declared name; only the first declaration of a name is kept.
        /// </summary>
        private readonly Dictionary<string, object> m_variableInitialValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Extra SQL condition from the rule file, trimmed; empty adds nothing to the WHERE clause.
        /// </summary>
        private string m_restriction = string.Empty;
        private string m_infoExpression = string.Empty;
        /// <summary>
        /// The placeholders of m_infoExpression without braces, format included, in the order they
        /// appear.
        /// </summary>
        private List<string> m_infoFields = new List<string>();
        /// <summary>
        /// Backing field of Group; null when the source has no default group and none is set.
        /// </summary>
        private string m_group;

        /// <summary>
        /// The seven main key fields are registered first, so they get ids 0 to 6 in every scope.
        /// For an observation scope the trace goes INS_PK 0, OBJ_PK 1, OBJ_Key 2, OBJ_SortOrder 3,
        /// OBJ_Type 4, INS_SortOrder 5, INS_StartDate 6, OBS_PK 7, OBS_OpCode 8, OBS_Distance 9,
        /// OBS_SortOrder 10, and then the group field OBS_Inspection_FK 11.
        /// </summary>
        private Scope(NamedScopes namedScope, Source source)
        {
            NamedScope = namedScope;
            m_source = source;

            // The key fields come first so every record carries the ids its failures need.
            MainIdFieldId = GetOrCreateField(source.MainIdField, string.Empty);
            ObjectIdFieldId = GetOrCreateField("OBJ_PK", string.Empty);
            ObjectKeyFieldId = GetOrCreateField("OBJ_Key", string.Empty);
            ObjectNoFieldId = GetOrCreateField("OBJ_SortOrder", string.Empty);
            ObjectTypeFieldId = GetOrCreateField("OBJ_Type", string.Empty);
            InspectionNoFieldId = GetOrCreateField("INS_SortOrder", string.Empty);
            InspectionDateFieldId = GetOrCreateField("INS_StartDate", string.Empty);
            // A source without a sub key gets -1, which AddFailure and BuildText test before
            // indexing a row.
            SubIdFieldId = source.SubIdField == null ? -1 : GetOrCreateField(source.SubIdField, string.Empty);
            Sub2IdFieldId = source.Sub2IdField == null ? -1 : GetOrCreateField(source.Sub2IdField, string.Empty);
            // Only observation scopes, at level 2 and keyed by OBS_PK, read code, distance and
            // number. Media scopes are level 3 and job positions, parts and entries have other sub
            // keys, so for them these ids stay -1.
            if (source.Level == 2 && source.SubIdField == "OBS_PK")
            {
                ObsCodeFieldId = GetOrCreateField("OBS_OpCode", string.Empty);
                ObsDistanceFieldId = GetOrCreateField("OBS_Distance", string.Empty);
                ObsNoFieldId = GetOrCreateField("OBS_SortOrder", string.Empty);
            }
            // Setting the property also registers the field. For node parts and entries the
            // default group INS_PK is already field 0, so GroupFieldId becomes 0; main sources
            // have no default group and keep -1.
            if (source.DefaultGroup != null)
            {
                Group = source.DefaultGroup;
            }
        }

        #region Properties
        public NamedScopes NamedScope { get; }

        /// <summary>
        /// Run in this order on every record; a rule marked deactivated is skipped at run time, not
        /// removed.
        /// </summary>
        public List<Rule> Rules { get; } = new List<Rule>();

        /// <summary>
        /// Filled by GetNamedScope only for main scopes; media scopes hang below observation
        /// scopes.
        /// </summary>
        public List<Scope> SubScopes { get; } = new List<Scope>();

        /// <summary>
        /// The definition that runs this scope; set before the scope reads data.
        /// </summary>
        public Definition Definition { get; set; }

        /// <summary>
        /// False until SetCaseSensitive is given "true".
        /// </summary>
        public bool CaseSensitive { get; private set; }

        /// <summary>
        /// The field whose value change closes a group of records (sub scopes only).
        /// </summary>
        public string Group
        {
            get { return m_group; }
            // A null or empty value gives GroupFieldId -1; a new name is appended to the query
            // fields, so the group must be set before GetDataReader.
            set
            {
                m_group = value;
                GroupFieldId = GetOrCreateField(value, string.Empty);
            }
        }

        public int GroupFieldId { get; private set; } = -1;

        /// <summary>
        /// Set once by the constructor; each is a position in the value rows, or -1 where the
        /// source has no such field.
        /// </summary>
        private int MainIdFieldId { get; }
        private int ObjectIdFieldId { get; }
        private int ObjectKeyFieldId { get; }
        private int ObjectNoFieldId { get; }
        private int ObjectTypeFieldId { get; }
        private int InspectionNoFieldId { get; }
        private int InspectionDateFieldId { get; }
        private int SubIdFieldId { get; }
        private int Sub2IdFieldId { get; }
        private int ObsCodeFieldId { get; } = -1;
        private int ObsDistanceFieldId { get; } = -1;
        private int ObsNoFieldId { get; } = -1;
        #endregion

        #region Named scopes
        /// <summary>
        /// Fills the table descriptions of the named scopes once.
        /// </summary>
        public static void Initialize()
        {
            // Under the lock a table that is already filled returns at once, so the sources are
            // built only on the first call.
            lock (s_sources)
            {
                if (s_sources.Count > 0)
                {
                    return;
                }

                // Each pass builds the sources of one object kind. Sections and laterals share the
                // SECTION tables and differ only in the OBJ_Type filter, while nodes use the NODE
                // tables.
                foreach (string kind in new[] { "SEC", "LAT", "NOD" })
                {
                    bool node = kind == "NOD";
                    string obj = node ? "NODE" : "SECTION";
                    string insp = node ? "NODINSP" : "SECINSP";
                    string obs = node ? "NODOBS" : "SECOBS";
                    string omm = node ? "NODOBSMM" : "SECOBSMM";
                    string inspFk = node ? "INS_Node_FK" : "INS_Section_FK";
                    // The IS NULL test is needed because in SQL NULL <> 'LAT' is not true, so
                    // sections with no type would drop out without it. Laterals require OBJ_Type =
                    // 'LAT', and nodes get no type filter.
                    string typeFilter = kind == "SEC" ? " AND (\"SECTION\".\"OBJ_Type\" IS NULL OR \"SECTION\".\"OBJ_Type\" <> 'LAT')"
                                      : kind == "LAT" ? " AND \"SECTION\".\"OBJ_Type\" = 'LAT'" : string.Empty;
                    string objJoin = $"JOIN \"{obj}\" ON \"{insp}\".\"{inspFk}\" = \"{obj}\".\"OBJ_PK\"";
                    // Observations are joined through their inspection to the object, so every
                    // deeper source can apply the deletion filters of inspection and object in
                    // inspWhere.
                    string obsJoin = $"JOIN \"{insp}\" ON \"{obs}\".\"OBS_Inspection_FK\" = \"{insp}\".\"INS_PK\" {objJoin}";
                    string inspWhere = $"\"{insp}\".\"INS_Deleted\" IS NULL AND \"{obj}\".\"OBJ_Deleted\" IS NULL" + typeFilter;
                    // Maps a field prefix to its table for Qualify; each level adds its own prefix
                    // through With, which copies, so the base map of this pass never changes.
                    var baseTables = new Dictionary<string, string> { { "OBJ_", obj }, { "INS_", insp } };

                    // Main source: level 1, keyed by INS_PK with no sub keys and no default group,
                    // ordered by object number and then inspection number.
                    s_sources.Add(kind == "SEC" ? NamedScopes.SectionInspections : kind == "LAT" ? NamedScopes.LateralInspections : NamedScopes.NodeInspections,
                        new Source(1, $"\"{insp}\" {objJoin}", inspWhere, "INS_PK", null, null, null, $"\"{obj}\".\"OBJ_SortOrder\", \"{insp}\".\"INS_SortOrder\"", baseTables));

                    // Observations: level 2, sub key OBS_PK, grouped by OBS_Inspection_FK.
                    // Ordering by that key first keeps the observations of one inspection
                    // together, so a group ends where the key changes.
                    s_sources.Add(kind == "SEC" ? NamedScopes.SectionInspectionObservations : kind == "LAT" ? NamedScopes.LateralInspectionObservations : NamedScopes.NodeInspectionObservations,
                        new Source(2, $"\"{obs}\" {obsJoin}",
                            $"\"{obs}\".\"OBS_Deleted\" IS NULL AND " + inspWhere, "INS_PK", "OBS_PK", null, "OBS_Inspection_FK",
                            $"\"{obs}\".\"OBS_Inspection_FK\", \"{obs}\".\"OBS_SortOrder\"", With(baseTables, "OBS_", obs)));

                    // Medias: level 3 with OBS_PK as sub key and OMM_PK as second sub key, grouped
                    // by OMM_Observation_FK, so a failure is filed under its observation and below
                    // that under its media.
                    s_sources.Add(kind == "SEC" ? NamedScopes.SectionInspectionObservationMedias : kind == "LAT" ? NamedScopes.LateralInspectionObservationMedias : NamedScopes.NodeInspectionObservationMedias,
                        new Source(3, $"\"{omm}\" JOIN \"{obs}\" ON \"{omm}\".\"OMM_Observation_FK\" = \"{obs}\".\"OBS_PK\" {obsJoin}",
                            $"\"{omm}\".\"OMM_Deleted\" IS NULL AND \"{obs}\".\"OBS_Deleted\" IS NULL AND " + inspWhere, "INS_PK", "OBS_PK", "OMM_PK", "OMM_Observation_FK",
                            $"\"{omm}\".\"OMM_Observation_FK\", \"{omm}\".\"OMM_SortOrder\"", With(With(baseTables, "OBS_", obs), "OMM_", omm)));

                    // Positions, parts and entries belong to the object; each is read once for
                    // every inspection of that object.
                    string perInspection = $"JOIN \"{insp}\" ON \"{insp}\".\"{inspFk}\" = \"{obj}\".\"OBJ_PK\"";
                    // Job positions: level 2, sub key POS_PK, grouped by POS_Object_REF and
                    // ordered by that key and the position number.
                    s_sources.Add(kind == "SEC" ? NamedScopes.SectionJobPositions : kind == "LAT" ? NamedScopes.LateralJobPositions : NamedScopes.NodeJobPositions,
                        new Source(2, $"\"JOBPOS\" JOIN \"{obj}\" ON \"JOBPOS\".\"POS_Object_REF\" = \"{obj}\".\"OBJ_PK\" {perInspection}",
                            "\"JOBPOS\".\"POS_Deleted\" IS NULL AND " + inspWhere, "INS_PK", "POS_PK", null, "POS_Object_REF",
                            "\"JOBPOS\".\"POS_Object_REF\", \"JOBPOS\".\"POS_SortOrder\"", With(baseTables, "POS_", "JOBPOS")));

                    // Parts and entries exist only for nodes; they are grouped and ordered by
                    // INS_PK, so the rows read for one inspection form one group.
                    if (node)
                    {
                        s_sources.Add(NamedScopes.NodeParts,
                            new Source(2, $"\"NODPART\" JOIN \"NODE\" ON \"NODPART\".\"NOP_Node_FK\" = \"NODE\".\"OBJ_PK\" {perInspection}",
                                "\"NODPART\".\"NOP_Deleted\" IS NULL AND " + inspWhere, "INS_PK", "NOP_PK", null, "INS_PK",
                                "\"NODINSP\".\"INS_PK\"", With(baseTables, "NOP_", "NODPART")));
                        s_sources.Add(NamedScopes.NodeEntries,
                            new Source(2, $"\"NODENTRY\" JOIN \"NODE\" ON \"NODENTRY\".\"NOE_Node_FK\" = \"NODE\".\"OBJ_PK\" {perInspection}",
                                "\"NODENTRY\".\"NOE_Deleted\" IS NULL AND " + inspWhere, "INS_PK", "NOE_PK", null, "INS_PK",
                                "\"NODINSP\".\"INS_PK\"", With(baseTables, "NOE_", "NODENTRY")));
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new map with the extra entry; the collection initializer calls Add, so a
        /// prefix already present would throw.
        /// </summary>
        private static Dictionary<string, string> With(Dictionary<string, string> tables, string prefix, string table)
        {
            return new Dictionary<string, string>(tables) { { prefix, table } };
        }

        /// <summary>
        /// A new scope of the given name with its sub scopes: observations (with their medias)
        /// and job positions below inspections, and also node parts and entries below node
        /// inspections.
        /// </summary>
        public static Scope GetNamedScope(NamedScopes namedScope)
        {
            // Cheap after the first call, since Initialize returns as soon as the table is filled.
            Initialize();
            // Every call builds a new scope tree; trees share only their Source objects, so fields
            // and rules added to one do not reach another.
            Scope scope = new Scope(namedScope, s_sources[namedScope]);

            // Only the three main names get sub scopes; a sub scope name yields a single scope
            // without children.
            switch (namedScope)
            {
                case NamedScopes.SectionInspections:
                    // AddSubScope returns the new sub scope, so the chained call puts the medias
                    // below the observations rather than beside them.
                    scope.AddSubScope(NamedScopes.SectionInspectionObservations).AddSubScope(NamedScopes.SectionInspectionObservationMedias);
                    scope.AddSubScope(NamedScopes.SectionJobPositions);
                    break;
                case NamedScopes.LateralInspections:
                    scope.AddSubScope(NamedScopes.LateralInspectionObservations).AddSubScope(NamedScopes.LateralInspectionObservationMedias);
                    scope.AddSubScope(NamedScopes.LateralJobPositions);
                    break;
                case NamedScopes.NodeInspections:
                    scope.AddSubScope(NamedScopes.NodeInspectionObservations).AddSubScope(NamedScopes.NodeInspectionObservationMedias);
                    scope.AddSubScope(NamedScopes.NodeParts);
                    scope.AddSubScope(NamedScopes.NodeEntries);
                    scope.AddSubScope(NamedScopes.NodeJobPositions);
                    break;
            }

            return scope;
        }

        /// <summary>
        /// Builds the child from the shared sources and returns it for chaining; its Definition is
        /// not set here.
        /// </summary>
        private Scope AddSubScope(NamedScopes namedScope)
        {
            Scope sub = new Scope(namedScope, s_sources[namedScope]);
            SubScopes.Add(sub);
            return sub;
        }
        #endregion

        #region Reading the rule file
        /// <summary>
        /// An extra SQL condition for the records of this scope, as the rule file gives it.
        /// </summary>
        public void SetRestriction(string restriction)
        {
            // Null becomes empty. GetDataReader wraps a non-empty restriction in parentheses, so
            // an OR inside it stays bound to this condition.
            m_restriction = restriction?.Trim() ?? string.Empty;
        }

        /// <summary>
        /// The text shown for a failing object, with field names in braces, e.g.
        /// "{OBJ_Key} / {INS_Method}", a format after a colon ({INS_StartDate:dd.MM.yyyy}). Empty keeps the default object label.
        /// </summary>
        public void SetInfoExpression(string infoExpression)
        {
            // Each call replaces the placeholder list; fields registered by an earlier call stay
            // in the query.
            m_infoExpression = infoExpression ?? string.Empty;
            m_infoFields = new List<string>();
            // Trace for "{OBJ_Key} / {INS_StartDate:dd.MM.yyyy}": the first pass takes "OBJ_Key"
            // and the second "INS_StartDate:dd.MM.yyyy", registering OBJ_Key and INS_StartDate as
            // fields.
            int start = m_infoExpression.IndexOf('{');
            while (start >= 0)
            {
                int end = m_infoExpression.IndexOf('}', start);
                // An opening brace without a closing one ends the scan, and the rest of the text
                // stays literal.
                if (end < 0)
                {
                    break;
                }
                // A placeholder may carry a format after a colon, e.g. {INS_StartDate:MM'/'dd'/'yyyy}.
                string placeholder = m_infoExpression.Substring(start + 1, end - start - 1);
                // Only the part before the first colon is registered as a field; the whole
                // placeholder is stored so BuildText can find the braced text and apply its
                // format.
                GetOrCreateField(placeholder.Split(':')[0], string.Empty);
                m_infoFields.Add(placeholder);
                // The next search starts at the closing brace, so "{A} {B}" yields "A" and then
                // "B".
                start = m_infoExpression.IndexOf('{', end);
            }
        }

        /// <summary>
        /// Only "true" (any case) makes string compares of this scope case-sensitive.
        /// </summary>
        public void SetCaseSensitive(string caseSensitive)
        {
            // Null or blank gives false; " True " is trimmed and upper-cased, so it gives true.
            CaseSensitive = (caseSensitive ?? string.Empty).Trim().ToUpperInvariant() == "TRUE";
        }

        public void AddXmlRule(XmlElement ele)
        {
            // Rule, Variable and DataRecord register the fields they need in this scope while
            // constructed, so all XML must be added before GetDataReader runs.
            Rules.Add(new Rule(this, ele));
        }

        public void AddXmlVariable(XmlElement ele)
        {
            // Order matters: a variable whose field names an earlier declared variable does not
            // read that name as a field.
            m_scopeVariables.Add(new Variable(this, ele));
        }

        public void AddXmlDataRecord(XmlElement ele)
        {
            m_dataRecords.Add(new DataRecord(this, ele));
        }

        public DataRecord GetDataRecord(string name)
        {
            // Case-insensitive; with duplicate names the first record wins, and an unknown name
            // gives null.
            return m_dataRecords.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The position of a field in the records of this scope, or, with a data record name, in
        /// the columns of that data record. Unknown fields are added; an empty name gives -1.
        /// </summary>
        public int GetOrCreateField(string field, string dataRecordName)
        {
            // -1 means "no field" for every caller, so no empty column is ever selected.
            if (string.IsNullOrEmpty(field))
            {
                return -1;
            }

            // With a data record name the result indexes that record's own field list, not the
            // scope's rows; an unknown record name gives -1.
            if (!string.IsNullOrEmpty(dataRecordName))
            {
                DataRecord dataRecord = GetDataRecord(dataRecordName);
                return dataRecord == null ? -1 : dataRecord.GetOrCreateField(field);
            }

            // A name already known, in any case, returns its index, so no column is selected
            // twice.
            int index = m_fields.FindIndex(t => string.Equals(t, field, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                return index;
            }

            m_fields.Add(field);
            index = m_fields.Count - 1;

            // A meta field is looked up through its source field, which must be read as well.
            if (field.StartsWith(META_FIELD_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
                // Trace for "WCMETA__A__B__OBS_Code__xy": the last two characters are cut, "__"
                // becomes "$", and the split gives WCMETA, A, B, OBS_Code and an empty part, so
                // OBS_Code is registered too.
                string[] parts = field.Substring(0, field.Length - 2).Replace("__", "$").Split('$');
                // A meta name with fewer than four parts registers nothing more.
                if (parts.Length > 3)
                {
                    GetOrCreateField(parts[3], string.Empty);
                }
            }

            return index;
        }
        #endregion

        #region Variables
        public bool IsVariable(string name)
        {
            // Null or empty is never a variable; names compare in any case.
            return !string.IsNullOrEmpty(name) && m_variableValues.ContainsKey(name);
        }

        public bool IsVariableWithoutData(string name)
        {
            // False for unknown names; true for a declared variable whose current value is null or
            // DBNull.
            if (!IsVariable(name))
            {
                return false;
            }
            object value = m_variableValues[name];
            return value == null || value == DBNull.Value;
        }

        public object GetVariableValue(string name)
        {
            // An unknown name gives null, the same as a variable holding null; use IsVariable to
            // tell the two apart.
            return !string.IsNullOrEmpty(name) && m_variableValues.TryGetValue(name, out object value) ? value : null;
        }

        public void SetVariableValue(string name, object value)
        {
            // Also accepts undeclared names, which then count as variables but are not restored by
            // ResetVariables, since they have no start value.
            m_variableValues[name] = value;
        }

        private void DeclareVariable(string name, object initialValue)
        {
            // The first declaration of a name wins; a later variable of the same name shares the
            // value slot, but its start value is not the one restored.
            if (!m_variableInitialValues.ContainsKey(name))
            {
                m_variableInitialValues[name] = initialValue;
                m_variableValues[name] = initialValue;
            }
        }

        /// <summary>
        /// Every variable starts again from its initial value, at each main record or group.
        /// </summary>
        private void ResetVariables()
        {
            // Called once per main record and once per group, before the variables are calculated.
            foreach (var kvp in m_variableInitialValues)
            {
                m_variableValues[kvp.Key] = kvp.Value;
            }
        }

        private void CalculateScopeVariables(object[] values, bool isFirst)
        {
            foreach (Variable variable in m_scopeVariables)
            {
                // Loading the shared value first makes a value that a rule wrote through
                // SetVariableValue the base of the next calculation; writing it back lets the
                // rules see the result.
                variable.CurrentValue = GetVariableValue(variable.Name);
                variable.Calculate(values, isFirst);
                SetVariableValue(variable.Name, variable.CurrentValue);
            }
        }
        #endregion

        #region Reading data
        /// <summary>
        /// Reads the fields of this scope for all records (or those of one inspection, or of the
        /// given sections/nodes) into memory, with the columns of every data record appended.
        /// Opens the connection when it is closed and leaves it open.
        /// </summary>
        public IDataReader GetDataReader(IDbConnection connection, Guid? inspPk, IEnumerable<Guid> currentMainObjectIds)
        {
            // Opens only a closed connection and never closes it, so the data record queries below
            // and the caller can use it.
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }

            // The provider is chosen by the connection's type name: Oracle gets ":" markers and
            // GUIDs as byte arrays, any other provider "@" markers and Guid values.
            bool isOracle = connection.GetType().FullName.ToUpperInvariant().Contains("ORACLE");
            string marker = isOracle ? ":" : "@";
            DataProvider dataProvider = new DataProvider();

            using (IDbCommand command = connection.CreateCommand())
            {
                StringBuilder sql = new StringBuilder("SELECT ");
                // Columns come in m_fields order, which keeps every field id a valid position in
                // the rows read.
                sql.Append(string.Join(", ", m_fields.Select(SelectExpression)));
                sql.Append(" FROM ").Append(m_source.From);
                sql.Append(" WHERE ").Append(m_source.Where);

                if (m_restriction.Length > 0)
                {
                    // The parentheses keep an OR in the rule file's restriction from escaping the
                    // AND with the source's own filters.
                    sql.Append(" AND (").Append(m_restriction).Append(")");
                }

                if (inspPk.HasValue)
                {
                    // Every shown source has INS_PK as main id, so this limits the read to one
                    // inspection, qualified with the inspection table.
                    sql.Append(" AND ").Append(Qualify(m_source.MainIdField)).Append(" = ").Append(marker).Append("INSPK");
                    AddParameter(command, "INSPK", inspPk.Value, isOracle);
                }

                if (currentMainObjectIds != null)
                {
                    // Null means no object filter; duplicate ids are dropped before parameters are
                    // made.
                    List<Guid> ids = currentMainObjectIds.Distinct().ToList();
                    if (ids.Count == 0)
                    {
                        // An empty list reads no rows through "1 = 0", where an empty IN () list
                        // would not be valid SQL.
                        sql.Append(" AND 1 = 0");
                    }
                    else
                    {
                        List<string> names = new List<string>();
                        // For ids a, b, a the list becomes a, b and the clause "IN (@MO0, @MO1)",
                        // with one parameter per id.
                        for (int i = 0; i < ids.Count; i++)
                        {
                            names.Add(marker + "MO" + i);
                            AddParameter(command, "MO" + i, ids[i], isOracle);
                        }
                        sql.Append(" AND ").Append(Qualify("OBJ_PK")).Append(" IN (").Append(string.Join(", ", names)).Append(")");
                    }
                }

                // The source order keeps the rows of each group together, which group processing
                // relies on.
                sql.Append(" ORDER BY ").Append(m_source.OrderBy);
                command.CommandText = sql.ToString();

                using (IDataReader reader = command.ExecuteReader())
                {
                    // The sum of the data records' field counts is passed along with the reader,
                    // so room for their appended columns is part of each row.
                    dataProvider.FromDataReader(reader, m_dataRecords.Sum(t => t.FieldCount), null, true);
                    reader.Close();
                }
            }

            // Each data record runs its own query, without the scope's filters, and its rows are
            // handed to DataProvider.AppendDataRecord.
            foreach (DataRecord dataRecord in m_dataRecords)
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = dataRecord.GetSqlQuery();
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        dataProvider.AppendDataRecord(dataRecord, reader, true);
                        reader.Close();
                    }
                }
            }

            // The in-memory DataProvider is returned as the reader; commands and readers are
            // disposed here, but the connection stays open.
            return dataProvider;
        }

        private static void AddParameter(IDbCommand command, string name, Guid value, bool isOracle)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // Oracle receives the 16 bytes of Guid.ToByteArray; other providers get the Guid
            // itself.
            parameter.Value = isOracle ? (object)value.ToByteArray() : value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Fields filled by the validator itself ($codesequence, meta fields) are read as NULL
        /// placeholders; table fields are qualified by their prefix where the scope knows it.
        /// </summary>
        private string SelectExpression(string field)
        {
            // "$" fields and meta fields (any case) have no table column; selecting NULL under
            // their name keeps the column count and order in line with m_fields.
            if (field.StartsWith("$") || field.StartsWith(META_FIELD_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
                return "NULL AS \"" + field + "\"";
            }
            // The alias is the registered name, so result columns carry exactly the names the
            // rules use.
            return Qualify(field) + " AS \"" + field + "\"";
        }

        private string Qualify(string field)
        {
            // The prefixes in the shown sources are distinct and none begins another, so at most
            // one matches; OBS_Distance in a section observation scope becomes
            // "SECOBS"."OBS_Distance".
            foreach (var kvp in m_source.Tables)
            {
                if (field.StartsWith(kvp.Key, StringComparison.OrdinalIgnoreCase))
                {
                    return "\"" + kvp.Value + "\".\"" + field + "\"";
                }
            }
            // A field with no known prefix stays unqualified, and the database resolves it among
            // the joined tables.
            return "\"" + field + "\"";
        }
        #endregion

        #region Running the rules
        /// <summary>
        /// Runs the rules on one main record (an inspection). The record is registered as a main
        /// object even when no rule fails; with jobPosOnly only the job position rules below run,
        /// so the rules of this scope are skipped.
        /// </summary>
        public void ProceedWithRules(object[] values, bool jobPosOnly)
        {
            // Runs before the jobPosOnly test, so the inspection is listed in the result even when
            // only job position rules are checked.
            GetOrCreateMainObject(values);
            if (jobPosOnly)
            {
                return;
            }

            // The code sequence and variables are refreshed before any rule runs, so every rule
            // sees this record's values.
            SetCodeSequence(values);
            ResetVariables();
            CalculateScopeVariables(values, true);
            foreach (Rule rule in Rules)
            {
                if (!rule.IsDeactivated)
                {
                    // One main record counts as both first and last and has no neighbours, the
                    // same as a one-row group in the other overload.
                    rule.Proceed(values, true, true, null, null);
                }
            }
        }

        /// <summary>
        /// Runs the rules on one group of records in their order (for example the observations
        /// of one inspection); each record sees its neighbours as prev and next.
        /// </summary>
        public void ProceedWithRules(List<object[]> valueRows)
        {
            // Variables are reset once per group and then accumulate across its rows; an empty
            // list only resets them.
            ResetVariables();
            for (int i = 0; i < valueRows.Count; i++)
            {
                object[] values = valueRows[i];
                SetCodeSequence(values);
                // The first row resets each variable to its start value before it is calculated.
                CalculateScopeVariables(values, i == 0);
                // For three rows: row 0 gets prev null and next row 1, row 1 gets rows 0 and 2,
                // and row 2 gets prev row 1 and next null.
                object[] next = i < valueRows.Count - 1 ? valueRows[i + 1] : null;
                object[] prev = i > 0 ? valueRows[i - 1] : null;
                foreach (Rule rule in Rules)
                {
                    if (!rule.IsDeactivated)
                    {
                        // The flags tell a rule whether this row opens or closes the group.
                        rule.Proceed(values, i == 0, i == valueRows.Count - 1, next, prev);
                    }
                }
            }
        }

        private void SetCodeSequence(object[] values)
        {
            // Looked up on every call; a scope where no rule or variable named $codesequence does
            // nothing.
            int index = m_fields.FindIndex(t => string.Equals(t, CODE_SEQUENCE_FIELD, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                return;
            }
            // A row without a readable inspection id gets DBNull, since no sequence can be looked
            // up.
            Guid? inspectionId = CoreLib.ToGuid(values[MainIdFieldId]);
            StringBuilder sequence = null;
            if (inspectionId.HasValue && Definition?.AllCodeSequences != null)
            {
                Definition.AllCodeSequences.TryGetValue(inspectionId.Value, out sequence);
            }
            // Stores the StringBuilder object itself, not its text; DBNull when the definition has
            // no sequence for the inspection.
            values[index] = (object)sequence ?? DBNull.Value;
        }

        /// <summary>
        /// Records that the rule failed for the record: on its main object and, below the main
        /// level, on the sub object (and the sub object of that) the record stands for.
        /// </summary>
        public void AddFailure(Rule rule, object[] values)
        {
            // Definition must be set before failures are recorded, or this dereference fails.
            DatasetResult result = Definition.Result;
            // A row without ids files its failure under Guid.Empty.
            Guid mainObjectId = CoreLib.ToGuid(values[MainIdFieldId]) ?? Guid.Empty;
            Guid objectId = CoreLib.ToGuid(values[ObjectIdFieldId]) ?? Guid.Empty;
            // Creating the main object first lets the counters in the other AddFailure overload
            // find it.
            GetOrCreateMainObject(values);

            DatasetResult.SubObjectsRow subObject = null;
            Guid? subObjectId = SubIdFieldId >= 0 ? CoreLib.ToGuid(values[SubIdFieldId]) : null;
            // A sub object is created once per id, so its text and observation values come from
            // the first failing row.
            if (subObjectId.HasValue)
            {
                subObject = result.SubObjects.FindById(subObjectId.Value);
                if (subObject == null)
                {
                    subObject = result.SubObjects.NewSubObjectsRow();
                    subObject.Id = subObjectId.Value;
                    subObject.MainObjectId = mainObjectId;
                    subObject.Text = BuildText(values);
                    // Only observation scopes have these ids; the distance and number fall back to
                    // 0 when NULL.
                    if (ObsCodeFieldId >= 0)
                    {
                        subObject.ObsCode = Convert.ToString(values[ObsCodeFieldId]);
                        subObject.ObsDistance = ToDecimal(values[ObsDistanceFieldId]);
                        subObject.ObsNo = ToInt(values[ObsNoFieldId]);
                    }
                    result.SubObjects.AddSubObjectsRow(subObject);
                }
            }

            DatasetResult.SubObjects2Row subObject2 = null;
            Guid? subObject2Id = Sub2IdFieldId >= 0 ? CoreLib.ToGuid(values[Sub2IdFieldId]) : null;
            // A second sub object is kept only below a sub object; for medias that is observation
            // and then media.
            if (subObject2Id.HasValue && subObject != null)
            {
                subObject2 = result.SubObjects2.FindById(subObject2Id.Value);
                if (subObject2 == null)
                {
                    subObject2 = result.SubObjects2.NewSubObjects2Row();
                    subObject2.Id = subObject2Id.Value;
                    subObject2.SubObjectId = subObject.Id;
                    subObject2.Text = BuildText(values);
                    result.SubObjects2.AddSubObjects2Row(subObject2);
                }
            }

            // The record's object id goes in as secLatNodId, so every failure also points at its
            // section, lateral or node.
            DatasetResult.FailuresRow failure = AddFailure(rule.Id, rule.FailureText, rule.Description, rule.IsFailureError, rule.ValidatePropertyName, values, mainObjectId, objectId, subObject?.Id);
            if (subObject != null)
            {
                // Counts are raised after the failure row exists, once per failure.
                subObject.FailureCount++;
            }
            if (subObject2 != null)
            {
                subObject2.FailureCount++;
                failure.SubObject2Id = subObject2.Id;
            }
        }

        /// <summary>
        /// Records a failure of any rule (also of rules that do not belong to a scope, such as the
        /// 3D geometry rules) on a main object that is already in the result. The rule row is
        /// created on its first failure; counts grow on the rule and the main object.
        /// </summary>
        public DatasetResult.FailuresRow AddFailure(int ruleId, string failureText, string description, bool isError, string validatePropertyName,
            object[] values, Guid mainObjectId, Guid? secLatNodId, Guid? subObjectId)
        {
            // Shared by rules of any scope; the counts below grow once per failure row added.
            DatasetResult result = Definition.Result;

            DatasetResult.RulesRow ruleRow = result.Rules.FindById(ruleId);
            // The rule row is made on the first failure, so its texts and error flag come from
            // that call; later calls only raise the count.
            if (ruleRow == null)
            {
                ruleRow = result.Rules.NewRulesRow();
                ruleRow.Id = ruleId;
                ruleRow.Description = description;
                ruleRow.FailureText = failureText;
                ruleRow.IsError = isError;
                // A rule is either an error or a warning, never both.
                ruleRow.IsWarning = !isError;
                result.Rules.AddRulesRow(ruleRow);
            }
            ruleRow.FailureCount++;

            DatasetResult.MainObjectsRow mainObject = result.MainObjects.FindById(mainObjectId);
            // When the main object is not in the result its counts are not raised, but the failure
            // row is still added.
            if (mainObject != null)
            {
                mainObject.FailureCount++;
                if (isError)
                {
                    mainObject.ErrorsCount++;
                }
                else
                {
                    mainObject.WarningsCount++;
                }
            }

            DatasetResult.FailuresRow failure = result.Failures.NewFailuresRow();
            failure.MainObjectId = mainObjectId;
            failure.SubObjectId = subObjectId;
            failure.RuleId = ruleId;
            // Null becomes Guid.Empty, so the column always holds a value.
            failure.SecLatNodId = secLatNodId ?? Guid.Empty;
            failure.IsError = isError;
            failure.IsWarning = !isError;
            failure.FieldName = validatePropertyName;
            result.Failures.AddFailuresRow(failure);
            return failure;
        }

        private DatasetResult.MainObjectsRow GetOrCreateMainObject(object[] values)
        {
            DatasetResult result = Definition.Result;
            // Rows without an id map to Guid.Empty and so share one main object.
            Guid mainObjectId = CoreLib.ToGuid(values[MainIdFieldId]) ?? Guid.Empty;
            DatasetResult.MainObjectsRow mainObject = result.MainObjects.FindById(mainObjectId);
            if (mainObject == null)
            {
                mainObject = result.MainObjects.NewMainObjectsRow();
                mainObject.Id = mainObjectId;
                // Missing values fall back: Guid.Empty for ids, 0 for numbers, DateTime.MinValue
                // when the start date is not a DateTime.
                mainObject.SecLatNodId = CoreLib.ToGuid(values[ObjectIdFieldId]) ?? Guid.Empty;
                mainObject.SecLatNodeKey = Convert.ToString(values[ObjectKeyFieldId]);
                mainObject.SecLatNodNo = ToInt(values[ObjectNoFieldId]);
                mainObject.InspectionNo = ToInt(values[InspectionNoFieldId]);
                mainObject.TimeStamp = values[InspectionDateFieldId] is DateTime date ? date : DateTime.MinValue;
                mainObject.Text = BuildMainObjectText(values);
                result.MainObjects.AddMainObjectsRow(mainObject);
            }
            return mainObject;
        }

        private string BuildMainObjectText(object[] values)
        {
            // The info expression labels main objects only in main scopes; in sub scopes it labels
            // sub objects through BuildText.
            if (m_infoExpression.Length > 0 && m_source.Level == 1)
            {
                return BuildText(values);
            }
            object no = values[ObjectNoFieldId];
            object key = values[ObjectKeyFieldId];
            // Every shown source has INS_PK as main id, so this is true wherever the object table
            // is NODE.
            if (m_source.MainIdField == "INS_PK" && m_source.Tables["OBJ_"] == "NODE")
            {
                // The translated text gets the object number as {0} and the key as {1}; the third
                // argument is the default text.
                return Translation.Txt(CLASS_NAME, "nodeObjectLabel", "Node No: {0} - {1}", no, key);
            }
            // Section tables hold laterals too, so an OBJ_Type of "LAT" picks the lateral label
            // and anything else the section label.
            if (Convert.ToString(values[ObjectTypeFieldId]) == "LAT")
            {
                return Translation.Txt(CLASS_NAME, "lateralObjectLabel", "Lateral No: {0} - {1}", no, key);
            }
            return Translation.Txt(CLASS_NAME, "sectionObjectLabel", "Section No: {0} - {1}", no, key);
        }

        /// <summary>
        /// The info expression with every {FIELD} replaced by the record's value; without an
        /// expression the object's key.
        /// </summary>
        private string BuildText(object[] values)
        {
            // Without an expression, observation scopes show the observation code, and every other
            // scope, medias included since their code id is -1, shows the object key.
            if (m_infoExpression.Length == 0)
            {
                return Convert.ToString(values[SubIdFieldId >= 0 && ObsCodeFieldId >= 0 ? ObsCodeFieldId : ObjectKeyFieldId]);
            }
            string text = m_infoExpression;
            foreach (string placeholder in m_infoFields)
            {
                int colon = placeholder.IndexOf(':');
                string field = colon < 0 ? placeholder : placeholder.Substring(0, colon);
                // Finds the index SetInfoExpression registered, so the column is present in rows
                // read after that call.
                object value = values[GetOrCreateField(field, string.Empty)];
                // With a format the value is tried as a date first: "{OBS_Distance:0.00}" with
                // 12.5 is not a date and shows as "12.50" with the current culture's separator,
                // while a string that parses as a date is formatted as a date.
                string shown = colon < 0
                    ? Convert.ToString(value, CultureInfo.CurrentCulture)
                    : string.Format(CultureInfo.CurrentCulture, "{0:" + placeholder.Substring(colon + 1) + "}", (object)AsDateTime(value) ?? value);
                // Replaces every copy of the placeholder at once; a repeated entry finds nothing
                // left to replace.
                text = text.Replace("{" + placeholder + "}", shown);
            }
            return text;
        }

        private static int ToInt(object value)
        {
            // Null and DBNull give 0; any other value goes through Convert.ToInt32 and may throw
            // if it is not numeric.
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        private static decimal ToDecimal(object value)
        {
            // Null and DBNull give 0; any other value goes through Convert.ToDecimal.
            return value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value);
        }
        #endregion

        #region Conversions (convert attribute, variable functions)
        private static DateTime? AsDateTime(object value)
        {
            // A string is parsed with the current culture, so the same text can read differently
            // under another culture; anything else gives null.
            if (value is DateTime date)
            {
                return date;
            }
            if (value is string text && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime parsed))
            {
                return parsed;
            }
            return null;
        }

        /// <summary>
        /// Each of these conversions gives DBNull when the value is neither a DateTime nor a date
        /// string; DateOf keeps midnight and TimeOf gives a TimeSpan.
        /// </summary>
        public static object Calculate_YearOf(object value) => (object)AsDateTime(value)?.Year ?? DBNull.Value;

        public static object Calculate_MonthOf(object value) => (object)AsDateTime(value)?.Month ?? DBNull.Value;

        public static object Calculate_DayOf(object value) => (object)AsDateTime(value)?.Day ?? DBNull.Value;

        public static object Calculate_DateOf(object value) => (object)AsDateTime(value)?.Date ?? DBNull.Value;

        public static object Calculate_TimeOf(object value) => (object)AsDateTime(value)?.TimeOfDay ?? DBNull.Value;

        public static object Calculate_HourOf(object value) => (object)AsDateTime(value)?.Hour ?? DBNull.Value;

        public static object Calculate_MinuteOf(object value) => (object)AsDateTime(value)?.Minute ?? DBNull.Value;

        /// <summary>
        /// The first number in the value, e.g. 150 for "DN150" or 2.5 for "2,5 m"; DBNull when
        /// there is none.
        /// </summary>
        public static object Calculate_NumericValueOf(object value)
        {
            // Null and DBNull give DBNull, which NumberOf later treats as 0.
            if (value == null || value == DBNull.Value)
            {
                return DBNull.Value;
            }
            if (!(value is string))
            {
                // Non-string values go through Convert.ToDecimal; a value it cannot convert, such
                // as a DateTime, gives DBNull instead of an exception.
                try
                {
                    return Convert.ToDecimal(value);
                }
                catch (Exception)
                {
                    return DBNull.Value;
                }
            }
            // Takes the first number with an optional minus sign and decimal part; "1.234,5"
            // yields "1.234", because the match stops at the second separator.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match((string)value, @"-?\d+([.,]\d+)?");
            if (!match.Success)
            {
                return DBNull.Value;
            }
            // A comma becomes a point and the text is parsed with the invariant culture, so "2,5"
            // and "2.5" both give 2.5.
            return decimal.Parse(match.Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        }
        #endregion

        /// <summary>
        /// Where a named scope reads from: level (1 main, 2 sub, 3 sub of sub), FROM and WHERE
        /// clauses, key fields, the default group field, the order and the table of each field
        /// prefix.
        /// </summary>
        private class Source
        {
            /// <summary>
            /// All values are set once here and only read afterwards.
            /// </summary>
            public Source(int level, string from, string where, string mainIdField, string subIdField, string sub2IdField, string defaultGroup, string orderBy, Dictionary<string, string> tables)
            {
                Level = level;
                From = from;
                Where = where;
                MainIdField = mainIdField;
                SubIdField = subIdField;
                Sub2IdField = sub2IdField;
                DefaultGroup = defaultGroup;
                OrderBy = orderBy;
                Tables = tables;
            }

            public int Level { get; }
            public string From { get; }
            public string Where { get; }
            public string MainIdField { get; }
            public string SubIdField { get; }
            public string Sub2IdField { get; }
            public string DefaultGroup { get; }
            public string OrderBy { get; }
            /// <summary>
            /// Maps a field prefix such as "OBS_" to its table; used by Qualify, and
            /// BuildMainObjectText reads the "OBJ_" entry to spot nodes.
            /// </summary>
            public Dictionary<string, string> Tables { get; }
        }

        /// <summary>
        /// A variable of the scope (variables/item) or of a rule (variable). Attributes: name,
        /// value (start value), field (the record field it reads) and function: ASSIGN (default),
        /// COUNT, SUM, MAX, MIN or one of the conversions YEAROF, MONTHOF, DAYOF, DATEOF, TIMEOF,
        /// HOUROF, MINUTEOF, NUMERICVALUEOF applied to the field.
        /// </summary>
        public class Variable
        {
            private readonly Scope m_scope;
            /// <summary>
            /// -1 when the variable reads no field; Calculate then works on the start value.
            /// </summary>
            private readonly int m_fieldId = -1;
            private readonly string m_function;
            private readonly object m_initialValue;

            public Variable(Scope scope, XmlElement ele)
            {
                m_scope = scope;
                Name = ele.GetAttribute("name");
                // A missing function gives an empty text, which falls to the default branch and
                // assigns the value.
                m_function = ele.GetAttribute("function").Trim().ToUpperInvariant();
                // A present attribute gives a string start value, even for numbers; an absent one
                // gives null.
                m_initialValue = ele.HasAttribute("value") ? ele.GetAttribute("value") : null;

                string field = ele.GetAttribute("field");
                // A field that names an already declared variable is not read as a field, so the
                // variable works on its start value instead.
                if (field.Length > 0 && !scope.IsVariable(field))
                {
                    m_fieldId = scope.GetOrCreateField(field, string.Empty);
                }

                // Registers the start value in the scope so ResetVariables can restore it.
                scope.DeclareVariable(Name, m_initialValue);
                CurrentValue = m_initialValue;
            }

            public string Name { get; }

            public object CurrentValue { get; set; }

            /// <summary>
            /// Updates CurrentValue from the record; with reset the calculation starts again from
            /// the start value.
            /// </summary>
            public void Calculate(object[] values, bool reset)
            {
                // With reset true, as on the first row of a group, earlier accumulation is
                // dropped.
                if (reset)
                {
                    CurrentValue = m_initialValue;
                }

                // With no field, the start value is the input, so COUNT with no field counts rows
                // and ASSIGN keeps the start value.
                object fieldValue = m_fieldId >= 0 ? values[m_fieldId] : m_initialValue;
                // Null, DBNull and empty text count as no value; the aggregates skip them.
                bool hasValue = fieldValue != null && fieldValue != DBNull.Value && Convert.ToString(fieldValue) != string.Empty;

                switch (m_function)
                {
                    case "COUNT":
                        // With no field every row counts; with a field only filled ones do. Start
                        // "0" over three rows gives 1, 2 and 3.
                        if (m_fieldId < 0 || hasValue)
                        {
                            CurrentValue = NumberOf(CurrentValue) + 1;
                        }
                        break;
                    case "SUM":
                        if (hasValue)
                        {
                            // Start null and field values "DN100" and "2,5" give 100 and then
                            // 102.5, as NumberOf takes the first number in each.
                            CurrentValue = NumberOf(CurrentValue) + NumberOf(fieldValue);
                        }
                        break;
                    case "MAX":
                        // Null or DBNull takes the first value; after that only larger numbers
                        // replace it: "DN100", "DN150", "DN80" give 100, 150, 150.
                        if (hasValue && (CurrentValue == null || CurrentValue == DBNull.Value || NumberOf(fieldValue) > NumberOf(CurrentValue)))
                        {
                            CurrentValue = NumberOf(fieldValue);
                        }
                        break;
                    case "MIN":
                        // Like MAX with the comparison reversed: "DN100", "DN150", "DN80" give
                        // 100, 100, 80.
                        if (hasValue && (CurrentValue == null || CurrentValue == DBNull.Value || NumberOf(fieldValue) < NumberOf(CurrentValue)))
                        {
                            CurrentValue = NumberOf(fieldValue);
                        }
                        break;
                    // The conversions run for every row, with or without a value; input that is
                    // not a date gives DBNull.
                    case "YEAROF":
                        CurrentValue = Calculate_YearOf(fieldValue);
                        break;
                    case "MONTHOF":
                        CurrentValue = Calculate_MonthOf(fieldValue);
                        break;
                    case "DAYOF":
                        CurrentValue = Calculate_DayOf(fieldValue);
                        break;
                    case "DATEOF":
                        CurrentValue = Calculate_DateOf(fieldValue);
                        break;
                    case "TIMEOF":
                        CurrentValue = Calculate_TimeOf(fieldValue);
                        break;
                    case "HOUROF":
                        CurrentValue = Calculate_HourOf(fieldValue);
                        break;
                    case "MINUTEOF":
                        CurrentValue = Calculate_MinuteOf(fieldValue);
                        break;
                    case "NUMERICVALUEOF":
                        CurrentValue = Calculate_NumericValueOf(fieldValue);
                        break;
                    default:
                        // ASSIGN and unknown functions copy the field value as it is, DBNull
                        // included.
                        CurrentValue = fieldValue;
                        break;
                }
            }

            private static decimal NumberOf(object value)
            {
                object number = Calculate_NumericValueOf(value);
                // Anything without a number counts as 0, so a filled "n/a" adds nothing to a SUM
                // but still counts for COUNT.
                return number == DBNull.Value ? 0m : (decimal)number;
            }
        }

        /// <summary>
        /// Rows of another table joined onto the scope's records (foreigndata/datarecord).
        /// Attributes: name, table, keyconnect (the table's field holding the scope key), scopekey
        /// (the scope field it matches), restriction (SQL condition) and parameters. A table name
        /// ending in "~CD" (e.g. "SECOBS~CD") gives continuous-defect values of the observations;
        /// keyconnect is then the scope's observation key field.
        /// </summary>
        public class DataRecord
        {
            /// <summary>
            /// The record's own columns, in order; KeyConnectFieldId indexes this list except for
            /// continuous defects.
            /// </summary>
            private readonly List<string> m_fields = new List<string>();

            public DataRecord(Scope scope, XmlElement ele)
            {
                Name = ele.GetAttribute("name");
                Table = ele.GetAttribute("table");
                KeyConnect = ele.GetAttribute("keyconnect");
                Restriction = ele.GetAttribute("restriction").Trim();
                Parameters = ele.GetAttribute("parameters");

                // For continuous defects the key is a field of the scope's rows, OBS_PK unless
                // keyconnect names another.
                if (IsContinuousDefect)
                {
                    if (KeyConnect.Length == 0)
                    {
                        KeyConnect = "OBS_PK";
                    }
                    KeyConnectFieldId = scope.GetOrCreateField(KeyConnect, string.Empty);
                }
                else
                {
                    // Otherwise the key is a column of this record, and the scope key, by default
                    // the scope's main id, is registered among the scope's fields.
                    KeyConnectFieldId = GetOrCreateField(KeyConnect);
                    string scopeKey = ele.GetAttribute("scopekey");
                    ScopeKeyFieldId = scope.GetOrCreateField(scopeKey.Length == 0 ? scope.m_source.MainIdField : scopeKey, string.Empty);
                }
            }

            public string Name { get; }

            public string Table { get; }

            public string KeyConnect { get; }

            public string Restriction { get; }

            public string Parameters { get; }

            public bool IsContinuousDefect => Table.EndsWith(ContDefectData.TABLE_IDENTIFIER);

            public IList<string> Fields => m_fields;

            public int FieldCount => m_fields.Count;

            public int KeyConnectFieldId { get; }

            public int ScopeKeyFieldId { get; }

            /// <summary>
            /// Where this record's columns start in the scope's value rows; set when data is read.
            /// </summary>
            public int ResultValueStartIndex { get; set; }

            /// <summary>
            /// Case-insensitive; an empty name gives -1 and an existing one keeps its index.
            /// </summary>
            public int GetOrCreateField(string field)
            {
                if (string.IsNullOrEmpty(field))
                {
                    return -1;
                }
                int index = m_fields.FindIndex(t => string.Equals(t, field, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    m_fields.Add(field);
                    index = m_fields.Count - 1;
                }
                return index;
            }

            /// <summary>
            /// The record's fields in order; for continuous defects the fixed observation columns
            /// that DataProvider expects.
            /// </summary>
            public string GetSqlQuery()
            {
                // The restriction is wrapped in parentheses so an OR inside it stays bound to this
                // condition.
                string where = Restriction.Length > 0 ? " AND (" + Restriction + ")" : string.Empty;
                if (IsContinuousDefect)
                {
                    // Cutting the identifier off, "SECOBS~CD" becomes the table "SECOBS".
                    string table = Table.Substring(0, Table.Length - ContDefectData.TABLE_IDENTIFIER.Length);
                    // The 17 observation columns are fixed in this order whatever fields were
                    // registered for the record.
                    string[] columns = { "OBS_PK", "OBS_Inspection_FK", "OBS_Distance", "OBS_CD_Code1", "OBS_CD_Code2", "OBS_SortOrder",
                        "OBS_ClockPos1", "OBS_ClockPos2", "OBS_C1_Value", "OBS_C2_Value", "OBS_Q1_Value", "OBS_Q2_Value", "OBS_Q3_Value",
                        "OBS_O1_Value", "OBS_O2_Value", "OBS_O3_Value", "OBS_OpCode" };
                    // Only rows that are not deleted and have a first continuous-defect code are
                    // read; no scope filter is applied here.
                    return $"SELECT {string.Join(", ", columns.Select(c => "\"" + c + "\""))} FROM \"{table}\" WHERE \"OBS_Deleted\" IS NULL AND \"OBS_CD_Code1\" IS NOT NULL{where}";
                }
                // "WHERE 1 = 1" lets the restriction attach with AND whether or not there is one.
                return $"SELECT {string.Join(", ", m_fields.Select(c => "\"" + c + "\""))} FROM \"{Table}\" WHERE 1 = 1{where}";
            }
        }
    }
}
