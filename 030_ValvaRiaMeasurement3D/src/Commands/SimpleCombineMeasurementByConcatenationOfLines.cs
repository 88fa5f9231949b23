using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension; // Point3D
using System.Linq;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
    /// <summary>
    /// Simple combination strategy:
    /// - aligns both measurements to their insertion node,
    /// - concatenates the first line with the reversed second line,
    /// - builds a combined measurement using CombinedMeasurementBuilder.
    ///
    /// This class does not touch data access; the caller is responsible for persisting the result.
    /// </summary>
    public sealed class SimpleCombineMeasurementByConcatenationOfLines : ICombineMeasurementStrategy
    {
        private readonly IGisDataProvider gisDataProvider;

        public SimpleCombineMeasurementByConcatenationOfLines(IGisDataProvider gisDataProvider = null)
        {
            this.gisDataProvider = gisDataProvider;
        }

        public TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D CombineMeasurements(
            Section section,
            TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement1,
            TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement2)
        {
            var insertionNodeForFirst = CombinedMeasurementBuilder.GetInsertionNode(section, measurement1);
            var insertionNodeForLast = CombinedMeasurementBuilder.GetInsertionNode(section, measurement2);

            // Each line is ordered by point key before alignment so that the point order follows
            // the measurement.
            var rapFirst = CombinedMeasurementBuilder.AlignToInsertionNodeRap(
                section,
                insertionNodeForFirst,
                measurement1.GetCurrentMeasurementPoints().OrderBy(x => x.Key).Select(x => x.Value).ToList(),
                gisDataProvider);

            var rapLast = CombinedMeasurementBuilder.AlignToInsertionNodeRap(
                section,
                insertionNodeForLast,
                measurement2.GetCurrentMeasurementPoints().OrderBy(x => x.Key).Select(x => x.Value).ToList(),
                gisDataProvider);

            // The second line is reversed so that the combined line runs continuously from the
            // first insertion node across to the second.
            var rapCombined = rapFirst.Concat(Enumerable.Reverse(rapLast)).ToList();

            // Metadata is built relative to the first measurement's insertion node.
            return CombinedMeasurementBuilder.Build(measurement1, measurement2, insertionNodeForFirst, rapCombined);
        }
    }
}
