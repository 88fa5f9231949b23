// Generated from the CONTACT table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>CONTACT row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "CONTACT")]
    [Serializable]
    public partial class CONTACT : TrackedEntity
    {
        /// <summary>
        /// C_PK is the member marked as entity key. DataDescriptor.GetPropertyNamePrefix takes the
        /// first such property and strips its trailing "PK", so C_PK yields "C_", the prefix every
        /// column of this class shares; renaming it to, say, C_ID would give "C_ID_". Because the
        /// class is tagged WCMETAModel, DataDescriptor.Instance finds CONTACT, but SchemaWCUSER,
        /// which keeps only WCUSERModel types, does not.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid C_PK { get => _C_PK; set => SetValue(ref _C_PK, value, "C_PK"); }
        /// <summary>
        /// Each setter hands SetValue its backing field by reference together with its own property
        /// name as text, so renaming a property means changing that string as well. Under
        /// [Serializable], binary serialization stores these private fields, not the properties.
        /// </summary>
        private Guid _C_PK;

        /// <summary>
        /// Every property carrying EdmScalarPropertyAttribute becomes a SchemaProperty of the
        /// CONTACT SchemaObject, looked up regardless of case:
        /// GetSchemaProperty("c_participant_fk") returns this column under its model spelling, with
        /// PropertyType Nullable&lt;Guid&gt;.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? C_Participant_FK { get => _C_Participant_FK; set => SetValue(ref _C_Participant_FK, value, "C_Participant_FK"); }
        private Guid? _C_Participant_FK;

        /// <summary>
        /// The text columns may hold null; DataField() turns a null into "" when a report shows it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Type { get => _C_Type; set => SetValue(ref _C_Type, value, "C_Type"); }
        private string _C_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Name1 { get => _C_Name1; set => SetValue(ref _C_Name1, value, "C_Name1"); }
        private string _C_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Name2 { get => _C_Name2; set => SetValue(ref _C_Name2, value, "C_Name2"); }
        private string _C_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Function { get => _C_Function; set => SetValue(ref _C_Function, value, "C_Function"); }
        private string _C_Function;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Address { get => _C_Address; set => SetValue(ref _C_Address, value, "C_Address"); }
        private string _C_Address;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Phone { get => _C_Phone; set => SetValue(ref _C_Phone, value, "C_Phone"); }
        private string _C_Phone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Fax { get => _C_Fax; set => SetValue(ref _C_Fax, value, "C_Fax"); }
        private string _C_Fax;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Mobile { get => _C_Mobile; set => SetValue(ref _C_Mobile, value, "C_Mobile"); }
        private string _C_Mobile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Email { get => _C_Email; set => SetValue(ref _C_Email, value, "C_Email"); }
        private string _C_Email;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_WebLink { get => _C_WebLink; set => SetValue(ref _C_WebLink, value, "C_WebLink"); }
        private string _C_WebLink;

        /// <summary>
        /// A nullable flag has three states; DataFieldToString gives "True", "False" or "" for
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? C_Selected { get => _C_Selected; set => SetValue(ref _C_Selected, value, "C_Selected"); }
        private bool? _C_Selected;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? C_SortOrder { get => _C_SortOrder; set => SetValue(ref _C_SortOrder, value, "C_SortOrder"); }
        private int? _C_SortOrder;

        /// <summary>
        /// DataFieldToString formats this in the invariant culture, so a value of 1.5 reads "1.5"
        /// even where the current culture writes "1,5".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? C_SysData { get => _C_SysData; set => SetValue(ref _C_SysData, value, "C_SysData"); }
        private decimal? _C_SysData;

        /// <summary>
        /// Both date columns are nullable, but ToStringISODate takes a plain DateTime, so a caller
        /// must check for null and pass .Value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? C_Deleted { get => _C_Deleted; set => SetValue(ref _C_Deleted, value, "C_Deleted"); }
        private DateTime? _C_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? C_TimeStamp { get => _C_TimeStamp; set => SetValue(ref _C_TimeStamp, value, "C_TimeStamp"); }
        private DateTime? _C_TimeStamp;
    }
}
