/*
 * Static events that signal a form opening or closing; opening forwards the given sender, closing
 * passes null, and raising with no subscribers does nothing.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.StaticEvents
{
    public static class StaticEventHandlers
    {
        public static event EventHandler FormIsOpened;

        public static event EventHandler FormIsClosed;

        public static void RaiseFormIsOpened(object sender)
        {
            FormIsOpened?.Invoke(sender, EventArgs.Empty);
        }

        public static void RaiseFormIsClosed()
        {
            FormIsClosed?.Invoke(null, EventArgs.Empty);
        }
    }
}
