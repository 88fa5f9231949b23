using System.Data.Entity.Core.Objects;
using System.Windows.Forms;
using TORLATIX.Core.Inclination;
using TORLATIX.Core.IO;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Exporters;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.Unfolding.Documents;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    /// <summary>
    /// Holds no members; the imports are kept but nothing here uses them.
    /// </summary>
    public static class ExcelHelper
    {
        #region Public Methods
        #endregion
    }
}
