namespace ValvaRia.Measurement3D.Interfaces
{
    using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Repository handling measurements (store and crud)
    /// </summary>
    public interface IMeasurementRepository
    {
        /// <summary>
        /// Adds a new measurement to the db
        /// </summary>
        /// <param name="measurement3D"></param>
        /// <param name="sectionKey"></param>
        /// <returns></returns>
        Guid AddMeasurementToDB(Measurement3D measurement3D, string sectionKey);

        /// <summary>
        /// May return null; MergeAbandonedMeasurementsCommand checks for it.
        /// </summary>
        IEnumerable<Measurement3D> GetMeasurements(System.Guid SectionPK);

        void DeleteMeasurement(Guid measurementPK);
    }
}
