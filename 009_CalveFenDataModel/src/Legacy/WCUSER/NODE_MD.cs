/*
 * Describes one NODE_MD record with five properties, each reading and writing through
 * DataModelBase's generic GetPropertyValue and SetPropertyValue helpers rather than its own field.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    [DisplayName("NODE_MD")]
    public class NODE_MD : DataModelBase
    {
        #region Property
        /// <summary>
        /// The Identity option marks the key as generated by the database on insert, and
        /// Browsable(false) hides it from property grids.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [DisplayName("MD_PK"), Browsable(false)]
        public System.Guid MD_PK
        {
            get
            {
                return GetPropertyValue<System.Guid>();
            }
            set
            {
                SetPropertyValue<System.Guid>(value);
            }
        }
        [DisplayName("MD_Object_FK")]
        public System.Guid MD_Object_FK
        {
            get
            {
                return GetPropertyValue<System.Guid>();
            }
            set
            {
                SetPropertyValue<System.Guid>(value);
            }
        }
        /// <summary>
        /// MD_Index and MD_Type are plain int rather than Nullable&lt;int&gt;, so neither can be
        /// null.
        /// </summary>
        [DisplayName("MD_Index")]
        public int MD_Index
        {
            get
            {
                return GetPropertyValue<int>();
            }
            set
            {
                SetPropertyValue<int>(value);
            }
        }
        [DisplayName("MD_Type")]
        public int MD_Type
        {
            get
            {
                return GetPropertyValue<int>();
            }
            set
            {
                SetPropertyValue<int>(value);
            }
        }
        /// <summary>
        /// Free text that nothing in this class parses or validates.
        /// </summary>
        [DisplayName("MD_MetaData")]
        public string MD_MetaData
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        #endregion

        public NODE_MD() { }
    }
}
