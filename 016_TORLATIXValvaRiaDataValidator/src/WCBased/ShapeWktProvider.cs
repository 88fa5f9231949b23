/*
 * Exposes the static ShapeWKTHelper length and coordinate functions through the IShapeWktProvider
 * interface, as one shared instance reached through Instance, since the constructor is private.
 * Each method passes its WKT string straight to the matching helper and returns the helper's
 * result.
 */
using TORLATIX.Data;
using CalveFen.Validation.Interfaces;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    public class ShapeWktProvider : IShapeWktProvider
    {
        public static ShapeWktProvider Instance { get; } = new ShapeWktProvider();

        private ShapeWktProvider()
        {
        }

        public double Get2DLength(string wkt)
        {
            return ShapeWKTHelper.Get2DLength(wkt);
        }

        public double Get3DLength(string wkt)
        {
            return ShapeWKTHelper.Get3DLength(wkt);
        }

        public decimal? GetX(string wkt)
        {
            return ShapeWKTHelper.GetX(wkt);
        }

        public decimal? GetY(string wkt)
        {
            return ShapeWKTHelper.GetY(wkt);
        }

        public decimal? GetZ(string wkt)
        {
            return ShapeWKTHelper.GetZ(wkt);
        }
    }
}
