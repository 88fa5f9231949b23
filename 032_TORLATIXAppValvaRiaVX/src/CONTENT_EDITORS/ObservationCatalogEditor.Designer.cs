using System.Windows.Forms;
using TORLATIX.ValvaRia.CONTENT_EDITORS;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    partial class ObservationCatalogEditor
    {
        private System.ComponentModel.IContainer components = null;

        private TabControl tabCatalog;
        private TabPage pageCatalog, pageObservation, pageLists, pageProfile, pageScoring, pageRehabilitation, pageLog;
        private SplitContainer splitCatalog, splitObservation, splitProfile, splitProfileColumn, splitScoring, splittRehabilitation;
        private Panel panelInfo1;
        private TextBox textFileName, textSchemaFileName, textSchemaVersion, textSchemaDate, textSchemaMemo, textLog;
        private CheckBox checkShowDeleted;
        private Label labelStatistics;
        private CatalogEditor editorCatalogHeader, editorCatalog, editorObsClass, editorObsBC, editorObsExt1, editorObsExt2, editorParam, editorList, editorParamX,
            editorLC, editorCLX, editorPT, editorCT, editorProfile, editorCPX, editorDAT, editorCOLT, editorRating, editorRatObj, editorRatOvr, editorRatParam,
            editorDefect, editorCostPos, editorTrash;
        private Infragistics.Win.SpellChecker.UltraSpellChecker spellChecker;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                m_textWriter?.Dispose();
            }
            base.Dispose(disposing);
        }

        private static SplitContainer Split(Orientation orientation) => new SplitContainer { Dock = DockStyle.Fill, Orientation = orientation };

        private static CatalogEditor Editor(string name, DockStyle dock) => new CatalogEditor { Name = name, Dock = dock, Width = 200 };

        private static TextBox Info(Control parent, string name, string caption, ref int top, bool multiline = false)
        {
            parent.Controls.Add(new Label { Text = caption, Left = 6, Top = top, AutoSize = true });
            var box = new TextBox { Name = name, Left = 6, Top = top + 16, Width = 180, ReadOnly = true, Multiline = multiline, Height = multiline ? 80 : 20, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None };
            parent.Controls.Add(box);
            top += multiline ? 104 : 42;
            return box;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            spellChecker = new Infragistics.Win.SpellChecker.UltraSpellChecker(components);
            SuspendLayout();
            tabCatalog = new TabControl { Name = "tabCatalog", Dock = DockStyle.Fill };
            pageCatalog = new TabPage("Catalog");
            pageObservation = new TabPage("Observations");
            pageLists = new TabPage("Lists");
            pageProfile = new TabPage("Profiles");
            pageScoring = new TabPage("Scoring");
            pageRehabilitation = new TabPage("Rehabilitation");
            pageLog = new TabPage("Log");
            tabCatalog.TabPages.AddRange(new[] { pageCatalog, pageObservation, pageLists, pageProfile, pageScoring, pageRehabilitation, pageLog });
            tabCatalog.SelectedIndexChanged += tabCatalog_SelectedIndexChanged;

            // Catalog: the file's information and the catalog over its columns.
            splitCatalog = Split(Orientation.Horizontal);
            splitCatalog.Resize += splitCatalog_Resize;
            panelInfo1 = new Panel { Dock = DockStyle.Left, Width = 200, AutoScroll = true };
            int top = 4;
            textFileName = Info(panelInfo1, "textFileName", "File", ref top);
            textSchemaFileName = Info(panelInfo1, "textSchemaFileName", "Schema", ref top);
            textSchemaVersion = Info(panelInfo1, "textSchemaVersion", "Version", ref top);
            textSchemaDate = Info(panelInfo1, "textSchemaDate", "Date", ref top);
            textSchemaMemo = Info(panelInfo1, "textSchemaMemo", "Memo", ref top, true);
            checkShowDeleted = new CheckBox { Name = "checkShowDeleted", Text = "Show deleted", Left = 6, Top = top, AutoSize = true };
            checkShowDeleted.CheckedChanged += checkShowDeleted_CheckedChanged;
            labelStatistics = new Label { Name = "labelStatistics", Left = 6, Top = top + 26, Width = 180, Height = 160 };
            panelInfo1.Controls.AddRange(new Control[] { checkShowDeleted, labelStatistics });
            editorCatalogHeader = Editor("editorCatalogHeader", DockStyle.Fill);
            splitCatalog.Panel1.Controls.Add(editorCatalogHeader);
            splitCatalog.Panel1.Controls.Add(panelInfo1);
            editorCatalog = Editor("editorCatalog", DockStyle.Fill);
            splitCatalog.Panel2.Controls.Add(editorCatalog);
            pageCatalog.Controls.Add(splitCatalog);

            // Observations: classes, base codes and two levels of characterisation; below the selected code's parameters and lists.
            splitObservation = Split(Orientation.Horizontal);
            splitObservation.SplitterMoved += splitObservation_SplitterMoved;
            editorObsClass = Editor("editorObsClass", DockStyle.Fill);
            editorObsBC = Editor("editorObsBC", DockStyle.Right);
            editorObsExt1 = Editor("editorObsExt1", DockStyle.Right);
            editorObsExt2 = Editor("editorObsExt2", DockStyle.Right);
            splitObservation.Panel1.Controls.AddRange(new Control[] { editorObsClass, editorObsBC, editorObsExt1, editorObsExt2 });
            editorParam = Editor("editorParam", DockStyle.Fill);
            editorList = Editor("editorList", DockStyle.Right);
            editorParamX = Editor("editorParamX", DockStyle.Right);
            editorList.Width = editorParamX.Width = 300;
            splitObservation.Panel2.Controls.AddRange(new Control[] { editorParam, editorList, editorParamX });
            pageObservation.Controls.Add(splitObservation);

            // Lists: list classes and the columns they serve, profile and column types.
            editorLC = Editor("editorLC", DockStyle.Fill);
            editorCLX = Editor("editorCLX", DockStyle.Right);
            editorPT = Editor("editorPT", DockStyle.Right);
            editorCT = Editor("editorCT", DockStyle.Right);
            pageLists.Controls.AddRange(new Control[] { editorLC, editorCLX, editorPT, editorCT });

            // Profiles: the profiles, their columns and data.
            splitProfile = Split(Orientation.Vertical);
            splitProfile.SplitterMoved += splitProfile_SplitterMoved;
            editorProfile = Editor("editorProfile", DockStyle.Fill);
            splitProfile.Panel1.Controls.Add(editorProfile);
            splitProfileColumn = Split(Orientation.Vertical);
            editorCPX = Editor("editorCPX", DockStyle.Fill);
            editorDAT = Editor("editorDAT", DockStyle.Right);
            splitProfileColumn.Panel1.Controls.AddRange(new Control[] { editorCPX, editorDAT });
            editorCOLT = Editor("editorCOLT", DockStyle.Fill);
            splitProfileColumn.Panel2.Controls.Add(editorCOLT);
            splitProfile.Panel2.Controls.Add(splitProfileColumn);
            pageProfile.Controls.Add(splitProfile);

            // Scoring: the ratings and their object, override and parameter formulas.
            splitScoring = Split(Orientation.Horizontal);
            splitScoring.SplitterMoved += splitScoring_SplitterMoved;
            splitScoring.Panel1.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Ratings of the catalog with their object, override and parameter formulas." });
            editorRating = Editor("editorRating", DockStyle.Fill);
            editorRatObj = Editor("editorRatObj", DockStyle.Right);
            editorRatOvr = Editor("editorRatOvr", DockStyle.Right);
            editorRatParam = Editor("editorRatParam", DockStyle.Right);
            splitScoring.Panel2.Controls.AddRange(new Control[] { editorRating, editorRatObj, editorRatOvr, editorRatParam });
            pageScoring.Controls.Add(splitScoring);

            // Rehabilitation: defects and cost positions (kept in the rehabilitation catalog, not in this one).
            splittRehabilitation = Split(Orientation.Horizontal);
            splittRehabilitation.SplitterMoved += splittRehabilitation_SplitterMoved;
            splittRehabilitation.Panel1.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Defects and cost positions belong to the rehabilitation catalog (Catalogs > Rehabilitation catalogs)." });
            editorDefect = Editor("editorDefect", DockStyle.Fill);
            editorCostPos = Editor("editorCostPos", DockStyle.Right);
            splittRehabilitation.Panel2.Controls.AddRange(new Control[] { editorDefect, editorCostPos });
            pageRehabilitation.Controls.Add(splittRehabilitation);

            // Log: the protocol and the trash of deleted rows.
            textLog = new TextBox { Name = "textLog", Dock = DockStyle.Top, Height = 160, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            editorTrash = Editor("editorTrash", DockStyle.Fill);
            pageLog.Controls.AddRange(new Control[] { editorTrash, textLog });

            Controls.Add(tabCatalog);
            Name = "ObservationCatalogEditor";
            Size = new System.Drawing.Size(1000, 640);
            ResumeLayout(false);
        }
    }
}
