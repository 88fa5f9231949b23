/*
 * Static helpers for a documents panel on nodes and sections. They build media folders and file
 * names under the current project's path, map a document tab to its backing table name, and
 * collect the primary keys whose documents are listed. Inspection keys from GetInspectionPks can
 * feed GetObservationPks. The resulting keys and the table name from GetDocuTabBackingTable go to
 * GetAssociatedDocuments. Other members write photo flags, media flags and sort orders back
 * through the current project's user database.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using System;
using System.IO;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    internal class PanelForDocumentsService
    {
        /// <summary>
        /// Picks the folder from the prefix of mmType: "PI" gives Picture and "CLI" gives Video,
        /// with Nod for a NODE and Sec for anything else, including null. Any other prefix goes to
        /// Misc\Docu. For example, "PI2" with a NODE gives ProjectPath\Picture\Nod. A null mmType
        /// throws in StartsWith.
        /// </summary>
        public static string GetMediaProjectPath(IMainSewerObject baseObject, string mmType)
        {
            if (mmType.StartsWith("PI"))
            {
                if (baseObject is NODE)
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Picture\Nod");
                }
                else
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Picture\Sec");
                }
            }
            if (mmType.StartsWith("CLI"))
            {
                if (baseObject is NODE)
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Video\Nod");
                }
                else
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Video\Sec");
                }
            }
            return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Misc\Docu");
        }

        /// <summary>
        /// Joins OBJ_Key and OBJ_PK, with the key's hyphens turned into underscores, and adds a
        /// leading dot to the extension if it is missing. For example, key "K1" with "jpg" and no
        /// timestamp gives "K1_&lt;pk&gt;.jpg". The timestamp is local time to the second, so two
        /// calls in the same second give the same name.
        /// </summary>
        public static string GetNewMediaFileName(IMainSewerObject baseObject, string extension, bool addTimestamp)
        {
            string numberPart = baseObject.OBJ_PK.ToString().Replace("-", "_");
            string namePart = baseObject.OBJ_Key;
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }
            if (addTimestamp)
            {
                return namePart + "_" + numberPart + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + extension;
            }
            else
            {
                return namePart + "_" + numberPart + extension;
            }
        }

        /// <summary>
        /// Main, Inspection and Observation have separate node and section tables. Job, Project and
        /// JobPosition use one table either way. Any other tab value throws.
        /// </summary>
        public static string GetDocuTabBackingTable(DocumentTab docuTab, bool isPanelForSection)
        {
            switch (docuTab)
            {
                case DocumentTab.Main:
                    if (!isPanelForSection)
                        return "NODE";
                    else
                        return "SECTION";
                case DocumentTab.Inspection:
                    if (!isPanelForSection)
                        return "NODINSP";
                    else
                        return "SECINSP";
                case DocumentTab.Observation:
                    if (!isPanelForSection)
                        return "NODOBS";
                    else
                        return "SECOBS";
                case DocumentTab.Job:
                    return "JOB";
                case DocumentTab.Project:
                    return "PROJECT";
                case DocumentTab.JobPosition:
                    return "JOBPOS";
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// A null object counts as a node panel.
        /// </summary>
        public static bool IsPanelForSection(IMainSewerObject currentMainObject)
        {
            if (currentMainObject == null)
                return false;

            return currentMainObject.Type == ObjectType.Section;
        }

        public static IReadOnlyList<DOCU> GetAssociatedDocuments(string tableName, Guid objectId)
        {
            return GetAssociatedDocuments(tableName, new List<Guid> { objectId });
        }

        /// <summary>
        /// Keeps documents of the given table whose record reference is in objectIds and that are
        /// not soft-deleted. DistinctBy leaves one record per absolute file path. The result is
        /// ordered by DOC_SortOrder and built into an array inside ExecuteFunc.
        /// </summary>
        public static IReadOnlyList<DOCU> GetAssociatedDocuments(string tableName, IEnumerable<Guid> objectIds)
        {
            Guid tablePk = DataDescriptor.Instance.GetTableId(tableName);
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.DOCU
                    .Where(t => t.DOC_TableDir_REF == tablePk && t.DOC_Record_REF != null && objectIds.Contains(t.DOC_Record_REF.Value) && t.DOC_Deleted == null)
                    .DistinctBy(t => t.GetAbsoluteDocumentPath(WCProject.CurrentProject.Directory))
                    .OrderBy(t => t.DOC_SortOrder).ToArray());
        }

        /// <summary>
        /// Without showAllDocuments, only the current inspection key is returned, and a null key
        /// throws. Otherwise the result is every non-deleted inspection of the given objects. Any
        /// type other than Node is queried as a section.
        /// </summary>
        public static IEnumerable<Guid> GetInspectionPks(bool showAllDocuments, IEnumerable<Guid> objectPks, ObjectType objectType, Guid? currentInspectionPk)
        {
            if (!showAllDocuments)
                return [currentInspectionPk.Value];

            var objectPksList = objectPks.ToList();
            if (objectType == ObjectType.Node)
            {
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODINSP
                    .Where(insp => objectPksList.Contains(insp.INS_Node_FK) && insp.INS_Deleted == null)
                    .Select(insp => insp.INS_PK)
                    .ToList());
            }

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECINSP
                .Where(insp => objectPksList.Contains(insp.INS_Section_FK) && insp.INS_Deleted == null)
                .Select(insp => insp.INS_PK)
                .ToList());
        }

        /// <summary>
        /// Works like GetInspectionPks one level down. It either returns the current observation
        /// only or returns every non-deleted observation of the given inspections. A null current
        /// key throws when showAllDocuments is false.
        /// </summary>
        public static IEnumerable<Guid> GetObservationPks(bool showAllDocuments, IEnumerable<Guid> inspectionPks, ObjectType objectType, Guid? currentObservationPk)
        {
            if (!showAllDocuments)
                return [currentObservationPk.Value];

            var inspectionPksList = inspectionPks.ToList();
            if (objectType == ObjectType.Node)
            {
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                    context.NODOBS.Where(obs => inspectionPksList.Contains(obs.OBS_Inspection_FK) && obs.OBS_Deleted == null)
                        .Select(obs => obs.OBS_PK).ToList());
            }

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.SECOBS.Where(obs => inspectionPksList.Contains(obs.OBS_Inspection_FK) && obs.OBS_Deleted == null)
                    .Select(obs => obs.OBS_PK).ToList());
        }

        /// <summary>
        /// Job positions are matched through their nullable object reference, so rows without one
        /// are skipped. A null current key throws when showAllDocuments is false.
        /// </summary>
        public static IEnumerable<Guid> GetJobPosPks(bool showAllDocuments, IEnumerable<Guid> objectPks, Guid? currentJobPosPk)
        {
            if (!showAllDocuments)
                return [currentJobPosPk.Value];

            var objectPksList = objectPks.ToList();
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.JOBPOS.Where(jobPos => jobPos.POS_Object_REF != null && objectPksList.Contains(jobPos.POS_Object_REF.Value) && jobPos.POS_Deleted == null)
                    .Select(jobPos => jobPos.POS_PK).ToList());
        }

        /// <summary>
        /// Moves media into photo slot PI&lt;number&gt; by swapping types: the media that held that
        /// slot takes the promoted media's old type. For example, promoting a "PI3" item to number
        /// 1 turns the old PI1 into PI3. Only numbers 1 and 2 set a picture flag.
        /// </summary>
        public static void SetAsPhoto(IObservation observation, IObservationMedia media, int number)
        {
            string piNumber = "PI" + number.ToString();
            string oldType = media.OMM_Type;
            // The observation is attached so that Commit saves the edits. It is detached
            // afterwards only if this call attached it.
            bool wasAttached = WCProject.CurrentProject.AttachToMainContext(observation as EntityObject);
            if (piNumber == "PI1")
            {
                observation.V_OBS_Picture1 = true;
            }
            else if (piNumber == "PI2")
            {
                observation.V_OBS_Picture2 = true;
            }
            IObservationMedia currentPhoto = observation.AssociatedMedia.FirstOrDefault(t => t.OMM_Type == piNumber && !t.OMM_Deleted.HasValue);
            if (currentPhoto != null)
            {
                // This must run before newPhoto is set. If the media already holds the slot, it is
                // found here first and given back its own type, so nothing changes.
                currentPhoto.OMM_Type = oldType;
            }
            IObservationMedia newPhoto = observation.AssociatedMedia.FirstOrDefault(t => t.OMM_PK == media.OMM_PK && !t.OMM_Deleted.HasValue);
            if (newPhoto != null)
            {
                newPhoto.OMM_Type = piNumber;
            }
            WCProject.CurrentProject.UserDatabase.Commit();

            if (wasAttached)
                WCProject.CurrentProject.DetachFromMainContext(observation as EntityObject);
        }

        /// <summary>
        /// A document without a table reference is never a job position document.
        /// </summary>
        public static bool IsJobPositionDocument(DOCU docu)
        {
            Guid? t = docu.DOC_TableDir_REF;
            Guid jobPosTablePk = DataDescriptor.Instance.GetTableId("JOBPOS");
            if (!t.HasValue)
                return false;

            return t.GetValueOrDefault() == jobPosTablePk;
        }

        /// <summary>
        /// Returns a key only when args[0] is a true bool and the first filter condition is
        /// JOB.JOB_KEY, compared case-insensitively. Empty args return null before args[1] is read.
        /// A non-filter args[1] makes the cast throw.
        /// </summary>
        public static Guid? GetFilteredJobId(object[] args)
        {
            UserDatabase userDb = WCProject.CurrentProject?.UserDatabase;
            if (userDb == null)
                return null;

            var showAllDocuments = args.FirstOrDefault() as bool?;
            if (showAllDocuments == false || showAllDocuments == null)
                return null;

            var filterDef = (VXFilterQueryDefinition)args[1];
            var filterOption = filterDef.Conditions.FirstOrDefault();
            if (filterOption == null)
                return null;

            if (!filterOption.TableName.EqualsCaseLess("JOB")
                || !filterOption.Column.EqualsCaseLess("JOB_KEY"))
                return null;

            // Returns the key of the first job whose key equals the filter value, or null if none
            // matches.
            return userDb.Entity.JOB.FirstOrDefault(x => x.JOB_Key == filterOption.Value)?.JOB_PK;
        }

        /// <summary>
        /// Clears the flag both on the caller's currentJobPos and on the row loaded in this
        /// context, so the shown object matches what is saved. If no row is found, currentJobPos is
        /// not changed either. "DOC_PIC" clears Picture1 and "DOC_CLI" clears Clip. Any other type
        /// still saves.
        /// </summary>
        public static void ClearJobPosMediaFlag(Guid jobPosId, JOBPOS currentJobPos, string mediaType)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var jobPos = context.JOBPOS.FirstOrDefault(jp => jp.POS_PK == jobPosId);
                if (jobPos == null) { return; }
                if (mediaType == "DOC_PIC")
                {
                    currentJobPos.V_POS_Picture1 = false;
                    jobPos.V_POS_Picture1 = false;
                }
                else if (mediaType == "DOC_CLI")
                {
                    currentJobPos.V_POS_Clip = false;
                    jobPos.V_POS_Clip = false;
                }
                context.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// Swaps the two sort orders and saves both in one Commit. For example, source 2 and target
        /// 5 become source 5 and target 2.
        /// </summary>
        public static void SwapDocumentSortOrder(DOCU source, DOCU target)
        {
            var oldSortOrder = target.DOC_SortOrder;
            target.DOC_SortOrder = source.DOC_SortOrder;
            source.DOC_SortOrder = oldSortOrder;
            WCProject.CurrentProject.UserDatabase.Update(target);
            WCProject.CurrentProject.UserDatabase.Update(source);
            WCProject.CurrentProject.UserDatabase.Commit();
        }
    }
}
