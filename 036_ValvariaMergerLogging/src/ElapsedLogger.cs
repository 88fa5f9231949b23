/*
 * Times an operation through the dispose pattern, so it is meant to wrap a using block. The
 * constructor starts a stopwatch and writes an opening debug line with the operation name. Dispose
 * stops the clock and writes a closing debug line with the name, the elapsed time and any
 * non-blank text from the optional details callback. Both lines are debug entries, so the static
 * Logger threshold must be Debug or lower for them to appear.
 */
using System;
using System.Diagnostics;

namespace Valvaria.Merger.Logging
{
    public class ElapsedLogger : IDisposable
    {
        protected readonly string _operationName;
        protected readonly LogContext _context;
        protected readonly Func<string> _gatherDetailsFunc;
        protected ILogger _logger;
        protected Stopwatch _stopwatch;


        public ElapsedLogger(string operationName, LogContext context = null, Func<string> gatherDetailsFunc = null)
        {
            _logger = Logging.Logger.Get<ElapsedLogger>(context);
            _operationName = operationName;
            _context = context;
            _gatherDetailsFunc = gatherDetailsFunc;
            _stopwatch = Stopwatch.StartNew();
            StartOperationLog();
        }

        protected virtual void StartOperationLog()
        {
            _logger.Debug("{0}...", _operationName);
        }

        /// <summary>
        /// Shared by every instance and placed between the name and the elapsed time; left unset,
        /// it interpolates as empty text.
        /// </summary>
        public static string DoneTranslation;

        protected virtual void EndOperationLog()
        {
            // The callback runs only at disposal, so the details can describe the finished
            // operation's results.
            var details = _gatherDetailsFunc?.Invoke();
            if (string.IsNullOrWhiteSpace(details))
            {
                _logger.Debug($" {_operationName} {DoneTranslation} ({_stopwatch.Elapsed.ToCanonicString()})");
            }
            else
            {
                _logger.Debug($" {_operationName} {DoneTranslation} {_stopwatch.Elapsed.ToCanonicString()} {details}");
            }
        }

        public void Dispose()
        {
            _stopwatch.Stop();
            EndOperationLog();
        }
    }
}
