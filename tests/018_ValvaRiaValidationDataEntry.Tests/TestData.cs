/*
 * Minimal in-memory implementations of the observation, inspection and main sewer object
 * interfaces that the validation tests use as inputs. Each object gets a fresh primary key when it
 * is created. Properties a test does not set stay null, false or default.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace ValvaRia.Validation.DataEntry.Tests
{
    /// <summary>
    /// Only the code, distance and the two continuous defect codes are normally set, through Of.
    /// </summary>
    internal class Observation : IObservation
    {
        /// <summary>
        /// Fixed at construction, so two observations are never equal by key.
        /// </summary>
        public Guid OBS_PK { get; } = Guid.NewGuid();
        public string OBS_OpCode { get; set; }
        public string OBS_CD_Code1 { get; set; }
        public string OBS_CD_Code2 { get; set; }
        public DateTime? OBS_Deleted { get; set; }
        public DateTime? OBS_TimeStamp { get; set; }
        public long? OBS_CodeTypeFlags { get; set; }
        public bool V_IsDummyObservation { get; set; }
        public decimal? V_OBS_Distance { get; set; }
        public decimal? V_OBS_DistanceToGo { get; set; }
        public Guid OBS_Inspection_FK { get; set; }
        public Guid? OBS_Code_REF { get; set; }
        /// <summary>
        /// Reads V_OBS_Distance, so setting that one property sets both distances.
        /// </summary>
        public decimal? OBS_Distance => V_OBS_Distance;
        public int? OBS_ClockPos1 { get; set; }
        public int? OBS_ClockPos2 { get; set; }
        public string OBS_TimeCtr { get; set; }
        public int? OBS_SortOrder { get; set; }
        public bool V_OBS_Clip { get; set; }
        public bool V_OBS_CleverScan { get; set; }
        public ObjectType Type => ObjectType.Visit;
        public IObjectInspection ParentInspection { get; set; }
        public IEnumerable<IObservationMedia> AssociatedMedia { get; } = new List<IObservationMedia>();

        /// <summary>
        /// Example: Of("DAE", 5m, "S3", "1") gives a DAE observation at 5 with S3 as its first
        /// continuous defect code and 1 as its second.
        /// </summary>
        public static Observation Of(string code, decimal distance, string cdCode1 = null, string cdCode2 = null)
        {
            return new Observation { OBS_OpCode = code, V_OBS_Distance = distance, OBS_CD_Code1 = cdCode1, OBS_CD_Code2 = cdCode2 };
        }
    }

    /// <summary>
    /// The catalog key, state, processing state and purpose are the fields the validation tests
    /// vary.
    /// </summary>
    internal class Inspection : IObjectInspection
    {
        public Guid INS_PK { get; } = Guid.NewGuid();
        public Guid? INS_Catalog_REF { get; set; }
        public DateTime? INS_StartDate { get; set; }
        public DateTime? INS_StartTime { get; set; }
        public string INS_State { get; set; }
        public string INS_ProcessingState { get; set; }
        public string INS_Purpose { get; set; }
        public decimal? INS_InspectedLength { get; set; }
        public ObjectType Type => ObjectType.Section;
        public bool V_INS_Old { get; set; }
        /// <summary>
        /// Starts as an empty list; the tests pass recorded observations to the validators directly
        /// instead.
        /// </summary>
        public IEnumerable<IObservation> Observations { get; set; } = new List<IObservation>();
        public object ParentMainObject { get; set; }
    }

    /// <summary>
    /// A null OBJ_Usage is what the catalog check reports as a missing pipe usage.
    /// </summary>
    internal class Pipe : IMainSewerObject
    {
        public string OBJ_Usage { get; set; }
        public Guid OBJ_PK { get; } = Guid.NewGuid();
        public int? OBJ_ActivityType { get; set; }
    }
}
