/*
 * Holds one entry linked by MD_Object_FK, with a string MD_MetaData and integer MD_Index and
 * MD_Type, all routed through DataModelBase's generic accessors. Its members match NODOBS_MD in
 * name and type.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Model tabel NODOBSMM-MD 
    /// </summary>
    public class NODOBSMM_MD : DataModelBase
    {
        public Guid MD_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue<Guid>(value); }
        public Guid MD_Object_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue<Guid>(value); }
        /// <summary>
        /// MD_Index and MD_Type are non-nullable Int32, unlike the int? properties of the other
        /// models.
        /// </summary>
        public Int32 MD_Index { get => GetPropertyValue<Int32>(); set => SetPropertyValue<Int32>(value); }
        public Int32 MD_Type { get => GetPropertyValue<Int32>(); set => SetPropertyValue<Int32>(value); }
        public String MD_MetaData { get => GetPropertyValue<String>(); set => SetPropertyValue<String>(value); }
    }
    
}
