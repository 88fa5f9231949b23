/*
 * Adjusts the stored activity type of sewer nodes and sections for this standard when the base
 * class reports new objects, field edits, imported batches or coordinate changes, and when merged
 * edits change a shape. A coordinate-change message only records the object's key in a set. The
 * next field-change update for that object consumes the key and moves the object to
 * CoordinateUpdate instead of the ordinary field-update type, so the coordinate message must
 * arrive before the change message. Objects marked as geometry creations or coordinate updates are
 * left alone, and CoordinationOrMissingData is overwritten only for objects whose coordinates were
 * flagged.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Types;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{
    public class IsybauFeatures : StandardFeaturesBase
    {
        /// <summary>
        /// Keys flagged by a coordinate message. Only UpdateActivityTypeForFieldChange removes
        /// them, so the batch checks still see a key until that runs.
        /// </summary>
        private HashSet<Guid> _coordinateChangedObjects = new HashSet<Guid>();

        public IsybauFeatures(UserDatabase context) : base(context) { }

        /// <summary>
        /// Only Recorded and CoordinationOrMissingData objects may move to CoordinateUpdate; any
        /// other state keeps its value.
        /// </summary>
        private static bool CanUpdateActivityTypeForCoordinates(IMainSewerObject mainSewerObject)
        {
            return mainSewerObject.OBJ_ActivityType == (int)ActivityType.Recorded ||
                   mainSewerObject.OBJ_ActivityType == (int)ActivityType.CoordinationOrMissingData;
        }

        public override int? GetUpdatedActivityTypeForCoordinateChange(IMainSewerObject mainSewerObject)
        {
            if (mainSewerObject == null || !CanUpdateActivityTypeForCoordinates(mainSewerObject))
                return null;

            // The stored row, looked up by key, is changed and saved rather than the passed
            // object. CoordinateUpdate is returned even when no row is found, so callers such as
            // OnMergeModifiedFields copy it onto their own object.
            _context.ExecuteAction(c =>
            {
                var objectInContext = GetMainSewerObject(c, mainSewerObject.OBJ_PK);
                if (objectInContext != null)
                {
                    objectInContext.OBJ_ActivityType = (int)ActivityType.CoordinateUpdate;
                    c.SaveChanges(false);
                }
            });
            return (int?)ActivityType.CoordinateUpdate;
        }

        protected override void HandleBusinessObjectNew(object[] args)
        {
            if (args == null || args.Length == 0)
                return;

            if (args[0] is not IMainSewerObject newObject)
                return;

            _context.ExecuteAction(c =>
            {
                var objectInContext = GetMainSewerObject(c, newObject.OBJ_PK);
                if (objectInContext != null)
                {
                    objectInContext.OBJ_ActivityType = (int)ActivityType.GeometryCreation;
                    c.SaveChanges(false);
                }
            });
        }

        protected override void UpdateActivityTypeForFieldChange(IMainSewerObject mainSewerObject)
        {
            if (mainSewerObject == null)
                return;

            // A flagged object takes the coordinate path once and is then unflagged, so a later
            // plain edit falls back to the base rules.
            if (_coordinateChangedObjects.Contains(mainSewerObject.OBJ_PK))
            {
                GetUpdatedActivityTypeForCoordinateChange(mainSewerObject);
                _coordinateChangedObjects.Remove(mainSewerObject.OBJ_PK);
            }
            else
            {
                base.UpdateActivityTypeForFieldChange(mainSewerObject);
            }
        }

        protected override void HandleCoordinatesChanged(object[] args)
        {
            if (args == null || args.Length == 0)
                return;

            if (args[0] is IMainSewerObject mainObject)
            {
                _coordinateChangedObjects.Add(mainObject.OBJ_PK);
            }
        }

        protected override void UpdateActivityType(IMainSewerObject mainObject, ActivityType activity)
        {
            // In the batch path the object comes from the batch context, so the batch's
            // SaveChanges stores this value. Returning here skips the base method's separate
            // database write.
            if (_coordinateChangedObjects.Contains(mainObject.OBJ_PK) && CanUpdateActivityTypeForCoordinates(mainObject))
            {
                mainObject.OBJ_ActivityType = (int)ActivityType.CoordinateUpdate;
                return;
            }

            base.UpdateActivityType(mainObject, activity);
        }

        protected override bool ShouldUpdateActivityType(IMainSewerObject obj)
        {
            if (obj.OBJ_ActivityType == (int)ActivityType.GeometryCreation || 
                obj.OBJ_ActivityType == (int)ActivityType.CoordinateUpdate)
                return false;

            // Example: an imported object already at CoordinationOrMissingData is updated only if
            // its coordinates were flagged, and UpdateActivityType then turns it into
            // CoordinateUpdate.
            if (obj.OBJ_ActivityType == (int)ActivityType.CoordinationOrMissingData)
            {
                return _coordinateChangedObjects != null && _coordinateChangedObjects.Contains(obj.OBJ_PK);
            }

            return true;
        }

        protected override bool ShouldSkipFieldChangeUpdate(IMainSewerObject obj)
        {
            return obj.OBJ_ActivityType == (int)ActivityType.GeometryCreation || 
                   obj.OBJ_ActivityType == (int)ActivityType.CoordinateUpdate ||
                   obj.OBJ_ActivityType == (int)ActivityType.CoordinationOrMissingData;
        }

        protected override ActivityType GetFieldUpdateActivityType()
        {
            return ActivityType.CoordinationOrMissingData;
        }

        protected override ActivityType GetBatchUpdateActivityType()
        {
            return ActivityType.CoordinationOrMissingData;
        }

        public override void OnMergeModifiedFields(IMainSewerObject obj, Dictionary<string, object> fieldsModified)
        {
            if(NodeShapeModificationHelper.WasShapeModified(fieldsModified))
            {
                var activityType = GetUpdatedActivityTypeForCoordinateChange(obj);
                if (activityType.HasValue)
                {
                    // The value goes into the modified-field map under the OBJ_ActivityType name
                    // and onto the object, so the merge carries the new state.
                    fieldsModified[nameof(NODE.OBJ_ActivityType)] = activityType.Value;
                    obj.OBJ_ActivityType = activityType.Value;
                }
            }
        }
    }
}
