/*
 * Listens to the static Logger.OnLog event between Start and Stop and keeps the entries that match
 * its context. It both stores them and re-raises them through its own OnLog event. Storing stops
 * once GetEntriesCapturedSoFar is called, but forwarding continues. Stop must be called to detach
 * from the static event.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Merger.Logging
{
    public class LogSource
    {
        private LogContext _context;

        public void Start(LogContext context)
        {
            _context = context;
            Logger.OnLog += LoggerOnLog;
        }

        public void Stop()
        {
            Logger.OnLog -= LoggerOnLog;
            _context = null;
        }

        private List<LogEntry> _capturedLogEntries = new();
        private bool _captureLogEntries = true;

        public IReadOnlyList<LogEntry> GetEntriesCapturedSoFar()
        {
            // Capture switches off for good with no way to re-enable it, and the caller receives
            // the live list rather than a copy.
            _captureLogEntries = false;
            return _capturedLogEntries;
        }

        public event EventHandler<LogEntry>? OnLog;

        private void LoggerOnLog(object sender, LogEntry e)
        {
            // Entries with exactly this context pass, and so do entries logged with a null
            // context, which reach every started source.
            if (_context == null || (e.Context != null && e.Context != _context))
            {
                // A source started with a null context, or one already stopped, therefore drops
                // every entry.
                return;
            }

            if (_captureLogEntries)
            {
                _capturedLogEntries.Add(e);
            }

            OnLog?.Invoke(this, e);
        }
    }
}
