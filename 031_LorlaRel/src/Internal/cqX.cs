/*
 * Enumerates the OpenCL platforms when constructed and picks a compute device from them. The
 * constructor calls clGetPlatformIDs twice, first for the count and then for the IDs, and wraps
 * each ID in an fqp, which holds that platform's kqW devices. Glc walks a fixed order of
 * preferences. At each step findDevices fills a shared DeviceSearch list with matching devices,
 * and pickBestDevice picks the highest-scoring device from that list. doDestroy frees every
 * platform wrapper and empties the array.
 */
using System;
using System.Collections.Generic;
using LorlaRel.NDK;
using LorlaRel.NDK.OpenCL;
using LorlaRel.RTL;


namespace Internal
{
    /// <summary>
    /// OpenCL Platform class.
    /// </summary>
	internal class cqX : LorlaRel.NDK.DRAROVEL_ObjectDisposable
	{
		#region Private

			#region Fields
					/// <summary>
                    /// List of platforms.
					/// </summary>
                    private fqp[] platforms;
			
					/// <summary>
					/// Number of OpenCL platforms.
					/// </summary>
					private UInt32 platformCount;
			#endregion

			#region Fields Methods
					/// <summary>
					/// Platform at the given index.
					/// </summary>
					/// <param name="index">index of the platform</param>
					/// <returns>the platform</returns>
                    internal fqp getPlatform(int index) 
					{
                        fqp result;
                        result = platforms[index];
						return result;
					}

					/// <summary>
					/// Number of devices.
					/// </summary>
					/// <returns>the count of valid devices</returns>
					internal int getDeviceCount()
					{
						int result = 0;
						fqp P;
						kqW x;
						int itemP, itemX;
						for (itemP = 0; itemP < platformCount     ; itemP++)
						{
							P = platforms[itemP] ;
							for (itemX = 0; itemX < P.rqh()  ; itemX++)
							{
								x = P.Xq4(itemX) ;
								if (x.NW2())
								{ 
									result++;
								}
							}
						}
						return result;
					}
			#endregion

		#endregion

        #region Protected

        #endregion

        #region .ctor

			/// <summary>
			/// Platform list constructor.
			/// </summary>
			public cqX() 
			{
				unsafe
				{
					Tgl[] ids = null;
					
					// The first call passes a zero count and no buffer, so only platformCount is
					// filled; the IDs are fetched in a second call once the arrays are sized.
					LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformIDs(0,
						null,
						out platformCount);

					// On an OpenCL error the constructor returns before any array is allocated.
					if (LorlaRel.NDK.OpenCL.__Global.oclError != LorlaRel.NDK.OpenCL.__Global.CL_SUCCESS)
					{
						return;
					}
					else
					{
						// With zero platforms, every loop over platformCount runs no iterations,
						// so the unallocated platforms array is never read.
						if (platformCount == 0)
						{
							return;
						}
						else
						{
							UInt32 returnedCount = 0;
							// ids and platforms are sized together so that index i pairs each
							// returned ID with its wrapper.
							Array.Resize(ref ids, (int)platformCount);
							Array.Resize(ref platforms, (int)platformCount );
							LorlaRel.NDK.OpenCL.__Global.oclError = LorlaRel.NDK.OpenCL.__Global.clGetPlatformIDs(
								platformCount,
								ids,
								out returnedCount);
							for (int i = 0; i < platformCount; i++)
							{
								// Each fqp constructor queries its own platform strings,
								// extensions and devices, so all OpenCL discovery happens inside
								// this loop.
								platforms[i] = new fqp(ids[i].wTp);
							}
						}
					}
				}
			}

			/// <summary>
			/// Destructor.
			/// </summary>
			protected internal override void doDestroy() 
			{
				// The guard skips freeing when nothing was enumerated; Array.Resize below still
				// turns a null array into an empty one.
				if(platformCount>0)
				{  
					for (int i = 0; i < (int)platformCount; i++)
					{  
						object platform = platforms[i];
						// FreeObject takes the reference by ref, and the result is written back
						// into the array slot.
						LorlaRel.RTL.__Global.FreeObject(ref platform);
						platforms[i] = (fqp)platform;
					}
				}
				Array.Resize(ref platforms, 0);
                base.doDestroy();
			}
		#endregion


		#region Functions

			#region getBestDevice
					/// <summary>
					/// Best available device.
					/// </summary>
					public kqW Glc()
					{
                        kqW result = null;
                        // The struct carries the device list and a link back to this instance, so
                        // the static helpers can read the private platform array.
                        cqX.DeviceSearch search  = default(cqX.DeviceSearch)  ;
                        search.owner = this;
                        search.devs = new TList<kqW>();
                        try
                        {
                          // The order of preference is Nvidia GPUs, then AMD GPUs, then
                          // accelerators on any platform, then a CPU search on any platform. The
                          // first step that finds a device decides the result, so a match at an
                          // earlier step hides all later steps.
                          if ( findDevices  (ref search, Wqy.Nvidia, DRAROVEL_OpenCLDeviceType.GPU)) {result = pickBestDevice  (ref search, true   ); return result; }
                          if ( findDevices  (ref search, Wqy.Amd, DRAROVEL_OpenCLDeviceType.GPU)) {result = pickBestDevice  (ref search, true   ); return result; }
                          if ( findDevices  (ref search, Wqy.AnyPlatform , DRAROVEL_OpenCLDeviceType.Accelerator  )) {result = pickBestDevice  (ref search, true   ); return result; }
                          // Only the CPU step ranks devices by LWF instead of dW7. If none of the
                          // four steps finds a device, result stays null.
                          if ( findDevices  (ref search, Wqy.AnyPlatform , DRAROVEL_OpenCLDeviceType.CPU)) {result = pickBestDevice  (ref search, false   ); return result; }
                        }
                        finally
                        {
                          // Runs on every exit path, including the early returns above, so the
                          // temporary list is freed after the chosen device has been read from it.
                          object list = search.devs;
                          LorlaRel.RTL.__Global.FreeObject(ref list ); 
                          search.devs = (TList<kqW>)list;
                        }
                        return result;
					}
			#endregion
		#endregion

        #region Properties

            #region Fields properties
					/// <summary>
					/// Number of platforms.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public uint mlr() 
					{
						return platformCount;
					}
			#endregion

			#region Indexed properties

					/// <summary>
					/// Platform at the given index.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public fqp Vld(int index) 
					{
						return getPlatform(index);
					}

					/// <summary>
					/// Number of Devices.
					/// </summary>
					[System.Runtime.CompilerServices.SpecialName]
					public int Jl3() 
					{
						return getDeviceCount();
					}
			#endregion
		#endregion

        #region Subroutines

			#region getBestDeviceFromPlatform
						#region subroutine getBestDeviceFromPlatform
								/// <summary>
								/// Clears search.devs first, then collects devices across all
								/// platforms. A device is kept if it passes NW2 and the type check
								/// for dt, and, unless platform is AnyPlatform, its yWx matches
								/// platform. Returns true when at least one device was added.
								/// </summary>
								internal static  bool    findDevices  (ref cqX.DeviceSearch   search ,  Wqy platform,  LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLDeviceType dt  )
								{
									bool result;
									search.devs.Clear(); 
									fqp plt = null; 
									kqW dev = null; 
									int i, j; 
									DRAROVEL_OpenCLDeviceType localType ;
									int found = 0;

										for ( i = 0 ; i < search.owner.platformCount ; i++ ) 
										{
											plt = search.owner.platforms[i] ;
											for ( j = 0 ; j < plt.rqh() ; j++ ) 
											{
												dev = plt.Xq4(j) ;
												// A continue inside the switch below applies to this
												// for loop, so a device that fails a check is
												// skipped.
												if (!dev.NW2()) { continue; }
												localType = dt;
												switch (localType)
												{
													// Only GPU and Accelerator add a type check; any
													// other dt, including CPU, keeps every device that
													// passed NW2.
													case DRAROVEL_OpenCLDeviceType.GPU         : { if (!dev.DWH()) { continue; }; break; }
													case DRAROVEL_OpenCLDeviceType.Accelerator : { if (!dev.EWU()) { continue; }; break; }
												}
												if (platform == Wqy.AnyPlatform) 
												{
													search.devs.Add(dev );
													found++;
												}
												else
												{
													if (dev.yWx()== platform)
													{
														search.devs.Add(dev );
														found++;
													}
												}
											}
										}
									    result = found > 0 ;
									return result;
								}
						#endregion
			#endregion

			#region getBestDeviceFrom
						#region subroutine getBestDeviceFrom
								/// <summary>
								/// Called only after findDevices returned true, so devs holds at
								/// least one device. Comparisons are strict, so a later device must
								/// score higher to win and ties keep the earlier one. If every
								/// score is 0, the first device is returned. For example, with dW7
								/// scores 4, 8, 8, best moves to index 1 and stays there.
								/// </summary>
								internal static  kqW pickBestDevice  (ref cqX.DeviceSearch   search ,  bool IsGPU)
								{
                                    kqW result;
									kqW P; 
									int best = 0;
									nuint bestGpuValue = 0;
									uint bestCpuValue = 0;
									for (int i = 0; i <= search.devs.Count-1   ; i += 1)
									{
										P = search.devs[i] ;
										if (IsGPU)
										{
											if (P.dW7() > bestGpuValue )
											{
                                                bestGpuValue = P.dW7() ;
												best = i ;
											}  
										}
										else
										{
											if (P.LWF() > bestCpuValue )
											{
                                                bestCpuValue = P.LWF() ;
												best = i ;
											}  
										}
									}

									result = search.devs[best] ;
									return result;
								    
								}
						#endregion
			#endregion
		#endregion

        #region SubroutineStructures

			#region getBestDeviceFromPlatform
						#region subroutineStructures getBestDeviceFromPlatform
								/// <summary>
								/// Shared state between Glc and its static helpers; it is passed by
								/// ref, so pickBestDevice reads the same list that findDevices
								/// filled.
								/// </summary>
								internal  struct    DeviceSearch
								{
									public  TList<kqW>   devs;
                                    public  cqX owner;
								}
						#endregion
			#endregion
		#endregion
	}
}
