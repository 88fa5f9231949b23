/*
 * A PipelineMeasurement whose GetLegacyEntity returns its SECMES auto-property, which is null
 * until set and is not kept in the base property store.
 */
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCUSER;

namespace CalveFen.Data.Model.Project.MasterData
{
	public class SectionMeasurement : PipelineMeasurement
	{
		public SECMES LegacyEntity { get; set; }

		public override IWCv2DataEntity GetLegacyEntity()
		{
			return LegacyEntity;
		}
	}
}
