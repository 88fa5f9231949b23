/*
 * Wraps one inspection row for the filtering grid, exposing its model fields and turning raw codes
 * into translated text. Checking or unchecking a row reports the inspection's INS_PK and
 * SourceTable to the owner through the two callbacks given at construction, so the owner's
 * selection follows the grid. SetCheckedState lets the owner set the check box either silently or
 * through the normal notifying path.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Valvaria.Merger.App;
using Valvaria.Project.Model;
// ReSharper disable UnusedMember.Local - used by data grid in Window

namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    public class InspectionFilteringItemViewModel : ObservableObject
    {
        private readonly InspectionsFilteringItemModel _item;

        /// <summary>
        /// Supplied by the owner: the first is called when the box becomes checked, the second when
        /// it becomes unchecked.
        /// </summary>
        private Action<Guid, string> _addSelectedInspectionGuid;
        private Action<Guid, string> _removeSelectedInspectionGuid;

        public InspectionFilteringItemViewModel(InspectionsFilteringItemModel inspection, Action<Guid, string> addSelectedInspectionGuid, Action<Guid, string> removeSelectedInspectionGuid)
        {
            _item = inspection;
            _addSelectedInspectionGuid = addSelectedInspectionGuid;
            _removeSelectedInspectionGuid = removeSelectedInspectionGuid;
        }

        public bool Expanded { get; set; }

        private bool _isChecked;

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // SetProperty returns false when the value is unchanged, so setting the same value
                // again neither raises PropertyChanged nor repeats a callback.
                if (SetProperty(ref _isChecked, value))
                {
                    if (value)
                        _addSelectedInspectionGuid(_item.INS_PK, _item.SourceTable);
                    else
                        _removeSelectedInspectionGuid(_item.INS_PK, _item.SourceTable);
                }
            }
        }

        public Guid InsPrimaryKey => _item.INS_PK;

        public string INS_Key => _item.INS_Key;

        public DateTime? INS_StartDate => _item.INS_StartDate;

        public DateTime? INS_StartTime => _item.INS_StartTime;

        public int? INS_InspectionDir => _item.INS_InspectionDir;

        public decimal? INS_InspectedLength => _item.INS_InspectedLength;

        public string IsCompleted
        {
            get
            {
                // Bit 2 wins over bit 1, so a control value of 3 yields Completed and 1 yields
                // Abandoned. Any value ANDed with 0 equals 0, so a non-null value with neither bit
                // set, such as 4, yields Unknown. A null control value yields Abandoned.
                if (_item.INS_Control != null)
                {
                    long toCheck = 2;
                    if ((_item.INS_Control.Value & toCheck) == toCheck)
                        return InspectionsFilteringWindowTranslations.Completed;
                    toCheck = 1;
                    if ((_item.INS_Control.Value & toCheck) == toCheck)
                        return InspectionsFilteringWindowTranslations.Abandoned;
                    toCheck = 0;
                    if ((_item.INS_Control.Value & toCheck) == toCheck)
                        return InspectionsFilteringWindowTranslations.Unknown;
                }

                return InspectionsFilteringWindowTranslations.Abandoned;
            }
        }

        public string InspectionDir
        {
            get
            {
                // Null and 1 both read as DownStream; any other value, such as 2, reads as
                // UpStream.
                if (_item.INS_InspectionDir == null)
                {
                    return InspectionsFilteringWindowTranslations.DownStream;
                }

                return _item.INS_InspectionDir == 1 ? InspectionsFilteringWindowTranslations.DownStream : InspectionsFilteringWindowTranslations.UpStream;
            }
        }

        /// <summary>
        /// SetIsCheckedOnly sets only the field, without notifying the UI or calling the callbacks,
        /// for bulk updates where the owner already tracks the selection.
        /// </summary>
        public void SetCheckedState(InsCheckState state, bool value = false)
        {
            switch (state)
            {
                case InsCheckState.SetIsCheckedOnly:
                    _isChecked = value;
                    break;

                case InsCheckState.SetIsCheckedAndRaisePropertyChanged:
                    // Goes through the property setter, so the notification and the owner's
                    // callbacks happen only if the value actually changes.
                    IsChecked = value;
                    break;
            }
        }
    }
}
