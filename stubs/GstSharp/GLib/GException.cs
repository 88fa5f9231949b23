// Stand-in for glib-sharp: GLib.GException, a GError turned into an exception (the GError is freed).
using System;
using System.Runtime.InteropServices;

namespace GLib;

public class GException : Exception
{
    public GException(IntPtr error) : base(ReadAndFree(error, out int domain, out int code))
    {
        Domain = domain;
        Code = code;
    }

    public int Domain { get; }

    public int Code { get; }

    static string ReadAndFree(IntPtr error, out int domain, out int code)
    {
        domain = code = 0;
        if (error == IntPtr.Zero) return "Unknown error";
        // GError: GQuark domain; gint code; gchar *message;
        domain = Marshal.ReadInt32(error, 0);
        code = Marshal.ReadInt32(error, 4);
        string message = Gst.Native.FromUtf8(Marshal.ReadIntPtr(error, 8)) ?? string.Empty;
        Gst.Native.g_error_free(error);
        return message;
    }
}
