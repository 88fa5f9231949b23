using TORLATIX.Core.Models.ValvaRiaDraw;
using ValvaRia.Draw.ViewModel;
using Xunit;

namespace ValvaRia.Draw.Tests
{
    public class ProjectSettingsTests
    {
        [Fact]
        public void CalibrationHeightFollowsPageAspect()
        {
            var settings = new ProjectSettings { Height = 600, Width = 800, CalibrationWidth = 10 };

            Assert.Equal(7.5, settings.CalibrationHeight);
        }
    }
}
