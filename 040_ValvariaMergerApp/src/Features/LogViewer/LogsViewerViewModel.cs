/*
 * Shows captured log entries in an AvalonEdit TextDocument, optionally limited to one LogContext.
 * The constructor fills the document with the entries LogCapturingService already holds, then
 * subscribes to its OnLog event. New entries go into a locked buffer that is flushed either at
 * once or by a DispatcherTimer, so the document is updated roughly once per 100 ms. Each flush
 * hands the buffered text to the dispatcher service, which appends it and asks the view to scroll
 * down. Dispose flushes what is left and unsubscribes.
 */
using ICSharpCode.AvalonEdit.Document;
using System;
using System.Text;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.Logging;
using LogContext = Valvaria.Merger.Logging.LogContext;

namespace Valvaria.Merger.App.Features.LogViewer
{
    public class LogsViewerViewModel : ObservableObject, IDisposable
    {
        private LogCapturingService _logCapturingService;
        private readonly LogContext _logContext;
        private readonly IDispatcherService _dispatcherService;
        public TextDocument Document { get; } = new TextDocument();

        private StringBuilder _textToAppendToLog = new StringBuilder();

        private TimeSpan LogFlushInterval = TimeSpan.FromMilliseconds(100);
        private DispatcherTimer _flushLogTimer = new DispatcherTimer(DispatcherPriority.Normal);
        /// <summary>
        /// Starts at DateTime.MinValue, so the first incoming entry is flushed immediately.
        /// </summary>
        private DateTime _lastLogViewUpdate;

        public LogsViewerViewModel(LogContext logContext, IDispatcherService dispatcherService)
        {
            _logCapturingService = LogCapturingService.Instance;
            _logContext = logContext;
            _dispatcherService = dispatcherService;

            var logText = new StringBuilder();
            for (var i = 0; i < _logCapturingService.LogEntries.Count; i++)
            {
                if (ReadyToDisplay(_logCapturingService.LogEntries[i]))
                    logText.Append(GetLogText(_logCapturingService.LogEntries[i]));
            }

            Document.BeginUpdate();
            Document.Text = logText.ToString();
            Document.EndUpdate();

            _logCapturingService.OnLog += LogCapturingServiceOnLog;
            _flushLogTimer.Tick += FlushLogTimerTick;
        }

        private bool ReadyToDisplay(LogEntry entry)
        {
            // A null context, the Factory default, shows entries of every context.
            if (_logContext == null)
            {
                return true;
            }

            return entry.Context == _logContext;
        }

        private string GetLogText(LogEntry e)
        {
            return $"{e.Time:HH:mm:ss.fff}: {e.Level.ToShortString()}: {e.Content}" + Environment.NewLine;
        }

        public event EventHandler ScrollToBottomRequested;

        private void LogCapturingServiceOnLog(object sender, LogEntry e)
        {
            if (!ReadyToDisplay(e))
                return;

            var text = GetLogText(e);
            lock (_textToAppendToLog)
            {
                _textToAppendToLog.Append(text);
            }

            // Example: an entry arrives 40 ms after the last immediate flush. The difference is 40
            // ms, so the timer is set to fire in the remaining 60 ms, and later entries join the
            // same batch.
            var difference = DateTime.Now - _lastLogViewUpdate;
            if (difference > LogFlushInterval)
            {
                _lastLogViewUpdate = DateTime.Now;
                CancelFlush();
                FlushQueuedLogs();
                return;
            }

            var timeout = DateTime.Now + LogFlushInterval - difference;
            ScheduleFlush(timeout);
        }

        private void FlushLogTimerTick(object sender, EventArgs e)
        {
            // A DispatcherTimer keeps repeating until stopped, so it is stopped first to fire only
            // once per schedule.
            _flushLogTimer.Stop();
            FlushQueuedLogs();
        }

        private void CancelFlush()
        {
            _flushLogTimer.Stop();
        }

        private void ScheduleFlush(DateTime timeToFire)
        {
            var now = DateTime.Now;
            var difference = timeToFire - now;

            if (difference <= TimeSpan.Zero)
            {
                FlushQueuedLogs();
                return;
            }

            // cancel and schedule again
            _flushLogTimer.Stop();
            _flushLogTimer.Interval = difference;
            _flushLogTimer.Start();
        }

        private void FlushQueuedLogs()
        {
            string logText;

            // Reading and clearing the buffer under the same lock as the appends means each entry
            // lands in exactly one batch.
            lock (_textToAppendToLog)
            {
                logText = _textToAppendToLog.ToString();
                _textToAppendToLog.Clear();
            }

            _dispatcherService.BeginInvoke(() => AppendLogEntryToDocument(logText));
        }

        private void AppendLogEntryToDocument(string logFragment)
        {
            Document.BeginUpdate();
            Document.Insert(Document.TextLength, logFragment);
            ScrollToBottomRequested?.Invoke(this, EventArgs.Empty);
            Document.EndUpdate();
        }

        public void Dispose()
        {
            // Flushing before unsubscribing pushes entries still waiting for the timer into the
            // document.
            FlushQueuedLogs();
            _logCapturingService.OnLog -= LogCapturingServiceOnLog;
            _flushLogTimer.Tick -= FlushLogTimerTick;
        }

        /// <summary>
        /// Lets the container create a viewer for one context or, without an argument, for all
        /// logs.
        /// </summary>
        public delegate LogsViewerViewModel Factory(LogContext logContext = null);
    }
}
