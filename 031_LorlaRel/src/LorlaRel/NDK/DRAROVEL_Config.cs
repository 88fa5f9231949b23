using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Configuration in ini form: sections of name=value lines, kept in memory and written to
	///   Path (when one is given) by Save.
	/// </summary>
	public partial class DRAROVEL_Config : DRAROVEL_ConfigAbstract
	{
		/// <summary>
		///   Section holding the settings of a layer in a layer's own configuration.
		/// </summary>
		public const string LAYER_SECTION = "LorlaRel Layer";

		internal TMemIniFile FIni;
		internal string FSection = LAYER_SECTION;
		internal DRAROVEL_Layer FLayer;

		public DRAROVEL_Config( string _path )
		{
			Path = _path ?? "";
			FIni = new TMemIniFile( Path );
		}

		/// <summary>
		///   Layer whose settings are read and written; selects the layer section.
		/// </summary>
		public void SetLayer( DRAROVEL_Layer _layer )
		{
			FLayer = _layer;
			FSection = LAYER_SECTION;
		}

		/// <summary>
		///   Replaces the whole configuration by ini lines.
		/// </summary>
		public void SetStrings( TStrings _str )
		{
			FIni.SetStrings( _str );
		}

		/// <summary>
		///   Appends the whole configuration as ini lines, each section starting with its header.
		/// </summary>
		public void GetStrings( TStrings _str )
		{
			FIni.GetStrings( _str );
		}

		public override DRAROVEL_ConfigFormat ConfigFormat
		{
			get { return DRAROVEL_ConfigFormat.Ini; }
		}

		public override string Section
		{
			get { return FSection; }
			set { FSection = value; }
		}

		public override string ReadString( string _name, string _default )
		{
			return FIni.ReadString( FSection, _name, _default );
		}

		public override void WriteString( string _name, string _value )
		{
			FIni.WriteString( FSection, _name, _value );
		}

		public override void WriteString( string _name, string _value, string _default )
		{
			if ( _value == _default )
				FIni.DeleteKey( FSection, _name );
			else
				FIni.WriteString( FSection, _name, _value );
		}

		/// <summary>
		///   Writes the configuration to its file; one without a path stays in memory.
		/// </summary>
		public void Save()
		{
			FIni.UpdateFile();
		}

		protected internal override void doDestroy()
		{
			object o = FIni;
			LorlaRel.RTL.__Global.FreeObject( ref o );
			FIni = null;
			base.doDestroy();
		}
	}

	/// <summary>
	///   Creates the configuration for a layer or a project file.
	/// </summary>
	public static class DRAROVEL_ConfigFactory
	{
		/// <summary>
		///   Configuration read from _path (in memory only when the path is empty) with the
		///   section of _layer selected.
		/// </summary>
		public static DRAROVEL_Config CreateConfig( DRAROVEL_Layer _layer, string _path )
		{
			DRAROVEL_Config cfg = new DRAROVEL_Config( _path );
			cfg.SetLayer( _layer );
			return cfg;
		}
	}
}
