// Generated from the PROJHIST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROJHIST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "PROJHIST")]
    [Serializable]
    public partial class PROJHIST : TrackedEntity
    {
        /// <summary>
        /// H_PK is the only property in PROJHIST marked EntityKeyProperty = true. Every setter here
        /// passes its backing field by ref to the inherited SetValue, along with the column name as
        /// a plain string literal. Renaming a property without editing that literal leaves the two
        /// apart.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid H_PK { get => _H_PK; set => SetValue(ref _H_PK, value, "H_PK"); }
        private Guid _H_PK;

        /// <summary>
        /// The project foreign key is a non-nullable Guid, so every PROJHIST instance carries some
        /// project value. H_TechAsst_REF and H_Contact_REF below are Guid? and may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid H_Project_FK { get => _H_Project_FK; set => SetValue(ref _H_Project_FK, value, "H_Project_FK"); }
        private Guid _H_Project_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? H_TechAsst_REF { get => _H_TechAsst_REF; set => SetValue(ref _H_TechAsst_REF, value, "H_TechAsst_REF"); }
        private Guid? _H_TechAsst_REF;

        /// <summary>
        /// Every string column is IsNullable = true. Because string is a reference type, null and
        /// the empty string are two distinct stored values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Type { get => _H_Type; set => SetValue(ref _H_Type, value, "H_Type"); }
        private string _H_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_ShortText { get => _H_ShortText; set => SetValue(ref _H_ShortText, value, "H_ShortText"); }
        private string _H_ShortText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Status { get => _H_Status; set => SetValue(ref _H_Status, value, "H_Status"); }
        private string _H_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_EnteringDate { get => _H_EnteringDate; set => SetValue(ref _H_EnteringDate, value, "H_EnteringDate"); }
        private DateTime? _H_EnteringDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_PersonEntering { get => _H_PersonEntering; set => SetValue(ref _H_PersonEntering, value, "H_PersonEntering"); }
        private string _H_PersonEntering;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Concerning { get => _H_Concerning; set => SetValue(ref _H_Concerning, value, "H_Concerning"); }
        private string _H_Concerning;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Responsible { get => _H_Responsible; set => SetValue(ref _H_Responsible, value, "H_Responsible"); }
        private string _H_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? H_Contact_REF { get => _H_Contact_REF; set => SetValue(ref _H_Contact_REF, value, "H_Contact_REF"); }
        private Guid? _H_Contact_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Memo { get => _H_Memo; set => SetValue(ref _H_Memo, value, "H_Memo"); }
        private string _H_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_ValidThrough { get => _H_ValidThrough; set => SetValue(ref _H_ValidThrough, value, "H_ValidThrough"); }
        private DateTime? _H_ValidThrough;

        /// <summary>
        /// int? keeps null apart from 0: an unset H_SortOrder is null, not 0. Any ordering on it
        /// has to decide where the null rows go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? H_SortOrder { get => _H_SortOrder; set => SetValue(ref _H_SortOrder, value, "H_SortOrder"); }
        private int? _H_SortOrder;

        /// <summary>
        /// This is decimal? rather than double, so assigned values keep exact decimal precision,
        /// e.g. 0.1 stays exactly 0.1.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? H_SysData { get => _H_SysData; set => SetValue(ref _H_SysData, value, "H_SysData"); }
        private decimal? _H_SysData;

        /// <summary>
        /// H_EnteringDate, H_ValidThrough, H_Deleted and H_TimeStamp are all DateTime?, so each can
        /// be left null independently of the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_Deleted { get => _H_Deleted; set => SetValue(ref _H_Deleted, value, "H_Deleted"); }
        private DateTime? _H_Deleted;

        /// <summary>
        /// H_TimeStamp is an ordinary nullable scalar here: it is not part of the key and has no
        /// attribute beyond EdmScalarProperty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_TimeStamp { get => _H_TimeStamp; set => SetValue(ref _H_TimeStamp, value, "H_TimeStamp"); }
        private DateTime? _H_TimeStamp;
    }
}
