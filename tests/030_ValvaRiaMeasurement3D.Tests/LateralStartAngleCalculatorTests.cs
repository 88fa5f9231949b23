/*
 * Checks the helpers that relate a lateral pipe to the main pipe's heading: bucketing the angle
 * between them, choosing a side, turning a heading by the start angle, and deriving a side from
 * two sensor headings.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Models;
using Xunit;

namespace ValvaRia.Measurement3D.Tests
{
    public class LateralStartAngleCalculatorTests
    {
        [Theory]
        [InlineData(0, 1, 1, LateralStartAngle.Angle45)]
        [InlineData(0, 1, 0, LateralStartAngle.Angle90)]
        [InlineData(0, -1, -1, LateralStartAngle.Angle135)]
        [InlineData(0, 0, 0, LateralStartAngle.Free)]
        public void Preselection_BucketsTheAngleToTheMainPipe(double heading, double x, double y, LateralStartAngle expected)
        {
            // With heading 0, each expected bucket is the vector's angle off the +Y axis: (1,1) is
            // 45°, (1,0) is 90° and (-1,-1) is 135°. A zero vector has no direction and gives
            // Free.
            Assert.Equal(expected, LateralStartAngleCalculator.GetPreselection(heading, new Vector3D(x, y, 0)));
        }

        [Theory]
        [InlineData(1, 0, 1)]
        [InlineData(-1, 0, -1)]
        [InlineData(0.1, 1, null)]
        public void Side_OfTheLateral(double x, double y, int? expected)
        {
            // A vector almost along the main pipe, (0.1, 1), gets no side at all.
            Assert.Equal(expected, LateralStartAngleCalculator.GetSide(0, new Vector3D(x, y, 0)));
        }

        [Fact]
        public void LateralHeading_TurnsByTheStartAngleToItsSide()
        {
            // Side -1 turns back by 90 from heading 10: 10 - 90 = -80, which kept within 0..360 is
            // 280.
            Assert.Equal(280, LateralStartAngleCalculator.GetLateralHeading(10, LateralStartAngle.Angle90, -1));
            // Going from 350 to 10 is a 20 degree turn across north, and it counts as side 1.
            Assert.Equal(1, LateralStartAngleCalculator.GetSideFromSensor(350, 10));
            // Free has no angle to turn by, so it is refused.
            Assert.Throws<System.ArgumentException>(() => LateralStartAngleCalculator.GetLateralHeading(0, LateralStartAngle.Free, 1));
        }
    }
}
