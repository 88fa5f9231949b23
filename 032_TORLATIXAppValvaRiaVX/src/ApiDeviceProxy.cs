/*
 * Exposes a remote device service as a local IDevice. Each query method builds a request carrying
 * the stored device name and the numeric ID of the enum argument. It sends the request through the
 * service and blocks until the reply arrives. It then turns the reply back into the type IDevice
 * expects, casting integer codes to enums. The lifecycle and background methods do no work, so
 * only queries and commands reach the service.
 */
using System;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using ValvaRia.API.Shared;
using ValvaRia.VideoInterfaces;
using CalveFen.Api.FeatureInterfaces.Services;

namespace TORLATIX.App.ValvaRia.VX
{
    internal class ApiDeviceProxy : IDevice
    {
        private readonly IApiDeviceService _service;
        /// <summary>
        /// The name is copied into every request and identifies the target device to the service.
        /// </summary>
        private readonly string _deviceName;

        public ApiDeviceProxy(IApiDeviceService service, string deviceName)
        {
            // Both constructor checks make the fields non-null for every later call, so no method
            // re-checks them.
            _service = service ?? throw new ArgumentNullException(nameof(service));
            _deviceName = deviceName ?? throw new ArgumentNullException(nameof(deviceName));
        }

        /// <summary>
        /// PreInit, Init, Shutdown and BackgroundTask are not forwarded to the service; the two
        /// init methods report NoError whatever the device's state.
        /// </summary>
        public ReturnCodes PreInit() => ReturnCodes.NoError;

        public ReturnCodes Init() => ReturnCodes.NoError;

        public void Shutdown() { }

        public ReturnCodes CheckFunction(Functions functionID)
        {
            // GetAwaiter().GetResult() blocks the calling thread until the service answers, and a
            // faulted task rethrows its original exception rather than an AggregateException.
            var response = _service.CheckFunctionAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceCheckFunctionRequest
            {
                DeviceName = _deviceName,
                FunctionId = (int)functionID
            }).GetAwaiter().GetResult();
            // The integer is cast without a range check, so a code with no named ReturnCodes
            // member comes back as that raw number.
            return (ReturnCodes) response.ReturnCode;
        }

        public ReturnCodes ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s)
        {
            // The three integers and the string go to the service unchanged, with no validation
            // here.
            var response = _service.ExecuteFunctionAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceExecuteFunctionRequest
            {
                DeviceName = _deviceName,
                FunctionId = (int)functionID,
                I1 = i1,
                I2 = i2,
                I3 = i3,
                S = s
            }).GetAwaiter().GetResult();
            return (ReturnCodes) response.ReturnCode;
        }

        public ReturnCodes CheckValue(Values valueID)
        {
            var response = _service.CheckValueAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceCheckValueRequest
            {
                DeviceName = _deviceName,
                ValueId = (int)valueID
            }).GetAwaiter().GetResult();
            return (ReturnCodes) response.ReturnCode;
        }

        public ReturnCodes CheckValueSet(Values valueID)
        {
            var response = _service.CheckValueSetAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceCheckValueSetRequest
            {
                DeviceName = _deviceName,
                ValueId = (int)valueID
            }).GetAwaiter().GetResult();
            return (ReturnCodes) response.ReturnCode;
        }

        public double GetValue(Values valueID, out bool isValid)
        {
            var response = _service.GetValueAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceGetValueRequest
            {
                DeviceName = _deviceName,
                ValueId = (int)valueID
            }).GetAwaiter().GetResult();
            // Value is returned even when IsValid is false, so callers must check the out flag
            // before using the number.
            isValid = response.IsValid;
            return response.Value;
        }

        public MeasuringUnits GetValueUnit(Values valueID)
        {
            var response = _service.GetValueUnitAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceGetValueUnitRequest
            {
                DeviceName = _deviceName,
                ValueId = (int)valueID
            }).GetAwaiter().GetResult();
            // Like the return codes, the unit ID is cast directly and is not checked against the
            // named MeasuringUnits members.
            return (MeasuringUnits) response.UnitId;
        }

        public ReturnCodes SetValue(Values valueID, double value)
        {
            var response = _service.SetValueAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceSetValueRequest
            {
                DeviceName = _deviceName,
                ValueId = (int)valueID,
                Value = value
            }).GetAwaiter().GetResult();
            return (ReturnCodes) response.ReturnCode;
        }

        public ObjectTableEntry CheckObject(OSDObjects objectID)
        {
            var response = _service.CheckObjectAsync(new CalveFen.Api.FeatureInterfaces.Device.DeviceCheckObjectRequest
            {
                DeviceName = _deviceName,
                ObjectId = (int)objectID
            }).GetAwaiter().GetResult();
            
            var info = response.ObjectInfo;
            // The entry is always created for the requested ID, so a reply without ObjectInfo
            // still yields an entry holding the ID and constructor defaults.
            var entry = new ObjectTableEntry(objectID);
            if(info != null)
            {
                entry.Name = info.Name;
                entry.Supported = info.Supported;
                entry.CanToggle = info.CanToggle;
                entry.CanOnOff = info.CanOnOff;
                entry.CanPosition = info.CanPosition;
                entry.CanFormat = info.CanFormat;
                entry.CanToggleContent = info.CanToggleContent;
                entry.InitIsActive = info.InitIsActive;
                entry.InitXPos = info.InitXPos;
                entry.InitYPos = info.InitYPos;
            }
            return entry;
        }

        public void BackgroundTask(int tickCount) { }
    }
}
