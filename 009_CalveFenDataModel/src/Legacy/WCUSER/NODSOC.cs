/*
 * Exposes one NODSOC record as typed properties that hold no state of their own. Each getter and
 * setter forwards to the DataModelBase helpers GetPropertyValue and SetPropertyValue, passing the
 * column name as a string key and the column's type as the generic argument. The values live in
 * whatever store the base class keeps, and no accessor depends on another, so they can be read and
 * written in any order. SOC_PK and SOC_Node_FK are the only non-nullable value types; every other
 * number, Guid and date is nullable, so callers must handle null for those.
 */
using System;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Model for 'NODSOC' table
    /// </summary>
    public class NODSOC : DataModelBase
    {
        /// <summary>
        /// Each accessor writes its column name twice as a string literal, once for get and once
        /// for set. The compiler does not tie these literals to the property name, so a rename must
        /// update both strings to keep reads and writes on the same key.
        /// </summary>
        public Guid SOC_PK { get { return GetPropertyValue<Guid>("SOC_PK"); } set { SetPropertyValue<Guid>(value, "SOC_PK"); } }
        /// <summary>
        /// SOC_Node_FK is a plain Guid, unlike SOC_Point_REF below, so its type cannot express a
        /// missing node link.
        /// </summary>
        public Guid SOC_Node_FK { get { return GetPropertyValue<Guid>("SOC_Node_FK"); } set { SetPropertyValue<Guid>(value, "SOC_Node_FK"); } }
        public String SOC_Type { get { return GetPropertyValue<String>("SOC_Type"); } set { SetPropertyValue<String>(value, "SOC_Type"); } }
        public Decimal? SOC_Position { get { return GetPropertyValue<Decimal?>("SOC_Position"); } set { SetPropertyValue<Decimal?>(value, "SOC_Position"); } }
        public String SOC_Material { get { return GetPropertyValue<String>("SOC_Material"); } set { SetPropertyValue<String>(value, "SOC_Material"); } }
        public String SOC_Shape { get { return GetPropertyValue<String>("SOC_Shape"); } set { SetPropertyValue<String>(value, "SOC_Shape"); } }
        /// <summary>
        /// SOC_PackerLength is typed as String, unlike the Decimal? length and diameter columns
        /// around it, so any arithmetic on it needs parsing first.
        /// </summary>
        public String SOC_PackerLength { get { return GetPropertyValue<String>("SOC_PackerLength"); } set { SetPropertyValue<String>(value, "SOC_PackerLength"); } }
        public Decimal? SOC_InnerDiameter { get { return GetPropertyValue<Decimal?>("SOC_InnerDiameter"); } set { SetPropertyValue<Decimal?>(value, "SOC_InnerDiameter"); } }
        public Decimal? SOC_OuterDiameter { get { return GetPropertyValue<Decimal?>("SOC_OuterDiameter"); } set { SetPropertyValue<Decimal?>(value, "SOC_OuterDiameter"); } }
        public Decimal? SOC_TubeLength { get { return GetPropertyValue<Decimal?>("SOC_TubeLength"); } set { SetPropertyValue<Decimal?>(value, "SOC_TubeLength"); } }
        public Decimal? SOC_TubeInnerDiameter { get { return GetPropertyValue<Decimal?>("SOC_TubeInnerDiameter"); } set { SetPropertyValue<Decimal?>(value, "SOC_TubeInnerDiameter"); } }
        public Decimal? SOC_Surface { get { return GetPropertyValue<Decimal?>("SOC_Surface"); } set { SetPropertyValue<Decimal?>(value, "SOC_Surface"); } }
        public Decimal? SOC_SurfaceTank { get { return GetPropertyValue<Decimal?>("SOC_SurfaceTank"); } set { SetPropertyValue<Decimal?>(value, "SOC_SurfaceTank"); } }
        public Decimal? SOC_SurfaceExtra { get { return GetPropertyValue<Decimal?>("SOC_SurfaceExtra"); } set { SetPropertyValue<Decimal?>(value, "SOC_SurfaceExtra"); } }
        public Decimal? SOC_SurfaceOther { get { return GetPropertyValue<Decimal?>("SOC_SurfaceOther"); } set { SetPropertyValue<Decimal?>(value, "SOC_SurfaceOther"); } }
        public Decimal? SOC_SurfaceSensor { get { return GetPropertyValue<Decimal?>("SOC_SurfaceSensor"); } set { SetPropertyValue<Decimal?>(value, "SOC_SurfaceSensor"); } }
        public Decimal? SOC_Volume { get { return GetPropertyValue<Decimal?>("SOC_Volume"); } set { SetPropertyValue<Decimal?>(value, "SOC_Volume"); } }
        public Decimal? SOC_VolumeExtra { get { return GetPropertyValue<Decimal?>("SOC_VolumeExtra"); } set { SetPropertyValue<Decimal?>(value, "SOC_VolumeExtra"); } }
        public Decimal? SOC_VolumnOther { get { return GetPropertyValue<Decimal?>("SOC_VolumnOther"); } set { SetPropertyValue<Decimal?>(value, "SOC_VolumnOther"); } }
        public Int32? SOC_InletBranches { get { return GetPropertyValue<Int32?>("SOC_InletBranches"); } set { SetPropertyValue<Int32?>(value, "SOC_InletBranches"); } }
        public String SOC_InletLists { get { return GetPropertyValue<String>("SOC_InletLists"); } set { SetPropertyValue<String>(value, "SOC_InletLists"); } }
        public Byte[] SOC_Picture { get { return GetPropertyValue<Byte[]>("SOC_Picture"); } set { SetPropertyValue<Byte[]>(value, "SOC_Picture"); } }
        public String SOC_Memo { get { return GetPropertyValue<String>("SOC_Memo"); } set { SetPropertyValue<String>(value, "SOC_Memo"); } }
        /// <summary>
        /// SOC_Point_REF is a nullable Guid, so this link can be left empty at the type level.
        /// </summary>
        public Guid? SOC_Point_REF { get { return GetPropertyValue<Guid?>("SOC_Point_REF"); } set { SetPropertyValue<Guid?>(value, "SOC_Point_REF"); } }
        public Int32? SOC_SortOrder { get { return GetPropertyValue<Int32?>("SOC_SortOrder"); } set { SetPropertyValue<Int32?>(value, "SOC_SortOrder"); } }
        public Decimal? SOC_SysData { get { return GetPropertyValue<Decimal?>("SOC_SysData"); } set { SetPropertyValue<Decimal?>(value, "SOC_SysData"); } }
        /// <summary>
        /// SOC_Deleted and SOC_TimeStamp are both nullable, so code that compares or formats these
        /// dates must check for null first.
        /// </summary>
        public DateTime? SOC_Deleted { get { return GetPropertyValue<DateTime?>("SOC_Deleted"); } set { SetPropertyValue<DateTime?>(value, "SOC_Deleted"); } }
        public DateTime? SOC_TimeStamp { get { return GetPropertyValue<DateTime?>("SOC_TimeStamp"); } set { SetPropertyValue<DateTime?>(value, "SOC_TimeStamp"); } }
    }
}
