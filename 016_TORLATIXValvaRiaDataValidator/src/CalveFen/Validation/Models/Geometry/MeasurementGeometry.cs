using System;

namespace CalveFen.Validation.Models.Geometry
{
    /// <summary>
    /// A 3D measurement of a pipeline: the measured points as shape, tied to the pipeline it
    /// was taken in.
    /// </summary>
    public class MeasurementGeometry : PipelineGeometry
    {
        public Guid PipelineId { get; set; }
    }
}
