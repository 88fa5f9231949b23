using Valvaria.Merger.App.Features.MergeConfigurator.Options;
using Valvaria.Merger.Settings;

namespace Valvaria.Merger.App.Tests;

public class OptionsViewModelMendTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("merger-options").FullName;

    public void Dispose() => Directory.Delete(_folder, true);

    [Fact]
    public void TurningRememberingOff_IsSaved_AndTheNextMergeStartsFromDefaults()
    {
        var service = new SettingsService(Path.Combine(_folder, "settings.json"));
        new OptionsViewModel(service) { RememberPreviousMerge = true, CopyMediaFiles = false }.SaveOptionsToSettings();

        new OptionsViewModel(service) { RememberPreviousMerge = false }.SaveOptionsToSettings();

        var next = new OptionsViewModel(service);
        Assert.False(next.RememberPreviousMerge);
        Assert.True(next.CopyMediaFiles);
    }
}
