/*
 * Opens the filter dialog for sections on a fresh SQLite project and appends a condition to its
 * Conditions collection. It then checks that the dialog's ListConditions list box shows the new
 * condition as column, operator and value. Dispose clears the shared filter's queries and closes
 * the user database.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The filter dialog on an open project: what its condition list shows.</summary>
    public class FilterDialogListTests : IDisposable
    {
        /// <summary>
        /// A fresh project per test instance, in its own temporary folder.
        /// </summary>
        private readonly WCProject _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxfilterlist-" + Guid.NewGuid().ToString("N")), "PL");

        public void Dispose()
        {
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Clear();
            _project.UserDatabase.Dispose();
        }

        [Fact]
        public void TheConditionListShowsEachConditionsDescription()
        {
            using (var dialog = new VXFilterDialog((VxFilter)VxFilterProvider.VxFilter, SewerItemType.SECTION, "SEC"))
            {
                // The dialog is shown, and pending messages are processed so its controls exist
                // before a condition is added.
                dialog.Show();
                Application.DoEvents();
                var key = new SearchColumn { TableName = "SECTION", BoundColumn = "OBJ_Key", ColumnName = "OBJ_Key", DataType = "TXT" };
                dialog.Conditions.Add(new VxFilterGridItem { SearchFieldColumn = key, CompareOperator = "=", FilterValue = "S1" });
                var list = (ListBox)dialog.Controls.Find("ListConditions", true).Single();

                // The last item is the one just added; its text joins the bound column, the
                // operator and the value with spaces.
                Assert.Equal("OBJ_Key = S1", list.GetItemText(list.Items[list.Items.Count - 1]));
            }
        }
    }
}
