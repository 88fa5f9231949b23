/*
 * A PipelineAsset with a stored Type string and a SECTION legacy entity, which GetLegacyEntity
 * returns as the interface, or null until assigned.
 */
using System;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCUSER;

namespace CalveFen.Data.Model.Project.MasterData
{
	public class Section : PipelineAsset
	{
		public string Type
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// This is a plain auto-property, so unlike Type it does not pass through SetPropertyValue.
		/// </summary>
		public SECTION LegacyEntity { get; set; }

		public override IWCv2DataEntity GetLegacyEntity()
		{
			return LegacyEntity;
		}
	}
}
