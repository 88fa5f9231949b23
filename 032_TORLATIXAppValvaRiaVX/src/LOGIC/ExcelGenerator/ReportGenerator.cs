using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Documents.Excel;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using ValvaRia.ExcelExtensions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    /// <summary>
    /// The report generator: reads the chosen fields of the open project's objects of the active
    /// tab (sections, laterals or nodes) and their inspections into a table, and gives it as
    /// XML, as an Excel workbook or as a preview.
    /// </summary>
    public class ReportGenerator
    {
        private readonly Form _parentForm;
        private readonly WCProject _project;
        private DataTable _data;

        public ReportGenerator(Form parentForm, WCProject project)
        {
            _parentForm = parentForm;
            _project = project;
        }

        /// <summary>Only the objects that pass the tab filter chosen for the report.</summary>
        public bool IsUserFilterSelected { get; set; }

        /// <summary>Only completed inspections (with the abandoned ones, when that is set too).</summary>
        public bool QuickFilterCompletedInspections { get; set; }

        /// <summary>Only abandoned inspections (with the completed ones, when that is set too).</summary>
        public bool QuickFilterAbandonedInspections { get; set; }

        /// <summary>Kept for the dialog; the data model holds no mark of a combined inspection, so it restricts nothing.</summary>
        public bool QuickFilterCombinedInspections { get; set; }

        /// <summary>Only each object's latest inspection (by start date).</summary>
        public bool QuickFilterLastInspectionOnly { get; set; }

        /// <summary>The table PrepareData made: one column a chosen field (named by its key, captioned), one row an object or inspection.</summary>
        public DataTable Data => _data;

        /// <summary>
        /// Reads the chosen fields. With an inspection field chosen there is a row for each of the
        /// object's inspections that pass the quick filters (an object without any gets one row of
        /// its own fields, unless a state filter is set); otherwise a row for each object. False
        /// when no field is chosen.
        /// </summary>
        public bool PrepareData(ICollection<FieldControl> allFields)
        {
            List<FieldControl> fields = allFields.Where(f => f.Checked).ToList();
            if (fields.Count == 0)
            {
                _data = null;
                return false;
            }

            var table = new DataTable(ReportGeneratorConfig.ReportTitle);
            foreach (FieldControl field in fields)
                table.Columns.Add(new DataColumn(field.Key, typeof(object)) { Caption = field.Text });

            bool withInspections = fields.Any(f => f.IsInspectionField);
            bool stateFilter = QuickFilterCompletedInspections || QuickFilterAbandonedInspections;
            foreach (var item in ReadObjects())
            {
                List<EntityObjectInspection> inspections = item.Inspections
                    .Where(i => !stateFilter || (QuickFilterCompletedInspections && i.Completed) || (QuickFilterAbandonedInspections && i.Abandoned))
                    .OrderBy(i => i.StartDate ?? DateTime.MinValue)
                    .ToList();
                if (QuickFilterLastInspectionOnly && inspections.Count > 1)
                    inspections = inspections.Skip(inspections.Count - 1).ToList();
                if (stateFilter && inspections.Count == 0)
                    continue;

                IEnumerable<object> rowInspections = withInspections && inspections.Count > 0
                    ? inspections.Select(i => i.Entity)
                    : new object[] { null };
                foreach (object inspection in rowInspections)
                {
                    DataRow row = table.NewRow();
                    foreach (FieldControl field in fields)
                        row[field.Key] = ReadValue(field.IsInspectionField ? inspection : item.Entity, field.FieldName) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
            }

            _data = table;
            return true;
        }

        /// <summary>The prepared rows as XML: a Report element with a Row a row and a Field a chosen field (Name = key, Caption).</summary>
        public XmlDocument CreateXml(ICollection<FieldControl> allFields)
        {
            if (_data == null)
                PrepareData(allFields);

            var document = new XmlDocument();
            XmlElement report = document.CreateElement("Report");
            report.SetAttribute("Title", ReportGeneratorConfig.ReportTitle);
            document.AppendChild(report);
            if (_data == null)
                return document;

            foreach (DataRow dataRow in _data.Rows)
            {
                XmlElement row = document.CreateElement("Row");
                foreach (DataColumn column in _data.Columns)
                {
                    XmlElement field = document.CreateElement("Field");
                    field.SetAttribute("Name", column.ColumnName);
                    field.SetAttribute("Caption", column.Caption);
                    field.InnerText = Convert.ToString(dataRow[column], CultureInfo.InvariantCulture);
                    row.AppendChild(field);
                }
                report.AppendChild(row);
            }
            return document;
        }

        /// <summary>
        /// Asks where to save, then writes the prepared rows as an Excel workbook: a caption row,
        /// then the rows, in the given field order (chosen fields it does not name follow). False
        /// when there is nothing to write or the user cancels.
        /// </summary>
        public bool ExportToExcel(ICollection<FieldControl> allFields, Form owner, ICollection<string> sortedFieldNames)
        {
            if (_data == null && !PrepareData(allFields))
                return false;

            using (var dialog = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", DefaultExt = "xlsx", FileName = ReportGeneratorConfig.ReportTitle + ".xlsx" })
            {
                if (dialog.ShowDialog(owner ?? _parentForm) != DialogResult.OK)
                    return false;

                DataTable table = Sorted(sortedFieldNames);
                var workbook = new Workbook();
                Worksheet sheet = workbook.Worksheets.Add(ReportGeneratorConfig.ReportTitle);
                sheet.SetValueInRow(0, table.Columns.Cast<DataColumn>().Select(c => (object)c.Caption).ToArray());
                for (int r = 0; r < table.Rows.Count; r++)
                    sheet.SetValueInRow(r + 1, table.Rows[r].ItemArray.Select(v => v == DBNull.Value ? null : v).ToArray());
                sheet.AutoFitWithColumn(0, table.Columns.Count);
                // The dialog has asked before an existing file is replaced.
                File.Delete(dialog.FileName);
                workbook.Save(dialog.FileName);
            }
            return true;
        }

        /// <summary>Shows the prepared rows, in the given field order, in a window over the parent form.</summary>
        public void GeneratePreview(ICollection<FieldControl> allFields, ICollection<string> sortedFieldNames)
        {
            if (_data == null && !PrepareData(allFields))
                return;

            DataTable table = Sorted(sortedFieldNames);
            using (var preview = new Form { Text = ReportGeneratorConfig.ReportTitle, Width = 800, Height = 500, StartPosition = FormStartPosition.CenterParent })
            using (var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = table })
            {
                preview.Controls.Add(grid);
                grid.DataBindingComplete += (s, e) =>
                {
                    foreach (DataGridViewColumn column in grid.Columns)
                        column.HeaderText = table.Columns[column.DataPropertyName].Caption;
                };
                preview.ShowDialog(_parentForm);
            }
        }

        /// <summary>A copy of the prepared table with the named fields (key or property name) first, in that order.</summary>
        private DataTable Sorted(ICollection<string> sortedFieldNames)
        {
            List<DataColumn> columns = _data.Columns.Cast<DataColumn>().ToList();
            var order = new List<DataColumn>();
            foreach (string name in sortedFieldNames ?? new string[0])
            {
                DataColumn column = columns.FirstOrDefault(c => c.ColumnName == name) ?? columns.FirstOrDefault(c => c.ColumnName.EndsWith("." + name));
                if (column != null && !order.Contains(column))
                    order.Add(column);
            }
            order.AddRange(columns.Where(c => !order.Contains(c)));

            DataTable sorted = _data.DefaultView.ToTable(_data.TableName, false, order.Select(c => c.ColumnName).ToArray());
            foreach (DataColumn column in sorted.Columns)
                column.Caption = _data.Columns[column.ColumnName].Caption;
            return sorted;
        }

        /// <summary>The live objects of the active tab in their sort order (those the report's tab filter passes, when it is chosen), each with its live inspections.</summary>
        private IEnumerable<(object Entity, List<EntityObjectInspection> Inspections)> ReadObjects()
        {
            WCUSEREntities context = _project.UserDatabase.Entity;
            SewerItemType type = _project.ActiveSecLatNod == "NOD" ? SewerItemType.Node
                : _project.ActiveSecLatNod == "LAT" ? SewerItemType.Lateral : SewerItemType.Section;

            HashSet<Guid> passing = null;
            VXFilterQueryDefinition query = IsUserFilterSelected ? (VxFilterProvider.VxFilter as VxFilter)?.GetTabFilter(type) : null;
            if (query != null)
                passing = new HashSet<Guid>(type == SewerItemType.Node
                    ? ((VxFilter)VxFilterProvider.VxFilter).PrepareQuery<NODE>(query, type).ExecuteKeyQuery()
                    : ((VxFilter)VxFilterProvider.VxFilter).PrepareQuery<SECTION>(query, type).ExecuteKeyQuery());

            if (type == SewerItemType.Node)
            {
                foreach (NODE node in context.NODE.Where(n => n.OBJ_Deleted == null).OrderBy(n => n.OBJ_SortOrder).ToList())
                    if (passing == null || passing.Contains(node.OBJ_PK))
                        yield return (node, node.NODINSP.Where(i => i.INS_Deleted == null)
                            .Select(i => new EntityObjectInspection(i, i.INS_StartDate, i.V_INS_Completed, i.V_INS_Abandoned)).ToList());
            }
            else
            {
                string pipeType = type == SewerItemType.Lateral ? "LAT" : "SEC";
                foreach (SECTION section in context.SECTION.Where(s => s.OBJ_Deleted == null && s.OBJ_Type == pipeType).OrderBy(s => s.OBJ_SortOrder).ToList())
                    if (passing == null || passing.Contains(section.OBJ_PK))
                        yield return (section, section.SECINSP.Where(i => i.INS_Deleted == null)
                            .Select(i => new EntityObjectInspection(i, i.INS_StartDate, i.V_INS_Completed, i.V_INS_Abandoned)).ToList());
            }
        }

        private static object ReadValue(object entity, string propertyName)
        {
            PropertyInfo property = entity?.GetType().GetProperty(propertyName);
            return property?.GetValue(entity);
        }

        private sealed class EntityObjectInspection
        {
            public EntityObjectInspection(object entity, DateTime? startDate, bool completed, bool abandoned)
            {
                Entity = entity;
                StartDate = startDate;
                Completed = completed;
                Abandoned = abandoned;
            }

            public object Entity { get; }
            public DateTime? StartDate { get; }
            public bool Completed { get; }
            public bool Abandoned { get; }
        }
    }
}
