/*
 * Lists the media that a section observation (SECOBS), node observation (NODOBS) or job position
 * (JOBPOS) carries, offers the lateral or entry link items a user may remove, and applies the
 * chosen deletions to one shared WCUSEREntities context. The choices built by
 * GetAvailableMediaTypes and the Get...RefItems methods feed PerformDelete. PerformDelete resolves
 * each media type code to a media row through GetObservationMedia, clears the observation's flag
 * when no row exists, handles link removal, and can delete the observation itself. Changes stay in
 * the context until SaveChanges runs.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Contains the pure, DB-centric logic behind DeleteMedia in ValvaRia.
    /// Handles media deletion and connected object deletion for observations.
    /// </summary>
    internal class DeleteMediaService
    {
        /// <summary>
        /// Single context shared by every method here, so all marks and reference changes build up
        /// in it until SaveChanges.
        /// </summary>
        private readonly WCUSEREntities _dbContext;

        public DeleteMediaService(WCUSEREntities dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Builds the list of available media types for a SECOBS, NODOBS or JOBPOS object.
        /// Returns empty list for unknown types.
        /// </summary>
        public List<MediaTypeField> GetAvailableMediaTypes(
            EntityObject observation,
            Func<string, string> getColumnCaption)
        {
            var mediaTypes = new List<MediaTypeField>();

            // Types other than these three yield an empty list; each branch adds one entry per set
            // media flag, in a fixed order.
            if (observation is SECOBS sectionObs)
            {
                AddSectionObservationMediaTypes(sectionObs, mediaTypes, getColumnCaption);
            }
            else if (observation is NODOBS nodeObs)
            {
                AddNodeObservationMediaTypes(nodeObs, mediaTypes, getColumnCaption);
            }
            else if (observation is JOBPOS jobPos)
            {
                AddJobPositionMediaTypes(jobPos, mediaTypes, getColumnCaption);
            }

            return mediaTypes;
        }

        /// <summary>
        /// Returns the deletable string items for a SECOBS observation involving lateral connections.
        /// Returns empty list if not applicable.
        /// </summary>
        public List<string> GetLateralRefItems(
            SECOBS obs,
            HashSet<Guid> observationPks,
            Func<string, string> getColumnCaption,
            string linkOnlyAnnotation)
        {
            var stringItems = new List<string>();

            // Both null and Guid.Empty mean no lateral link and give an empty list. Example: with
            // caption "Lateral" and annotation "(link only)" the list holds "Lateral (link only)"
            // and, if no other observation shares the lateral, also "Lateral";
            // HandleConnectedObjectDeletion tells these apart by exact match versus prefix.
            if (obs.OBS_LateralSection_REF.HasValue && obs.OBS_LateralSection_REF != Guid.Empty)
            {
                var caption = getColumnCaption("OBS_LateralSection_REF.OBJ_Key");
                stringItems.Add($"{caption} {linkOnlyAnnotation}");

                // The bare caption is offered only when no undeleted observation outside
                // observationPks points to the same lateral; obs itself is counted unless its own
                // key is in observationPks.
                if (CountOtherObservationsWithSameLateralREF(_dbContext, obs, observationPks) == 0)
                {
                    stringItems.Add(caption);
                }
            }

            return stringItems;
        }

        /// <summary>
        /// Returns the deletable string items for a NODOBS observation with an Entry REF.
        /// Returns empty list if not applicable.
        /// </summary>
        public List<string> GetEntryRefItems(
            NODOBS obs,
            HashSet<Guid> observationPks,
            Func<string, string> getColumnCaption,
            string linkOnlyAnnotation)
        {
            var stringItems = new List<string>();

            // Same pattern as GetLateralRefItems, keyed on the node entry reference.
            if (obs.OBS_Entry_REF.HasValue && obs.OBS_Entry_REF != Guid.Empty)
            {
                var caption = getColumnCaption("OBS_Entry_REF.NOE_Key");
                stringItems.Add($"{caption} {linkOnlyAnnotation}");

                if (CountOtherObservationsWithSameEntryRef(_dbContext, obs, observationPks) == 0)
                {
                    stringItems.Add(caption);
                }
            }

            return stringItems;
        }

        /// <summary>
        /// Retrieves observation entities from the database by their IDs.
        /// </summary>
        public List<EntityObject> LoadObservations(List<Guid> observationIds, bool isPipe)
        {
            List<EntityObject> results;

            if (isPipe)
            {
                // The first ToList runs the filtered query in the database, where Contains becomes
                // a key list; the cast to EntityObject then happens in memory. Ids that are
                // unknown or already have OBS_Deleted set are dropped without notice, and the
                // query sets no order.
                results = _dbContext.SECOBS
                    .Where(obs => obs.OBS_Deleted == null && observationIds.Contains(obs.OBS_PK))
                    .ToList()
                    .Select(obs => (EntityObject)obs)
                    .ToList();
            }
            else
            {
                results = _dbContext.NODOBS
                    .Where(obs => obs.OBS_Deleted == null && observationIds.Contains(obs.OBS_PK))
                    .ToList()
                    .Select(obs => (EntityObject)obs)
                    .ToList();
            }

            return results;
        }

        /// <summary>
        /// Executes the deletion of media items and optionally the whole observation
        /// and its connected objects.
        /// </summary>
        public void PerformDelete(
            EntityObject observation,
            IEnumerable<MediaTypeField> checkedMediaItems,
            IEnumerable<string> checkedStringItems,
            bool deleteWholeObservation,
            string refObjectColumnName,
            List<EntityObject> allObservations)
        {
            // Lazy sequence of checked type codes with empty codes removed, so GetObservationMedia
            // never receives the empty code it rejects; a null checkedMediaItems means no media.
            // Because it is lazy, it is evaluated again at its second use below.
            var checkedMMTypes = (checkedMediaItems ?? Enumerable.Empty<MediaTypeField>())
                .Select(x => x.MMType)
                .Where(x => x != string.Empty)
                ?? Enumerable.Empty<string>();

            foreach (var mmType in checkedMMTypes)
            {
                // A type with a media row has that row passed to MarkDeleted; a type listed only
                // because of the observation's flag, with no row found, has its flag cleared
                // instead.
                var observationMedia = GetObservationMedia(observation, mmType);

                if (observationMedia != null)
                {
                    _dbContext.MarkDeleted(observationMedia);
                }
                else
                {
                    ClearObservationMediaFlag(observation, mmType);
                }
            }

            // Runs only for observations implementing IObservation, and before the observation
            // itself is deleted; checkedStringItems must not be null here because it is enumerated
            // directly.
            if (observation is IObservation iObs)
            {
                HandleConnectedObjectDeletion(iObs, checkedStringItems, refObjectColumnName, allObservations);
            }

            if (deleteWholeObservation)
            {
                // After marking, the media rows are looked up again through the lazy sequence and
                // given the observation's OBS_Deleted value by SynchronizeDeletedTime.
                _dbContext.MarkDeleted(observation);

                var markedMediaItems = checkedMMTypes
                    .Select(mmType => GetObservationMedia(observation, mmType))
                    .Where(x => x != null);

                SynchronizeDeletedTime(observation, markedMediaItems);
            }
        }

        /// <summary>
        /// Saves changes to the database context.
        /// </summary>
        public void SaveChanges()
        {
            _dbContext.SaveAndSendMessages();
        }

        /// <summary>
        /// Counts undeleted section observations that point to the same lateral section as secobs,
        /// skipping keys in ignoredObservationPks; zero means no other observation still uses that
        /// link.
        /// </summary>
        internal static int CountOtherObservationsWithSameLateralREF(
            WCUSEREntities dbContext,
            SECOBS secobs,
            HashSet<Guid> ignoredObservationPks)
        {
            return dbContext.SECOBS.Count(
                obs => obs.OBS_Deleted == null &&
                       obs.OBS_LateralSection_REF == secobs.OBS_LateralSection_REF &&
                       !ignoredObservationPks.Contains(obs.OBS_PK));
        }

        /// <summary>
        /// Node counterpart of the count above, matching on the entry reference.
        /// </summary>
        internal static int CountOtherObservationsWithSameEntryRef(
            WCUSEREntities dbContext,
            NODOBS nodObs,
            HashSet<Guid> ignoredObservationPks)
        {
            return dbContext.NODOBS.Count(
                obs => obs.OBS_Deleted == null &&
                       obs.OBS_Entry_REF == nodObs.OBS_Entry_REF &&
                       !ignoredObservationPks.Contains(obs.OBS_PK));
        }

        /// <summary>
        /// Reads the checked strings against refObjectColumnName: an exact match asks both to drop
        /// the reference and delete the connected object, while a string that only starts with it,
        /// such as the link-only item, asks just to drop the reference. Example: with "Lateral"
        /// checked both flags are set; with only "Lateral (link only)" just deleteRefObject is set.
        /// </summary>
        private void HandleConnectedObjectDeletion(
            IObservation obs,
            IEnumerable<string> checkedStringItems,
            string refObjectColumnName,
            List<EntityObject> allObservations)
        {
            var deleteConnectedObject = false;
            var deleteRefObject = false;

            foreach (var item in checkedStringItems)
            {
                if (item == refObjectColumnName)
                {
                    deleteRefObject = true;
                    deleteConnectedObject = true;
                }
                else if (item.StartsWith(refObjectColumnName))
                {
                    deleteRefObject = true;
                }
            }

            // Nothing checked that concerns the reference leaves the observation untouched.
            if (!deleteConnectedObject && !deleteRefObject)
                return;

            if (obs is SECOBS secobs)
            {
                // The section is fetched before the reference is nulled below, since both this
                // lookup and the count read OBS_LateralSection_REF.
                var section = _dbContext.SECTION.FirstOrDefault(x => x.OBJ_PK == secobs.OBS_LateralSection_REF);

                if (deleteRefObject)
                {
                    if (section != null)
                    {
                        var allSecObs = allObservations.OfType<SECOBS>();
                        var selectedIds = new HashSet<Guid>(allSecObs.Select(t => t.OBS_PK));

                        // Every SECOBS in allObservations is excluded, so the section's
                        // OBJ_Section_REF is cleared only when no undeleted observation outside
                        // the current batch still points to it.
                        if (CountOtherObservationsWithSameLateralREF(_dbContext, secobs, selectedIds) == 0)
                        {
                            section.OBJ_Section_REF = null;
                        }
                    }

                    // All three links on the observation are cleared together, even when only the
                    // lateral was chosen.
                    secobs.OBS_LateralSection_REF = null;
                    secobs.OBS_ConnectedNode_REF = null;
                    secobs.OBS_Entry_REF = null;
                }

                // section was read before the references were cleared, so it can still be deleted
                // here.
                if (deleteConnectedObject && section != null)
                {
                    section.MarkDeleted(_dbContext);
                }
            }

            if (obs is NODOBS nodobs)
            {
                // Fetched before OBS_Entry_REF is nulled, which would otherwise make this lookup
                // miss.
                var entry = _dbContext.NODENTRY.FirstOrDefault(x => x.NOE_PK == nodobs.OBS_Entry_REF);

                if (deleteRefObject)
                {
                    nodobs.OBS_Entry_REF = null;
                }

                if (deleteConnectedObject && entry != null)
                {
                    entry.MarkDeleted(_dbContext);
                }
            }
        }

        /// <summary>
        /// Copies the observation's OBS_Deleted value onto the given media rows via
        /// UpdateDeletedTime, so it must run after the observation went through MarkDeleted. If the
        /// value is null, or the observation is neither SECOBS nor NODOBS, nothing changes, so
        /// JOBPOS media are not touched here.
        /// </summary>
        private void SynchronizeDeletedTime(
            EntityObject observation,
            IEnumerable<EntityObject> delMedia)
        {
            DateTime? observationDeleted = null;

            if (observation is SECOBS secObs)
            {
                observationDeleted = secObs.OBS_Deleted;
            }
            else if (observation is NODOBS nodObs)
            {
                observationDeleted = nodObs.OBS_Deleted;
            }

            if (!observationDeleted.HasValue)
                return;

            foreach (var item in delMedia)
            {
                item.UpdateDeletedTime(observationDeleted);
            }
        }

        /// <summary>
        /// Used when no media row exists for a checked type; observations of any other type are
        /// ignored.
        /// </summary>
        private void ClearObservationMediaFlag(EntityObject observation, string mmType)
        {
            if (observation is SECOBS secObs)
            {
                secObs.ClearMediaFlag(mmType);
            }
            else if (observation is NODOBS nodObs)
            {
                nodObs.ClearMediaFlag(mmType);
            }
            else if (observation is JOBPOS jobPos)
            {
                jobPos.ClearMediaFlag(mmType);
            }
        }

        /// <summary>
        /// Returns the first undeleted media row of the given type for the observation from the
        /// matching media table, or null when none exists or the observation type is none of the
        /// three. An empty type code throws ArgumentException.
        /// </summary>
        private EntityObject GetObservationMedia(EntityObject observation, string mmType)
        {
            if (mmType == string.Empty)
            {
                throw new ArgumentException("Argument is empty.");
            }

            EntityObject result = null;

            if (observation is SECOBS secobs)
            {
                result = _dbContext.SECOBSMM.FirstOrDefault(
                    item => item.OMM_Observation_FK == secobs.OBS_PK &&
                            item.OMM_Deleted == null &&
                            item.OMM_Type == mmType);
            }
            else if (observation is NODOBS nodobs)
            {
                // A node observation flagged CleverScan is looked up under CSC although the choice
                // list shows it as SCA. Example: V_OBS_CleverScan true and mmType SCA searches CSC
                // rows.
                if (mmType == "SCA" && nodobs.V_OBS_CleverScan)
                    mmType = "CSC";

                result = _dbContext.NODOBSMM.FirstOrDefault(
                    item => item.OMM_Observation_FK == nodobs.OBS_PK &&
                            item.OMM_Deleted == null &&
                            item.OMM_Type == mmType);
            }
            else if (observation is JOBPOS jobPos)
            {
                result = _dbContext.JOBPOSMM.FirstOrDefault(
                    item => item.OMM_JobPos_FK == jobPos.POS_PK &&
                            item.OMM_Deleted == null &&
                            item.OMM_Type == mmType);
            }

            return result;
        }

        /// <summary>
        /// Pairs each set flag with a type code and its caption; clip captions get a numeric
        /// suffix. The order of these lines is the order the choices appear in.
        /// </summary>
        private void AddSectionObservationMediaTypes(SECOBS obs, List<MediaTypeField> mediaTypes, Func<string, string> getColumnCaption)
        {
            if (obs.V_OBS_Picture1) mediaTypes.Add(new MediaTypeField("PI1", getColumnCaption("V_OBS_Picture1")));
            if (obs.V_OBS_Picture2) mediaTypes.Add(new MediaTypeField("PI2", getColumnCaption("V_OBS_Picture2")));
            if (obs.V_OBS_Picture3) mediaTypes.Add(new MediaTypeField("PI3", getColumnCaption("V_OBS_Picture3")));
            if (obs.V_OBS_Picture4) mediaTypes.Add(new MediaTypeField("PI4", getColumnCaption("V_OBS_Picture4")));
            if (obs.V_OBS_Picture5) mediaTypes.Add(new MediaTypeField("PI5", getColumnCaption("V_OBS_Picture5")));
            if (obs.V_OBS_Picture6) mediaTypes.Add(new MediaTypeField("PI6", getColumnCaption("V_OBS_Picture6")));
            if (obs.V_OBS_Clip) mediaTypes.Add(new MediaTypeField("CLI", getColumnCaption("V_OBS_Clip") + " 1"));
            if (obs.V_OBS_Scan) mediaTypes.Add(new MediaTypeField("SCA", getColumnCaption("V_OBS_Scan")));
            if (obs.V_OBS_LaserScan) mediaTypes.Add(new MediaTypeField("LSC", getColumnCaption("V_OBS_LaserScan")));
            if (obs.V_OBS_ElectroScan) mediaTypes.Add(new MediaTypeField("ESC", getColumnCaption("V_OBS_ElectroScan")));
            if (obs.V_OBS_SonarScan) mediaTypes.Add(new MediaTypeField("SON", getColumnCaption("V_OBS_SonarScan")));
        }

        private void AddNodeObservationMediaTypes(NODOBS obs, List<MediaTypeField> mediaTypes, Func<string, string> getColumnCaption)
        {
            if (obs.V_OBS_Picture1) mediaTypes.Add(new MediaTypeField("PI1", getColumnCaption("V_OBS_Picture1")));
            if (obs.V_OBS_Picture2) mediaTypes.Add(new MediaTypeField("PI2", getColumnCaption("V_OBS_Picture2")));
            if (obs.V_OBS_Picture3) mediaTypes.Add(new MediaTypeField("PI3", getColumnCaption("V_OBS_Picture3")));
            if (obs.V_OBS_Picture4) mediaTypes.Add(new MediaTypeField("PI4", getColumnCaption("V_OBS_Picture4")));
            if (obs.V_OBS_Picture5) mediaTypes.Add(new MediaTypeField("PI5", getColumnCaption("V_OBS_Picture5")));
            if (obs.V_OBS_Picture6) mediaTypes.Add(new MediaTypeField("PI6", getColumnCaption("V_OBS_Picture6")));
            if (obs.V_OBS_Clip) mediaTypes.Add(new MediaTypeField("CLI", getColumnCaption("V_OBS_Clip") + " 1"));

            // One SCA entry covers both scan flags; GetObservationMedia maps it to CSC for
            // CleverScan observations.
            if (obs.V_OBS_Scan || obs.V_OBS_CleverScan) 
                mediaTypes.Add(new MediaTypeField("SCA", getColumnCaption("V_OBS_Scan")));

            if (obs.V_OBS_LaserScan) mediaTypes.Add(new MediaTypeField("LSC", getColumnCaption("V_OBS_LaserScan")));
            if (obs.V_OBS_ElectroScan) mediaTypes.Add(new MediaTypeField("ESC", getColumnCaption("V_OBS_ElectroScan")));
            if (obs.V_OBS_SonarScan) mediaTypes.Add(new MediaTypeField("SON", getColumnCaption("V_OBS_SonarScan")));
        }

        /// <summary>
        /// Job positions have three clip codes and no scan types; clip captions are suffixed 1 to
        /// 3.
        /// </summary>
        private void AddJobPositionMediaTypes(JOBPOS pos, List<MediaTypeField> mediaTypes, Func<string, string> getColumnCaption)
        {
            if (pos.V_POS_Picture1) mediaTypes.Add(new MediaTypeField("PI1", getColumnCaption("V_POS_Picture1")));
            if (pos.V_POS_Picture2) mediaTypes.Add(new MediaTypeField("PI2", getColumnCaption("V_POS_Picture2")));
            if (pos.V_POS_Picture3) mediaTypes.Add(new MediaTypeField("PI3", getColumnCaption("V_POS_Picture3")));
            if (pos.V_POS_Picture4) mediaTypes.Add(new MediaTypeField("PI4", getColumnCaption("V_POS_Picture4")));
            if (pos.V_POS_Picture5) mediaTypes.Add(new MediaTypeField("PI5", getColumnCaption("V_POS_Picture5")));
            if (pos.V_POS_Picture6) mediaTypes.Add(new MediaTypeField("PI6", getColumnCaption("V_POS_Picture6")));
            if (pos.V_POS_Clip) mediaTypes.Add(new MediaTypeField("CLI", getColumnCaption("V_POS_Clip") + " 1"));
            if (pos.V_POS_Clip2) mediaTypes.Add(new MediaTypeField("CL2", getColumnCaption("V_POS_Clip2") + " 2"));
            if (pos.V_POS_Clip3) mediaTypes.Add(new MediaTypeField("CL3", getColumnCaption("V_POS_Clip3") + " 3"));
        }
    }
}
