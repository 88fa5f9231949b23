using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    /// <summary>
    /// A shape that stands for one node position.
    /// </summary>
    public interface INodePointRetrievable
    {
        /// <summary>
        /// The position, or null for an empty shape.
        /// </summary>
        Point3D? GetPoint();
    }
}
