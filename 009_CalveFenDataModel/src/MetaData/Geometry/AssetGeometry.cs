using System;

namespace CalveFen.Data.Model.MetaData.Geometry
{
    /// <summary>
    /// The geometry an asset (a node) was imported with: the asset's key and its shape as WKT.
    /// </summary>
    public class AssetGeometry
    {
        public Guid Id { get; set; }

        public string ShapeWkt { get; set; }
    }
}
