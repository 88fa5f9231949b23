namespace TORLATIX.ValvaRia
{
	public partial class UISettings
	{
		/// <summary>Ask before starting, stopping or resuming a recording (the video pane's prompts).</summary>
		public bool LiveVideo_ShowVideoPrompts => Get(nameof(LiveVideo_ShowVideoPrompts));

		/// <summary>The recording device the live video uses; empty: the first one offered.</summary>
		public string LiveVideo_UseDevice => TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingString(nameof(LiveVideo_UseDevice), string.Empty);
	}
}
