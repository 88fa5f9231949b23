/*
 * Keeps all catalog tables in one CatalogDataSet and binds a grid editor to each. It chains the
 * grids as master and detail, so selecting a row filters the dependent grids and presets their
 * foreign keys for new rows. LoadCatalog empties the tables, turns the catalog XML into rows of
 * CATVER, CATALOG, CLASS, BASECODE, CHAREXT, PARAM and LIST, and marks them unchanged. SaveCatalog
 * rebuilds only the CodeClasses subtree of the kept XDocument from the live rows and writes it.
 * ExportCatalog and ImportCatalogFile move every table through a data set XML file with schema; an
 * import detaches the XML document, so SaveCatalog returns false until the next LoadCatalog.
 * Progress, errors and the loaded state are reported through events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using static TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// The observation catalog editor: a catalog of the template catalog (the XML file in the
    /// templates' Catalogs folder: catalog, code classes, codes with their characterisations,
    /// parameters and list entries) read into the catalog tables, edited in the grids and written
    /// back; a catalog data set file (all tables) can be exported and imported.
    /// </summary>
    public partial class ObservationCatalogEditor
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.ObservationCatalogEditor";

        /// <summary>
        /// Every grid below is bound to this data set, so an edit in one grid is seen by the others
        /// and by Save and Export.
        /// </summary>
        private readonly CatalogDataSet m_catalogData = new CatalogDataSet();
        private bool m_viewDeletedShow;
        private bool m_loadFromXML;
        private bool m_catalogLoaded;
        private DataRow m_currentCatalog;
        private DataRow m_currentProfile;
        private long m_currentStyle;
        /// <summary>
        /// Collects the protocol lines written during the session; BindLogAndTrash copies them into
        /// the log tab.
        /// </summary>
        private StringWriter m_textWriter = new StringWriter();
        private int m_editorObsSize, m_editorRatSize, m_editorProfileSize, m_editorRehabSize;
        private List<AdvancedItem> m_listColumnID;
        private List<ColumnIdSpec> _columnIdSpecs;
        private List<CatalogColumn> m_catalogCols;
        private List<CatalogColumn> m_paramXCols;
        /// <summary>
        /// The loaded catalog XML is kept so SaveCatalog can replace its CodeClasses and keep every
        /// other part. ImportCatalogFile sets it to null, after which SaveCatalog returns false.
        /// </summary>
        private XDocument m_catalogFile;

        public event ObservationCatalogEditor_OnUpdateProgress OnUpdateProgress;

        public event CatalogEditorErrorHandler OnError;

        public event ObservationCatalogEditor_OnLoadedStatus OnLoadedStatus;

        public ObservationCatalogEditor()
        {
            InitializeComponent();
            editorCatalogHeader.Bind(m_catalogData, "CATALOG", "Catalog");
            editorCatalog.Bind(m_catalogData, "COL", "Columns");
            editorObsClass.Bind(m_catalogData, "CLASS", "Code classes");
            editorObsBC.Bind(m_catalogData, "BASECODE", "Codes");
            // editorObsExt1 and editorObsExt2 share the CHAREXT table. Ext1 shows
            // characterisations with no parent characterisation, and Ext2 shows the children of
            // the row selected in Ext1.
            editorObsExt1.Bind(m_catalogData, "CHAREXT", "Characterisation 1");
            editorObsExt2.Bind(m_catalogData, "CHAREXT", "Characterisation 2");
            editorParam.Bind(m_catalogData, "PARAM", "Parameters");
            editorList.Bind(m_catalogData, "LIST", "List entries");
            editorParamX.Bind(m_catalogData, "PARAMX", "Parameter columns");
            editorLC.Bind(m_catalogData, "LC", "List classes");
            editorCLX.Bind(m_catalogData, "CLX", "Columns of list classes");
            editorPT.Bind(m_catalogData, "PT", "Profile types");
            editorCT.Bind(m_catalogData, "CT", "Column types");
            editorProfile.Bind(m_catalogData, "CATPRO", "Profiles");
            editorCPX.Bind(m_catalogData, "CPX", "Profile columns");
            editorDAT.Bind(m_catalogData, "DAT", "Profile data");
            editorCOLT.Bind(m_catalogData, "COLT", "Column types of columns");
            editorRating.Bind(m_catalogData, "RATING", "Ratings");
            editorRatObj.Bind(m_catalogData, "RATOBJ", "Object formulas");
            editorRatOvr.Bind(m_catalogData, "RATOVR", "Override formulas");
            editorRatParam.Bind(m_catalogData, "RATPARAM", "Parameter formulas");
            editorTrash.Bind(m_catalogData, "CATTRASH", "Trash");
            // These are the editors' own column lists, not copies, so later changes to them act on
            // the grids.
            m_catalogCols = editorCatalog.Columns;
            m_paramXCols = editorParamX.Columns;

            // The selection of a row narrows the editors of its parts.
            Follow(editorObsClass, "CLASS_PK", (editorObsBC, "BC_Class_REF"));
            // A base code narrows the parameters to itself. FollowCode, subscribed below, narrows
            // them further to the selected characterisation of either characterisation grid.
            Follow(editorObsBC, "BC_PK", (editorObsExt1, "CE_BaseCode_REF"), (editorParam, "PARAM_Code_REF"), (editorParamX, "PX_Code_REF"));
            // Until a base code is selected, Ext1 shows only characterisations with no parent.
            editorObsExt1.Requery("CE_CharExt_REF Is Null");
            Follow(editorObsExt1, "CE_PK", (editorObsExt2, "CE_CharExt_REF"));
            editorObsExt1.CurrentRowChanged += (s, e) => { if (editorObsExt1.CurrentRow != null) FollowCode(editorObsExt1.CurrentRow["CE_PK"]); };
            editorObsExt2.CurrentRowChanged += (s, e) => { if (editorObsExt2.CurrentRow != null) FollowCode(editorObsExt2.CurrentRow["CE_PK"]); };
            Follow(editorParam, "PARAM_PK", (editorList, "LIST_Param_FK"));
            Follow(editorLC, "LC_PK", (editorCLX, "CLX_ListClass_REF"));
            Follow(editorProfile, "PRO_PK", (editorCPX, "CPX_Profile_REF"), (editorDAT, "DAT_Profile_REF"));
            // A null selection keeps the last profile, so the title and style keep a profile after
            // the grid loses its current row.
            editorProfile.CurrentRowChanged += (s, e) => { m_currentProfile = editorProfile.CurrentRow ?? m_currentProfile; SetTitleAndStyle(); };
            Follow(editorCatalog, "COL_PK", (editorCOLT, "COLT_Column_REF"));
            Follow(editorRating, "RAT_PK", (editorRatObj, "RAO_Rating_REF"), (editorRatOvr, "RAV_Rating_REF"), (editorRatParam, "RAP_Rating_REF"));
            editorCatalogHeader.CurrentRowChanged += (s, e) =>
            {
                // A null row or a reselection of the same catalog is ignored, so the cached column
                // id list is only cleared for a different catalog.
                if (editorCatalogHeader.CurrentRow == null || editorCatalogHeader.CurrentRow == m_currentCatalog)
                    return;
                m_currentCatalog = editorCatalogHeader.CurrentRow;
                m_listColumnID = null;
                SetTitleAndStyle();
            };
        }

        /// <summary>The editor's catalog tables.</summary>
        public CatalogDataSet CatalogBase => m_catalogData;

        /// <summary>The catalog file being edited (a catalog of the template catalog); null before one is opened.</summary>
        public string CatalogFile { get; private set; }

        /// <summary>True once a catalog is loaded; tells OnLoadedStatus when it changes.</summary>
        public bool CatalogLoaded
        {
            get => m_catalogLoaded;
            // The event is raised on every assignment, even an unchanged value. A load therefore
            // reports false from ClearEditor and then true.
            private set
            {
                m_catalogLoaded = value;
                OnLoadedStatus?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Each detail pair is a grid and its foreign key column. When the master row changes, the
        /// detail is filtered to the master key and that key becomes the default of the column for
        /// new rows.
        /// </summary>
        private static void Follow(CatalogEditor master, string key, params (CatalogEditor Editor, string Column)[] details)
        {
            master.CurrentRowChanged += (s, e) =>
            {
                object value = master.CurrentRow?[key];
                foreach (var (editor, column) in details)
                {
                    // Without a Guid key (no row, or a DBNull key) the filter needs a column that
                    // is both null and not null, so the detail grid shows no rows. For a key such
                    // as 3f2a… the filter reads "BC_Class_REF = '3f2a…'".
                    string filter = value is Guid id ? $"{column} = '{id}'" : $"{column} Is Null AND {column} Is Not Null";
                    // Below a base code only first-level characterisations belong in Ext1; deeper
                    // ones appear in Ext2.
                    if (editor.Table.TableName == "CHAREXT" && column == "CE_BaseCode_REF")
                        filter += " AND CE_CharExt_REF Is Null";
                    // DBNull rather than null is stored when there is no master row, so new detail
                    // rows get a null foreign key.
                    editor.DefaultValues[column] = value ?? DBNull.Value;
                    editor.Requery(filter);
                }
            };
        }

        /// <summary>A characterisation selected: the parameters shown are its own; new characterisations below it keep its base code.</summary>
        private void FollowCode(object key)
        {
            // A DBNull key is ignored, and the filters set by the base code stay in place.
            if (!(key is Guid id))
                return;
            editorParam.Requery($"PARAM_Code_REF = '{id}'");
            editorParam.DefaultValues["PARAM_Code_REF"] = id;
            editorParamX.Requery($"PX_Code_REF = '{id}'");
            editorParamX.DefaultValues["PX_Code_REF"] = id;
            // Ext2's parent default is set by Follow; the base code default comes from the current
            // base code row, so a child characterisation keeps the code it extends.
            editorObsExt2.DefaultValues["CE_BaseCode_REF"] = editorObsBC.CurrentRow?["BC_PK"] ?? DBNull.Value;
        }

        /// <summary>Empties all tables and the shown file information.</summary>
        public void ClearEditor()
        {
            // CatalogFile and the kept XML document are not touched here; LoadCatalog sets them
            // again after a successful read.
            m_catalogData.Clear();
            m_currentCatalog = null;
            m_currentProfile = null;
            m_currentStyle = 0;
            m_listColumnID = null;
            m_loadFromXML = false;
            CatalogLoaded = false;
            foreach (TextBox box in new[] { textFileName, textSchemaFileName, textSchemaVersion, textSchemaDate, textSchemaMemo })
                box.Text = "";
        }

        /// <summary>The list entries' parameter column offers the catalog's parameters; with refresh the choices are read again.</summary>
        void AppendPARAM(bool refresh)
        {
            // Single throws unless exactly one column has this key, so the list grid must define
            // LIST_Param_FK once.
            CatalogColumn column = editorList.Columns.Single(c => c.Key == "LIST_Param_FK");
            if (column.ListItems != null && !refresh)
                return;
            // The caption falls back to the column id and then to an empty string. For example, a
            // parameter with no caption and column "DIA" is offered as "DIA", keyed by its
            // PARAM_PK.
            column.ListItems = m_catalogData.Live("PARAM").Select(r => new AdvancedItem(new[] { r.Field<string>("PARAM_Caption") ?? r.Field<string>("PARAM_Column_ID") ?? "" }, r["PARAM_PK"])).ToList();
            column.Visible = true;
        }

        /// <summary>The current profile is the catalog's first; profile columns offer the catalog's columns.</summary>
        void AppendCATPRO()
        {
            // With no profile rows the current profile becomes null. The column choices below are
            // rebuilt on every call, unlike AppendPARAM.
            m_currentProfile = m_catalogData.Live("CATPRO").FirstOrDefault();
            CatalogColumn column = editorCPX.Columns.Single(c => c.Key == "CPX_Column_REF");
            column.ListItems = m_catalogData.Live("COL").Select(r => new AdvancedItem(new[] { r.Field<string>("COL_Column_ID") ?? "" }, r["COL_PK"])).ToList();
            column.Visible = true;
        }

        void tabCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A catalog row that was removed from its table is Detached, so the first live catalog
            // row takes its place.
            if (m_currentCatalog == null || m_currentCatalog.RowState == DataRowState.Detached)
                m_currentCatalog = m_catalogData.Live("CATALOG").FirstOrDefault();
            SetTitleAndStyle();
            TabPage page = tabCatalog.SelectedTab;
            // Only the observation tab needs the column id list, and only when a catalog row
            // exists.
            if (page == pageObservation)
            {
                if (m_currentCatalog != null)
                    PopulateColumnIdList();
                SizeObservationTab();
            }
            else if (page == pageScoring)
                SizeScoreTab();
            else if (page == pageProfile)
                SizeProfileTab();
            else if (page == pageRehabilitation)
                SizeRehabilitationTab();
            else if (page == pageLog)
                BindLogAndTrash();
        }

        /// <summary>The formula editors are shown only for a catalog that has ratings.</summary>
        void SwitchFormulaColumns()
        {
            // Ratings are counted from the live rows, so a catalog whose only ratings are marked
            // deleted shows no formula editors.
            bool scoring = m_catalogData.Live("RATING").Length > 0;
            editorRatObj.Visible = editorRatOvr.Visible = editorRatParam.Visible = scoring;
        }

        /// <summary>The number of rows of each catalog part (deleted rows not counted).</summary>
        void Statistics()
        {
            // Produces one line per table, for example "CLASS: 12".
            labelStatistics.Text = string.Join(Environment.NewLine, new[] { "CLASS", "BASECODE", "CHAREXT", "PARAM", "LIST", "COL", "CATPRO", "RATING" }
                .Select(t => $"{t}: {m_catalogData.Live(t).Length}"));
        }

        void BindLogAndTrash()
        {
            textLog.Text = m_textWriter.ToString();
            // A null filter shows the whole trash table.
            editorTrash.Requery(null);
        }

        void checkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            m_viewDeletedShow = checkShowDeleted.Checked;
            // Applies to every grid except the trash grid, whose rows are left as they are.
            foreach (CatalogEditor editor in new[] { editorCatalogHeader, editorCatalog, editorObsClass, editorObsBC, editorObsExt1, editorObsExt2, editorParam, editorList, editorParamX,
                editorLC, editorCLX, editorPT, editorCT, editorProfile, editorCPX, editorDAT, editorCOLT, editorRating, editorRatObj, editorRatOvr, editorRatParam })
                editor.ShowDeleted = m_viewDeletedShow;
        }

        #region Catalog file of the template catalog

        /// <summary>
        /// Reads a catalog of the template catalog (&lt;Catalog Id Name ObjectType Country Language
        /// BaseType CustomType&gt;&lt;CodeClasses&gt;&lt;CodeClass Id Code Text&gt;&lt;Code Id Code Text
        /// TypeFlags&gt;&lt;Param Column Text Type Mandatory&gt;&lt;Item Key Text Internal/&gt;…, an extension
        /// step being a Code inside a Code) into the tables.
        /// </summary>
        public bool LoadCatalog(string path)
        {
            // The tables are emptied before the file is read, so a file that fails to load leaves
            // an empty editor.
            ClearEditor();
            try
            {
                // Only I/O, XML and access errors are reported here; any other exception reaches
                // the caller.
                m_catalogFile = XDocument.Load(path);
            }
            catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException || ex is UnauthorizedAccessException)
            {
                ShowError(ex, CLASS_NAME, "LoadCatalog()");
                return false;
            }
            XElement root = m_catalogFile.Root;
            // KeyOf makes a new Guid when the Id is missing or does not parse. A catalog without
            // Ids gets different keys on each load, and SaveCatalog then writes those keys as Id
            // attributes.
            Guid catalogKey = KeyOf(root);
            // Rows.Add takes the values by position, so each list here and below must follow the
            // column order of its table in the schema. The version defaults to "1" and the date is
            // the file's last write time.
            m_catalogData.Tables["CATVER"].Rows.Add(Guid.NewGuid(), (string)root.Attribute("Version") ?? "1", File.GetLastWriteTime(path), (string)root.Attribute("Memo"));
            m_catalogData.Tables["CATALOG"].Rows.Add(catalogKey, (string)root.Attribute("Name"), (string)root.Attribute("ObjectType"), (string)root.Attribute("Country"),
                (string)root.Attribute("Language"), (string)root.Attribute("BaseType"), (string)root.Attribute("CustomType"), 0L, CatalogCrypto.PlainMarker);
            foreach (XElement codeClass in root.Elements("CodeClasses").Elements("CodeClass"))
            {
                Guid classKey = KeyOf(codeClass);
                m_catalogData.Tables["CLASS"].Rows.Add(classKey, catalogKey, (string)codeClass.Attribute("Code"), (string)codeClass.Attribute("Text"));
                foreach (XElement code in codeClass.Elements("Code"))
                {
                    Guid codeKey = KeyOf(code);
                    // The two nulls fill the base code's columns between the text and the type
                    // flags, following the table's column order.
                    m_catalogData.Tables["BASECODE"].Rows.Add(codeKey, classKey, (string)code.Attribute("Code"), (string)code.Attribute("Text"), null, null, Flags(code));
                    LoadParams(codeKey, code);
                    // A Code nested in a Code is a characterisation; the first level has no parent
                    // characterisation.
                    foreach (XElement ext in code.Elements("Code"))
                        LoadExtension(codeKey, null, ext);
                }
            }
            CatalogFile = path;
            textFileName.Text = path;
            textSchemaFileName.Text = Path.Combine(m_catalogData.SchemaPath, m_catalogData.DefaultSchema);
            CatalogVersion version = m_catalogData.Version()[0];
            textSchemaVersion.Text = version.Version;
            textSchemaDate.Text = version.Date.ToShortDateString();
            // Accepting the rows marks them Unchanged, so only edits made after loading count as
            // changes and deletions.
            m_catalogData.AcceptChanges();
            WriteProtocoll($"{TimeStamp():G} {path}: {m_catalogData.Live("CLASS").Length} classes, {m_catalogData.Live("BASECODE").Length} codes read");
            AppendPARAM(true);
            AppendCATPRO();
            // Called directly so the current tab is refreshed for the new data, just as if the tab
            // had been selected.
            tabCatalog_SelectedIndexChanged(tabCatalog, EventArgs.Empty);
            editorCatalog.Requery(null);
            Statistics();
            BindLogAndTrash();
            m_loadFromXML = false;
            CatalogLoaded = true;
            return true;
        }

        private void LoadExtension(Guid baseCode, Guid? parent, XElement element)
        {
            // Recursion keeps the base code for every level and passes its own key as the parent
            // of the next level. For Code A > Code B > Code C, B has no parent and C has B's key,
            // both with base code A.
            Guid key = KeyOf(element);
            m_catalogData.Tables["CHAREXT"].Rows.Add(key, baseCode, (object)parent ?? DBNull.Value, (string)element.Attribute("Code"), (string)element.Attribute("Text"), null, null, Flags(element));
            LoadParams(key, element);
            foreach (XElement child in element.Elements("Code"))
                LoadExtension(baseCode, key, child);
        }

        /// <summary>
        /// The explicit XAttribute casts give null for a missing attribute. A value that is present
        /// but not a valid xsd boolean or decimal throws a FormatException, which LoadCatalog does
        /// not catch; a missing Mandatory becomes false.
        /// </summary>
        private void LoadParams(Guid codeKey, XElement code)
        {
            foreach (XElement param in code.Elements("Param"))
            {
                Guid paramKey = KeyOf(param);
                m_catalogData.Tables["PARAM"].Rows.Add(paramKey, codeKey, (string)param.Attribute("Column"), (string)param.Attribute("Text"), null, null,
                    (string)param.Attribute("Type"), (bool?)param.Attribute("Mandatory") ?? false,
                    (decimal?)param.Attribute("RangeFrom"), (decimal?)param.Attribute("RangeTo"), (decimal?)param.Attribute("Steps"), (string)param.Attribute("Unit"));
                foreach (XElement item in param.Elements("Item"))
                    m_catalogData.Tables["LIST"].Rows.Add(KeyOf(item), paramKey, (string)item.Attribute("Key"), (string)item.Attribute("Text"), (string)item.Attribute("Internal"));
            }
        }

        /// <summary>Writes the tables back into the catalog file (its templates and other parts stay); rows marked deleted are left out.</summary>
        public bool SaveCatalog(string path = null)
        {
            path = path ?? CatalogFile;
            // Returns false before anything is written when there is no XML document (for example
            // after an import) or no path.
            if (m_catalogFile == null || path == null)
                return false;
            Validate();
            XElement root = m_catalogFile.Root;
            DataRow catalog = m_catalogData.Live("CATALOG").FirstOrDefault();
            // Only these six root attributes are updated. A DBNull column becomes null, and
            // SetAttributeValue with null removes the attribute.
            if (catalog != null)
                foreach (var (attribute, column) in new[] { ("Name", "CAT_Description"), ("ObjectType", "CAT_ObjectType"), ("Country", "CAT_Country"), ("Language", "CAT_Language"), ("BaseType", "CAT_BaseType"), ("CustomType", "CAT_CustomType") })
                    root.SetAttributeValue(attribute, catalog[column] as string);
            var classes = new XElement("CodeClasses");
            foreach (DataRow cls in m_catalogData.Live("CLASS"))
            {
                var element = new XElement("CodeClass", Attributes(cls["CLASS_PK"], cls["CLASS_Code"], cls["CLASS_Item"]));
                // The base code's key is passed both as the element key and as the base code, with
                // a null parent, so CodeElement starts with the first-level characterisations.
                foreach (DataRow code in m_catalogData.Live("BASECODE").Where(r => Equals(r["BC_Class_REF"], cls["CLASS_PK"])))
                    element.Add(CodeElement(code["BC_PK"], code["BC_Code"], code["BC_Item"], code["BC_TypeFlags"], code["BC_PK"], null));
                classes.Add(element);
            }
            // The rebuilt CodeClasses is added as the last child of the root, whatever its
            // position in the file was.
            root.Elements("CodeClasses").Remove();
            root.Add(classes);
            try
            {
                m_catalogFile.Save(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                ShowError(ex, CLASS_NAME, "SaveCatalog()");
                return false;
            }
            // Changes are accepted only after a successful write; when the save fails they stay
            // pending and the rows keep their state.
            m_catalogData.AcceptChanges();
            WriteProtocoll($"{TimeStamp():G} {path} saved");
            return true;
        }

        private XElement CodeElement(object key, object code, object text, object flags, object baseCode, object parent)
        {
            var element = new XElement("Code", Attributes(key, code, text));
            // TypeFlags is written only for a non-zero long, so a DBNull or 0 produces no
            // attribute, and Flags reads that back as 0.
            if (flags is long value && value != 0)
                element.SetAttributeValue("TypeFlags", value.ToString(CultureInfo.InvariantCulture));
            foreach (DataRow param in m_catalogData.Live("PARAM").Where(r => Equals(r["PARAM_Code_REF"], key)))
            {
                var p = new XElement("Param", new XAttribute("Id", param["PARAM_PK"]));
                foreach (var (attribute, column) in new[] { ("Column", "PARAM_Column_ID"), ("Text", "PARAM_Caption"), ("Type", "PARAM_Type") })
                    if (param[column] is string s)
                        p.SetAttributeValue(attribute, s);
                // Mandatory is written only when true, because a missing attribute reads back as
                // false.
                if (param["PARAM_Mandatory"] is bool mandatory && mandatory)
                    p.SetAttributeValue("Mandatory", "true");
                // The invariant culture keeps the decimal point, so 2.5 is written as "2.5" under
                // any locale, as the invariant reading in LoadParams expects.
                foreach (var (attribute, column) in new[] { ("RangeFrom", "PARAM_RangeFrom"), ("RangeTo", "PARAM_RangeTo"), ("Steps", "PARAM_Steps"), ("Unit", "PARAM_Unit") })
                    if (!param.IsNull(column))
                        p.SetAttributeValue(attribute, Convert.ToString(param[column], CultureInfo.InvariantCulture));
                foreach (DataRow item in m_catalogData.Live("LIST").Where(r => Equals(r["LIST_Param_FK"], param["PARAM_PK"])))
                {
                    var i = new XElement("Item", new XAttribute("Id", item["LIST_PK"]));
                    foreach (var (attribute, column) in new[] { ("Key", "LIST_Key"), ("Text", "LIST_Caption"), ("Internal", "LIST_Description") })
                        if (item[column] is string s)
                            i.SetAttributeValue(attribute, s);
                    p.Add(i);
                }
                element.Add(p);
            }
            // A null parent selects first-level characterisations of the base code; otherwise the
            // children of the given characterisation are selected. Each match recurses with its
            // own key as the next parent, mirroring LoadExtension.
            foreach (DataRow ext in m_catalogData.Live("CHAREXT").Where(r => Equals(r["CE_BaseCode_REF"], baseCode) && (parent == null ? r.IsNull("CE_CharExt_REF") : Equals(r["CE_CharExt_REF"], parent))))
                element.Add(CodeElement(ext["CE_PK"], ext["CE_Code"], ext["CE_Item"], ext["CE_TypeFlags"], baseCode, ext["CE_PK"]));
            return element;
        }

        /// <summary>
        /// A missing code or text gives a null entry, and XElement skips null content, so only the
        /// Id attribute is always written.
        /// </summary>
        private static object[] Attributes(object key, object code, object text) =>
            new object[] { new XAttribute("Id", key), code is string c ? new XAttribute("Code", c) : null, text is string t ? new XAttribute("Text", t) : null };

        private static Guid KeyOf(XElement element) => Guid.TryParse((string)element.Attribute("Id"), out Guid key) ? key : Guid.NewGuid();

        /// <summary>
        /// For example TypeFlags="5" gives 5; a missing or non-integer value gives 0.
        /// </summary>
        private static long Flags(XElement element) =>
            long.TryParse((string)element.Attribute("TypeFlags"), NumberStyles.Integer, CultureInfo.InvariantCulture, out long flags) ? flags : 0;

        #endregion

        #region Catalog data set file

        /// <summary>Writes all tables (rows not marked deleted unless shown) as a plain catalog data set file with its schema.</summary>
        public bool ExportCatalog(string path)
        {
            Validate();
            // Clone copies only the structure of the tables, so ExportTable fills the empty target
            // tables one by one.
            DataSet target = m_catalogData.Clone();
            bool success = true;
            foreach (DataTable table in target.Tables.Cast<DataTable>().ToList())
                success &= ExportTable(target, table.TableName, false, out int _);
            foreach (DataRow row in target.Tables["CATALOG"].Rows)
                row["CAT_Check"] = CatalogCrypto.PlainMarker;
            target.AcceptChanges();
            // The file is written even when a table reported failure; the return value is the only
            // sign of it.
            target.WriteXml(path, XmlWriteMode.WriteSchema);
            WriteProtocoll($"{TimeStamp():G} exported to {path}");
            return success;
        }

        /// <summary>Reads a catalog data set file; an encrypted catalog is refused with a message.</summary>
        public bool ImportCatalogFile(string path)
        {
            var source = new DataSet();
            // The file's own schema is read with the data, so the tables are built from it and not
            // from the editor's data set.
            source.ReadXml(path, XmlReadMode.ReadSchema);
            if (CatalogCrypto.IsEncrypted(source))
            {
                ShowError(new NotSupportedException(CatalogCrypto.Refusal), CLASS_NAME, "ImportCatalogFile()");
                return false;
            }
            // The data now comes from a data set file, so the XML document and its path are
            // dropped, and SaveCatalog returns false until LoadCatalog runs again.
            m_catalogFile = null;
            CatalogFile = null;
            bool success = ImportCatalog(source, true, path);
            WriteProtocoll($"{TimeStamp():G} imported {path}" + (success ? "" : " with errors"));
            BindLogAndTrash();
            return success;
        }

        #endregion
    }
}
