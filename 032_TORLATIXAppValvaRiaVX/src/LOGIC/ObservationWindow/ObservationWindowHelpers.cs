/*
 * Keeps an inspection's started, completed or abandoned state in step with the flags of a visit
 * observation, and fills in carried-over water levels on an inspection's live observations. The
 * context overload looks up the inspection row and passes it to the entity overload. That overload
 * changes the inspection through StartNew, FinishNew or AbandonedNew and returns which of them
 * ran.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF; using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
	public static class ObservationWindowHelpers
	{
		public enum UpdateInspectionResult
		{
			NoOperation,
			AbandonNew,
			FinishNew,
			StartNew
		}

		/// <summary>
		/// Observations that are not visits, or whose inspection key matches no row, return
		/// NoOperation and change nothing.
		/// </summary>
		public static UpdateInspectionResult UpdateInspectionStatusIfModified(IObservation obs, CodeTypeFlag prevObsTypeFlags, WCUSEREntities context)
		{
			if (obs.Type != ObjectType.Visit)
				return UpdateInspectionResult.NoOperation;

			var insp = context.SECINSP.FirstOrDefault(i => i.INS_PK == obs.OBS_Inspection_FK);
			if (insp == null)
				return UpdateInspectionResult.NoOperation;

			return UpdateInspectionStatusIfModified(insp, obs, prevObsTypeFlags);
		}

		public static UpdateInspectionResult UpdateInspectionStatusIfModified(SECINSP secInsp, IObservation obs, CodeTypeFlag prevObsTypeFlags)
		{
			// Missing flags count as no flags, and only observations not marked deleted are
			// counted.
			bool flagAbandoned = ((CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.Abandoned);
			bool flagStarting = ((CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.Starting);
			bool flagCompleted = ((CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.Completed);
			int secObsCount = secInsp.Observations.Count(t => t.OBS_Deleted == null);

			// Abandoned wins over completed and starting.
			if (flagAbandoned)
			{
				if (secInsp.V_INS_Abandoned)
					return UpdateInspectionResult.NoOperation;

				secInsp.AbandonedNew();
				return UpdateInspectionResult.AbandonNew;
			}

			// Because && binds tighter than ||, a completed flag finishes the inspection unless it
			// also carries Starting on the only live observation. So Starting|Completed with one
			// observation falls through, and with two observations it finishes.
			if (flagCompleted && !flagStarting || flagCompleted && secObsCount > 1)
			{
				if (secInsp.V_INS_Completed)
					return UpdateInspectionResult.NoOperation;

				secInsp.FinishNew();
				return UpdateInspectionResult.FinishNew;
			}

			// With no earlier flags, the inspection starts if this observation is starting or is
			// the only live one.
			if (prevObsTypeFlags == CodeTypeFlag.NoFlags)
			{
				if (secInsp.V_INS_Started)
					return UpdateInspectionResult.NoOperation;

				if (flagStarting && !flagCompleted || flagStarting && secObsCount <= 1)
				{
					secInsp.StartNew();
					return UpdateInspectionResult.StartNew;
				}

				if (secObsCount <= 1)
				{
					secInsp.StartNew();
					return UpdateInspectionResult.StartNew;
				}

				return UpdateInspectionResult.NoOperation;
			}

			// Reaching here means the current flags did not end the inspection, so an earlier
			// ending flag that has gone reopens it.
			if (prevObsTypeFlags.HasFlag(CodeTypeFlag.Abandoned))
			{
				secInsp.StartNew();
				return UpdateInspectionResult.StartNew;
			}

			if (prevObsTypeFlags.HasFlag(CodeTypeFlag.Completed))
			{
				secInsp.StartNew();
				return UpdateInspectionResult.StartNew;
			}

			return UpdateInspectionResult.NoOperation;
		}

		public static bool IsEndingObservation(IObservation obs) => IsCompletedObservation(obs) || IsAbandonedObservation(obs);
		/// <summary>
		/// These read OBS_CodeTypeFlags.Value directly, so the flags must be set.
		/// </summary>
		public static bool IsCompletedObservation(IObservation obs) => (obs.OBS_CodeTypeFlags.Value & (long)CodeTypeFlag.Completed) == (long)CodeTypeFlag.Completed;
		public static bool IsAbandonedObservation(IObservation obs) => (obs.OBS_CodeTypeFlags.Value & (long)CodeTypeFlag.Abandoned) == (long)CodeTypeFlag.Abandoned;

		public static void UpdateWaterLevels(WCUSEREntities dbContext, IObjectInspection inspection)
		{
			var activeObservations = dbContext.SECOBS.Where(obs => obs.OBS_Inspection_FK == inspection.INS_PK && obs.OBS_Deleted == null)
				.OrderBy(obs => obs.OBS_Distance).ThenBy(obs => obs.OBS_SortOrder);
			// Each observation is attached so that the water-level changes below are saved.
			activeObservations.ForEach(obs => dbContext.AttachIfDetached(obs));

			decimal waterLevel = default(decimal);

			// Runs in distance order; each "SI" or "VN" observation sets the level carried onto every
			// later observation until the next marker. A marker with no level keeps the previous
			// value, and observations before any marker get zero.
			activeObservations.ForEach(obs =>
			{
				if (obs.OBS_OpCode.EqualsCaseLess("SI") || obs.OBS_OpCode.EqualsCaseLess("VN"))
				{
					waterLevel = obs.OBS_WaterLevel.HasValue ? obs.OBS_WaterLevel.Value : waterLevel;
					return;
				}
				obs.OBS_WaterLevel = waterLevel;
			});

			// Saves once, after every level has been assigned.
			dbContext.SaveChanges(false);
		}
	}

}
