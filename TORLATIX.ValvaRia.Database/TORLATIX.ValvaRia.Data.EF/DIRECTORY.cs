// Generated from the DIRECTORY table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>DIRECTORY row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "DIRECTORY")]
    [Serializable]
    public partial class DIRECTORY : TrackedEntity
    {
        /// <summary>
        /// DIR_PK is the entity key, so the prefix lookups return "DIR_", the start of every column
        /// name here. The WCMETAModel tag puts DIRECTORY in DataDescriptor.Instance but not in
        /// SchemaWCUSER.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid DIR_PK { get => _DIR_PK; set => SetValue(ref _DIR_PK, value, "DIR_PK"); }
        /// <summary>
        /// As in the other tables, [Serializable] serialization stores these private fields. The
        /// setters pass their own names to SetValue.
        /// </summary>
        private Guid _DIR_PK;

        /// <summary>
        /// The address parts are separate nullable strings; DataField() shows a null one as "".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_Country { get => _DIR_Country; set => SetValue(ref _DIR_Country, value, "DIR_Country"); }
        private string _DIR_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_City { get => _DIR_City; set => SetValue(ref _DIR_City, value, "DIR_City"); }
        private string _DIR_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_ZipCode { get => _DIR_ZipCode; set => SetValue(ref _DIR_ZipCode, value, "DIR_ZipCode"); }
        private string _DIR_ZipCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_Street { get => _DIR_Street; set => SetValue(ref _DIR_Street, value, "DIR_Street"); }
        private string _DIR_Street;

        /// <summary>
        /// DIR_Number is a string in the model, so its PropertyType is string and nothing here
        /// parses it as a number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_Number { get => _DIR_Number; set => SetValue(ref _DIR_Number, value, "DIR_Number"); }
        private string _DIR_Number;

        /// <summary>
        /// The shared trailing columns can be named from the prefix:
        /// GetPropertyNamePrefix("directory") matches the table regardless of case and returns
        /// "DIR_", so "DIR_" + "TimeStamp" gives DIR_TimeStamp.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DIR_SortOrder { get => _DIR_SortOrder; set => SetValue(ref _DIR_SortOrder, value, "DIR_SortOrder"); }
        private int? _DIR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? DIR_SysData { get => _DIR_SysData; set => SetValue(ref _DIR_SysData, value, "DIR_SysData"); }
        private decimal? _DIR_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DIR_Deleted { get => _DIR_Deleted; set => SetValue(ref _DIR_Deleted, value, "DIR_Deleted"); }
        private DateTime? _DIR_Deleted;

        /// <summary>
        /// A nullable DateTime; pass .Value to ToStringISODate only after a null check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DIR_TimeStamp { get => _DIR_TimeStamp; set => SetValue(ref _DIR_TimeStamp, value, "DIR_TimeStamp"); }
        private DateTime? _DIR_TimeStamp;
    }
}
