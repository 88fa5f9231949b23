namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using System.Collections.Generic;
    using CalveFen.Data.Model.Abstracts;


    /// <summary>
    /// Klasse für das Datenmodell
    /// </summary>
    public class SECSOC : DataModelBase 
    {
        /// <summary>
        /// The primary key for a table
        /// </summary>
        public Guid SOC_PK { get { return GetPropertyValue<Guid>("SOC_PK"); } set { SetPropertyValue(value, "SOC_PK"); } }
        /// <summary>
        /// The owning section key is a non-nullable Guid, unlike the nullable _REF keys such as
        /// SOC_Point_REF. Every structure row therefore names a section. Renaming the property
        /// without changing its string key would break the store lookup.
        /// </summary>
        public Guid SOC_Section_FK { get { return GetPropertyValue<Guid>("SOC_Section_FK"); } set { SetPropertyValue(value, "SOC_Section_FK"); } }
        /// <summary>
        /// Structure type
        /// </summary>
        public string SOC_Type { get { return GetPropertyValue<string>("SOC_Type"); } set { SetPropertyValue(value, "SOC_Type"); } }
        /// <summary>
        /// position of structure(1..5 from left to right)
        /// </summary>
        public decimal? SOC_Position { get { return GetPropertyValue<decimal?>("SOC_Position"); } set { SetPropertyValue(value, "SOC_Position"); } }
        /// <summary>
        /// Material of structure
        /// </summary>
        public string SOC_Material { get { return GetPropertyValue<string>("SOC_Material"); } set { SetPropertyValue(value, "SOC_Material"); } }
        /// <summary>
        /// Shape of structure
        /// </summary>
        public string SOC_Shape { get { return GetPropertyValue<string>("SOC_Shape"); } set { SetPropertyValue(value, "SOC_Shape"); } }
        /// <summary>
        /// Description for packer length
        /// </summary>
        public string SOC_PackerLength { get { return GetPropertyValue<string>("SOC_PackerLength"); } set { SetPropertyValue(value, "SOC_PackerLength"); } }
        /// <summary>
        /// Inner diameter
        /// </summary>
        public decimal? SOC_InnerDiameter { get { return GetPropertyValue<decimal?>("SOC_InnerDiameter"); } set { SetPropertyValue(value, "SOC_InnerDiameter"); } }
        /// <summary>
        /// Outer diameter
        /// </summary>
        public decimal? SOC_OuterDiameter { get { return GetPropertyValue<decimal?>("SOC_OuterDiameter"); } set { SetPropertyValue(value, "SOC_OuterDiameter"); } }
        /// <summary>
        /// Required length for the structure (m3)
        /// </summary>
        public decimal? SOC_TubeLength { get { return GetPropertyValue<decimal?>("SOC_TubeLength"); } set { SetPropertyValue(value, "SOC_TubeLength"); } }
        /// <summary>
        /// Inner diameter of the structure
        /// </summary>
        public decimal? SOC_TubeInnerDiameter { get { return GetPropertyValue<decimal?>("SOC_TubeInnerDiameter"); } set { SetPropertyValue(value, "SOC_TubeInnerDiameter"); } }
        /// <summary>
        /// Required surface for the structure (m2)
        /// </summary>
        public decimal? SOC_Surface { get { return GetPropertyValue<decimal?>("SOC_Surface"); } set { SetPropertyValue(value, "SOC_Surface"); } }
        /// <summary>
        /// Required surface at the tank
        /// </summary>
        public decimal? SOC_SurfaceTank { get { return GetPropertyValue<decimal?>("SOC_SurfaceTank"); } set { SetPropertyValue(value, "SOC_SurfaceTank"); } }
        /// <summary>
        /// Surface required for a measuring flume (m2)
        /// </summary>
        public decimal? SOC_SurfaceExtra { get { return GetPropertyValue<decimal?>("SOC_SurfaceExtra"); } set { SetPropertyValue(value, "SOC_SurfaceExtra"); } }
        /// <summary>
        /// Reserve
        /// </summary>
        public decimal? SOC_SurfaceOther { get { return GetPropertyValue<decimal?>("SOC_SurfaceOther"); } set { SetPropertyValue(value, "SOC_SurfaceOther"); } }
        /// <summary>
        /// Additional surface for sensors (m2)
        /// </summary>
        public decimal? SOC_SurfaceSensor { get { return GetPropertyValue<decimal?>("SOC_SurfaceSensor"); } set { SetPropertyValue(value, "SOC_SurfaceSensor"); } }
        /// <summary>
        /// Quantity of sewage needed for structure
        /// </summary>
        public decimal? SOC_Volume { get { return GetPropertyValue<decimal?>("SOC_Volume"); } set { SetPropertyValue(value, "SOC_Volume"); } }
        /// <summary>
        /// Quantity of sewage needed for a measuring flume (m3)
        /// </summary>
        public decimal? SOC_VolumeExtra { get { return GetPropertyValue<decimal?>("SOC_VolumeExtra"); } set { SetPropertyValue(value, "SOC_VolumeExtra"); } }
        /// <summary>
        /// Reserve
        /// </summary>
        public decimal? SOC_VolumnOther { get { return GetPropertyValue<decimal?>("SOC_VolumnOther"); } set { SetPropertyValue(value, "SOC_VolumnOther"); } }
        /// <summary>
        /// Number of inlets on the structure
        /// </summary>
        public int? SOC_InletBranches { get { return GetPropertyValue<int?>("SOC_InletBranches"); } set { SetPropertyValue(value, "SOC_InletBranches"); } }
        /// <summary>
        /// List of inlets on structure
        /// </summary>
        public string SOC_InletLists { get { return GetPropertyValue<string>("SOC_InletLists"); } set { SetPropertyValue(value, "SOC_InletLists"); } }
        /// <summary>
        /// Picture of the structure
        /// </summary>
        public byte[] SOC_Picture { get { return GetPropertyValue<byte[]>("SOC_Picture"); } set { SetPropertyValue(value, "SOC_Picture"); } }
        /// <summary>
        /// Memo field
        /// </summary>
        public string SOC_Memo { get { return GetPropertyValue<string>("SOC_Memo"); } set { SetPropertyValue(value, "SOC_Memo"); } }
        /// <summary>
        /// Foreign key to table TEP
        /// </summary>
        public Guid? SOC_Point_REF { get { return GetPropertyValue<Guid?>("SOC_Point_REF"); } set { SetPropertyValue(value, "SOC_Point_REF"); } }
        /// <summary>
        /// User sort order number
        /// </summary>
        public int? SOC_SortOrder { get { return GetPropertyValue<int?>("SOC_SortOrder"); } set { SetPropertyValue(value, "SOC_SortOrder"); } }
        /// <summary>
        /// For internal use only
        /// </summary>
        public decimal? SOC_SysData { get { return GetPropertyValue<decimal?>("SOC_SysData"); } set { SetPropertyValue(value, "SOC_SysData"); } }
        /// <summary>
        /// Nullable deletion date. A non-null value marks the structure as deleted without removing
        /// the row, so code listing structures for a section should filter on it.
        /// </summary>
        public DateTime? SOC_Deleted { get { return GetPropertyValue<DateTime?>("SOC_Deleted"); } set { SetPropertyValue(value, "SOC_Deleted"); } }
        /// <summary>
        /// Nullable timestamp, kept separately from SOC_Deleted. Each property reads and writes
        /// only the store entry named in its own string key.
        /// </summary>
        public DateTime? SOC_TimeStamp { get { return GetPropertyValue<DateTime?>("SOC_TimeStamp"); } set { SetPropertyValue(value, "SOC_TimeStamp"); } }
        
        /// <summary>
        /// Standardkonstruktor für die Klasse
        /// </summary>
        public SECSOC() 
        {
        }
    }
}
