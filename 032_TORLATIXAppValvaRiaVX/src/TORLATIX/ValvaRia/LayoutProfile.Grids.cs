using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core.UI.Infrastructure;

namespace TORLATIX.ValvaRia
{
	public partial class LayoutProfile
	{
		/// <summary>
		/// Gives a window's list grids the current profile's list font, and the window the place and
		/// size the profile stores for it. A grid in both lists gets it once; templateId names the
		/// template whose columns the grids show.
		/// </summary>
		public static void ApplyLayoutToGrids(Form form, List<UltraGrid> grids, List<UltraGrid> layoutGrids, Guid templateId)
		{
			LayoutProfile profile = Current;
			var font = new FontData { Name = profile.Fontname, SizeInPoints = profile.Fontsize };
			foreach (UltraGrid grid in grids.Concat(layoutGrids).Distinct())
				grid.UpdateGridLayout(font);
			ApplySettingsToForm(form, null);
		}
	}
}
