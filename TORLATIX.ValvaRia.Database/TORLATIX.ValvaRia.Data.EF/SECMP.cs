// Generated from the SECMP table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECMP row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECMP")]
    [Serializable]
    public partial class SECMP : TrackedEntity
    {
        /// <summary>
        /// MP_PK alone carries EntityKeyProperty = true, so it is the entity key; each setter here
        /// uses the same SetValue(ref field, value, name) pattern, with the literal matching the
        /// property name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MP_PK { get => _MP_PK; set => SetValue(ref _MP_PK, value, "MP_PK"); }
        private Guid _MP_PK;

        /// <summary>
        /// Apart from the key, MP_Measurement_FK is the only non-nullable column, so every row must
        /// hold a Guid here; it is set as a bare value, like any other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MP_Measurement_FK { get => _MP_Measurement_FK; set => SetValue(ref _MP_Measurement_FK, value, "MP_Measurement_FK"); }
        private Guid _MP_Measurement_FK;

        /// <summary>
        /// MP_Key is free text that may be null, and this class does nothing to keep it unique, so
        /// two rows can share the same key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MP_Key { get => _MP_Key; set => SetValue(ref _MP_Key, value, "MP_Key"); }
        private string _MP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MP_State { get => _MP_State; set => SetValue(ref _MP_State, value, "MP_State"); }
        private int? _MP_State;

        /// <summary>
        /// Each axis has a raw value and a smoothed value in separate decimal? columns. Setting
        /// MP_X_Value does not update MP_X_ValueSmoothed, so an X_Value of 4.2 stored next to an
        /// older smoothed value of 3.9 stays exactly as set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_X_Value { get => _MP_X_Value; set => SetValue(ref _MP_X_Value, value, "MP_X_Value"); }
        private decimal? _MP_X_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_X_ValueSmoothed { get => _MP_X_ValueSmoothed; set => SetValue(ref _MP_X_ValueSmoothed, value, "MP_X_ValueSmoothed"); }
        private decimal? _MP_X_ValueSmoothed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Y_Value { get => _MP_Y_Value; set => SetValue(ref _MP_Y_Value, value, "MP_Y_Value"); }
        private decimal? _MP_Y_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Y_ValueSmoothed { get => _MP_Y_ValueSmoothed; set => SetValue(ref _MP_Y_ValueSmoothed, value, "MP_Y_ValueSmoothed"); }
        private decimal? _MP_Y_ValueSmoothed;

        /// <summary>
        /// The Z pair follows the same pattern as X and Y; all six value columns may be null, so
        /// for this class a point with only X set is valid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Z_Value { get => _MP_Z_Value; set => SetValue(ref _MP_Z_Value, value, "MP_Z_Value"); }
        private decimal? _MP_Z_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Z_ValueSmoothed { get => _MP_Z_ValueSmoothed; set => SetValue(ref _MP_Z_ValueSmoothed, value, "MP_Z_ValueSmoothed"); }
        private decimal? _MP_Z_ValueSmoothed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_AddedValue { get => _MP_AddedValue; set => SetValue(ref _MP_AddedValue, value, "MP_AddedValue"); }
        private decimal? _MP_AddedValue;

        /// <summary>
        /// MP_GelCounter is a decimal?, not an int?, so it can hold fractional values such as 2.5.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_GelCounter { get => _MP_GelCounter; set => SetValue(ref _MP_GelCounter, value, "MP_GelCounter"); }
        private decimal? _MP_GelCounter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MP_SortOrder { get => _MP_SortOrder; set => SetValue(ref _MP_SortOrder, value, "MP_SortOrder"); }
        private int? _MP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_SysData { get => _MP_SysData; set => SetValue(ref _MP_SysData, value, "MP_SysData"); }
        private decimal? _MP_SysData;

        /// <summary>
        /// MP_Deleted and MP_TimeStamp match MES_Deleted and MES_TimeStamp in type, and, as in
        /// SECMES, nothing in this class reads or sets them except through their own setters.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MP_Deleted { get => _MP_Deleted; set => SetValue(ref _MP_Deleted, value, "MP_Deleted"); }
        private DateTime? _MP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MP_TimeStamp { get => _MP_TimeStamp; set => SetValue(ref _MP_TimeStamp, value, "MP_TimeStamp"); }
        private DateTime? _MP_TimeStamp;
    }
}
