/*
 * Checks that a component's logger writes tab-separated level, class and text lines to that
 * component's file in the configured folder, filling arguments, leaving braces untouched when
 * there are none, and including the exception.
 */
using System;
using System.IO;
using TORLATIX.Core.Logs;
using Xunit;

namespace TORLATIX.Tests;

public class LoggerTests
{
	[Fact]
	public void EntriesGoToTheComponentFileWithLevelNameAndFormattedText()
	{
		// A new folder for each run keeps lines from earlier runs out of the file being checked.
		LoggerConfiguration.LogFolder = Path.Combine(Path.GetTempPath(), "torlatix-log-" + Guid.NewGuid().ToString("N"));
		var logger = Logger.Get<LoggerTests>(VXComponent.Api);

		logger.Info("opened {0} of {1}", 2, 3);
		logger.Error("brace {kept} as is");
		logger.Exception(new InvalidOperationException("boom"), "while saving");

		Assert.Equal(Path.Combine(LoggerConfiguration.LogFolder, "Api.log"), logger.LogFilePath);
		var lines = File.ReadAllText(logger.LogFilePath);
		Assert.Contains("INFO\tLoggerTests\topened 2 of 3", lines);
		Assert.Contains("ERROR\tLoggerTests\tbrace {kept} as is", lines);
		Assert.Contains("EXCEPTION\tLoggerTests\twhile saving", lines);
		Assert.Contains("boom", lines);
	}
}
