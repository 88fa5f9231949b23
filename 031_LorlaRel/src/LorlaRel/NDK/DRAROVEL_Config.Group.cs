namespace LorlaRel.NDK
{
	public partial class DRAROVEL_Config
	{
		/// <summary>Prefix of the sections that hold a group layer's settings.</summary>
		public const string GROUP_SECTION = "LorlaRel Group" ;

		internal string FGroupSection = GROUP_SECTION ;

		/// <summary>
		///   Group layer whose settings are read and written; selects its first section.
		/// </summary>
		public void SetGroup( DRAROVEL_Layer _layer )
		{
			FLayer = _layer ;
			FGroupSection = GROUP_SECTION + " " + _layer.Name ;
			FSection = FGroupSection ;
		}

		/// <summary>
		///   Selects section _index of the current group (0 is the group's own section).
		/// </summary>
		public void SetGroupSection( int _index )
		{
			FSection = _index == 0 ? FGroupSection : FGroupSection + "." + _index ;
		}

		/// <summary>
		///   Removes all sections of the current group, so that it is written anew.
		/// </summary>
		public void ClearGroups()
		{
			var names = new LorlaRel.RTL.TStringList() ;
			FIni.ReadSections( names ) ;
			for ( int i = 0; i < names.Count; i++ )
			{
				string s = names[ i ] ;
				if ( s == FGroupSection || s.StartsWith( FGroupSection + "." ) )
					FIni.EraseSection( s ) ;
			}
		}
	}
}
