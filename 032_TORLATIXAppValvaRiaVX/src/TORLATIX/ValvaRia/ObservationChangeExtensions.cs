/*
 * Exposes the material, shape and dimension change columns on any observation by reading them from
 * the SECOBS or NODOBS entity it really is.
 */
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>The material, shape and dimension changes a section or node observation records.</summary>
    public static class ObservationChangeExtensions
    {
        extension(IObservation observation)
        {
            // Any other observation type gives null, as does a null column on either entity.
            public string OBS_MaterialChange => (observation as SECOBS)?.OBS_MaterialChange ?? (observation as NODOBS)?.OBS_MaterialChange;

            public string OBS_ShapeChange => (observation as SECOBS)?.OBS_ShapeChange ?? (observation as NODOBS)?.OBS_ShapeChange;

            public string OBS_DimChange => (observation as SECOBS)?.OBS_DimChange ?? (observation as NODOBS)?.OBS_DimChange;
        }
    }
}
