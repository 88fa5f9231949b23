/*
 * Holds one immutable log record, built by Logger and passed through its static OnLog event to
 * listeners such as LogSource.
 */
using System;
using System.Reflection;

namespace Valvaria.Merger.Logging
{
    public class LogEntry
    {
        public LogEntry(DateTime time, LogLevel level, string tag, string content, Assembly assembly, LogContext context)
        {
            Time = time;
            Level = level;
            Tag = tag;
            Content = content;
            Assembly = assembly;
            Context = context;
        }

        public DateTime Time { get; }
        public LogLevel Level { get; }
        public string Tag { get; }
        public string Content { get; }
        public Assembly Assembly { get; }
        
        /// <summary>
        /// null context means it will go to every Logger listeners. 
        /// </summary>
        public LogContext Context { get; }

        public override string ToString()
        {
            // Renders, for example, "14:03:07.042: [W] [Merge]: text". It throws for Exception or
            // Off levels, because ToShortString maps neither.
            return $"{Time:HH:mm:ss.fff}: {Level.ToShortString()} [{Tag}]: {Content}";
        }
    }
}
