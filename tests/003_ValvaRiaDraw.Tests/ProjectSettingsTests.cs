/*
 * Checks two derived behaviours of ProjectSettings: the calibration height follows the page
 * aspect, and a layout change turns the page size.
 */
using TORLATIX.Core.Models.ValvaRiaDraw;
using ValvaRia.Draw.ViewModel;
using Xunit;

namespace ValvaRia.Draw.Tests
{
    public class ProjectSettingsTests
    {
        [Theory]
        [InlineData(600, 800, 10.0, 7.5)]
        [InlineData(600, 0, 10.0, 0.0)]
        public void CalibrationHeightFollowsPageAspect(int height, int width, double calibrationWidth, double expected)
        {
            // The cases fit CalibrationWidth * Height / Width, so 10 * 600 / 800 = 7.5. A width of
            // 0 gives 0 rather than an error.
            var settings = new ProjectSettings { Height = height, Width = width, CalibrationWidth = calibrationWidth };

            Assert.Equal(expected, settings.CalibrationHeight);
        }

        [Theory]
        [InlineData(PageLayout.Portrait, 800, 600, PageLayout.Landscape, 600, 800)]
        [InlineData(PageLayout.Portrait, 600, 800, PageLayout.Landscape, 600, 800)]
        [InlineData(PageLayout.Landscape, 600, 800, PageLayout.Portrait, 800, 600)]
        public void LayoutChangeTurnsPageSize(PageLayout from, int height, int width, PageLayout to, int expectedHeight, int expectedWidth)
        {
            // Sizes are swapped only when they do not already fit the new layout. 800 x 600
            // becomes 600 x 800 for Landscape, while 600 x 800 is kept.
            var settings = new ProjectSettings(new DrawProjectSettings { LayoutType = from, Height = height, Width = width });

            settings.LayoutType = to;

            Assert.Equal((expectedHeight, expectedWidth), (settings.Height, settings.Width));
        }
    }
}
