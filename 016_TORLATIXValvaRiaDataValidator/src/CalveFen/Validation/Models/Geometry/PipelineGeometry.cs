using System;
using System.Collections.Generic;

namespace CalveFen.Validation.Models.Geometry
{
    /// <summary>
    /// A pipeline (section) with its shape and the values of its database row.
    /// </summary>
    public class PipelineGeometry
    {
        public Guid Id { get; set; }

        public string Key { get; set; }

        public string ShapeWkt { get; set; }

        /// <summary>
        /// Column values by name (case-insensitive), DBNull read as null.
        /// </summary>
        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }
}
