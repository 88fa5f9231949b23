using TORLATIX.ValvaRiaCOMM_V4;
using System;
using System.Collections.Generic;
using System.IO;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    /// <summary>
    /// Provides an interface for collecting raw measurement data.
    /// </summary>
    public interface ISpiralloMeasurementRepository
    {
        /// <summary>
        /// Count of the unique measurement records collected so far; ClearTofUniqueMeasurementData
        /// resets what it counts.
        /// </summary>
        int UniqueMeasurementDataCount { get; }

        /// <summary>
        /// Initializes the sensor.
        /// </summary>
        /// <param name="model">The sensor configuration.</param>
        void InitializeMeasurement(SpiralloScanModel model);

        /// <summary>
        /// Finishes the measurement and commits a final dataset to the database (if any).
        /// </summary>
        void FinishMeasurement(SpiralloScanModel model);

        /// <summary>
        /// Writes the given time-of-flight points to the writer; the caller owns the writer and
        /// disposes it.
        /// </summary>
        void FlushTofData(TextWriter writer, IEnumerable<TofDataPoint> tofDataPoints);

        /// <summary>
        /// Retrieves all measurement records for the given inspection, ordered by their unique measurement number.
        /// </summary>
        /// <param name="inspectionFK">FK of the inspection for which to retrieve the measurements.</param>
        /// <returns>an enumerable of measurement rows.</returns>
        IEnumerable<MeasurementRowViewModel> GetMeasurementsByInspection(Guid inspectionFK);

        /// <summary>
        /// Drops the collected unique measurements, for example before a new scan starts.
        /// </summary>
        void ClearTofUniqueMeasurementData();
    }
}
