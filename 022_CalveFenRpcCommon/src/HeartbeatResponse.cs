/*
 * Protobuf contract for the heartbeat reply, holding one server tick count at field 1.
 */
using ProtoBuf;

namespace CalveFen.Rpc.Common
{
    [ProtoContract]
    public sealed class HeartbeatResponse
    {
        [ProtoMember(1)]
        public long ServerUtcTicks { get; set; }
    }
}
