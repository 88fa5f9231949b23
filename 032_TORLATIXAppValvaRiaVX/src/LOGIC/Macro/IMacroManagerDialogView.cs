/*
 * View contract for the macro manager dialog. It shows the whole view model, refreshes the grid
 * with a macro list, and exchanges one macro's values with the input controls.
 */
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    public interface IMacroManagerDialogView
    {
        void ShowData(MacroManagerDialogViewModel viewModel);
        void UpdateUserInput(MacroViewModel macro);
        void RefreshGridData(IEnumerable<MacroViewModel> macros);
        void ReadUserInput(MacroViewModel macro);
    }
}
