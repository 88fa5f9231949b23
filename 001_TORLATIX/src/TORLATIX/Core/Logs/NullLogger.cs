/*
 * Implements the logging contract as a no-op: every method has an empty body, so any message or
 * exception passed in is discarded.
 */
using System;

namespace TORLATIX.Core.Logs;

public class NullLogger : ILogger
{
	/// <summary>
	/// Returns null rather than a path, so callers must handle having no file.
	/// </summary>
	public string LogFilePath => null;

	public void Exception(Exception ex, string comment = "")
	{
	}

	public void Debug(string format, params object[] args)
	{
	}

	public void Debug(string content)
	{
	}

	public void Info(string format, params object[] args)
	{
	}

	public void Info(string content)
	{
	}

	public void Error(string format, params object[] args)
	{
	}

	public void Error(string content)
	{
	}

	public void Warning(string format, params object[] args)
	{
	}

	public void Warning(string content)
	{
	}

	public void Trace(string format, params object[] args)
	{
	}

	public void Trace(string content)
	{
	}
}
