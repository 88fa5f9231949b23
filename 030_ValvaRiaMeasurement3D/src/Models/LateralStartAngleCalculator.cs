/*
 * Derives a lateral pipe's start angle and side relative to the main pipe heading. GetPreselection
 * maps the angle between the main heading and the lateral's direction vector to one of three fixed
 * start angles. GetSide and GetSideFromSensor give a side as +1 or -1. GetLateralHeading combines
 * heading, fixed angle and side into an absolute heading.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;

namespace ValvaRia.Measurement3D.Models
{
    internal static class LateralStartAngleCalculator
    {
        
        /// <summary>
        /// GetSide reports no side when the cross-product Z magnitude is smaller than this.
        /// </summary>
        internal const double MinSideComponent = 0.2;

        
        public static LateralStartAngle GetPreselection(double mainPipeHeading, Vector3D? lateralDirection)
        {
            if (lateralDirection == null || lateralDirection.Value.Length == 0.0)
            {
                return LateralStartAngle.Free;
            }

            double num = Vector3D.AngleBetween(Vector3DTools.Vector3DFromAngles(mainPipeHeading), lateralDirection.Value);
            if (double.IsNaN(num))
            {
                return LateralStartAngle.Free;
            }

            // The thresholds lie midway between 45, 90 and 135, splitting the range into three
            // bands.
            if (num < 67.5)
            {
                return LateralStartAngle.Angle45;
            }

            if (num > 112.5)
            {
                return LateralStartAngle.Angle135;
            }

            return LateralStartAngle.Angle90;
        }

       
        public static int? GetSide(double mainPipeHeading, Vector3D lateralDirection)
        {
            if (lateralDirection.Length == 0.0)
            {
                return null;
            }

            Vector3D vector3D = lateralDirection;
            vector3D.Normalize();

            double z = Vector3D.CrossProduct(Vector3DTools.Vector3DFromAngles(mainPipeHeading), vector3D).Z;
            if (Math.Abs(z) < MinSideComponent)
            {
                return null;
            }

            return (z < 0.0) ? 1 : (-1);
        }

      
        public static int GetSideFromSensor(double mainPipeHeading, double sensorHeading)
        {
            // The difference is wrapped to (-180, 180]; a difference of exactly 0 or 180 gives
            // side 1.
            return ((NormalizeTo180(sensorHeading - mainPipeHeading) < 0.0) ? (-1) : 1);
        }

        
        public static double GetLateralHeading(double mainPipeHeading, LateralStartAngle startAngle, int side)
        {
            if (startAngle == LateralStartAngle.Free)
            {
                throw new ArgumentException("Lateral heading can be calculated only for a fixed start angle", "startAngle");
            }

            // The enum's numeric value is added as degrees; adding 720 keeps the sum non-negative
            // before the modulo.
            return (mainPipeHeading + (double)Math.Sign(side) * (double)startAngle + 720.0) % 360.0;
        }

        
        private static double NormalizeTo180(double angle)
        {
            // The double modulo maps any input into [0, 360); e.g. -450 becomes 270, and 270 - 360
            // = -90.
            angle = (angle % 360.0 + 360.0) % 360.0;
            if (angle > 180.0)
            {
                return angle - 360.0;
            }

            return angle;
        }
    }
}
