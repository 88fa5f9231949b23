/*
 * Lists ways a check state is applied: set alone, set and notify, select all, or unselect all.
 */
namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    public enum InsCheckState
    {
        SetIsCheckedOnly,
        SetIsCheckedAndRaisePropertyChanged,
        SelectAll,
        UnselectAll
    }
}
