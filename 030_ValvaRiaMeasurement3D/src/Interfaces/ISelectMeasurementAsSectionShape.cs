/*
 * Selects a stored measurement, by its key, as its section's shape; the args parameter is
 * optional.
 */
using System;

namespace ValvaRia.Measurement3D.Interfaces
{
	public interface ISelectMeasurementAsSectionShape
	{
		void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs args = null);
	}
}
