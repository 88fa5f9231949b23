/*
 * Holds one PROJECTPX record as five typed properties, each passing straight through to the
 * GetPropertyValue and SetPropertyValue members inherited from DataModelBase. The class has no
 * fields, methods or rules of its own.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class PROJECTPX : DataModelBase
    {
        public System.Guid PPX_PK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A non-nullable Guid of the same type as PROJECT.PRJ_PK; nothing here checks it.
        /// </summary>
        public System.Guid PPX_Project_FK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PPX_Participant_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string PPX_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> PPX_TimeStamp
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
    }
}
