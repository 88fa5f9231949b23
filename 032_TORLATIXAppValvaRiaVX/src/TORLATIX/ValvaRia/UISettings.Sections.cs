namespace TORLATIX.ValvaRia
{
	public partial class UISettings
	{
		/// <summary>Physical nodes with imported geometry keep their shape and depth when sections are edited.</summary>
		public bool GeneralSettings_ProtectImportedNodeGeometry => Get(nameof(GeneralSettings_ProtectImportedNodeGeometry));

		/// <summary>Whether a section's depth change recalculated the invert levels last time, and whether not to ask again.</summary>
		public bool SectionRowModel_DepthChange_LastChoice
		{
			get => Get(nameof(SectionRowModel_DepthChange_LastChoice));
			set => Set(nameof(SectionRowModel_DepthChange_LastChoice), value);
		}

		public bool SectionRowModel_DepthChange_RememberChoice
		{
			get => Get(nameof(SectionRowModel_DepthChange_RememberChoice));
			set => Set(nameof(SectionRowModel_DepthChange_RememberChoice), value);
		}
	}
}
