using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    public partial class WCTemplate
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlArray("ValueLists"), XmlArrayItem("ValueList")]
        public List<TemplateValueList> ValueLists { get; set; } = new List<TemplateValueList>();

        /// <summary>
        /// The target value of a stored value in the named value list: the internal key of the item
        /// whose key is the value (its key when it has no internal key); null when the list or the
        /// item is missing.
        /// </summary>
        public string GetTargetListValue(string valueListName, object value)
        {
            string key = Convert.ToString(value, CultureInfo.InvariantCulture);
            TemplateValueList list = ValueLists.FirstOrDefault(l => l.Name == valueListName);
            TemplateValueListItem item = list?.Items.FirstOrDefault(i => i.Key == key);
            if (item == null)
            {
                return null;
            }

            return string.IsNullOrEmpty(item.InternalKey) ? item.Key : item.InternalKey;
        }
    }

    public partial class TemplateColumn
    {
        /// <summary>The value list the column's values come from, if any.</summary>
        [XmlAttribute]
        public string ValueListName { get; set; }
    }

    /// <summary>A named list of the values a column may take.</summary>
    public class TemplateValueList
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlArray("Items"), XmlArrayItem("Item")]
        public List<TemplateValueListItem> Items { get; set; } = new List<TemplateValueListItem>();
    }

    /// <summary>
    /// A value of a list: the key stored in the database and the internal key the program works
    /// with whatever the template calls it.
    /// </summary>
    public class TemplateValueListItem
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string InternalKey { get; set; }
    }
}
