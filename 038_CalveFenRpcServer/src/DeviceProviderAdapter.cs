/*
 * Gives the API layer access to named IDevice instances through IApiDeviceProvider. It turns the
 * API's integer ids into the device library's Functions, Values and OSDObjects enums, and turns
 * the enum results back into integers. Devices are added with RegisterDevice and kept in one
 * dictionary. Every operation first resolves the name through GetDevice, so an unknown name raises
 * KeyNotFoundException before any device is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveFen.Api.Services;
using ValvaRia.VideoInterfaces;

namespace CalveFen.Rpc.Server
{
    public class DeviceProviderAdapter : IApiDeviceProvider
    {
        /// <summary>
        /// Names compare ordinally and ignore letter case, so "CustomMQTT" and "custommqtt" reach
        /// the same device.
        /// </summary>
        private readonly Dictionary<string, IDevice> _devices = new Dictionary<string, IDevice>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Registering a name that already exists, in any letter case, replaces the earlier device
        /// instead of throwing.
        /// </summary>
        public void RegisterDevice(string name, IDevice device)
        {
            _devices[name] = device;
        }

        /// <summary>
        /// Null and empty names are rejected before the lookup, because a Dictionary lookup throws
        /// ArgumentNullException on a null key; both cases raise KeyNotFoundException, as unknown
        /// names do.
        /// </summary>
        private IDevice GetDevice(string deviceName)
        {
            if (string.IsNullOrEmpty(deviceName) || !_devices.TryGetValue(deviceName, out var dev))
            {
                throw new KeyNotFoundException($"Device '{deviceName}' not found.");
            }
            return dev;
        }

        /// <summary>
        /// Every registered device is reported with a connected flag of true, and the device itself
        /// is not asked.
        /// </summary>
        public List<(string DeviceName, bool DeviceIsConnected)> GetDeviceInfos()
        {
            return _devices.Select(kvp => (kvp.Key, true)).ToList();
        }

        public int CheckFunction(string deviceName, int functionId)
        {
            var dev = GetDevice(deviceName);
            // The integer id is cast straight to the enum, so a number outside the defined members
            // goes to the device unchanged.
            return (int)dev.CheckFunction((ValvaRia.VideoInterfaces.Functions)functionId);
        }

        public int ExecuteFunction(string deviceName, int functionId, int i1, int i2, int i3, string s)
        {
            var dev = GetDevice(deviceName);
            return (int)dev.ExecuteFunction((ValvaRia.VideoInterfaces.Functions)functionId, i1, i2, i3, s);
        }

        public int CheckValue(string deviceName, int valueId)
        {
            var dev = GetDevice(deviceName);
            return (int)dev.CheckValue((ValvaRia.VideoInterfaces.Values)valueId);
        }

        public int CheckValueSet(string deviceName, int valueId)
        {
            var dev = GetDevice(deviceName);
            return (int)dev.CheckValueSet((ValvaRia.VideoInterfaces.Values)valueId);
        }

        public (double value, bool isSuccess) GetValue(string deviceName, int valueId)
        {
            var dev = GetDevice(deviceName);
            // The second element of the returned tuple is the flag the device gives back through
            // its out parameter.
            double value = dev.GetValue((ValvaRia.VideoInterfaces.Values)valueId, out bool hasChanged);
            return (value, hasChanged);
        }

        public int GetValueUnit(string deviceName, int valueId)
        {
            var dev = GetDevice(deviceName);
            return (int)dev.GetValueUnit((ValvaRia.VideoInterfaces.Values)valueId);
        }

        public int SetValue(string deviceName, int valueId, double value)
        {
            var dev = GetDevice(deviceName);
            return (int)dev.SetValue((ValvaRia.VideoInterfaces.Values)valueId, value);
        }

        public DeviceObjectResult CheckObject(string deviceName, int objectId)
        {
            var dev = GetDevice(deviceName);
            var res = dev.CheckObject((ValvaRia.VideoInterfaces.OSDObjects)objectId);
            // Copies each field of the device's object description into the API's
            // DeviceObjectResult, converting the object id back to int.
            return new DeviceObjectResult
            {
                ObjectId = (int)res.ObjectID,
                Name = res.Name,
                Supported = res.Supported,
                CanToggle = res.CanToggle,
                CanOnOff = res.CanOnOff,
                CanPosition = res.CanPosition,
                CanFormat = res.CanFormat,
                CanToggleContent = res.CanToggleContent,
                InitIsActive = res.InitIsActive,
                InitXPos = res.InitXPos,
                InitYPos = res.InitYPos
            };
        }
    }
}
