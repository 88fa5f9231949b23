// Stand-in for gstreamer-sharp: the GStreamer 1.0 enum values the callers use, as the C headers define them.
using System;

namespace Gst;

public enum State { VoidPending = 0, Null = 1, Ready = 2, Paused = 3, Playing = 4 }

public enum StateChangeReturn { Failure = 0, Success = 1, Async = 2, NoPreroll = 3 }

[Flags]
public enum MapFlags { Read = 1, Write = 2 }

/// <summary>
/// Only these probe types exist here, unlike GStreamer's GstPadProbeType, which also has event,
/// query, push and pull flags.
/// </summary>
[Flags]
public enum PadProbeType { Invalid = 0, Idle = 1, Block = 2, Buffer = 16, BufferList = 32 }

public enum PadProbeReturn { Drop = 0, Ok = 1, Remove = 2, Pass = 3, Handled = 4 }

[Flags]
public enum MessageType : uint
{
    Unknown = 0, Eos = 1, Error = 2, Warning = 4, Info = 8, Tag = 16, Buffering = 32, StateChanged = 64,
    StateDirty = 128, StepDone = 256, ClockProvide = 512, ClockLost = 1024, NewClock = 2048,
    StructureChange = 4096, StreamStatus = 8192, Application = 16384, Element = 32768,
    SegmentStart = 65536, SegmentDone = 131072, DurationChanged = 262144, Latency = 524288,
    AsyncStart = 1048576, AsyncDone = 2097152, RequestState = 4194304, StepStart = 8388608,
    Qos = 16777216, Progress = 33554432, Toc = 67108864, ResetTime = 134217728,
    StreamStart = 268435456, NeedContext = 536870912, HaveContext = 1073741824,
}

public delegate PadProbeReturn PadProbeCallback(Pad pad, PadProbeInfo info);

public delegate bool BusFunc(Bus bus, Message message);
