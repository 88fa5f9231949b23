namespace LorlaRel.NDK.PVL
{
	using LorlaRel.RTL;

	/// <summary>
	/// Platform version of ComboBoxHelperGetBitmapEventArgs.
	/// </summary> 
    public class DRAROVEL_PvlComboBoxHelperGetBitmapEventArgs
    {
        /// <summary>
        /// Filled by the constructor and read-only afterwards; the arguments carry no setters.
        /// </summary>
        internal string valueText;
        internal DRAROVEL_Color foreColor;
        internal DRAROVEL_Font font;
        internal int width;
        internal int height;

        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_value">
		/// symbol name to be displayed
		/// </param>
		/// <param name="_forecolor">
		/// foreground color
		/// </param>
		/// <param name="_font">
		/// font name
		/// </param>
		/// <param name="_width">
		/// bitmap width
		/// </param>
		/// <param name="_height">
		/// bitmap height
		/// </param>
        public DRAROVEL_PvlComboBoxHelperGetBitmapEventArgs(
            string _value,
            DRAROVEL_Color _forecolor,
            DRAROVEL_Font _font,
            int _width,
            int _height
        )
        {
            valueText = _value    ;
            foreColor = _forecolor;
            font      = _font     ;
            width     = _width    ;
            height    = _height   ;
        }
        /// <summary>
		/// Requested symbol name.
		/// </summary>
        public string Value
        {
            get { return valueText ; }
        }

        /// <summary>
		/// Requested font.
		/// </summary>
        public DRAROVEL_Font Font
        {
            get { return font ; }
        }

        /// <summary>
		/// Requested forecolor.
		/// </summary>
        public DRAROVEL_Color ForeColor
        {
            get { return foreColor ; }
        }

        /// <summary>
		/// Requested bitmap width.
		/// </summary>
        public int Width
        {
            get { return width ; }
        }

        /// <summary>
		/// Requested bitmap height.
		/// </summary>
        public int Height
        {
            get { return height ; }
        }
	}
}
