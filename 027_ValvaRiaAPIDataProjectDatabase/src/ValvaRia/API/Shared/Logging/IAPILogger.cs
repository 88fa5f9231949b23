/*
 * Gives the log levels a host program supplies, each in two forms: a format string with its
 * arguments, or ready text. Exception takes the caught exception with a comment that is empty when
 * left out.
 */
using System;

namespace ValvaRia.API.Shared.Logging
{
    /// <summary>
    /// A log sink of the host program; every entry names the class it comes from.
    /// </summary>
    public interface IAPILogger
    {
        /// <summary>
        /// The format form takes its arguments as params, so callers may pass none.
        /// </summary>
        void Debug(string className, string format, params object[] args);

        void Debug(string className, string content);

        void Info(string className, string format, params object[] args);

        void Info(string className, string content);

        void Warning(string className, string format, params object[] args);

        void Warning(string className, string content);

        void Error(string className, string format, params object[] args);

        void Error(string className, string content);

        void Trace(string className, string format, params object[] args);

        void Trace(string className, string content);

        void Exception(string className, Exception ex, string comment = "");
    }
}
