/*
 * Wraps a node inspection record as a grid row model that sorts inspections newest first and helps
 * handle a reversed inspection direction. CompareTo ranks rows by start date, then start time,
 * then sort order, all descending. WasDirectionReversed compares the edited direction with the
 * copy loaded again from the data provider. ChangeObservationsDepths swaps each observation's two
 * depth values and returns the edits as a change set for the caller to apply.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    public class NodInspRowModel : InspectionBaseRowModel, System.IComparable, System.IComparable<NodInspRowModel>
    {
        public NodInspRowModel(NODINSP inspection, ViewModelDataProvider dataProvider, bool isNew) : base(inspection, dataProvider, isNew)
        {
        }

        /// <summary>
        /// Accepts only another NodInspRowModel; null or any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null || !(obj is NodInspRowModel))
                throw new ArgumentException("Compared object must be of type NodInspRowModel");
            return CompareTo((NodInspRowModel)obj);
        }

        /// <summary>
        /// Larger values sort first, so an inspection on the 2nd gets -1 against one on the 1st. A
        /// null date or time makes both comparisons false, so that step counts as equal and the
        /// next key decides.
        /// </summary>
        public int CompareTo(NodInspRowModel? other)
        {
            var thisDate = _inspection.INS_StartDate?.Date;
            var thatDate = ((NODINSP)other.DataObject).INS_StartDate?.Date;

            var thisTime = _inspection.INS_StartTime?.TimeOfDay;
            var thatTime = ((NODINSP)other.DataObject).INS_StartTime?.TimeOfDay;

            var thisOrder = _inspection.INS_SortOrder;
            var thatOrder = ((NODINSP)other.DataObject).INS_SortOrder;

            if (thisDate > thatDate)
                return -1;
            else if (thisDate < thatDate)
                return 1;

            if (thisTime > thatTime)
                return -1;
            else if (thisTime < thatTime)
                return 1;

            if (thisOrder > thatOrder)
                return -1;
            else if (thisOrder < thatOrder)
                return 1;

            return 0;
        }

        public bool WasDirectionReversed()
        {
            // Without a recorded edit of the direction field there is nothing to compare, so no
            // lookup is made.
            if (!_fieldsModified.ContainsKey(nameof(NODINSP.INS_InspectionDir)))
                return false;

            var originalInspection = _dataProvider.GetNodeInspection(_inspection.INS_PK);

            if (originalInspection is null)
                return false;



            return WasDirectionReversed(originalInspection.INS_InspectionDir);
        }


        /// <summary>
        /// Computes whether the direction was reversed based on the inspection direction
        /// </summary>
        private bool WasDirectionReversed(int? originalInspection)
        {
            var newInspDir = this._inspection.INS_InspectionDir;

            // True only for a switch between 1 and 2 in either direction; an unchanged value, null
            // or any other code gives false.
            return (newInspDir == 2 && originalInspection == 1)
                || (newInspDir == 1 && originalInspection == 2);
        }

        public EditModelChanges ChangeObservationsDepths()
        {
            var changes = new EditModelChanges();

            // Observations are changed in memory and queued under Modified, and nothing is saved
            // here. For example, Depth 3 and DepthToGo 7 become Depth 7 and DepthToGo 3.
            this._dataProvider.GetNodeObservations(this._inspection.INS_PK).
                ForEach(obs =>
                {
                    var data = obs.DataObject as NODOBS;

                    // swaps depths and depthToGo for observation
                    (data.OBS_DepthToGo, data.OBS_Depth) = (data.OBS_Depth, data.OBS_DepthToGo);

                    changes.UserDBObjects[System.Data.Entity.EntityState.Modified].Add(data);
                });

            return changes;
        }
    }
}
