// Generated from the METAVER table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METAVER row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METAVER")]
    [Serializable]
    public partial class METAVER : TrackedEntity
    {
        /// <summary>
        /// VER_PK is the entity key. VER_GUID further down is a separate, nullable Guid that the
        /// model does not treat as a key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid VER_PK { get => _VER_PK; set => SetValue(ref _VER_PK, value, "VER_PK"); }
        private Guid _VER_PK;

        /// <summary>
        /// The version is kept as a string, so ordering by it is text ordering: "10" sorts before
        /// "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Version { get => _VER_Version; set => SetValue(ref _VER_Version, value, "VER_Version"); }
        private string _VER_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VER_Date { get => _VER_Date; set => SetValue(ref _VER_Date, value, "VER_Date"); }
        private DateTime? _VER_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Type { get => _VER_Type; set => SetValue(ref _VER_Type, value, "VER_Type"); }
        private string _VER_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Creator { get => _VER_Creator; set => SetValue(ref _VER_Creator, value, "VER_Creator"); }
        private string _VER_Creator;

        /// <summary>
        /// VER_Update is a nullable int, unlike the text VER_Version, so it compares numerically.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? VER_Update { get => _VER_Update; set => SetValue(ref _VER_Update, value, "VER_Update"); }
        private int? _VER_Update;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Memo { get => _VER_Memo; set => SetValue(ref _VER_Memo, value, "VER_Memo"); }
        private string _VER_Memo;

        /// <summary>
        /// Held as text, and nothing in the accessors checks or transforms it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Security { get => _VER_Security; set => SetValue(ref _VER_Security, value, "VER_Security"); }
        private string _VER_Security;

        /// <summary>
        /// VER_GUID is nullable, so a row may lack it. With EntityKeyProperty false, two rows may
        /// share a value as far as this class is concerned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? VER_GUID { get => _VER_GUID; set => SetValue(ref _VER_GUID, value, "VER_GUID"); }
        private Guid? _VER_GUID;

        /// <summary>
        /// Both date columns of this class, VER_Date and VER_TimeStamp, accept null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VER_TimeStamp { get => _VER_TimeStamp; set => SetValue(ref _VER_TimeStamp, value, "VER_TimeStamp"); }
        /// <summary>
        /// Written through SetValue by the setter above, or directly by code in another part of
        /// this partial class.
        /// </summary>
        private DateTime? _VER_TimeStamp;
    }
}
