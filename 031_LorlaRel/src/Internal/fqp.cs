/*
 * Wraps one OpenCL platform ID and reads everything about it once, in the constructor. It fetches
 * the profile, version, name and vendor strings, splits the space-separated extension list into an
 * array, and wraps each of the platform's devices in a kqW. Every string is fetched the same way:
 * ask for the byte size, allocate unmanaged memory, fill it, and copy it out as an ANSI string.
 * The getters only return these cached values; doDestroy frees each device wrapper and empties
 * both arrays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

using LorlaRel.NDK;
using LorlaRel.NDK.OpenCL;

namespace Internal
{
    /// <summary>
    /// Describe Platform.
    /// </summary>
	internal class fqp : DRAROVEL_ObjectDisposable
	{
		#region Private
			#region Fields
					/// <summary>
					/// Platform id.
					/// </summary>
					internal IntPtr platformId;

					/// <summary>
					/// Platform information.
					/// </summary>
                    internal DRAROVEL_OpenCLPlatformInfo platformInfo;

					/// <summary>
					/// Platform profile.
					/// </summary>
					private string profile;

					/// <summary>
					/// Platform version.
					/// </summary>
					private string version;

					/// <summary>
					/// Platform name.
					/// </summary>
					private string name;

					/// <summary>
					/// Platform vendor.
					/// </summary>
					private string  vendor;

					/// <summary>
					/// Number of devices.
					/// </summary>
					private UInt32 deviceCount;

					/// <summary>
					/// List of devices.
					/// </summary>                        
                    private kqW[] devices;

					/// <summary>
					/// Number of extensions.
					/// </summary>
					private int extensionCount;

					/// <summary>
					/// List of extensions.
					/// </summary>
					private String [] extensions;
			#endregion

			#region Fields Methods
                    /// <summary>
                    /// Device at the given index.
                    /// </summary>
                    internal kqW getDevice(int index)
                    {
                        kqW result;
                        result = devices[index];
                        return result;
                    }

					/// <summary>
					/// Extension at the given index.
					/// </summary>
					internal string getExtension(int index)
					{
						string result;
						result = extensions[index];
						return result;
					}

			#endregion
		#endregion

		#region .ctor

			/// <summary>
			/// Platform constructor.
			/// </summary>
            /// <param name="id">GPU platform</param>
            public fqp(IntPtr id) 
			{
                IntPtr size, buffer, returnedSize;
				UInt32  returnedCount; 
				unsafe
				{
					Gg7[] ids = null;

					platformId = id;

					// This size query passes a zero size and no buffer, so clGetPlatformInfo
					// reports only the needed byte count in size.
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
							this.platformId,
							LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_PROFILE,
							0,
							0,
							out size);
					// The buffer gets exactly the reported size and is released right after
					// copying, before the next query reuses the same variables.
					buffer = Marshal.AllocHGlobal(size);
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
						this.platformId,
						LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_PROFILE,
						size,
						buffer,
						out returnedSize);
					// PtrToStringAnsi reads up to the first zero byte, so the stored text excludes
					// the terminator.
					this.profile = Marshal.PtrToStringAnsi(buffer);
					Marshal.FreeHGlobal(buffer);
						
						
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
							this.platformId,
							LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_VERSION,
							0,
							0,
							out size);
					buffer = Marshal.AllocHGlobal(size);
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
						this.platformId,
						LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_VERSION,
						size,
						buffer,
						out returnedSize);
					this.version = Marshal.PtrToStringAnsi(buffer);
					Marshal.FreeHGlobal(buffer);
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
							this.platformId,
							LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_NAME,
							0,
							0,
							out size);
					buffer = Marshal.AllocHGlobal(size);
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
						this.platformId,
						LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_NAME,
						size,
						buffer,
						out returnedSize);
					this.name = Marshal.PtrToStringAnsi(buffer);
					Marshal.FreeHGlobal(buffer);
                    LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
						   this.platformId,
						   LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_VENDOR,
							0,
							0,
							out size);
					buffer = Marshal.AllocHGlobal(size);
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
						this.platformId,
						LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_VENDOR,
						size,
						buffer,
						out returnedSize);
					this.vendor = Marshal.PtrToStringAnsi(buffer);
					Marshal.FreeHGlobal(buffer);
			
					// The extension list arrives as one string of names separated by spaces; it is
					// split into an array in two passes below.
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
							this.platformId,
							LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_EXTENSIONS,
							0,
							0,
							out size);
					buffer = Marshal.AllocHGlobal(size);
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformInfo(
						this.platformId,
						LorlaRel.NDK.OpenCL.__Global.CL_PLATFORM_EXTENSIONS,
						size,
						buffer,
						out returnedSize);
					String extensionList = Marshal.PtrToStringAnsi(buffer);
					Marshal.FreeHGlobal(buffer);
					this.extensionCount = 0;
					int position, start, index;
					// The first pass counts separators. A position counts only if it holds a space
					// and the character before it is not a space, so position 0 never counts and a
					// run of spaces counts once.
					for ( position = 0 ; position < LorlaRel.RTL.__Global.StringLast(extensionList)+1 ; position++ ) 
					{
						bool isSeparator = false;
						if ( position > 0 ) 
						{
							bool afterWord = false;
							bool isSpace = (extensionList[position] == ' ');
							if ( isSpace ) 
							{
								afterWord = !(extensionList[position-1] == ' ');
							}
							else
							{
								afterWord = false;
							}
							isSeparator = afterWord;
						}
						if ( isSeparator ) 
						{this.extensionCount++; }
					}
					// The entry count is one more than the number of separators. Text with no
					// separator still yields one entry, and "cl_a cl_b" has one separator and
					// yields two entries.
					this.extensionCount++;
					start = 0;
					index = 0;
					Array.Resize(ref  this.extensions , extensionCount );
					// The second pass applies the same separator rule, so index never passes
					// extensionCount - 1; the two passes must stay in step or the array writes
					// below go out of range.
					for ( position = 0 ; position < LorlaRel.RTL.__Global.StringLast(extensionList)+1 ; position++ ) 
					{
						bool isSeparator = false;
						if ( position > 0 ) 
						{
							bool afterWord = false;
							bool isSpace = (extensionList[position] == ' ');
							if ( isSpace ) 
							{
								afterWord = !(extensionList[position-1] == ' ');
							}
							else
							{
								afterWord = false;
							}
							isSeparator = afterWord;
						}
						if ( isSeparator ) 
						{
							// Each separator closes the entry that runs from start up to the
							// space, and start then moves past that space.
							this.extensions[index] = LorlaRel.RTL.__Global.Copy(extensionList, start, position - start); 
							start = position + 1;
							index++;
						}
					}
					// The text after the last separator becomes the final entry.
					this.extensions[index] = LorlaRel.RTL.__Global.Copy(extensionList, start, (extensionList != null ? extensionList.Length : 0) - start);
					// The device list uses the same two-call pattern: count first, then IDs.
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceIDs(
					   this.platformId,
					   LorlaRel.NDK.OpenCL.__Global.CL_DEVICE_TYPE_ALL,
					   0,
					   null,
					   out this.deviceCount); 
					// When the platform reports no devices, devices stays unallocated and
					// deviceCount stays 0.
					if(this.deviceCount>0)
					{
						Array.Resize(ref ids , (int)deviceCount);
						Array.Resize(ref devices , (int)deviceCount);
						LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetDeviceIDs(
							this.platformId,
							LorlaRel.NDK.OpenCL.__Global.CL_DEVICE_TYPE_ALL,
							this.deviceCount,
							ids,
							out returnedCount);
						for (int i = 0; i < deviceCount; i++)
						{  
							// Each kqW wraps one returned ID; this platform keeps the wrappers and
							// frees them in doDestroy.
							devices[i] = new kqW(ids[i].uTR );
						}
						// The temporary ID array is no longer needed once the wrappers exist.
						Array.Resize(ref ids, 0);
					}
				}
			}

			/// <summary>
			/// Destructor.
			/// </summary>
			protected internal override void doDestroy() 
			{
				Array.Resize(ref  this.extensions, 0);
				// Guarded by deviceCount because the devices array exists only when at least one
				// device was found.
				if(this.deviceCount>0)
				{ 
					for (int i = 0; i < deviceCount; i++)
					{ 
						object device = devices[i];
						LorlaRel.RTL.__Global.FreeObject( ref device );
						devices[i] = (kqW)device;
					}
				}
				Array.Resize(ref  this.devices, 0);
				base.doDestroy();
			}
		#endregion

		#region Properties

			#region Fields properties
					/// <summary>
                    /// Platform name.
					/// </summary>
					public string Name
					{
						[MethodImpl(MethodImplOptions.AggressiveInlining)]
						get { return this.name ; }
					}

					/// <summary>
                    /// Platform vendor.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public string hql() 
					{
						return vendor;
					}

					/// <summary>
                    /// Platform profile.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public string WqT() 
					{
						return profile;
					}

					/// <summary>
					/// Platform version.
					/// </summary>
					public string Version
					{
						[MethodImpl(MethodImplOptions.AggressiveInlining)]
						get { return this.version ; }
					}

					/// <summary>
                    /// Number of devices.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public uint rqh() 
					{
						// When this returns 0, the device array was never filled, so Xq4 has no
						// valid index.
						return deviceCount;
					}
			#endregion

			#region Indexed properties

					/// <summary>
                    /// Device at the given index.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public kqW Xq4(int index) 
					{
						// Reads the cached array directly; an index outside 0 to rqh() - 1 fails.
						return getDevice(index);
					}

					/// <summary>
					/// Number of extensions.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public int Hqg() 
					{
						// At least 1 after construction, since the count is the separator count
						// plus one.
						return extensionCount;
					}

					/// <summary>
					/// Extension at the given index.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public string kqQ(int index) 
					{
						return getExtension(index);
					}
			#endregion
		#endregion
	}
}
