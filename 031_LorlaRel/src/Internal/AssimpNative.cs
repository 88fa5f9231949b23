/*
 * Declares P/Invoke entry points into assimp.dll for importing a file, releasing the scene,
 * reading the last error and listing supported extensions. It also keeps a process-wide handle
 * from an explicit library load. LoadLibrary must succeed before BindProcedure can resolve a
 * procedure from that handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Internal {
  internal static class AssimpNative
  {
        /// <summary>
        /// Shared by every caller; set by LoadLibrary and never cleared here.
        /// </summary>
        static IntPtr libraryHandle;
        static bool libraryLoaded;
        /// <summary>
        /// A non-zero result is native memory owned by Assimp and goes back through ReleaseImport.
        /// </summary>
        [DllImport("assimp.dll", EntryPoint = "aiImportFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern IntPtr ImportFile([MarshalAs(UnmanagedType.LPStr), In] String path, int flags);
        [DllImport("assimp.dll", EntryPoint = "aiReleaseImport", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern void ReleaseImport(IntPtr scene);
        [DllImport("assimp.dll", EntryPoint = "aiGetErrorString", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern IntPtr GetErrorString();
        [DllImport("assimp.dll", EntryPoint = "aiGetExtensionList", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern void GetExtensionList(ref AssimpString extensions);
        static AssimpNative()
        {
            libraryLoaded = false;
        }

        /// <summary>
        /// After the first success, returns the cached true without loading again. If the load
        /// yields a zero handle, it throws EGIS_Exception carrying the library name and the system
        /// error text instead of returning false.
        /// </summary>
        public static bool LoadLibrary(string libraryName)
        {
            bool result;

            result = libraryLoaded;
            if (libraryLoaded || (libraryHandle != System.IntPtr.Zero))
                return result;

            libraryHandle = LorlaRel.NDK.__Global.LoadLibraryWithinHinstance(libraryName);
            result = libraryHandle != System.IntPtr.Zero;
            libraryLoaded = false;
            if (!result)
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_FILEMAPPING), libraryName + "\r\n" + LorlaRel.NDK.__Global.SystemErrorMessage(), 0);

            libraryLoaded = true;
            result = libraryLoaded;

            return result;
        }

        internal static void BindProcedure(ref IntPtr proc, string procName)
        {
            proc = LorlaRel.RTL.__Global.GetProcAddress(libraryHandle, procName);
        }
    }
}
