/*
 * Declares named OpenCL integer values, fixed-width vector structs that each wrap one managed
 * array, and disposable wrappers around native OpenCL images, buffers and kernels, plus a program
 * record. The image and buffer constructors turn DRAROVEL_OpenCLMemoryFlag bits into a native flag
 * word, call a create function on GisConcreteName and keep the returned pointer in NativeHandle.
 * doDestroy hands that pointer to the matching release call before the base class runs its own
 * teardown. Every native call here writes its status into the one static field
 * GisConcreteName.oclError, which all instances share, so a call's status must be read before any
 * later native call replaces it. OpenCLKernel needs its native handle before it can ask for its
 * argument count. SetBufferArgument and SetImageArgument both go through SetArgument, each passing
 * a temporary unmanaged copy of the handle.
 */
using System;
using GisConcreteName = LorlaRel.NDK.OpenCL.__Global;

namespace Internal
{
    /// <summary>
    /// Named integers for OpenCL status codes, info-query keys, bit flags and enumerated values.
    /// Values repeat across groups: 1 is CL_TRUE, CL_READ_ONLY_CACHE, CL_LOCAL, CL_EXEC_KERNEL and
    /// CL_MAP_READ, among others. So a number only has meaning next to the call or query it is
    /// passed to or returned from. Being const, each value is copied into the code that uses it at
    /// compile time.
    /// </summary>
    internal class OpenCLConstants
    {
        /// <summary>
        /// Status codes: 0 is success and every error is negative. Codes -1 through -19 are listed,
        /// then the CL_INVALID_ codes resume at -30, so a status between -20 and -29 has no name
        /// here. readArgumentCount compares oclError against CL_SUCCESS.
        /// </summary>
        public const int CL_SUCCESS = 0;
        public const int CL_DEVICE_NOT_FOUND = -1;
        public const int CL_DEVICE_NOT_AVAILABLE = -2;
        public const int CL_COMPILER_NOT_AVAILABLE = -3;
        public const int CL_MEM_OBJECT_ALLOCATION_FAILURE = -4;
        public const int CL_OUT_OF_RESOURCES = -5;
        public const int CL_OUT_OF_HOST_MEMORY = -6;
        public const int CL_PROFILING_INFO_NOT_AVAILABLE = -7;
        public const int CL_MEM_COPY_OVERLAP = -8;
        public const int CL_IMAGE_FORMAT_MISMATCH = -9;
        public const int CL_IMAGE_FORMAT_NOT_SUPPORTED = -10;
        public const int CL_BUILD_PROGRAM_FAILURE = -11;
        public const int CL_MAP_FAILURE = -12;
        public const int CL_MISALIGNED_SUB_BUFFER_OFFSET = -13;
        public const int CL_EXEC_STATUS_ERROR_FOR_EVENTS_IN_WAIT_LIST = -14;
        public const int CL_COMPILE_PROGRAM_FAILURE = -15;
        public const int CL_LINKER_NOT_AVAILABLE = -16;
        public const int CL_LINK_PROGRAM_FAILURE = -17;
        public const int CL_DEVICE_PARTITION_FAILED = -18;
        public const int CL_KERNEL_ARG_INFO_NOT_AVAILABLE = -19;
        public const int CL_INVALID_VALUE = -30;
        public const int CL_INVALID_DEVICE_TYPE = -31;
        public const int CL_INVALID_PLATFORM = -32;
        public const int CL_INVALID_DEVICE = -33;
        public const int CL_INVALID_CONTEXT = -34;
        public const int CL_INVALID_QUEUE_PROPERTIES = -35;
        public const int CL_INVALID_COMMAND_QUEUE = -36;
        public const int CL_INVALID_HOST_PTR = -37;
        public const int CL_INVALID_MEM_OBJECT = -38;
        public const int CL_INVALID_IMAGE_FORMAT_DESCRIPTOR = -39;
        public const int CL_INVALID_IMAGE_SIZE = -40;
        public const int CL_INVALID_SAMPLER = -41;
        public const int CL_INVALID_BINARY = -42;
        public const int CL_INVALID_BUILD_OPTIONS = -43;
        public const int CL_INVALID_PROGRAM = -44;
        public const int CL_INVALID_PROGRAM_EXECUTABLE = -45;
        public const int CL_INVALID_KERNEL_NAME = -46;
        public const int CL_INVALID_KERNEL_DEFINITION = -47;
        public const int CL_INVALID_KERNEL = -48;
        public const int CL_INVALID_ARG_INDEX = -49;
        public const int CL_INVALID_ARG_VALUE = -50;
        public const int CL_INVALID_ARG_SIZE = -51;
        public const int CL_INVALID_KERNEL_ARGS = -52;
        public const int CL_INVALID_WORK_DIMENSION = -53;
        public const int CL_INVALID_WORK_GROUP_SIZE = -54;
        public const int CL_INVALID_WORK_ITEM_SIZE = -55;
        public const int CL_INVALID_GLOBAL_OFFSET = -56;
        public const int CL_INVALID_EVENT_WAIT_LIST = -57;
        public const int CL_INVALID_EVENT = -58;
        public const int CL_INVALID_OPERATION = -59;
        public const int CL_INVALID_GL_OBJECT = -60;
        public const int CL_INVALID_BUFFER_SIZE = -61;
        public const int CL_INVALID_MIP_LEVEL = -62;
        public const int CL_INVALID_GLOBAL_WORK_SIZE = -63;
        public const int CL_INVALID_PROPERTY = -64;
        public const int CL_INVALID_IMAGE_DESCRIPTOR = -65;
        public const int CL_INVALID_COMPILER_OPTIONS = -66;
        public const int CL_INVALID_LINKER_OPTIONS = -67;
        public const int CL_INVALID_DEVICE_PARTITION_COUNT = -68;
        /// <summary>
        /// All three version markers equal 1, so they say a version level is present and cannot be
        /// compared to order versions.
        /// </summary>
        public const int CL_VERSION_1_0 = 1;
        public const int CL_VERSION_1_1 = 1;
        public const int CL_VERSION_1_2 = 1;
        /// <summary>
        /// CL_FALSE and CL_TRUE are plain 0 and 1; CL_BLOCKING equals CL_TRUE and CL_NON_BLOCKING
        /// equals CL_FALSE.
        /// </summary>
        public const int CL_FALSE = 0;
        public const int CL_TRUE = 1;
        public const int CL_BLOCKING = 1;
        public const int CL_NON_BLOCKING = 0;
        /// <summary>
        /// Keys for platform information queries, numbered 0x900 to 0x904.
        /// </summary>
        public const int CL_PLATFORM_PROFILE = 0x900;
        public const int CL_PLATFORM_VERSION = 0x901;
        public const int CL_PLATFORM_NAME = 0x902;
        public const int CL_PLATFORM_VENDOR = 0x903;
        public const int CL_PLATFORM_EXTENSIONS = 0x904;
        /// <summary>
        /// Device type bits. Each is a single bit, so types can be OR-ed into a mask; for example
        /// CPU | GPU is 2 | 4 = 6.
        /// </summary>
        public const int CL_DEVICE_TYPE_DEFAULT = 1;
        public const int CL_DEVICE_TYPE_CPU = 2;
        public const int CL_DEVICE_TYPE_GPU = 4;
        public const int CL_DEVICE_TYPE_ACCELERATOR = 8;
        public const int CL_DEVICE_TYPE_CUSTOM = 0x10;
        /// <summary>
        /// Declared uint because 0xFFFFFFFF is larger than int.MaxValue and would not compile as an
        /// int constant. With all bits set, a test such as CL_DEVICE_TYPE_ALL &amp;
        /// CL_DEVICE_TYPE_GPU yields 4, so it matches every listed type.
        /// </summary>
        public const uint CL_DEVICE_TYPE_ALL = 0xFFFFFFFF;
        /// <summary>
        /// Device information keys run from 0x1000 to 0x1049 in steps of one; 0x1033 is skipped, so
        /// no key here has that value.
        /// </summary>
        public const int CL_DEVICE_TYPE = 0x1000;
        public const int CL_DEVICE_VENDOR_ID = 0x1001;
        public const int CL_DEVICE_MAX_COMPUTE_UNITS = 0x1002;
        public const int CL_DEVICE_MAX_WORK_ITEM_DIMENSIONS = 0x1003;
        public const int CL_DEVICE_MAX_WORK_GROUP_SIZE = 0x1004;
        public const int CL_DEVICE_MAX_WORK_ITEM_SIZES = 0x1005;
        public const int CL_DEVICE_PREFERRED_VECTOR_WIDTH_CHAR = 0x1006;
        public const int CL_DEVICE_PREFERRED_VECTOR_WIDTH_SHORT = 0x1007;
        public const int CL_DEVICE_PREFERRED_VECTOR_WIDTH_INT = 0x1008;
        public const int CL_DEVICE_PREFERRED_VECTOR_WIDTH_LONG = 0x1009;
        public const int CL_DEVICE_PREFERRED_VECTOR_WIDTH_FLOAT = 0x100A;
        public const int CL_DEVICE_PREFERRED_VECTOR_WIDTH_DOUBLE = 0x100B;
        public const int CL_DEVICE_MAX_CLOCK_FREQUENCY = 0x100C;
        public const int CL_DEVICE_ADDRESS_BITS = 0x100D;
        public const int CL_DEVICE_MAX_READ_IMAGE_ARGS = 0x100E;
        public const int CL_DEVICE_MAX_WRITE_IMAGE_ARGS = 0x100F;
        public const int CL_DEVICE_MAX_MEM_ALLOC_SIZE = 0x1010;
        public const int CL_DEVICE_IMAGE2D_MAX_WIDTH = 0x1011;
        public const int CL_DEVICE_IMAGE2D_MAX_HEIGHT = 0x1012;
        public const int CL_DEVICE_IMAGE3D_MAX_WIDTH = 0x1013;
        public const int CL_DEVICE_IMAGE3D_MAX_HEIGHT = 0x1014;
        public const int CL_DEVICE_IMAGE3D_MAX_DEPTH = 0x1015;
        public const int CL_DEVICE_IMAGE_SUPPORT = 0x1016;
        public const int CL_DEVICE_MAX_PARAMETER_SIZE = 0x1017;
        public const int CL_DEVICE_MAX_SAMPLERS = 0x1018;
        public const int CL_DEVICE_MEM_BASE_ADDR_ALIGN = 0x1019;
        public const int CL_DEVICE_MIN_DATA_TYPE_ALIGN_SIZE = 0x101A;
        public const int CL_DEVICE_SINGLE_FP_CONFIG = 0x101B;
        public const int CL_DEVICE_GLOBAL_MEM_CACHE_TYPE = 0x101C;
        public const int CL_DEVICE_GLOBAL_MEM_CACHELINE_SIZE = 0x101D;
        public const int CL_DEVICE_GLOBAL_MEM_CACHE_SIZE = 0x101E;
        public const int CL_DEVICE_GLOBAL_MEM_SIZE = 0x101F;
        public const int CL_DEVICE_MAX_CONSTANT_BUFFER_SIZE = 0x1020;
        public const int CL_DEVICE_MAX_CONSTANT_ARGS = 0x1021;
        public const int CL_DEVICE_LOCAL_MEM_TYPE = 0x1022;
        public const int CL_DEVICE_LOCAL_MEM_SIZE = 0x1023;
        public const int CL_DEVICE_ERROR_CORRECTION_SUPPORT = 0x1024;
        public const int CL_DEVICE_PROFILING_TIMER_RESOLUTION = 0x1025;
        public const int CL_DEVICE_ENDIAN_LITTLE = 0x1026;
        public const int CL_DEVICE_AVAILABLE = 0x1027;
        public const int CL_DEVICE_COMPILER_AVAILABLE = 0x1028;
        public const int CL_DEVICE_EXECUTION_CAPABILITIES = 0x1029;
        public const int CL_DEVICE_QUEUE_PROPERTIES = 0x102A;
        public const int CL_DEVICE_NAME = 0x102B;
        public const int CL_DEVICE_VENDOR = 0x102C;
        public const int CL_DRIVER_VERSION = 0x102D;
        public const int CL_DEVICE_PROFILE = 0x102E;
        public const int CL_DEVICE_VERSION = 0x102F;
        public const int CL_DEVICE_EXTENSIONS = 0x1030;
        public const int CL_DEVICE_PLATFORM = 0x1031;
        public const int CL_DEVICE_DOUBLE_FP_CONFIG = 0x1032;
        public const int CL_DEVICE_PREFERRED_VECTOR_WIDTH_HALF = 0x1034;
        public const int CL_DEVICE_HOST_UNIFIED_MEMORY = 0x1035;
        public const int CL_DEVICE_NATIVE_VECTOR_WIDTH_CHAR = 0x1036;
        public const int CL_DEVICE_NATIVE_VECTOR_WIDTH_SHORT = 0x1037;
        public const int CL_DEVICE_NATIVE_VECTOR_WIDTH_INT = 0x1038;
        public const int CL_DEVICE_NATIVE_VECTOR_WIDTH_LONG = 0x1039;
        public const int CL_DEVICE_NATIVE_VECTOR_WIDTH_FLOAT = 0x103A;
        public const int CL_DEVICE_NATIVE_VECTOR_WIDTH_DOUBLE = 0x103B;
        public const int CL_DEVICE_NATIVE_VECTOR_WIDTH_HALF = 0x103C;
        public const int CL_DEVICE_OPENCL_C_VERSION = 0x103D;
        public const int CL_DEVICE_LINKER_AVAILABLE = 0x103E;
        public const int CL_DEVICE_BUILT_IN_KERNELS = 0x103F;
        public const int CL_DEVICE_IMAGE_MAX_BUFFER_SIZE = 0x1040;
        public const int CL_DEVICE_IMAGE_MAX_ARRAY_SIZE = 0x1041;
        public const int CL_DEVICE_PARENT_DEVICE = 0x1042;
        public const int CL_DEVICE_PARTITION_MAX_SUB_DEVICES = 0x1043;
        public const int CL_DEVICE_PARTITION_PROPERTIES = 0x1044;
        public const int CL_DEVICE_PARTITION_AFFINITY_DOMAIN = 0x1045;
        public const int CL_DEVICE_PARTITION_TYPE = 0x1046;
        public const int CL_DEVICE_REFERENCE_COUNT = 0x1047;
        public const int CL_DEVICE_PREFERRED_INTEROP_USER_SYNC = 0x1048;
        public const int CL_DEVICE_PRINTF_BUFFER_SIZE = 0x1049;
        /// <summary>
        /// Floating-point capability bits as reported in a device FP config mask. A reported value
        /// of 0x0E, for example, has INF_NAN (2), ROUND_TO_NEAREST (4) and ROUND_TO_ZERO (8) set.
        /// </summary>
        public const int CL_FP_DENORM = 1;
        public const int CL_FP_INF_NAN = 2;
        public const int CL_FP_ROUND_TO_NEAREST = 4;
        public const int CL_FP_ROUND_TO_ZERO = 8;
        public const int CL_FP_ROUND_TO_INF = 0x10;
        public const int CL_FP_FMA = 0x20;
        public const int CL_FP_SOFT_FLOAT = 0x40;
        public const int CL_FP_CORRECTLY_ROUNDED_DIVIDE_SQRT = 0x80;
        /// <summary>
        /// Global memory cache kinds; CL_NONE is 0 and marks the absence of a cache.
        /// </summary>
        public const int CL_NONE = 0;
        public const int CL_READ_ONLY_CACHE = 1;
        public const int CL_READ_WRITE_CACHE = 2;
        /// <summary>
        /// Local memory kinds. The values 1 and 2 overlap with the cache kinds above, so which set
        /// applies depends on the query that returned them.
        /// </summary>
        public const int CL_LOCAL = 1;
        public const int CL_GLOBAL = 2;
        /// <summary>
        /// Execution capability bits and, below them, command-queue property bits. Each is a
        /// distinct bit within its own group, so OUT_OF_ORDER and PROFILING together give 3.
        /// </summary>
        public const int CL_EXEC_KERNEL = 1;
        public const int CL_EXEC_NATIVE_KERNEL = 2;
        public const int CL_QUEUE_OUT_OF_ORDER_EXEC_MODE_ENABLE = 1;
        public const int CL_QUEUE_PROFILING_ENABLE = 2;
        /// <summary>
        /// Context information keys 0x1080 to 0x1085, followed by the device partition properties
        /// that continue the same number range.
        /// </summary>
        public const int CL_CONTEXT_REFERENCE_COUNT = 0x1080;
        public const int CL_CONTEXT_DEVICES = 0x1081;
        public const int CL_CONTEXT_PROPERTIES = 0x1082;
        public const int CL_CONTEXT_NUM_DEVICES = 0x1083;
        public const int CL_CONTEXT_PLATFORM = 0x1084;
        public const int CL_CONTEXT_INTEROP_USER_SYNC = 0x1085;
        public const int CL_DEVICE_PARTITION_EQUALLY = 0x1086;
        public const int CL_DEVICE_PARTITION_BY_COUNTS = 0x1087;
        /// <summary>
        /// A value of 0 ends a list of counts given with CL_DEVICE_PARTITION_BY_COUNTS, so a count
        /// of zero cannot appear inside such a list.
        /// </summary>
        public const int CL_DEVICE_PARTITION_BY_COUNTS_LIST_END = 0;
        public const int CL_DEVICE_PARTITION_BY_AFFINITY_DOMAIN = 0x1088;
        /// <summary>
        /// Affinity domain bits, one per bit from 1 to 0x20.
        /// </summary>
        public const int CL_DEVICE_AFFINITY_DOMAIN_NUMA = 1;
        public const int CL_DEVICE_AFFINITY_DOMAIN_L4_CACHE = 2;
        public const int CL_DEVICE_AFFINITY_DOMAIN_L3_CACHE = 4;
        public const int CL_DEVICE_AFFINITY_DOMAIN_L2_CACHE = 8;
        public const int CL_DEVICE_AFFINITY_DOMAIN_L1_CACHE = 0x10;
        public const int CL_DEVICE_AFFINITY_DOMAIN_NEXT_PARTITIONABLE = 0x20;
        /// <summary>
        /// Command-queue information keys 0x1090 to 0x1093.
        /// </summary>
        public const int CL_QUEUE_CONTEXT = 0x1090;
        public const int CL_QUEUE_DEVICE = 0x1091;
        public const int CL_QUEUE_REFERENCE_COUNT = 0x1092;
        public const int CL_QUEUE_PROPERTIES = 0x1093;
        /// <summary>
        /// Memory flag bits. The image and buffer wrapper constructors set exactly these bit
        /// positions; 0x40 is absent here and is never set by them.
        /// </summary>
        public const int CL_MEM_READ_WRITE = 1;
        public const int CL_MEM_WRITE_ONLY = 2;
        public const int CL_MEM_READ_ONLY = 4;
        public const int CL_MEM_USE_HOST_PTR = 8;
        public const int CL_MEM_ALLOC_HOST_PTR = 0x10;
        public const int CL_MEM_COPY_HOST_PTR = 0x20;
        public const int CL_MEM_HOST_WRITE_ONLY = 0x80;
        public const int CL_MEM_HOST_READ_ONLY = 0x100;
        public const int CL_MEM_HOST_NO_ACCESS = 0x200;
        /// <summary>
        /// Flags for migrating memory objects; each is its own bit.
        /// </summary>
        public const int CL_MIGRATE_MEM_OBJECT_HOST = 1;
        public const int CL_MIGRATE_MEM_OBJECT_CONTENT_UNDEFINED = 2;
        /// <summary>
        /// Image channel orders, consecutive from 0x10B0 to 0x10BC.
        /// </summary>
        public const int CL_R = 0x10B0;
        public const int CL_A = 0x10B1;
        public const int CL_RG = 0x10B2;
        public const int CL_RA = 0x10B3;
        public const int CL_RGB = 0x10B4;
        public const int CL_RGBA = 0x10B5;
        public const int CL_BGRA = 0x10B6;
        public const int CL_ARGB = 0x10B7;
        public const int CL_INTENSITY = 0x10B8;
        public const int CL_LUMINANCE = 0x10B9;
        public const int CL_Rx = 0x10BA;
        public const int CL_RGx = 0x10BB;
        public const int CL_RGBx = 0x10BC;
        /// <summary>
        /// Image channel data types, consecutive from 0x10D0 to 0x10DE; together with a channel
        /// order they describe one image format.
        /// </summary>
        public const int CL_SNORM_INT8 = 0x10D0;
        public const int CL_SNORM_INT16 = 0x10D1;
        public const int CL_UNORM_INT8 = 0x10D2;
        public const int CL_UNORM_INT16 = 0x10D3;
        public const int CL_UNORM_SHORT_565 = 0x10D4;
        public const int CL_UNORM_SHORT_555 = 0x10D5;
        public const int CL_UNORM_INT_101010 = 0x10D6;
        public const int CL_SIGNED_INT8 = 0x10D7;
        public const int CL_SIGNED_INT16 = 0x10D8;
        public const int CL_SIGNED_INT32 = 0x10D9;
        public const int CL_UNSIGNED_INT8 = 0x10DA;
        public const int CL_UNSIGNED_INT16 = 0x10DB;
        public const int CL_UNSIGNED_INT32 = 0x10DC;
        public const int CL_HALF_FLOAT = 0x10DD;
        public const int CL_FLOAT = 0x10DE;
        /// <summary>
        /// Memory object type values, then memory information keys starting at 0x1100.
        /// </summary>
        public const int CL_MEM_OBJECT_BUFFER = 0x10F0;
        public const int CL_MEM_OBJECT_IMAGE2D = 0x10F1;
        public const int CL_MEM_OBJECT_IMAGE3D = 0x10F2;
        public const int CL_MEM_OBJECT_IMAGE2D_ARRAY = 0x10F3;
        public const int CL_MEM_OBJECT_IMAGE1D = 0x10F4;
        public const int CL_MEM_OBJECT_IMAGE1D_ARRAY = 0x10F5;
        public const int CL_MEM_OBJECT_IMAGE1D_BUFFER = 0x10F6;
        public const int CL_MEM_TYPE = 0x1100;
        public const int CL_MEM_FLAGS = 0x1101;
        public const int CL_MEM_SIZE = 0x1102;
        public const int CL_MEM_HOST_PTR = 0x1103;
        public const int CL_MEM_MAP_COUNT = 0x1104;
        public const int CL_MEM_REFERENCE_COUNT = 0x1105;
        public const int CL_MEM_CONTEXT = 0x1106;
        public const int CL_MEM_ASSOCIATED_MEMOBJECT = 0x1107;
        public const int CL_MEM_OFFSET = 0x1108;
        /// <summary>
        /// Image information keys 0x1110 to 0x111A.
        /// </summary>
        public const int CL_IMAGE_FORMAT = 0x1110;
        public const int CL_IMAGE_ELEMENT_SIZE = 0x1111;
        public const int CL_IMAGE_ROW_PITCH = 0x1112;
        public const int CL_IMAGE_SLICE_PITCH = 0x1113;
        public const int CL_IMAGE_WIDTH = 0x1114;
        public const int CL_IMAGE_HEIGHT = 0x1115;
        public const int CL_IMAGE_DEPTH = 0x1116;
        public const int CL_IMAGE_ARRAY_SIZE = 0x1117;
        public const int CL_IMAGE_BUFFER = 0x1118;
        public const int CL_IMAGE_NUM_MIP_LEVELS = 0x1119;
        public const int CL_IMAGE_NUM_SAMPLES = 0x111A;
        /// <summary>
        /// Addressing modes, filter modes and sampler information keys, each group in its own range
        /// starting at 0x1130, 0x1140 and 0x1150.
        /// </summary>
        public const int CL_ADDRESS_NONE = 0x1130;
        public const int CL_ADDRESS_CLAMP_TO_EDGE = 0x1131;
        public const int CL_ADDRESS_CLAMP = 0x1132;
        public const int CL_ADDRESS_REPEAT = 0x1133;
        public const int CL_ADDRESS_MIRRORED_REPEAT = 0x1134;
        public const int CL_FILTER_NEAREST = 0x1140;
        public const int CL_FILTER_LINEAR = 0x1141;
        public const int CL_SAMPLER_REFERENCE_COUNT = 0x1150;
        public const int CL_SAMPLER_CONTEXT = 0x1151;
        public const int CL_SAMPLER_NORMALIZED_COORDS = 0x1152;
        public const int CL_SAMPLER_ADDRESSING_MODE = 0x1153;
        public const int CL_SAMPLER_FILTER_MODE = 0x1154;
        /// <summary>
        /// Map flags are bits and may be combined; READ | WRITE gives 3.
        /// </summary>
        public const int CL_MAP_READ = 1;
        public const int CL_MAP_WRITE = 2;
        public const int CL_MAP_WRITE_INVALIDATE_REGION = 4;
        /// <summary>
        /// Program information keys. The build information keys start at 0x1181, not directly after
        /// 0x1168.
        /// </summary>
        public const int CL_PROGRAM_REFERENCE_COUNT = 0x1160;
        public const int CL_PROGRAM_CONTEXT = 0x1161;
        public const int CL_PROGRAM_NUM_DEVICES = 0x1162;
        public const int CL_PROGRAM_DEVICES = 0x1163;
        public const int CL_PROGRAM_SOURCE = 0x1164;
        public const int CL_PROGRAM_BINARY_SIZES = 0x1165;
        public const int CL_PROGRAM_BINARIES = 0x1166;
        public const int CL_PROGRAM_NUM_KERNELS = 0x1167;
        public const int CL_PROGRAM_KERNEL_NAMES = 0x1168;
        public const int CL_PROGRAM_BUILD_STATUS = 0x1181;
        public const int CL_PROGRAM_BUILD_OPTIONS = 0x1182;
        public const int CL_PROGRAM_BUILD_LOG = 0x1183;
        public const int CL_PROGRAM_BINARY_TYPE = 0x1184;
        /// <summary>
        /// Program binary types: 0 for none, then bits 1, 2 and 4.
        /// </summary>
        public const int CL_PROGRAM_BINARY_TYPE_NONE = 0;
        public const int CL_PROGRAM_BINARY_TYPE_COMPILED_OBJECT = 1;
        public const int CL_PROGRAM_BINARY_TYPE_LIBRARY = 2;
        public const int CL_PROGRAM_BINARY_TYPE_EXECUTABLE = 4;
        /// <summary>
        /// Build statuses: only 0 means a finished, successful build, and the other three are
        /// negative.
        /// </summary>
        public const int CL_BUILD_SUCCESS = 0;
        public const int CL_BUILD_NONE = -1;
        public const int CL_BUILD_ERROR = -2;
        public const int CL_BUILD_IN_PROGRESS = -3;
        /// <summary>
        /// Kernel information keys; readArgumentCount passes CL_KERNEL_NUM_ARGS (0x1191) to
        /// clGetKernelInfo.
        /// </summary>
        public const int CL_KERNEL_FUNCTION_NAME = 0x1190;
        public const int CL_KERNEL_NUM_ARGS = 0x1191;
        public const int CL_KERNEL_REFERENCE_COUNT = 0x1192;
        public const int CL_KERNEL_CONTEXT = 0x1193;
        public const int CL_KERNEL_PROGRAM = 0x1194;
        public const int CL_KERNEL_ATTRIBUTES = 0x1195;
        /// <summary>
        /// Kernel argument information keys and their answers: address qualifiers from 0x119B,
        /// access qualifiers from 0x11A0 (0x119F is not used) and type-qualifier bits from 0.
        /// </summary>
        public const int CL_KERNEL_ARG_ADDRESS_QUALIFIER = 0x1196;
        public const int CL_KERNEL_ARG_ACCESS_QUALIFIER = 0x1197;
        public const int CL_KERNEL_ARG_TYPE_NAME = 0x1198;
        public const int CL_KERNEL_ARG_TYPE_QUALIFIER = 0x1199;
        public const int CL_KERNEL_ARG_NAME = 0x119A;
        public const int CL_KERNEL_ARG_ADDRESS_GLOBAL = 0x119B;
        public const int CL_KERNEL_ARG_ADDRESS_LOCAL = 0x119C;
        public const int CL_KERNEL_ARG_ADDRESS_CONSTANT = 0x119D;
        public const int CL_KERNEL_ARG_ADDRESS_PRIVATE = 0x119E;
        public const int CL_KERNEL_ARG_ACCESS_READ_ONLY = 0x11A0;
        public const int CL_KERNEL_ARG_ACCESS_WRITE_ONLY = 0x11A1;
        public const int CL_KERNEL_ARG_ACCESS_READ_WRITE = 0x11A2;
        public const int CL_KERNEL_ARG_ACCESS_NONE = 0x11A3;
        /// <summary>
        /// Type qualifiers are bits, so an argument that is both const and volatile reports 1 | 4 =
        /// 5.
        /// </summary>
        public const int CL_KERNEL_ARG_TYPE_NONE = 0;
        public const int CL_KERNEL_ARG_TYPE_CONST = 1;
        public const int CL_KERNEL_ARG_TYPE_RESTRICT = 2;
        public const int CL_KERNEL_ARG_TYPE_VOLATILE = 4;
        /// <summary>
        /// Kernel work-group information keys 0x11B0 to 0x11B5.
        /// </summary>
        public const int CL_KERNEL_WORK_GROUP_SIZE = 0x11B0;
        public const int CL_KERNEL_COMPILE_WORK_GROUP_SIZE = 0x11B1;
        public const int CL_KERNEL_LOCAL_MEM_SIZE = 0x11B2;
        public const int CL_KERNEL_PREFERRED_WORK_GROUP_SIZE_MULTIPLE = 0x11B3;
        public const int CL_KERNEL_PRIVATE_MEM_SIZE = 0x11B4;
        public const int CL_KERNEL_GLOBAL_WORK_SIZE = 0x11B5;
        /// <summary>
        /// Event information keys 0x11D0 to 0x11D4.
        /// </summary>
        public const int CL_EVENT_COMMAND_QUEUE = 0x11D0;
        public const int CL_EVENT_COMMAND_TYPE = 0x11D1;
        public const int CL_EVENT_REFERENCE_COUNT = 0x11D2;
        public const int CL_EVENT_COMMAND_EXECUTION_STATUS = 0x11D3;
        public const int CL_EVENT_CONTEXT = 0x11D4;
        /// <summary>
        /// Command type values reported for an event, consecutive from 0x11F0 to 0x1208.
        /// </summary>
        public const int CL_COMMAND_NDRANGE_KERNEL = 0x11F0;
        public const int CL_COMMAND_TASK = 0x11F1;
        public const int CL_COMMAND_NATIVE_KERNEL = 0x11F2;
        public const int CL_COMMAND_READ_BUFFER = 0x11F3;
        public const int CL_COMMAND_WRITE_BUFFER = 0x11F4;
        public const int CL_COMMAND_COPY_BUFFER = 0x11F5;
        public const int CL_COMMAND_READ_IMAGE = 0x11F6;
        public const int CL_COMMAND_WRITE_IMAGE = 0x11F7;
        public const int CL_COMMAND_COPY_IMAGE = 0x11F8;
        public const int CL_COMMAND_COPY_IMAGE_TO_BUFFER = 0x11F9;
        public const int CL_COMMAND_COPY_BUFFER_TO_IMAGE = 0x11FA;
        public const int CL_COMMAND_MAP_BUFFER = 0x11FB;
        public const int CL_COMMAND_MAP_IMAGE = 0x11FC;
        public const int CL_COMMAND_UNMAP_MEM_OBJECT = 0x11FD;
        public const int CL_COMMAND_MARKER = 0x11FE;
        public const int CL_COMMAND_ACQUIRE_GL_OBJECTS = 0x11FF;
        public const int CL_COMMAND_RELEASE_GL_OBJECTS = 0x1200;
        public const int CL_COMMAND_READ_BUFFER_RECT = 0x1201;
        public const int CL_COMMAND_WRITE_BUFFER_RECT = 0x1202;
        public const int CL_COMMAND_COPY_BUFFER_RECT = 0x1203;
        public const int CL_COMMAND_USER = 0x1204;
        public const int CL_COMMAND_BARRIER = 0x1205;
        public const int CL_COMMAND_MIGRATE_MEM_OBJECTS = 0x1206;
        public const int CL_COMMAND_FILL_BUFFER = 0x1207;
        public const int CL_COMMAND_FILL_IMAGE = 0x1208;
        /// <summary>
        /// Event execution statuses count down as a command advances: QUEUED 3, SUBMITTED 2,
        /// RUNNING 1, COMPLETE 0.
        /// </summary>
        public const int CL_COMPLETE = 0;
        public const int CL_RUNNING = 1;
        public const int CL_SUBMITTED = 2;
        public const int CL_QUEUED = 3;
        /// <summary>
        /// Region creation type for sub-buffers, then profiling information keys 0x1280 to 0x1283.
        /// </summary>
        public const int CL_BUFFER_CREATE_TYPE_REGION = 0x1220;
        public const int CL_PROFILING_COMMAND_QUEUED = 0x1280;
        public const int CL_PROFILING_COMMAND_SUBMIT = 0x1281;
        public const int CL_PROFILING_COMMAND_START = 0x1282;
        public const int CL_PROFILING_COMMAND_END = 0x1283;
    }
    /// <summary>
    /// Two-element vector whose halves are stored as ushort, that is, as raw 16-bit patterns; no
    /// conversion to or from float is done here. As in every vector struct in this file, Values is
    /// allocated only when the parameterless constructor runs through new ClHalf2().
    /// default(ClHalf2), a field of this type and each element of a new array all get a null
    /// Values. Copying the struct copies the array reference, so both copies change the same
    /// elements.
    /// </summary>
    internal struct ClHalf2
    {
        /// <summary>
        /// Internal and not readonly, so code in the assembly can swap in an array of any length;
        /// the constructor only sets its initial length of 2.
        /// </summary>
        internal ushort[] Values;

        public ClHalf2()
        {
            Values = new ushort[2];
        }
    }
    /// <summary>
    /// Four halves as raw 16-bit patterns; allocation and sharing follow the same rules as ClHalf2.
    /// </summary>
    internal struct ClHalf4
    {
        internal ushort[] Values;

        public ClHalf4()
        {
            Values = new ushort[4];
        }
    }
    /// <summary>
    /// Eight halves under the same rules.
    /// </summary>
    internal struct ClHalf8
    {
        internal ushort[] Values;

        public ClHalf8()
        {
            Values = new ushort[8];
        }
    }
    /// <summary>
    /// Sixteen halves. The struct itself holds only the array reference, so the 32 bytes of element
    /// data live in a separate heap array, not inside the struct.
    /// </summary>
    internal struct ClHalf16
    {
        internal ushort[] Values;

        public ClHalf16()
        {
            Values = new ushort[16];
        }
    }
    /// <summary>
    /// Signed 8-bit elements (sbyte), range -128 to 127; Values is null unless the struct is built
    /// through new.
    /// </summary>
    internal struct ClChar2
    {
        internal sbyte[] Values;

        public ClChar2()
        {
            Values = new sbyte[2];
        }
    }
    internal struct ClChar4
    {
        internal sbyte[] Values;

        public ClChar4()
        {
            Values = new sbyte[4];
        }
    }
    internal struct ClChar8
    {
        internal sbyte[] Values;

        public ClChar8()
        {
            Values = new sbyte[8];
        }
    }
    /// <summary>
    /// Sixteen sbyte elements, giving 16 bytes of data held outside the struct.
    /// </summary>
    internal struct ClChar16
    {
        internal sbyte[] Values;

        public ClChar16()
        {
            Values = new sbyte[16];
        }
    }
    /// <summary>
    /// Unsigned 8-bit elements (byte), range 0 to 255.
    /// </summary>
    internal struct ClUChar2
    {
        internal byte[] Values;

        public ClUChar2()
        {
            Values = new byte[2];
        }
    }
    internal struct ClUChar4
    {
        internal byte[] Values;

        public ClUChar4()
        {
            Values = new byte[4];
        }
    }
    internal struct ClUChar8
    {
        internal byte[] Values;

        public ClUChar8()
        {
            Values = new byte[8];
        }
    }
    internal struct ClUChar16
    {
        internal byte[] Values;

        public ClUChar16()
        {
            Values = new byte[16];
        }
    }
    /// <summary>
    /// Signed 16-bit elements, range -32768 to 32767.
    /// </summary>
    internal struct ClShort2
    {
        internal short[] Values;

        public ClShort2()
        {
            Values = new short[2];
        }
    }
    internal struct ClShort4
    {
        internal short[] Values;

        public ClShort4()
        {
            Values = new short[4];
        }
    }
    internal struct ClShort8
    {
        internal short[] Values;

        public ClShort8()
        {
            Values = new short[8];
        }
    }
    internal struct ClShort16
    {
        internal short[] Values;

        public ClShort16()
        {
            Values = new short[16];
        }
    }
    /// <summary>
    /// Unsigned 16-bit elements. This is the same ushort element type used by the ClHalf structs,
    /// but the two sets of types are distinct and nothing here converts one into the other.
    /// </summary>
    internal struct ClUShort2
    {
        internal ushort[] Values;

        public ClUShort2()
        {
            Values = new ushort[2];
        }
    }
    internal struct ClUShort4
    {
        internal ushort[] Values;

        public ClUShort4()
        {
            Values = new ushort[4];
        }
    }
    internal struct ClUShort8
    {
        internal ushort[] Values;

        public ClUShort8()
        {
            Values = new ushort[8];
        }
    }
    internal struct ClUShort16
    {
        internal ushort[] Values;

        public ClUShort16()
        {
            Values = new ushort[16];
        }
    }
    /// <summary>
    /// Signed 32-bit elements.
    /// </summary>
    internal struct ClInt2
    {
        internal int[] Values;

        public ClInt2()
        {
            Values = new int[2];
        }
    }
    internal struct ClInt4
    {
        internal int[] Values;

        public ClInt4()
        {
            Values = new int[4];
        }
    }
    internal struct ClInt8
    {
        internal int[] Values;

        public ClInt8()
        {
            Values = new int[8];
        }
    }
    /// <summary>
    /// Sixteen ints, 64 bytes of element data.
    /// </summary>
    internal struct ClInt16
    {
        internal int[] Values;

        public ClInt16()
        {
            Values = new int[16];
        }
    }
    /// <summary>
    /// Unsigned 32-bit elements.
    /// </summary>
    internal struct ClUInt2
    {
        internal uint[] Values;

        public ClUInt2()
        {
            Values = new uint[2];
        }
    }
    internal struct ClUInt4
    {
        internal uint[] Values;

        public ClUInt4()
        {
            Values = new uint[4];
        }
    }
    internal struct ClUInt8
    {
        internal uint[] Values;

        public ClUInt8()
        {
            Values = new uint[8];
        }
    }
    internal struct ClUInt16
    {
        internal uint[] Values;

        public ClUInt16()
        {
            Values = new uint[16];
        }
    }
    /// <summary>
    /// Signed 64-bit elements.
    /// </summary>
    internal struct ClLong2
    {
        internal long[] Values;

        public ClLong2()
        {
            Values = new long[2];
        }
    }
    internal struct ClLong4
    {
        internal long[] Values;

        public ClLong4()
        {
            Values = new long[4];
        }
    }
    internal struct ClLong8
    {
        internal long[] Values;

        public ClLong8()
        {
            Values = new long[8];
        }
    }
    /// <summary>
    /// Sixteen longs, 128 bytes of element data.
    /// </summary>
    internal struct ClLong16
    {
        internal long[] Values;

        public ClLong16()
        {
            Values = new long[16];
        }
    }
    /// <summary>
    /// Unsigned 64-bit elements.
    /// </summary>
    internal struct ClULong2
    {
        internal ulong[] Values;

        public ClULong2()
        {
            Values = new ulong[2];
        }
    }
    internal struct ClULong4
    {
        internal ulong[] Values;

        public ClULong4()
        {
            Values = new ulong[4];
        }
    }
    internal struct ClULong8
    {
        internal ulong[] Values;

        public ClULong8()
        {
            Values = new ulong[8];
        }
    }
    internal struct ClULong16
    {
        internal ulong[] Values;

        public ClULong16()
        {
            Values = new ulong[16];
        }
    }
    /// <summary>
    /// Single-precision elements; a new ClFloat2 holds [0, 0].
    /// </summary>
    internal struct ClFloat2
    {
        internal float[] Values;

        public ClFloat2()
        {
            Values = new float[2];
        }
    }
    /// <summary>
    /// Four floats, 16 bytes of element data.
    /// </summary>
    internal struct ClFloat4
    {
        internal float[] Values;

        public ClFloat4()
        {
            Values = new float[4];
        }
    }
    internal struct ClFloat8
    {
        internal float[] Values;

        public ClFloat8()
        {
            Values = new float[8];
        }
    }
    internal struct ClFloat16
    {
        internal float[] Values;

        public ClFloat16()
        {
            Values = new float[16];
        }
    }
    /// <summary>
    /// Double-precision elements.
    /// </summary>
    internal struct ClDouble2
    {
        internal double[] Values;

        public ClDouble2()
        {
            Values = new double[2];
        }
    }
    internal struct ClDouble4
    {
        internal double[] Values;

        public ClDouble4()
        {
            Values = new double[4];
        }
    }
    internal struct ClDouble8
    {
        internal double[] Values;

        public ClDouble8()
        {
            Values = new double[8];
        }
    }
    /// <summary>
    /// Sixteen doubles, 128 bytes of element data, the largest of these vector structs.
    /// </summary>
    internal struct ClDouble16
    {
        internal double[] Values;

        public ClDouble16()
        {
            Values = new double[16];
        }
    }

    // Represents an image object in OpenCL
    internal class OpenCLImage : LorlaRel.NDK.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Native image pointer returned by clCreateImage. doDestroy passes it to
        /// clReleaseMemObject, and OpenCLKernel.SetImageArgument reads it.
        /// </summary>
        internal IntPtr NativeHandle;

        /// <summary>
        /// Managed copy of the format structure made by PtrToStructure at construction; later
        /// changes to the unmanaged memory are not reflected here.
        /// </summary>
        private FqI imageFormat;

        /// <summary>
        /// Managed copy of the image description, made the same way.
        /// </summary>
        private Wqg imageDesc;

        /// <summary>
        /// Builds the native flag word, copies the format and description into managed fields, then
        /// creates the native image in the given context. All four pointers are handed to the
        /// native call as given.
        /// </summary>
        public OpenCLImage(IntPtr context, LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag flags, IntPtr
           format, IntPtr desc, IntPtr hostPtr) :
            base()
        {
            // Maps each DRAROVEL_OpenCLMemoryFlag to its native bit. These bits match the CL_MEM_*
            // constants above: ReadWrite to 1, WriteOnly to 2, ReadOnly to 4, UseHostPtr to 8,
            // AllocHostPtr to 0x10, CopyHostPtr to 0x20, HostWriteOnly to 0x80, HostReadOnly to
            // 0x100 and HostNoAccess to 0x200. Bit 6 is never set. For example, ReadOnly together
            // with CopyHostPtr gives 0x24.
            ulong clFlags = 0;

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadWrite) != 0)
                clFlags |= (ulong)(1 << 0);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.WriteOnly) != 0)
                clFlags |= (ulong)(1 << 1);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadOnly) != 0)
                clFlags |= (ulong)(1 << 2);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.UseHostPtr) != 0)
                clFlags |= (ulong)(1 << 3);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.AllocHostPtr) != 0)
                clFlags |= (ulong)(1 << 4);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.CopyHostPtr) != 0)
                clFlags |= (ulong)(1 << 5);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostWriteOnly) != 0)
                clFlags |= (ulong)(1 << 7);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostReadOnly) != 0)
                clFlags |= (ulong)(1 << 8);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostNoAccess) != 0)
                clFlags |= (ulong)(1 << 9);

            // The copies are taken before clCreateImage runs. If either read throws, no native
            // image exists yet and there is nothing to release.
            imageFormat = (FqI)System.Runtime.InteropServices.Marshal.
                   PtrToStructure(format, typeof(FqI));

            imageDesc = (Wqg)System.Runtime.InteropServices.Marshal.
                   PtrToStructure(desc, typeof(Wqg));

            // clCreateImage receives the original format and desc pointers, not the managed
            // copies. The constructor does not look at oclError, so a caller that needs to know
            // whether creation worked must read GisConcreteName.oclError straight after
            // construction.
            NativeHandle = GisConcreteName.clCreateImage(context, clFlags, format, desc, hostPtr,
                                           out GisConcreteName.oclError);

            return;
        }

        /// <summary>
        /// Releases the native memory object first, storing its status in oclError, then runs the
        /// base class teardown.
        /// </summary>
        protected internal override void doDestroy()
        {
            GisConcreteName.oclError = GisConcreteName.clReleaseMemObject(NativeHandle);
            base.doDestroy();
        }
    }

    // Represents an image object in OpenCL
    internal class OpenCLImage2D : LorlaRel.NDK.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Native image pointer returned by clCreateImage2D; doDestroy releases it.
        /// </summary>
        internal IntPtr NativeHandle;

        private FqI imageFormat;

        /// <summary>
        /// Width, height and row pitch are kept exactly as given, as unsigned native integers.
        /// </summary>
        private nuint imageWidth;

        private nuint imageHeight;

        private nuint imageRowPitch;

        /// <summary>
        /// Follows the same steps as OpenCLImage, but the size arrives as separate width, height
        /// and row pitch values rather than as a description structure.
        /// </summary>
        public OpenCLImage2D(IntPtr context, LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag flags, IntPtr
           format, UIntPtr width, UIntPtr height, UIntPtr rowPitch, IntPtr hostPtr) :
            base()
        {
            // The flag translation is identical to the one in OpenCLImage's constructor and gives
            // the same bit for each enum flag.
            ulong clFlags = 0;

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadWrite) != 0)
                clFlags |= (ulong)(1 << 0);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.WriteOnly) != 0)
                clFlags |= (ulong)(1 << 1);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadOnly) != 0)
                clFlags |= (ulong)(1 << 2);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.UseHostPtr) != 0)
                clFlags |= (ulong)(1 << 3);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.AllocHostPtr) != 0)
                clFlags |= (ulong)(1 << 4);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.CopyHostPtr) != 0)
                clFlags |= (ulong)(1 << 5);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostWriteOnly) != 0)
                clFlags |= (ulong)(1 << 7);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostReadOnly) != 0)
                clFlags |= (ulong)(1 << 8);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostNoAccess) != 0)
                clFlags |= (ulong)(1 << 9);

            // Only the format is copied from unmanaged memory; the dimensions are stored below as
            // plain values.
            imageFormat = (FqI)System.Runtime.InteropServices.Marshal.
                   PtrToStructure(format, typeof(FqI));

            imageWidth = width;
            imageHeight = height;
            imageRowPitch = rowPitch;

            // Each dimension is cast from nuint to nint for the native call. Unless the build uses
            // checked arithmetic, the cast wraps, so on a 64-bit process a width of 2^63 would
            // arrive as -2^63. A row pitch of 0 is passed through unchanged.
            NativeHandle = GisConcreteName.clCreateImage2D(context, clFlags, format, (nint)imageWidth, (
                           nint)imageHeight, (nint)imageRowPitch, hostPtr,
                           out GisConcreteName.oclError);

            return;
        }

        /// <summary>
        /// Same release order as OpenCLImage: the native object first, then the base class.
        /// </summary>
        protected internal override void doDestroy()
        {
            GisConcreteName.oclError = GisConcreteName.clReleaseMemObject(NativeHandle);
            base.doDestroy();
        }
    }

    // Represents an image object in OpenCL
    internal class OpenCLImage3D : LorlaRel.NDK.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Native image pointer returned by clCreateImage3D; doDestroy releases it.
        /// </summary>
        internal IntPtr NativeHandle;

        private FqI imageFormat;

        private nuint imageWidth;

        private nuint imageHeight;

        private nuint imageDepth;

        private nuint imageRowPitch;

        private nuint imageSlicePitch;

        /// <summary>
        /// Adds depth and slice pitch to the 2D case. The native call receives width, height,
        /// depth, row pitch and slice pitch in that order, each cast to nint as in OpenCLImage2D.
        /// </summary>
        public OpenCLImage3D(IntPtr context, LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag flags, IntPtr
           format, UIntPtr width, UIntPtr height, UIntPtr depth, UIntPtr rowPitch, UIntPtr slicePitch, IntPtr hostPtr) :
            base()
        {
            // Same flag translation as the other image constructors.
            ulong clFlags = 0;

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadWrite) != 0)
                clFlags |= (ulong)(1 << 0);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.WriteOnly) != 0)
                clFlags |= (ulong)(1 << 1);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadOnly) != 0)
                clFlags |= (ulong)(1 << 2);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.UseHostPtr) != 0)
                clFlags |= (ulong)(1 << 3);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.AllocHostPtr) != 0)
                clFlags |= (ulong)(1 << 4);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.CopyHostPtr) != 0)
                clFlags |= (ulong)(1 << 5);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostWriteOnly) != 0)
                clFlags |= (ulong)(1 << 7);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostReadOnly) != 0)
                clFlags |= (ulong)(1 << 8);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostNoAccess) != 0)
                clFlags |= (ulong)(1 << 9);

            imageFormat = (FqI)System.Runtime.InteropServices.Marshal.
                   PtrToStructure(format, typeof(FqI));

            // The five size values are stored before the native call, so they keep the requested
            // values even if creation fails.
            imageWidth = width;
            imageHeight = height;
            imageDepth = depth;
            imageRowPitch = rowPitch;
            imageSlicePitch = slicePitch;

            NativeHandle = GisConcreteName.clCreateImage3D(context, clFlags, format, (nint)imageWidth, (
                           nint)imageHeight, (nint)imageDepth, (nint)imageRowPitch, (nint)imageSlicePitch, hostPtr,
                           out GisConcreteName.oclError);

            return;
        }

        /// <summary>
        /// Releases the native memory object, then runs the base teardown.
        /// </summary>
        protected internal override void doDestroy()
        {
            GisConcreteName.oclError = GisConcreteName.clReleaseMemObject(NativeHandle);
            base.doDestroy();
        }
    }

    /// <summary>
    /// Wraps a native buffer of a requested byte size. It also carries two caller-supplied integers
    /// that are kept on the object and are not passed to the native call.
    /// </summary>
    internal class OpenCLBuffer : LorlaRel.NDK.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Native buffer pointer from clCreateBuffer. SetBufferArgument reads it, and doDestroy
        /// releases it.
        /// </summary>
        internal IntPtr NativeHandle;

        /// <summary>
        /// Size as requested by the caller. It is stored before the native call, so Size reports it
        /// even when clCreateBuffer fails.
        /// </summary>
        private UIntPtr bufferSize;

        /// <summary>
        /// tagA and tagB hold valueA and valueB unchanged; only GetTagA and GetTagB read them.
        /// </summary>
        private int tagA;

        private int tagB;

        public OpenCLBuffer(IntPtr context, LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag flags, nuint
           size, IntPtr hostPtr, int valueA, int valueB) :
            base()
        {
            // Same flag translation as the image constructors.
            ulong clFlags = 0;

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadWrite) != 0)
                clFlags |= (ulong)(1 << 0);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.WriteOnly) != 0)
                clFlags |= (ulong)(1 << 1);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadOnly) != 0)
                clFlags |= (ulong)(1 << 2);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.UseHostPtr) != 0)
                clFlags |= (ulong)(1 << 3);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.AllocHostPtr) != 0)
                clFlags |= (ulong)(1 << 4);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.CopyHostPtr) != 0)
                clFlags |= (ulong)(1 << 5);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostWriteOnly) != 0)
                clFlags |= (ulong)(1 << 7);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostReadOnly) != 0)
                clFlags |= (ulong)(1 << 8);

            if ((flags & LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.HostNoAccess) != 0)
                clFlags |= (ulong)(1 << 9);

            bufferSize = size;
            tagA = valueA;
            tagB = valueB;

            // size is cast to nint and wraps the same way as the image sizes. The status is left
            // in oclError for the caller to read.
            NativeHandle = GisConcreteName.clCreateBuffer(context, clFlags, (nint)size, hostPtr,
                                            out GisConcreteName.oclError);

            return;
        }

        /// <summary>
        /// Releases the native buffer, then runs the base teardown.
        /// </summary>
        protected internal override void doDestroy()
        {
            GisConcreteName.oclError = GisConcreteName.clReleaseMemObject(NativeHandle);
            base.doDestroy();
        }

        /// <summary>
        /// Returns the stored requested size, not a value queried from the native buffer.
        /// </summary>
        public UIntPtr Size
        {
            get
            {
                return bufferSize;
            }
        }

        /// <summary>
        /// SpecialName only sets a metadata flag; from C# these remain ordinary methods.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int GetTagA()
        {
            return tagA;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetTagB()
        {
            return tagB;
        }
    }

    /// <summary>
    /// Wraps a native kernel created by name from a program. It keeps per-argument flags sized to
    /// the kernel's argument count, plus arrays of global and local work sizes whose length serves
    /// as the dimension count.
    /// </summary>
    internal class OpenCLKernel : LorlaRel.NDK.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Native kernel pointer from clCreateKernel. Every native call in this class uses it, and
        /// doDestroy releases it.
        /// </summary>
        internal IntPtr NativeHandle;

        private string kernelName;

        /// <summary>
        /// Has length 1 after construction; readDimensionCount reports this array's length as the
        /// dimension count.
        /// </summary>
        public UIntPtr[] GlobalWorkSize;

        /// <summary>
        /// Stays null after construction; writeDimensionCount creates it or resizes it to the same
        /// length as GlobalWorkSize.
        /// </summary>
        public UIntPtr[] LocalWorkSize;

        /// <summary>
        /// One flag per kernel argument, all false after construction. Its length is whatever
        /// GetArgumentCount returned in the constructor, which is 0 if that query failed.
        /// </summary>
        public bool[] ArgumentAssigned;

        /// <summary>
        /// Queries the argument count through a 4-byte unmanaged block and frees the block before
        /// returning. The value read is converted to int only when the clGetKernelInfo call
        /// succeeds, otherwise 0 is returned; the call's result is stored in oclError.
        /// </summary>
        internal int readArgumentCount()
        {
            IntPtr hLProp;
            IntPtr len;
            uint retVal;
            int result = -1;

            // Four bytes, because the count comes back as a 32-bit unsigned integer and the size
            // passed to clGetKernelInfo is also 4.
            hLProp = System.Runtime.InteropServices.Marshal.AllocHGlobal(4);
            GisConcreteName.oclError = GisConcreteName.clGetKernelInfo(NativeHandle,
                                                                  (uint)OpenCLConstants.CL_KERNEL_NUM_ARGS, 4, hLProp, out len);
            // The block is read even when the query failed; in that case its contents are not
            // meaningful and the status test below drops the value.
            retVal = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(
                      hLProp);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(hLProp);
            // For example, a kernel with three arguments and a status of 0 gives 3, while any
            // non-zero status gives 0.
            result = GisConcreteName.oclError == OpenCLConstants.CL_SUCCESS ? (int)retVal : 0;

            return result;
        }

        /// <summary>
        /// Counts dimensions from GlobalWorkSize alone and does not consult LocalWorkSize. A null
        /// array gives 0, and right after the constructor the result is 1.
        /// </summary>
        internal int readDimensionCount()
        {
            int count;
            UIntPtr[] sizes = GlobalWorkSize;

            if (sizes != null)
            {
                count = sizes.Length;
            }
            else
            {
                count = 0;
            }

            int result = count;

            return result;
        }

        /// <summary>
        /// Accepts only 1, 2 or 3; any other value, including 0 and negatives, leaves both arrays
        /// unchanged and raises no error. Array.Resize keeps the existing leading entries, fills
        /// new ones with zero and creates the array if it was null. Example: going from 1 to 3
        /// turns GlobalWorkSize [g] into [g, 0, 0] and a null LocalWorkSize into [0, 0, 0]. Going
        /// back to 2 then drops the third entry of each.
        /// </summary>
        internal void writeDimensionCount(int dimensions)
        {
            if (dimensions > 0 && dimensions < 4)
            {
                System.Array.Resize(ref GlobalWorkSize, dimensions);
                System.Array.Resize(ref LocalWorkSize, dimensions);
            }

            return;
        }

        /// <summary>
        /// The native kernel is created first, then the host-side arrays are shaped around it.
        /// </summary>
        public OpenCLKernel(IntPtr program, string name) :
            base()
        {
            // The name is stored before the native call, so Name returns it even if clCreateKernel
            // fails.
            kernelName = name;

            // The status this call leaves in oclError is overwritten by the argument-count query
            // below. After the constructor returns, oclError reflects clGetKernelInfo, not
            // clCreateKernel.
            NativeHandle = GisConcreteName.clCreateKernel(program, name,
                                            out GisConcreteName.oclError);

            // GlobalWorkSize is null before this line, so Resize creates a one-element array
            // holding 0, which makes the default dimension count 1.
            System.Array.Resize(ref GlobalWorkSize, 1);

            // Reads the argument count from the native kernel, so the handle from clCreateKernel
            // must be in place first. If that read fails, readArgumentCount returns 0.
            int argCount = GetArgumentCount();

            // With argCount 0 this yields an empty array.
            System.Array.Resize(ref ArgumentAssigned, argCount);

            int i;
            // When argCount is 0, lastIndex is -1 and the loop body never runs.
            int lastIndex = argCount - 1;

            for (i = 0;
                     i <= lastIndex;
                     ++i)
            {
                ArgumentAssigned[i] = false;
            }

            return;
        }

        protected internal override void doDestroy()
        {
            // Releases the native kernel and stores the status, then runs the base teardown.
            GisConcreteName.oclError = GisConcreteName.clReleaseKernel(NativeHandle);
            base.doDestroy();
        }

        /// <summary>
        /// Passes index, size and pointer to clSetKernelArg unchanged; the native side reads size
        /// bytes starting at value. An out-of-range index or a wrong size is not checked here and
        /// shows up only through oclError.
        /// </summary>
        public void SetArgument(uint index, nuint size, IntPtr value)
        {
            GisConcreteName.oclError = GisConcreteName.clSetKernelArg(NativeHandle,
                                                                 index, (nint)size, value);
            return;
        }

        /// <summary>
        /// Sets a buffer as a kernel argument. The buffer's handle is copied into a fresh unmanaged
        /// block because clSetKernelArg takes a pointer to the argument value rather than the value
        /// itself.
        /// </summary>
        public void SetBufferArgument(uint index, OpenCLBuffer buffer)
        {
            OpenCLKernel kernel = this;

            Yga arg;
            // A null buffer throws here, before any unmanaged memory is allocated.
            arg.aTn = buffer.NativeHandle;
            // The block is sized by Marshal.SizeOf of the struct, but SetArgument is told
            // IntPtr.Size bytes. Only the first pointer-sized bytes of the block matter to the
            // native call.
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                        System.Runtime.InteropServices.Marshal.SizeOf(arg));

            // fDeleteOld is false because the block is freshly allocated and holds no earlier
            // structure to clean up.
            System.Runtime.InteropServices.Marshal.StructureToPtr(arg, ptr, false);

            kernel.SetArgument(index, (nuint)IntPtr.Size, ptr);

            // Freeing right after the call works because clSetKernelArg copies the argument data
            // before it returns.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);

            return;
        }

        /// <summary>
        /// The parameter type is OpenCLImage only. OpenCLImage2D and OpenCLImage3D are separate
        /// classes, not subclasses, so their handles cannot be passed through this method.
        /// </summary>
        public void SetImageArgument(uint index, OpenCLImage image)
        {
            OpenCLKernel kernel = this;

            // Like SetBufferArgument, the image handle is copied into unmanaged memory and the
            // address of that memory is passed. The size given is one pointer.
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);
            System.Runtime.InteropServices.Marshal.WriteIntPtr(ptr, image.NativeHandle);
            kernel.SetArgument(index, (nuint)IntPtr.Size, ptr);
            // Freed at once, as in SetBufferArgument, because the native call has already copied
            // the argument value.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);

            return;
        }

        /// <summary>
        /// Returns the name passed to the constructor, not a value read back from the native
        /// kernel.
        /// </summary>
        public string Name
        {
            get
            {
                return kernelName;
            }
        }

        /// <summary>
        /// Runs a fresh clGetKernelInfo query on each call with no caching, so each call also
        /// overwrites oclError.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int GetArgumentCount()
        {
            OpenCLKernel self = this;
            return self.readArgumentCount();
        }

        /// <summary>
        /// Returns the length of GlobalWorkSize, or 0 when it is null.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int GetDimensionCount()
        {
            OpenCLKernel self = this;
            return self.readDimensionCount();
        }

        /// <summary>
        /// Forwards to writeDimensionCount, so values outside 1 to 3 are ignored without any
        /// signal.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetDimensionCount(int dimensions)
        {
            OpenCLKernel self = this;
            self.writeDimensionCount(dimensions);
        }
    }


    /// <summary>
    /// Holds program data in plain fields that only the getters below read: a device count, device
    /// pointers, binary sizes, binaries and source text. It keeps no native handle of its own.
    /// </summary>
    internal class OpenCLProgram : LorlaRel.NDK.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// The count is stored apart from the devices array, and this class does not tie the two
        /// together.
        /// </summary>
        private uint deviceCount;

        private IntPtr[] devices;

        private UIntPtr[] binarySizes;

        /// <summary>
        /// A jagged array: each entry is its own byte array, and GetBinaries hands out the outer
        /// array itself.
        /// </summary>
        private byte[][] binaries;

        private string source;

        /// <summary>
        /// Only runs the base teardown; this class stores no native handle, so no native release
        /// happens here.
        /// </summary>
        protected internal override void doDestroy()
        {
            base.doDestroy();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public uint GetDeviceCount()
        {
            return deviceCount;
        }

        /// <summary>
        /// Returns the stored array reference, not a copy. Changes a caller makes to its elements
        /// are seen by this object and by every other caller.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public IntPtr[] GetDevices()
        {
            return devices;
        }

        /// <summary>
        /// Also returns the stored reference, so element changes are shared in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public UIntPtr[] GetBinarySizes()
        {
            return binarySizes;
        }

        /// <summary>
        /// Both the outer array and each inner byte array are shared with the caller.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public byte[][] GetBinaries()
        {
            return binaries;
        }

        /// <summary>
        /// Returns the stored source string; strings cannot be changed in place, so callers cannot
        /// alter it through this reference.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string GetSource()
        {
            return source;
        }
    }
}
