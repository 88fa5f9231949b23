/*
 * Service contract with one asynchronous operation that takes a HeartbeatRequest and returns a
 * HeartbeatResponse.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace CalveFen.Rpc.Common
{
    [ServiceContract]
    public interface IHeartbeatService
    {
        [OperationContract]
        Task<HeartbeatResponse> HeartbeatAsync(HeartbeatRequest request);
    }
}
