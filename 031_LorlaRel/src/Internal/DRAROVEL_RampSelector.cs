/*
 * Draws a round colour picker and turns a point on it into a colour. The constructor builds a
 * 1530-entry hue table with fillScale and the step functions, and findClr maps an angle into that
 * table. OnPaint renders the wheel into fBmp through fillBmp only while fCreateNew is false, then
 * showSelector copies it to fStaticBmp with a crosshair at fSelX/fSelY before it reaches the
 * screen. The mouse handlers move the selection only inside the circle tested by checkStep, and
 * they raise OnChange. getValue and setValue convert between the selection point and a colour
 * using the same centre and radius as the wheel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using LorlaRel.RTL;
using RTL = LorlaRel.RTL;

namespace Internal
{
  /// <summary>
  /// Every method shares one geometry: a 7-pixel margin on each side, the centre at (Width/2,
  /// Height/2) and a radius of (Width-14)/2. With Width 114 the radius is 50 and the centre is
  /// pixel 57, and vertical distance is also scaled by this width-based radius.
  /// </summary>
  [System.ComponentModel.ToolboxItem(false)]
    internal class DRAROVEL_RampSelector : Control
  {
    /// <summary>
    /// Hue table filled by fillScale, which findClr reads by index 0..1529.
    /// </summary>
    sXQ[] fColors ;
    Boolean fCreateNew ;
    /// <summary>
    /// fBmp holds the bare wheel, and fStaticBmp is the same size and receives the wheel plus the
    /// crosshair on each paint.
    /// </summary>
    Bitmap fBmp ;
    Bitmap fStaticBmp ;
    /// <summary>
    /// Selection point in client pixels; showSelector treats (0,0) as unset and moves it to the
    /// centre.
    /// </summary>
    int fSelX,
        fSelY ;
    /// <summary>
    /// True from a mouse-down inside the circle until the next mouse-up.
    /// </summary>
    Boolean fMouseDown ;
    LorlaRel.NDK.DRAROVEL_Color fValue ;
    EventHandler fOnChange ;

    /// <summary>
    /// Converts the selection point back into a colour. For a 114x114 control, midx is 50, and
    /// selection (107,57) gives x = 50 and y = 0. That makes phi = 0 and d = 1, so findClr(0)
    /// returns entry 765, (0,255,255), and the result is (255,0,0). Points beyond the radius are
    /// clamped to d = 1, and the centre gives white.
    /// </summary>
    internal LorlaRel.NDK.DRAROVEL_Color getValue( ) {
        LorlaRel.NDK.DRAROVEL_Color Result ;
        Double midx, midy, x, y, phi ;
        sXQ clr ;
        Double d ;

        midx = (Width-14)/2d;
        midy = (Height-14)/2d;
        // y is flipped so that it grows upward, matching the angle convention of ArcTan2.
        y = midy-(fSelY-7) ;
        x = fSelX-midx-7 ;

        phi = RTL.__Global.ArcTan2( y, x );
        clr = findClr( phi ) ;

        d = ( RTL.__Global.Sqrt( x*x+y*y ) ) / midx ;
        if ( d > 1 ) {
          d = 1;
        }

        Result = LorlaRel.NDK.DRAROVEL_Color.FromRGB(
                                        (byte)RTL.__Global.RoundS( 255-d*clr.R ),
                                        (byte)RTL.__Global.RoundS( 255-d*clr.G ),
                                        (byte)RTL.__Global.RoundS( 255-d*clr.B )
                                               );
        return Result;
    }

    /// <summary>
    /// Places the selection from a colour's hue and saturation, treating h as a fraction of a full
    /// turn and s as the distance from the centre in radius units. v is not used. The method only
    /// moves the point and repaints; it does not raise OnChange.
    /// </summary>
    internal void setValue( LorlaRel.NDK.DRAROVEL_Color value ) {
        Double h = 0, s = 0, v = 0 ;
        Double phi ;
        Double midx ;
        Double y, x ;

        value.ToHSV( ref h, ref s, ref v );
        phi = 2*Math.PI*h ;
        y = s*RTL.__Global.Sin( phi );
        x= s*RTL.__Global.Cos( phi );

        midx = (this.Width-14)/2d ;
        // The centre here is Width/2, which equals midx+7 in getValue, so a point set here reads
        // back through the same geometry.
        this.fSelX = (int)RTL.__Global.RoundS( x*midx+this.Width/2d ) ;
        this.fSelY = (int)RTL.__Global.RoundS( this.Height/2d-y*midx ) ;

        this.Invalidate();
    }

    /// <summary>
    /// Builds the hue ring as six legs of 255 steps each (6 x 255 = 1530): red to yellow, green,
    /// cyan, blue and magenta, then back toward red. The last leg stops one step short, so entry
    /// 1529 is (255,0,1) and seq never reaches 6.
    /// </summary>
    internal void fillScale()
    {
      int i;
      sLocalVars r;

      r = new sLocalVars();

      Array.Resize<sXQ>( ref fColors, 1530 );

      r.seq = 0;
      r.r = 255;
      r.g = 0;
      r.b = 0;
      fColors[ 0 ].R = r.r;
      fColors[ 0 ].G = r.g;
      fColors[ 0 ].B = r.b;
      // Each iteration applies one step for the current leg, and a step function advances seq when
      // its channel reaches its end value.
      for ( i = 1 ; i <= 1530 - 1 ; i++ )
      {
        switch ( r.seq )
        {
          case 0:
            step1( ref r );
            break;
          case 1:
            step2( ref r );
            break;
          case 2:
            step3( ref r );
            break;
          case 3:
            step4( ref r );
            break;
          case 4:
            step5( ref r );
            break;
          case 5:
            step6( ref r );
            break;
        }
        fColors[ i ].R = r.r;
        fColors[ i ].G = r.g;
        fColors[ i ].B = r.b;
      }
    }

    /// <summary>
    /// Maps an angle in radians from ArcTan2, range -pi..pi, onto the table. -pi gives index 0 and
    /// 0 gives 765. pi gives 1530, which is past the end and falls back to entry 0.
    /// </summary>
    internal sXQ findClr( Double phi )
    {
      sXQ Result;
      Double poz = ( Math.PI + phi ) / ( 2 * Math.PI ) * 1530;
      if ( RTL.__Global.FloorS( poz ) < 1530 )
        Result = fColors[ RTL.__Global.FloorS( poz ) ];
      else
      Result = fColors[ 0 ];

      return Result ;
    }

    /// <summary>
    /// Returns true when (x,y) lies within the wheel's radius of its centre. The mouse handlers use
    /// this to ignore points outside the circle.
    /// </summary>
    internal Boolean checkStep( int x, int y )
    {
      int midx;
      int midy;
      int dx;
      int dy;
      Double d;
      Boolean Result = true;
      midx = (int)RTL.__Global.RoundS( (Width - 14) / 2d );
      midy = (int)RTL.__Global.RoundS( (Height - 14) / 2d );
      dy = midy - y + 7;
      dx = x - midx - 7;
      d = RTL.__Global.Sqrt( (Double)(dx * dx + dy * dy) ) / midx;
      if ( d > 1 )
      Result = false;
      return Result;
    }

    /// <summary>
    /// Renders the wheel pixel by pixel with the same formula as getValue, so the colour drawn
    /// under the crosshair is the colour reported. Pixels in the 7-pixel margin or outside the
    /// radius keep the BackColor from the initial Clear.
    /// </summary>
    internal void fillBmp()
    {
      double r;
      double phi;
      sXQ c;
      int dx, dy;
      int i, j;
      IntPtr ptr;

      int midx;
      int midy;

      fBmp = new Bitmap( Width, Height, PixelFormat.Format24bppRgb );

      var g = Graphics.FromImage( fBmp );
      try
      {
        g.Clear( BackColor );
      }
      finally
      {
        g.Dispose();
      }

      midx = (int)RTL.__Global.RoundS( ( Width - 14 ) / 2d );
      midy = (int)RTL.__Global.RoundS( ( Height - 14 ) / 2d );

      BitmapData bd;

      bd = fBmp.LockBits( new Rectangle( 0, 0, Width, Height ), ImageLockMode.ReadWrite, fBmp.PixelFormat );
      try
      {
        for ( i = 7 ; i <= fBmp.Height - 7 - 1 ; i++ )
        {
          // Start of the row inside the locked buffer; rows are addressed through Stride because
          // each row may be padded beyond 3*Width bytes.
          ptr = bd.Scan0 + i * bd.Stride;

          dy = midy - i + 7;
          for ( j = 7 ; j <= fBmp.Width - 7 - 1 ; j++ )
          {
            dx = j - midx - 7;

            r = RTL.__Global.Sqrt( (Double)(dx * dx + dy * dy) ) / midx;
            if ( r > 1 )
              continue;

            phi = RTL.__Global.ArcTan2( (Double)dy, (Double)dx );

            c = findClr( phi );

            // Format24bppRgb stores each pixel as blue, green, red in memory, hence offsets 0, 1
            // and 2 for B, G and R.
            System.Runtime.InteropServices.Marshal.WriteByte( ptr, 3*j+0, (byte)(uint)(255 - RTL.__Global.RoundS( r * c.B )) );
            System.Runtime.InteropServices.Marshal.WriteByte( ptr, 3*j+1, (byte)(uint)(255 - RTL.__Global.RoundS( r * c.G )) );
            System.Runtime.InteropServices.Marshal.WriteByte( ptr, 3*j+2, (byte)(uint)(255 - RTL.__Global.RoundS( r * c.R )) );
          }
        }
      }
      finally
      {
        fBmp.UnlockBits( bd );
      }

      // fCreateNew prevents the wheel from being rebuilt on later paints. A resize clears it, so
      // the next paint regenerates the wheel.
      fStaticBmp = new Bitmap( Width, Height, PixelFormat.Format24bppRgb );
      fCreateNew = true;
    }

    internal static IntPtr Scan0( int n )
    {
        IntPtr result = default;
        return result;
    }

    /// <summary>
    /// Copies the wheel onto fStaticBmp and draws a crosshair of four arms. Each arm is three
    /// pixels wide with a white core and runs from 2 to 6 pixels out from the selection, leaving
    /// the point itself uncovered. fillBmp must have run first so that both bitmaps exist.
    /// </summary>
    internal void showSelector()
        {
            
            Graphics graph;
            Pen colorBlack, colorWhite;

            graph = Graphics.FromImage(fStaticBmp);
            try
            {
                graph.DrawImage(fBmp, 0, 0);
                colorBlack = new Pen(System.Drawing.Color.Black);
                colorWhite = new Pen(System.Drawing.Color.White);

                // If the constructor ran before the control had a size, the selection is still
                // (0,0), and it is centred here on the first paint.
                if ((fSelX == 0) && (fSelY == 0))
                {
                    fSelX = (int)RTL.__Global.RoundS(Width / 2d);
                    fSelY = (int)RTL.__Global.RoundS(Height / 2d);
                }

                graph.DrawLine(colorBlack, fSelX - 1, fSelY - 2, fSelX - 1, fSelY - 6);
                graph.DrawLine(colorBlack, fSelX, fSelY - 2, fSelX, fSelY - 6);
                graph.DrawLine(colorWhite, fSelX, fSelY - 3, fSelX, fSelY - 5);
                graph.DrawLine(colorBlack, fSelX + 1, fSelY - 2, fSelX + 1, fSelY - 6);

                graph.DrawLine(colorBlack, fSelX - 1, fSelY + 2, fSelX - 1, fSelY + 6);
                graph.DrawLine(colorBlack, fSelX, fSelY + 2, fSelX, fSelY + 6);
                graph.DrawLine(colorWhite, fSelX, fSelY + 3, fSelX, fSelY + 5);
                graph.DrawLine(colorBlack, fSelX + 1, fSelY + 2, fSelX + 1, fSelY + 6);

                graph.DrawLine(colorBlack, fSelX - 2, fSelY - 1, fSelX - 6, fSelY - 1);
                graph.DrawLine(colorBlack, fSelX - 2, fSelY, fSelX - 6, fSelY);
                graph.DrawLine(colorWhite, fSelX - 3, fSelY, fSelX - 5, fSelY);
                graph.DrawLine(colorBlack, fSelX - 2, fSelY + 1, fSelX - 6, fSelY + 1);

                graph.DrawLine(colorBlack, fSelX + 2, fSelY - 1, fSelX + 6, fSelY - 1);
                graph.DrawLine(colorBlack, fSelX + 2, fSelY, fSelX + 6, fSelY);
                graph.DrawLine(colorWhite, fSelX + 3, fSelY, fSelX + 5, fSelY);
                graph.DrawLine(colorBlack, fSelX + 2, fSelY + 1, fSelX + 6, fSelY + 1);

                colorBlack.Dispose();
                colorWhite.Dispose();
            }
            finally
            {
                graph.Dispose();
            }
        }

    internal void doChange()
    {
      if ( fOnChange != null )
        fOnChange( this, new EventArgs() );
    }

    /// <summary>
    /// A press inside the circle selects the point, raises OnChange and starts dragging; a press
    /// outside does nothing.
    /// </summary>
    protected override void OnMouseDown( MouseEventArgs e )
    {
      if ( !checkStep( e.X, e.Y ) )
        return;

      fSelX = e.X;
      fSelY = e.Y;
      Invalidate();
      doChange();
      fMouseDown = true;
    }

    protected override void OnMouseMove( MouseEventArgs e )
    {
      if ( !fMouseDown )
        return;

      if ( !checkStep( e.X, e.Y ) )
        return;

      fSelX = e.X;
      fSelY = e.Y;
      Invalidate();
      doChange();
    }

    /// <summary>
    /// Releasing outside the circle ends the drag without moving the point or raising OnChange.
    /// Releasing inside moves the point once more and then raises OnChange.
    /// </summary>
    protected override void OnMouseUp( MouseEventArgs e )
    {
      if ( !fMouseDown )
        return;

      if ( !checkStep( e.X, e.Y ) )
      {
        fMouseDown = false;
        return;
      }

      fSelX = e.X;
      fSelY = e.Y;
      Invalidate();
      fMouseDown = false;
      doChange();
    }

    /// <summary>
    /// The wheel is rebuilt only after construction or a resize, while the crosshair layer is
    /// redrawn on every paint.
    /// </summary>
    protected override void OnPaint( PaintEventArgs e )
    {
      if ( !(fCreateNew) ) fillBmp() ;
      showSelector();
      e.Graphics.DrawImage( fStaticBmp, 0, 0 );
    }

    protected override void OnResize( EventArgs e )
    {
      base.OnResize( e );
      fCreateNew = false;
      Invalidate();
    }

    public DRAROVEL_RampSelector()
    {
      GisLicense.__GisR();

      DoubleBuffered = true;
      fValue = LorlaRel.NDK.DRAROVEL_Color.White;
      fSelX = (int)RTL.__Global.RoundS( Width / 2d );
      fSelY = (int)RTL.__Global.RoundS( Height / 2d );
      // fillScale must run before the first paint because fillBmp reads fColors through findClr.
      fillScale();
      fCreateNew = false;
      fMouseDown = false;
    }

    /// <summary>
    /// Looks up the table colour for an angle in degrees. 0 maps to -pi and so to entry 0 (red),
    /// and 180 maps to entry 765 (cyan). 360 is turned into 0, the same entry that findClr's
    /// fallback would give. Returns the raw table entry, not the complemented colour that getValue
    /// reports.
    /// </summary>
    public sXQ findColor(double _phi )
    {
      sXQ Result;
      double phi_n;
      if ( _phi == 360)
        phi_n = 0 ;
      else
        phi_n = _phi ;

       Result= findClr ( ( 2 * Math.PI * (double)phi_n / (double)360 ) - Math.PI );
      return Result;
    }

    /// <summary>
    /// Reading computes the colour from the selection point; writing moves the point through
    /// setValue and does not raise OnChange.
    /// </summary>
    public LorlaRel.NDK.DRAROVEL_Color Color
    {
      get
      {
        return getValue();
      }
      set
      {
        setValue( value );
      }
    }

    public event EventHandler OnChange
    {
      add
      {
        fOnChange += value;
      }
      remove
      {
        fOnChange -= value;
      }
    }

        /// <summary>
        /// Each step moves one channel by one and advances seq when the channel reaches its bound.
        /// </summary>
        internal static void step1( ref sLocalVars r)
        {
          r.g = (Byte)( (uint)(r.g) + 1);
          if ( r.g == 255)
            r.seq = r.seq + 1;
        }

        internal static void step2( ref sLocalVars r)
        {
          r.r = (Byte)( (uint)(r.r) - 1);
          if ( r.r == 0)
            r.seq = r.seq + 1;
        }

        internal static void step3( ref sLocalVars r)
        {
          r.b = (Byte)( (uint)(r.b) + 1);
          if ( r.b == 255)
            r.seq = r.seq + 1;
        }

        internal static void step4( ref sLocalVars r)
        {
          r.g = (Byte)( (uint)(r.g) - 1);
          if ( r.g == 0)
            r.seq = r.seq + 1;
        }

        internal static void step5( ref sLocalVars r)
        {
          r.r = (Byte)( (uint)(r.r) + 1);
          if ( r.r == 255)
            r.seq = r.seq + 1;
        }

        internal static void step6( ref sLocalVars r)
        {
          r.b = (Byte)( (uint)(r.b) - 1);
          if ( r.b == 0)
            r.seq = r.seq + 1;
        }

    /// <summary>
    /// Running state for fillScale: the current r, g and b, and seq, the leg index 0..5.
    /// </summary>
    internal struct sLocalVars {
      public byte g ;
      public int seq ;
      public byte r ;
      public byte b ;
    }
}

}
