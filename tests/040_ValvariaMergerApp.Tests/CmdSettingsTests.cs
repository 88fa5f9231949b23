/*
 * Tests CmdSettings.Parse on raw argument arrays: options given as "--name value" or
 * "--name=value", several source paths after one option, flags in any case or with a single dash,
 * the default port, and rejection of bad input with ArgumentException.
 */
using Valvaria.Merger.App.Settings;

namespace Valvaria.Merger.App.Tests;

public class CmdSettingsTests
{
    [Fact]
    public void Parse_ReadsTargetSourcesPortAndFlags()
    {
        // The bare "b.db3" after "--source=a.db3" is collected as a second source. "-gui" with one
        // dash and the upper-case "--ADD-ONLY-JOBS" are both accepted.
        var settings = CmdSettings.Parse(["--port", "6000", "--target", "t.db3", "--source=a.db3", "b.db3", "-gui", "--ADD-ONLY-JOBS", "--differential", "--add-only"]);

        Assert.Equal(6000, settings.Port);
        Assert.Equal("t.db3", settings.TargetPath);
        Assert.Equal(["a.db3", "b.db3"], settings.SourcePath);
        Assert.True(settings.Gui && settings.UseAddOnlyMergingForJobs && settings.UseDifferentialMerging && settings.UseAddOnlyMerging);
    }

    [Fact]
    public void Parse_WithoutArguments_UsesThePortOfTheMainProgram()
    {
        var settings = CmdSettings.Parse([]);

        // With no arguments the port is 5555, the main program's port per the test name.
        Assert.Equal(5555, settings.Port);
        Assert.Null(settings.TargetPath);
        Assert.False(settings.Gui);
    }

    [Theory]
    [InlineData("--unknown")]
    [InlineData("--port", "0")]
    [InlineData("--port", "x")]
    [InlineData("--target")]
    public void Parse_RejectsBadOptions(params string[] args)
    {
        Assert.Throws<ArgumentException>(() => CmdSettings.Parse(args));
    }
}
