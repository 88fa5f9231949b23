using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.Common;
using DRAROVEL_ViewerBmp = LorlaRel.NDK.Common.DRAROVEL_ViewerBmp;
using LorlaRel.NDK.GdiPlus;
using LorlaRel.NDK.PVL;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // Legend: the thematic render section of vector params (colours by a field's
  // value where the layer draws), layer statistics over a field.
  public class LegendAndStatisticsTests
  {
    // Three squares side by side (x 0..100, 100..200, 200..300), field VAL = 0, 50, 100.
    private static DRAROVEL_LayerVector Squares()
    {
      var lv = new DRAROVEL_LayerVector { Name = "sq" } ;
      lv.SetCSByEPSG( 3857 ) ;
      lv.AddField( "VAL", DRAROVEL_FieldType.Float, 10, 2 ) ;
      lv.AddField( "NAME", DRAROVEL_FieldType.String, 10, 0 ) ;
      for ( int i = 0; i < 3; i++ )
      {
        var shp = lv.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XY ) ;
        shp.AddPart() ;
        shp.AddPoint( new DRAROVEL_Point( i * 100, 0 ) ) ;
        shp.AddPoint( new DRAROVEL_Point( i * 100 + 100, 0 ) ) ;
        shp.AddPoint( new DRAROVEL_Point( i * 100 + 100, 100 ) ) ;
        shp.AddPoint( new DRAROVEL_Point( i * 100, 100 ) ) ;
        shp.SetField( "VAL", i * 50.0 ) ;
        shp.SetField( "NAME", i == 1 ? "b" : "a" ) ;
      }
      lv.Params.Area.OutlineWidth = 0 ;
      return lv ;
    }

    private static Color Pixel( DRAROVEL_ViewerBmp _vwr, int _x, int _y )
    {
      Color c = ( (Bitmap)_vwr.Bitmap ).GetPixel( _x, _y ) ;
      return Color.FromArgb( c.R, c.G, c.B ) ;
    }

    // Area colour "by renderer", VAL 0..100 from blue to red: the squares draw blue, the
    // colour halfway, red.
    [Fact]
    public void RenderSectionColoursShapesByTheFieldValue()
    {
      var lv = Squares() ;
      lv.Params.Render.Expression = "VAL" ;
      lv.Params.Render.MinVal = 0 ;
      lv.Params.Render.MaxVal = 100 ;
      lv.Params.Render.StartColor = DRAROVEL_Color.Blue ;
      lv.Params.Render.EndColor = DRAROVEL_Color.Red ;
      lv.Params.Area.Color = DRAROVEL_Color.RenderColor ;
      var vwr = new DRAROVEL_ViewerBmp( 300, 100, new DRAROVEL_RendererGdiPlus() ) ;
      vwr.Color = DRAROVEL_Color.White ;
      vwr.Add( lv ) ;
      vwr.VisibleExtent = new DRAROVEL_Extent( 0, 0, 300, 100 ) ;
      vwr.Draw() ;
      Assert.Equal( Color.FromArgb( 0, 0, 255 ), Pixel( vwr, 50, 50 ) ) ;
      Assert.Equal( Color.FromArgb( 128, 0, 128 ), Pixel( vwr, 150, 50 ) ) ;
      Assert.Equal( Color.FromArgb( 255, 0, 0 ), Pixel( vwr, 250, 50 ) ) ;
    }

    // Statistics asked for VAL and NAME are pending until Calculate, which fills count, min,
    // max, mean, sum, standard deviation and the sorted distinct values.
    [Fact]
    public void StatisticsOfAFieldAreCalculatedOnRequest()
    {
      var lv = Squares() ;
      var all = DRAROVEL_StatisticalFunctions.EmptyStatistics() ;
      all.Count = all.Min = all.Max = all.Average = all.Sum = all.StandardDeviation = all.Unique = true ;
      lv.Statistics.Add( "VAL", all ) ;
      var uq = DRAROVEL_StatisticalFunctions.EmptyStatistics() ;
      uq.Unique = true ;
      lv.Statistics.Add( "NAME", uq ) ;
      Assert.True( lv.MustCalculateStatistics() ) ;

      lv.Statistics.Calculate( lv.Extent, null, "", false ) ;

      Assert.False( lv.MustCalculateStatistics() ) ;
      var r = lv.Statistics.Get( "VAL" ) ;
      Assert.Equal( 3, r.Count.Value ) ;
      Assert.Equal( 0, r.Min.Value ) ;
      Assert.Equal( 100, r.Max.Value ) ;
      Assert.Equal( 50, r.Average.Value ) ;
      Assert.Equal( 150, r.Sum.Value ) ;
      Assert.Equal( 40.8248, r.StandardDeviation.Value, 4 ) ;
      Assert.Equal( new object[] { "a", "b" }, lv.Statistics.Get( "NAME" ).Unique.Values ) ;
    }

    // A calculation aborted through BusyEvent (the dialog's Cancel) leaves the request pending;
    // ResetModified then drops it.
    [Fact]
    public void AbortedStatisticsStayPendingUntilReset()
    {
      var lv = Squares() ;
      var f = DRAROVEL_StatisticalFunctions.EmptyStatistics() ;
      f.Max = true ;
      lv.Statistics.Add( "VAL", f ) ;
      ( (DRAROVEL_StatisticsLayer)lv.Statistics ).BusyEvent += ( s, e ) => e.Abort = true ;
      ( (DRAROVEL_StatisticsLayer)lv.Statistics ).FastScanLimit = 1 ;
      lv.Statistics.Calculate( lv.Extent, null, "", true ) ;
      Assert.True( lv.MustCalculateStatistics() ) ;
      lv.Statistics.ResetModified() ;
      Assert.False( lv.MustCalculateStatistics() ) ;
      Assert.Null( lv.Statistics.Get( "VAL" ) ) ;
    }

    // The PVL vector legend wizard, worked page by page as a user would (simple mode, field
    // VAL, full scan, continuous values, area colour from blue to red): OK writes a render
    // section over the scanned range with the area coloured by the renderer.
    [Fact]
    public void VectorWizardSetsTheLayersRenderSection()
    {
      using ( var form = new Form { Width = 400, Height = 300 } )
      {
        form.Show() ;
        var lv = Squares() ;
        var vwr = new DRAROVEL_ViewerBmp( 300, 100, new DRAROVEL_RendererGdiPlus() ) ;
        vwr.Add( lv ) ;
        var wiz = new DRAROVEL_PvlControlLegendVectorWiz( form ) ;
        var window = (Form)wiz.GenericFormInstance.oForm ;
        System.Action next = () => ( (Button)wiz.btnNext.NativeControl ).PerformClick() ;
        window.Shown += ( s, e ) =>
        {
          wiz.rbSimple.Checked = true ;
          next() ;
          wiz.cmbFormula.Text = "VAL" ;
          wiz.rbFullScan.Checked = true ;
          next() ;                                   // the analyze page scans the layer
          wiz.rbContinuous.Checked = true ;
          next() ;
          wiz.rbArea.Checked = true ;
          wiz.rbColor.Checked = true ;
          next() ;
          wiz.cmbColorStart.Value = "ARGB:FF0000FF" ;
          wiz.cmbColorEnd.Value = "ARGB:FFFF0000" ;
          ( (Button)wiz.btnOK.NativeControl ).PerformClick() ;
        } ;

        Assert.Equal( DRAROVEL_PvlModalResult.OK, wiz.Execute( lv, DRAROVEL_ShapeType.Polygon, lv.ParamsList ) ) ;

        var sec = (DRAROVEL_ParamsSectionVector)lv.ParamsList[ lv.ParamsList.Count - 1 ] ;
        Assert.Equal( "VAL", sec.Render.Expression ) ;
        Assert.Equal( 0, sec.Render.MinVal ) ;
        Assert.Equal( 100, sec.Render.MaxVal ) ;
        Assert.Equal( DRAROVEL_Color.Blue.ARGB, sec.Render.StartColor.ARGB ) ;
        Assert.Equal( DRAROVEL_Color.Red.ARGB, sec.Render.EndColor.ARGB ) ;
        Assert.Equal( DRAROVEL_Color.RenderColor.ARGB, sec.Area.Color.ARGB ) ;
      }
    }

    private static bool hasColor( Bitmap _bmp, Rectangle _r, Color _c )
    {
      for ( int y = _r.Top ; y < _r.Bottom ; y++ )
        for ( int x = _r.Left ; x < _r.Right ; x++ )
        {
          Color p = _bmp.GetPixel( x, y ) ;
          if ( p.R == _c.R && p.G == _c.G && p.B == _c.B ) return true ;
        }
      return false ;
    }

    // The legend printed through the print manager lists the render's two zones of the layer
    // (VAL 0..50 blue, 50..100 red) with an area icon each, not the section's own colour.
    [Fact]
    public void PrintedLegendShowsTheRenderZones()
    {
      var ( form, wnd ) = ViewerWindowTests.Window() ;
      using ( form )
      {
        var lv = Squares() ;
        lv.Params.Render.Expression = "VAL" ;
        lv.Params.Render.MinVal = 0 ;
        lv.Params.Render.MaxVal = 100 ;
        lv.Params.Render.Zones = 2 ;
        lv.Params.Render.StartColor = DRAROVEL_Color.Blue ;
        lv.Params.Render.EndColor = DRAROVEL_Color.Red ;
        lv.Params.Area.Color = DRAROVEL_Color.RenderColor ;
        lv.Params.Marker.ShowLegend = lv.Params.Line.ShowLegend = lv.Params.Labels.ShowLegend = false ;
        wnd.Add( lv ) ;
        var legend = new DRAROVEL_ControlLegend { Dock = DockStyle.Left, ForeColor = Color.Black } ;
        form.Controls.Add( legend ) ;
        legend.GIS_Viewer = wnd ;

        using ( var doc = new PrintDocument() )
        using ( var printer = new DRAROVEL_PrinterPreview( doc ) )
        using ( var pm = new DRAROVEL_PrintManager() )
        {
          var legendRect = new Rectangle( 0, 0, printer.PrintArea.Width / 2, printer.PrintArea.Height / 2 ) ;
          pm.PrintPageEvent = ( s, e ) => e.PrintManager.DrawControl( legend, legendRect ) ;
          double sc = 0 ;
          pm.Print( wnd, printer, ref sc ) ;

          Bitmap page = printer.Bitmap ;
          Assert.True( hasColor( page, legendRect, Color.Blue ) ) ;
          Assert.True( hasColor( page, legendRect, Color.Red ) ) ;
          Assert.True( hasColor( page, legendRect, Color.Black ) ) ;   // layer caption and zone ranges
        }
      }
    }

    // Rules of the render: with the range split at the average (second range 0..50 in 5 zones,
    // main range 50..100 in 5 zones) the second range takes the lower half of the ramp; a shape
    // without a value keeps the section's own ("by renderer") colour.
    [Fact]
    public void SplitRangeSharesTheRampAndAMissingValueIsNotRendered()
    {
      var lv = Squares() ;
      var r = lv.Params.Render ;
      r.Expression = "[VAL]" ;
      r.MinValEx = 0 ; r.MaxValEx = 50 ; r.ZonesEx = 5 ;
      r.MinVal = 50 ; r.MaxVal = 100 ; r.Zones = 5 ;
      r.StartColor = DRAROVEL_Color.Blue ;
      r.EndColor = DRAROVEL_Color.Red ;
      lv.Params.Area.Color = DRAROVEL_Color.RenderColor ;
      var shapes = new System.Collections.Generic.List<DRAROVEL_Shape>() ;
      foreach ( DRAROVEL_Shape shp in lv.Items ) shapes.Add( shp ) ;
      Assert.Equal( DRAROVEL_Color.Blue.ARGB, shapes[ 0 ].Params.Area.Color.ARGB ) ;                    // 0: start
      Assert.Equal( DRAROVEL_Color.FromRGB( 128, 0, 128 ).ARGB, shapes[ 1 ].Params.Area.Color.ARGB ) ;  // 50: middle
      Assert.Equal( DRAROVEL_Color.Red.ARGB, shapes[ 2 ].Params.Area.Color.ARGB ) ;                     // 100: end

      var none = lv.CreateShape( DRAROVEL_ShapeType.Polygon ) ;
      Assert.Equal( DRAROVEL_Color.RenderColor.ARGB, none.Params.Area.Color.ARGB ) ;
    }

    // The distinct values stop at the limit given in the Unique item's Params.
    [Fact]
    public void UniqueValuesStopAtTheirLimit()
    {
      var lv = Squares() ;
      var f = DRAROVEL_StatisticalFunctions.EmptyStatistics() ;
      f.Unique = true ;
      lv.Statistics.Add( "VAL", f ).Unique.Params = new object[] { 2 } ;
      lv.Statistics.Calculate( lv.Extent, null, "", false ) ;
      Assert.Equal( new object[] { 0.0, 50.0 }, lv.Statistics.Get( "VAL" ).Unique.Values ) ;
    }
  }
}
