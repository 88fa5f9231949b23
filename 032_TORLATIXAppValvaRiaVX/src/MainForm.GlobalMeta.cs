using System.IO;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm
	{
		/// <summary>The open project's model for the global metadata window: its section template over its data and the global metadata.</summary>
		private sealed class ProjectMetaModel : GlobalMetaModelBase
		{
			public ProjectMetaModel(IViewModelDataProvider provider, WCTemplate template) : base(provider, template)
			{
			}
		}

		/// <summary>
		/// MAIN_GLOBALMETA: the window of the workstation's global metadata (participants, operators,
		/// equipment, work groups and processes) with the open project's; it synchronises both when it
		/// opens and closes.
		/// </summary>
		private void OpenGlobalMetaEditor()
		{
			if (OpenProject == null)
				return;
			using (MetaDatabase global = ValvaRiaCommon.Application.GlobalMeta())
			{
				if (global == null)
				{
					VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "GlobalMeta_Missing", "The workstation has no global metadata database ('{0}').",
						Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "GlobalMeta.db3")), Text);
					return;
				}
				var provider = new WCv2ViewModelDataProvider(OpenProject.UserDatabase, OpenProject.UserDatabase.MetaDatabase, global);
				using (var form = new GlobalMetaForm(new ProjectMetaModel(provider, OpenProject.CurrentTemplateSection), global, OpenProject))
					form.ShowDialog(this);
			}
		}
	}
}
