/*
 * Converts between SecureString and string, passing the secret through unmanaged memory that is
 * zeroed before it is released.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Valvaria.Project.VxProjectBase.Helpers
{
    /// <summary>
    /// Conversions between SecureString and plain text for the password fields.
    /// </summary>
    public static class SecureStringExtensions
    {
        public static string ToInsecureString(this SecureString value)
        {
            // Null or empty input gives an empty string without allocating any unmanaged memory.
            if (value == null || value.Length == 0)
                return string.Empty;

            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer) ?? string.Empty;
            }
            finally
            {
                // Zeroes the unmanaged copy even when the conversion throws.
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        public static SecureString ToSecureString(this string value)
        {
            var secure = new SecureString();
            foreach (char c in value ?? string.Empty)
                secure.AppendChar(c);
            // Prevents later appends; null input gives an empty read-only instance.
            secure.MakeReadOnly();
            return secure;
        }
    }
}
