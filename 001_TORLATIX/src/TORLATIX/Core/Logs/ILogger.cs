/*
 * Declares a logging contract offering five severity levels, each with formatted and plain-text
 * overloads.
 */
using System;

namespace TORLATIX.Core.Logs;

public interface ILogger
{
	string LogFilePath { get; }

	/// <summary>
	/// The comment is optional and defaults to empty, so callers may pass just the exception.
	/// </summary>
	void Exception(Exception ex, string comment = "");

	void Debug(string format, params object[] args);

	void Debug(string content);

	void Info(string format, params object[] args);

	void Info(string content);

	void Error(string format, params object[] args);

	void Error(string content);

	void Warning(string format, params object[] args);

	void Warning(string content);

	void Trace(string format, params object[] args);

	void Trace(string content);
}
