/*
 * Holds a heading in degrees wrapped into the 0 to 360 range and rounded to three decimals;
 * GlobalAngle adds the parent heading when IsRelative is set.
 */
using System;

namespace ValvaRia.Measurement3D.Models
{
    public class Direction
    {
        private double _angle;
        public bool RequiresRecalculation { get; set; }
        private double _parentAngle;
        public double ParentAngle
        {
            get => _parentAngle;
            set 
            { 
                // Adding 3600 before the modulo lets negative inputs down to -3600 wrap into
                // range, e.g. -30 becomes 330.
                _parentAngle = (value + 3600) % 360;
                _parentAngle = Math.Round(_parentAngle, 3);
            }
        }

        public double Angle
        {
            get => _angle;
            set 
            { 
                _angle = (value + 3600) % 360;
                _angle = Math.Round(_angle, 3);
            }
        }

        public double GlobalAngle
        {
            get
            {
                if (IsRelative == false)
                {
                    return Angle;
                }
                else
                {
                    // E.g. parent 300 plus angle 90 gives 30.
                    return (ParentAngle + Angle) % 360;
                }
            }
        }
        public bool IsRelative { get; set; }

        public double AngleZ { get; set; }
    }
}
