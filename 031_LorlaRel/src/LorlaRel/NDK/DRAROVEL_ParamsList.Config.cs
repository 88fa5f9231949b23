namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ParamsList
	{
		/// <summary>
		///   Reads the default section from the configuration's current section.
		/// </summary>
		public void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			if ( FItems.Count > 0 )
				FItems[0].LoadFromConfig( _cfg ) ;
		}

		/// <summary>
		///   Writes the default section into the configuration's current section; with
		///   _changedOnly only when it was changed (its serial is not 0). _default is taken as
		///   the group layer passes it and changes nothing here.
		/// </summary>
		public void SaveToConfig( DRAROVEL_ConfigAbstract _cfg, bool _changedOnly, bool _default )
		{
			if ( FItems.Count == 0 ) return ;
			if ( _changedOnly && FItems[0].FSerial == 0 ) return ;
			FItems[0].SaveToConfig( _cfg ) ;
		}
	}
}
