// Stand-in for DevExpress.XtraTab (DevExpress WinForms suite): tab control and pages on System.Windows.Forms.TabControl.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
		public XtraTabPage PrevPage { get; }
		public XtraTabPage Page { get; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class PageAppearance
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
		public AppearanceObject HeaderActive { get; } = new AppearanceObject();
		public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
		public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}

	public class XtraTabPage : TabPage
	{
		private bool _pageEnabled = true;

		public bool PageEnabled
		{
			get => _pageEnabled;
			set { _pageEnabled = value; foreach (Control c in Controls) c.Enabled = value; }
		}

		/// <summary>
		/// PageVisible is only stored in this stub, and the page's tab stays shown. In DevExpress,
		/// setting it to false hides the page's tab.
		/// </summary>
		public bool PageVisible { get; set; } = true;
		public PageAppearance Appearance { get; } = new PageAppearance();

		protected override void CreateHandle()
		{
			DevExpress.XtraEditors.ControlHelper.CreateParentHandles(this);
			if (!IsHandleCreated) base.CreateHandle();
		}
	}

	/// <summary>Tabs whose disabled pages cannot be selected; SelectedPageChanged gives the previous page too.</summary>
	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private XtraTabPage _previous;

		public XtraTabControl()
		{
			Selecting += (s, e) => { if (e.TabPage is XtraTabPage p && !p.PageEnabled) e.Cancel = true; };
			SelectedIndexChanged += (s, e) =>
			{
				var current = SelectedTabPage;
				var previous = _previous;
				_previous = current;
				SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, current));
			};
		}

		public event TabPageChangedEventHandler SelectedPageChanged;

		/// <summary>Space around the pages (the WinForms tab padding is the header padding, kept as it is).</summary>
		public new Padding Padding { get; set; }
		public PageAppearance AppearancePage { get; } = new PageAppearance();

		public XtraTabPage SelectedTabPage
		{
			get => SelectedTab as XtraTabPage;
			set => SelectedTab = value;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			_previous ??= SelectedTabPage;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
