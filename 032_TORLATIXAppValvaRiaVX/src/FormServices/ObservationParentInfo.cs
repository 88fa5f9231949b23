/*
 * Carries an observation's resolved parent inspection: its identity and kind, direction, main
 * object, lateral status and the two end nodes by id and by key. Every value is set once in the
 * constructor and exposed read-only.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Immutable value object that holds resolved parent inspection data for an observation.
    /// </summary>
    internal sealed class ObservationParentInfo
    {
        public Guid InspectionId { get; }
        public bool IsNodeInspection { get; }
        /// <summary>
        /// Nullable, so an inspection without a direction can be represented.
        /// </summary>
        public int? InspectionDirection { get; }
        public Guid MainObjectId { get; }
        public bool IsLateral { get; }
        public Guid? FromNodeId { get; }
        public Guid? ToNodeId { get; }
        public string FromNodeKey { get; }
        public string ToNodeKey { get; }

        /// <summary>
        /// Copies its arguments unchanged; none is checked, so node ids and keys may each be null
        /// on their own.
        /// </summary>
        public ObservationParentInfo(
            Guid inspectionId,
            bool isNodeInspection,
            int? inspectionDirection,
            Guid mainObjectId,
            bool isLateral,
            Guid? fromNodeId,
            Guid? toNodeId,
            string fromNodeKey,
            string toNodeKey)
        {
            InspectionId = inspectionId;
            IsNodeInspection = isNodeInspection;
            InspectionDirection = inspectionDirection;
            MainObjectId = mainObjectId;
            IsLateral = isLateral;
            FromNodeId = fromNodeId;
            ToNodeId = toNodeId;
            FromNodeKey = fromNodeKey;
            ToNodeKey = toNodeKey;
        }
    }
}
