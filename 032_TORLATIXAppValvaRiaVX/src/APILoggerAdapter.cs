#nullable enable
using System;
using System.Collections.Generic;
using TORLATIX.Core.Logs;
using ValvaRia.API.Shared.Logging;

namespace TORLATIX.App.ValvaRia.VX;

/// <summary>
/// Logger wrapper for the shared API layer.
///
/// Each call is forwarded to the VX logger of the calling class, created for the
/// configured component and cached per class name.
/// </summary>
internal class APILoggerAdapter : IAPILogger
{
    /// <summary>
    /// Cache is static, so every adapter instance shares it, and the first component used for a
    /// class name is kept for that name. Access to the plain Dictionary is guarded by a lock on it,
    /// so concurrent first calls for a new class name are serialized.
    /// </summary>
    private static readonly Dictionary<string, ILogger> _classLoggers = new Dictionary<string, ILogger>();

    private static ILogger GetClassLogger(string className, VXComponent component)
    {
        // A class name is created once and then reused, e.g. two Info calls from "Foo" cost one
        // Logger.Get call.
        lock (_classLoggers)
        {
            if (!_classLoggers.TryGetValue(className, out var logger))
            {
                logger = Logger.Get(className, component);
                _classLoggers.Add(className, logger);
            }
            return logger;
        }
    }

    public APILoggerAdapter(VXComponent component)
    {
        Component = component;
    }

    public VXComponent Component { get; }

    public void Debug(string className, string format, params object[] args) => GetClassLogger(className, Component).Debug(format, args);

    public void Debug(string className, string content) => GetClassLogger(className, Component).Debug(content);

    public void Error(string className, string format, params object[] args) => GetClassLogger(className, Component).Error(format, args);

    public void Error(string className, string content) => GetClassLogger(className, Component).Error(content);

    public void Exception(string className, Exception ex, string comment = "") => GetClassLogger(className, Component).Exception(ex, comment);

    public void Info(string className, string format, params object[] args) => GetClassLogger(className, Component).Info(format, args);

    public void Info(string className, string content) => GetClassLogger(className, Component).Info(content);

    public void Trace(string className, string format, params object[] args) => GetClassLogger(className, Component).Trace(format, args);

    public void Trace(string className, string content) => GetClassLogger(className, Component).Trace(content);

    public void Warning(string className, string format, params object[] args) => GetClassLogger(className, Component).Warning(format, args);

    public void Warning(string className, string content) => GetClassLogger(className, Component).Warning(content);
}
