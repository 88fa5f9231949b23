using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

namespace LorlaRel.NDK.CUDA
{
    /// <summary>
    ///   Static class for DRAROVEL_CUDAEngine.
    /// </summary>
    public static class __Global
    {
        /// <summary>
        ///   CUDA DLL name.
        /// </summary>
        public const string NVCUDA_LIB = "nvcuda.dll";

        /// <summary>
        ///   True if GPU engine is available.
        /// </summary>
        internal static bool cudaAvailable;

        /// <summary>
        ///   True if GPU engine coefficients are loaded.
        /// </summary>
        internal static bool cudaInitialized;

        /// <summary>
        ///   True if GPU engine is enabled.
        /// </summary>
        internal static bool cudaEnabled;

        /// <summary>
        ///   Last CUDA error.
        /// </summary>
        internal static int cudaError;

        /// <summary>
        ///   CUDA GPU engine.
        /// </summary>
        internal static DRAROVEL_CUDAEngine cudaEngine;

        /// <summary>
        ///   Default device.
        /// </summary>
        internal static DRAROVEL_CUDADeviceInfo cudaDefaultDevice;

        /// <summary>
        ///   Active device.
        /// </summary>
        internal static DRAROVEL_CUDADeviceInfo cudaActiveDevice;

        /// <summary>
        ///   List of devices.
        /// </summary>
        internal static LorlaRel.RTL.TList<Internal.TCUDADevice> cudaDevices;

        /// <summary>
        ///   Get a readable representation of the given error code.
        /// </summary>
        /// <param name="_error">
        ///   Error code to convert to string.
        /// </param>
        /// <param name="_pStr">
        ///   Address of a character pointer to return the corresponding
        ///   string.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        internal static int cuGetErrorName
            (
                int _error,
                ref string _pStr    /* was out String* */
            )
        {
            int res = cuGetErrorNamePtr(_error, out nint ptr);
            _pStr = Marshal.PtrToStringAnsi(ptr);
            return res;
        }

        [DllImport(NVCUDA_LIB, EntryPoint = "cuGetErrorName")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int cuGetErrorNamePtr
            (
                int _error,
                out nint _pStr
            );

        /// <summary>
        ///   Get the description string for an error code.
        /// </summary>
        /// <param name="_error">
        ///   Error code to convert to string.
        /// </param>
        /// <param name="_pStr">
        ///   Address of a character pointer to return the description.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        internal static int cuGetErrorString
            (
                int _error,
                ref string _pStr    /* was out String* */
            )
        {
            int res = cuGetErrorStringPtr(_error, out nint ptr);
            _pStr = Marshal.PtrToStringAnsi(ptr);
            return res;
        }

        [DllImport(NVCUDA_LIB, EntryPoint = "cuGetErrorString")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int cuGetErrorStringPtr
            (
                int _error,
                out nint _pStr
            );

        /// <summary>
        ///   Initialize the CUDA driver API.
        /// </summary>
        /// <param name="_flags">
        ///   Initialization flag for CUDA.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuInit
            (
                UInt32 _flags
            );

        /// <summary>
        ///   Returns the latest CUDA version supported by driver.
        /// </summary>
        /// <param name="_driverVersion">
        ///   Returns the CUDA driver version.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuDriverGetVersion
            (
                out int _driverVersion
            );

        /// <summary>
        ///   Returns a handle to a compute device.
        /// </summary>
        /// <param name="_device">
        ///   Returns the device handle.
        /// </param>
        /// <param name="_ordinal">
        ///   Device number to get handle for.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuDeviceGet
            (
                out nint _device,
                int _ordinal
            );

        /// <summary>
        ///   Returns information about the device.
        /// </summary>
        /// <param name="_pi">
        ///   Returned device attribute value.
        /// </param>
        /// <param name="_attrib">
        ///   Device attribute to query.
        /// </param>
        /// <param name="_dev">
        ///   Device handle.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuDeviceGetAttribute
            (
                out int _pi,
                Internal.TCUDADeviceAttribute _attrib,
                nint _dev
            );

        /// <summary>
        ///   Returns the number of compute-capable devices.
        /// </summary>
        /// <param name="_count">
        ///   Returned
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuDeviceGetCount
            (
                out int _count
            );

        /// <summary>
        ///   	Returns an identifer string for the device.
        /// </summary>
        /// <param name="_name">
        ///   Returned device name.
        /// </param>
        /// <param name="_len">
        ///   Maximum length of string to store in name.
        /// </param>
        /// <param name="_dev">
        ///   Device to get identifier string for.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuDeviceGetName
            (
                nint _name,
                int _len,
                nint _dev
            );

        /// <summary>
        ///   Return an UUID for the device.
        /// </summary>
        /// <param name="_uuid">
        ///   Returned UUID; Guid.ToByteArray gives its 16 bytes in the order the driver writes them.
        /// </param>
        /// <param name="_dev">
        ///   Device to get identifier string for.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuDeviceGetUuid
            (
                out Guid _uuid,
                nint _dev
            );

        /// <summary>
        ///   Returns the total amount of memory on the device.
        /// </summary>
        /// <param name="_bytes">
        ///   Returned memory available on device in bytes.
        /// </param>
        /// <param name="_dev">
        ///   Device handle.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuDeviceTotalMem_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuDeviceTotalMem
            (
                out nuint _bytes,
                nint _dev
            );

        /// <summary>
        ///   Create a CUDA context.
        /// </summary>
        /// <param name="_pctx">
        ///   Returned context handle of the new context.
        /// </param>
        /// <param name="_flags">
        ///   Context creation flags.
        /// </param>
        /// <param name="_dev">
        ///   Device to create context on.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuCtxCreate_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxCreate
            (
                out nint _pctx,
                uint _flags,
                nint _dev
            );

        /// <summary>
        ///   Destroy a CUDA context.
        /// </summary>
        /// <param name="_pctx">
        ///   Context to destroy.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuCtxDestroy_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxDestroy
            (
                nint _pctx
            );

        /// <summary>
        ///   Gets the context's API version.
        /// </summary>
        /// <param name="_pctx">
        ///    Context to check.
        /// </param>
        /// <param name="_version">
        ///   Pointer to version.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetApiVersion
            (
                nint _pctx,
                out uint _version
            );

        /// <summary>
        ///   Returns the preferred cache configuration for the current
        ///   context.
        /// </summary>
        /// <param name="_config">
        ///   Returned cache configuration.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetCacheConfig
            (
                out Internal.TCUDAFuncCache _config
            );

        /// <summary>
        ///   Returns the CUDA context bound to the calling CPU thread.
        /// </summary>
        /// <param name="_pctx">
        ///   Returned context handle of the current context.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetCurrent
            (
                out nint _pctx
            );

        /// <summary>
        ///   Returns the device ID for the current context.
        /// </summary>
        /// <param name="_device">
        ///   Returned pointer to device handle.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetDevice
            (
                out nint _device
            );

        /// <summary>
        ///   Returns the flags for the current context.
        /// </summary>
        /// <param name="_flags">
        ///   Pointer to flags.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetFlags
            (
                out uint _flags
            );

        /// <summary>
        ///   Returns resource limits.
        /// </summary>
        /// <param name="_pvalue">
        ///   Returned size in bytes of limit.
        /// </param>
        /// <param name="_limit">
        ///   Limit to query.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetLimit
            (
                out nuint _pvalue,
                Internal.TCUDALimit _limit
            );

        /// <summary>
        ///   Returns the current shared memory configuration for the current
        ///   context.
        /// </summary>
        /// <param name="_pConfig">
        ///   Returned pointer to shared memory configuration.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetSharedMemConfig
            (
                out Internal.TCUDASharedConfig _pConfig
            );

        /// <summary>
        ///   Returns numerical values that correspond to the greatest and
        ///   least stream priorities.
        /// </summary>
        /// <param name="_leastPriority">
        ///   Pointer to an int in which the numerical value for least stream
        ///   priority is returned.
        /// </param>
        /// <param name="_greatestPriority">
        ///   Pointer to an int in which the numerical value for greatest
        ///   stream priority is returned
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxGetStreamPriorityRange
            (
                out int _leastPriority,
                out int _greatestPriority
            );

        /// <summary>
        ///   Pops the current CUDA context from the current CPU thread.
        /// </summary>
        /// <param name="_pctx">
        ///   Returned new context handle.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxPopCurrent
            (
                out nint _pctx
            );

        /// <summary>
        ///   Pushes a context on the current CPU thread.
        /// </summary>
        /// <param name="_ctx">
        ///   Returned new context handle.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxPushCurrent
            (
                nint _ctx
            );

        /// <summary>
        ///   Sets the preferred cache configuration for the current context
        /// </summary>
        /// <param name="_config">
        ///   Requested cache configuration.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxSetCacheConfig
            (
                Internal.TCUDAFuncCache _config
            );

        /// <summary>
        ///   Binds the specified CUDA context to the calling CPU thread.
        /// </summary>
        /// <param name="_ctx">
        ///   Context to bind to the calling CPU thread.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxSetCurrent
            (
                nint _ctx
            );

        /// <summary>
        ///   Set resource limits.
        /// </summary>
        /// <param name="_limit">
        ///   Limit to set.
        /// </param>
        /// <param name="_value">
        ///   Size in bytes of limit.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxSetLimit
            (
                Internal.TCUDALimit _limit,
                nuint _value
            );

        /// <summary>
        ///   Sets the shared memory configuration.
        /// </summary>
        /// <param name="_config">
        ///   Requested shared memory configuration.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxSetSharedMemConfig
            (
                Internal.TCUDASharedConfig _config
            );

        /// <summary>
        ///   Block for a context's tasks to complete.
        /// </summary>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuCtxSynchronize();

        /// <summary>
        ///   Returns a function handle.
        /// </summary>
        /// <param name="_hfunc">
        ///   Returned function handle.
        /// </param>
        /// <param name="_hmod">
        ///   The module to retrieve the function from.
        /// </param>
        /// <param name="_name">
        ///   The function name.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuModuleGetFunction
            (
                out nint _hfunc,
                nint _hmod,
                string _name
            );

        /// <summary>
        ///   Load a module's data.
        /// </summary>
        /// <param name="_module">
        ///   Returned module.
        /// </param>
        /// <param name="_image">
        ///   Module data to load.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuModuleLoadData
            (
                out nint _module,
                string _image
            );

        /// <summary>
        ///   Load a module's data with options.
        /// </summary>
        /// <param name="_module">
        ///   Returned module.
        /// </param>
        /// <param name="_image">
        ///   Module data to load.
        /// </param>
        /// <param name="_numOptions">
        ///   Number of options.
        /// </param>
        /// <param name="_options">
        ///   Options for JIT.
        /// </param>
        /// <param name="_optionValues">
        ///   Option values for JIT.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int cuModuleLoadDataEx
            (
                out nint _module,
                string _image,
                uint _numOptions,
                Internal.TCUDAJitOption* _options,
                void* _optionValues
            );

        /// <summary>
        ///   Unloads a module.
        /// </summary>
        /// <param name="_module">
        ///   Module to unload.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuModuleUnload
            (
                nint _module
            );

        /// <summary>
        ///   Allocate device memory.
        /// </summary>
        /// <param name="_dptr">
        ///   Returned device pointer.
        /// </param>
        /// <param name="_bytesize">
        ///   Requested allocation size in bytes.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuMemAlloc_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuMemAlloc
            (
                out nuint _dptr,
                nuint _bytesize
            );

        /// <summary>
        ///   Free device memory.
        /// </summary>
        /// <param name="_dptr">
        ///   Pointer to memory to free.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuMemFree_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuMemFree
            (
                nuint _dptr
            );

        /// <summary>
        ///   Copies memory from Device to Host.
        /// </summary>
        /// <param name="_dstHost">
        ///   Destination host pointer.
        /// </param>
        /// <param name="_srcDevice">
        ///   Source device pointer.
        /// </param>
        /// <param name="_byteCount">
        ///   Size of memory copy in bytes.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuMemcpyDtoH_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuMemcpyDtoH
            (
                nint _dstHost,
                nuint _srcDevice,
                nuint _byteCount
            );

        /// <summary>
        ///   Copies memory from Host to Device.
        /// </summary>
        /// <param name="_dstDevice">
        ///   Destination device pointer.
        /// </param>
        /// <param name="_srcHost">
        ///   Source host pointer.
        /// </param>
        /// <param name="_byteCount">
        ///   Size of memory copy in bytes.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuMemcpyHtoD_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuMemcpyHtoD
            (
                nuint _dstDevice,
                nint _srcHost,
                nuint _byteCount
            );

        /// <summary>
        ///   Creates an event.
        /// </summary>
        /// <param name="_phEvent">
        ///   Returns newly created event.
        /// </param>
        /// <param name="_flags">
        ///   Event creation flags.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuEventCreate
            (
                ref nint _phEvent,
                uint _flags
            );

        /// <summary>
        ///   Destroys an event.
        /// </summary>
        /// <param name="_hEvent">
        ///   Event to destroy.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB, EntryPoint = "cuEventDestroy_v2")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuEventDestroy
            (
                nint _hEvent
            );

        /// <summary>
        ///   Computes the elapsed time between two events.
        /// </summary>
        /// <param name="_pMilliseconds">
        ///   Time between hStart and hEnd in ms.
        /// </param>
        /// <param name="_hStart">
        ///   Starting event.
        /// </param>
        /// <param name="_hEnd">
        ///   Ending event.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuEventElapsedTime
            (
                ref float _pMilliseconds,
                nint _hStart,
                nint _hEnd
            );

        /// <summary>
        ///   Queries an event's status.
        /// </summary>
        /// <param name="_hEvent">
        ///   Event to query.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuEventQuery
            (
                nint _hEvent
            );

        /// <summary>
        ///   Records an event.
        /// </summary>
        /// <param name="_hEvent">
        ///   Event to record.
        /// </param>
        /// <param name="_hStream">
        ///   Stream to record event for.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuEventRecord
            (
                nint _hEvent,
                nint _hStream
            );

        /// <summary>
        ///   Waits for an event to complete.
        /// </summary>
        /// <param name="_hEvent">
        ///   Event to wait for.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuEventSynchronize
            (
                nint _hEvent
            );

        /// <summary>
        ///   Launches a CUDA function.
        /// </summary>
        /// <param name="_f">
        ///   Kernel to launch.
        /// </param>
        /// <param name="_gridDimX">
        ///   Width of grid in blocks.
        /// </param>
        /// <param name="_gridDimY">
        ///   Height of grid in blocks.
        /// </param>
        /// <param name="_gridDimZ">
        ///   Depth of grid in blocks.
        /// </param>
        /// <param name="_blockDimX">
        ///   X dimension of each thread block.
        /// </param>
        /// <param name="_blockDimY">
        ///   Y dimension of each thread block.
        /// </param>
        /// <param name="_blockDimz">
        ///   Z dimension of each thread block.
        /// </param>
        /// <param name="_sharedMemBytes">
        ///   Dynamic shared-memory size per thread block in bytes.
        /// </param>
        /// <param name="_hStream">
        ///   Stream identifier.
        /// </param>
        /// <param name="_kernelParams">
        ///   Array of pointers to kernel parameters.
        /// </param>
        /// <param name="_extra">
        ///   Extra options.
        /// </param>
        /// <returns>
        ///   CUDA error code.
        /// </returns>
        [DllImport(NVCUDA_LIB)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int cuLaunchKernel
            (
                nint _f,
                uint _gridDimX,
                uint _gridDimY,
                uint _gridDimZ,
                uint _blockDimX,
                uint _blockDimY,
                uint _blockDimz,
                uint _sharedMemBytes,
                nint _hStream,
                nint _kernelParams,
                nint _extra
            );

        /// <summary>
        ///   GIS CUDA engine.
        /// </summary>
        public static DRAROVEL_CUDAEngine GisCUDAEngine()
        {
            // The engine is created on the first call and reused by every later call. There is no
            // lock around this check.
            if (cudaEngine == null)
                cudaEngine = new DRAROVEL_CUDAEngine();
            return cudaEngine;
        }

        /// <summary>
        ///   Static constructor for global.
        /// </summary>
        static __Global()
        {
            // Everything starts as off. The static constructor runs before any member of this
            // class is first used, including the native bindings.
            cudaAvailable = false;
            cudaInitialized = false;
            cudaEnabled = false;
            // 0 is CUDA_SUCCESS in the driver API, so no error is recorded at start.
            cudaError = 0;
        }

        /// <summary>
        /// Only checks that the driver library is present. It neither loads the library nor calls
        /// cuInit.
        /// </summary>
        internal static void loadNVCUDA()
        {
            // Reset first so each call reflects whether the file exists now rather than an earlier
            // result.
            cudaAvailable = false;
            // Looks only in the Windows system directory. The bindings resolve the library by name
            // through the normal DLL search, so they may load a different copy.
            string dllfile = System.Environment.SystemDirectory + @"\" + NVCUDA_LIB;
            // Presence of the file does not mean a usable device exists. cuInit and
            // cuDeviceGetCount can still fail or report zero devices.
            if (LorlaRel.RTL.__Global.FileExists(dllfile))
                cudaAvailable = true;
        }

        internal static void freeNVCUDA()
        {

        }

        internal static void initNVCUDA()
        {

        }
    }
}
