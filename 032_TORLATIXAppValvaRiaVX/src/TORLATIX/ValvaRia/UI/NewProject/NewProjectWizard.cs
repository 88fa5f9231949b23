using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.UI.NewProject
{
	/// <summary>
	/// Makes a new project: its key (the name of its database), its folder (below the projects folder
	/// by default) and its template. Finish creates the SQLite project (WCProject.Create) and puts it
	/// on the project list (NewProjectDir).
	/// </summary>
	public class NewProjectWizard : Form
	{
		private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.NewProject.NewProjectWizard";

		private readonly TextBox _key = new TextBox { Name = "ProjectKey", Dock = DockStyle.Top };
		private readonly TextBox _folder = new TextBox { Name = "ProjectFolder", Dock = DockStyle.Top };
		private readonly ComboBox _template = new ComboBox { Name = "Template", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
		private bool _folderEdited;

		public NewProjectWizard()
		{
			Text = Translation.Txt(CLASS_NAME, "Title", "New project");
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(460, 190);
			_template.Items.Add(Translation.Txt(CLASS_NAME, "NoTemplate", "(no template)"));
			foreach (WCTemplate template in TemplateCatalogProvider.Instance.TemplateFiles.Select(f => f.Template))
				_template.Items.Add(template);
			_template.DisplayMember = nameof(WCTemplate.Name);
			_template.SelectedIndex = 0;
			_key.TextChanged += (sender, e) => { if (!_folderEdited) _folder.Text = Path.Combine(TORLATIXCommon.Application.Environment.ProjectRoot, _key.Text.Trim()); };
			_folder.KeyPress += (sender, e) => _folderEdited = true;

			var fields = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
			fields.Controls.Add(_template);
			fields.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "Template", "Template"), Dock = DockStyle.Top, Height = 18 });
			fields.Controls.Add(_folder);
			fields.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "Folder", "Project folder"), Dock = DockStyle.Top, Height = 18 });
			fields.Controls.Add(_key);
			fields.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "Key", "Project name"), Dock = DockStyle.Top, Height = 18 });
			var finish = new Button { Name = "ButtonFinish", Text = Translation.Txt(CLASS_NAME, "Finish", "Finish"), Width = 90 };
			finish.Click += (sender, e) => Finish();
			var cancel = new Button { Name = "ButtonCancel", Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Width = 90 };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { cancel, finish });
			Controls.Add(fields);
			Controls.Add(buttons);
			AcceptButton = finish;
			CancelButton = cancel;
		}

		public string ProjectKey { get => _key.Text; set => _key.Text = value; }

		public string ProjectFolder { get => _folder.Text; set { _folder.Text = value; _folderEdited = true; } }

		/// <summary>The new project's entry of the project list; null until Finish made it.</summary>
		public ProjectDir NewProjectDir { get; private set; }

		/// <summary>
		/// Creates the project and lists it; the dialog closes with OK. A key that is no file name or a
		/// folder already holding the project is told, and the dialog stays open.
		/// </summary>
		public void Finish()
		{
			string key = ProjectKey.Trim();
			try
			{
				Guid? templateId = (_template.SelectedItem as WCTemplate)?.Id;
				WCProject project = WCProject.Create(ProjectFolder.Trim(), key, templateId);
				string databaseFile = project.UserDatabase.Connector.FileName;
				project.UserDatabase.Dispose();
				Guid id = MainForm.RegisterProject(databaseFile);
				NewProjectDir = ProjectDir.Cast(TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.First(d => d.PDIR_PK == id));
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is UnauthorizedAccessException)
			{
				VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "CreateFailed", "The project cannot be created: {0}", ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}
}
