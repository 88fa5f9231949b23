/*
 * Builds the main window's ribbon from a static table when the form is constructed. Each tab and
 * group entry becomes a translated ribbon tab and group, and each tool string becomes a button,
 * state button, combo box or one-level popup menu through CreateTool. Every tool is registered
 * with the toolbar manager under its key, and ToolClick later dispatches on that key. The
 * coordinate-clearing tools and their menu carry a tag that enables them only while a project is
 * open. When no translation exists, a caption is built from the key itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm : Form, IMainForm
	{
		/// <summary>
		/// This is the translation context for every text shown by the form, so a text key such as
		/// "Status_NoProject" is looked up under this name.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MainForm";

		/// <summary>
		/// The ribbon: tab key, group key and the group's tool keys. "*KEY" is a state button, "#KEY" a
		/// choice of values, "KEY>CHILD,CHILD" a menu of the child tools. The keys are those ToolClick dispatches.
		/// </summary>
		private static readonly (string Tab, string Caption, (string Group, string Caption, string[] Tools)[] Groups)[] RibbonLayout =
		{
			("HOME", "Start", new[]
			{
				("MAIN", "Program", new[] { "MAIN_LOGIN", "MAIN_SETTINGS", "MAIN_USERS", "MAIN_ABOUT", "MAIN_EXIT" }),
				("PROJECT", "Project", new[] { "PROJECT_NEW", "PROJECT_OPEN", "PROJECT_LIST", "PROJECT_CLOSE", "PROJECT_REFRESH", "REFRESH_PROJECT_LIST", "PROJECT_METADATA_EDIT", "PROJECT_TEMPLATE_CONTROL" }),
				("BACKUP", "Backup", new[] { "MENU_BACKUP_CREATE>MENU_BACKUP_CREATE_FILE,MENU_BACKUP_CREATE_WEB", "MENU_BACKUP_RESTORE>MENU_BACKUP_RESTORE_FILE,MENU_BACKUP_RESTORE_WEB", "MENU_BACKUP_PROJECT>MENU_BACKUP_PROJECT_NOW,MENU_BACKUP_PROJECT_RESTORE" }),
				("CATALOGS", "Catalogs", new[] { "MAIN_TEMPLATES", "MAIN_CATALOGS", "MAIN_REHABCATALOGS", "MAIN_GLOBALMETA", "MAIN_MIRACULIXEDITOR", "MAIN_CONTRACTORSETTINGS", "MAIN_METADBUPDATE", "MAIN_SERVICEHOST" }),
			}),
			("DATAEXCHANGE", "Data exchange", new[]
			{
				("IMPORT", "Import", new[] { "DATAEXCHANGE_IMPORT", "DATAEXCHANGE_IMPORT_SHAPE", "DATAEXCHANGE_IMPORT_FROM_GDB", "DRONE_IMPORT" }),
				("EXPORT", "Export", new[] { "DATAEXCHANGE_EXPORT", "DATAEXCHANGE_COPY_PROJECT", "DATAEXCHANGE_MERGER", "DATAEXCHANGE_CONVERTER", "DATAEXCHANGE_MEDIADISTRIBUTION", "DATAEXCHANGE_VALIDATION", "DATAEXCHANGE_TRANSFER", "TRANSFER_DATA" }),
				("WEB", "Web", new[] { "DATAEXCHANGE_MANAGEWEBPROJECTS", "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT", "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT_MIRACULIX" }),
				("ASSETS", "Asset management", new[] { "DATAEXCHANGE_LUCITY>DATAEXCHANGE_LUCITY_IMPORT,DATAEXCHANGE_LUCITY_EXPORT", "DATAEXCHANGE_CARTEGRAPH>DATAEXCHANGE_CARTEGRAPH_IMPORT,DATAEXCHANGE_CARTEGRAPH_EXPORT", "DATAEXCHANGE_CITYWORKS>DATAEXCHANGE_CITYWORKS_IMPORT,DATAEXCHANGE_CITYWORKS_EXPORT", "DATAEXCHANGE_TYLER_IMPORT", "DATAEXCHANGE_TYLER_EXPORT" }),
			}),
			("TOOLS", "Tools", new[]
			{
				("FILTER", "Filter", new[] { "SECTIONS_FILTER", "MANHOLES_FILTER", "FILTER_APPLY_FILTER", "*FILTER_SHOW_INSPECTED_ONLY", "FILTER_EDIT_FILTER", "FILTER_APPLY_USER_FILTER", "FILTER_QUICK_FILTER_OPTIONS", "#FILTER_NAME" }),
				("SORT", "Sort", new[] { "SORT", "SECTIONS_SORT", "REORDER_SORTORDER" }),
				("DATAVIEWS", "Data views", new[] { "*DATAVIEWS_SIMPLEGROUPING", "*DATAVIEWS_CUSTOMGROUPING", "DATAVIEWS_CUSTOMGROUPINGFORM" }),
				("EDIT", "Edit", new[] { "SEARCH_AND_REPLACE", "SearchAndReplace_Plugin_DuplicatesFinderTool", "SearchAndReplace_Plugin_ReorderPicture", "SearchAndReplace_Plugin_ReorderInspectionTool", "CLEAN_INSPECTIONS", "ROUND_MEASUREMENT_VALUES", "MOVE_INSPECTION", "PIPELINESPLIT", "CALCULATE_INVERT_LEVELS", "COMBINEABANDONED", "SNAP_PIPES_TO_NODES", "AUTOLATERALS", "AUTO_CREATE_CONNECTIONS_EXECUTE", "AUTO_CREATE_CONNECTIONS_SETTINGS", "MACROS_MANAGE", "CODING_SERVICES" }),
				("MEDIA", "Media", new[] { "MEDIA_RENAMING>MEDIA_RENAMING_SECTION,MEDIA_RENAMING_LATERAL,MEDIA_RENAMING_NODE,MEDIA_RENAMING_PROJECT,MEDIA_RENAMING_SETTINGS,MEDIA_RENAMING_SIMULATION", "MISC_PHOTORESIZE", "MISC_WCDRAW_PROJECT", "MISC_WCDRAW_OBJECT", "MEDIA_DELETE" }),
				("MANHOLE", "Manholes", new[] { "MANHOLE_SYMBOLS", "*MANHOLE_NORTH_UP" }),
				("ADMIN", "Administration", new[] { "ADMIN_COORDINATE_HANDLING>ADMIN_CLEAR_ALL_COORDINATE,ADMIN_CLEAR_SECTION_COORDINATE,ADMIN_CLEAR_LATERAL_COORDINATE,ADMIN_CLEAR_NODE_COORDINATE,ADMIN_RESET_NODE_COORDINATE,ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE,ADMIN_CLEAR_OBSERVATIONS_COORDINATE", "ADMIN_UPDATE_3D_MEASUREMENT", "ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT", "SERVICE_TOOLS", "DDMS_JOB_CHECKER", "SUPPORT_TEAMVIEWER" }),
				("CUSTOM", "Custom", new[] { "CUSTOM_CREATE_SECNODE", "CUSTOM_CREATE_OBS", "CUSTOM_TAKE_PHOTO", "CUSTOM_START_RECORDING", "CUSTOM_STOP_RECORDING", "CUSTOM_PAUSE_RECORDING" }),
			}),
			("MEASUREMENT", "Measurement", new[]
			{
				("INCLINATION", "Inclination", new[] { "MEASUREMENT_INCLINATION", "INCLINATION_REPROCESS", "INCLINATION_DATA>INCLINATION_DATA_RESTORE,INCLINATION_EXPORT_TO_EXCEL,INCLINATION_IGNORE_LENGTH" }),
				("DEVICES", "Devices", new[] { "MEASSUREMENT_TEMPERATURE", "MEASSUREMENT_2POINTLASER", "MEASSUREMENT_SONARRECORDER", "MEASSUREMENT_SONARVIEWER", "ELECTRO_SCAN" }),
				("SCANNERS", "Scanners", new[] { "SCAN_SCANEX", "SCAN_LASERS", "EXT_SCANNERS", "EXT_SPIRALLO_SCAN", "EXT_CS_SCANNER", "EXT_CS_SCANNER_BULKLOAD", "SPIRALLO_SCAN", "RAUSCH_VIEWER", "RAUSCH_SCANNER" }),
				("GIS", "GIS", new[] { "GIS_MAP", "GIS_WC3D" }),
			}),
			("WORKORDER", "Work orders", new[]
			{
				("WORKORDER", "Work orders", new[] { "WORKORDER_MANAGE", "WORKORDER_JOBOVERVIEW", "WORKORDER_GAEBIMPORT", "WORKORDER_GROUPEXPORT", "WORKORDER_CREATEINVOICE", "WORKORDER_TRANSFER", "WORKORDER_DOWNLOADMAN", "WORKORDER_GIS", "WORKORDER_REPORT" }),
				("PLANNING", "Rehabilitation planning", new[] { "WORK_ORDER_WIZARD", "WORK_ORDER_UPDATETOCATALOG", "WORK_ORDER_LOGIC_QUERIES", "WORK_ORDER_LOGIC_QUERIES_EXECUTE", "WORK_ORDER_PRINT_PLANNED_METHOD", "WORK_ORDER_PRINT_EXPORT_CATALOG", "WORK_ORDER_REHAB_PLANNING_DONE", "WORK_ORDER_MASSPLANNING", "WORK_ORDER_JOBPOS_COSTS" }),
			}),
			("REPORTS", "Reports", new[]
			{
				("REPORTS", "Reports", new[] { "REPORT_DESIGNER", "REPORT_DOCCENTER", "REPORT_GENERATOR", "REPORT_WORKLOG", "REPORT_DOCUMENT_BROWSER" }),
				("STATISTICS", "Statistics", new[] { "STATISTICS_REPORTS", "STATISTICS_RATING", "STATISTICS_REMOVE" }),
			}),
			("WINDOW", "Window", new[]
			{
				("LAYOUT", "Layout", new[] { "#WINDOWS_DOCK_USEPROFILE", "WINDOWS_DOCK_SAVE", "WINDOWS_DOCK_SAVEAS", "WINDOWS_DOCK_SHOWHIDDEN", "WINDOWS_DOCK_DELETEPROFILE" }),
			}),
			("ENTERPRISE", "Enterprise", new[]
			{
				("ENTERPRISE", "Enterprise", new[] { "*ENTERPRISE_VIEW", "ENTERPRISE_SYNC", "ENTERPRISE_UPLOADMEDIA", "ENTERPRISE_OVERVIEW" }),
			}),
		};

		/// <summary>
		/// What each coordinate tool clears (ToolClick reads it from the tool's tag); they and their menu need an open project.
		/// </summary>
		private static readonly Dictionary<string, ClearCoordinateType> ClearCoordinateTools = new Dictionary<string, ClearCoordinateType>
		{
			["ADMIN_CLEAR_ALL_COORDINATE"] = ClearCoordinateType.Section | ClearCoordinateType.Lateral | ClearCoordinateType.Node | ClearCoordinateType.Observations,
			["ADMIN_CLEAR_SECTION_COORDINATE"] = ClearCoordinateType.Section,
			["ADMIN_CLEAR_LATERAL_COORDINATE"] = ClearCoordinateType.Lateral,
			["ADMIN_CLEAR_NODE_COORDINATE"] = ClearCoordinateType.Node,
			["ADMIN_RESET_NODE_COORDINATE"] = ClearCoordinateType.Node | ClearCoordinateType.ResetToOriginal,
			["ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE"] = ClearCoordinateType.Section | ClearCoordinateType.Lateral,
			["ADMIN_CLEAR_OBSERVATIONS_COORDINATE"] = ClearCoordinateType.Observations,
		};

		private readonly ILogger _logger = Logger.Get<MainForm>(VXComponent.ValvaRiaMain);

		public MainForm()
		{
			// The designer-made controls, such as tlbrManager and the status labels, must exist
			// before the ribbon is built and the status texts are set.
			InitializeComponent();
			Text = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title;
			// The ribbon tools have to exist before the tool click handler is attached, so
			// attaching handlers can rely on the tools being in place.
			CreateRibbonTools();
			AttachToolClick();
			AttachMainFormEvents();
			Load += MainForm_Load;

			// With no license, the status shows "No licence"; otherwise, the license's KeyMode
			// fills the {0} of the licence text.
			var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
			statusLicense.Text = license == null
				? TORLATIX.Core.Translation.Txt(CLASS_NAME, "Status_NoLicense", "No licence")
				: TORLATIX.Core.Translation.Txt(CLASS_NAME, "Status_License", "Licence: {0}", license.KeyMode);
			// When Super.ViewerMode is set, the project status starts with the viewer-mode text
			// instead of "No project open".
			statusProject.Text = Super.ViewerMode
				? TORLATIX.Core.Translation.Txt(CLASS_NAME, "Status_ViewerMode", "Viewer mode: data can be viewed, not changed")
				: TORLATIX.Core.Translation.Txt(CLASS_NAME, "Status_NoProject", "No project open");
		}

		/// <summary>
		/// The user logged in to the program; empty before a login.
		/// </summary>
		public string LoggedUserName { get; private set; } = string.Empty;

		/// <summary>
		/// Hands the ribbon's tool clicks to ToolClick (in the part that dispatches them).
		/// </summary>
		partial void AttachToolClick();

		/// <summary>
		/// Hands the window's closing to MainForm_FormClosing (in the part that holds it).
		/// </summary>
		partial void AttachMainFormEvents();

		private void CreateRibbonTools()
		{
			// BeginUpdate holds back the ribbon's layout until the matching EndUpdate, so all tabs
			// and groups are laid out once instead of after each addition.
			tlbrManager.BeginUpdate();
			foreach (var (tabKey, tabCaption, groups) in RibbonLayout)
			{
				// The layout caption is only the fallback text; the translation looked up under
				// "RibbonTab_" plus the key wins, and the same context and key are handed to
				// NewTab.
				var tab = tlbrManager.Ribbon.NewTab(tabKey, TORLATIX.Core.Translation.Txt(CLASS_NAME, "RibbonTab_" + tabKey, tabCaption), CLASS_NAME, "RibbonTab_" + tabKey);
				foreach (var (groupKey, groupCaption, tools) in groups)
				{
					// Group keys are the ones the other parts look up (Tabs["TOOLS"].Groups["FILTER"]).
					var group = tab.NewGroup(groupKey, TORLATIX.Core.Translation.Txt(CLASS_NAME, "RibbonGroup_" + groupKey, groupCaption), CLASS_NAME, "RibbonGroup_" + groupKey);
					// The entries of a group keep their table order, and each one gets the default
					// tool size.
					foreach (var entry in tools)
						group.AddTool(CreateTool(entry), RibbonToolSize.Default);
				}
			}
			// The ribbon is made visible before EndUpdate, so it appears with all its tools at
			// once.
			tlbrManager.Ribbon.Visible = true;
			tlbrManager.EndUpdate();
		}

		private ToolBase CreateTool(string entry)
		{
			ToolBase tool;
			// An entry with a '>' is a menu: parts[0] is its key and parts[1] is its
			// comma-separated children. Any further '>' sections are not read, so only one level
			// of menu can be written.
			var parts = entry.Split('>');
			// The '*' or '#' marker is removed from the key, so "*FILTER_SHOW_INSPECTED_ONLY" is
			// registered and dispatched as "FILTER_SHOW_INSPECTED_ONLY".
			var key = parts[0].TrimStart('*', '#');
			if (parts.Length > 1)
			{
				var menu = new PopupMenuTool(key);
				// The menu goes into the manager's Tools collection before its children are added,
				// and each child is built by the same method, so a child may carry its own '*' or
				// '#' marker.
				tlbrManager.Tools.Add(menu);
				foreach (var child in parts[1].Split(','))
					menu.AddTool(CreateTool(child));
				tool = menu;
			}
			else
			{
				// For an entry without '>', a leading '*' gives a StateButtonTool, a leading '#'
				// gives a ComboBoxTool, and anything else gives a plain ButtonTool.
				tool = entry.StartsWith("*", StringComparison.Ordinal) ? new StateButtonTool(key)
					: entry.StartsWith("#", StringComparison.Ordinal) ? new ComboBoxTool(key) : (ToolBase)new ButtonTool(key);
				tlbrManager.Tools.Add(tool);
			}
			// The coordinate menu's tag has a null TagValue, while each of its children carries
			// its ClearCoordinateType from the dictionary; both use the project-only enabling
			// rule.
			if (key == "ADMIN_COORDINATE_HANDLING" || ClearCoordinateTools.ContainsKey(key))
				tool.Tag = new VxButtonTag(new int[0], enableOnlyWithProject: true) { TagValue = ClearCoordinateTools.TryGetValue(key, out ClearCoordinateType type) ? type : (object)null };
			// The translation under "Ribbon_" plus the key wins; DefaultCaption only supplies the
			// fallback text.
			tool.SharedProps.Caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Ribbon_" + key, DefaultCaption(key));
			// The tool is returned after WithTextRanorex is given the same caption, context and
			// text key.
			return tool.WithTextRanorex(tool.SharedProps.Caption, CLASS_NAME, "Ribbon_" + key);
		}

		/// <summary>
		/// "PROJECT_OPEN" gives "Project open".
		/// </summary>
		private static string DefaultCaption(string key)
		{
			// The misspelled "MEASSUREMENT" prefix is corrected first. For example,
			// "MEASSUREMENT_2POINTLASER" splits into "MEASUREMENT" and "2POINTLASER", which become
			// "measurement 2pointlaser" and then "Measurement 2pointlaser".
			var words = key.Replace("MEASSUREMENT", "MEASUREMENT").Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
			// Mixed-case keys lose their inner capitals: "SearchAndReplace_Plugin_ReorderPicture"
			// becomes "searchandreplace plugin reorderpicture".
			var text = string.Join(" ", words).ToLower(CultureInfo.InvariantCulture);
			// Only the first character is raised, so the key must contain something besides
			// underscores; every key in RibbonLayout does.
			return char.ToUpper(text[0], CultureInfo.InvariantCulture) + text.Substring(1);
		}
	}
}
