namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ParamsMarker
	{
		/// <summary>Size as params text ("SIZE:8 pt"); see __Global.ParamSize.</summary>
		public string SizeAsText
		{
			get { return __Global.ConstructParamSize( FSize ) ; }
			set { Size = __Global.ParamSize( value, FSize ) ; }
		}

		/// <summary>Outline width as params text ("SIZE:1.5 pt").</summary>
		public string OutlineWidthAsText
		{
			get { return __Global.ConstructParamSize( FOutlineWidth ) ; }
			set { OutlineWidth = __Global.ParamSize( value, FOutlineWidth ) ; }
		}
	}
}
