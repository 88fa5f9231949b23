/*
 * Translates a legacy type code into a PipelineMeasurement's Type and returns whether the code was
 * recognised.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model
{
	public static class DataModelExtensions
	{
		public static bool MapFromLegacyType(this PipelineMeasurement measurement, string type)
		{
			measurement.TypeCode = type;

			switch (type)
			{
				case "INC": measurement.Type = PipelineMeasurementType.Inclination; break;
				case "TOF": measurement.Type = PipelineMeasurementType.SpiralloToF; break;
				case "SPIR": measurement.Type = PipelineMeasurementType.Spirallo; break;
				// Matching is exact and case-sensitive. Any other code, null included, gives
				// Unknown and false, but TypeCode still keeps the raw input.
				default: measurement.Type = PipelineMeasurementType.Unknown; return false;
			}

			return true;
		}
	}
}
