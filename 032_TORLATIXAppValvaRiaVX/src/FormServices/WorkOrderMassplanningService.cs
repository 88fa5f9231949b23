/*
 * Builds the data behind a mass work-order planning dialog for a set of selected nodes or
 * sections, where the scope string "NOD" picks nodes and any other value picks sections.
 * BuildDamageDataSet groups the observations of each object's latest inspection into damage
 * tables. AssignAltMethods fills each row's method from the catalog's alternative-method rules for
 * a given type. GetMethodObservations then turns every row that has a method into a pair of
 * resolved single methods and matching observations. The constructor's project, catalog, object
 * ids, scope and method groups are shared, read-only state for all of these calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    internal class WorkOrderMassplanningService
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderMassplanningDialog";

        private readonly WCProject _wcProject;
        private readonly DataSet _catalogDS;
        private readonly IEnumerable<Guid> _mainObjectIds;
        private readonly string _scope;
        private readonly List<PanelForWorkOrderPlanning.RehabMETHODGROUP> _methodGroups;

        public WorkOrderMassplanningService(
            WCProject wcProject,
            DataSet catalogDS,
            IEnumerable<Guid> mainObjectIds,
            string scope,
            List<PanelForWorkOrderPlanning.RehabMETHODGROUP> methodGroups)
        {
            _wcProject = wcProject;
            _catalogDS = catalogDS;
            _mainObjectIds = mainObjectIds;
            _scope = scope;
            _methodGroups = methodGroups;
        }

        /// <summary>
        /// Resolves an id from the catalog into single methods. The id is first looked up as a
        /// single method; if no row matches, it is treated as a method group and expanded through
        /// the MGSMX link table into its member single methods. An id found in neither table gives
        /// an empty list, and every call returns a new list.
        /// </summary>
        public List<WOMMethods.SingleMethodDTO> GetSingleMethods(Guid id)
        {
            var toReturn = new List<DataRow>();
            var singleMethod = _catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => t.Field<Guid>("SM_PK") == id).FirstOrDefault();
            if (singleMethod != null) {
                toReturn.Add(singleMethod);
            } else {
                // resolve group
                var groupItems = _catalogDS.Tables["MGSMX"].AsEnumerable().Where(t => t.Field<Guid>("MSX_MethodGroup_FK") == id).Select(t => t.Field<Guid>("MSX_SingleMethod_FK")).ToList();
                toReturn.AddRange(_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => groupItems.Contains(t.Field<Guid>("SM_PK"))));
            }
            return toReturn.Select(t => WOMMethods.ToSingleMethod(t)).ToList();
        }
        /// <summary>
        /// Returns one inspection id per selected object: its latest non-deleted inspection. Rows
        /// come sorted by object id, then newest start date, start time and sort order first, so
        /// the first row seen for each object is its latest. For example, if object X has three
        /// inspections, the newest is taken and the next two are skipped because lastId already
        /// equals X. Objects without inspections contribute nothing.
        /// </summary>
        public List<Guid> GetLatestInspectionsFromMainObjects(bool isNode)
        {
            var toReturn = new List<Guid>();
            var lastId = Guid.Empty;

            if (isNode) {
                var singleInspectionByObject = _wcProject.UserDatabase.Entity.NODINSP
                    .Where(ins => ins.INS_Deleted == null && _mainObjectIds.Contains(ins.INS_Node_FK))
                    .OrderBy(ins => ins.INS_Node_FK)
                    .ThenByDescending(ins => ins.INS_StartDate)
                    .ThenByDescending(ins => ins.INS_StartTime)
                    .ThenByDescending(ins => ins.INS_SortOrder)
                    .Select(ins => new { ObjId = ins.INS_Node_FK, InsId = ins.INS_PK });

                foreach (var item in singleInspectionByObject){
                    if (lastId != item.ObjId) {
                        toReturn.Add(item.InsId);
                        lastId = item.ObjId;
                    }
                }
            } else {
                var singleInspectionByObject = _wcProject.UserDatabase.Entity.SECINSP
                    .Where(ins => ins.INS_Deleted == null && _mainObjectIds.Contains( ins.INS_Section_FK))
                    .OrderBy(ins => ins.INS_Section_FK)
                    .ThenByDescending(ins => ins.INS_StartDate)
                    .ThenByDescending(ins => ins.INS_StartTime)
                    .ThenByDescending(ins => ins.INS_SortOrder)
                    .Select(ins => new { ObjId = ins.INS_Section_FK, InsId = ins.INS_PK });

                foreach (var item in singleInspectionByObject){
                    if (lastId != item.ObjId) {
                        toReturn.Add(item.InsId);
                        lastId = item.ObjId;
                    }
                }
            }

            return toReturn;
        }
        /// <summary>
        /// The optional condition narrows the query before ToList, so it stays part of the database
        /// query. Only the filtered rows are loaded and then converted in memory.
        /// </summary>
        public List<WOMMethods.JobPosObservationData> GetSecObsFromInspection(List<Guid> inspectionIds, Func<IQueryable<SECOBS>, IQueryable<SECOBS>> condition)
        {

            IQueryable<SECOBS> obsQuery = _wcProject.UserDatabase.Entity.SECOBS.Where(x => x.OBS_Deleted == null && inspectionIds.Contains(x.OBS_Inspection_FK));
            if (condition != null) {
                obsQuery = condition(obsQuery);
            }
            return obsQuery.ToList().Select(obs => WOMMethods.ToJobPosObservationData(obs)).ToList();
        }
        /// <summary>
        /// Node counterpart of GetSecObsFromInspection: same filter on deleted rows and inspection
        /// ids, same optional condition, applied to NODOBS.
        /// </summary>
        public List<WOMMethods.JobPosObservationData> GetNodObsFromInspection(List<Guid> inspectionIds, Func<IQueryable<NODOBS>, IQueryable<NODOBS>> condition)
        {

            IQueryable<NODOBS> obsQuery = _wcProject.UserDatabase.Entity.NODOBS.Where(x => x.OBS_Deleted == null && inspectionIds.Contains(x.OBS_Inspection_FK));
            if (condition != null) {
                obsQuery = condition(obsQuery);
            }
            return obsQuery.ToList().Select(obs => WOMMethods.ToJobPosObservationData(obs)).ToList();
        }
        /// <summary>
        /// Pairs the methods chosen in the damage tables with the observations they cover. It
        /// expects SingleMethodId to be filled already, as AssignAltMethods does; rows left at
        /// DBNull are ignored, so an unassigned data set gives an empty dictionary. Each key is a
        /// new list from GetSingleMethods, so keys compare by reference and Add never meets a
        /// duplicate key.
        /// </summary>
        public Dictionary<List<WOMMethods.SingleMethodDTO>, List<WOMMethods.JobPosObservationData>> GetMethodObservations(DataSet damageDS)
        {
            var toReturn = new Dictionary<List<WOMMethods.SingleMethodDTO>, List<WOMMethods.JobPosObservationData>>();

            foreach (DataTable dt in damageDS.Tables) {
                var name = dt.TableName;
                // SectionGeneral rows carry section-wide methods with no codes or grades to match
                // observations by, so they take no part here.
                if (name == "SectionGeneral") {
                    continue;
                }

                var singleInspectionIds = GetLatestInspectionsFromMainObjects(_scope == "NOD");

                // alternative method rules of different inspections but same single method group should be merge
                var rulesGroup = dt.AsEnumerable().Where(t => t["SingleMethodId"] != DBNull.Value).GroupBy(t => t.Field<Guid>("SingleMethodId"));

                List<WOMMethods.JobPosObservationData> obsDatas = null;

                // Damages rows hold the observation code itself, so the group's OpCodes are
                // matched directly against the observations' codes.
                if (name == "Damages") {
                    foreach (var item in rulesGroup) {
                        var codes = item.Select(t => t.Field<string>("OpCode")).ToList();
                        obsDatas = _scope == "NOD" ? GetNodObsFromInspection(singleInspectionIds, query => query.Where(nodObs => codes.Contains(nodObs.OBS_OpCode))) : GetSecObsFromInspection(singleInspectionIds, query => query.Where(secObs => codes.Contains(secObs.OBS_OpCode)));
                        toReturn.Add(GetSingleMethods(item.Key), obsDatas);
                    }
                } else if (name == "DamageGroups") {
                    // A DamageGroups row stands for a base code, so its codes are found by
                    // collecting every Damages row with the same BaseCodeId and taking their
                    // OpCodes. This step needs the Damages table filled in the same data set.
                    foreach (var item in rulesGroup) {
                        var basecodes = item.Select(t => t.Field<Guid>("BaseCodeId")).ToArray();
                        var codes = damageDS.Tables["Damages"].AsEnumerable().Where(t => basecodes.Contains(t.Field<Guid>("BaseCodeId"))).Select(t => t.Field<string>("OpCode")).ToList();
                        obsDatas = _scope == "NOD" ? GetNodObsFromInspection(singleInspectionIds, query => query.Where(nodObs => codes.Contains(nodObs.OBS_OpCode))) : GetSecObsFromInspection(singleInspectionIds, query => query.Where(secObs => codes.Contains(secObs.OBS_OpCode)));
                        toReturn.Add(GetSingleMethods(item.Key), obsDatas);
                    }
                } else if (name == "ByStructuralGrades") {
                    // Grade rows store the grade as text in OpCode, so it is turned back into a
                    // decimal and compared with the structural grade; observations without a
                    // structural grade never match.
                    foreach (var item in rulesGroup) {
                        var grades = item.Select(t => Convert.ToDecimal(t.Field<string>("OpCode"))).ToList();
                        obsDatas = _scope == "NOD" ? GetNodObsFromInspection(singleInspectionIds, query => query.Where(nodObs => nodObs.OBS_GradeS != null && grades.Contains((decimal)nodObs.OBS_GradeS))) : GetSecObsFromInspection(singleInspectionIds, query => query.Where(secObs => secObs.OBS_GradeS != null && grades.Contains((decimal)secObs.OBS_GradeS)));
                        toReturn.Add(GetSingleMethods(item.Key), obsDatas);
                    }
                } else if (name == "ByServiceGrades") {
                    // Same as the structural case, but matched against the service grade
                    // OBS_GradeO.
                    foreach (var item in rulesGroup) {
                        var grades = item.Select(t => Convert.ToDecimal(t.Field<string>("OpCode"))).ToList();
                        obsDatas = _scope == "NOD" ? GetNodObsFromInspection(singleInspectionIds, query => query.Where(nodObs => (nodObs.OBS_GradeO != null && grades.Contains((decimal)nodObs.OBS_GradeO)))) : GetSecObsFromInspection(singleInspectionIds, query => query.Where(secObs => (secObs.OBS_GradeO != null && grades.Contains((decimal)secObs.OBS_GradeO))));
                        toReturn.Add(GetSingleMethods(item.Key), obsDatas);
                    }
                }
            }

            return toReturn;
        }


        /// <summary>
        /// The grid's damage tables from the observations of the selected objects' latest
        /// inspections: Damages (one row per code), DamageGroups (one row per base code, the root of
        /// the code in the observation catalog), ByStructuralGrades and ByServiceGrades (one row per
        /// grade) and SectionGeneral (the section-wide methods, one free row to start). A row is
        /// already planned when one of its observations has a position in the given job variant.
        /// </summary>
        public DataSet BuildDamageDataSet(Guid currentJobVarPK)
        {
            // All five tables share one schema, so the grid and the later method steps can treat
            // them alike. SingleMethodId and the five SecondaryMethodId columns start empty and
            // are filled later.
            var damageDS = new DataSet();
            foreach (var name in new[] { "DamageGroups", "Damages", "ByStructuralGrades", "ByServiceGrades", "SectionGeneral" }) {
                var table = damageDS.Tables.Add(name);
                table.Columns.Add("OpCode", typeof(string));
                table.Columns.Add("Text", typeof(string));
                table.Columns.Add("AmountObs", typeof(int));
                table.Columns.Add("SingleMethodId", typeof(Guid));
                table.Columns.Add("BaseCodeId", typeof(Guid));
                table.Columns.Add("CharExtId", typeof(Guid));
                for (int i = 1; i <= 5; i++) {
                    table.Columns.Add("SecondaryMethodId" + i, typeof(Guid));
                }
                table.Columns.Add("IsAlreadyPlanned", typeof(bool));
            }

            // Only the latest inspection of each selected object counts, and only its non-deleted
            // observations are loaded, with just the fields the tables need.
            var inspectionIds = GetLatestInspectionsFromMainObjects(_scope == "NOD");
            var observations = _scope == "NOD"
                ? _wcProject.UserDatabase.Entity.NODOBS.Where(o => o.OBS_Deleted == null && inspectionIds.Contains(o.OBS_Inspection_FK))
                    .Select(o => new { o.OBS_PK, o.OBS_OpCode, o.OBS_Observation, o.OBS_Code_REF, o.OBS_GradeS, o.OBS_GradeO }).ToList()
                : _wcProject.UserDatabase.Entity.SECOBS.Where(o => o.OBS_Deleted == null && inspectionIds.Contains(o.OBS_Inspection_FK))
                    .Select(o => new { o.OBS_PK, o.OBS_OpCode, o.OBS_Observation, o.OBS_Code_REF, o.OBS_GradeS, o.OBS_GradeO }).ToList();
            // Collects the observations that already have a non-deleted position in this job
            // variant; a row counts as planned when any of its observations is in this set.
            var planned = new HashSet<Guid>(_wcProject.UserDatabase.Entity.JOBPOS
                .Where(p => p.POS_Deleted == null && p.POS_JobVariant_FK == currentJobVarPK && p.POS_Defect_REF != null)
                .Select(p => p.POS_Defect_REF.Value).ToList());
            // Merges the op codes of all loaded catalogs into one lookup by key. When a key occurs
            // in several catalogs, the first entry wins.
            var codes = CatalogHelper.LoadedCatalogs.Values.SelectMany(h => h.OpCodes).GroupBy(c => c.Key).ToDictionary(g => g.Key, g => g.First());

            // Walks up the parent chain while the parent is also a known code and returns the
            // topmost code found. For example, if C has parent B and B has parent A with no
            // parent, C gives A. A code not in the lookup is returned unchanged.
            Guid BaseCodeOf(Guid codeId)
            {
                var key = codeId;
                while (codes.TryGetValue(key, out var code) && code.ParentKey.HasValue && codes.ContainsKey(code.ParentKey.Value)) {
                    key = code.ParentKey.Value;
                }
                return key;
            }

            // The observation ids may be enumerated twice, once to count them and once to check
            // for a planned position. Null base or characteristic ids are stored as DBNull.
            void AddRow(string table, string opCode, string text, Guid? baseCode, Guid? charExt, IEnumerable<Guid> obsIds)
            {
                var row = damageDS.Tables[table].NewRow();
                row["OpCode"] = opCode;
                row["Text"] = text;
                row["AmountObs"] = obsIds.Count();
                row["BaseCodeId"] = (object)baseCode ?? DBNull.Value;
                row["CharExtId"] = (object)charExt ?? DBNull.Value;
                row["IsAlreadyPlanned"] = obsIds.Any(planned.Contains);
                damageDS.Tables[table].Rows.Add(row);
            }

            // One Damages row per distinct non-empty op code, sorted by code. The characteristic
            // reference is the first non-null one among its observations, and the text is the
            // first non-empty observation text.
            foreach (var code in observations.Where(o => !string.IsNullOrEmpty(o.OBS_OpCode)).GroupBy(o => o.OBS_OpCode).OrderBy(g => g.Key)) {
                var charExt = code.Select(o => o.OBS_Code_REF).FirstOrDefault(r => r != null);
                AddRow("Damages", code.Key, code.Select(o => o.OBS_Observation).FirstOrDefault(t => !string.IsNullOrEmpty(t)), charExt.HasValue ? BaseCodeOf(charExt.Value) : (Guid?)null, charExt, code.Select(o => o.OBS_PK));
            }
            // Runs after the Damages rows exist, because it groups them by base code. Damages
            // without a base code get no group row. Code and text come from the catalog entry when
            // found, otherwise from the first Damages row of the group. The count covers every
            // observation whose code belongs to the group.
            foreach (var group in damageDS.Tables["Damages"].AsEnumerable().Where(r => r["BaseCodeId"] != DBNull.Value).GroupBy(r => r.Field<Guid>("BaseCodeId"))) {
                var groupCodes = group.Select(r => r.Field<string>("OpCode")).ToList();
                var baseCode = codes.TryGetValue(group.Key, out var found) ? found : null;
                AddRow("DamageGroups", baseCode?.Code ?? groupCodes.First(), baseCode?.Text ?? group.First().Field<string>("Text"), group.Key, null,
                    observations.Where(o => groupCodes.Contains(o.OBS_OpCode)).Select(o => o.OBS_PK));
            }
            // One row per distinct structural grade, in ascending order; the grade is written with
            // the invariant culture, so the decimal separator is always a point.
            foreach (var grade in observations.Where(o => o.OBS_GradeS != null).GroupBy(o => o.OBS_GradeS.Value).OrderBy(g => g.Key)) {
                AddRow("ByStructuralGrades", grade.Key.ToString(System.Globalization.CultureInfo.InvariantCulture), null, null, null, grade.Select(o => o.OBS_PK));
            }
            // Same as above for the service grade.
            foreach (var grade in observations.Where(o => o.OBS_GradeO != null).GroupBy(o => o.OBS_GradeO.Value).OrderBy(g => g.Key)) {
                AddRow("ByServiceGrades", grade.Key.ToString(System.Globalization.CultureInfo.InvariantCulture), null, null, null, grade.Select(o => o.OBS_PK));
            }
            // SectionGeneral starts with one row whose columns are all empty except
            // IsAlreadyPlanned.
            var free = damageDS.Tables["SectionGeneral"].NewRow();
            free["IsAlreadyPlanned"] = false;
            damageDS.Tables["SectionGeneral"].Rows.Add(free);
            return damageDS;
        }

        /// <summary>
        /// Builds the method choices for the grid. Each leaf group that has methods adds a row of
        /// its own, marked IsSequence true, with the group's key in SM_PK. Each single method is
        /// added once, marked false, the first time it appears in any group. For example, if M1 is
        /// in groups G1 and G2, it is listed once, after G1.
        /// </summary>
        public DataTable BuildMethodsTable()
        {
            var isAdded = new List<Guid>();
            var methodTable = new DataTable();
            methodTable.Columns.Add("SM_PK", typeof(Guid));
            methodTable.Columns.Add("Text", typeof(string));
            methodTable.Columns.Add("IsSequence", typeof(bool));

            foreach (var item in _methodGroups) {
                // Only groups without child groups that contain methods get a row of their own;
                // other groups only pass on their methods.
                if (item.Children.Count == 0 && item.Methods.Count > 0) {
                    var addRow = methodTable.NewRow();
                    addRow.SetField("SM_PK", item.Row.Field<Guid>("MG_PK"));
                    addRow.SetField("Text", item.Row.Field<string>("MG_Key"));
                    addRow.SetField("IsSequence", true);
                    methodTable.Rows.Add(addRow);
                }

                foreach (var method in item.Methods) {
                    var methodPk = method.Field<Guid>("SM_PK");
                    if (!isAdded.Contains(methodPk)) {
                        isAdded.Add(methodPk);
                        var addRow = methodTable.NewRow();
                        addRow.SetField("SM_PK", methodPk);
                        addRow.SetField("Text", method.Field<string>("SM_Key"));
                        addRow.SetField("IsSequence", false);
                        methodTable.Rows.Add(addRow);
                    }
                }
            }
            return methodTable;
        }
        /// <summary>
        /// Fills SingleMethodId from the catalog's SMDGX rules of the given type, after clearing
        /// all old assignments. A rule points at a single method or, failing that, at a method
        /// group, and GetSingleMethods later expands such a group id. A rule sets matching Damages
        /// rows by characteristic id and matching DamageGroups rows by base code. When several
        /// rules hit the same row, the last one processed wins.
        /// </summary>
        public void AssignAltMethods(DataSet damageDS, string type)
        {
            // Clearing first keeps methods from an earlier type from remaining on rows that the
            // new type has no rule for.
            foreach (DataRow damageGroupRow in damageDS.Tables["DamageGroups"].Rows) {
                damageGroupRow["SingleMethodId"] = DBNull.Value;
            }
            foreach (DataRow damageRow in damageDS.Tables["Damages"].Rows) {
                damageRow["SingleMethodId"] = DBNull.Value;
            }
            foreach (var item in from t in _catalogDS.Tables["SMDGX"].AsEnumerable() where t.Field<string>("SDX_Type") == type select t) {
                var singleMethodId = Guid.Empty;
                if (item["SDX_SingleMethod_FK"] != DBNull.Value) {
                    singleMethodId = item.Field<Guid>("SDX_SingleMethod_FK");
                } else if (item["SDX_MethodGroup_FK"] != DBNull.Value) {
                    singleMethodId = item.Field<Guid>("SDX_MethodGroup_FK");
                }

                // A rule with neither a single method nor a method group is skipped.
                if (singleMethodId != Guid.Empty) {
                    if (item["SDX_CharExt_REF"] != DBNull.Value) {
                        foreach (DataRow damageRow in damageDS.Tables["Damages"].Select("CharExtId = '" + item.Field<Guid>("SDX_CharExt_REF").ToString() + "'")) {
                            damageRow.SetField("SingleMethodId", singleMethodId);
                        }
                    }
                    if (item["SDX_BaseCode_REF"] != DBNull.Value) {
                        foreach (DataRow damageGroupRow in damageDS.Tables["DamageGroups"].Select("BaseCodeId = '" + item.Field<Guid>("SDX_BaseCode_REF").ToString() + "'")) {
                            damageGroupRow.SetField("SingleMethodId", singleMethodId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Non-deleted jobs ordered by sort order, leaving out jobs of type "TVI".
        /// </summary>
        public List<JOB> LoadJobs()
        {
            return _wcProject.UserDatabase.Entity.JOB
              .Where(t => t.JOB_Deleted == null && t.JOB_Type != "TVI").OrderBy(t => t.JOB_SortOrder).ToList();
        }
        /// <summary>
        /// Non-deleted variants of the given job, ordered by sort order.
        /// </summary>
        public List<JOBVAR> LoadJobVariants(Guid jobPk)
        {
            return _wcProject.UserDatabase.Entity.JOBVAR
              .Where(t => t.JV_Deleted == null && t.JV_Job_FK == jobPk).OrderBy(t => t.JV_SortOrder).ToList();
        }
        /// <summary>
        /// Summarizes the given job positions for an overview. Positions are grouped by a label
        /// made of position, item number in parentheses and first text, with a count and the ids of
        /// each group. Reading happens through the current project's database, not the project
        /// passed to the constructor.
        /// </summary>
        public List<OverviewItem> GetOverviewItems(List<Guid> jobPosPks)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                // Only four fields are read from the database. Sorting by item number happens in
                // memory before grouping, so groups appear in order of their lowest item number.
                return context.JOBPOS
                    .Where(t => jobPosPks.Contains(t.POS_PK))
                    .Select(t => new
                    {
                        t.POS_PK,
                        t.POS_ItemNo,
                        t.POS_Position,
                        t.POS_Text1,
                    })
                    .ToArray()
                    .OrderBy(t => t.POS_ItemNo)
                    .GroupBy(t => t.POS_Position + " (" + t.POS_ItemNo + ") " + t.POS_Text1)
                    .Select(t => new OverviewItem()
                    {
                        Method = t.Key,
                        Amount = t.Count(),
                        Positions = t.Select(x => x.POS_PK).ToList()
                    }).ToList();
            });
        }
    }
}
