/*
 * Exposes five columns as typed properties on an Abstracts.DataModelBase subclass that declares no
 * fields of its own. Every get and set goes through the base class's GetPropertyValue and
 * SetPropertyValue, keyed by a string equal to the property's name.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class SECTION_MD : Abstracts.DataModelBase
    {
        #region Columns

        public System.Guid MD_PK
        {
            get { return GetPropertyValue<System.Guid>("MD_PK"); }
            set { SetPropertyValue(value, "MD_PK"); }
        }

        public System.Guid MD_Object_FK
        {
            get { return GetPropertyValue<System.Guid>("MD_Object_FK"); }
            set { SetPropertyValue(value, "MD_Object_FK"); }
        }

        /// <summary>
        /// MD_Index and MD_Type are plain int, so neither can report a missing value as null.
        /// </summary>
        public int MD_Index
        {
            get { return GetPropertyValue<int>("MD_Index"); }
            set { SetPropertyValue(value, "MD_Index"); }
        }

        public int MD_Type
        {
            get { return GetPropertyValue<int>("MD_Type"); }
            set { SetPropertyValue(value, "MD_Type"); }
        }

        public string MD_MetaData
        {
            get { return GetPropertyValue<string>("MD_MetaData"); }
            set { SetPropertyValue(value, "MD_MetaData"); }
        }

        #endregion
    }
}
