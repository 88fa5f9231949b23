using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    /// <summary>
    /// One field the report generator offers: a column of a template view (the object's or its
    /// inspection's), shown under its caption; checked when it goes into the report.
    /// </summary>
    public class FieldControl : CheckBox
    {
        public FieldControl(string viewName, string fieldName, string caption)
        {
            ViewName = viewName;
            FieldName = fieldName;
            Text = caption;
            AutoSize = true;
        }

        /// <summary>The template view the field belongs to (for example detail_s or detail_s_inspection).</summary>
        public string ViewName { get; }

        /// <summary>The table property the field reads.</summary>
        public string FieldName { get; }

        /// <summary>The field's name in the report and in saved settings: view and property.</summary>
        public string Key => ViewName + "." + FieldName;

        /// <summary>Whether the field reads the inspection rather than the object.</summary>
        public bool IsInspectionField => ViewName.EndsWith("_inspection");
    }
}
