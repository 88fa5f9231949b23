using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>Importing a catalog export that carries a column the editor's tables lack.</summary>
    public class ObservationCatalogEditorMendTests
    {
        private readonly string _root = ProgramRun.NewFolder();

        [Fact]
        public void ImportIgnoresAColumnTheTargetTableLacks()
        {
            string file = Path.Combine(_root, "cat.xml");
            new XElement("Catalog", new XAttribute("Id", Guid.NewGuid()), new XAttribute("Name", "Test catalog"), new XAttribute("ObjectType", "SEC"),
                new XElement("CodeClasses",
                    new XElement("CodeClass", new XAttribute("Code", "B"), new XAttribute("Text", "Damage"),
                        new XElement("Code", new XAttribute("Code", "BAB"), new XAttribute("Text", "Crack"))))).Save(file);
            using (var editor = new ObservationCatalogEditor())
            {
                var errors = new List<string>();
                editor.OnError += (s, error, module, method) => errors.Add(error.Message);
                Assert.True(editor.LoadCatalog(file));
                string export = Path.Combine(_root, "export.xml");
                Assert.True(editor.ExportCatalog(export));
                // A catalog written by another version, with a column this one does not know.
                var source = new DataSet();
                source.ReadXml(export, XmlReadMode.ReadSchema);
                source.Tables["BASECODE"].Columns.Add("BC_Extra", typeof(string));
                foreach (DataRow row in source.Tables["BASECODE"].Rows)
                    row["BC_Extra"] = "x";
                source.WriteXml(export, XmlWriteMode.WriteSchema);

                Assert.True(editor.ImportCatalogFile(export), string.Join(" | ", errors));
                Assert.Empty(errors);
                Assert.Equal("BAB", editor.CatalogBase.Live("BASECODE").Single()["BC_Code"]);
            }
        }
    }
}
