/*
 * Loads XML validation rule definitions into a tree of scopes and runs them against an inspection
 * database, collecting failures in a DatasetResult. The constructors read one or more XML files
 * through ReadXml, which builds top-level scopes and nested sub-scopes, applies translations,
 * marks deactivated rules and may set up a 3D geometry context. DataFromDbConnection then resets
 * Result, may record universal-rule critical errors, and builds per-inspection operation-code
 * strings. It then calls Validate, which streams rows for each selected scope, fills values from
 * meta tables and hands single rows or grouped row batches to the scopes' rules. Main objects that
 * end with no failures are removed before the result is returned.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data.Common;
using TORLATIX.Core;
using System.Threading;
using TORLATIX.ValvaRia.DataValidator.Services;
using ValvaRia.Validation.Services;
using DataRow = System.Data.DataRow;
using CalveFen.Validation.Ruleset;
using CalveFen.Validation.Files;
using System.Collections;


namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    /// <summary>
    /// Result, Connection, AllCodeSequences and CurrentProjectRootFolder are replaced by each
    /// DataFromDbConnection call, and Validate points every scope it runs back to this instance, so
    /// two runs on one instance would share all of that state.
    /// </summary>
    public class Definition
    {
        #region Fields
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataValidator.WCBased.Definition";
        /// <summary>
        /// Top-level scopes keyed "sec", "lat" and "nod", added by PrepareScope only when the key
        /// is not yet present. ReadXml relies on the enumeration order of this dictionary when it
        /// places extension rules by position.
        /// </summary>
        private readonly Dictionary<string, Scope> _scopes = new Dictionary<string, Scope>();
        /// <summary>
        /// Full path of the base definition file named by an extension file; it stays empty for
        /// plain definition files.
        /// </summary>
        private string _xmlFileBasedOn = "";
        /// <summary>
        /// Translated label that prefixes texts of critical errors; set by InitializeTranslations
        /// after all XML is read.
        /// </summary>
        private string CriticalErrorTxt;
        private XmlDocument _xmlDoc;
        private XmlDocument _xmlDocBasedOn;
        /// <summary>
        /// Universal-rule processor. Each parsed XML document is passed to it in ReadXml, and
        /// DataFromDbConnection queries it only when includeUniversalRules is set.
        /// </summary>
        private global::DataValidator.WCBased.UniversalValidationProcessor _universalValidationProcessor;
        /// <summary>
        /// Static cache shared by every instance, mapping a connection type to the data adapter
        /// type found for it by GetDataAdapter, so the module scan runs once per connection type.
        /// </summary>
        private static readonly Dictionary<Type, Type> _connectionRelatedDataAdapterType =
            new Dictionary<Type, Type>();
        #endregion
        #region Constructors
        /// <summary>
        /// Records the file's last write time in UTC, loads the document and parses it before the
        /// translated labels are set up. A missing or malformed file makes the constructor throw
        /// from File or XmlDocument.Load.
        /// </summary>
        public Definition(string xmlFile)
        {
            _universalValidationProcessor = new global::DataValidator.WCBased.UniversalValidationProcessor();
            ValidationFile = xmlFile;
            this.ValidationFileLastWriteDate = File.GetLastWriteTimeUtc(xmlFile);
            _xmlDoc = new XmlDocument();
            _xmlDoc.Load(ValidationFile);

            ReadXml();
            this.InitializeTranslations();
        }

        /// <summary>
        /// Parses each file in turn into the same _scopes, so later files add to or extend scopes
        /// made by earlier ones. ValidationFile ends up holding the last file, and
        /// ValidationFileLastWriteDate is not assigned here, so it keeps default(DateTime). An
        /// empty sequence leaves no scopes.
        /// </summary>
        public Definition(IEnumerable<string> xmlFiles)
        {
            _universalValidationProcessor = new global::DataValidator.WCBased.UniversalValidationProcessor();
            foreach (var f in xmlFiles)
            {
                ValidationFile = f;
                _xmlDoc = new XmlDocument();
                _xmlDoc.Load(ValidationFile);

                ReadXml();
            }

            this.InitializeTranslations();
        }
        #endregion
        #region Properties
        public string ValidationFile { get; } = "";

        /// <summary>
        /// Replaced by a new DatasetResult on every DataFromDbConnection call. Rules, MainObjects
        /// and SubObjects tables get Id primary keys there.
        /// </summary>
        public DatasetResult Result { get; private set; }
        /// <summary>
        /// Set only while DataFromDbConnection runs and cleared to null before it returns; Validate
        /// and the geometry context read it during the run.
        /// </summary>
        public IDbConnection Connection { get; private set; }
        public readonly DateTime ValidationFileLastWriteDate;
        /// <summary>
        /// Path read from the PROJECT table at the start of each DataFromDbConnection call.
        /// </summary>
        public string CurrentProjectRootFolder { get; set; }
        /// <summary>
        /// Maps each inspection key to a comma-led and comma-terminated list of observation
        /// operation codes in sort order. It is built by the first DataFromDbConnection overload
        /// for non-SqlConnection connections, or supplied by the caller in the second overload.
        /// </summary>
        public Dictionary<Guid, StringBuilder> AllCodeSequences { get; set; }
        /// <summary>
        /// Set by ReadXml(XmlElement) when a rules block has scope PipelineGeometry or
        /// MeasurementGeometry, otherwise null. Validate runs it only for section and lateral
        /// scopes.
        /// </summary>
        internal Geometry3DValidationContext? Geometry3DValidationContext { get; private set; }
        #endregion

        /// <summary>
        /// Translation.Txt receives "Critical Error" as the fallback text for the errorLabel key of
        /// this class.
        /// </summary>
        private void InitializeTranslations()
        {
            CriticalErrorTxt = Translation.Txt(CLASS_NAME, "errorLabel", "Critical Error");
        }

        /// <summary>
        /// Collects rules from the top-level scopes and their direct sub-scopes only; rules of
        /// third-level scopes, such as observation media rules, are not included.
        /// </summary>
        public List<Rule> AllRules()
        {
            var l = new List<Rule>();
            foreach (var ru in _scopes.Values)
            {
                l.AddRange(ru.Rules);
                foreach (var subRu in ru.SubScopes)
                {
                    l.AddRange(subRu.Rules);
                }
            }
            return l;
        }
       

        /// <summary>
        /// Records one rule group of universal results as critical errors. For each result it
        /// reuses or creates a virtual main object row keyed by MainObjectPK and a rule row keyed
        /// by RuleId, then adds a failure row linking them. New rows get the whole group's count as
        /// their counts, so three results for one object give FailureCount 3 on first creation. It
        /// then adds the reversed view of the same group.
        /// </summary>
        private void AddCriticalError(int ruleId, IEnumerable<UniversalValidationResult> ruleValidationResults)
        {
            foreach (UniversalValidationResult result in ruleValidationResults)
            {
                // Linear search by Id; a main object already added by an earlier result or group
                // is reused and its counts are left unchanged.
                DatasetResult.MainObjectsRow? mo = Result.MainObjects.FirstOrDefault(i => i.Id == result.MainObjectPK);
                if (mo == null)
                {
                    mo = Result.MainObjects.NewMainObjectsRow();
                    mo.Id = result.MainObjectPK;
                    mo.Text = result.MainObjectText;
                    mo.FailureCount = ruleValidationResults.Count();
                    mo.ErrorsCount = ruleValidationResults.Count();
                    mo.IsVirtual = true;
                    // DateTime.MinValue marks these rows as having no real timestamp from the
                    // database.
                    mo.TimeStamp = DateTime.MinValue;
                    Result.MainObjects.AddMainObjectsRow(mo);
                }

                // A rule row created by an earlier group with the same RuleId is reused, keeping
                // its first description and count.
                DatasetResult.RulesRow? ru = Result.Rules.FirstOrDefault(i => i.Id == result.RuleId);
                if (ru == null)
                {
                    ru = Result.Rules.NewRulesRow();
                    ru.Id = result.RuleId;
                    ru.FailureCount = ruleValidationResults.Count();
                    ru.Description = result.RuleFauilureText;
                    // The failure text combines the translated label and the rule's own failure
                    // text, e.g. "Critical Error: <text>".
                    ru.FailureText = CriticalErrorTxt + ": " + result.RuleFauilureText;
                    ru.IsError = true;
                    ru.IsWarning = false;
                    ru.IsCriticalError = true;
                    Result.Rules.AddRulesRow(ru);
                }

                DatasetResult.FailuresRow fr = Result.Failures.NewFailuresRow();
                fr.MainObjectId = mo.Id;
                fr.RuleId = ru.Id;
                // The failure points back to the same object key that was used as the main object
                // Id.
                fr.SecLatNodId = result.MainObjectPK;
                Result.Failures.AddFailuresRow(fr);
            }

            AddCriticalErrorInReverseWay(ruleId, ruleValidationResults);
        }

        /// <summary>
        /// Adds a single new virtual main object per group, keyed by a fresh Guid, and one virtual
        /// rule row plus one failure row per result, so each affected object appears as a rule
        /// under that grouped entry. The ruleId parameter is not read.
        /// </summary>
        private void AddCriticalErrorInReverseWay(int ruleId, IEnumerable<UniversalValidationResult> ruleValidationResults)
        {
            DatasetResult.MainObjectsRow? mo = Result.MainObjects.NewMainObjectsRow();
            mo.Id = Guid.NewGuid();
            // With an empty group, FirstOrDefault yields null and the text becomes just the label
            // followed by ": ".
            mo.Text = CriticalErrorTxt + ": " + ruleValidationResults.FirstOrDefault()?.RuleFauilureText;
            mo.FailureCount = ruleValidationResults.Count();
            mo.ErrorsCount = ruleValidationResults.Count();
            mo.TimeStamp = DateTime.MinValue;
            Result.MainObjects.AddMainObjectsRow(mo);

            foreach (var r in ruleValidationResults)
            {
                DatasetResult.RulesRow? ru = Result.Rules.NewRulesRow();
                // Ids are derived from the current rule row count so each new row gets a fresh
                // key. With 3 rule rows present the id is 900000 + 1 + 3 = 900004, and the next
                // row, after this one is added, gets 900005.
                ru.Id = 900000 + 1 + Result.Rules.Rows.Count;
                ru.FailureCount = ruleValidationResults.Count();
                ru.Description = r.RuleFauilureText;
                // The rule's failure text holds the object text, so in this view the object's
                // description shows as the rule line.
                ru.FailureText = r.MainObjectText;
                ru.IsError = true;
                ru.IsWarning = false;
                ru.IsCriticalError = true;
                ru.IsVirtual = true;
                Result.Rules.AddRulesRow(ru);

                DatasetResult.FailuresRow fr = Result.Failures.NewFailuresRow();
                fr.MainObjectId = mo.Id;
                fr.RuleId = ru.Id;
                fr.IsError = true;
                fr.IsWarning = false;
                fr.SecLatNodId = r.MainObjectPK;
                Result.Failures.AddFailuresRow(fr);
            }
        }

        /// <summary>
        /// Runs a full validation over one database. Steps in order: reset Result, optionally
        /// record universal-rule errors, open the connection, read the project path, build
        /// operation-code sequences for section and node inspections, run Validate, then drop main
        /// objects without failures. Passing inspPk limits every query to that one inspection. The
        /// cancellation token is checked at several points and makes the method throw
        /// OperationCanceledException.
        /// </summary>
        public DatasetResult DataFromDbConnection(IDbConnection connection, bool sectionOnly = false,
            bool lateralOnly = false, bool nodeOnly = false, Guid? inspPk = null, IDbConnection? metaConnection = null,
            bool jobPosOnly = false, IEnumerable<Guid>? currentMainObjectIds = null,
            bool includeUniversalRules = false, bool skipObservationMedias = false, CancellationToken cancelToken = default)
        {
            cancelToken.ThrowIfCancellationRequested();

            Result = new DatasetResult();
            // Primary keys let rows be found by Id; Rows.Find in other code and Remove depend on
            // these keys being set on the fresh dataset.
            Result.Rules.PrimaryKey = new DataColumn[] { Result.Rules.IdColumn };
            Result.MainObjects.PrimaryKey = new DataColumn[] { Result.MainObjects.IdColumn };
            Result.SubObjects.PrimaryKey = new DataColumn[] { Result.SubObjects.IdColumn };
            Result.SubObjects2.PrimaryKey = new DataColumn[] { Result.SubObjects2.IdColumn };

            Connection = connection;
            // A null connection gives an empty result with primary keys set, before any universal
            // rule or query runs.
            if (Connection == null)
            {
                return Result;
            }

            if (includeUniversalRules)
            {
                // Universal results are kept only when currentMainObjectIds is given and shares at
                // least one key with them. In that case every result, including results for other
                // objects, is added grouped by rule id. With null ids nothing is recorded.
                IEnumerable<UniversalValidationResult> code = _universalValidationProcessor.Validate(connection, nodeOnly, inspPk);
                if (currentMainObjectIds != null)
                {
                    int cnt = currentMainObjectIds.Intersect(code.Select(r => r.MainObjectPK)).Count();
                    if (cnt > 0)
                    {
                        foreach (var g in code.GroupBy(i => i.RuleId))
                        {
                            this.AddCriticalError(g.Key, g);
                        }
                    }
                }
            }


            // Provider detection is by name: any connection whose full type name contains "ORACLE"
            // in upper case is treated as Oracle, which switches Guid parameters to byte arrays,
            // ":" parameter prefixes and byte-array-to-Guid conversion of read values.
            bool isOracle = Connection.GetType().FullName.ToUpperInvariant().Contains("ORACLE");

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            IDbCommand tempCommand = connection.CreateCommand();
            // Reads the path of the first non-deleted project row; later rules can use
            // CurrentProjectRootFolder, for example to resolve relative file names.
            tempCommand.CommandText = "SELECT \"PROJECT\".\"PRJ_Path\" FROM \"PROJECT\" WHERE \"PROJECT\".\"PRJ_Deleted\" IS NULL";
            this.CurrentProjectRootFolder = Convert.ToString(tempCommand.ExecuteScalar());
            tempCommand.Dispose();
            tempCommand = null;

            // Only connections whose type name is not exactly SqlConnection build code sequences
            // here; for SqlConnection AllCodeSequences keeps whatever value it had before.
            if (this.Connection.GetType().Name != "SqlConnection")
            {
                AllCodeSequences = new Dictionary<Guid, StringBuilder>();
                // Pass 1 covers section inspections and their observations, pass 2 node
                // inspections and their observations; both fill the same dictionary.
                for (int i = 1; i <= 2; i++)
                {
                    cancelToken.ThrowIfCancellationRequested();
                    string v = (i == 1) ? "SECINSP" : "NODINSP";
                    string obsTba = (i == 1) ? "SECOBS" : "NODOBS";
                    DataSet tempInsps = new DataSet();
                    DataSet tempObs = new DataSet();
                    DataTable insps = null;
                    tempCommand = this.Connection.CreateCommand();
                    // GROUP BY on the key returns each non-deleted inspection once.
                    tempCommand.CommandText = "SELECT \"" + v + "\".\"INS_PK\" FROM \"" + v + "\" WHERE \"" + v + "\".\"INS_Deleted\" IS NULL GROUP BY \"" + v + "\".\"INS_PK\"";
                    // With inspPk, both the inspection and the observation query are narrowed to
                    // that key. Oracle takes the Guid as its byte array and named parameters with
                    // ":" instead of "@".
                    if (inspPk.HasValue)
                    {
                        tempCommand.CommandText = "SELECT \"" + v + "\".\"INS_PK\" FROM \"" + v + "\" WHERE \"" + v + "\".\"INS_PK\" = @INSPK AND \"" + v + "\".\"INS_Deleted\" IS NULL GROUP BY \"" + v + "\".\"INS_PK\"";
                        tempCommand.Parameters.Clear();
                        IDbDataParameter param = tempCommand.CreateParameter();
                        param.ParameterName = "INSPK";
                        if (isOracle)
                        {
                            param.Value = inspPk.Value.ToByteArray();
                            tempCommand.CommandText = tempCommand.CommandText.Replace("@INSPK", ":INSPK");
                        }
                        else
                        {
                            param.Value = inspPk.Value;
                        }
                        tempCommand.Parameters.Add(param);
                    }
                    // GetDataAdapter picks the adapter type for the connection's provider; Fill
                    // puts the rows into the first table of tempInsps.
                    this.GetDataAdapter(tempCommand).Fill(tempInsps);
                    insps = tempInsps.Tables[0];
                    if (isOracle)
                    {
                        // Every inspection starts with a StringBuilder holding a single comma, so
                        // codes appended later read ",A,B,". The indexer overwrites any existing
                        // entry for the same key, so a repeated key starts over from ",".
                        insps.AsEnumerable().Select((DataRow item) => new { insp = item[0], sb = new StringBuilder(",", 255) }).ForEach(t => AllCodeSequences[CoreLib.ToGuid(t.insp, null).Value] = t.sb);
                    }
                    else
                    {
                        insps.AsEnumerable().Select((DataRow item) => new { insp = item[0], sb = new StringBuilder(",", 255) }).ForEach(t => AllCodeSequences[(Guid)t.insp] = t.sb);
                    }
                    insps.Rows.Clear();
                    insps.Dispose();
                    insps = null;
                    DataTable tinyTable = null;
                    // All non-deleted observations are read, with their inspection key, operation
                    // code and sort order, in columns 0, 1 and 2, which the code below uses by
                    // position.
                    tempCommand.CommandText = "SELECT \"" + obsTba + "\".\"OBS_Inspection_FK\", \"" + obsTba + "\".\"OBS_OpCode\", \"" + obsTba + "\".\"OBS_SortOrder\" FROM \"" + obsTba + "\" WHERE \"" + obsTba + "\".\"OBS_Deleted\" IS NULL";
                    if (inspPk.HasValue)
                    {
                        tempCommand.CommandText = "SELECT \"" + obsTba + "\".\"OBS_Inspection_FK\", \"" + obsTba + "\".\"OBS_OpCode\", \"" + obsTba + "\".\"OBS_SortOrder\" FROM \"" + obsTba + "\" WHERE \"" + obsTba + "\".\"OBS_Inspection_FK\" = @INSPK AND \"" + obsTba + "\".\"OBS_Deleted\" IS NULL";
                        tempCommand.Parameters.Clear();
                        IDbDataParameter param = tempCommand.CreateParameter();
                        param.ParameterName = "INSPK";
                        if (isOracle)
                        {
                            param.Value = inspPk.Value.ToByteArray();
                            tempCommand.CommandText = tempCommand.CommandText.Replace("@INSPK", ":INSPK");
                        }
                        else
                        {
                            param.Value = inspPk.Value;
                        }
                        tempCommand.Parameters.Add(param);
                    }
                    this.GetDataAdapter(tempCommand).Fill(tempObs);
                    tinyTable = tempObs.Tables[0];
                    DataColumn pkOBSInspFK = tinyTable.Columns[0];
                    DataColumn opCodeOBS = tinyTable.Columns[1];
                    DataColumn colObsSortOrder = tinyTable.Columns[2];
                    // Codes are appended in ascending sort order, with a null sort order counted
                    // as 0. OrderBy is stable, so ties keep reader order. Example: codes X with
                    // order 2 and Y with order 1 for one inspection give ",Y,X,".
                    foreach (var row in tinyTable.AsEnumerable().OrderBy(t => t.Field<int?>(colObsSortOrder)??0))
                    {
                        Guid pip = Guid.Empty;

                        if (isOracle)
                        {
                            pip = CoreLib.ToGuid(row[pkOBSInspFK], null).Value;
                        }
                        else
                        {
                            pip = row.Field<Guid>(pkOBSInspFK);
                        }

                        // Observations whose inspection is not in the dictionary, such as deleted
                        // or filtered-out inspections, are skipped.
                        if (AllCodeSequences.TryGetValue(pip, out var ss))
                        {
                            ss.Append(row.Field<string>(opCodeOBS)).Append(",");
                        }
                    }
                    tinyTable.Rows.Clear();
                    tinyTable.Dispose();
                    tinyTable = null;
                }
            }
            // Runs the scope rules; every failure is written into Result.
            Validate(sectionOnly, lateralOnly, nodeOnly, inspPk, metaConnection, jobPosOnly, isOracle, currentMainObjectIds, skipObservationMedias, cancelToken);

            if (connection==null)
            {
                Connection.Close();
                Connection.Dispose();
            }
            // Only the reference is cleared; the connection object passed in is not disposed here.
            Connection = null;

            // ToArray takes a snapshot so rows can be removed from the table while iterating.
            // Virtual rows added for critical errors keep a non-zero count and stay.
            var items = Result.MainObjects.AsEnumerable().Where(item => item.FailureCount == 0).ToArray();
            foreach (DatasetResult.MainObjectsRow item in items)
            {
                Result.MainObjects.RemoveMainObjectsRow(item);
            }

            return Result;
        }

        /// <summary>
        /// Validation with caller-supplied operation-code sequences: no universal rules and no
        /// sequence building. Validate runs once per dictionary key, using that key as the
        /// inspection filter, with observation-media rules kept and no cancellation token. Failures
        /// from all calls accumulate in the one Result created here. A null dictionary makes the
        /// key loop throw.
        /// </summary>
        public DatasetResult DataFromDbConnection(IDbConnection connection, Dictionary<Guid, StringBuilder> _allCodeSequences, bool sectionOnly = false,
            bool lateralOnly = false, bool nodeOnly = false, IDbConnection? metaConnection = null,
            bool jobPosOnly = false,
            IEnumerable<Guid>? currentMainObjectIds = null
            )
        {
            // Stored before the connection check, so AllCodeSequences is replaced even when a null
            // connection returns early.
            this.AllCodeSequences = _allCodeSequences;

            Result = new DatasetResult();
            Result.Rules.PrimaryKey = new DataColumn[] { Result.Rules.IdColumn };
            Result.MainObjects.PrimaryKey = new DataColumn[] { Result.MainObjects.IdColumn };
            Result.SubObjects.PrimaryKey = new DataColumn[] { Result.SubObjects.IdColumn };
            Result.SubObjects2.PrimaryKey = new DataColumn[] { Result.SubObjects2.IdColumn };

            Connection = connection;
            if (Connection == null)
            {
                return Result;
            }

            bool isOracle = Connection.GetType().FullName.ToUpperInvariant().Contains("ORACLE");

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            IDbCommand tempCommand = connection.CreateCommand();
            tempCommand.CommandText = "SELECT \"PROJECT\".\"PRJ_Path\" FROM \"PROJECT\" WHERE \"PROJECT\".\"PRJ_Deleted\" IS NULL";
            this.CurrentProjectRootFolder = Convert.ToString(tempCommand.ExecuteScalar());
            tempCommand.Dispose();
            tempCommand = null;

            foreach (Guid guid in this.AllCodeSequences.Keys)
            {
                // Each key limits every scope query to one inspection; with an empty dictionary no
                // rule runs and the result stays empty.
                Validate(sectionOnly, lateralOnly, nodeOnly, guid, metaConnection, jobPosOnly, isOracle, currentMainObjectIds, false);
            }
            if (connection == null)
            {
                this.Connection.Close();
                this.Connection.Dispose();
            }
            this.Connection = null;

            var items = Result.MainObjects.AsEnumerable().Where(item => item.FailureCount == 0).ToArray();
            foreach (DatasetResult.MainObjectsRow item in items)
            {
                Result.MainObjects.RemoveMainObjectsRow(item);
            }

            return Result;
        }

        #region Helper methods
        /// <summary>
        /// Depth-first walk over the sub-scopes only, since the rules of the passed scope itself
        /// are not examined. In each sub-scope with the wanted named scope it removes rules that
        /// compare fieldName with the given compare type. Removing backwards keeps the indices not
        /// yet visited valid. The removal changes the loaded rule set permanently, so later runs on
        /// this instance no longer have these rules.
        /// </summary>
        private void RemoveRule(Scope scope, NamedScopes searchedName, CompareTypes type, string fieldName)
        {
            if (scope.SubScopes.Count < 1)
            {
                return;
            }
            for (int j = 0; j < scope.SubScopes.Count; j++)
            {
                if (scope.SubScopes[j].NamedScope == searchedName)
                {
                    bool found = false;
                    for (int i = scope.SubScopes[j].Rules.Count - 1; i > -1; i--)
                    {
                        if (scope.SubScopes[j].Rules[i].ContainsFieldAndTypeComparer(type, fieldName))
                        {
                            scope.SubScopes[j].Rules.RemoveAt(i);
                            found = true;
                        }
                    }
                    // After a removal, this level of the walk ends; callers further up still go on
                    // to their remaining sub-scopes. A matching sub-scope with no removable rule
                    // is searched further down.
                    if (found)
                    {
                        return;
                    }
                }
                RemoveRule(scope.SubScopes[j], searchedName, type, fieldName);
            }
        }

        /// <summary>
        /// Turns 3D geometry rule failures into scope failures. A failure is used only when its
        /// Data holds a Rule under "Rule" and either a PipelineGeometry or a MeasurementGeometry. A
        /// measurement is stored as the geometry too, and its PipelineId picks the main objects.
        /// One failure is added for every main object row whose SecLatNodId equals that pipeline
        /// id. The caller must ensure Geometry3DValidationContext is not null.
        /// </summary>
        private void AppendGeometryValidationFailures(Scope scope)
        {
            if (this.Geometry3DValidationContext.RuleFailures.Count > 0)
            {
                foreach (var ruleFailure in this.Geometry3DValidationContext.RuleFailures)
                {
                    if (ruleFailure.Data.TryGetValue("Rule", out var o))
                    {
                        if (o is CalveFen.Validation.Ruleset.Rule rule)
                        {
                            Guid pipelineId = Guid.Empty;
                            CalveFen.Validation.Models.Geometry.PipelineGeometry? pipeline = null;
                            if (ruleFailure.Data.TryGetValue("PipelineGeometry", out o) && o is CalveFen.Validation.Models.Geometry.PipelineGeometry pipelineGeometry)
                            {
                                pipelineId = pipelineGeometry.Id;
                                pipeline = pipelineGeometry;
                            }
                            else if (ruleFailure.Data.TryGetValue("MeasurementGeometry", out o) && o is CalveFen.Validation.Models.Geometry.MeasurementGeometry measurement)
                            {
                                pipelineId = measurement.PipelineId;
                                pipeline = measurement;
                            }
                            if (pipeline != null)
                            {
                                foreach (var mainObject in Result.MainObjects.AsEnumerable().Where(t => t.SecLatNodId == pipelineId))
                                {
                                    // The geometry's own Id is passed as the sub-object, so for a
                                    // measurement it is the measurement's Id while the main object
                                    // is found through its pipeline.
                                    scope.AddFailure(
                                            rule.Id,
                                            rule.FailureText,
                                            rule.Description,
                                            rule.IsFailureError,
                                            rule.ValidatePropertyName,
                                            null,
                                            mainObject.Id,
                                            pipeline.Id,
                                            null
                                    );
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the selected top-level scopes and their sub-scopes against the open Connection. The
        /// main scope rows are checked one by one. Each sub-scope and third-level scope with rules
        /// reads its own rows and checks them in batches of consecutive rows sharing the value in
        /// GroupFieldId. Every row first gets its meta-table values filled in, and Oracle byte
        /// arrays are turned into Guids.
        /// </summary>
        private void Validate(bool sectionOnly, bool lateralOnly, bool nodeOnly, Guid? inspPk, IDbConnection? metaConnection, bool jobPosOnly, bool isOracle, IEnumerable<Guid>? currentMainObjectIds, bool skipObservationMedias, CancellationToken cancelToken = default)
        {
            cancelToken.ThrowIfCancellationRequested();

            // Removes FILEEXISTS rules on OMM_FileName from the observation-media sub-scopes, so
            // media files are not checked on disk; the removal persists on this instance.
            if (skipObservationMedias)
            {
                if (this._scopes.ContainsKey("sec"))
                {
                    this.RemoveRule(this._scopes["sec"], NamedScopes.SectionInspectionObservationMedias, CompareTypes.FILEEXISTS, "OMM_FileName");
                }
                if (this._scopes.ContainsKey("lat"))
                {
                    this.RemoveRule(this._scopes["lat"], NamedScopes.LateralInspectionObservationMedias, CompareTypes.FILEEXISTS, "OMM_FileName");
                }
                if (this._scopes.ContainsKey("nod"))
                {
                    this.RemoveRule(this._scopes["nod"], NamedScopes.NodeInspectionObservationMedias, CompareTypes.FILEEXISTS, "OMM_FileName");
                }
            }

            int fieldCount = 0;
            object[] metaValueHolder = new object[] { };
            IDataReader reader = null;



            foreach (Scope theScope in this._scopes.Values)
            {
                cancelToken.ThrowIfCancellationRequested();

                // Scope selection example: with all flags false, the section, lateral and node
                // scopes all pass one of the first three tests. With sectionOnly alone, only the
                // section scope is included. With jobPosOnly, any scope with a job-position scope
                // anywhere below it is included whatever the other flags say.
                bool include = false;
                if (jobPosOnly && this.ScopeContainsJobPositions(theScope))
                {
                    include = true;
                }
                else if (theScope.NamedScope == NamedScopes.SectionInspections && !lateralOnly && !nodeOnly)
                {
                    include = true;
                }
                else if (theScope.NamedScope == NamedScopes.LateralInspections && !sectionOnly && !nodeOnly)
                {
                    include = true;
                }
                else if (theScope.NamedScope == NamedScopes.NodeInspections && !sectionOnly && !lateralOnly)
                {
                    include = true;
                }
                else if (theScope.NamedScope == NamedScopes.SectionInspections & sectionOnly)
                {
                    include = true;
                }
                else if (theScope.NamedScope == NamedScopes.LateralInspections & lateralOnly)
                {
                    include = true;
                }
                else if (theScope.NamedScope == NamedScopes.NodeInspections & nodeOnly)
                {
                    include = true;
                }
                else
                {
                    include = false;
                }

                if (include)
                {
                    // Scopes get a back reference to this instance before reading, so their rules
                    // can reach values such as AllCodeSequences and CurrentProjectRootFolder.
                    theScope.Definition = this;
                    fieldCount = 0;
                    // inspPk and currentMainObjectIds are passed through so the scope can narrow
                    // its own query.
                    reader = theScope.GetDataReader(this.Connection, inspPk, currentMainObjectIds);
                    // Must run before reading rows: it builds the mapping from WCMETA columns to
                    // meta tables that SetValuesForMetaTableFields applies to each row.
                    DataSet metaDs = this.GetMetaDataTables(reader, metaConnection, cancelToken);
                    int rowLoaded = 0;
                    int rowLoaded2 = 0;
                    int rowLoaded3 = 0;
                    List<object[]> jobPosList;
                    // On cancellation the loop simply stops without throwing; the check at the top
                    // of the next scope iteration throws.
                    while (reader.Read() && !cancelToken.IsCancellationRequested)
                    {
                        rowLoaded++;
                        // The value buffer is sized from the first row of the reader and then
                        // reused for every row.
                        if (fieldCount == 0)
                        {
                            fieldCount = reader.FieldCount;
                            metaValueHolder = new object[fieldCount];
                        }
                        reader.GetValues(metaValueHolder);
                        if (isOracle)
                        {
                            for (int i = 0; i < metaValueHolder.Length; i++)
                            {
                                if (metaValueHolder[i] is byte[])
                                {
                                    metaValueHolder[i] = CoreLib.ToGuid(metaValueHolder[i], null);
                                }
                            }
                        }
                        // Meta values are written into the buffer before the rules see it,
                        // replacing the WCMETA column values with looked-up ones.
                        SetValuesForMetaTableFields(metaDs, metaValueHolder);
                        theScope.ProceedWithRules(metaValueHolder, jobPosOnly);
                    }
                    reader.Close();
                    reader.Dispose();
                    reader = null;

                    // Geometry is validated after the rows of a section or lateral scope, and its
                    // failures are added to that scope; a context with both scopes selected runs
                    // twice.
                    if (this.Geometry3DValidationContext != null)
                    {
                        if (theScope.NamedScope == NamedScopes.SectionInspections || theScope.NamedScope == NamedScopes.LateralInspections)
                        {
                            this.Geometry3DValidationContext.Validate(this.Connection, currentMainObjectIds);
                            AppendGeometryValidationFailures(theScope);
                        }
                    }

                    fieldCount = 0;
                    jobPosList = new List<object[]>();
                    // With jobPosOnly, sub-scopes without job positions below them are skipped.
                    foreach (Scope subScope in theScope.SubScopes)
                    {
                        if (jobPosOnly && !this.ScopeContainsJobPositions(subScope)) { continue; };

                        // Sub-scopes without rules are not read, but their own sub-scopes are
                        // still visited below.
                        if (subScope.Rules.Count > 0)
                        {
                            subScope.Definition = this;
                            object lastReadId = null;
                            reader = subScope.GetDataReader(this.Connection, inspPk, currentMainObjectIds);
                            DataSet metaDs2 = this.GetMetaDataTables(reader, metaConnection);
                            while (reader.Read())
                            {
                                rowLoaded2++;
                                if (fieldCount == 0)
                                {
                                    fieldCount = reader.FieldCount;
                                    metaValueHolder = new object[fieldCount];
                                }
                                reader.GetValues(metaValueHolder);
                                if (isOracle)
                                {
                                    for (int i = 0; i < metaValueHolder.Length; i++)
                                    {
                                        if (metaValueHolder[i] is byte[])
                                        {
                                            metaValueHolder[i] = CoreLib.ToGuid(metaValueHolder[i], null);
                                        }
                                    }
                                }
                                SetValuesForMetaTableFields(metaDs2, metaValueHolder);

                                // A batch ends when the group column changes, so rows of one group
                                // must come out of GetDataReader next to each other. Example:
                                // group values A, A, B, A give batches [A, A], [B] and [A].
                                if ((!metaValueHolder[subScope.GroupFieldId].Equals(lastReadId)) && jobPosList.Count > 0)
                                {
                                    subScope.ProceedWithRules(jobPosList);
                                    jobPosList.Clear();
                                }
                                // The buffer is reused for the next row, so each stored row must
                                // be a copy.
                                jobPosList.Add((object[])metaValueHolder.Clone());
                                lastReadId = metaValueHolder[subScope.GroupFieldId];
                            }
                            // Flushes the last group, which has no following row to trigger it.
                            if (jobPosList.Count > 0)
                            {
                                subScope.ProceedWithRules(jobPosList);
                                jobPosList.Clear();
                            }

                            reader.Close();
                            reader.Dispose();
                            reader = null;
                        }

                        // The batch list is shared with the third level, so it is emptied before
                        // reading the first third-level scope.
                        fieldCount = 0;
                        jobPosList.Clear();
                        foreach (Scope scope3 in subScope.SubScopes)
                        {
                            if (jobPosOnly && !this.ScopeContainsJobPositions(scope3)) { continue; };

                            if (scope3.Rules.Count > 0)
                            {
                                scope3.Definition = this;
                                object lastReadId = null;
                                // Third-level scopes are read with the same inspection filter as
                                // their parent scopes.
                                reader = scope3.GetDataReader(this.Connection, inspPk, currentMainObjectIds);
                                DataSet metaDs2 = this.GetMetaDataTables(reader, metaConnection);
                                while (reader.Read())
                                {
                                    rowLoaded3++;
                                    if (fieldCount == 0)
                                    {
                                        fieldCount = reader.FieldCount;
                                        metaValueHolder = new object[fieldCount];
                                    }
                                    reader.GetValues(metaValueHolder);
                                    if (isOracle)
                                    {
                                        for (int i = 0; i < metaValueHolder.Length; i++)
                                        {
                                            if (metaValueHolder[i] is byte[])
                                            {
                                                metaValueHolder[i] = CoreLib.ToGuid(metaValueHolder[i], null);
                                            }
                                        }
                                    }
                                    SetValuesForMetaTableFields(metaDs2, metaValueHolder);

                                    // Same consecutive-group batching as for sub-scopes, using
                                    // this scope's GroupFieldId.
                                    if ((!metaValueHolder[scope3.GroupFieldId].Equals(lastReadId)) && jobPosList.Count > 0)
                                    {
                                        scope3.ProceedWithRules(jobPosList);
                                        jobPosList.Clear();
                                    }
                                    jobPosList.Add((object[])metaValueHolder.Clone());
                                    lastReadId = metaValueHolder[scope3.GroupFieldId];
                                }
                                if (jobPosList.Count > 0)
                                {
                                    scope3.ProceedWithRules(jobPosList);
                                    jobPosList.Clear();
                                }
                                reader.Close();
                                reader.Dispose();
                                reader = null;
                            }
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Finds the data adapter class for the command's provider by scanning the module that
        /// defines the connection type for the first type implementing IDataAdapter. The match is
        /// cached in the static dictionary, and a new instance is created with the command as its
        /// only constructor argument. When no type matches it returns null and nothing is cached.
        /// </summary>
        private IDataAdapter GetDataAdapter(IDbCommand cmd)
        {
            IDataAdapter adapter = null;
            Type clause = null;
            Type type = cmd.Connection.GetType();
            if (Definition._connectionRelatedDataAdapterType.ContainsKey(type))
            {
                clause = Definition._connectionRelatedDataAdapterType[type];
            }
            else
            {
                // The first type found in module order wins, so a module with several adapter
                // types uses whichever is listed first.
                foreach (Type t in type.Module.GetTypes())
                {
                    Type interf = t.GetInterface("IDataAdapter");
                    if (interf != null)
                    {
                        clause = t;
                        Definition._connectionRelatedDataAdapterType.Add(type, clause);
                        break;
                    }
                }
            }
            if (clause != null)
            {
                adapter = (IDataAdapter)Activator.CreateInstance(clause, new object[] { cmd });
            }
            return adapter;
        }

        /// <summary>
        /// True when the scope or any scope below it has a named scope whose name contains
        /// "JobPositions", for example SectionJobPositions.
        /// </summary>
        private bool ScopeContainsJobPositions(Scope scope)
        {
            if (scope.NamedScope.ToString().Contains("JobPositions"))
            {
                return true;
            }
            else
            {
                if (scope.SubScopes.Count > 0 && scope.SubScopes.Any(s => this.ScopeContainsJobPositions(s)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a scope name from XML to named scopes and registers each under its key if free.
        /// "seclat" yields the section and lateral scopes, in that order. Unknown names yield an
        /// empty list, so their rules blocks are skipped.
        /// </summary>
        private List<Scope> PrepareScope(string scopeName)
        {
            var ls = new List<Scope>();
            Scope nEw;
            switch (scopeName)
            {
                case "seclat":
                    nEw = Scope.GetNamedScope(NamedScopes.SectionInspections);
                    if (!this._scopes.ContainsKey("sec"))
                    {
                        this._scopes.Add("sec", nEw);
                    }

                    ls.Add(nEw);

                    nEw = Scope.GetNamedScope(NamedScopes.LateralInspections);
                    if (!this._scopes.ContainsKey("lat"))
                    {
                        this._scopes.Add("lat", nEw);
                    }

                    ls.Add(nEw);
                    break;
                case "sec":
                    nEw = Scope.GetNamedScope(NamedScopes.SectionInspections);
                    if (!this._scopes.ContainsKey("sec"))
                    {
                        this._scopes.Add("sec", nEw);
                    }

                    ls.Add(nEw);
                    break;
                case "lat":
                    nEw = Scope.GetNamedScope(NamedScopes.LateralInspections);
                    if (!this._scopes.ContainsKey("lat"))
                    {
                        this._scopes.Add("lat", nEw);
                    }

                    ls.Add(nEw);
                    break;
                case "nod":
                    nEw = Scope.GetNamedScope(NamedScopes.NodeInspections);
                    if (!this._scopes.ContainsKey("nod"))
                    {
                        this._scopes.Add("nod", nEw);
                    }

                    ls.Add(nEw);
                    break;
                default:
                    break;
            }

            return ls;
        }

        /// <summary>
        /// Parses the current _xmlDoc. For an extension file, with root wcvalidationextension, it
        /// parses the base file named in settings/basedon under the common documents folder first.
        /// It then adds the extension's rules to existing scopes by position. For both kinds it
        /// marks rules listed under deactivatedrules as deactivated.
        /// </summary>
        private void ReadXml()
        {
            Scope.Initialize();
            bool isNodeFile = false;
            if (_xmlDoc.DocumentElement.Name == "wcvalidationextension")
            {
                var nodeBasedOn = _xmlDoc.DocumentElement.SelectSingleNode("settings/basedon");
                // The base file name is resolved under
                // CommonDocuments\TORLATIX\Common\DataValidator; a missing basedon node makes this
                // line throw.
                _xmlFileBasedOn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX\\Common\\DataValidator", nodeBasedOn.InnerText);
                // Node-ness of an extension is judged from the base file's name, not from the
                // extension's name.
                isNodeFile = IsNodeValidationFile(_xmlFileBasedOn);
                _xmlDocBasedOn = new XmlDocument();
                _xmlDocBasedOn.Load(_xmlFileBasedOn);
                ReadXml(_xmlDocBasedOn.DocumentElement, isNodeFile);
                // The universal rules come from the extension document itself, while the scope
                // rules came from the base document.
                this._universalValidationProcessor.InitalizeRulesFromXml(_xmlDoc, isNodeFile);

                foreach (System.Xml.XmlElement ele in _xmlDoc.DocumentElement.SelectNodes("rules/rule"))
                {
                    // rules/rule go to the first scope in _scopes' enumeration order, and
                    // rules/rules/rule to the second; the second needs at least two registered
                    // scopes, or ElementAt throws.
                    var kvp = _scopes.ElementAt(0);
                    kvp.Value.AddXmlRule(ele);
                }

                foreach (System.Xml.XmlElement ele in _xmlDoc.DocumentElement.SelectNodes("rules/rules/rule"))
                {
                    var kvp = _scopes.ElementAt(1);
                    kvp.Value.AddXmlRule(ele);
                }


            }
            else
            {
                isNodeFile = IsNodeValidationFile(this.ValidationFile);
                this.ReadXml(_xmlDoc.DocumentElement, isNodeFile);
                this._universalValidationProcessor.InitalizeRulesFromXml(this._xmlDoc, isNodeFile);
            }

            // Each id must parse as an integer, or XmlConvert throws. Only rules directly in
            // top-level scopes are searched, and only the first match across scopes is marked.
            foreach (XmlElement xn in _xmlDoc.DocumentElement.SelectNodes("deactivatedrules/rule"))
            {
                int val = XmlConvert.ToInt32(xn.GetAttribute("id"));
                foreach (Scope sc in this._scopes.Values)
                {
                    Rule ru = sc.Rules.Find(t => t.Id == val);
                    if (ru != null)
                    {
                        ru.IsDeactivated = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A definition file counts as node rules when its name contains "_NOD" in any letter case;
        /// a null or blank name counts as not node.
        /// </summary>
        private bool IsNodeValidationFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }
            return fileName.ToUpperInvariant().Contains("_NOD");
        }
        /// <summary>
        /// Builds scopes from the children of one root element after translating the whole owning
        /// document. A rules block whose scope is empty defaults to "nod" for node files and to
        /// "seclat" otherwise. Geometry scopes are set aside for the 3D context. Nested rules
        /// blocks go to a fitting sub-scope with a grouping column, and a third level goes to that
        /// sub-scope's first sub-scope.
        /// </summary>
        private void ReadXml(XmlElement eleRoot, bool isNode = false)
        {
            ApplyXmlTranslation(eleRoot.OwnerDocument);

            // Cleared for every parsed document, so with several files only a geometry block in
            // the last one leaves a context in place.
            this.Geometry3DValidationContext = null;
            List<string> lstDeactivated = new List<string>();
            foreach (XmlNode xn in eleRoot.ChildNodes)
            {
                if (xn.LocalName == "deactivatedrules")
                {
                    XmlNodeList rules = ((XmlElement)xn).SelectNodes("rule");
                    if (rules != null && rules.Count > 0)
                    {
                        lstDeactivated = rules.Cast<XmlNode>().Select(node => node.Attributes["id"].Value).ToList();
                    }
                }
                else if (xn.LocalName == "rules")
                {
                    if (((XmlElement)xn).HasAttribute("scope"))
                    {
                        // A geometry rules block only creates the context from ValidationFile; its
                        // rules are not added to any scope.
                        if (StringExtensions.EqualsCaseLess(xn.Attributes["scope"].InnerText, "PipelineGeometry") || StringExtensions.EqualsCaseLess(xn.Attributes["scope"].InnerText, "MeasurementGeometry"))
                        {
                            this.Geometry3DValidationContext = new Geometry3DValidationContext(this.ValidationFile);
                            continue;
                        }
                    }

                    XmlElement ele = (XmlElement)xn;
                    string scope = ele.GetAttribute("scope");
                    if (scope.Trim().Length == 0)
                    {
                        scope = isNode ? "nod" : "seclat";
                    }
                    foreach (Scope sc in PrepareScope(scope))
                    {
                        // Restriction, info expression and case sensitivity come from the rules
                        // block's attributes and are applied to every scope it maps to, so
                        // "seclat" sets both.
                        sc.SetRestriction(ele.GetAttribute("restriction"));
                        sc.SetInfoExpression(ele.GetAttribute("infoexpr"));
                        sc.SetCaseSensitive(ele.GetAttribute("casesensitive"));
                        foreach (XmlNode xn2 in ele.ChildNodes)
                        {
                            if (xn2.LocalName == "rule")
                            {
                                sc.AddXmlRule((XmlElement)xn2);
                            }
                            else if (xn2.LocalName == "variables")
                            {
                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                {
                                    if (xn3.LocalName == "item")
                                    {
                                        sc.AddXmlVariable((XmlElement)xn3);
                                    }
                                }
                            }
                            else if (xn2.LocalName == "foreigndata")
                            {
                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                {
                                    if (xn3.LocalName == "datarecord")
                                    {
                                        sc.AddXmlDataRecord((XmlElement)xn3);
                                    }
                                }
                            }
                            else if (xn2.LocalName == "rules")
                            {
                                Scope subScope = null;
                                string tmpscope = ((XmlElement)xn2).GetAttribute("scope").ToLowerInvariant();
                                // Node parts and node entries are grouped per inspection key, job
                                // positions by POS_Object_REF; the scope attribute is compared in
                                // lower case.
                                if (tmpscope == "nodpart")
                                {
                                    subScope = sc.SubScopes.Find((Scope t) => t.NamedScope == NamedScopes.NodeParts);
                                    if (subScope != null)
                                    {
                                        subScope.Group = "INS_PK";
                                    }
                                }
                                else if (tmpscope == "nodentry")
                                {
                                    subScope = sc.SubScopes.Find((Scope t) => t.NamedScope == NamedScopes.NodeEntries);
                                    if (subScope != null)
                                    {
                                        subScope.Group = "INS_PK";
                                    }
                                }
                                else if (tmpscope == "jobposition")
                                {
                                    subScope = sc.SubScopes.Find((Scope t) => t.NamedScope == NamedScopes.SectionJobPositions
                                                                              || t.NamedScope == NamedScopes.LateralJobPositions
                                                                              || t.NamedScope == NamedScopes.NodeJobPositions
                                                                              );
                                    if (subScope != null)
                                    {
                                        subScope.Group = "POS_Object_REF";
                                    }
                                }
                                // Any other or unmatched nested scope falls back to the
                                // observation sub-scope grouped by OBS_Inspection_FK; if none
                                // exists, subScope stays null and the next line throws.
                                if (subScope == null)
                                {
                                    subScope = sc.SubScopes.Find((Scope t) => t.NamedScope == NamedScopes.SectionInspectionObservations
                                                                              || t.NamedScope == NamedScopes.LateralInspectionObservations
                                                                              || t.NamedScope == NamedScopes.NodeInspectionObservations);
                                    if (subScope != null)
                                    {
                                        subScope.Group = "OBS_Inspection_FK";
                                    }
                                }

                                subScope.SetInfoExpression(((XmlElement)xn2).GetAttribute("infoexpr"));
                                subScope.SetCaseSensitive(((XmlElement)xn2).GetAttribute("casesensitive"));
                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                {
                                    if (xn3.LocalName == "rule")
                                    {
                                        subScope.AddXmlRule((XmlElement)xn3);
                                    }
                                    else if (xn3.LocalName == "variables")
                                    {
                                        foreach (XmlNode xn4 in xn3.ChildNodes)
                                        {
                                            if (xn4.LocalName == "item")
                                            {
                                                subScope.AddXmlVariable((XmlElement)xn4);
                                            }
                                        }
                                    }
                                    else if (xn3.LocalName == "foreigndata")
                                    {
                                        foreach (XmlNode xn4 in xn3.ChildNodes)
                                        {
                                            if (xn4.LocalName == "datarecord")
                                            {
                                                subScope.AddXmlDataRecord((XmlElement)xn4);
                                            }
                                        }
                                    }
                                    else if (xn3.LocalName == "rules" && subScope.SubScopes.Count > 0)
                                    {
                                        var subScope2 = subScope.SubScopes[0];
                                        subScope2.SetInfoExpression(((XmlElement)xn3).GetAttribute("infoexpr"));
                                        subScope2.SetCaseSensitive(((XmlElement)xn3).GetAttribute("casesensitive"));
                                        subScope2.Group = "OMM_Observation_FK";
                                        foreach (XmlNode xn4 in xn3.ChildNodes)
                                        {
                                            if (xn4.LocalName == "rule")
                                            {
                                                subScope2.AddXmlRule((XmlElement)xn4);
                                            }
                                            else if (xn4.LocalName == "variables")
                                            {
                                                foreach (XmlNode xn5 in xn4.ChildNodes)
                                                {
                                                    if (xn5.LocalName == "item")
                                                    {
                                                        subScope2.AddXmlVariable((XmlElement)xn5);
                                                    }
                                                }
                                            }
                                            else if (xn4.LocalName == "foreigndata")
                                            {
                                                foreach (XmlNode xn5 in xn4.ChildNodes)
                                                {
                                                    if (xn5.LocalName == "datarecord")
                                                    {
                                                        subScope2.AddXmlDataRecord((XmlElement)xn5);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the language code from the part of the current language before "_", e.g. "de_CH"
        /// gives "de". Without an underscore, or with one at position 0, it stays null. Every
        /// element below the root is translated; the root element itself is not passed on.
        /// </summary>
        private static void ApplyXmlTranslation(XmlDocument xmlDoc)
        {
            string langCode = null;
            string languageAndCountry = Translation.CurrentLanguage;
            if (languageAndCountry?.IndexOf("_") > 0)
            {
                langCode = languageAndCountry.Substring(0, languageAndCountry.IndexOf("_"));
            }
            foreach (var node in xmlDoc.DocumentElement.ChildNodes)
            {
                if (node is XmlElement element)
                {
                    ApplyXmlTranslation(element, languageAndCountry, langCode);
                }
            }
        }

        /// <summary>
        /// Translates this element through TranslationHelper, then recurses into each child
        /// element, so every descendant element is visited once.
        /// </summary>
        private static void ApplyXmlTranslation(XmlElement ele, string languageAndCountry, string @language)
        {
            global::DataValidator.WCBased.TranslationHelper.ApplyTranslation(ele, languageAndCountry, @language);
            // element node iteration
            // Means, for each of this element node go to that node itself
            foreach (var node in ele.ChildNodes)
            {
                if (node is XmlElement element)
                {
                    ApplyXmlTranslation(element, languageAndCountry, @language);
                }
            }
        }
        /// <summary>
        /// Builds the lookup data for columns named WCMETA__... in the reader. A mapping row
        /// records, for each such column, its meta table, key column, source column and field. Each
        /// meta table gets one DataTable whose first column is a Guid primary key, filled with all
        /// rows read through metaConnection. Without WCMETA columns only the mapping table is
        /// returned and metaConnection is not used; otherwise it must not be null.
        /// </summary>
        private DataSet GetMetaDataTables(IDataReader dataReader, IDbConnection metaConnection, CancellationToken cancelToken = default)
        {
            Dictionary<string, List<string>> tableNamesAndFields = new Dictionary<string, List<string>>();
            DataSet ds = new DataSet();
            DataTable mappingTable = new DataTable("ValidatorSettings");
            mappingTable.Columns.Add("SetName", typeof(string));
            mappingTable.Columns.Add("MetaTableName", typeof(string));
            mappingTable.Columns.Add("MetaTableKey", typeof(string));
            mappingTable.Columns.Add("MetaTableFieldName", typeof(string));
            mappingTable.Columns.Add("MetaTableFieldIndex", typeof(int));
            mappingTable.Columns.Add("MetaTableFieldResultIndex", typeof(int));
            mappingTable.Columns.Add("SourceField", typeof(string));
            mappingTable.Columns.Add("SourceFieldResultIndex", typeof(int));
            ds.Tables.Add(mappingTable);

            List<string> names = new List<string>();
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                names.Add(dataReader.GetName(i));
            }

            for (int i = 0; i < names.Count; i++)
            {
                string fieldName = names[i];

                if (fieldName.StartsWith("WCMETA__"))
                {
                    // The last two characters are dropped and "__" becomes a separator. Example:
                    // "WCMETA__TBL__KEY__SRC__FLD_7" becomes "WCMETA$TBL$KEY$SRC$FLD", giving
                    // table TBL, key KEY, source column SRC and field FLD.
                    string[] arr = fieldName.Substring(0, fieldName.Length - 2).Replace("__", "$").Split(new char[] { '$' });
                    string tablename = arr[1];
                    string tablekey = arr[2];
                    string sourceField = arr[3];
                    string tableField = arr[4];

                    List<string> tbnTempList = null;

                    if (!tableNamesAndFields.ContainsKey(tablename))
                    {
                        // Each table's list starts with its key column, so the key is always
                        // column 0 of the meta table and the first column selected.
                        tbnTempList = new List<string>() { tablekey };
                        tableNamesAndFields.Add(tablename, tbnTempList);
                    }
                    else
                    {
                        tbnTempList = tableNamesAndFields[tablename];
                    }

                    if (!tbnTempList.Contains(tableField))
                    {
                        tbnTempList.Add(tableField);
                    }

                    DataRow row = mappingTable.NewRow();
                    row.SetField("SetName", "Mapping");
                    row.SetField("MetaTableName", tablename);
                    row.SetField("MetaTableKey", tablekey);
                    row.SetField("MetaTableFieldName", tableField);
                    // The field's position in the table's column list, with 0 being the key; a
                    // field repeated by another WCMETA column keeps its first position.
                    row.SetField("MetaTableFieldIndex", tbnTempList.IndexOf(tableField));
                    row.SetField("MetaTableFieldResultIndex", i);
                    row.SetField("SourceField", sourceField);
                    // The source column must be one of the reader's columns; its position there
                    // supplies the key value for each row.
                    row.SetField("SourceFieldResultIndex", names.IndexOf(sourceField));
                    mappingTable.Rows.Add(row);
                }
                cancelToken.ThrowIfCancellationRequested();
            }

            if (tableNamesAndFields.Count == 0)
            {
                return ds;
            }

            // The meta connection is opened only when closed and closed again only if this method
            // opened it.
            bool openMetaConnection = metaConnection.State == ConnectionState.Closed;
            if (openMetaConnection)
            {
                metaConnection.Open();
            }

            bool isOracle = metaConnection.GetType().FullName.ToUpperInvariant().Contains("ORACLE");
            foreach (KeyValuePair<string, List<string>> kvp in tableNamesAndFields)
            {

                string comm2 = "";
                DataTable dt = new DataTable(kvp.Key);

                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    Type type = typeof(object);
                    if (i == 0)
                    {
                        type = typeof(Guid);
                        comm2 = comm2 + "\"" + kvp.Key + "\".\"" + kvp.Value[i] + "\"";
                    }
                    else
                    {
                        comm2 = comm2 + ",\"" + kvp.Key + "\".\"" + kvp.Value[i] + "\"";
                    }
                    dt.Columns.Add(kvp.Value[i], type);

                }
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                ds.Tables.Add(dt);
                // Example: table TBL with columns KEY and FLD gives SELECT "TBL"."KEY","TBL"."FLD"
                // FROM TBL. All rows of the table are read, with no filter.
                comm2 = string.Format("SELECT {0} FROM {1}", comm2, kvp.Key);

                IDbCommand command2 = metaConnection.CreateCommand();
                command2.CommandText = comm2;

                IDataReader readerMeta = command2.ExecuteReader();
                while (readerMeta.Read() && !cancelToken.IsCancellationRequested)
                {
                    object[] val = new object[kvp.Value.Count];
                    readerMeta.GetValues(val);
                    if (isOracle && val[0] is byte[])
                    {
                        val[0] = CoreLib.ToGuid(val[0], null);
                    }
                    // LoadDataRow with the primary key set updates the existing row for a repeated
                    // key instead of adding a second one.
                    dt.LoadDataRow(val, true);
                }
                readerMeta.Close();
                readerMeta.Dispose();
                command2.Dispose();

                cancelToken.ThrowIfCancellationRequested();
            }
            if (openMetaConnection)
            {
                metaConnection.Close();
            }
            return ds;
        }

        /// <summary>
        /// For each mapping row, finds the meta-table row whose key equals the current source
        /// column value and writes the mapped field into the WCMETA column of the same value array.
        /// When no row matches, the column keeps the value read from the database.
        /// </summary>
        private void SetValuesForMetaTableFields(DataSet metaDs, object[] values)
        {
            foreach (DataRow row in metaDs.Tables["ValidatorSettings"].Rows)
            {
                if (row.Field<string>("SetName") == "Mapping")
                {
                    object val = values[row.Field<int>("SourceFieldResultIndex")];
                    DataTable dt = metaDs.Tables[row.Field<string>("MetaTableName")];
                    // Rows.Find works because column 0 of each meta table is its primary key; on
                    // Oracle both sides were converted from byte arrays to Guids beforehand.
                    DataRow dr = dt.Rows.Find(val);
                    if (dr != null)
                    {
                        values[row.Field<int>("MetaTableFieldResultIndex")] = dr[row.Field<int>("MetaTableFieldIndex")];
                    }
                }
            }
        }

        #endregion
    }
}
