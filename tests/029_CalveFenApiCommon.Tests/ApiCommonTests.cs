/*
 * Tests the shared API helpers. One is the local file system provider, which lists files below an
 * app-data folder and refuses paths that leave its root. The other is the logger provider, which
 * writes Microsoft.Extensions.Logging calls into the TORLATIX Api.log. Each test uses its own
 * fresh temp folders.
 */
using System;
using System.IO;
using System.Linq;
using CalveFen.Api.Common;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using TORLATIX.Core.Logs;
using Xunit;

namespace CalveFen.Api.Common.Tests;

public class ApiCommonTests
{
	private static string NewFolder(string name)
	{
		var path = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>
	/// The program folder is always a new empty one; only the app-data folder matters to these
	/// tests.
	/// </summary>
	private static WCv2ApiLocalFileSystemProvider NewProvider(string appData) =>
		new WCv2ApiLocalFileSystemProvider(NullLogger<WCv2ApiLocalFileSystemProvider>.Instance, NewFolder("program"), appData);

	[Fact]
	public void AppDataFilesAreListedWithTheirFolderRelativeToTheSearchedFolder()
	{
		var appData = NewFolder("appdata");
		Directory.CreateDirectory(Path.Combine(appData, "Cfg", "A"));
		File.WriteAllText(Path.Combine(appData, "Cfg", "top.ini"), "");
		File.WriteAllText(Path.Combine(appData, "Cfg", "A", "deep.ini"), "");
		File.WriteAllText(Path.Combine(appData, "Cfg", "A", "skip.txt"), "");

		// Sorting by name puts deep.ini before top.ini; the *.ini pattern leaves out skip.txt.
		var files = NewProvider(appData).GetAppDataFiles("Cfg", "*.ini", includeSubFolders: true).OrderBy(f => f.name).ToList();

		// relevantPath is relative to Cfg, so a file lying directly in Cfg gets an empty string.
		Assert.Equal(new[] { ("A", "deep.ini"), ("", "top.ini") }, files.Select(f => (f.relevantPath, f.name)));
		Assert.Equal(Path.Combine(appData, "Cfg", "A", "deep.ini"), files[0].fullName);
	}

	[Theory]
	[InlineData("../outside")]
	[InlineData("/etc")]
	public void PathsLeavingTheRootAreRejectedWhenCalled(string subFolder)
	{
		var provider = NewProvider(NewFolder("appdata"));

		// The exception must come from the call itself, not from enumerating its result, so the
		// path check cannot be deferred inside a lazy iterator.
		Assert.Throws<ArgumentException>(() => provider.GetAppDataFiles(subFolder));
		Assert.Throws<ArgumentException>(() => provider.GetProgramSubFolders(subFolder));
	}

	[Fact]
	public void ProviderLoggersWriteThroughTheTorlatixApiLog()
	{
		LoggerConfiguration.LogFolder = NewFolder("logs");
		using var provider = new WCv2ApiLoggerProvider();
		var logger = provider.CreateLogger("ProjectServices");

		logger.LogInformation("opened {Name}", "P1");
		logger.LogWarning(new InvalidOperationException("boom"), "retrying {Count}", 2);
		logger.LogError("failed");

		var log = File.ReadAllText(Path.Combine(LoggerConfiguration.LogFolder, "Api.log"));
		// Each line holds level, category and rendered message, separated by tabs.
		Assert.Contains("INFO\tProjectServices\topened P1", log);
		// A warning that carries an exception is written with the level EXCEPTION, and the
		// exception's own message appears in the log too.
		Assert.Contains("EXCEPTION\tProjectServices\tretrying 2", log);
		Assert.Contains("boom", log);
		Assert.Contains("ERROR\tProjectServices\tfailed", log);

		// Disposed here and again by the using declaration at the end of the method, so a second
		// Dispose must not throw.
		provider.Dispose();
		Assert.Throws<ObjectDisposedException>(() => provider.CreateLogger("Other"));
	}
}
