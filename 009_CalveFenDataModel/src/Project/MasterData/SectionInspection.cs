/*
 * An Inspection whose GetLegacyEntity returns the SECINSP held in a plain auto-property, or null
 * if none was assigned.
 */
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCUSER;

namespace CalveFen.Data.Model.Project.MasterData
{
	public class SectionInspection : Inspection
	{
		public SECINSP LegacyEntity { get; set; }

		public override IWCv2DataEntity GetLegacyEntity()
		{
			return LegacyEntity;
		}
	}
}
