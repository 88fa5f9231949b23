/*
 * Turns one mapping XML file into a selectable option: the constructor derives a label from the
 * path, then collects the uppercased V8Column values under the root's "_Standard..." elements,
 * which IsMatching checks keys against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;


namespace TORLATIX.ValvaRia.APPS.Converter
{
    internal class MappingFileItem
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Converter.MappingFileItem";
        private HashSet<string> _validFiles = new HashSet<string>();

        public MappingFileItem(string filePath)
        {
            if (filePath.EndsWith("Mapping.xml"))
            {
                Text = Translation.Txt(CLASS_NAME, "txtDefaultMappingOption", "Default Mapping");
            }
            else
            {
                // Strips the mapping folder plus "Mapping_", so ".../Mapping_Custom.xml" becomes
                // "Custom"; paths outside that folder keep their full path and extension.
                Text = filePath.Replace(System.IO.Path.Combine(TORLATIXCommon.Application.Environment.MappingPath, "Mapping_"), "");
                if (Text != filePath) 
                {
                    Text = Text.Replace(".xml", "");
                }
            }
            Path = filePath;
            // Needs Path set first, since it loads the file from it.
            ReadAllowedFiles();
        }

        private void ReadAllowedFiles()
        {
            XDocument xDocument = XDocument.Load(Path);
            IEnumerable<XElement> standards = xDocument.Elements().First().Elements().Where(x => x.Name.ToString().StartsWith("_Standard"));
            // Only the first V8Column child of each element counts; missing or blank values are
            // skipped.
            var assignments = standards.Select(standard => standard.Elements().FirstOrDefault(x => x.Name == "V8Column")?.Value).Where(x => !string.IsNullOrWhiteSpace(x));
            foreach (string item in assignments) 
            {
                _validFiles.Add(item.ToUpper());
            }
        }

        public string Text { get; private set; }

        public string Path { get; private set; }

        public bool IsMatching(string key)
        { 
            // Stored names are uppercased, so keys must be uppercase to match.
            return _validFiles.Contains(key);
        }
    }
}
