namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    /// <summary>
    /// One macro as the macro manager dialog shows and edits it.
    /// </summary>
    public class MacroViewModel
    {
    }
}
