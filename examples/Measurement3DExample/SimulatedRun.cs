using System;
using System.Threading;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.VideoInterfaces;

namespace Measurement3DExample
{
    /// <summary>
    /// A simulated run of the device through the pipe: the OSD distance counter the geo-sensor
    /// wrapper polls, and the simulated sensor that the 3D device stand-in reads. Once started it
    /// moves the counter one step every quarter second until the run's end distance.
    /// </summary>
    internal class SimulatedRun : IDevice
    {
        private const double Step = 1.0;
        private readonly object sync = new object();
        private Timer timer;
        private double distance;
        private double target;

        public SimulatedGeoSensor Sensor { get; } = new SimulatedGeoSensor();

        /// <summary>The counter has reached the end distance of the run.</summary>
        public bool Finished { get; private set; }

        public double Distance
        {
            get { lock (sync) return distance; }
        }

        /// <summary>The device points along heading and inclination and moves towards the end distance.</summary>
        public void Start(double heading, double inclination, double endDistance)
        {
            Sensor.Heading = heading;
            Sensor.Inclination = inclination;
            lock (sync)
            {
                target = endDistance;
                Finished = false;
            }
            timer?.Dispose();
            timer = new Timer(_ => Move(), null, 250, 250);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        private void Move()
        {
            lock (sync)
            {
                double left = target - distance;
                distance = Math.Abs(left) <= Step ? target : distance + Math.Sign(left) * Step;
                Finished = distance == target;
            }
            if (Finished)
            {
                Stop();
            }
        }

        public ReturnCodes PreInit() => ReturnCodes.OK;
        public ReturnCodes Init() => ReturnCodes.OK;
        public void Shutdown() => Stop();
        public ReturnCodes CheckFunction(Functions functionID) => ReturnCodes.OK;
        public ReturnCodes ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s) => ReturnCodes.OK;
        public ReturnCodes CheckValue(Values valueID) => valueID == Values.Values_DISTANCE ? ReturnCodes.OK : ReturnCodes.FunctionNotSupported;
        public ReturnCodes CheckValueSet(Values valueID) => CheckValue(valueID);

        public double GetValue(Values valueID, out bool isValid)
        {
            isValid = valueID == Values.Values_DISTANCE;
            return isValid ? Distance : DeviceConstants.ERR_RETVALUE;
        }

        public MeasuringUnits GetValueUnit(Values valueID) => default;

        public ReturnCodes SetValue(Values valueID, double value)
        {
            if (valueID != Values.Values_DISTANCE)
            {
                return ReturnCodes.FunctionNotSupported;
            }
            lock (sync)
            {
                distance = value;
            }
            return ReturnCodes.OK;
        }

        public ObjectTableEntry CheckObject(OSDObjects objectID) => new ObjectTableEntry(objectID);
        public void BackgroundTask(int tickCount) { }
    }
}
