using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    /// <summary>
    /// What the macro manager dialog shows: its macros.
    /// </summary>
    public class MacroManagerDialogViewModel
    {
        public List<MacroViewModel> Macros { get; } = new List<MacroViewModel>();
    }
}
