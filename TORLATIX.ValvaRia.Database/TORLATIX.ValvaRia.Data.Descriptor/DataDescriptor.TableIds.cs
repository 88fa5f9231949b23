using System;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.ValvaRia.Data.Descriptor
{
    /// <summary>The id a table is referred to by (DOCU.DOC_TableDir_REF and the other *_TableDir_REF columns).</summary>
    public static class DataDescriptorTableIds
    {
        /// <summary>
        /// The table's id: the same Guid for the same table name (any case), made from the name, since
        /// this model holds no table directory.
        /// </summary>
        public static Guid GetTableId(this DataDescriptor descriptor, string tableName)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes("TABLEDIR:" + tableName.ToUpperInvariant())));
            }
        }
    }
}
