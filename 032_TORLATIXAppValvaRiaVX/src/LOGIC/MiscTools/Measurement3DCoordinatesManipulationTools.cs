using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D.VX;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MiscTools
{
	/// <summary>
	/// Shapes and node heights of the open project from its 3D measurements, through the 3D
	/// measurement's database handler (004): a section takes its newest 3D measurement.
	/// </summary>
	public static class Measurement3DCoordinatesManipulationTools
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.MiscTools.Measurement3DCoordinatesManipulationTools";

		/// <summary>Each measured section of the open project takes the path of its newest 3D measurement as its shape.</summary>
		public static void RecalculateShapesFrom3dMeasurement()
		{
			int count = ForEachMeasuredSection((database, section, measurement) =>
			{
				string shape = LineStringShape.Create(measurement.GetCurrentMeasurementPoints().Values)?.ToWKTString();
				if (shape == null)
					return false;
				database.UserDatabase.ExecuteAction(context =>
				{
					context.SECTION.First(s => s.OBJ_PK == section.OBJ_PK).OBJ_Shape_WKT = shape;
					context.SaveAndSendMessages();
				});
				return true;
			});
			if (count >= 0)
				Done(Translation.Txt(CLASS_NAME, "ShapesDone", "{0} section shape(s) were taken from their 3D measurement.", count));
		}

		/// <summary>
		/// The chamber height of each measured section's nodes becomes the height its newest 3D
		/// measurement found there: the first point at the node it started from, the last at the other.
		/// </summary>
		public static void UpdateZOfNodesBasedOnMeasurementWithProgressBar()
		{
			int count = -1;
			var work = new GenericProgressBarDialogHandler
			{
				Title = Translation.Txt(CLASS_NAME, "NodesZTitle", "3D measurement"),
				Text = Translation.Txt(CLASS_NAME, "NodesZText", "Updating the height of the nodes"),
			};
			work.ProcessToPerform = () => count = ForEachMeasuredSection((database, section, measurement) =>
			{
				var points = measurement.GetCurrentMeasurementPoints().OrderBy(p => p.Key).Select(p => p.Value).ToList();
				Guid? start = measurement.StartNodePK != Guid.Empty ? measurement.StartNodePK : section.OBJ_FromNode_REF;
				Guid? end = start == section.OBJ_FromNode_REF ? section.OBJ_ToNode_REF : section.OBJ_FromNode_REF;
				if (points.Count == 0 || start == null)
					return false;
				database.SetNodeChamberZ(start.Value, points.First().Z);
				if (end != null)
					database.SetNodeChamberZ(end.Value, points.Last().Z);
				return true;
			}, tellNoProject: false);
			using (var dialog = new ProgressBarDialog(work))
			{
				dialog.ShowDialog(WCProject.MainForm as IWin32Window);
				if (dialog.Error != null)
				{
					VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NodesZFailed", "The height of the nodes could not be updated: {0}", dialog.Error.Message), "ValvaRia VX");
					return;
				}
			}
			if (count >= 0)
				Done(Translation.Txt(CLASS_NAME, "NodesZDone", "The nodes of {0} section(s) took their height from the 3D measurement.", count));
		}

		/// <summary>Runs change for each section of the open project with its newest 3D measurement; the number of sections it changed, -1 without a project.</summary>
		private static int ForEachMeasuredSection(Func<Measurement3DDatabaseHandler, SECTION, Measurement3D, bool> change, bool tellNoProject = true)
		{
			WCProject project = WCProject.CurrentProject;
			if (project == null)
			{
				if (tellNoProject)
					VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NoProject", "No project is open."), "ValvaRia VX");
				return -1;
			}
			var database = new Measurement3DDatabaseHandler(() => project.UserDatabase, null, new TemplateProvider(() => project.CurrentTemplateNode));
			List<SECTION> sections = project.UserDatabase.ExecuteFunc(c => c.SECTION.Where(s => s.OBJ_Deleted == null).ToList());
			int count = 0;
			foreach (SECTION section in sections)
			{
				Measurement3D measurement = database.GetMeasurements(section.OBJ_PK).OrderByDescending(m => m.Date ?? DateTime.MinValue).FirstOrDefault();
				if (measurement != null && change(database, section, measurement))
					count++;
			}
			return count;
		}

		private static void Done(string text)
		{
			(WCProject.MainForm as MainForm)?.RunFunction_ProjectRefresh();
			VXMessageBox.Show(text, "ValvaRia VX");
		}
	}
}
