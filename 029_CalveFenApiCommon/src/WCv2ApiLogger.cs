using System;
using TORLATIX.Core.Logs;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using Exception = System.Exception;

namespace CalveFen.Api.Common
{
    /// <summary>
    /// This logger wraps an instance of the TORLATIX Logger.
    /// </summary>
    public class WCv2ApiLogger : ILogger
    {
        private readonly TORLATIX.Core.Logs.ILogger _logger;

        /// <summary>
        /// Constructor for WCv2ApiLogger.
        /// </summary>
        /// <param name="categoryName"></param>
        public WCv2ApiLogger(string categoryName)
        {
            // The category name from Microsoft.Extensions.Logging becomes the TORLATIX logger name,
            // grouped under the Api component.
            _logger = TORLATIX.Core.Logs.Logger.Get(categoryName, VXComponent.Api);
        }

        /// <summary>
        /// Returns null for BeginScope.
        /// </summary>
        /// <typeparam name="TState"></typeparam>
        /// <param name="state"></param>
        /// <returns></returns>
        public IDisposable BeginScope<TState>(TState state)
        {
            // Scopes are not supported. A null return is allowed inside a using block, so callers
            // that open scopes still work, but the scope state is dropped.
            return null;
        }

        /// <summary>
        /// Returns true for IsEnabled.
        /// </summary>
        /// <param name="logLevel"></param>
        /// <returns></returns>
        public bool IsEnabled(LogLevel logLevel)
        {
            // Every level is reported as enabled, so callers always build and pass their messages
            // here, and the switch in Log decides what is written.
            return true;
        }

        /// <summary>
        /// Logs a message with the specified log level and exception.
        /// </summary>
        /// <typeparam name="TState">The type of the state.</typeparam>
        /// <param name="logLevel">The log level of the message.</param>
        /// <param name="eventId">The event ID associated with the log entry.</param>
        /// <param name="state">The state of the message.</param>
        /// <param name="exception">The exception associated with the log entry (can be null).</param>
        /// <param name="formatter">The function that formats the message.</param>
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // The formatted text is computed once here for the warning and error branches. It
            // includes the structured arguments, such as the method name in the file provider's
            // messages.
            string message = formatter(state, exception);
            // Critical has no separate target and is logged as an error. None and any unknown
            // level write nothing.
            switch (logLevel)
            {
                case LogLevel.Trace:
                    _logger.Trace(formatter(state, exception));
                    break;
                case LogLevel.Debug:
                    _logger.Debug(formatter(state, exception));
                    break;
                case LogLevel.Information:
                    _logger.Info(formatter(state, exception));
                    break;
                case LogLevel.Warning:
                    // A warning that carries an exception goes through the exception call, so that
                    // the exception details are kept.
                    if (exception != null)
                    {
                        _logger.Exception(exception, message);
                    }
                    else
                    {
                        _logger.Warning(message);
                    }

                    break;
                case LogLevel.Critical:
                case LogLevel.Error:
                    // When an exception is present it takes the exception path, whatever the
                    // level, so the stack trace is recorded together with the message.
                    if (exception != null)
                    {
                        _logger.Exception(exception, message);
                    }
                    else
                    {
                        _logger.Error(message);
                    }

                    break;
                case LogLevel.None:
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Provides instances of the WCv2ApiLogger.
    /// </summary>
    [ProviderAlias("WCv2Api")]
    public class WCv2ApiLoggerProvider : ILoggerProvider
    {
        private bool _disposed;

        /// <summary>
        /// Creates an instance of the WCv2ApiLogger.
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        /// <exception cref="ObjectDisposedException"></exception>
        public ILogger CreateLogger(string categoryName)
        {
            // After disposal no new loggers can be handed out. Loggers created earlier keep
            // working because the provider holds no reference to them.
            if (_disposed)
            {
                throw new ObjectDisposedException("WCv2ApiLoggerProvider");
            }
            // A new wrapper is created for each call and is not cached by category.
            return new WCv2ApiLogger(categoryName);
        }

        /// <summary>
        /// Dispose of the WCv2ApiLoggerProvider based on the disposing parameter.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Only a flag is set. The provider owns no resources, so repeated Dispose calls do
                // nothing.
                _disposed = true;
            }
        }

        /// <summary>
        /// Dispose of the WCv2ApiLoggerProvider and its managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
