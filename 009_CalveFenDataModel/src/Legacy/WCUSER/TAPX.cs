/*
 * Declares five typed column properties over Abstracts.DataModelBase, each reading and writing
 * through the base class with a string key identical to its own name, so renaming a property also
 * means changing both strings inside it.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class TAPX : Abstracts.DataModelBase
    {
        #region Columns

        public System.Guid TAPX_PK
        {
            get { return GetPropertyValue<System.Guid>("TAPX_PK"); }
            set { SetPropertyValue(value, "TAPX_PK"); }
        }

        public System.Guid TAPX_TechAsst_FK
        {
            get { return GetPropertyValue<System.Guid>("TAPX_TechAsst_FK"); }
            set { SetPropertyValue(value, "TAPX_TechAsst_FK"); }
        }

        /// <summary>
        /// Nullable, unlike the two Guid properties above, so a record can leave this reference
        /// empty while TAPX_TechAsst_FK always holds a Guid.
        /// </summary>
        public System.Nullable<System.Guid> TAPX_Participant_REF
        {
            get { return GetPropertyValue<System.Nullable<System.Guid>>("TAPX_Participant_REF"); }
            set { SetPropertyValue(value, "TAPX_Participant_REF"); }
        }

        public string TAPX_Type
        {
            get { return GetPropertyValue<string>("TAPX_Type"); }
            set { SetPropertyValue(value, "TAPX_Type"); }
        }

        public System.Nullable<System.DateTime> TAPX_TimeStamp
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("TAPX_TimeStamp"); }
            set { SetPropertyValue(value, "TAPX_TimeStamp"); }
        }

        #endregion
    }
}
