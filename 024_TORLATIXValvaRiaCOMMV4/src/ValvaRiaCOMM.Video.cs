using System.Drawing;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.ValvaRiaCOMM_V4
{
    /// <summary>
    /// What ValvaRiaCOMM.QueryFeature is asked about a feature function (its second argument).
    /// </summary>
    public enum Features
    {
        featSupported = 0,
    }

    /// <summary>
    /// What the video pane, the OSD panel and the measurement modules ask of the device front:
    /// overlay objects moved with the mouse, feature queries, panel functions and the measurements
    /// the device reports back.
    /// </summary>
    public partial class ValvaRiaCOMM
    {
        /// <summary>
        /// Functions of the device's OSD panel that the program itself carries out (the panel calls the
        /// program back with them): Diameter starts a two-point laser measurement, Diameter2 hands a
        /// finished one over.
        /// </summary>
        public enum PanelFunctions
        {
            none = 0,
            Diameter,
            Diameter2,
        }

        /// <summary>
        /// The kind of measurement the device finished; the meaning of the four values depends on it.
        /// </summary>
        public enum MeasurementCompleted
        {
            none = 0,
            Distance,
            Diameter,
            Area,
        }

        public delegate void MeasurementResultEventHandler(MeasurementCompleted type, double value1, double value2, double value3, double value4,
            string picName, object reserved);

        /// <summary>
        /// A measurement the device finished; picName is the picture it took of it (or empty).
        /// </summary>
        public event MeasurementResultEventHandler MeasurementResult;

        /// <summary>
        /// The panel that answers the device's panel functions in the program (see PanelFunctions).
        /// </summary>
        public delegate ReturnCodes PanelFunctionCallback(PanelFunctions type, object o1, object o2);

        /// <summary>
        /// The program's handler of the panel functions; ExecutePanelFunction answers
        /// FunctionNotSupported while none is set.
        /// </summary>
        public PanelFunctionCallback OSDPanelCallsApp { get; set; }

        /// <summary>
        /// The video recorder whose grabber this front belongs to (null: none).
        /// </summary>
        public IclsVCR vcr { get; set; }

        /// <summary>
        /// Called by the device layer when it finished a measurement.
        /// </summary>
        public void ReportMeasurement(MeasurementCompleted type, double value1, double value2, double value3, double value4, string picName)
        {
            MeasurementResult?.Invoke(type, value1, value2, value3, value4, picName, null);
        }

        /// <summary>
        /// Hands a panel function to the program's panel handler (o1/o2 depend on the function).
        /// </summary>
        public ReturnCodes ExecutePanelFunction(PanelFunctions type, object o1, object o2)
        {
            return OSDPanelCallsApp?.Invoke(type, o1, o2) ?? ReturnCodes.FunctionNotSupported;
        }

        /// <summary>
        /// Whether the device has the feature function (1) or not (0); without a device 0.
        /// </summary>
        public int QueryFeature(Functions functionID, int i1)
        {
            return _device?.CheckFunction(functionID) == ReturnCodes.NoError ? 1 : 0;
        }

        /// <summary>
        /// Runs a function on an overlay object of the device: with a number (o1: float, o2 unused)
        /// the object's value changes by it; with the size of the video window (o1: Size) and a
        /// point in it (o2: Point) the object moves there, sent as per mille of the width and height.
        /// </summary>
        public ReturnCodes GraObjExecuteFunction(Functions functionID, OSDObjects objectID, object o1, object o2)
        {
            if (o1 is Size size && o2 is Point point)
            {
                if (size.Width <= 0 || size.Height <= 0)
                    return ReturnCodes.ObjectReferenceNotSet;
                return ExecuteFunction(functionID, (int)objectID, point.X * 1000 / size.Width, point.Y * 1000 / size.Height, null);
            }

            if (o1 is float value)
                return ExecuteFunction(functionID, (int)objectID, (int)Math.Round(value), 0, null);

            return ReturnCodes.ObjectReferenceNotSet;
        }
    }
}
