/*
 * Passes each API-layer log entry on to every subscribed logger, with Instance giving one shared
 * provider. Subscribe and Unsubscribe change the logger list under a lock. Each write method takes
 * a copy of the list under the same lock and then calls the loggers outside it, so a logger can
 * subscribe or unsubscribe while an entry is being written without breaking the loop.
 */
using System;
using System.Collections.Generic;

namespace ValvaRia.API.Shared.Logging
{
    /// <summary>
    /// Hands the API layer's log entries to every subscribed host logger.
    /// </summary>
    public class APILogProvider
    {
        private readonly List<IAPILogger> _loggers = new List<IAPILogger>();

        public static APILogProvider Instance { get; } = new APILogProvider();

        public void Subscribe(IAPILogger logger)
        {
            if (logger == null)
            {
                // A null logger is refused here, because ForEach would otherwise call it for every
                // entry.
                throw new ArgumentNullException(nameof(logger));
            }

            lock (_loggers)
            {
                _loggers.Add(logger);
            }
        }

        public void Unsubscribe(IAPILogger logger)
        {
            lock (_loggers)
            {
                _loggers.Remove(logger);
            }
        }

        public void Info(string className, string content) => ForEach(l => l.Info(className, content));

        public void Warning(string className, string content) => ForEach(l => l.Warning(className, content));

        public void Error(string className, string content) => ForEach(l => l.Error(className, content));

        public void Debug(string className, string content) => ForEach(l => l.Debug(className, content));

        public void Exception(string className, Exception ex, string comment = "") => ForEach(l => l.Exception(className, ex, comment));

        private void ForEach(Action<IAPILogger> write)
        {
            IAPILogger[] loggers;
            lock (_loggers)
            {
                // Copying under the lock lets the loggers run without holding it; a logger
                // subscribed in the meantime gets entries from the next one on.
                loggers = _loggers.ToArray();
            }

            foreach (var logger in loggers)
            {
                write(logger);
            }
        }
    }
}
