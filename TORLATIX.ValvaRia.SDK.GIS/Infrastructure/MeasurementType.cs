namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    /// <summary>
    /// How the coordinates of a shape were obtained. Kept with the shape in memory; plain WKT does
    /// not carry it, so parsed shapes report <see cref="Unknown"/>.
    /// </summary>
    public enum MeasurementType
    {
        Unknown = 0,

        /// <summary>Measured coordinates.</summary>
        M = 1,

        /// <summary>From a 3D measurement run.</summary>
        Measurement = 2,

        /// <summary>From a flexible probe position.</summary>
        Flexo = 3,
    }
}
