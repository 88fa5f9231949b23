using System;
using System.Windows.Forms;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Keys the user gave a function of the video device (setting "ValvaRiaCOMMShortcut_&lt;key&gt;" naming
    /// the device function, e.g. "ValvaRiaCOMMShortcut_F5" = "OSDClearScreen"): such a key runs the function.
    /// </summary>
    internal static class ValvaRiaCOMMShortcutRelay
    {
        /// <summary>True (the key is handled) when the key is given a function and a device runs it.</summary>
        public static bool HandleRelayShortcut(KeyEventArgs e)
        {
            if (Super.ValvaRiaCOMMInstance == null)
                return false;
            string name = TORLATIXCommon.Application.Configuration.GetFirstSettingString("ValvaRiaCOMMShortcut_" + e.KeyData, string.Empty);
            if (string.IsNullOrEmpty(name) || !Enum.TryParse(name, out Functions function))
                return false;
            Super.ValvaRiaCOMMInstance.ExecuteFunction(function, 0, 0, 0, string.Empty);
            e.Handled = true;
            return true;
        }
    }
}
