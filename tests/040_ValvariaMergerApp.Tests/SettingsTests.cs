/*
 * Tests how merge settings persist through SettingsService in a JSON file inside a per-test
 * temporary folder. OptionsViewModel loads its options from the service when constructed and
 * writes them with SaveOptionsToSettings. Presets go through ToModel before storage and through
 * ToViewModel after loading. Together the tests show that the remember flag decides whether saved
 * options come back, that a stored password does not appear as plain text, and that a missing or
 * unreadable file yields defaults.
 */
using Valvaria.Merger;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Features.MergeConfigurator.Options;
using Valvaria.Merger.Settings;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Helpers;

namespace Valvaria.Merger.App.Tests;

public class SettingsTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("merger-settings").FullName;

    /// <summary>
    /// Each service points at the same file path, so a later service reads what an earlier one
    /// wrote.
    /// </summary>
    private SettingsService NewService() => new(Path.Combine(_folder, "settings.json"));

    public void Dispose() => Directory.Delete(_folder, true);

    [Fact]
    public void Options_AreRememberedForTheNextMerge_OnlyWhenAsked()
    {
        var service = NewService();
        // RememberPreviousMerge has to be true for the other option values to be stored.
        var options = new OptionsViewModel(service) { RememberPreviousMerge = true, CopyMediaFiles = false, UseAddOnlyMerging = true, CommandTimeout = 90 };
        options.SaveOptionsToSettings();

        // The new view model reads the stored options in its constructor. UseDifferentialMerging
        // was never set, so it stays false.
        var next = new OptionsViewModel(service);
        Assert.True(next.RememberPreviousMerge);
        Assert.False(next.CopyMediaFiles);
        Assert.True(next.UseAddOnlyMerging);
        Assert.False(next.UseDifferentialMerging);
        Assert.Equal(90, next.CommandTimeout);

        // Switching remembering off: nothing is written and the next merge starts from the defaults.
        var settings = service.Get();
        settings.RememberPreviousMerge = false;
        service.Set(settings);
        var fresh = new OptionsViewModel(service);
        // The defaults are CopyMediaFiles true and a null CommandTimeout.
        Assert.True(fresh.CopyMediaFiles);
        Assert.Null(fresh.CommandTimeout);
    }

    [Fact]
    public void TurningRememberingOff_IsSaved_AndTheNextMergeStartsFromDefaults()
    {
        var service = NewService();
        new OptionsViewModel(service) { RememberPreviousMerge = true, CopyMediaFiles = false }.SaveOptionsToSettings();

        // Saving with remembering off still stores the flag itself, so the next view model sees
        // false and falls back to defaults.
        new OptionsViewModel(service) { RememberPreviousMerge = false }.SaveOptionsToSettings();

        var next = new OptionsViewModel(service);
        Assert.False(next.RememberPreviousMerge);
        Assert.True(next.CopyMediaFiles);
    }

    [Fact]
    public void Presets_AreSavedAndLoaded_WithTheirPasswordEncrypted()
    {
        var merger = new ProjectMerger();
        // The converter holds static factories that ToViewModel uses to rebuild local and remote
        // target view models, so they must be registered before loading.
        PresetViewModelConverter.Initialize(type => new TargetLocalDatabaseViewModel(type), type => new TargetRemoteDatabaseViewModel(type, merger));
        var remote = new TargetRemoteDatabaseViewModel(DatabaseType.SqlServer, merger)
        {
            ServerName = "db-host", ServiceName = "SQLEXPRESS", Username = "merger", Password = "s3cret".ToSecureString(), ProjectName = "North"
        };
        var local = new TargetLocalDatabaseViewModel(DatabaseType.SQLite) { ProjectName = "South", ProjectPath = _folder };
        var service = NewService();
        var settings = service.Get();
        // Only the remote preset is marked as a source preset, and the assert below checks that
        // this mark survives the round trip.
        settings.Presets.Add(new PresetViewModel { Id = Guid.NewGuid(), Name = "Remote", IsSourceDatabasePreset = true, TargetDatabaseViewModel = remote }.ToModel());
        settings.Presets.Add(new PresetViewModel { Id = Guid.NewGuid(), Name = "Local", TargetDatabaseViewModel = local }.ToModel());
        service.Set(settings);

        // The raw file text must not contain the password, while the loaded preset still yields it
        // below.
        Assert.DoesNotContain("s3cret", File.ReadAllText(service.FilePath));
        var loaded = service.Get().Presets.ToViewModel().ToDictionary(p => p.Name);
        var loadedRemote = Assert.IsType<TargetRemoteDatabaseViewModel>(loaded["Remote"].TargetDatabaseViewModel);
        Assert.True(loaded["Remote"].IsSourceDatabasePreset);
        // The ProjectName given when saving comes back as DatabaseName on the remote view model.
        Assert.Equal(("db-host", "SQLEXPRESS", "merger", "North", "s3cret"),
            (loadedRemote.ServerName, loadedRemote.ServiceName, loadedRemote.Username, loadedRemote.DatabaseName, loadedRemote.Password.ToInsecureString()));
        var loadedLocal = Assert.IsType<TargetLocalDatabaseViewModel>(loaded["Local"].TargetDatabaseViewModel);
        // The local database path is derived from ProjectPath and ProjectName as
        // folder/South/DB/South.db3.
        Assert.Equal(Path.Combine(_folder, "South", "DB", "South.db3"), ((LocalDatabaseAddress)loadedLocal.GetDatabaseAddress()).DatabasePath);
    }

    [Fact]
    public void Get_GivesDefaults_ForMissingOrBrokenFile()
    {
        var service = NewService();
        // Before anything is saved there is no file, and Get still returns settings with an empty
        // preset list.
        Assert.Empty(service.Get().Presets);
        // Unparsable JSON gives default settings instead of an exception.
        File.WriteAllText(service.FilePath, "{ not json");
        Assert.False(service.Get().RememberPreviousMerge);
    }
}
