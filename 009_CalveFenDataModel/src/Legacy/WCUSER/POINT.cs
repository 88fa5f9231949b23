/*
 * Exposes one POINT record as typed properties whose getters and setters forward to the
 * DataModelBase helpers with a column-name string key. The class keeps no fields of its own and
 * does no conversion. Each coordinate is a nullable Decimal kept beside a separate String
 * reference column, and the grid and height systems are plain strings. POINT_PK is the only
 * non-nullable value type.
 */
using System;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Model for 'POINT' table
    /// </summary>
    public class POINT : DataModelBase
    {
        /// <summary>
        /// POINT_PK is a plain Guid. Its key string appears in both accessors and must match in
        /// each.
        /// </summary>
        public Guid POINT_PK { get { return GetPropertyValue<Guid>("POINT_PK"); } set { SetPropertyValue<Guid>(value, "POINT_PK"); } }
        /// <summary>
        /// POINT_GeoObject_FK is a nullable Guid, unlike the non-nullable _FK columns in NODSOC and
        /// NODSTAT, so a point may carry no parent link.
        /// </summary>
        public Guid? POINT_GeoObject_FK { get { return GetPropertyValue<Guid?>("POINT_GeoObject_FK"); } set { SetPropertyValue<Guid?>(value, "POINT_GeoObject_FK"); } }
        public String POINT_Type { get { return GetPropertyValue<String>("POINT_Type"); } set { SetPropertyValue<String>(value, "POINT_Type"); } }
        public String POINT_GridSystem { get { return GetPropertyValue<String>("POINT_GridSystem"); } set { SetPropertyValue<String>(value, "POINT_GridSystem"); } }
        public String POINT_HeightSystem { get { return GetPropertyValue<String>("POINT_HeightSystem"); } set { SetPropertyValue<String>(value, "POINT_HeightSystem"); } }
        /// <summary>
        /// Each coordinate and its _Reference string are stored under different keys. Setting
        /// POINT_X does not set POINT_X_Reference, so code that moves a point must update both
        /// where needed.
        /// </summary>
        public Decimal? POINT_X { get { return GetPropertyValue<Decimal?>("POINT_X"); } set { SetPropertyValue<Decimal?>(value, "POINT_X"); } }
        public String POINT_X_Reference { get { return GetPropertyValue<String>("POINT_X_Reference"); } set { SetPropertyValue<String>(value, "POINT_X_Reference"); } }
        public Decimal? POINT_Y { get { return GetPropertyValue<Decimal?>("POINT_Y"); } set { SetPropertyValue<Decimal?>(value, "POINT_Y"); } }
        public String POINT_Y_Reference { get { return GetPropertyValue<String>("POINT_Y_Reference"); } set { SetPropertyValue<String>(value, "POINT_Y_Reference"); } }
        public Decimal? POINT_Z { get { return GetPropertyValue<Decimal?>("POINT_Z"); } set { SetPropertyValue<Decimal?>(value, "POINT_Z"); } }
        public String POINT_Z_Reference { get { return GetPropertyValue<String>("POINT_Z_Reference"); } set { SetPropertyValue<String>(value, "POINT_Z_Reference"); } }
        /// <summary>
        /// Both accuracy values are strings, not numbers, so comparing or thresholding them
        /// requires parsing.
        /// </summary>
        public String POINT_XY_Acc { get { return GetPropertyValue<String>("POINT_XY_Acc"); } set { SetPropertyValue<String>(value, "POINT_XY_Acc"); } }
        public String POINT_Z_Acc { get { return GetPropertyValue<String>("POINT_Z_Acc"); } set { SetPropertyValue<String>(value, "POINT_Z_Acc"); } }
        public String POINT_VerticalDatum { get { return GetPropertyValue<String>("POINT_VerticalDatum"); } set { SetPropertyValue<String>(value, "POINT_VerticalDatum"); } }
        public String POINT_Attribute { get { return GetPropertyValue<String>("POINT_Attribute"); } set { SetPropertyValue<String>(value, "POINT_Attribute"); } }
        public Decimal? POINT_Difference { get { return GetPropertyValue<Decimal?>("POINT_Difference"); } set { SetPropertyValue<Decimal?>(value, "POINT_Difference"); } }
        public String POINT_ArcType { get { return GetPropertyValue<String>("POINT_ArcType"); } set { SetPropertyValue<String>(value, "POINT_ArcType"); } }
        public String POINT_ArcReference { get { return GetPropertyValue<String>("POINT_ArcReference"); } set { SetPropertyValue<String>(value, "POINT_ArcReference"); } }
        public String POINT_Memo { get { return GetPropertyValue<String>("POINT_Memo"); } set { SetPropertyValue<String>(value, "POINT_Memo"); } }
        /// <summary>
        /// POINT_Foreign_REF is a String, unlike the Guid-typed _REF columns elsewhere, so it can
        /// hold any text key.
        /// </summary>
        public String POINT_Foreign_REF { get { return GetPropertyValue<String>("POINT_Foreign_REF"); } set { SetPropertyValue<String>(value, "POINT_Foreign_REF"); } }
        public Int32? POINT_SortOrder { get { return GetPropertyValue<Int32?>("POINT_SortOrder"); } set { SetPropertyValue<Int32?>(value, "POINT_SortOrder"); } }
        public Decimal? POINT_SysData { get { return GetPropertyValue<Decimal?>("POINT_SysData"); } set { SetPropertyValue<Decimal?>(value, "POINT_SysData"); } }
        /// <summary>
        /// Both dates are nullable, so callers must check for null before using them.
        /// </summary>
        public DateTime? POINT_Deleted { get { return GetPropertyValue<DateTime?>("POINT_Deleted"); } set { SetPropertyValue<DateTime?>(value, "POINT_Deleted"); } }
        public DateTime? POINT_TimeStamp { get { return GetPropertyValue<DateTime?>("POINT_TimeStamp"); } set { SetPropertyValue<DateTime?>(value, "POINT_TimeStamp"); } }
    }
}
