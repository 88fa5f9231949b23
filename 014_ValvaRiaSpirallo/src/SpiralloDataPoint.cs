/*
 * Holds one timestamped sample pairing a distance with integer tilt and pan angles.
 */
using System;

namespace ValvaRia.Spirallo
{
    public class SpiralloDataPoint
    {
        public TimeOnly time { get; set; }

        public float distance { get; set; }

        public int tiltAngle { get; set; }

        public int panAngle { get; set; }
    }
}
