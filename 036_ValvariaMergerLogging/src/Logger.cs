/*
 * Provides the logging front end. Get<T> builds a Logger tagged with a class name, the assembly of
 * T and an optional LogContext. Each level method formats its message and raises the static OnLog
 * event with a LogEntry. Nothing here writes output, so listeners such as LogSource decide where
 * entries go. A single static threshold governs every instance, while Exception bypasses it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Valvaria.Merger.Logging
{
    public interface ILogger
    {
        void Trace(string format, params object[] args);
        void Debug(string format, params object[] args);
        void Info(string format, params object[] args);
        void Error(string format, params object[] args);
        void Warn(string format, params object[] args);
        void Exception(string whereExceptionOcurred, Exception exception, [CallerMemberName] string callerMemberName = "");
        string ClassName { get; }
    }

    /// <summary>
    /// Order matters because LogInternal compares levels numerically: Trace is lowest and Off
    /// highest, so setting the threshold to Off silences every level method.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn, // Use it for things that error but processing will continue.
        Error,
        Important,

        // ReSharper disable once UnusedMember.Global
        Exception,
        Off,
    }

    public class Logger : ILogger
    {
        /// <summary>
        /// With this default of Info, Trace and Debug calls from any Logger are dropped.
        /// </summary>
        public static LogLevel LogLevel = LogLevel.Info;
        /// <summary>
        /// Prefix placed at the start of every message built by Exception.
        /// </summary>
        public static string ExceptionLog = "Exception ocurred at";
        private readonly string? _className;
        private readonly Assembly _assembly;

        /// <summary>
        /// Context is useful when you want to get callbacks only your own logs.
        ///
        /// Context could be UI or anythingelse. 
        /// </summary>
        private readonly LogContext _context;

        private Logger(string? className, Assembly assembly, LogContext context)
        {
            _className = className;
            _assembly = assembly;
            _context = context;
        }


        /// <param name="context">If null, it will be applied everywhere</param>
        /// <param name="className">if null or whitespace, it will use file name</param>
        /// <param name="filePath"></param>
        public static Logger Get<T>(LogContext? context = null, string? className = "", [CallerFilePath] string filePath = "")
        {
            if (String.IsNullOrWhiteSpace(className))
            {
                className = GetFileNameWithoutExtension(filePath);
            }

            var assembly = typeof(T).GetTypeInfo().Assembly;
            if (assembly == null)
            {
                throw new InvalidOperationException("Failed to get calling assembly");
            }

            return new Logger(className, assembly, context);
        }

        public string? ClassName => _className;

        private static string? GetFileNameWithoutExtension(string? path)
        {
            if (path == null)
            {
                return null;
            }

            // Both separators are searched so that a path recorded with either style, such as
            // "C:\src\Foo.cs" examined on Linux, still reduces to "Foo".
            var i = path.LastIndexOfAny(['/', '\\']);
            return Path.GetFileNameWithoutExtension(i == -1 ? path : path.Substring(i + 1));
        }

        public void Info(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Info, format, args);
        }

        public void Error(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Error, format, args);
        }

        public void Warn(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Warn, format, args);
        }

        public void Debug(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Debug, format, args);
        }

        public void Trace(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Trace, format, args);
        }

        public static event EventHandler<LogEntry>? OnLog;

        private void LogInternal(string? tag, LogLevel level, string format, params object[] args)
        {
            // The check runs before formatting, so arguments of suppressed calls are never
            // formatted.
            if (level < LogLevel)
            {
                return;
            }

            // String.Format throws a FormatException when a placeholder index exceeds the
            // arguments, so "{1}" with one argument throws here.
            var message = String.Format(format, args);

            // The timestamp is local time, and a null _context lets every started LogSource
            // receive the entry.
            var logEntry = new LogEntry(DateTime.Now, level, tag, message, _assembly, _context);
            OnLog?.Invoke(this, logEntry);
        }

        public void Exception(string whereExceptionOcurred, Exception exception, [CallerMemberName] string callerMemberName = "")
        {
            // The threshold is not checked here, so exceptions are always raised as Error entries,
            // for example "Exception ocurred at Foo:Run - loading:" followed by the exception
            // text.
            var message = $"{ExceptionLog} {_className}:{callerMemberName} - {whereExceptionOcurred}:{Environment.NewLine}:{exception}{Environment.NewLine}";

            var logEntry = new LogEntry(DateTime.Now, LogLevel.Error, _className, message, _assembly, _context);

            OnLog?.Invoke(this, logEntry);
        }
    }
}
