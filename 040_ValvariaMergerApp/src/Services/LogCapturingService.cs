using System;
using System.Collections.Generic;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Keeps every log entry written since start-up, so a log window opened later shows the whole
    /// history, and passes each new entry on through OnLog.
    /// </summary>
    public class LogCapturingService
    {
        public static LogCapturingService Instance { get; } = new LogCapturingService();

        private readonly List<LogEntry> _logEntries = new List<LogEntry>();

        private LogCapturingService()
        {
            Logger.OnLog += LoggerOnLog;
        }

        /// <summary>
        /// The live list; entries are only ever appended, so reading by index below Count is safe.
        /// </summary>
        public IReadOnlyList<LogEntry> LogEntries => _logEntries;

        public event EventHandler<LogEntry> OnLog;

        private void LoggerOnLog(object sender, LogEntry e)
        {
            lock (_logEntries)
                _logEntries.Add(e);
            OnLog?.Invoke(this, e);
        }
    }
}
