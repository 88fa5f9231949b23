using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    /// <summary>
    /// The report generator's settings as saved to a file: the title, every offered field with
    /// whether it is chosen, and the chosen fields' order.
    /// </summary>
    [XmlRoot("ReportGenerator")]
    public class ReportGeneratorSerializationFieldList
    {
        public ReportGeneratorSerializationFieldList()
        {
        }

        public ReportGeneratorSerializationFieldList(string title, ICollection<FieldControl> allFields, ICollection<FieldControl> sortedFields)
        {
            Title = title;
            Fields = allFields.Select(f => new SerializedField { Key = f.Key, Selected = f.Checked }).ToList();
            SortedFields = sortedFields.Select(f => f.Key).ToList();
        }

        public string Title { get; set; }

        [XmlArrayItem("Field")]
        public List<SerializedField> Fields { get; set; } = new List<SerializedField>();

        [XmlArrayItem("Key")]
        public List<string> SortedFields { get; set; } = new List<string>();

        /// <summary>
        /// Checks the offered fields as saved (a field the file does not name is left unchecked)
        /// and gives back the saved order of those that are offered.
        /// </summary>
        public List<FieldControl> ApplyTo(ICollection<FieldControl> allFields)
        {
            var selected = new HashSet<string>(Fields.Where(f => f.Selected).Select(f => f.Key));
            foreach (FieldControl field in allFields)
                field.Checked = selected.Contains(field.Key);
            return SortedFields.Select(key => allFields.FirstOrDefault(f => f.Key == key)).Where(f => f != null).ToList();
        }

        public class SerializedField
        {
            [XmlAttribute]
            public string Key { get; set; }

            [XmlAttribute]
            public bool Selected { get; set; }
        }
    }
}
