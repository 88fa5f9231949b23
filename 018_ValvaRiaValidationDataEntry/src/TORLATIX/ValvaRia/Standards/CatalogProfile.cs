using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Standards.CodeCat;
using TORLATIX.ValvaRia.Standards.ObsParams;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>The orders a catalog's codes can be listed in.</summary>
    public enum CatalogSortOrder
    {
        /// <summary>By code (e.g. "BAB" before "BAC").</summary>
        OpCode,
        /// <summary>By the code's text.</summary>
        Text,
    }

    /// <summary>The codes of a loaded catalog with the values (columns) they are entered with.</summary>
    public class CatalogProfile
    {
        private readonly CatalogHelper _helper;

        public CatalogProfile(CatalogHelper helper)
        {
            _helper = helper;
        }

        /// <summary>The values of all codes, code after code in the order; none when the catalog is not loaded.</summary>
        public IEnumerable<ObsParam> Columns(CatalogSortOrder order)
        {
            IEnumerable<OpCode> codes = _helper?.OpCodes ?? Enumerable.Empty<OpCode>();
            codes = order == CatalogSortOrder.Text
                ? codes.OrderBy(c => c.Text, StringComparer.CurrentCultureIgnoreCase)
                : codes.OrderBy(c => c.Code, StringComparer.Ordinal);
            return codes.SelectMany(c => c.Parameters).ToList();
        }
    }

    public partial class Catalog
    {
        /// <summary>The catalog's id (Key); Guid.Empty when it has none.</summary>
        public Guid Catalog_FK => Key ?? Guid.Empty;

        /// <summary>The codes of this catalog as loaded (CatalogHelper.LoadedCatalogs under Key).</summary>
        public CatalogProfile StartProfile() => new CatalogProfile(Key.HasValue ? CatalogHelper.GetCatalogHelper(Key.Value) : null);
    }

    public partial class CatalogHelper
    {
        /// <summary>
        /// The catalog's codes under each code type bit (and each named combination, e.g.
        /// InspectionEnd) they carry; a bit no code carries is not listed.
        /// </summary>
        public Dictionary<CodeTypeFlag, List<OpCode>> OpCodesPerCodeTypeFlag
        {
            get
            {
                var result = new Dictionary<CodeTypeFlag, List<OpCode>>();
                foreach (CodeTypeFlag flag in Enum.GetValues(typeof(CodeTypeFlag)).Cast<CodeTypeFlag>().Distinct().Where(f => f != CodeTypeFlag.NoFlags))
                {
                    List<OpCode> codes = OpCodes.Where(c => (c.TypeFlags & (long)flag) == (long)flag).ToList();
                    if (codes.Count > 0)
                        result[flag] = codes;
                }
                return result;
            }
        }
    }
}
