using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>
    /// Represents an interface for meta data
    /// This is used by visual ui objects whichs usually have header or use it as headers.
    /// In this way functionality for operators, workgroups, participants and devices is present in multiple controls
    /// Although placed in a single tab
    /// </summary>
    public interface IGlobalMetaGridControl : IGridLayout
    {
        /// <summary>
        /// Represents the name to identify given control
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Free slot for caller data, as on a Windows Forms control.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Indicates whether there is an edit going on
        /// </summary>                   
        bool IsInEditMode { get; }

        /// <summary>
        /// The grid listing the control's rows
        /// </summary>
        UltraGrid Grid { get; }

        /// <summary>
        /// Cancels edit
        /// </summary>
        void CancelEdit();
    }
}
