using TORLATIX.ValvaRia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System.Data;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Service for WorkOrderPlanning business logic, extracted from God Class pattern.
    /// Handles catalog operations, work procedure resolution, position creation, and section/node data.
    /// </summary>
    internal static class PanelForWorkOrderPlanningService
    {
        /// <summary>
        /// Finds a method row in the catalog by its position string.
        /// </summary>
        /// <param name="catalogDS">The catalog dataset.</param>
        /// <param name="pos">The position string to search for.</param>
        /// <returns>The method DataRow, or null if not found.</returns>
        public static DataRow FindMethodByPosition(DataSet catalogDS, string pos)
        {
            if (catalogDS == null) return null;
            // Returns the first match when several methods share a position; a null position
            // matches a row whose SM_Position is null.
            return catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().FirstOrDefault(t => t.Field<string>("SM_Position") == pos);
        }

        /// <summary>
        /// Finds a method row in the catalog by its primary key.
        /// </summary>
        /// <param name="catalogDS">The catalog dataset.</param>
        /// <param name="pk">The primary key Guid to search for.</param>
        /// <returns>The method DataRow, or null if not found.</returns>
        public static DataRow FindMethodByPK(DataSet catalogDS, Guid pk)
        {
            if (catalogDS == null) return null;
            return catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().FirstOrDefault(t => t.Field<Guid>("SM_PK") == pk);
        }

        /// <summary>
        /// Resolves work procedure keys and work group keys from the database.
        /// Updates the catalog dataset with resolved Guid values.
        /// </summary>
        /// <param name="catalogDS">The catalog dataset to update.</param>
        public static void ResolveWorkProcs(DataSet catalogDS)
        {
            // resolve workprocs first (Dictionaries for fast lookup)
            var workproc = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKPROC.Where(t => t.WP_Deleted == null).ToDictionary(t => t.WP_Key, t => t.WP_PK);
            // Only links whose work procedure is among the non-deleted ones above are kept, so a
            // group is never taken from a link to a deleted procedure.
            var wgwpxLookup = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WGWPX.Where(t => t.WWX_Deleted == null && t.WWX_WorkProc_REF != null && workproc.Values.Contains((Guid)t.WWX_WorkProc_REF)).ToList();

            foreach (DataRow row in catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => t["SM_WorkProc"] != DBNull.Value).ToList())
            {
                if (workproc.ContainsKey(row.Field<string>("SM_WorkProc")))
                {
                    string wpKey = row.Field<string>("SM_WorkProc");
                    // SM_WorkProc changes from key to Guid text here; the group lookup below
                    // parses this new value, so the order of these two steps matters. A second run
                    // on the same dataset finds no key match and leaves the row unchanged.
                    row.SetField<string>("SM_WorkProc", workproc[wpKey].ToString());
                    // look for the workgroup
                    var wgwp = wgwpxLookup.Where(t => t.WWX_WorkProc_REF == System.Guid.Parse(row.Field<string>("SM_WorkProc"))).FirstOrDefault();
                    // Without a matching link SM_WorkGroup keeps its catalog value; with several
                    // links the first one found wins.
                    if (wgwp != null)
                    {
                        row.SetField<string>("SM_WorkGroup", wgwp.WWX_WorkGroup_REF.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Saves the catalog reference into the job entity.
        /// </summary>
        /// <param name="job">The current job entity.</param>
        /// <param name="jobvar">The current job variant entity.</param>
        /// <param name="catalogFileName">The catalog file name.</param>
        public static void SaveCatalogReference(JOB job, JOBVAR jobvar, string catalogFileName)
        {
            if (job == null || jobvar == null || string.IsNullOrEmpty(catalogFileName)) return;
            // Stored as "<catalog name without extension>/<job variant PK>", cut to 255
            // characters.
            job.JOB_DefRehabCatalog = CoreLib.ToString(
                Path.GetFileNameWithoutExtension(catalogFileName)
                + "/"
                + jobvar.JV_PK.ToString()
                , 255);
            
            WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
        }

        /// <summary>
        /// Saves the rehab catalog dataset to file with backup.
        /// </summary>
        /// <param name="catalogDS">The catalog dataset to save.</param>
        /// <param name="catalogFilePath">The file path to save to.</param>
        public static void SaveRehabCatalogFile(DataSet catalogDS, string catalogFilePath)
        {
            // write the corresponding catalog file			
            if (File.Exists(catalogFilePath))
            {
                // Only one backup is kept: the previous backup is replaced with the current file
                // before the new content is written.
                if (File.Exists(catalogFilePath + ".bak"))
                {
                    File.Delete(catalogFilePath + ".bak");
                }
                File.Copy(catalogFilePath, catalogFilePath + ".bak");
                File.Delete(catalogFilePath);
            }
            // If no file existed before, no backup is made and the file is simply created.
            catalogDS.WriteXml(catalogFilePath);
        }

        /// <summary>
        /// Checks and updates the job positions with additional item groups from the rehab catalog.
        /// </summary>
        /// <param name="catalogDS">The rehab catalog dataset.</param>
        /// <param name="currentJob">The current job.</param>
        /// <param name="currentJobVariant">The current job variant.</param>
        public static void CheckAndUpdateWithRehabCatalogAdditionalItems(DataSet catalogDS, JOB currentJob, JOBVAR currentJobVariant)
        {
            // check whether the current job contains positions with item group and sort order
            if (!WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Any(t => t.POS_Type == "T02" && t.POS_Job_FK == currentJob.JOB_PK))
            {
                // Catalog item groups are added only to jobs that already have at least one
                // item-group position; this also keeps the Max calls below from running on an
                // empty list.
                return;
            }

            var jobWithItems = WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Where(t => t.POS_Type == "T02" && t.POS_Job_FK == currentJob.JOB_PK).ToList();

            // get all method groups from the catalog
            foreach (DataRow methodGroupRow in catalogDS.Tables["METHODGROUP"].Rows)
            {
                // if its level is 2 and the item group is not in the job up to now
                if (methodGroupRow.Field<int?>("MG_Level") == 2 || methodGroupRow.Field<int?>("MG_Level") == -98)
                {
                    string itemNo = methodGroupRow.Field<string>("MG_Position");
                    if (!jobWithItems.Any(t => t.POS_ItemNo == itemNo))
                    {
                        JOBPOS newRow;
                        // if yes -> create a new item group position
                        newRow = WCProject.CurrentProject.ObjectCreator.New<JOBPOS>(true);
                        newRow.POS_Job_FK = currentJob.JOB_PK;  // job reference
                        newRow.POS_JobVariant_FK = currentJobVariant.JV_PK; // job variant reference
                        newRow.POS_Type = "T02";    // type item group
                        newRow.POS_Level = 2;   // level
                        // Next free position is one above the highest numeric POS_Position among
                        // item groups, zero-padded to five digits; e.g. highest "00012" gives
                        // "00013", and with no numbered entries it gives "00001". int.Parse throws
                        // if any existing position is not an integer.
                        newRow.POS_Position = (jobWithItems.Where(t => !string.IsNullOrEmpty(t.POS_Position)).Select(t => int.Parse(t.POS_Position)).DefaultIfEmpty(0).Max() + 1).ToString("00000");   //calculate next free position
                        newRow.POS_ItemNo = itemNo;    // item no.
                        newRow.POS_Text1 = methodGroupRow.Field<string>("MG_Key");
                        newRow.POS_Text2 = methodGroupRow.Field<string>("MG_Text1");
                        // Sort order continues from the largest sort order in the list, which
                        // includes positions added earlier in this loop, so several new groups get
                        // ascending values.
                        newRow.POS_SortOrder = jobWithItems.Max(t => t.POS_SortOrder) + 1;
                        // Adding the new row to the local list makes later catalog groups with the
                        // same item number count as present, so duplicates within the catalog
                        // create only one position.
                        jobWithItems.Add(newRow);
                        WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.AddObject(newRow);
                    }
                }
            }
            // Ordered by sort order with null treated as 0; the counters below continue from the
            // highest existing values so new method positions follow the existing ones.
            var jobWithItemsFirstLevel = WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Where(t => t.POS_Type == "T09" && t.POS_Job_FK == currentJob.JOB_PK).OrderBy(t => t.POS_SortOrder ?? 0).ToList();

            // locals for job number and positions
            int localJobNo = jobWithItemsFirstLevel.Max(t => t.POS_Number) ?? 0;
            // With no existing method positions both counters start at 0, so the first new method
            // gets number 1 and sort order 1.
            int localNewPosition = jobWithItemsFirstLevel.Max(t => t.POS_SortOrder) ?? 0;

            // get all methods from the catalog
            foreach (DataRow methodRow in catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().OrderBy(t => t.Field<int?>("SM_SortOrder")))
            {
                // if the method is not in the job up to now
                string itemNo = methodRow.Field<string>("SM_Position");
                if (!jobWithItemsFirstLevel.Any(t => t.POS_ItemNo == itemNo))
                {
                    JOBPOS newRow;
                    // if yes -> create a new method position
                    newRow = WCProject.CurrentProject.ObjectCreator.New<JOBPOS>(true);
                    newRow.POS_Job_FK = currentJob.JOB_PK;  // job reference
                    newRow.POS_JobVariant_FK = currentJobVariant.JV_PK; // job variant reference
                    newRow.POS_Type = "T09";    // type method
                    newRow.POS_Level = 3;   // level
                    // Same next-free-position rule as for item groups, but counted only over
                    // method positions; e.g. highest "00040" gives "00041".
                    newRow.POS_Position = (jobWithItemsFirstLevel.Where(t => !string.IsNullOrEmpty(t.POS_Position)).Select(t => int.Parse(t.POS_Position)).DefaultIfEmpty(0).Max() + 1).ToString("00000");   //calculate next free position
                    newRow.POS_ItemNo = itemNo;    // item no.
                    newRow.POS_Text1 = methodRow.Field<string>("SM_Key");
                    newRow.POS_Text2 = methodRow.Field<string>("SM_Text2");
                    newRow.POS_Number = ++localJobNo;
                    newRow.POS_SortOrder = ++localNewPosition;
                    newRow.POS_Quantity1 = methodRow.Field<decimal?>("SM_Quantity1");
                    newRow.POS_Unit = methodRow.Field<string>("SM_Unit");
                    newRow.POS_Price1 = methodRow.Field<decimal?>("SM_Price1");
                    // Keeps later catalog methods with the same position from being added twice in
                    // this run.
                    jobWithItemsFirstLevel.Add(newRow);
                    WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.AddObject(newRow);
                }
            }
            // One save for all item-group and method positions added above; nothing is written
            // when the job has no item-group position, because of the early return.
            WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
        }

        /// <summary>
        /// Creates a single method job position from a method DataRow.
        /// </summary>
        /// <param name="rowMethod">The method DataRow.</param>
        /// <param name="currentJob">The current job.</param>
        /// <param name="jobVariantPK">The job variant primary key.</param>
        /// <param name="objectLength">The section length.</param>
        /// <param name="inspection">The inspection primary key.</param>
        /// <param name="objectType">The object type string.</param>
        /// <param name="objectPk">The object (section/node) primary key.</param>
        /// <param name="wcProject">The ValvaRia project instance.</param>
        /// <param name="distance">Starting position.</param>
        /// <param name="length">Length of section.</param>
        /// <param name="type">The WOM method type.</param>
        /// <param name="isFromMassplanning">Whether this is from mass planning.</param>
        /// <returns>The created JOBPOS entity.</returns>
        public static JOBPOS CreateJobPosFromSingleMethod(DataRow rowMethod, JOB currentJob, Guid jobVariantPK, decimal? objectLength, Guid inspection, string objectType, Guid objectPk, WCProject wcProject, decimal distance = -1, decimal length = -1, WOMMethods.WOMMethodType type = WOMMethods.WOMMethodType.SectionPosition, bool isFromMassplanning = false)
        {
            var dto = WOMMethods.ToSingleMethod(rowMethod);
            // A length passed in above zero is kept; otherwise PL and WL methods take the whole
            // object length. A null object length leaves the length as passed.
            if (objectLength.HasValue && length <= 0)
            {
                if (dto.SM_LengthType == "PL" || dto.SM_LengthType == "WL")
                {
                    length = objectLength.Value;
                }
            }
            var jobpos = WOMMethods.CreateJobPos(currentJob, jobVariantPK, dto, distance, length, type, isFromMassplanning);
            // General job positions are not tied to an inspection or object, so these references
            // stay unset for them.
            if (type != WOMMethods.WOMMethodType.JobGeneral)
            {
                jobpos.POS_Inspection_REF = inspection;
                jobpos.POS_ObjectType = objectType;
                jobpos.POS_Object_REF = objectPk;
                jobpos.POS_ObjectLength = objectLength;
            }
            jobpos.POS_TimeStamp = System.DateTime.Now;
            // The position is only added to the context here; saving is left to the caller.
            wcProject.UserDatabase.Entity.JOBPOS.AddObject(jobpos);
            return jobpos;
        }

        /// <summary>
        /// Creates job positions for sequence positions (additionally needed single methods).
        /// </summary>
        /// <param name="sequence">The sequence method rows.</param>
        /// <param name="primarySmPk">The primary single method primary key.</param>
        /// <param name="currentJob">The current job.</param>
        /// <param name="jobVariantPK">The job variant primary key.</param>
        /// <param name="objectLength">The section length.</param>
        /// <param name="objectPk">The object primary key.</param>
        /// <param name="objectType">The object type string.</param>
        /// <param name="inspection">The inspection primary key.</param>
        /// <param name="wcProject">The ValvaRia project instance.</param>
        /// <param name="distance">Starting position.</param>
        /// <param name="length">Length.</param>
        /// <param name="type">The WOM method type.</param>
        /// <returns>The last created JOBPOS, or null if no sequence positions were created.</returns>
        public static JOBPOS CreateSequencePositions(List<DataRow> sequence, Guid primarySmPk, JOB currentJob, Guid jobVariantPK, decimal? objectLength, Guid objectPk, string objectType, Guid inspection, WCProject wcProject, decimal distance, decimal length, WOMMethods.WOMMethodType type)
        {
            JOBPOS jobPosFromSingle = null;
            foreach (var seqRow in sequence)
            {
                // The primary method is skipped because the caller creates its position itself;
                // only the additional sequence methods are handled here.
                if (seqRow.Field<Guid>("SM_PK") == primarySmPk)
                {
                    continue;
                }

                // WL methods cover the whole object and are created only when no non-deleted
                // position with the same method already exists for this object and inspection, so
                // they are never doubled.
                if (seqRow.Field<string>("SM_LengthType") == "WL")
                {
                    var seqSmPk = seqRow.Field<Guid>("SM_PK");
                    // This query checks the database and may miss positions added in this run but
                    // not yet saved.
                    if (wcProject.UserDatabase.Entity.JOBPOS.Where(item => item.POS_Object_REF == objectPk && item.POS_Inspection_REF == inspection && item.POS_SingleMethod_REF == seqSmPk && item.POS_Deleted == null).FirstOrDefault() == null)
                    {
                        jobPosFromSingle = CreateJobPosFromSingleMethod(seqRow, currentJob, jobVariantPK, objectLength, inspection, objectType, objectPk, wcProject, -1, -1, type, false);
                    }
                }
                else
                {
                    // With a default length above zero the method is always placed as a section
                    // position with the given distance and length, whatever type was passed.
                    if (seqRow.Field<decimal?>("SM_DefaultLength") != null && seqRow.Field<decimal?>("SM_DefaultLength") > 0)
                    {
                        jobPosFromSingle = CreateJobPosFromSingleMethod(seqRow, currentJob, jobVariantPK, objectLength, inspection, objectType, objectPk, wcProject, distance, length, WOMMethods.WOMMethodType.SectionPosition, false);
                    }
                    else
                    {
                        // Without a default length the length is passed as -1, so a PL method gets
                        // the object length and other methods are left to CreateJobPos.
                        jobPosFromSingle = CreateJobPosFromSingleMethod(seqRow, currentJob, jobVariantPK, objectLength, inspection, objectType, objectPk, wcProject, distance, -1, type, false);
                    }
                }
            }
            // Only the last position created is returned; earlier ones are still in the context.
            // Null if every row was skipped.
            return jobPosFromSingle;
        }

        /// <summary>
        /// Resolves section object type and length from a section inspection.
        /// </summary>
        /// <param name="insp">The section inspection.</param>
        /// <param name="objectType">The resolved object type.</param>
        /// <param name="objectLength">The resolved object length.</param>
        public static void ResolveSection(SECINSP insp, out string objectType, out decimal? objectLength)
        {
            // get the section via navigation property or direct query
            var section = insp.SECTION ?? WCProject.CurrentProject.UserDatabase.Entity.SECTION.Where(t => t.OBJ_PK == insp.INS_Section_FK).FirstOrDefault();
            // Throws if neither the navigation property nor the query finds a section.
            objectType = section.OBJ_Type;
            objectLength = section.OBJ_Length;
        }

        /// <summary>
        /// Resolves node object type and depth from a node inspection.
        /// </summary>
        /// <param name="insp">The node inspection.</param>
        /// <param name="objectType">The resolved object type.</param>
        /// <param name="objectDepth">The resolved object depth.</param>
        public static void ResolveNode(NODINSP insp, out string objectType, out decimal? objectDepth)
        {
            // get the node via navigation property or direct query
            var node = insp.NODE ?? WCProject.CurrentProject.UserDatabase.Entity.NODE.Where(t => t.OBJ_PK == insp.INS_Node_FK).FirstOrDefault();
            // Throws if neither the navigation property nor the query finds a node; the depth to
            // invert is returned in place of a length.
            objectType = node.OBJ_Type;
            objectDepth = node.OBJ_DepthToInvert;
        }
    }
}
