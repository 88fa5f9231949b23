using System;

namespace LorlaRel.NDK.OpenCL
{
  /// <summary>
  ///   OpenCL device type.
  /// </summary>
  public enum DRAROVEL_OpenCLDeviceType
  {
    CPU = 0,
    GPU = 1,
    Accelerator = 2
  }

  /// <summary>
  ///   OpenCL memory flag.
  /// </summary>
  [Flags]
  public enum DRAROVEL_OpenCLMemoryFlag
  {
    /// <summary>
    /// Declared with Flags, so access and host modes can be combined in one value.
    /// </summary>
    ReadWrite = 1,
    WriteOnly = 2,
    ReadOnly = 4,
    UseHostPtr = 8,
    AllocHostPtr = 16,
    CopyHostPtr = 32,
    HostWriteOnly = 64,
    HostReadOnly = 128,
    HostNoAccess = 256
  }
}
