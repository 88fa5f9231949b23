namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ParamsMarker : System.IDisposable
	{
		/// <summary>Colour as params text ("ARGB:FFRRGGBB", "RENDERER" for the render's colour, or a colour text).</summary>
		public string ColorAsText
		{
			get { return FColor.ARGB == DRAROVEL_Color.RenderColor.ARGB ? "RENDERER" : DRAROVEL_ParamsRender.colorText( FColor ) ; }
			set { Color = value == "RENDERER" ? DRAROVEL_Color.RenderColor : DRAROVEL_ParamsRender.parseColor( value, FColor ) ; }
		}

		/// <summary>Holds nothing to release; lets callers scope a parser instance with using.</summary>
		public void Dispose() { }
	}
}
