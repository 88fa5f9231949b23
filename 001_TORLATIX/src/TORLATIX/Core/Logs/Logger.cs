/*
 * Every entry passes through Write, which appends one line to the component's file under
 * LoggerConfiguration.LogFolder, so a Logic logger writes to Logic.log. Get builds a new Logger on
 * each call, yet all instances share the static lock table, so lines from different sources never
 * interleave within one file in this process. Debug and Trace read DebugEnabled on each call, so
 * changing it takes effect at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace TORLATIX.Core.Logs;

/// <summary>
/// Writes entries of one named source to the log file of its component
/// (LoggerConfiguration.LogFolder/&lt;component&gt;.log), one line an entry.
/// </summary>
public class Logger : ILogger
{
	/// <summary>
	/// One lock object per log file path, shared by every instance; the dictionary itself is locked
	/// while entries are looked up or added.
	/// </summary>
	private static readonly Dictionary<string, object> FileLocks = new Dictionary<string, object>();

	private readonly string _name;
	private readonly VXComponent _component;

	private Logger(string name, VXComponent component)
	{
		_name = name;
		_component = component;
	}

	public string LogFilePath => Path.Combine(LoggerConfiguration.LogFolder, _component + ".log");

	public static Logger Get(string name, VXComponent component = VXComponent.VXGeneral) => new Logger(name, component);

	public static Logger Get<T>(VXComponent component = VXComponent.VXGeneral) => new Logger(typeof(T).Name, component);

	/// <summary>
	/// Logger named after the sender's type, as event handlers call it.
	/// </summary>
	public static Logger Get(VXComponent component, object sender) => new Logger(sender?.GetType().Name ?? "Unknown", component);

	public void Exception(Exception ex, string comment = "")
	{
		var text = string.IsNullOrEmpty(comment) ? ex?.ToString() : comment + Environment.NewLine + ex;
		Write("EXCEPTION", text);
	}

	public void Debug(string format, params object[] args) => Debug(Format(format, args));

	public void Debug(string content)
	{
		if (LoggerConfiguration.DebugEnabled)
			Write("DEBUG", content);
	}

	public void Info(string format, params object[] args) => Info(Format(format, args));

	public void Info(string content) => Write("INFO", content);

	public void Error(string format, params object[] args) => Error(Format(format, args));

	public void Error(string content) => Write("ERROR", content);

	public void Warning(string format, params object[] args) => Warning(Format(format, args));

	public void Warning(string content) => Write("WARNING", content);

	public void Trace(string format, params object[] args) => Trace(Format(format, args));

	public void Trace(string content)
	{
		if (LoggerConfiguration.DebugEnabled)
			Write("TRACE", content);
	}

	/// <summary>
	/// With no args the format is returned untouched, so braces in plain text pass through; a bad
	/// format falls back, e.g. "n={1}" with 5 gives "n={1} 5".
	/// </summary>
	private static string Format(string format, object[] args)
	{
		if (args == null || args.Length == 0)
			return format;
		try
		{
			return string.Format(CultureInfo.InvariantCulture, format, args);
		}
		catch (FormatException)
		{
			return format + " " + string.Join(", ", args);
		}
	}

	private void Write(string level, string text)
	{
		var path = LogFilePath;
		object fileLock;
		lock (FileLocks)
		{
			if (!FileLocks.TryGetValue(path, out fileLock))
				FileLocks[path] = fileLock = new object();
		}
		// Tab-separated fields: local time to milliseconds, level, source name and text.
		var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}{4}",
			DateTime.Now, level, _name, text, Environment.NewLine);
		lock (fileLock)
		{
			try
			{
				// Creating the folder on every write means a LogFolder changed at run time still
				// works.
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.AppendAllText(path, line, Encoding.UTF8);
			}
			catch (IOException)
			{
				// A log entry that cannot be written must not stop the caller.
			}
			catch (UnauthorizedAccessException)
			{
			}
		}
	}
}
