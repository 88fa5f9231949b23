/*
 * Describes one inspection observation: distance, DistanceToGo, lateral flag, optional clock
 * position and joint angle, and a shape as WKT text.
 */
using System;

namespace ValvaRia.Measurement3D.Models
{
    public class Observation
    {
        public Guid PK { get; set; }
        public double Distance { get; set; }
        public bool IsLateralObservation { get; set; }
        public double DistanceToGo { get; set; }
        public int? ClockPosition { get; set; }
        public double? JointAngle { get; set; }
        public string ShapeWkt { get; set; }
        public Guid InspectionId { get; set; }
    }
}
