using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC
{
	/// <summary>The default flags (P_IsDefault) of a project's meta participants.</summary>
	public class ParticipantDefault
	{
		private readonly MetaDatabase _localMeta;

		public ParticipantDefault(MetaDatabase localMeta)
		{
			_localMeta = localMeta;
		}

		/// <summary>Clears the default flag of every participant and saves.</summary>
		public void ClearDefaultForAllParticipants()
		{
			_localMeta.ExecuteAction(context =>
			{
				foreach (PARTICIPANT participant in context.PARTICIPANT.Where(p => p.P_IsDefault == true))
				{
					participant.P_IsDefault = false;
				}
			});
			_localMeta.Commit();
		}

		/// <summary>See <see cref="RestoreAssignedParticipant(MetaDatabase, WCUSEREntities)"/>.</summary>
		public void RestoreAssignedParticipant(MetaDatabase globalMeta, UserDatabase localUser)
		{
			localUser.ExecuteAction(context => RestoreAssignedParticipant(globalMeta, context));
		}

		/// <summary>
		/// Participants assigned to a job of the project (JOBPX) that are defaults in the global meta
		/// database become defaults again in the project's meta database, which is saved.
		/// </summary>
		public void RestoreAssignedParticipant(MetaDatabase globalMeta, WCUSEREntities userContext)
		{
			var assigned = userContext.JOBPX.Where(j => j.JPX_Participant_REF != null).Select(j => j.JPX_Participant_REF.Value).ToList();
			var globalDefaults = globalMeta.ExecuteFunc(context => context.PARTICIPANT.Where(p => p.P_IsDefault == true).Select(p => p.P_PK).ToList());
			_localMeta.ExecuteAction(context =>
			{
				foreach (PARTICIPANT participant in context.PARTICIPANT.Where(p => assigned.Contains(p.P_PK) && globalDefaults.Contains(p.P_PK)))
				{
					participant.P_IsDefault = true;
				}
			});
			_localMeta.Commit();
		}
	}
}
