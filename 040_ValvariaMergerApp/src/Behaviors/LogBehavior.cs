/*
 * Attaches to an AvalonEdit TextEditor showing logs: it registers three line transformers on the
 * text view and scrolls the editor to the end whenever the bound LogsViewerViewModel raises
 * ScrollToBottomRequested. The LogViewer dependency property can change before or after
 * attachment, so the handler is wired in two places. The change callback moves it from the old
 * view model to the new one, and OnAttached re-subscribes the current value. OnDetaching removes
 * it, so a view model that outlives the editor no longer calls into it.
 */
using System;
using System.Windows;
using Microsoft.Xaml.Behaviors;
using ICSharpCode.AvalonEdit;
using Valvaria.Merger.App.Features.LogViewer;

namespace Valvaria.Merger.App.Behaviors
{
    public class LogBehavior : Behavior<TextEditor>
    {
        public static readonly DependencyProperty LogViewerProperty = DependencyProperty.Register(
            nameof(LogViewer),
            typeof(LogsViewerViewModel),
            typeof(LogBehavior),
            new PropertyMetadata(null, PropertyChangedCallback));

        protected override void OnAttached()
        {
            AssociatedObject.TextArea.TextView.LineTransformers.Add(new ColorizeDoneWord());
            AssociatedObject.TextArea.TextView.LineTransformers.Add(new ColorizeLogTime());
            AssociatedObject.TextArea.TextView.LineTransformers.Add(new ColorizeDatabaseTables());
            // The view model may already be bound before attaching, and the change callback may
            // already have subscribed it; removing first keeps a single subscription.
            UnsubscribeFromLogViewerEvents();
            SubscribeToLogViewerEvents();
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            UnsubscribeFromLogViewerEvents();
            base.OnDetaching();
        }


        /// <summary>
        /// An explicit argument wins; with none or null, the current LogViewer value is used, and
        /// nothing happens when both are null.
        /// </summary>
        private void SubscribeToLogViewerEvents(LogsViewerViewModel? logsViewerViewModel = null)
        {
            logsViewerViewModel = logsViewerViewModel ?? LogViewer;
            if (logsViewerViewModel == null)
            {
                return;
            }
            logsViewerViewModel.ScrollToBottomRequested += LogViewerScrollToBottomRequested;
        }

        /// <summary>
        /// Mirrors the subscribe method; removing a handler that was never added does nothing on a
        /// .NET event, so OnAttached can call this first without harm.
        /// </summary>
        private void UnsubscribeFromLogViewerEvents(LogsViewerViewModel? logsViewerViewModel = null)
        {
            logsViewerViewModel = logsViewerViewModel ?? LogViewer;
            if (logsViewerViewModel == null)
            {
                return;
            }
            logsViewerViewModel.ScrollToBottomRequested -= LogViewerScrollToBottomRequested;
        }

        private void LogViewerScrollToBottomRequested(object? sender, EventArgs e)
        {
            AssociatedObject.ScrollToEnd();
        }

        public LogsViewerViewModel LogViewer
        {
            get => (LogsViewerViewModel)GetValue(LogViewerProperty);
            set => SetValue(LogViewerProperty, value);
        }

        /// <summary>
        /// PropertyMetadata requires a static callback, so this routes to the instance; a value
        /// that is not a LogsViewerViewModel becomes null through the as casts.
        /// </summary>
        static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => ((LogBehavior)d).OnLogViewerChanged(e.OldValue as LogsViewerViewModel, e.NewValue as LogsViewerViewModel);

        private void OnLogViewerChanged(LogsViewerViewModel? oldLogViewer, LogsViewerViewModel? newLogViwer)
        {
            UnsubscribeFromLogViewerEvents(oldLogViewer);
            SubscribeToLogViewerEvents(newLogViwer);
            // The null-conditional covers changes made before the behavior is attached, when
            // AssociatedObject is still null; once attached, a newly bound view model brings the
            // editor to its end at once.
            AssociatedObject?.ScrollToEnd();
        }
    }
}
