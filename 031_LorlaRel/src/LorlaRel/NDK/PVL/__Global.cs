/*
 * Holds shared constants and helpers for the PVL control layer. PrepareComboBoxItem packs a combo
 * box entry's kind, class, position, caption and value into one delimited string.
 * PrepareComboBoxColorsList returns a fixed set of color codes. draw_color paints a color as a
 * two-tone checkerboard blended by the color's alpha. RegisterPVLPlatformControl records platform
 * control classes by name in oControlDict. The static constructor runs core initialization, then
 * registers the WinForms context and the GIS PVL units in that order.
 */
using System;

namespace LorlaRel.NDK.PVL {
  public static partial class __Global {

    #region PVL Controls variables

    public const int UNIQUE_LIMIT_GRID = 256;
    public const int UNIQUE_LIMIT_VECTOR = 256;
    public const int UNIQUE_LIMIT_VECTOR_MAX_RECORDS = 16384;

    public const System.Char COMBO_HELPER_TYPE_SELECTABLE   = '#';
    public const System.Char COMBO_HELPER_TYPE_CUSTOMACTION = '@';
    public const System.Char COMBO_HELPER_POS_TOP    = 'T';
    public const System.Char COMBO_HELPER_POS_LRU    = 'L';
    public const System.Char COMBO_HELPER_POS_CUSTOM = 'C';
    public const System.Char COMBO_HELPER_POS_BOTTOM = 'B';

    public const int GIS_COLOR_HUE_SIZE         = 1530;
    public const int GIS_COLOR_WHEEL_MARGIN     = 14;
    public const int GIS_COLOR_WHEEL_MARGIN2    = 7;
    public const int GIS_COLOR_GRADIENT_MARGIN  = 8;
    public const int GIS_COLOR_GRADIENT_MARGIN2 = 4;

    internal static System.Collections.Generic.List<
                    DRAROVEL_PvlContextBase.MetaClass
                  > lstFrameworks;

    public const UInt32 WM_SETREDRAW = 11;

    internal static System.Collections.Generic.Dictionary<
          System.String, DRAROVEL_Bitmap
        > oItemCache = new System.Collections.Generic.Dictionary<
      System.String, DRAROVEL_Bitmap
    >();

    public static System.String PrepareComboBoxItem(
                         bool _custom,
                         System.Char _class,
                         DRAROVEL_PvlComboBoxHelperPosition _position,
                         System.String _caption,
                         System.String _value
                       ) {
      // The flag is compared against true, so the outcome is the same as testing _custom directly.
      bool    f = true;
      System.Text.StringBuilder bld = new System.Text.StringBuilder();
      try {
        // The first character marks the entry kind: '@' for a custom action and '#' for a
        // selectable item.
        if( _custom == f ) {
          bld.Append( COMBO_HELPER_TYPE_CUSTOMACTION );
        }
        else {
          bld.Append( COMBO_HELPER_TYPE_SELECTABLE );
        }
        bld.Append( _class );

        // Any position outside these four cases appends nothing, so the header is one character
        // shorter. Example: _custom false, _class 'A', Top, caption "Red", value "1" gives
        // "#AT|Red|1".
        switch( _position ) {
          case DRAROVEL_PvlComboBoxHelperPosition.Top :
            bld.Append( COMBO_HELPER_POS_TOP );
            break;
          case DRAROVEL_PvlComboBoxHelperPosition.Lru :
            bld.Append( COMBO_HELPER_POS_LRU );
            break;
          case DRAROVEL_PvlComboBoxHelperPosition.Custom :
            bld.Append( COMBO_HELPER_POS_CUSTOM );
            break;
          case DRAROVEL_PvlComboBoxHelperPosition.Bottom :
            bld.Append( COMBO_HELPER_POS_BOTTOM );
            break;
        }
        bld.Append( '|' );
        bld.Append( _caption );
        bld.Append( '|' );
        bld.Append( _value );
        return bld.ToString();
      }
      finally {
        // The return expression has already been evaluated before this finally block runs, so
        // freeing the builder here does not affect the returned string.
        object obj = bld;
        LorlaRel.RTL.__Global.FreeObject( ref obj );
      }
    }

    internal static LorlaRel.RTL.TDictionary<string, object> oControlDict =
        new LorlaRel.RTL.TDictionary<System.String, object>();
    
    public static LorlaRel.RTL.TStringList PrepareComboBoxColorsList(
                                            ) {
      // Entries are added in a fixed order, and the caller receives a new list on every call.
      LorlaRel.RTL.TStringList   list = new LorlaRel.RTL.TStringList();
      list.Add( "FF000000" ) ;
      list.Add( "FF000080" ) ;
      list.Add( "FF0000FF" ) ;
      list.Add( "FF008000" ) ;
      list.Add( "FF00FF00" ) ;
      list.Add( "FF00FFFF" ) ;
      list.Add( "FF6BAED6" ) ;
      list.Add( "FF74C476" ) ;
      list.Add( "FF800000" ) ;
      list.Add( "FF808000" ) ;
      list.Add( "FF808080" ) ;
      list.Add( "FF9E9AC8" ) ;
      list.Add( "FFA4A0A0" ) ;
      list.Add( "FFA63603" ) ;
      list.Add( "FFB3CDE3" ) ;
      list.Add( "FFC0C0C0" ) ;
      list.Add( "FFC0C0FF" ) ;
      list.Add( "FFC0DCC0" ) ;
      list.Add( "FFC0FFC0" ) ;
      list.Add( "FFDF65B0" ) ;
      list.Add( "FFF0CAA6" ) ;
      list.Add( "FFFDBE85" ) ;
      list.Add( "FFFEEBE2" ) ;
      list.Add( "FFFF0000" ) ;
      list.Add( "FFFF00FF" ) ;
      list.Add( "FFFFC0C0" ) ;
      list.Add( "FFFFFF00" ) ;
      list.Add( "FFFFFFC0" ) ;
      list.Add( "FFFFFFFF" ) ;
      return list;
    }

    #endregion

    #region .NET Helpers

    internal static void draw_color( System.Drawing.Graphics _canvas,
                           DRAROVEL_Color _color,
                           System.Drawing.Rectangle _rect,
                           Int32 _cellsize,
                           bool _enabled
                         ) {
      int idx_x, idx_y, cols, rows;
      bool x_odd;
      double a, b;
      byte rb, rg, ra, ag, ab, aa, cr, cb, cg;
      int r, b2, g, r2, g2, b3;
      DRAROVEL_Color color;
      // Enabled draws the given color over white and light-grey cells. Disabled ignores _color,
      // uses FromARGB(0) and draws over darker grey cells.
      if( _enabled ) {
        color = _color;
        ra = 0xFF;
        rb = 0xFF;
        rg = 0xFF;
        aa = 0xC0;
        ab = 0xC0;
        ag = 0xC0;
      } else {
        color = DRAROVEL_Color.FromARGB( 0 );
        ra = 0xC0;
        rb = 0xC0;
        rg = 0xC0;
        aa = 0x88;
        ab = 0x88;
        ag = 0x88;
      }
      // One cell is added beyond the rounded count, and the loops below run to the bound
      // inclusively, so the grid overshoots the rectangle. The Min and Max clamps in the drawing
      // calls cut the overshoot away.
      cols = (int)( LorlaRel.RTL.__Global.RoundS( ( 1.0 * _rect.Width ) / _cellsize ) + 1 );
      rows = (int)( LorlaRel.RTL.__Global.RoundS( ( 1.0 * _rect.Height ) / _cellsize ) + 1 );

      // The alpha becomes a 0..1 weight, and each channel below is (1 - a) * background + a *
      // color. Example: alpha 128 and green 0 over a 255 background give about 0.498 * 255 = 127.
      a = ( 1.0 * color.A ) / 255.0;
      b = 1.0 - a;

      cr = color.R;
      cg = color.G;
      cb = color.B;

      r = (int)LorlaRel.RTL.__Global.RoundS( b * ra + a * cr );
      g = (int)LorlaRel.RTL.__Global.RoundS( b * rg + a * cg );
      b2 = (int)LorlaRel.RTL.__Global.RoundS( b * rb + a * cb );

      r2 = (int)LorlaRel.RTL.__Global.RoundS( b * aa + a * cr );
      g2 = (int)LorlaRel.RTL.__Global.RoundS( b * ab + a * cg );
      b3 = (int)LorlaRel.RTL.__Global.RoundS( b * ag + a * cb );

      System.Drawing.Pen pen;
      System.Drawing.Brush brush;

      for( idx_y = 0; idx_y <= rows; idx_y++ ) {
        // Even rows start with the light tone, and the tone flips after every cell, which
        // alternates the starting tone row by row into a checkerboard.
        x_odd = ( idx_y % 2 ) == 0;
        for( idx_x = 0; idx_x <= cols; idx_x++ ) {
          if( x_odd ) {
            pen = new System.Drawing.Pen(
                      System.Drawing.Color.FromArgb(
                        r, g, b2
                      )
                    );
            brush = new System.Drawing.SolidBrush(
                         System.Drawing.Color.FromArgb(
                           r, g, b2
                         )
                       );

          } else {
            pen = new System.Drawing.Pen(
                      System.Drawing.Color.FromArgb(
                        r2, g2, b3
                      )
                    );
            brush = new System.Drawing.SolidBrush(
                         System.Drawing.Color.FromArgb(
                           r2, g2, b3
                         )
                       );
          }
          // Cells start one pixel inside their slot. Example: Left 0, Right 24, cellsize 8 gives x
          // = 1, 9, 17, and then 24 with width max(0, 24 - 25) = 0, so cells beyond the edge
          // collapse to zero size.
          _canvas.FillRectangle( brush,
                                 Math.Min( _rect.Right, _rect.Left+idx_x*_cellsize+1),
                                 Math.Min( _rect.Bottom, _rect.Top+idx_y*_cellsize+1),
                                 Math.Min( Math.Max( 0, _rect.Right-(_rect.Left+idx_x*_cellsize+1)), _cellsize ),
                                 Math.Min( Math.Max( 0, _rect.Bottom-(_rect.Top+idx_y*_cellsize+1) ), _cellsize )
                               );
          _canvas.DrawRectangle( pen,
                                 Math.Min( _rect.Right, _rect.Left+idx_x*_cellsize+1),
                                 Math.Min( _rect.Bottom, _rect.Top+idx_y*_cellsize+1),
                                 Math.Min( Math.Max( 0, _rect.Right-(_rect.Left+idx_x*_cellsize+1)), _cellsize ),
                                 Math.Min( Math.Max( 0, _rect.Bottom-(_rect.Top+idx_y*_cellsize+1) ), _cellsize )
                               );
          // A new pen and brush are created for each cell, so both are disposed right after use.
          pen.Dispose();
          brush.Dispose();
          x_odd = !x_odd;
        }
      }
    }

    #endregion

    internal static void RegisterPVLPlatformControl( System.String _name,
                                                     Internal.PvlNativeWinForms.MetaClass _class
                                                   ) {
      // The dictionary is recreated here if it has become null, so registration still works after
      // it was cleared to null.
      if ( oControlDict == null ) {
        oControlDict = new LorlaRel.RTL.TDictionary<string, object>();
      }
      // A duplicate name is handled however TDictionary.Add handles duplicates.
      oControlDict.Add( _name, _class );
    }


    /// <summary>
    /// This runs once, before the first use of a static field or method of this class. Reading the
    /// constants does not trigger it, because they are compile-time values.
    /// </summary>
    static __Global() {
      Internal.CoreInitializer.Initialize();
      DRAROVEL_PvlContext.MetaClass.Instance.Register( Internal.WinFormsContext.MetaClass.Instance );
      Unit_WinForms_GisPvl.SelfRegisterPvl();
    }
  }

}
