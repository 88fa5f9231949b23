using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
	/// <summary>
	/// The project list: the registered projects with their database and when they were added and
	/// opened last. Open closes the dialog with OK and the chosen project (CurrentProjectGuid); Remove
	/// takes a project off the list, and with "show removed" a removed one can be put back. In
	/// viewer mode the list cannot be changed.
	/// </summary>
	public class ProjectManager : Form
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ProjectManager";

		private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Name = "ListProjects" };
		private readonly Button _open = new Button { Name = "ButtonOpen", Width = 90 };
		private readonly Button _remove = new Button { Name = "ButtonRemove", Width = 90 };
		private readonly Button _restore = new Button { Name = "ButtonRestore", Width = 90 };
		private readonly CheckBox _showRemoved = new CheckBox { Name = "ShowRemoved", AutoSize = true };

		public ProjectManager()
		{
			Text = Translation.Txt(CLASS_NAME, "Title", "Projects");
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(720, 420);
			_open.Text = Translation.Txt(CLASS_NAME, "Open", "Open");
			_remove.Text = Translation.Txt(CLASS_NAME, "Remove", "Remove");
			_restore.Text = Translation.Txt(CLASS_NAME, "Restore", "Restore");
			_showRemoved.Text = Translation.Txt(CLASS_NAME, "ShowRemoved", "Show removed");
			foreach (var (key, text, width) in new[] { ("Name", "Name", 180), ("Database", "Database", 300), ("Added", "Added", 110), ("LastOpened", "Last opened", 110) })
				_list.Columns.Add(key, Translation.Txt(CLASS_NAME, "Column_" + key, text), width);
			var close = new Button { Name = "ButtonClose", Text = Translation.Txt(CLASS_NAME, "Close", "Close"), DialogResult = DialogResult.Cancel, Width = 90 };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { close, _open, _remove, _restore, _showRemoved });
			Controls.Add(_list);
			Controls.Add(buttons);
			CancelButton = close;

			_open.Click += (sender, e) => OpenSelected();
			_list.DoubleClick += (sender, e) => OpenSelected();
			_remove.Click += (sender, e) => SetRemoved(true);
			_restore.Click += (sender, e) => SetRemoved(false);
			_showRemoved.CheckedChanged += (sender, e) => LoadProjects();
			_list.SelectedIndexChanged += (sender, e) => UpdateButtons();
			LoadProjects();
		}

		/// <summary>The project-list key of the project to open; null when none was chosen.</summary>
		public Guid? CurrentProjectGuid { get; private set; }

		/// <summary>The list was changed (a project removed or put back).</summary>
		public bool HasChanges { get; private set; }

		/// <summary>A removed project was put back on the list.</summary>
		public bool ObjectsUndeleted { get; private set; }

		public bool ViewerMode { get; private set; }

		/// <summary>The list can only be looked at and projects opened.</summary>
		public void SwitchToViewerMode()
		{
			ViewerMode = true;
			UpdateButtons();
		}

		private PROJDIR Selected => _list.SelectedItems.Count == 1 ? (PROJDIR)_list.SelectedItems[0].Tag : null;

		private void LoadProjects()
		{
			_list.BeginUpdate();
			_list.Items.Clear();
			foreach (PROJDIR dir in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.ToList()
				.Where(d => _showRemoved.Checked || d.PDIR_Deleted == null).OrderBy(d => d.PDIR_Name, StringComparer.CurrentCultureIgnoreCase))
			{
				var item = new ListViewItem(new[]
				{
					dir.PDIR_Name ?? string.Empty,
					System.IO.Path.Combine(dir.PDIR_DbServerOrPath ?? string.Empty, dir.PDIR_Database ?? string.Empty),
					dir.PDIR_Added?.ToString("g") ?? string.Empty,
					dir.PDIR_LastOpened?.ToString("g") ?? string.Empty,
				}) { Tag = dir, Name = dir.PDIR_PK.ToString() };
				if (dir.PDIR_Deleted != null)
					item.ForeColor = System.Drawing.SystemColors.GrayText;
				_list.Items.Add(item);
			}
			_list.EndUpdate();
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			PROJDIR selected = Selected;
			_open.Enabled = selected != null && selected.PDIR_Deleted == null;
			_remove.Enabled = !ViewerMode && selected != null && selected.PDIR_Deleted == null;
			_restore.Enabled = !ViewerMode && selected != null && selected.PDIR_Deleted != null;
			_restore.Visible = _showRemoved.Checked;
		}

		private void OpenSelected()
		{
			if (!_open.Enabled)
				return;
			CurrentProjectGuid = Selected.PDIR_PK;
			DialogResult = DialogResult.OK;
		}

		private void SetRemoved(bool removed)
		{
			PROJDIR selected = Selected;
			if (ViewerMode || selected == null)
				return;
			selected.PDIR_Deleted = removed ? DateTime.Now : (DateTime?)null;
			TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
			HasChanges = true;
			ObjectsUndeleted |= !removed;
			LoadProjects();
		}
	}
}
