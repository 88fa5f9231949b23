using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>A participant (client, contractor, engineer…) of the meta database.</summary>
	public class Participant : BaseObjects<Participant, PARTICIPANT>
	{
		public Participant(PARTICIPANT entity)
			: base(entity)
		{
		}
	}
}
