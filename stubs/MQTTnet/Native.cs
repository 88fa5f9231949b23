// Stand-in for MQTTnet 5: the entry points of Debian's libmosquitto (package libmosquitto1) that the client uses.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MQTTnet
{
    internal static class Native
    {
        private const string Lib = "libmosquitto.so.1";

        internal const int MOSQ_ERR_SUCCESS = 0;
        internal const int MOSQ_OPT_PROTOCOL_VERSION = 1;

        [StructLayout(LayoutKind.Sequential)]
        internal struct mosquitto_message
        {
            public int mid;
            public IntPtr topic;
            public IntPtr payload;
            public int payloadlen;
            public int qos;
            [MarshalAs(UnmanagedType.I1)] public bool retain;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void ConnectCallback(IntPtr mosq, IntPtr obj, int rc);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void MidCallback(IntPtr mosq, IntPtr obj, int mid);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void MessageCallback(IntPtr mosq, IntPtr obj, IntPtr message);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void SubscribeCallback(IntPtr mosq, IntPtr obj, int mid, int qosCount, IntPtr grantedQos);

        [DllImport(Lib)] internal static extern int mosquitto_lib_init();
        [DllImport(Lib)] internal static extern IntPtr mosquitto_new(byte[] id, [MarshalAs(UnmanagedType.I1)] bool cleanSession, IntPtr obj);
        [DllImport(Lib)] internal static extern void mosquitto_destroy(IntPtr mosq);
        [DllImport(Lib)] internal static extern int mosquitto_int_option(IntPtr mosq, int option, int value);
        [DllImport(Lib)] internal static extern int mosquitto_connect(IntPtr mosq, byte[] host, int port, int keepalive);
        [DllImport(Lib)] internal static extern int mosquitto_disconnect(IntPtr mosq);
        [DllImport(Lib)] internal static extern int mosquitto_loop_start(IntPtr mosq);
        [DllImport(Lib)] internal static extern int mosquitto_loop_stop(IntPtr mosq, [MarshalAs(UnmanagedType.I1)] bool force);
        [DllImport(Lib)] internal static extern int mosquitto_publish(IntPtr mosq, out int mid, byte[] topic, int payloadlen, byte[] payload, int qos, [MarshalAs(UnmanagedType.I1)] bool retain);
        [DllImport(Lib)] internal static extern int mosquitto_subscribe(IntPtr mosq, out int mid, byte[] sub, int qos);
        [DllImport(Lib)] internal static extern int mosquitto_unsubscribe(IntPtr mosq, out int mid, byte[] sub);
        [DllImport(Lib)] internal static extern void mosquitto_connect_callback_set(IntPtr mosq, ConnectCallback callback);
        [DllImport(Lib)] internal static extern void mosquitto_disconnect_callback_set(IntPtr mosq, ConnectCallback callback);
        [DllImport(Lib)] internal static extern void mosquitto_publish_callback_set(IntPtr mosq, MidCallback callback);
        [DllImport(Lib)] internal static extern void mosquitto_unsubscribe_callback_set(IntPtr mosq, MidCallback callback);
        [DllImport(Lib)] internal static extern void mosquitto_subscribe_callback_set(IntPtr mosq, SubscribeCallback callback);
        [DllImport(Lib)] internal static extern void mosquitto_message_callback_set(IntPtr mosq, MessageCallback callback);
        [DllImport(Lib)] private static extern IntPtr mosquitto_strerror(int errno);
        [DllImport(Lib)] private static extern IntPtr mosquitto_connack_string(int code);

        /// <summary>
        /// Text as the library takes it: UTF-8 with a closing zero byte.
        /// </summary>
        internal static byte[] Utf8z(string text)
        {
            // null becomes an empty string, so the library never gets NULL, which mosquitto_new
            // takes as asking for a random client id.
            return Encoding.UTF8.GetBytes((text ?? string.Empty) + "\0");
        }

        internal static string FromUtf8z(IntPtr text)
        {
            if (text == IntPtr.Zero)
                return null;
            int length = 0;
            while (Marshal.ReadByte(text, length) != 0)
                length++;
            byte[] bytes = new byte[length];
            Marshal.Copy(text, bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }

        internal static string ErrorText(int rc)
        {
            return FromUtf8z(mosquitto_strerror(rc)) + " (" + rc + ")";
        }

        internal static string ConnackText(int code)
        {
            return FromUtf8z(mosquitto_connack_string(code)) + " (" + code + ")";
        }
    }
}
