/*
 * Wraps an IVxMessageHandler. Each command method writes a debug line with its arguments and then
 * forwards to the wrapped handler, while the nine events attach their subscribers straight to it.
 * Because add and remove both go to the wrapped instance, a handler added through the decorator
 * can be removed through either object, and only the wrapped handler raises the events. No method
 * returns a value, so every line is written before the forwarded call.
 */
using System;
using TORLATIX.Core.Logs;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    /// <summary>
    /// Logs every call the wizard makes to the program, then hands it on. Subscriptions go
    /// straight to the real handler.
    /// </summary>
    public class MessageHandlerLoggingDecorator : IVxMessageHandler
    {
        /// <summary>
        /// Shared by all instances, under the Measurement3D component.
        /// </summary>
        private static readonly Logger _logger = Logger.Get<MessageHandlerLoggingDecorator>(VXComponent.Measurement3D);
        private readonly IVxMessageHandler inner;

        public MessageHandlerLoggingDecorator(IVxMessageHandler inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Subscriptions pass straight through; the decorator keeps no handler list of its own.
        /// </summary>
        public event SectionChangedEventHandler SectionChanged { add => inner.SectionChanged += value; remove => inner.SectionChanged -= value; }
        public event InspectionChangedEventHandler InspectionChanged { add => inner.InspectionChanged += value; remove => inner.InspectionChanged -= value; }
        public event MeasurementStoppedEventHandler MeasurementStopped { add => inner.MeasurementStopped += value; remove => inner.MeasurementStopped -= value; }
        public event CalibrationEndEventHandler CalibrationEnd { add => inner.CalibrationEnd += value; remove => inner.CalibrationEnd -= value; }
        public event DistanceChangedEventHandler DistanceChanged { add => inner.DistanceChanged += value; remove => inner.DistanceChanged -= value; }
        public event ObservationChangedEventHandler ObservationChanged { add => inner.ObservationChanged += value; remove => inner.ObservationChanged -= value; }
        public event NodeChangedEventHandler NodeChanged { add => inner.NodeChanged += value; remove => inner.NodeChanged -= value; }
        /// <summary>
        /// MeasurementAdded and MeasurementDeleted share one delegate type but remain separate
        /// events on the wrapped handler.
        /// </summary>
        public event MeasurementChangedEventHandler MeasurementAdded { add => inner.MeasurementAdded += value; remove => inner.MeasurementAdded -= value; }
        public event MeasurementChangedEventHandler MeasurementDeleted { add => inner.MeasurementDeleted += value; remove => inner.MeasurementDeleted -= value; }

        /// <summary>
        /// A null args, which is the default, prints as empty; otherwise the line shows whatever
        /// args' ToString returns. When the caller omits args, the wrapped handler receives this
        /// method's null.
        /// </summary>
        public void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs args = null)
        {
            _logger.Debug($"SelectMeasurementAsSectionShape({measurementPk}, {args})");
            inner.SelectMeasurementAsSectionShape(measurementPk, args);
        }

        public void CancelCalibration()
        {
            _logger.Debug("CancelCalibration()");
            inner.CancelCalibration();
        }

        public void StartCalibration()
        {
            _logger.Debug("StartCalibration()");
            inner.StartCalibration();
        }

        /// <summary>
        /// When the caller leaves out position, this method's null default is what gets forwarded;
        /// any default on the wrapped handler is not used.
        /// </summary>
        public void SelectDirection(double angle, Guid nodePk, string position = null)
        {
            _logger.Debug($"SelectDirection({angle}, {nodePk}, {position})");
            inner.SelectDirection(angle, nodePk, position);
        }

        public void StopSelectingDirection()
        {
            _logger.Debug("StopSelectingDirection()");
            inner.StopSelectingDirection();
        }

        public void PromptUserToDrawNodeInMap(Guid endNode)
        {
            _logger.Debug($"PromptUserToDrawNodeInMap({endNode})");
            inner.PromptUserToDrawNodeInMap(endNode);
        }

        public void PromptUserToShiftNodeInMap(Guid endNode)
        {
            _logger.Debug($"PromptUserToShiftNodeInMap({endNode})");
            inner.PromptUserToShiftNodeInMap(endNode);
        }

        /// <summary>
        /// Start3DMeasurement and Stop3DMeasurement take no arguments, so their lines only mark
        /// when they were requested.
        /// </summary>
        public void Start3DMeasurement()
        {
            _logger.Debug("Start3DMeasurement()");
            inner.Start3DMeasurement();
        }

        public void Stop3DMeasurement()
        {
            _logger.Debug("Stop3DMeasurement()");
            inner.Stop3DMeasurement();
        }
    }
}
