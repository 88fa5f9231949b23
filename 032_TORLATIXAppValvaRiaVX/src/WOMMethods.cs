using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// Work order planning methods: the single methods of a rehabilitation catalog turned into job
	/// positions (JOBPOS) of a job variant, one by one or by massplanning over observations.
	/// </summary>
	public static class WOMMethods
	{
		/// <summary>Where a planned position applies.</summary>
		public enum WOMMethodType
		{
			/// <summary>At a distance (and over a length) of an object.</summary>
			SectionPosition,
			/// <summary>For a whole object.</summary>
			SectionGeneral,
			/// <summary>For the job, tied to no object.</summary>
			JobGeneral
		}

		/// <summary>The long-running actions that report progress.</summary>
		public enum WOMActionTypes
		{
			Massplanning
		}

		/// <summary>Progress of an action in percent (0 to 100); finished once at the end.</summary>
		public delegate void WOMActionProgress(WOMActionTypes womActionType, int percent, bool finished);

		/// <summary>A single method of the catalog (a row of its SINGLEMETHOD table).</summary>
		public class SingleMethodDTO
		{
			public Guid SM_PK { get; set; }
			public string SM_Key { get; set; }
			public string SM_Position { get; set; }
			public string SM_Text2 { get; set; }
			public string SM_Unit { get; set; }
			/// <summary>PL: over a part length, WL: over the whole length of the object; else a piece method.</summary>
			public string SM_LengthType { get; set; }
			public decimal? SM_Quantity1 { get; set; }
			public decimal? SM_Price1 { get; set; }
			public decimal? SM_DefaultLength { get; set; }
			/// <summary>The work procedure and work group, as Guid text once the catalog's keys are resolved.</summary>
			public string SM_WorkProc { get; set; }
			public string SM_WorkGroup { get; set; }
		}

		/// <summary>An observation a position is planned for.</summary>
		public class JobPosObservationData
		{
			public Guid ObservationId { get; set; }
			public Guid InspectionId { get; set; }
			public Guid ObjectId { get; set; }
			public string ObjectType { get; set; }
			public string OpCode { get; set; }
			public decimal? Distance { get; set; }
			public decimal? Length { get; set; }
			/// <summary>The length of the section (the depth of the node) the observation is on.</summary>
			public decimal? ObjectLength { get; set; }
		}

		public static SingleMethodDTO ToSingleMethod(DataRow row)
		{
			return new SingleMethodDTO
			{
				SM_PK = row.Field<Guid>("SM_PK"),
				SM_Key = Value<string>(row, "SM_Key"),
				SM_Position = Value<string>(row, "SM_Position"),
				SM_Text2 = Value<string>(row, "SM_Text2"),
				SM_Unit = Value<string>(row, "SM_Unit"),
				SM_LengthType = Value<string>(row, "SM_LengthType"),
				SM_Quantity1 = Value<decimal?>(row, "SM_Quantity1"),
				SM_Price1 = Value<decimal?>(row, "SM_Price1"),
				SM_DefaultLength = Value<decimal?>(row, "SM_DefaultLength"),
				SM_WorkProc = Value<string>(row, "SM_WorkProc"),
				SM_WorkGroup = Value<string>(row, "SM_WorkGroup"),
			};
		}

		private static T Value<T>(DataRow row, string column) =>
			row.Table.Columns.Contains(column) ? row.Field<T>(column) : default;

		public static JobPosObservationData ToJobPosObservationData(SECOBS obs) => new JobPosObservationData
		{
			ObservationId = obs.OBS_PK,
			InspectionId = obs.OBS_Inspection_FK,
			ObjectId = obs.SECINSP?.INS_Section_FK ?? Guid.Empty,
			ObjectType = obs.SECINSP?.SECTION?.OBJ_Type,
			OpCode = obs.OBS_OpCode,
			Distance = obs.OBS_Distance,
			Length = obs.OBS_ContDefectLength,
			ObjectLength = obs.SECINSP?.SECTION?.OBJ_Length,
		};

		public static JobPosObservationData ToJobPosObservationData(NODOBS obs) => new JobPosObservationData
		{
			ObservationId = obs.OBS_PK,
			InspectionId = obs.OBS_Inspection_FK,
			ObjectId = obs.NODINSP?.INS_Node_FK ?? Guid.Empty,
			ObjectType = obs.NODINSP?.NODE?.OBJ_Type,
			OpCode = obs.OBS_OpCode,
			Distance = obs.OBS_Depth,
			Length = obs.OBS_ContDefectLength,
			ObjectLength = obs.NODINSP?.NODE?.OBJ_DepthToInvert,
		};

		/// <summary>
		/// A new method position (type T09, level 3) of the job variant from the single method; it is
		/// not added to the context. A distance below zero and a length of zero or less count as
		/// not given: a position at a place gets the method's default length then. General
		/// positions (of an object or the job) get no distance or length.
		/// </summary>
		public static JOBPOS CreateJobPos(JOB job, Guid jobVariantPK, SingleMethodDTO method, decimal distance, decimal length, WOMMethodType type, bool isFromMassplanning)
		{
			JOBPOS pos = WCProject.CurrentProject.ObjectCreator.New<JOBPOS>(true);
			pos.POS_Job_FK = job.JOB_PK;
			pos.POS_JobVariant_FK = jobVariantPK;
			pos.POS_Type = "T09";
			pos.POS_Level = 3;
			pos.POS_SingleMethod_REF = method.SM_PK;
			pos.POS_ItemNo = method.SM_Position;
			pos.POS_Text1 = method.SM_Key;
			pos.POS_Text2 = method.SM_Text2;
			pos.POS_Unit = method.SM_Unit;
			pos.POS_Price1 = method.SM_Price1;
			pos.POS_WorkProc_REF = Guid.TryParse(method.SM_WorkProc, out Guid workProc) ? workProc : (Guid?)null;
			pos.POS_WorkGroup_REF = Guid.TryParse(method.SM_WorkGroup, out Guid workGroup) ? workGroup : (Guid?)null;

			if (type == WOMMethodType.SectionPosition)
			{
				pos.POS_Distance = distance >= 0 ? distance : (decimal?)null;
				pos.POS_Length = length > 0 ? length : method.SM_DefaultLength > 0 ? method.SM_DefaultLength : null;
			}
			else if (method.SM_LengthType == "WL" && length > 0)
			{
				pos.POS_Length = length;
			}

			// A length method is charged by its length, a piece method by the catalog's quantity.
			bool byLength = method.SM_LengthType == "PL" || method.SM_LengthType == "WL";
			pos.POS_Quantity1 = byLength && pos.POS_Length.HasValue ? pos.POS_Length : method.SM_Quantity1;
			pos.POS_Total1 = pos.POS_Quantity1 * pos.POS_Price1;
			pos.POS_TimeStamp = DateTime.Now;
			return pos;
		}

		/// <summary>
		/// Plans every method of each entry for each of its observations: a position at the
		/// observation's distance over its defect length, tied to its inspection, object and
		/// observation. A WL method is planned once per inspection over the object's length, a PL
		/// method without a defect length over the object's length too. Positions continue the job
		/// positions' sort order; all are saved at once. Progress goes to progress, if given.
		/// </summary>
		public static List<JOBPOS> DoMassplanning(WCUSEREntities entities, JOB job, Guid jobVariantPK, Dictionary<List<SingleMethodDTO>, List<JobPosObservationData>> methodObservations, WOMActionProgress progress)
		{
			var created = new List<JOBPOS>();
			int sortOrder = (entities.JOBPOS.Where(p => p.POS_Deleted == null).Max(p => p.POS_SortOrder) ?? 0) + 1;
			int total = methodObservations.Sum(e => e.Key.Count * e.Value.Count);
			int done = 0;
			var wholeLengthPlanned = new HashSet<Tuple<Guid, Guid>>();

			foreach (var entry in methodObservations)
			{
				foreach (JobPosObservationData obs in entry.Value)
				{
					foreach (SingleMethodDTO method in entry.Key)
					{
						done++;
						if (method.SM_LengthType == "WL" && !wholeLengthPlanned.Add(Tuple.Create(obs.InspectionId, method.SM_PK)))
							continue;

						bool wholeLength = method.SM_LengthType == "WL";
						decimal length = wholeLength ? -1 : obs.Length ?? -1;
						if (length <= 0 && (wholeLength || method.SM_LengthType == "PL") && obs.ObjectLength.HasValue)
							length = obs.ObjectLength.Value;
						JOBPOS pos = CreateJobPos(job, jobVariantPK, method, obs.Distance ?? -1, length, wholeLength ? WOMMethodType.SectionGeneral : WOMMethodType.SectionPosition, true);
						pos.POS_Inspection_REF = obs.InspectionId;
						pos.POS_Object_REF = obs.ObjectId;
						pos.POS_ObjectType = obs.ObjectType;
						pos.POS_ObjectLength = obs.ObjectLength;
						pos.POS_Defect_REF = obs.ObservationId;
						pos.POS_DefectCode = obs.OpCode;
						pos.POS_SortOrder = sortOrder++;
						entities.JOBPOS.AddObject(pos);
						created.Add(pos);
						progress?.Invoke(WOMActionTypes.Massplanning, done * 100 / total, false);
					}
				}
			}

			entities.SaveChanges(false);
			progress?.Invoke(WOMActionTypes.Massplanning, 100, true);
			return created;
		}
	}
}
