/*
 * Groups log entries: a source started with an instance receives entries logged with that same
 * instance, compared by reference, plus entries logged with no context; ElapsedLogger binds a
 * timed operation to it.
 */
namespace Valvaria.Merger.Logging
{
    public class LogContext
    {
        public LogContext(string logContextName)
        {
            LogContextName = logContextName;
        }

        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        private string LogContextName { get; }

        public Logging.ElapsedLogger ElapsedLogger(string message, System.Func<string> gatherDetailsFunc = null)
        {
            return new Logging.ElapsedLogger(message, this, gatherDetailsFunc);
        }
    }
}
