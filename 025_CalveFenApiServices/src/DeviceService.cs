/*
 * Exposes device operations to the API by forwarding each request to an IApiDeviceProvider and
 * wrapping the provider's result in a response that echoes the caller's request ID. Every method
 * throws on a null request or a request with no ApiCall. Apart from the device list, each call
 * runs the provider inside a try block, so a provider exception comes back as a response with
 * IsSuccess false and the exception message instead of being thrown. All work is synchronous, and
 * the returned tasks are already complete.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Device;
using CalveFen.Api.FeatureInterfaces.Device.Model;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.Services;

/// <summary>
/// Carries the same object fields that CheckObjectAsync copies from the provider's result into
/// DeviceObjectInfo.
/// </summary>
public sealed class DeviceObjectResult
{
    public int ObjectId { get; set; }
    public string Name { get; set; }
    public bool Supported { get; set; }
    public bool CanToggle { get; set; }
    public bool CanOnOff { get; set; }
    public bool CanPosition { get; set; }
    public bool CanFormat { get; set; }
    public bool CanToggleContent { get; set; }
    public bool InitIsActive { get; set; }
    public int InitXPos { get; set; }
    public int InitYPos { get; set; }
}
public class DeviceService : IApiDeviceService
{
    private readonly ILogger _logger;
    /// <summary>
    /// Source of all device data and actions; every method of this class calls through it.
    /// </summary>
    private readonly IApiDeviceProvider _deviceProvider;

    public DeviceService(ILogger<DeviceService> logger, IApiDeviceProvider deviceProvider)
    {
        // Null dependencies fail at construction rather than on the first request.
        ArgumentNullException.ThrowIfNull(logger);
        ArgumentNullException.ThrowIfNull(deviceProvider);
        _logger = logger;
        _deviceProvider = deviceProvider;
    }

    /// <summary>
    /// Returns one DeviceItem per provider entry, keeping only the name and connection state. This
    /// method has no try block, so a provider exception reaches the caller instead of being
    /// returned as a failure response. Because the method is not async, that exception is thrown on
    /// the call itself rather than stored in the task.
    /// </summary>
    public Task<DeviceGetListResponse> GetDeviceListAsync(DeviceGetListRequest request)
    {
        // The null-conditional operator makes this check cover both a null request and a null
        // ApiCall. Either case throws synchronously, before anything is logged.
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        _logger.LogDebug("Received {Method} request ID: {Id}", nameof(GetDeviceListAsync), request.ApiCall.Id);
        var list = _deviceProvider.GetDeviceInfos();
        return Task.FromResult(new DeviceGetListResponse
        {
            ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
            Devices = list.Select(d => new DeviceItem { Name = d.DeviceName, IsConnected = d.DeviceIsConnected }).ToList()
        });
    }

    /// <summary>
    /// Like the other single-value operations below, this passes the device name and ID through
    /// unchanged and returns the provider's return code with IsSuccess true.
    /// </summary>
    public Task<DeviceCheckFunctionResponse> CheckFunctionAsync(DeviceCheckFunctionRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        _logger.LogDebug("Received {Method} request ID: {Id}, Device: {Device}", nameof(CheckFunctionAsync),
            request.ApiCall.Id, request.DeviceName);
        try
        {
            var rc = _deviceProvider.CheckFunction(request.DeviceName, request.FunctionId);
            return Task.FromResult(new DeviceCheckFunctionResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                ReturnCode = rc
            });
        }
        catch (Exception ex)
        {
            // Any exception becomes a failure response carrying the message and request ID.
            // ReturnCode is not set and keeps its default, so callers must check IsSuccess before
            // reading it.
            return Task.FromResult(new DeviceCheckFunctionResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }

    /// <summary>
    /// Forwards I1, I2, I3 and S to the provider in that order without checking them.
    /// </summary>
    public Task<DeviceExecuteFunctionResponse> ExecuteFunctionAsync(DeviceExecuteFunctionRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        _logger.LogDebug("Received {Method} request ID: {Id}, Device: {Device}", nameof(ExecuteFunctionAsync),
            request.ApiCall.Id, request.DeviceName);
        try
        {
            var rc = _deviceProvider.ExecuteFunction(
                request.DeviceName, request.FunctionId, request.I1, request.I2, request.I3, request.S);
            return Task.FromResult(new DeviceExecuteFunctionResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                ReturnCode = rc
            });
        }
        catch (Exception ex)
        {
            return Task.FromResult(new DeviceExecuteFunctionResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }

    /// <summary>
    /// This method, CheckValueSetAsync, GetValueAsync, GetValueUnitAsync and CheckObjectAsync write
    /// no debug log entry on receipt, unlike GetDeviceListAsync, CheckFunctionAsync,
    /// ExecuteFunctionAsync and SetValueAsync.
    /// </summary>
    public Task<DeviceCheckValueResponse> CheckValueAsync(DeviceCheckValueRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        try
        {
            var rc = _deviceProvider.CheckValue(request.DeviceName, request.ValueId);
            return Task.FromResult(new DeviceCheckValueResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                ReturnCode = rc
            });
        }
        catch (Exception ex)
        {
            return Task.FromResult(new DeviceCheckValueResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }

    public Task<DeviceCheckValueSetResponse> CheckValueSetAsync(DeviceCheckValueSetRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        try
        {
            var rc = _deviceProvider.CheckValueSet(request.DeviceName, request.ValueId);
            return Task.FromResult(new DeviceCheckValueSetResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                ReturnCode = rc
            });
        }
        catch (Exception ex)
        {
            return Task.FromResult(new DeviceCheckValueSetResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }

    public Task<DeviceGetValueResponse> GetValueAsync(DeviceGetValueRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        try
        {
            // The provider returns a value and a validity flag as a tuple, and both are copied
            // into the response as they are. IsSuccess is set to true regardless of the flag, so a
            // successful call can still report an invalid value.
            var (value, valid) = _deviceProvider.GetValue(request.DeviceName, request.ValueId);
            return Task.FromResult(new DeviceGetValueResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                Value = value,
                IsValid = valid
            });
        }
        catch (Exception ex)
        {
            // On failure neither Value nor IsValid is assigned, so both keep their defaults.
            return Task.FromResult(new DeviceGetValueResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }

    public Task<DeviceGetValueUnitResponse> GetValueUnitAsync(DeviceGetValueUnitRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        try
        {
            var unitId = _deviceProvider.GetValueUnit(request.DeviceName, request.ValueId);
            return Task.FromResult(new DeviceGetValueUnitResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                UnitId = unitId
            });
        }
        catch (Exception ex)
        {
            return Task.FromResult(new DeviceGetValueUnitResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }

    /// <summary>
    /// Passes the value to the provider unchanged, and the provider's return code is returned as
    /// is.
    /// </summary>
    public Task<DeviceSetValueResponse> SetValueAsync(DeviceSetValueRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        _logger.LogDebug("Received {Method} request ID: {Id}, Device: {Device}", nameof(SetValueAsync),
            request.ApiCall.Id, request.DeviceName);
        try
        {
            var rc = _deviceProvider.SetValue(request.DeviceName, request.ValueId, request.Value);
            return Task.FromResult(new DeviceSetValueResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                ReturnCode = rc
            });
        }
        catch (Exception ex)
        {
            return Task.FromResult(new DeviceSetValueResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }

    public Task<DeviceCheckObjectResponse> CheckObjectAsync(DeviceCheckObjectRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));
        try
        {
            // Each property of the provider's object result is copied one to one into a new
            // DeviceObjectInfo, and nothing is renamed or converted.
            var r = _deviceProvider.CheckObject(request.DeviceName, request.ObjectId);
            return Task.FromResult(new DeviceCheckObjectResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true, RequestId = request.ApiCall.Id },
                ObjectInfo = new DeviceObjectInfo
                {
                    ObjectId = r.ObjectId,
                    Name = r.Name,
                    Supported = r.Supported,
                    CanToggle = r.CanToggle,
                    CanOnOff = r.CanOnOff,
                    CanPosition = r.CanPosition,
                    CanFormat = r.CanFormat,
                    CanToggleContent = r.CanToggleContent,
                    InitIsActive = r.InitIsActive,
                    InitXPos = r.InitXPos,
                    InitYPos = r.InitYPos
                }
            });
        }
        catch (Exception ex)
        {
            // ObjectInfo stays unset on failure.
            return Task.FromResult(new DeviceCheckObjectResponse
            {
                ApiCall = new ApiResponse { IsSuccess = false, Message = ex.Message, RequestId = request.ApiCall.Id }
            });
        }
    }
}
