/*
 * Presents the global colour ramps in an owner-drawn drop-down, each row showing a ramp preview
 * and its name. Fill keeps the ramps whose MapType shares a flag with ColorSchemas, renders each
 * into a one-pixel-high bitmap in fImageList and adds its name. fItemToRamp maps each combo item
 * index back to the global ramp index, and bitmaps and items are added in the same filtered order,
 * so index k means the same ramp in all three. itemDrawColor stretches the bitmap for a row and
 * writes the name beside it. Changing Mode, ColorSchemas or Reverse refills the list, and Value
 * realises the colour map of the selected ramp.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using LorlaRel.RTL;
using LorlaRel.NDK;

#pragma warning disable 649

namespace LorlaRel.NDK.WinForms
{
    [ToolboxItem(false)]
      public class DRAROVEL_ColorRampComboBox : ComboBox
      {
        /// <summary>
        /// Preview bitmaps, one per listed item in item order, freed by this control in Dispose and
        /// at the start of Fill.
        /// </summary>
        internal TObjectList<Object> fImageList ;
        /// <summary>
        /// Maps an item index to an index in the global ramp list.
        /// </summary>
        internal int[] fItemToRamp ;
        internal DRAROVEL_ColorMapMode fMode ;
        internal DRAROVEL_ColorSchema fColorSchemas ;
        internal Boolean fRevert ;
        /// <summary>
        /// Width of one space in the item font, used as padding; 0 means it has not been measured
        /// yet.
        /// </summary>
        internal int fMax ;
        /// <summary>
        /// Widest ramp name among the items; 0 means it has not been measured yet.
        /// </summary>
        internal int fMaxTxt ;

        /// <summary>
        /// Each assign method refills only when the value actually changes, because Fill rebuilds
        /// every bitmap.
        /// </summary>
        internal void assignMode( DRAROVEL_ColorMapMode _value ) {
          if ( _value != fMode ) {
            fMode = _value ;
            Fill() ;
          }
        }

        internal void assignColorSchemas( DRAROVEL_ColorSchema _value ) {
          if ( _value != fColorSchemas ) {
            fColorSchemas = _value ;
            Fill() ;
          }
        }


        internal void assignRevert( bool _value ) {
          if ( _value != fRevert ) {
            fRevert = _value ;
            Fill() ;
          }
        }

        /// <summary>
        /// Paints one row, with the preview bitmap on the left and the name in a column on the
        /// right. Rows whose ramp has no map entries are left unpainted. The text widths are
        /// measured on the first draw that finds them zero and then cached.
        /// </summary>
        internal void itemDrawColor(object sender, DrawItemEventArgs e )
        {
          if ( e.Index == -1 ) {
            return ;
          }

          int i ;
          Bitmap bmp ;
          RectangleF rectangle ;
          char[] chars ;
          String txt ;

          int ndx = fItemToRamp[e.Index] ;
          DRAROVEL_ColorMap[] rmp = NDK.__Global.GisColorRampList()[ndx].Map ;
          int l;
          if ( rmp != null ) {
            l = rmp.Length;
          }
          else {
            l = 0;
          }

          int n = l ;
          if ( n == 0 ) return ;

          if ( fMax == 0 ) {
            chars = new char[1];
            for ( i = 0 ; i < 1 ; i++ ) chars[i] = ' ';
            fMax = (int)RTL.__Global.RoundS( e.Graphics.MeasureString(new string( chars ), e.Font ).Width ) ;
          }

          if ( fMaxTxt == 0 ) {
            int r = Items.Count - 1 ;
            for ( i = 0 ; i <= r ; i++ ) {
              fMaxTxt = (int)RTL.__Global.Max(
                      fMaxTxt,
                      (int)RTL.__Global.RoundS(
                        e.Graphics.MeasureString( NDK.__Global.GisColorRampList()[fItemToRamp[i]].Name, e.Font ).Width
                      )
                     );
            }
          }

          // The background is painted first because owner drawing replaces the default rendering
          // of the row.
          e.Graphics.FillRectangle( new SolidBrush( e.BackColor ), e.Bounds );
          e.Graphics.DrawRectangle( new Pen( e.BackColor, 1 ), e.Bounds ) ;

          bmp = fImageList[ e.Index ] as Bitmap;

          // Nearest-neighbour sampling with a half-pixel offset stretches the one-pixel-high
          // bitmap into solid columns without blending. SourceCopy is reset afterwards so that the
          // text drawn below blends normally.
          e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
          e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
          e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
          // The bitmap width leaves room for the name column plus two space widths. For example, a
          // bounds width of 300 with fMaxTxt 80 and fMax 4 gives 300-1-80-8 = 211 pixels.
          e.Graphics.DrawImage( bmp, e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Width - 1 - fMaxTxt - 2 * fMax, e.Bounds.Height - 1 );
	        e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

          StringFormat sfmt = new StringFormat() ;
          if ( this.RightToLeft == System.Windows.Forms.RightToLeft.Yes ) {
            sfmt.Alignment = StringAlignment.Far ;
          }
          else {
            sfmt.Alignment = StringAlignment.Near ;
          }

          txt = NDK.__Global.GisColorRampList()[ndx].Name ;
          // The name column starts fMaxTxt + fMax from the right edge and is centred vertically
          // using the height of sample text.
          rectangle = new RectangleF( e.Bounds.Right - fMaxTxt - fMax,
                                     e.Bounds.Top + RTL.__Global.RoundS( (e.Bounds.Height - e.Graphics.MeasureString( "Ay", e.Font ).Height) / 2 ),
                                     fMaxTxt,
                                     e.Bounds.Height
                                    );
          e.Graphics.DrawString( txt, e.Font, new SolidBrush( e.ForeColor ), rectangle, sfmt );

          e.DrawFocusRectangle();
        }

        /// <summary>
        /// Splits a packed integer colour into red, green and blue bytes with the RTL helpers and
        /// builds a DRAROVEL_Color from them.
        /// </summary>
        internal DRAROVEL_Color colorFromInt( int _int )
        {
          byte r = RTL.__Global.GetRValue( (UInt32)_int );
          byte g = RTL.__Global.GetGValue( (UInt32)_int );
          byte b = RTL.__Global.GetBValue( (UInt32)_int );
          return DRAROVEL_Color.FromRGB( r, g, b ) ;
        }

        /// <summary>
        /// In Continuous mode, draws a linear gradient from _color1 toward _color2 as one vertical
        /// line per column. Each channel steps by (end - start) / width, is rounded up with CeilS
        /// and is clamped to 0..255. For example, red 0 to 100 over width 50 gives a step of 2, so
        /// column 10 gets red 20. Other modes fill the whole rectangle with _color1.
        /// </summary>
        internal void drawColorBand( System.Drawing.Graphics _graphics,
                                     System.Drawing.Rectangle _rectangle,
                                     DRAROVEL_Color _color1,
                                     DRAROVEL_Color _color2,
                                     DRAROVEL_ColorMapMode _mode
                                   )
        {
          int i;
          byte r1, g1, b1;
          byte r2, g2, b2;
          Double rs, gs, bs;
          r1 = (byte)(_color1.R);
          g1 = (byte)(_color1.G);
          b1 = (byte)(_color1.B);
          r2 = (byte)(_color2.R);
          g2 = (byte)(_color2.G);
          b2 = (byte)(_color2.B);

          int w = _rectangle.Right - _rectangle.Left;
          // Guards the divisions below against a zero-width band; in that case the column loop
          // draws nothing.
          if ( w == 0 ) w = 1 ;
          rs = (Double)(r2 - r1) / w ;
          gs = (Double)(g2 - g1) / w ;
          bs = (Double)(b2 - b1) / w ;

          if ( _mode == DRAROVEL_ColorMapMode.Continuous ) {
            int j = 0,
                k,
                l,
                m ;
            byte r, g, b ;
            int x1 = _rectangle.Right - 1 ;
            for ( i = _rectangle.Left; i <= x1 ; i++ ) {
             k = r1 + RTL.__Global.CeilS( rs * j ) ;
             if ( k > 255)      r =  (byte)255 ;
             else if ( k < 0 )  r =  (byte)0 ;
             else               r =  (byte)k ;

             l = g1 + RTL.__Global.CeilS( gs * j ) ;
             if ( l > 255)      g =  (byte)255 ;
             else if ( l < 0 )  g =  (byte)0 ;
             else               g =  (byte)l ;

             m = b1 + RTL.__Global.CeilS( bs * j ) ;
             if ( m > 255)      b =  (byte)255 ;
             else if ( m < 0 )  b =  (byte)0 ;
             else               b =  (byte)m ;

             _graphics.DrawLine( new Pen( Color.FromArgb( r, g, b ), 1 ),
                                 i, _rectangle.Top, i, _rectangle.Bottom
                               ) ;
             j++ ;
            }
          }
          else {
            _graphics.FillRectangle( new SolidBrush( RTL.__Global.WinFormsColor( _color1 ) ),
                                     _rectangle
                                   ) ;
          }
        }

        protected override void Dispose( bool _disposing )
        {
        // FreeObject takes a ref Object, so the list passes through a local and whatever it leaves
        // there is stored back in the field.
        System.Object oCopy01 = fImageList ;
        RTL.__Global.FreeObject( ref oCopy01 ) ;
        fImageList = (TObjectList<Object>)oCopy01 ;

          base.Dispose( _disposing );
        }


        // Default constructor
        public DRAROVEL_ColorRampComboBox()
          : base()
        {
          Internal.GisLicense.__GisR();

// OwnerDrawFixed hands every row to itemDrawColor, and DropDownList limits the choice to the
// listed ramps.
this.DrawMode = DrawMode.OwnerDrawFixed ;
          this.DropDownStyle = ComboBoxStyle.DropDownList ;
          this.DrawItem += new System.Windows.Forms.DrawItemEventHandler( itemDrawColor ) ;

          fImageList    = null  ;
          fItemToRamp   = null  ;
          fMode         = DRAROVEL_ColorMapMode.Continuous ;
          // All four schemas are enabled by default, so every ramp passes the filter in Fill.
          fColorSchemas = DRAROVEL_ColorSchema.Sequential |
                          DRAROVEL_ColorSchema.Diverging  |
                          DRAROVEL_ColorSchema.Qualitative|
                          DRAROVEL_ColorSchema.Miscellaneous;
          fMax          = 0 ;
          fMaxTxt       = 0 ;
        }

        /// <summary>
        /// Fill.
        /// </summary>
        public void Fill()
        {
          // Rebuilds the previews and items from scratch after clearing the selection. It reads
          // the control's current Width, so the previews are sized to the width at the time of the
          // call.
          DRAROVEL_ColorRampComboBox self = this;

          int i, j ;
          Bitmap bmap ;
          int n ;
          DRAROVEL_ColorMap[] map ;
          DRAROVEL_ColorMap hl, lh ;
          System.Object oCopy01 = fImageList ;
          RTL.__Global.FreeObject( ref oCopy01 ) ;
          fImageList = (TObjectList<Object>)oCopy01 ;
          SelectedIndex = -1 ;
          // When the global list starts empty it is initialised first and n is read again, so the
          // loops below see the initialised ramps.
          n = NDK.__Global.GisColorRampList().Count;
          if ( n == 0 ) {
            NDK.__Global.GisColorRampList().Init();
            n = NDK.__Global.GisColorRampList().Count;
          }

          fImageList = new TObjectList<Object>( true ) ;
          int r = n - 1 ;
          for ( i = 0 ; i <= r ; i++ ) {
            if ( ( NDK.__Global.GisColorRampList()[i].MapType & fColorSchemas ) == 0 ) {
              continue ;
            }

            // Each preview is Width pixels wide and one pixel high, and itemDrawColor stretches it
            // to fit the row.
            bmap = new Bitmap( this.Width, 1 ) ;
            System.Drawing.Graphics g = Graphics.FromImage( bmap ) ;

            // Subclass 0 and the current Reverse flag decide which colour stops are realised, and
            // a null map leaves the preview blank.
            map = NDK.__Global.GisColorRampList()[i].RealizeColorMap( self.Mode, 0, fRevert ) ;
            int m;
            if ( map != null ) {
              m = map.Length;
            }
            else {
              m = 0;
            }

            // Each pair of neighbouring stops is one band, and a stop's Index is a percentage of
            // the width. With Width 200, stops at 0 and 25 give z = 0 and y = 50, covering columns
            // 0 to 49.
            int s = m - 1 - 1 ;
            for ( j = 0 ; j <= s ; j++ ) {
              hl = map[j] ;
              lh = map[j+1] ;
              long z, y ;
              z = RTL.__Global.RoundS( (Width * hl.Index) / 100.0 );
              y = RTL.__Global.RoundS( (Width * lh.Index) / 100.0 );
              self.drawColorBand( g, new Rectangle( (int)z, 0, (int)(y - z), 1 ),
                                  hl.RGB, lh.RGB, fMode
                                ) ;
            }

            g.Dispose() ;

            fImageList.Add( bmap );
            // Lets the message loop run at every twentieth global index when that ramp is listed.
            if ( i % 20 == 0 ) Application.DoEvents() ;
          }

          j = fImageList.Count ;
          // fItemToRamp gets one slot per preview bitmap, and the second loop applies the same
          // filter so that item indices match these slots.
          Array.Resize<int>(ref fItemToRamp, j) ;

          // Redrawing is suspended while items are added, and EndUpdate runs even if adding fails.
          BeginUpdate();
          try {
            Items.Clear();
            j = n - 1 ;
            for ( i = 0 ; i <= j ; i++ ) {
              if ( ( NDK.__Global.GisColorRampList()[i].MapType & fColorSchemas ) == 0 ) {
                continue ;
              }

              int index = Items.Add( NDK.__Global.GisColorRampList()[i].Name ) ;
              fItemToRamp[index] = i ;
            }
          }
          finally {
            this.EndUpdate() ;
          }
        }

        /// <summary>
        /// Returns color map of an item chosen by index or selected item.
        /// </summary>
        /// <param name="_subClass"></param>
        /// <returns></returns>
         public DRAROVEL_ColorMap[] Value( int _subClass = -1)
        {
          // Returns null when nothing is selected. Otherwise the selected item is translated to
          // its global ramp, which is realised with the current Mode, Reverse and the given
          // subclass.
          DRAROVEL_ColorRampComboBox self = this;
          int ndx ;
          DRAROVEL_ColorMap[] rmp ;
          if ( ( SelectedIndex >= 0 ) && ( SelectedIndex < NDK.__Global.GisColorRampList().Count ) ) {
            ndx = fItemToRamp[ SelectedIndex ] ;
            rmp = NDK.__Global.GisColorRampList()[ndx].RealizeColorMap( self.Mode, _subClass, fRevert ) ;
          }
          else {
            rmp = null ;
          }

          return rmp;
        }

        /// <summary>
        /// Mode.
        /// </summary>
        public DRAROVEL_ColorMapMode Mode {
          get {
 return fMode ;
          }
          // Setting a different mode refills the list so that the previews match it.
          set {
             DRAROVEL_ColorRampComboBox self = this;
            self.assignMode( value ) ;
          }
        }

        /// <summary>
        /// Type of color map.
        /// </summary>
        public DRAROVEL_ColorSchema ColorSchemas {
          get {
  return fColorSchemas ;
          }
          set {
             DRAROVEL_ColorRampComboBox self = this;
            self.assignColorSchemas( value ) ;
          }
        }

        /// <summary>
        /// Apply reversed ramps
        /// </summary>
        public bool Reverse {
          get {
 return fRevert ;
          }
          set {
             DRAROVEL_ColorRampComboBox self = this;
            // Reversing refills the list, so the previews and later calls to Value use the
            // reversed ramps.
            self.assignRevert( value ) ;
          }
        }

      };
}
