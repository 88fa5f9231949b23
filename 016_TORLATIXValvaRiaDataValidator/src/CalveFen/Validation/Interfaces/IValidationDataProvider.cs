using System.Collections.Generic;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.Interfaces
{
    /// <summary>
    /// The geometries of a project that geometry rules check.
    /// </summary>
    public interface IValidationDataProvider
    {
        IEnumerable<PipelineGeometry> GetPipelineGeometries();

        IEnumerable<MeasurementGeometry> GetMeasurementGeometries();
    }
}
