/*
 * Routes application messages about new, changed, batch-received and coordinate-changed sewer
 * objects to handlers that rewrite the stored activity type of nodes and sections. Derived
 * standards use the abstract hooks to decide which objects are eligible and which activity type
 * field edits and batches receive. The virtual handlers here either do nothing or apply those
 * hooks. Batches are grouped by id, and each group is loaded, updated and saved in its own
 * database action, while single objects are looked up by key as a section first and then as a
 * node.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.Core;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Types;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{
    public abstract class StandardFeaturesBase
    {
        protected UserDatabase _context;
        protected const int BatchSize = 500;

        protected abstract bool ShouldUpdateActivityType(IMainSewerObject obj);
        protected abstract bool ShouldSkipFieldChangeUpdate(IMainSewerObject obj);
        protected abstract ActivityType GetFieldUpdateActivityType();
        protected abstract ActivityType GetBatchUpdateActivityType();

        protected StandardFeaturesBase(UserDatabase context)
        {
            _context = context;
        }

        /// <summary>
        /// Messages other than these four are ignored.
        /// </summary>
        public void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            switch (message)
            {
                case Messages.NewBusinessObject:
                    HandleBusinessObjectNew(args);
                    break;
                case Messages.BusinessObjectChanged:
                    HandleBusinessObjectChanged(args);
                    break;
                case Messages.BusinessObjectsBatchReceived:
                    HandleBusinessObjectsBatchReceived(args);
                    break;
                case Messages.NodeCoordinatesChanged:
                    HandleCoordinatesChanged(args);
                    break;
            }
        }

        protected virtual void HandleCoordinatesChanged(object[] args)
        {
        }

        protected virtual void HandleBusinessObjectNew(object[] args)
        {
        }

        public virtual int? GetUpdatedActivityTypeForCoordinateChange(IMainSewerObject mainSewerObject)
        {
            return null;
        }

        public virtual void OnSaveTemplateSpecificUpdate(UI.ProjectView.Node.NodeRowModel mainObjectRowModel)
        {
        }
        
        public virtual void OnMergeModifiedFields(IMainSewerObject mainSewerObject,
            Dictionary<string, object> fieldsModified)
        {
        }

        protected virtual void HandleBusinessObjectChanged(object[] args)
        {
            if (args == null || args.Length == 0)
                return;
            
            var mainSewerObject = args[0] as IMainSewerObject;

            if (mainSewerObject == null)
                return;
            
            UpdateActivityTypeForFieldChange(mainSewerObject);
        }

        protected virtual void HandleBusinessObjectsBatchReceived(object[] args)
        {
            // The object list is expected at args[2], so fewer than three arguments means there is
            // no work.
            if(args == null || args.Length <= 2)
                return;

            // Items that are not main sewer objects, or that fail ShouldUpdateActivityType, are
            // dropped. The query is deferred, so the filter runs once for each of the two OfType
            // passes below, and both passes finish before any update.
            var receivedObjects = (args[2] as IEnumerable)?
                .OfType<IMainSewerObject>()
                .Where(ShouldUpdateActivityType);

            if (receivedObjects == null)
                return;
            
            // Only NODE and SECTION instances are kept, and each id set removes duplicates; other
            // main sewer object types are not updated.
            var nodeIds = receivedObjects.OfType<NODE>().Select(node => node.OBJ_PK).ToHashSet();
            var sectionIds = receivedObjects.OfType<SECTION>().Select(section => section.OBJ_PK).ToHashSet();

            BatchUpdateNodes(nodeIds, GetBatchUpdateActivityType());
            BatchUpdateSections(sectionIds, GetBatchUpdateActivityType());
        }

        protected void BatchUpdateNodes(HashSet<Guid> nodeIds, ActivityType activityType)
        {
            // Each group produced by Batch with BatchSize is loaded in one query and saved once,
            // after all its objects are updated.
            foreach (var batch in nodeIds.Batch(BatchSize))
            {
                _context.ExecuteAction(c =>
                {
                    foreach (var node in c.NODE.Where(x => batch.Contains(x.OBJ_PK)).ToList())
                    {
                        UpdateActivityType(node, activityType);
                    }

                    c.SaveChanges(false);
                });
            }
        }
        
        /// <summary>
        /// Same flow as BatchUpdateNodes, applied to section rows.
        /// </summary>
        protected void BatchUpdateSections(HashSet<Guid> sectionIds, ActivityType activityType)
        {
            foreach (var batch in sectionIds.Batch(BatchSize))
            {
                _context.ExecuteAction(c =>
                {
                    foreach (var section in c.SECTION.Where(x => batch.Contains(x.OBJ_PK)).ToList())
                    {
                        UpdateActivityType(section, activityType);
                    }

                    c.SaveChanges(false);
                });
            }
        }
        
        /// <summary>
        /// The passed object receives the given activity. The stored row found by key receives the
        /// type from GetFieldUpdateActivityType and is saved in a separate database action, and
        /// nothing is written if no row matches.
        /// </summary>
        protected virtual void UpdateActivityType(IMainSewerObject mainObject, ActivityType activity)
        {
            mainObject.OBJ_ActivityType = (int)activity;
            
            _context.ExecuteAction(c =>
            {
                var objectInContext = GetMainSewerObject(c, mainObject.OBJ_PK);
                if (objectInContext != null)
                {
                    objectInContext.OBJ_ActivityType = (int)GetFieldUpdateActivityType();
                    c.SaveChanges(false);
                }
            });
        }

        protected virtual void UpdateActivityTypeForFieldChange(IMainSewerObject mainSewerObject)
        {
            // Derived rules may exclude objects whose current state must not be overwritten by an
            // edit.
            if (ShouldSkipFieldChangeUpdate(mainSewerObject))
                return;

            UpdateActivityType(mainSewerObject, GetFieldUpdateActivityType());
        }

        /// <summary>
        /// Sections are searched first; null means the key matched neither a section nor a node.
        /// </summary>
        protected IMainSewerObject GetMainSewerObject(WCUSEREntities context, Guid objectPk)
        {
            return (IMainSewerObject)context.SECTION.FirstOrDefault(x => x.OBJ_PK == objectPk)
                   ?? context.NODE.FirstOrDefault(x => x.OBJ_PK == objectPk);
        }
    }
}
