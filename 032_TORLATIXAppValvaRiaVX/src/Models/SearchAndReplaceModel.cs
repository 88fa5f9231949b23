using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// What the search and replace dialog holds: the columns it offers and the replacements the
    /// user entered.
    /// </summary>
    public class SearchAndReplaceModel
    {
        public List<SearchColumn> SearchColumns { get; } = new List<SearchColumn>();

        public List<SearchAndReplaceItem> Replacements { get; } = new List<SearchAndReplaceItem>();

        /// <summary>The replacements that name a column; the others are rows the user left empty.</summary>
        public List<SearchAndReplaceItem> GetReplacementsToExecute()
        {
            return Replacements.Where(item => item.Column != null).ToList();
        }

        /// <summary>Stores the replacements to run (column, search and replace text) in the user's configuration folder.</summary>
        public void SaveCurrentOptions()
        {
            string filePath = Path.Combine(V9DataStructure.RootFolder, "Common", "Config", "SearchAndReplaceUserConfig.conf");
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            var options = GetReplacementsToExecute().Select(item => new SavedReplacement
            {
                TableName = item.Column.TableName,
                BoundColumn = item.Column.BoundColumn,
                SearchValue = item.SearchValue?.ToString(),
                ReplaceValue = item.ReplaceValue?.ToString(),
            }).ToList();
            using (var writer = new StreamWriter(filePath))
            {
                new XmlSerializer(typeof(List<SavedReplacement>)).Serialize(writer, options);
            }
        }

        /// <summary>A replacement as the options file stores it.</summary>
        public class SavedReplacement
        {
            public string TableName { get; set; }

            public string BoundColumn { get; set; }

            public string SearchValue { get; set; }

            public string ReplaceValue { get; set; }
        }
    }
}
