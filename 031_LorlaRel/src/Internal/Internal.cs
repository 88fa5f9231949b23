/*
 * Defines fixed-size byte blocks for native marshalling and a holder that owns three unmanaged
 * buffers. RawBlockTriple and RawRecord nest 22-byte RawBlocks, and RawRecord adds two handles.
 * NativeResourceHolder releases its buffers in doDestroy, then runs the base teardown.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LorlaRel.NDK;

namespace Internal
{
	#region Struct RawBlock

	/// <summary>
	/// Pack = 1 and Size = 22 keep the marshalled struct at exactly the 22 bytes of its inline
	/// array, with no padding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 22)]
	internal struct RawBlock
	{
		#region Constructor 'RawBlock'

		/// <summary>
		/// Only an explicit new RawBlock() runs this; default values and new struct arrays leave
		/// Data null.
		/// </summary>
		public RawBlock()
		{
			Data = new byte[22];
		}

		#endregion

		#region Public Fields

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
		internal byte[] Data;

		#endregion
	}

	#endregion
	#region Struct RawBlockTriple

	internal struct RawBlockTriple
	{
		#region Constructor 'RawBlockTriple'

		public RawBlockTriple()
		{
			First = new RawBlock();
			Second = new RawBlock();
			Third = new RawBlock();
		}

		#endregion

		#region Public Fields

		internal RawBlock First;
		internal RawBlock Second;
		internal RawBlock Third;

		#endregion
	}

	#endregion
	#region Struct RawRecord

	internal struct RawRecord
	{
		#region Constructor 'RawRecord'

		/// <summary>
		/// Each nested block gets its own array, while FirstHandle and SecondHandle stay
		/// IntPtr.Zero.
		/// </summary>
		public RawRecord()
		{
			Primary = new RawBlock();
			Secondary = new RawBlock();
			Triple = new RawBlockTriple();
		}

		#endregion

		#region Public Fields

		internal RawBlock Primary;
		internal RawBlock Secondary;
		internal RawBlockTriple Triple;
		internal IntPtr FirstHandle;
		internal IntPtr SecondHandle;

		#endregion
	}

	#endregion
	#region Class NativeResourceHolder

	internal class NativeResourceHolder : DRAROVEL_ObjectDisposable
	{
		#region Destructor 'doDestroy'

		/// <summary>
		/// FreeHGlobal requires buffers from AllocHGlobal; pointers that AssignedPtr rejects are
		/// skipped.
		/// </summary>
		protected internal override void doDestroy()
		{
			if (__Global.AssignedPtr(BufferA))
			{
				Marshal.FreeHGlobal(BufferA);
			}

			if (__Global.AssignedPtr(BufferB))
			{
				Marshal.FreeHGlobal(BufferB);
			}

			if (__Global.AssignedPtr(BufferC))
			{
				Marshal.FreeHGlobal(BufferC);
			}

			// Resetting to IntPtr.Zero keeps the fields from holding addresses that were just
			// released.
			BufferA = IntPtr.Zero;
			BufferB = IntPtr.Zero;
			BufferC = IntPtr.Zero;
			// Base teardown runs only after this class's buffers are released.
			base.doDestroy();
		}

		#endregion

		#region Constructor 'NativeResourceHolder'

		public NativeResourceHolder()
		{
			Name = "";
			Description = "";
			Index = -1;
		}

		#endregion

		#region Public Fields

		internal string Name;
		internal ushort Word1;
		internal ushort Word2;
		internal ushort Word3;
		internal sbyte SignedByte;
		internal string Description;
		internal IntPtr Handle;
		internal int Index;
		internal PyF FirstFunction;
		internal PyF SecondFunction;
		internal ushort Word4;
		internal ushort Word5;
		internal ushort Word6;
		internal Boolean Flag;
		internal IntPtr Context;
		internal IntPtr BufferA;
		internal IntPtr BufferB;
		internal IntPtr BufferC;

		#endregion
	}

	#endregion
}
