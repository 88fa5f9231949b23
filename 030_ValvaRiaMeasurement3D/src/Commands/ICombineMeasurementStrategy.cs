/*
 * Contract for merging two 3D measurements of one section into a single measurement.
 * MergeAbandonedMeasurementsCommand chooses which implementation to use.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
	using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

	public interface ICombineMeasurementStrategy
	{
		Measurement3D CombineMeasurements(Section section, Measurement3D measurement1, Measurement3D measurement2);
	}
}
