/*
 * Wraps one OpenCL device handle. The constructor queries the device through clGetDeviceInfo,
 * caches the results in private fields, splits the space-separated extension string into an array,
 * and classifies both the device type and the vendor. After that the getters only return cached
 * values and never call the driver again. The constructor ends by creating an rqk from the same
 * handle, and every Create method passes that object's NSE to the new OpenCL object, so the
 * factories rely on construction having completed. doDestroy empties the extension array and frees
 * the rqk before the base teardown runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

using LorlaRel.NDK;
using neon = LorlaRel.NDK;
using LorlaRel.RTL;
using rtl = LorlaRel.RTL;

using res = System.Resources;
using drawing = System.Drawing;
using com = LorlaRel.RTL;
using System.Runtime.ExceptionServices;

#pragma warning disable 0169, 0219, 1591
namespace Internal {
	/// <summary>
	/// Derives from DRAROVEL_ObjectDisposable, so teardown goes through the doDestroy override
	/// further down.
	/// </summary>
	internal class OpenCLDevice : LorlaRel.NDK.DRAROVEL_ObjectDisposable {
		/// <summary>
		/// The raw device handle given to the constructor. It is the first argument of every
		/// clGetDeviceInfo query, of the rqk created at the end of construction, and of each
		/// command queue.
		/// </summary>
		internal nint Handle;
		internal LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceInfo Info;
		private string name;
		private string vendor;
		private string version;
		private string profile;
		/// <summary>
		/// The four type flags are set from separate bits of the device-type value, so more than
		/// one can be true at the same time.
		/// </summary>
		private bool isCPU;
		private bool isGPU;
		private bool isAccelerator;
		private bool isDefault;
		private nuint maxWorkGroupSize;
		private uint preferredVectorWidthChar;
		private uint preferredVectorWidthShort;
		private uint preferredVectorWidthInt;
		private uint preferredVectorWidthLong;
		private uint preferredVectorWidthFloat;
		private uint preferredVectorWidthDouble;
		private uint preferredVectorWidthHalf;
		private uint nativeVectorWidthChar;
		private uint nativeVectorWidthShort;
		private uint nativeVectorWidthInt;
		private uint nativeVectorWidthLong;
		private uint nativeVectorWidthFloat;
		private uint nativeVectorWidthDouble;
		private uint nativeVectorWidthHalf;
		private uint maxClockFrequency;
		private uint addressBits;
		private ulong maxMemAllocSize;
		private bool imageSupport;
		private uint maxReadImageArgs;
		private uint maxWriteImageArgs;
		private nuint image2DMaxWidth;
		private nuint image2DMaxHeight;
		private nuint image3DMaxWidth;
		private nuint image3DMaxHeight;
		private nuint image3DMaxDepth;
		private uint maxSamplers;
		private nuint maxParameterSize;
		private uint memBaseAddrAlign;
		private uint minDataTypeAlignSize;
		private uint globalMemCachelineSize;
		private ulong globalMemCacheSize;
		private ulong globalMemSize;
		private ulong maxConstantBufferSize;
		private uint maxConstantArgs;
		private ulong localMemSize;
		private bool errorCorrectionSupport;
		private bool hostUnifiedMemory;
		private nuint profilingTimerResolution;
		private bool endianLittle;
		private bool available;
		private bool compilerAvailable;
		private uint vendorId;
		private uint maxComputeUnits;
		private uint maxWorkItemDimensions;
		/// <summary>
		/// The number of entries in extensions. It is one more than the count of split points, so
		/// it is at least 1 whatever string the driver returns.
		/// </summary>
		private int extensionCount;
		private string[] extensions;
		private string openCLCVersion;
		private string driverVersion;
		/// <summary>
		/// Chosen from the first letter of the vendor string, not from vendorId.
		/// </summary>
		private Wqy vendorType;
		/// <summary>
		/// A single type picked from the type flags by a fixed priority in the constructor.
		/// </summary>
		private LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceType deviceType;
		/// <summary>
		/// Created last in the constructor and released in doDestroy. Its NSE is what each factory
		/// method hands to new OpenCL objects.
		/// </summary>
		private rqk context;
		/// <summary>
		/// Returns the extension at index a, which is valid from 0 to extensionCount - 1. Any other
		/// index throws IndexOutOfRangeException, and so does every index once doDestroy has shrunk
		/// the array to zero length.
		/// </summary>
		internal string GetExtensionItem(
			int a
		) {
			string b = extensions[a];
			return b;
		}
		/// <summary>
		/// Each fixed-size property follows the same steps: allocate an unmanaged buffer of the
		/// value's size, query into it, read it back, and free it before the next query. Every call
		/// overwrites __Global.oclError, so after construction it holds only the status of the last
		/// query, and no single result is checked here.
		/// </summary>
		public unsafe OpenCLDevice(
			[MarshalAs(UnmanagedType.SysInt)] nint a
		) {
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
			Handle = a;
			// A four-byte buffer for a 32-bit result. The returned size c is received but not
			// used.
			nint b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			nint c;
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4109, 4 , b, out c );
			// ReadInt32 reads the four bytes the driver wrote. The unchecked cast to uint keeps
			// the bit pattern, so values above int.MaxValue come through unchanged.
			addressBits = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4135, 4 , b, out c );
			uint d = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			// Boolean properties arrive as 32-bit integers. Any nonzero value sets the flag, and
			// zero leaves the field at its default of false.
			if ( d != 0 ) {
				available = true;
			}
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4136, 4 , b, out c );
			d = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			if ( d != 0 ) {
				compilerAvailable = true;
			}
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4134, 4 , b, out c );
			d = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			if ( d != 0 ) {
				endianLittle = true;
			}
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4132, 4 , b, out c );
			d = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			if ( d != 0 ) {
				errorCorrectionSupport = true;
			}
			// Variable-length strings take two calls. The first passes size 0 and no buffer, so
			// its out argument returns the byte count needed, in b. b is then reused as the
			// pointer to a buffer of exactly that many bytes for the second call.
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4144, 0 , 0, out b );
			nuint e = (nuint)(b) ;
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(e) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4144, (nint)(e) , b, out c );
			// PtrToStringAnsi stops at the first zero byte, so the terminator the driver writes
			// bounds the managed string.
			string f = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(b);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			// The first pass counts items. Each space whose previous character is not a space ends
			// one item, so a run of spaces counts only once.
			extensionCount = 0;
			int h;
			int	i;
			int	j;
			// k comes from StringLast, and the loop runs h from 0 through k. h = 0 is skipped
			// because it has no previous character to compare.
			int	k = com.__Global.StringLast( f );
			for (	h = 0 ; h <= k ; h++ ) {
				if ( h > 0 ) {
					if ( f[ h] == ' ' && f[ h - 1] != ' ' ) {
						extensionCount = extensionCount + 1;
					}
				}
			}
			// The last item has no trailing separator, so one is added. For "x y z" the spaces at
			// 1 and 3 give 2, and adding 1 gives 3.
			extensionCount = extensionCount + 1;
			i = 0;
			j = 0;
			// Array.Resize on the still-null field allocates a new array of the counted length.
			Array.Resize(  ref extensions , extensionCount );
			k = com.__Global.StringLast( f );
			// The second pass cuts at the same split points. i is where the current item starts
			// and j is its slot. For "x y z", the space at 1 stores the span from 0 with length 1
			// and sets i to 2. The space at 3 stores the span from 2 with length 1 and sets i to
			// 4.
			for (	h = 0 ; h <= k ; h++ ) {
				if ( h > 0 ) {
					if ( f[ h] == ' ' && f[ h - 1] != ' ' ) {
						extensions[j] = com.__Global.Copy( f , i , h - i );
						// Only one character is skipped. In "x  y" the second space is not a split
						// point, so it stays at the front of the next item.
						i = h + 1;
						j = j + 1;
					}
				}
			}
			// The tail from i to the end of f fills slot j. Because both passes use the same split
			// rule, j equals extensionCount - 1 here. For "x y z" this is the span from 4 with
			// length 1, and a single trailing space gives a zero-length span.
			extensions[j] = com.__Global.Copy( f , i , ( 0+ ( f == null ? 0 : f.Length ) ) - i );
			// 64-bit properties use an eight-byte buffer and ReadInt64.
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 8 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4126, 8 , b, out c );
			globalMemCacheSize = (ulong)(System.Runtime.InteropServices.Marshal.ReadInt64(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4125, 4 , b, out c );
			globalMemCachelineSize = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 8 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4127, 8 , b, out c );
			globalMemSize = (ulong)(System.Runtime.InteropServices.Marshal.ReadInt64(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4149, 4 , b, out c );
			d = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			if ( d != 0 ) {
				hostUnifiedMemory = true;
			}
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4118, 4 , b, out c );
			d = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			if ( d != 0 ) {
				imageSupport = true;
			}
			// Size-typed properties get a buffer of sizeof(nuint), which depends on the process
			// bitness. The value is read back with ReadInt32 and then cast.
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4114, (nint)(sizeof( nuint )) , b, out c );
			image2DMaxHeight = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4113, (nint)(sizeof( nuint )) , b, out c );
			image2DMaxWidth = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4117, (nint)(sizeof( nuint )) , b, out c );
			image3DMaxDepth = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4116, (nint)(sizeof( nuint )) , b, out c );
			image3DMaxHeight = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4115, (nint)(sizeof( nuint )) , b, out c );
			image3DMaxWidth = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 8 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4131, 8 , b, out c );
			localMemSize = (ulong)(System.Runtime.InteropServices.Marshal.ReadInt64(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4108, 4 , b, out c );
			maxClockFrequency = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4098, 4 , b, out c );
			maxComputeUnits = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4129, 4 , b, out c );
			maxConstantArgs = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 8 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4128, 8 , b, out c );
			maxConstantBufferSize = (ulong)(System.Runtime.InteropServices.Marshal.ReadInt64(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 8 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4112, 8 , b, out c );
			maxMemAllocSize = (ulong)(System.Runtime.InteropServices.Marshal.ReadInt64(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4119, (nint)(sizeof( nuint )) , b, out c );
			maxParameterSize = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4110, 4 , b, out c );
			maxReadImageArgs = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4120, 4 , b, out c );
			maxSamplers = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4100, (nint)(sizeof( nuint )) , b, out c );
			maxWorkGroupSize = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4099, 4 , b, out c );
			maxWorkItemDimensions = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4111, 4 , b, out c );
			maxWriteImageArgs = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4121, 4 , b, out c );
			memBaseAddrAlign = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4122, 4 , b, out c );
			minDataTypeAlignSize = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			// The same size-then-data sequence as the extension string, this time filling name.
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4139, 0 , 0, out b );
			e = (nuint)(b) ;
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(e) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4139, (nint)(e) , b, out c );
			name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(b);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4150, 4 , b, out c );
			nativeVectorWidthChar = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4151, 4 , b, out c );
			nativeVectorWidthShort = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4152, 4 , b, out c );
			nativeVectorWidthInt = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4153, 4 , b, out c );
			nativeVectorWidthLong = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4154, 4 , b, out c );
			nativeVectorWidthFloat = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4155, 4 , b, out c );
			nativeVectorWidthDouble = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4156, 4 , b, out c );
			nativeVectorWidthHalf = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4157, 0 , 0, out b );
			e = (nuint)(b) ;
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(e) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4157, (nint)(e) , b, out c );
			openCLCVersion = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(b);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4102, 4 , b, out c );
			preferredVectorWidthChar = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4103, 4 , b, out c );
			preferredVectorWidthShort = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4104, 4 , b, out c );
			preferredVectorWidthInt = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4105, 4 , b, out c );
			preferredVectorWidthLong = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4106, 4 , b, out c );
			preferredVectorWidthFloat = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4107, 4 , b, out c );
			preferredVectorWidthDouble = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4148, 4 , b, out c );
			preferredVectorWidthHalf = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4142, 0 , 0, out b );
			e = (nuint)(b) ;
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(e) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4142, (nint)(e) , b, out c );
			profile = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(b);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(sizeof( nuint )) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4133, (nint)(sizeof( nuint )) , b, out c );
			profilingTimerResolution = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			// The device-type value is queried into eight bytes and narrowed to uint in d. The
			// tests below look only at its four lowest bits.
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 8 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4096, 8 , b, out c );
			d = (uint)(System.Runtime.InteropServices.Marshal.ReadInt64(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			// The flags are reset before the tests so each one reflects only its own bit: 4 sets
			// isGPU, 2 sets isCPU, 8 sets isAccelerator and 1 sets isDefault.
			isCPU = false;
			isGPU = false;
			isAccelerator = false;
			isDefault = false;
			if ( ( d & 4 ) == 4 ) {
				isGPU = true;
			}
			if ( ( d & 2 ) == 2 ) {
				isCPU = true;
			}
			if ( ( d & 8 ) == 8 ) {
				isAccelerator = true;
			}
			if ( ( d & 1 ) == 1 ) {
				isDefault = true;
			}
			// When several bits are set, CPU wins over GPU, and GPU wins over Accelerator. If none
			// of these three is set, deviceType also falls back to CPU. For d = 6, isCPU and isGPU
			// are both true and deviceType is CPU. For d = 1, only isDefault is set and deviceType
			// is still CPU.
			if ( isCPU ) {
				deviceType = LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceType.CPU;
			} else if ( isGPU ) {
				deviceType = LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceType.GPU;
			} else if ( isAccelerator ) {
				deviceType = LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceType.Accelerator;
			} else {
				deviceType = LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceType.CPU;
			}
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4140, 0 , 0, out b );
			e = (nuint)(b) ;
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(e) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4140, (nint)(e) , b, out c );
			vendor = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(b);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			if ( ( vendor != null ? vendor.Length : 0 ) > 0 ) {
				f = com.__Global.UpperCase( vendor );
				if ( f[ 0] == 'N' ) {
					vendorType = Wqy.Nvidia;
				} else if ( f[ 0] == 'A' ) {
					vendorType = Wqy.AMD;
				} else if ( f[ 0] == 'I' ) {
					vendorType = Wqy.Intel;
				} else {
					vendorType = Wqy.Unknown;
				}
			} else {
				vendorType = Wqy.Unknown;
			}
			// vendorId is stored on its own and plays no part in choosing vendorType.
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( 4 );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4097, 4 , b, out c );
			vendorId = (uint)(System.Runtime.InteropServices.Marshal.ReadInt32(b) );
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4143, 0 , 0, out b );
			e = (nuint)(b) ;
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(e) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4143, (nint)(e) , b, out c );
			version = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(b);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4141, 0 , 0, out b );
			e = (nuint)(b) ;
			b = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)(e) );
			LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceInfo( Handle, 4141, (nint)(e) , b, out c );
			driverVersion = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(b);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(b);
			// Created after every query, from the same handle. The factory methods read its NSE,
			// so they need this constructor to have finished.
			context = new rqk(Handle);
		}
		/// <summary>
		/// Empties extensions, after which GetExtensionItem throws for any index. Then it releases
		/// context before the base teardown runs.
		/// </summary>
		protected internal override void doDestroy() {
			Array.Resize(  ref extensions , 0 );
			// FreeObject takes a ref object, so context passes through the local a. Whatever
			// FreeObject leaves in a is cast back into the field.
			object a = context ;
			rtl.__Global.FreeObject( ref a);
			context = (rqk)(a) ;
			// Called last, so the base class tears down only after this object's own resources are
			// released.
			base.doDestroy();
		}
		/// <summary>
		/// Unlike the other factories, this one passes the device Handle as well as context.NSE.
		/// The flags a and b go to zqs unchanged.
		/// </summary>
		public zqs CreateCommandQueue(
			bool a,
			bool b
		) {
			zqs c = new zqs( Handle , context.NSE , a , b);
			return c;
		}
		/// <summary>
		/// Both CreateProgram overloads build an OqJ on context.NSE. They differ only in whether
		/// the first argument is a string or an rqA.
		/// </summary>
		public OqJ CreateProgram(
			string a,
			string b
		) {
			OqJ c = new OqJ( context.NSE , a , b);
			return c;
		}
		public OqJ CreateProgram(
			rqA a,
			string b
		) {
			OqJ c = new OqJ( context.NSE , a , b);
			return c;
		}
		/// <summary>
		/// Forwards every argument unchanged to Xqr, together with context.NSE. This class checks
		/// none of the arguments.
		/// </summary>
		public Xqr CreateBuffer(
			LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag a,
			nuint b,
			[MarshalAs(UnmanagedType.SysInt)] nint c,
			int d,
			int e
		) {
			Xqr f = new Xqr( context.NSE , a , b , c , d , e );
			return f;
		}
		/// <summary>
		/// Sq8, Fqo and gqj below follow the same pattern. Each wrapper receives context.NSE first,
		/// then the memory flag and the remaining arguments in their given order.
		/// </summary>
		public Sq8 CreateImage(
			LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag a,
			[MarshalAs(UnmanagedType.SysInt)] nint b,
			[MarshalAs(UnmanagedType.SysInt)] nint c,
			[MarshalAs(UnmanagedType.SysInt)] nint d
		) {
			Sq8 e = new Sq8( context.NSE , a , b , c ,
				d );
			return e;
		}
		public Fqo CreateImage2D(
			LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag a,
			[MarshalAs(UnmanagedType.SysInt)] nint b,
			nuint c,
			nuint d,
			nuint e,
			[MarshalAs(UnmanagedType.SysInt)] nint f
		) {
			Fqo g = new Fqo( context.NSE , a , b , c ,
				d , e , f);
			return g;
		}
		public gqj CreateImage3D(
			LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag a,
			[MarshalAs(UnmanagedType.SysInt)] nint b,
			nuint c,
			nuint d,
			nuint e,
			nuint f,
			nuint g,
			[MarshalAs(UnmanagedType.SysInt)] nint h
		) {
			gqj i = new gqj( context.NSE , a , b , c , d , e , f , g , h );
			return i;
		}
		/// <summary>
		/// The getters from here on return values cached by the constructor. They make no driver
		/// calls, so they describe the device as it was at construction.
		/// </summary>
		public string Name {
			get {
				return name;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string GetVendor() {
			return vendor;
		}
		public string Version {
			get {
				return version;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string GetProfile() {
			return profile;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string GetOpenCLCVersion() {
			return  openCLCVersion;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string GetDriverVersion() {
			return  driverVersion;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public nuint GetMaxWorkGroupSize() {
			return maxWorkGroupSize;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public uint GetMaxClockFrequency() {
			return maxClockFrequency;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public ulong GetMaxMemAllocSize() {
			return maxMemAllocSize;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public uint GetMaxComputeUnits() {
			return  maxComputeUnits;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public bool GetAvailable() {
			return available;
		}
		/// <summary>
		/// Reports only the isGPU bit. A device can return true here and from GetCPUDeviceAvailable
		/// at once, while GetDeviceType returns a single type.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool GetGPUDeviceAvailable() {
			return isGPU;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public bool GetCPUDeviceAvailable() {
			return isCPU;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public bool GetAcceleratorDeviceAvailable() {
			return isAccelerator;
		}
		/// <summary>
		/// The exclusive upper bound for indexes passed to GetSupportedExtensions. doDestroy does
		/// not reset it, so it keeps its constructed value after the array is emptied.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public int GetSupportedExtensionCount() {
			return extensionCount;
		}
		/// <summary>
		/// Delegates to GetExtensionItem, so the same index range and exceptions apply.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public string GetSupportedExtensions(
			int a
		) {
			OpenCLDevice b = this;
			return b.GetExtensionItem( a);
		}
		[System.Runtime.CompilerServices.SpecialName]
		public Wqy GetVendorType() {
			return vendorType;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceType GetDeviceType() {
			return deviceType;
		}
		/// <summary>
		/// Returns the same rqk that the factory methods use. This object releases it in doDestroy.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public rqk GetContext() {
			return context;
		}
	}
}
#pragma warning restore 0169, 0219, 1591
