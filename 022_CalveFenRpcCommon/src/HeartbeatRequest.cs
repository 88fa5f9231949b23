/*
 * Protobuf contract for a heartbeat request: a client id that defaults to empty, a tick count and
 * a debugger flag, at fields 1 to 3.
 */
using ProtoBuf;

namespace CalveFen.Rpc.Common
{
    [ProtoContract]
    public sealed class HeartbeatRequest
    {
        [ProtoMember(1)]
        public string ClientId { get; set; } = string.Empty;

        [ProtoMember(2)]
        public long ClientUtcTicks { get; set; }

        [ProtoMember(3)]
        public bool IsDebuggerAttached { get; set; }
    }
}
