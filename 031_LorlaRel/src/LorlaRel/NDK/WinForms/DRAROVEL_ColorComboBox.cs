/*
 * Shows a drop-down list of colours and hands item storage, value conversion and owner drawing to
 * a DRAROVEL_ComboBoxHelper, which calls back into three handlers attached in the constructor.
 * Fill loads a fixed palette of opaque ARGB entries plus renderer, custom and field entries, each
 * tagged with a class character ('c', 'f', 'r' or 'C'). The render handler switches on that
 * character to draw a swatch with hex text or a plain caption. The value handler and the custom
 * handler both turn a typed parameter text into a prepared item, the latter after asking
 * subscribers of the public CustomEvent for that text. AsArgb and AsHex convert between hex text
 * and colour channels.
 */
namespace LorlaRel.NDK.WinForms
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    using System.ComponentModel ;
    using System.Drawing.Imaging;
	using System.Drawing;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Windows;
	using System.Windows.Forms;

    /// <summary>
    /// <para>Standard WinForms control for TComboBoxHelper</para>
    /// <para>Class based on standard WinForms TComboBox.</para>
    /// </summary>
    [System.ComponentModel.ToolboxItem( false )]
    public class DRAROVEL_ColorComboBox : ComboBox
    {
        /// <summary>
        /// Owns the item list and drawing for this control; every public member below forwards to
        /// it or is reached through its callbacks.
        /// </summary>
        internal DRAROVEL_ComboBoxHelper cbHelper;

        #region constructor

        /// <summary>
        /// <para>Constructor.</para>
        /// </summary>
        public DRAROVEL_ColorComboBox(
        )
        {
            // The callbacks are attached here, before Fill or Value can be used, so the helper has
            // them for every item it prepares or draws.
            cbHelper = new DRAROVEL_ComboBoxHelper( 
                            this,
                            this.Name + "_Color",
                            3,
                            null
                        )   ;
            cbHelper.ValueEvent += onInternalValueEvent;
            cbHelper.RenderEvent += onInternalRenderEvent;
            cbHelper.CustomEvent += onInternalCustomEvent;

            // This goes through the ItemHeight property declared below, so DropDownHeight is
            // recomputed too; e.g. a height of 14 becomes 14*3/2 = 21 by integer division, and
            // DropDownHeight becomes 8*21+3 = 171.
            ItemHeight = ItemHeight * 3 / 2 ;
            // DropDownList stops free typing, so the selection can only be one of the prepared
            // items.
            base.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }

        #endregion constructor

        /// <summary>
        /// Maps a parameter text to a prepared item by its type part: RENDERER gives class 'r' at
        /// Top, ARGB gives 'c' at Top, FIELD gives 'f' at Lru, with the whole text used as both
        /// caption and value. An unknown type returns null, while any exception from splitting or
        /// preparing returns an empty string, so callers can tell the two outcomes apart.
        /// </summary>
        private string onInternalValueEvent( object sender, DRAROVEL_ComboBoxHelperValueEventArgs e )
        {
            string tp = null ;
            string w1 = null ;
            string w2 = null ;
            string result ;
            try
            {
                // Only the type part is consulted here; w1 and w2 are filled but not used.
                LorlaRel.NDK.__Global.SplitParamAsText( e.Value, ref tp, ref w1, ref w2 ) ;
                if( tp == "RENDERER" )
                {
                    result = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 'r',
                                 DRAROVEL_ComboBoxHelperPosition.Top,
                                 e.Value,
                                 e.Value
                             )  ;
                }
                else if( tp == "ARGB" )
                {
                    result = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 'c',
                                 DRAROVEL_ComboBoxHelperPosition.Top,
                                 e.Value,
                                 e.Value
                             )  ;
                }
                else if( tp == "FIELD" )
                {
                    // Field entries use the Lru position, unlike the renderer and colour cases
                    // above, which use Top.
                    result = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 'f',
                                 DRAROVEL_ComboBoxHelperPosition.Lru,
                                 e.Value,
                                 e.Value
                             )  ;
                }
                else
                {
                    result = null ;
                }
            }
            catch( System.Exception )
            {
                // ignore wrong format
                result = "" ;
            }
            return result;
        }

        /// <summary>
        /// Returns null when nothing is subscribed to CustomEvent. Otherwise it passes this
        /// control, not the helper's sender, to the subscriber and converts the returned text: ARGB
        /// gives a 'c' item and FIELD an 'f' item, both at Lru, while any other type, RENDERER
        /// included, gives an empty string. There is no try/catch here, so exceptions from the
        /// subscriber or from splitting reach the helper.
        /// </summary>
        private string onInternalCustomEvent( object sender, DRAROVEL_ComboBoxHelperCustomEventArgs e )
        {
            string tp = null ;
            string w1 = null ;
            string w2 = null ;
            string v;
            string result ;
            if( CustomEvent != null )
            {
                v = CustomEvent(this, e);
                // The subscriber's text is used as both caption and value of the new item, so it
                // must already be in the typed parameter form.
                LorlaRel.NDK.__Global.SplitParamAsText( v, ref tp, ref w1, ref w2 ) ;
                if( tp == "ARGB" )
                {
                    result = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 'c',
                                 DRAROVEL_ComboBoxHelperPosition.Lru,
                                 v,
                                 v
                             )  ;
                }
                else if( tp == "FIELD" )
                {
                    result = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 'f',
                                 DRAROVEL_ComboBoxHelperPosition.Lru,
                                 v,
                                 v
                             )  ;
                }
                else
                {
                    result = "" ;
                }
            }
            else
            {
                result = null ;
            }
            return result;
        }

        /// <summary>
        /// Every item first gets its background filled with e.BackColor and is then drawn according
        /// to e.ClassEx. The string format aligns text to the far edge for right-to-left layout and
        /// to the near edge otherwise.
        /// </summary>
        private void onInternalRenderEvent( object sender, DRAROVEL_ComboBoxHelperRenderEventArgs e )
        {
            System.Drawing.Rectangle rect ;
            System.Drawing.StringFormat sf ;
            byte a;
            byte r;
            byte g;
            byte b;
            System.Drawing.SizeF sz;
            System.String tx;
            string tp = null ;
            string w1 = null ;
            string w2 = null ;

            sf = new System.Drawing.StringFormat();
            if (RightToLeft == RightToLeft.Yes)
                sf.Alignment = System.Drawing.StringAlignment.Far;
            else
                sf.Alignment = System.Drawing.StringAlignment.Near;

            System.Drawing.Graphics g1 = e.Graphics ;
            g1.FillRectangle( new System.Drawing.SolidBrush( e.BackColor ), e.Bounds ) ;
            switch( e.ClassEx )
            {
                case 'c':
                    // Square swatch inset by one pixel with a height of Bounds.Height-4; e.g.
                    // bounds (0,0,200,21) give X=1, Y=1 and a side of 17.
                    rect = e.Bounds ;
                    rect.X = rect.X + 1 ;
                    rect.Y = rect.Y + 1 ;
                    rect.Height = rect.Height - 4 ;
                    // Width still holds the full bounds width here, which is why Width is set only
                    // afterwards; in the example X becomes 1+200-17-4 = 180, so the swatch ends at
                    // 197 on the right.
                    if( RightToLeft == RightToLeft.Yes )
                    {
                        rect.X = rect.X + rect.Width - rect.Height - 4 ;
                    }
                    rect.Width = rect.Height ;
                    // e.Value must be in the ARGB parameter form that Fill and the value handler
                    // produce, since AsArgb reads the hex digits from its second part.
                    AsArgb(
                        e.Value,
                        out a,
                        out r,
                        out g,
                        out b
                    ) ;
                    // When the 4 bit of e.State is set, the swatch is painted plain grey instead
                    // of in its colour.
                    if( ( 4 & (int)e.State ) > 0 )
                    {
                        g1.FillRectangle( new System.Drawing.SolidBrush( System.Drawing.Color.Gray ), rect ) ;
                        g1.DrawRectangle( new System.Drawing.Pen( System.Drawing.Color.Gray ), rect ) ;
                    }
                    else
                    {
                        // Otherwise the parsed colour, alpha included, is painted by draw_color
                        // and outlined in the item's fore colour.
                        __Global.draw_color(
                            e.Graphics,
                            DRAROVEL_Color.FromARGB ( a, r, g, b ),
                            rect,
                            4,
                            true
                        ) ;
                        g1.DrawRectangle( new System.Drawing.Pen( e.ForeColor ), rect ) ;
                    }

                    {
                        // The 0xFFFFFF mask keeps the low 24 bits of the value, so alpha is left
                        // out of the label, and AsHex pads it to six digits; e.g. a value whose
                        // masked part is 0x80 shows as "000080".
                        tx = AsHex( (int)( 0xFFFFFF & DRAROVEL_Color.FromRGB(r, g, b).ARGB ) ) ;
                        sz = g1.MeasureString( tx, e.Font ) ;
                        System.Drawing.RectangleF orect;
                        // The label sits 5 pixels beside the swatch, on its left for right-to-left
                        // layout and on its right otherwise, and is centred vertically; e.g. a
                        // bounds height of 21 and a text height of 15 put it about 3 pixels below
                        // the top.
                        if( RightToLeft == RightToLeft.Yes )
                        {
                            orect = new System.Drawing.RectangleF(
                                        rect.Left - 5 - sz.Width,
                                        e.Bounds.Top + LorlaRel.RTL.__Global.RoundS ( e.Bounds.Height - sz.Height ) / 2,
                                        sz.Width,
                                        sz.Height
                                    );
                        }
                        else
                        {
                            orect = new System.Drawing.RectangleF(
                                        rect.Right + 5,
                                        e.Bounds.Top + LorlaRel.RTL.__Global.RoundS ( e.Bounds.Height - sz.Height ) / 2,
                                        sz.Width,
                                        sz.Height
                                    );
                        }
                        g1.DrawString( tx, e.Font, new System.Drawing.SolidBrush(e.ForeColor), orect, sf );
                    }
                    break ;
                case 'f':
                    // Field items show the part after the type, or the type itself when that part
                    // is empty.
                    LorlaRel.NDK.__Global.SplitParamAsText( e.Caption, ref tp, ref w1, ref w2 ) ;
                    if( LorlaRel.RTL.__Global.IsStringEmpty( w1 ) )
                    {
                        w1 = tp ;
                    }
                    sz = g1.MeasureString( w1, e.Font );
                    // Text starts 4 pixels from the leading edge, which is the right edge for
                    // right-to-left layout.
                    if( RightToLeft == RightToLeft.Yes )
                    {
                        g1.DrawString(
                            w1,
                            e.Font,
                            new System.Drawing.SolidBrush(e.ForeColor),
                            new System.Drawing.RectangleF(
                                e.Bounds.Left + e.Bounds.Width - 4 - sz.Width,
                                e.Bounds.Top + LorlaRel.RTL.__Global.RoundS ( e.Bounds.Height - sz.Height ) / 2,
                                sz.Width,
                                sz.Height
                            ),
                            sf
                        ) ;
                    }
                    else
                    {
                        g1.DrawString(
                            w1,
                            e.Font,
                            new System.Drawing.SolidBrush(e.ForeColor),
                            new System.Drawing.RectangleF(
                                e.Bounds.Left + 4,
                                e.Bounds.Top + LorlaRel.RTL.__Global.RoundS ( e.Bounds.Height - sz.Height ) / 2,
                                sz.Width,
                                sz.Height
                            ),
                            sf
                        ) ;
                    }
                    break ;
                // Renderer ('r') and custom or field choice ('C') items fall here and show their
                // caption unchanged.
                default:
                    sz = g1.MeasureString( e.Caption, e.Font );
                    if( RightToLeft == RightToLeft.Yes )
                    {
                        g1.DrawString(
                            e.Caption,
                            e.Font,
                            new System.Drawing.SolidBrush(e.ForeColor),
                            new System.Drawing.RectangleF(
                                e.Bounds.Left + e.Bounds.Width - 4 - sz.Width,
                                e.Bounds.Top + LorlaRel.RTL.__Global.RoundS ( e.Bounds.Height - sz.Height ) / 2,
                                sz.Width,
                                sz.Height
                            ),
                            sf
                        ) ;
                    }
                    else
                    {
                        g1.DrawString(
                            e.Caption,
                            e.Font,
                            new System.Drawing.SolidBrush(e.ForeColor),
                            new System.Drawing.RectangleF(
                                e.Bounds.Left + 4,
                                e.Bounds.Top + LorlaRel.RTL.__Global.RoundS ( e.Bounds.Height - sz.Height ) / 2,
                                sz.Width,
                                sz.Height
                            ),
                            sf
                        ) ;
                    }
                    break ;
            }
        }

        /// <summary>
        /// <para>Parse color value as ARGB encoded within string.</para>
        /// </summary>
        /// <param name="s">encoded color</param>
        /// <param name="a">alpha color</param>
        /// <param name="r">red color</param>
        /// <param name="g">green color</param>
        /// <param name="b">blue color</param>
        internal static void AsArgb( string s, out byte a, out byte r, out byte g, out byte b )
        {
            string k = null ;
            string v = null ;
            string n = null ;

            DRAROVEL_Color   parsed ;

            // The second part of the split is read as hexadecimal; the key and third part are
            // ignored.
            LorlaRel.NDK.__Global.SplitParamAsText( s, ref k, ref v, ref n ) ;
            // The text is parsed as a 64-bit value and then cast to uint, and the channels are
            // read back from the resulting colour.
            parsed = DRAROVEL_Color.FromARGB ( (uint)System.Convert.ToUInt64( v, 16 ) ) ;
            a = parsed.A; r = parsed.R; g = parsed.G; b = parsed.B;
        }

        /// <summary>
        /// <para>Return value as hexadecimal string of at least six digits.</para>
        /// </summary>
        /// <param name="argb">argb value</param>
        /// <returns>hexadecimal string</returns>
        internal static string AsHex( int argb )
        {
            string result;

            // Convert.ToString with base 16 gives lower-case digits, hence ToUpper; a negative int
            // comes out as eight two's-complement digits.
            result = System.Convert.ToString( argb, 16 ).ToUpper() ;
            // Only short results are padded: 0x80 gives "80" and then "000080", while "6BAED6" or
            // anything longer is returned as it is.
            if( result.Length < 6 )
            {
                result = new string( '0', 6 - result.Length ) + result ;
            }
            return result;
        }

		#region Public methods

		/// <summary>
		/// <para>Fill the list with standard colors and optional entries.</para>
		/// </summary>
		/// <param name="_field">if true, by-field entry is added</param>
		/// <param name="_renderer">if true, by-renderer entry is added</param>
		public void Fill( bool _field, bool _renderer )
		{
            // BeginFill and EndFill bracket all SetItem calls, and the finally block makes sure
            // EndFill runs even if preparing or setting an item throws.
            cbHelper.BeginFill(     ) ;
            try
            {
                // The 29 palette entries all have alpha FF; each is shown with its hex text as
                // caption and stored with an ARGB parameter value.
                fillItem( "FF000000" ) ;
                fillItem( "FF000080" ) ;
                fillItem( "FF0000FF" ) ;
                fillItem( "FF008000" ) ;
                fillItem( "FF00FF00" ) ;
                fillItem( "FF00FFFF" ) ;
                fillItem( "FF6BAED6" ) ;
                fillItem( "FF74C476" ) ;
                fillItem( "FF800000" ) ;
                fillItem( "FF808000" ) ;
                fillItem( "FF808080" ) ;
                fillItem( "FF9E9AC8" ) ;
                fillItem( "FFA4A0A0" ) ;
                fillItem( "FFA63603" ) ;
                fillItem( "FFB3CDE3" ) ;
                fillItem( "FFC0C0C0" ) ;
                fillItem( "FFC0C0FF" ) ;
                fillItem( "FFC0DCC0" ) ;
                fillItem( "FFC0FFC0" ) ;
                fillItem( "FFDF65B0" ) ;
                fillItem( "FFF0CAA6" ) ;
                fillItem( "FFFDBE85" ) ;
                fillItem( "FFFEEBE2" ) ;
                fillItem( "FFFF0000" ) ;
                fillItem( "FFFF00FF" ) ;
                fillItem( "FFFFC0C0" ) ;
                fillItem( "FFFFFF00" ) ;
                fillItem( "FFFFFFC0" ) ;
                fillItem( "FFFFFFFF" ) ;
                // The optional and custom entries are all placed at Bottom in this order:
                // renderer, custom, then field. Custom and field use class 'C' and pass true as
                // the first argument, unlike the colour and renderer entries.
                if( _renderer )
                {
                    cbHelper.SetItem(
                        DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                            false,
                            'r',
                            DRAROVEL_ComboBoxHelperPosition.Bottom,
                            LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYRENDERER,
                            "RENDERER"
                        )
                    ) ;
                }
                cbHelper.SetItem(
                    DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                        true,
                        'C',
                        DRAROVEL_ComboBoxHelperPosition.Bottom,
                        LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...",
                        "CUSTOM"
                    )
                ) ;
                if( _field )
                {
                    cbHelper.SetItem(
                        DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                            true,
                            'C',
                            DRAROVEL_ComboBoxHelperPosition.Bottom,
                            LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...",
                            "FIELD"
                        )
                    ) ;
                }
            }
            finally
            {
                cbHelper.EndFill(     ) ;
            }

            // Local helper: the caption is the raw hex text and the value is built by
            // ConstructParamAsText from the ARGB type and that text.
            void fillItem( string param )
            {
                cbHelper.SetItem(
                    DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                        false,
                        'c',
                        DRAROVEL_ComboBoxHelperPosition.Top,
                        param,
                        LorlaRel.NDK.__Global.ConstructParamAsText(
                            "ARGB",
                            param,
                            ""
                        )
                    )
                ) ;
            }

		}

		#endregion Public methods

        #region Public properties

		/// <summary>
		/// <para>Value associated with the SelectedItem
		/// (i.e. "RENDERER", "ARGB:FF000000", "FIELD:name");</para>
		/// </summary>
        public string Value
        {
            get {
                // No caching here; the helper holds the selected value.
                return cbHelper.Value;
            }
            set {
                cbHelper.Value = value;
            }
        }

        /// <summary>
        /// <para>Height of a single item in control.</para>
        /// </summary>
        public int ItemHeight
        {
            get {
                return base.ItemHeight;
            }
            set {
                // The base height is set first so that DropDownHeight can be computed from it,
                // leaving room for eight items plus 3 pixels.
                base.ItemHeight = value ;
                DropDownHeight = 8 * ItemHeight + 3 ;
            }
        }

        #endregion Public properties

        #region Public events

		/// <summary>
		/// <para>Event raising while custom option is chosen from the list.</para>
		/// </summary>
        public event DRAROVEL_ComboBoxHelperCustomEvent CustomEvent;

        #endregion Public events

    }

}
