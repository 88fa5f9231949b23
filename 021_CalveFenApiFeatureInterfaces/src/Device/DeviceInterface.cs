/*
 * Defines request and response contracts for named devices: listing devices, reading a value's
 * unit, getting, setting and checking values, executing and checking functions, and querying an
 * object. Every request starts with an ApiRequest at tag 1, and every response starts with an
 * ApiResponse at tag 1. All requests except the list request then address a device by DeviceName
 * plus a numeric ValueId, FunctionId or ObjectId. Results come back as plain numbers or flags: a
 * unit id, a double with a validity flag, an int ReturnCode, or a DeviceObjectInfo. No contract
 * carries a device handle, so each call names its device again.
 */
using System.Collections.Generic;

using System.ServiceModel;

using CalveFen.Api.FeatureInterfaces.Device.Model;



namespace CalveFen.Api.FeatureInterfaces.Device
{
    #region Device

    #region GetList

    [ApiDataContract]
    public sealed class DeviceGetListRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();
    }

    [ApiDataContract]
    public sealed class DeviceGetListResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();

        [ApiDataMember(2)]
        public List<DeviceItem> Devices { get; set; } = new List<DeviceItem>();
    }
    #endregion
    #endregion



    #region DeviceValue

    #region GetValueUnit

    [ApiDataContract]
    public sealed class DeviceGetValueUnitRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int ValueId { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceGetValueUnitResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();


        [ApiDataMember(2)]
        public int UnitId { get; set; }
    }
    #endregion



    #region GetValue

    [ApiDataContract]
    public sealed class DeviceGetValueRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int ValueId { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceGetValueResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();


        [ApiDataMember(2)]
        public double Value { get; set; }



        /// <summary>
        /// Defaults to false, so a reply that never sets it reads as invalid. Value defaults to
        /// 0.0, which cannot be told apart from a real zero without this flag.
        /// </summary>
        [ApiDataMember(3)]
        public bool IsValid { get; set; }
    }
    #endregion



    #region SetValue

    [ApiDataContract]
    public sealed class DeviceSetValueRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int ValueId { get; set; }



        /// <summary>
        /// The new value travels as a double, the same type DeviceGetValueResponse returns.
        /// </summary>
        [ApiDataMember(4)]
        public double Value { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceSetValueResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();


        [ApiDataMember(2)]
        public int ReturnCode { get; set; }
    }
    #endregion



    #region CheckValue

    [ApiDataContract]
    public sealed class DeviceCheckValueRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int ValueId { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceCheckValueResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();


        [ApiDataMember(2)]
        public int ReturnCode { get; set; }
    }
    #endregion



    #region CheckValueSet

    [ApiDataContract]
    public sealed class DeviceCheckValueSetRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int ValueId { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceCheckValueSetResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();


        [ApiDataMember(2)]
        public int ReturnCode { get; set; }
    }
    #endregion
    #endregion



    #region DeviceFunction

    #region ExecuteFunction

    [ApiDataContract]
    public sealed class DeviceExecuteFunctionRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int FunctionId { get; set; }



        /// <summary>
        /// I1, I2 and I3 are ints that default to 0, and S is a string that defaults to null, so
        /// any the caller skips still go out as 0 and null.
        /// </summary>
        [ApiDataMember(4)]
        public int I1 { get; set; }
        [ApiDataMember(5)]
        public int I2 { get; set; }
        [ApiDataMember(6)]
        public int I3 { get; set; }
        [ApiDataMember(7)]
        public string S { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceExecuteFunctionResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();


        [ApiDataMember(2)]
        public int ReturnCode { get; set; }
    }
    #endregion



    #region CheckFunction

    [ApiDataContract]
    public sealed class DeviceCheckFunctionRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int FunctionId { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceCheckFunctionResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();


        [ApiDataMember(2)]
        public int ReturnCode { get; set; }
    }
    #endregion



    #region CheckObject

    [ApiDataContract]
    public sealed class DeviceCheckObjectRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();


        [ApiDataMember(2)]
        public string DeviceName { get; set; }



        [ApiDataMember(3)]
        public int ObjectId { get; set; }
    }

    [ApiDataContract]
    public sealed class DeviceCheckObjectResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();



        /// <summary>
        /// Unlike the list members in this file, this has no initializer, so it is null until the
        /// responder assigns it.
        /// </summary>
        [ApiDataMember(2)]
        public DeviceObjectInfo ObjectInfo { get; set; }
    }
    #endregion
    #endregion

}
