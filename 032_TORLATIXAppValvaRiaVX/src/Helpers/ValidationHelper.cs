using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    /// <summary>
    /// The rows whose data validation is out of date since an observation of theirs changed; the
    /// validation pane (which validates them) is not part of this program, so a grid's validation
    /// cell shows "?" for such a row.
    /// </summary>
    internal static partial class ValidationHelper
    {
        private static readonly HashSet<object> RowsToRevalidate = new HashSet<object>();

        public static bool IsMarkedToRevalidate(object row) => row != null && RowsToRevalidate.Contains(row);

        public static void MarkToRevalidate(object row)
        {
            if (row != null)
                RowsToRevalidate.Add(row);
        }

        /// <summary>Marks the object selected in the active project form.</summary>
        public static void LaunchValidationForCurrentGridObject() => MarkToRevalidate(FormBase.ActiveForm?.Model);

        public static void ShowValidationResults(object row, UltraGridCell cell)
        {
            if (cell != null && IsMarkedToRevalidate(row))
                cell.Value = "?";
        }
    }
}
