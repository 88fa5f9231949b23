/*
 * Opens one observation catalog in a modal window and offers Save, Export and Import for it.
 * ShowForProject works out the catalog id from the project and finds the matching XML file in the
 * template Catalogs folder. It loads that file into an ObservationCatalogEditor filling the
 * window, and drops the id from CatalogHelper.LoadedCatalogs once the window closes. The editor's
 * progress and error events drive the status label and an error box. Each toolbar action writes a
 * confirmation to the status label only when the editor call returns true.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// The window of the observation catalog editor (MAIN_CATALOGS): the open project's catalog
    /// with Save, Export and Import; errors are told to the user, progress shows in the status bar.
    /// </summary>
    public class CatalogEditorForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.CatalogEditorForm";

        /// <summary>
        /// Spring makes the label take the width the status strip has left, so a long file path in
        /// a confirmation is not cut to the text's preferred width.
        /// </summary>
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public CatalogEditorForm()
        {
            Text = "Catalog editor";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(1200, 760);
            Editor = new ObservationCatalogEditor { Dock = DockStyle.Fill };
            var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add(new ToolStripButton(Translation.Msg(CLASS_NAME, "Save", "Save"), null, (s, e) => Save()) { Name = "buttonSave" });
            tools.Items.Add(new ToolStripButton(Translation.Msg(CLASS_NAME, "Export", "Export..."), null, (s, e) => Export()) { Name = "buttonExport" });
            tools.Items.Add(new ToolStripButton(Translation.Msg(CLASS_NAME, "Import", "Import..."), null, (s, e) => Import()) { Name = "buttonImport" });
            var status = new StatusStrip();
            status.Items.Add(_status);
            // The editor is added before the strips because WinForms docks from the back of the
            // z-order. The tool strip (docked top by default) and the status strip (docked bottom)
            // claim their edges first, and the filled editor gets the space between them.
            Controls.Add(Editor);
            Controls.Add(tools);
            Controls.Add(status);
            // A negative value clears the label; for example ("Loading", 40) shows "Loading 40%".
            Editor.OnUpdateProgress += (s, text, value) => { _status.Text = value < 0 ? "" : $"{text} {value}%"; };
            // Only the exception message is shown, under the window title; the module and method
            // arguments are not used.
            Editor.OnError += (s, error, module, method) => VXMessageBox.Show(this, error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public ObservationCatalogEditor Editor { get; }

        /// <summary>
        /// Opens the editor on the project's catalog: the section catalog its default job names, else
        /// the catalog of its first inspection that names one; tells the user when there is none.
        /// </summary>
        public static void ShowForProject(IWin32Window owner, WCProject project)
        {
            if (project == null)
                return;
            // The default job's section catalog wins. When there is no job, or its reference is
            // null, the database gives the first non-null INS_Catalog_REF that the SECINSP query
            // yields, or null if there is none.
            Guid? catalogId = project.GetSelectedOrDefaultJob()?.JOB_DefSectionCat_REF
                ?? project.UserDatabase.ExecuteFunc(c => c.SECINSP.Where(i => i.INS_Catalog_REF != null).Select(i => i.INS_Catalog_REF).FirstOrDefault());
            string folder = Path.Combine(TemplateCatalogProvider.FullPath(TemplateCatalogProvider.TemplateFolder), "Catalogs");
            // With no catalog id the folder is not scanned, and the user gets the same message as
            // for an id with no file.
            string file = catalogId == null ? null : FindCatalogFile(folder, catalogId.Value);
            if (file == null)
            {
                VXMessageBox.Show(owner, Translation.Msg(CLASS_NAME, "NoCatalog", "The open project names no catalog of the template catalog ('{0}').", folder), "Catalog editor");
                return;
            }
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it after the dialog returns.
            using (var form = new CatalogEditorForm())
            {
                // When LoadCatalog returns false the window is never shown, but the cached catalog
                // is still removed below. catalogId.Value is safe there because a file was only
                // found for a non-null id.
                if (form.Editor.LoadCatalog(file))
                    form.ShowDialog(owner);
            }
            // The observation entry reads the catalog again.
            CatalogHelper.LoadedCatalogs.Remove(catalogId.Value);
        }

        /// <summary>
        /// Returns the first file, in Directory.GetFiles order, whose root is Catalog with an Id
        /// that parses to catalogId; returns null if the folder is missing or nothing matches. A
        /// file that is not well-formed XML is skipped, but any other exception, such as an
        /// IOException, reaches the caller.
        /// </summary>
        private static string FindCatalogFile(string folder, Guid catalogId)
        {
            if (!Directory.Exists(folder))
                return null;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                try
                {
                    XElement root = XDocument.Load(file).Root;
                    // The root name is compared as an XName with no namespace, so a Catalog root
                    // in a namespace does not match.
                    if (root?.Name == "Catalog" && Guid.TryParse((string)root.Attribute("Id"), out Guid id) && id == catalogId)
                        return file;
                }
                catch (System.Xml.XmlException)
                {
                }
            }
            return null;
        }

        private void Save()
        {
            // With no argument SaveCatalog writes back to Editor.CatalogFile.
            if (Editor.SaveCatalog())
                _status.Text = Translation.Msg(CLASS_NAME, "Saved", "Saved: {0}", Editor.CatalogFile);
        }

        private void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = "Catalog (*.xml)|*.xml", FileName = "Catalog.xml" })
                if (dialog.ShowDialog(this) == DialogResult.OK && Editor.ExportCatalog(dialog.FileName))
                    _status.Text = Translation.Msg(CLASS_NAME, "Exported", "Exported: {0}", dialog.FileName);
        }

        private void Import()
        {
            // An import clears the editor's catalog file, so Save returns false afterwards until a
            // catalog is loaded again.
            using (var dialog = new OpenFileDialog { Filter = "Catalog (*.xml)|*.xml" })
                if (dialog.ShowDialog(this) == DialogResult.OK && Editor.ImportCatalogFile(dialog.FileName))
                    _status.Text = Translation.Msg(CLASS_NAME, "Imported", "Imported: {0}", dialog.FileName);
        }
    }
}
