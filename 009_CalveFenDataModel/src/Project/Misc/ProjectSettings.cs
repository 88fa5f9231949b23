/*
 * A Settings type whose GetLegacyEntity returns the PROJECT held in LegacyEntity, or null when
 * that was never assigned.
 */
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCUSER;

namespace CalveFen.Data.Model.Project.Misc
{
	public class ProjectSettings : Settings
	{
		public PROJECT LegacyEntity { get; set; }

		public override IWCv2DataEntity GetLegacyEntity()
		{
			return LegacyEntity;
		}
	}
}
