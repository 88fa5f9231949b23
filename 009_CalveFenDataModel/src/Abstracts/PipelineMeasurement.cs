using System;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class PipelineMeasurement : KeyedDataModel
    {
        /// <summary>
        /// A non-nullable Guid, so an unset asset reads as Guid.Empty, while the nullable
        /// InspectionId reads as null.
        /// </summary>
        public Guid AssetId
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public Guid? InspectionId
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Gets or sets the type code of the measurement, as a legacy type code.
        /// </summary>
        public string TypeCode
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        
        public string File
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public PipelineMeasurementType Type
        {
            get => GetPropertyValue<PipelineMeasurementType>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// A non-nullable DateTime, so an unset date reads as DateTime.MinValue, and setting
        /// MinValue removes the key.
        /// </summary>
        public DateTime Date
        {
            get => GetPropertyValue<DateTime>();
            set => SetPropertyValue(value);
        }

        public Guid? StartNodeId
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The status values are distinct bits. For example, Executed | Reprocessed stores 10, and
        /// Reprocessed | LengthIgnored stores 24.
        /// </summary>
        public PipelineMeasurementStatusType MeasurementStatus
        {
            get => GetPropertyValue<PipelineMeasurementStatusType>();
            set => SetPropertyValue(value);
        }
    }
    
    /// <summary>
    /// Explicit numbers keep stored values stable. Unknown is 0, so setting Unknown removes the
    /// key.
    /// </summary>
    public enum PipelineMeasurementType
    {
        Unknown = 0,
        Inclination = 1,
        SpiralloToF = 2,
        Spirallo = 3
    }

    /// <summary>
    /// Specifies the execution status of a measurement process within the pipeline lifecycle.
    /// </summary>
    public enum PipelineMeasurementStatusType
    {
        /// <summary>
        /// No status has been assigned to the measurement.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// The measurement process has been initialized/configured but not yet executed. 
        /// Parameters have been set and the measurement is ready to start.
        /// </summary>
        Initialized = 1 << 0, // 1
        
        /// <summary>
        /// The measurement process has been successfully executed and completed. 
        /// Results are available for analysis.
        /// </summary>
        Executed = 1 << 1, // 2
        
        /// <summary>
        /// The measurement process was cancelled before completion, either by user 
        /// intervention or by the system due to external conditions.
        /// </summary>
        Cancelled = 1 << 2, // 4
        
        /// <summary>
        /// The measurement results have been processed again, typically with new 
        /// parameters or corrected input data.
        /// </summary>
        Reprocessed = 1 << 3, // 8
        
        /// <summary>
        /// Indicates that a length adjustment was ignored (e.g., for ToF measurements) because 
        /// of the detected filled-up ratio in the pipeline.
        /// </summary>
        LengthIgnored = 1 << 4, // 16
    }
}
