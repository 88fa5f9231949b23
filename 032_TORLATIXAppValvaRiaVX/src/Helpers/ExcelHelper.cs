/*
 * Static class in the Helpers namespace that declares no members.
 */
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    public static class ExcelHelper
    {
        #region Public Methods
        #endregion
    }
}
