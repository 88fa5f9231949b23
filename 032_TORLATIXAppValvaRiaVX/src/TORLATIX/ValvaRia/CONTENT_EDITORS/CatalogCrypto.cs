using System;
using System.Data;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.CONTENT_EDITORS
{
    /// <summary>
    /// The catalogs' text encryption. Catalog files whose texts are encrypted are not read or written
    /// by this program: it works on plain catalogs, which carry the plain marker "CPX=" in the
    /// CATALOG table's CAT_Check (the import then leaves decryption off).
    /// </summary>
    public static class CatalogCrypto
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogCrypto";

        /// <summary>The CAT_Check marker of a catalog whose texts are plain.</summary>
        public const string PlainMarker = "CPX=";

        public static string Refusal => Translation.Msg(CLASS_NAME, "Encrypted", "The catalog's texts are encrypted. Encrypted catalogs are not supported by this program; only plain catalogs can be opened.");

        /// <summary>True when a catalog data set has catalog rows and none carries the plain marker.</summary>
        public static bool IsEncrypted(DataSet catalog) =>
            catalog.Tables.Contains("CATALOG") && catalog.Tables["CATALOG"].Columns.Contains("CAT_Check") && catalog.Tables["CATALOG"].Rows.Count > 0
            && !catalog.Tables["CATALOG"].Rows.Cast<DataRow>().Any(r => (r["CAT_Check"]?.ToString() ?? "").StartsWith(PlainMarker, StringComparison.Ordinal));

        public static string EnCrypt(string text) => throw new NotSupportedException(Refusal);

        public static string DeCrypt(string text) => throw new NotSupportedException(Refusal);
    }
}
