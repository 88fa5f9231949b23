using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    /// <summary>
    /// A shape made of connected points.
    /// </summary>
    public interface ILineShape
    {
        IList<Point3D> Points { get; }
    }
}
