using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal {
	[System.CLSCompliant(false)]
	internal struct AssimpString
	{
        /// <summary>
        /// Number of valid bytes in Data, not counting any terminator.
        /// </summary>
        internal uint Length;

        /// <summary>
        /// Together with the uint Length above, this marshals as a 4-byte length followed by a
        /// 1024-byte inline array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        internal byte[] Data;

        public AssimpString()
        {
            Data = new byte[1024];
        }
    }
}
