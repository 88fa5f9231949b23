/*
 * Finds the catalog XML file whose root Id matches the requested key in the templates' Catalogs
 * folder and builds a CatalogHelper from it. The helper gets the catalog's attributes, its code
 * classes, and every code as one flat OpCodes list whose nesting is kept through ParentKey. A
 * built helper is cached in CatalogHelper.LoadedCatalogs, so later calls for the same key return
 * it without reading any file again.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.CodeCat;
using TORLATIX.ValvaRia.Standards.ObsParams;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    /// <summary>
    /// Reads an observation catalog of the template catalog (the XML file in the templates'
    /// Catalogs folder whose Id is the inspection's catalog) into CatalogHelper.LoadedCatalogs:
    /// its standard, its code classes and code tree
    /// (&lt;CodeClasses&gt;&lt;CodeClass Id Code Text&gt;&lt;Code Id Code Text TypeFlags&gt;&lt;Param Column Text Type Mandatory RangeFrom RangeTo Steps Unit Placeholder&gt;&lt;Item Key Text Internal/&gt;…),
    /// an extension step being a Code inside a Code.
    /// </summary>
    internal static class ObservationCatalogs
    {
        /// <summary>The catalog's helper, read once; null when no catalog file has that Id.</summary>
        public static CatalogHelper EnsureLoaded(Guid? catalogKey)
        {
            if (catalogKey == null)
                return null;
            // Only a successfully built helper is cached, so an unknown key rescans the folder on
            // every call.
            if (CatalogHelper.LoadedCatalogs.TryGetValue(catalogKey.Value, out CatalogHelper helper))
                return helper;

            string folder = Path.Combine(TemplateCatalogProvider.FullPath(TemplateCatalogProvider.TemplateFolder), "Catalogs");
            if (!Directory.Exists(folder))
                return null;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                XElement root;
                // Only malformed XML is skipped; file access errors from Load still reach the
                // caller.
                try { root = XDocument.Load(file).Root; }
                catch (System.Xml.XmlException) { continue; }
                // A file is used only if its root is named Catalog and its Id parses and equals
                // the key; the first such file in GetFiles order wins.
                if (root?.Name != "Catalog" || !Guid.TryParse((string)root.Attribute("Id"), out Guid id) || id != catalogKey.Value)
                    continue;

                helper = new CatalogHelper(new Catalog
                {
                    BaseType = (string)root.Attribute("BaseType") ?? string.Empty,
                    CustomType = (string)root.Attribute("CustomType") ?? string.Empty,
                    Country = (string)root.Attribute("Country"),
                    Language = (string)root.Attribute("Language"),
                    Description = (string)root.Attribute("Name"),
                    Key = id,
                    ObjectType = (string)root.Attribute("ObjectType"),
                });
                foreach (XElement codeClass in root.Elements("CodeClasses").Elements("CodeClass"))
                {
                    var cls = new CodeClass { Key = KeyOf(codeClass), Code = (string)codeClass.Attribute("Code"), Text = (string)codeClass.Attribute("Text") };
                    helper.CodeClasses.Add(cls);
                    // Only the class's direct codes start the recursion, with no parent; nested
                    // extension steps are added by AddCode itself.
                    foreach (XElement code in codeClass.Elements("Code"))
                        AddCode(helper, cls.Key, null, code);
                }
                CatalogHelper.LoadedCatalogs[catalogKey.Value] = helper;
                return helper;
            }
            return null;
        }

        private static void AddCode(CatalogHelper helper, Guid classKey, Guid? parentKey, XElement element)
        {
            var opCode = new OpCode
            {
                Key = KeyOf(element),
                ClassKey = classKey,
                ParentKey = parentKey,
                Code = (string)element.Attribute("Code"),
                Text = (string)element.Attribute("Text"),
                TypeFlags = long.TryParse((string)element.Attribute("TypeFlags"), NumberStyles.Integer, CultureInfo.InvariantCulture, out long flags) ? flags : 0,
            };
            foreach (XElement param in element.Elements("Param"))
            {
                var obsParam = new ObsParam
                {
                    ColumnId = (string)param.Attribute("Column"),
                    Text = (string)param.Attribute("Text"),
                    Type = Enum.TryParse((string)param.Attribute("Type"), true, out ObsParamType type) ? type : ObsParamType.Text,
                    Mandatory = (bool?)param.Attribute("Mandatory") ?? false,
                    RangeFrom = (decimal?)param.Attribute("RangeFrom") ?? 0,
                    RangeTo = (decimal?)param.Attribute("RangeTo") ?? 0,
                    Steps = (decimal?)param.Attribute("Steps") ?? 0,
                    Unit = (string)param.Attribute("Unit"),
                    Placeholder = (string)param.Attribute("Placeholder"),
                };
                obsParam.Items.AddRange(param.Elements("Item").Select(i => new ObsParamListItem { Key = (string)i.Attribute("Key"), Text = (string)i.Attribute("Text"), Internal = (string)i.Attribute("Internal") }));
                opCode.Parameters.Add(obsParam);
            }
            // Each parent is added before its children, so OpCodes ends up in depth-first order.
            // For example, A containing B containing C yields A, B, C, with B.ParentKey equal to
            // A.Key.
            helper.OpCodes.Add(opCode);
            foreach (XElement child in element.Elements("Code"))
                AddCode(helper, classKey, opCode.Key, child);
        }

        /// <summary>
        /// A missing or unparsable Id gets a fresh Guid. ParentKey links still hold within one
        /// load, but that code's key differs from run to run.
        /// </summary>
        private static Guid KeyOf(XElement element) => Guid.TryParse((string)element.Attribute("Id"), out Guid key) ? key : Guid.NewGuid();
    }
}
