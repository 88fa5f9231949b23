// Stand-in for gstreamer-sharp: Gst.Message (borrowed) with its type and error parsing.
using System;
using System.Runtime.InteropServices;

namespace Gst;

public class Message
{
    public IntPtr Handle { get; }

    internal Message(IntPtr handle) => Handle = handle;

    public MessageType Type => (MessageType)(uint)Marshal.ReadInt32(Handle, (int)Marshal.OffsetOf(typeof(Native.MessageStruct), nameof(Native.MessageStruct.Type)));

    /// <summary>Reads an error message: the GError as exception and the debug text (may be null).</summary>
    public void ParseError(out GLib.GException error, out string debug)
    {
        Native.gst_message_parse_error(Handle, out IntPtr gerror, out IntPtr debugText);
        error = new GLib.GException(gerror);
        debug = Native.TakeUtf8(debugText)!;
    }
}
