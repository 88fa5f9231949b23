/*
 * Drives several WinForms and raster pieces end to end. These are a modal simple print preview
 * inspected from an Application.Idle handler, a tree list whose nodes share one selection list,
 * the pipeline parameter editor's pick list, a multiply overlay of two small grids, and a thread
 * that waits for a viewer to stop being busy. The dialog tests do their clicks inside Shown or
 * Idle handlers because Execute and Preview block until the form closes.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Internal;
using LorlaRel.NDK;
using LorlaRel.NDK.PVL;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // Files of 031 that came in from the left-out list, under Xvfb: the simple print
  // preview (PVL wrapper, WinForms component, preview form), the legend tree list, the pipeline
  // parameters editor's pick lists, the grid overlay and the wait-for-not-busy thread.
  public class LeftOutFilesTests
  {
    [Fact]
    public void SimplePreviewOpensTheFormShowingThePrintedPage()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      using ( var pm = new DRAROVEL_PrintManager() )
      {
        wnd.Color = DRAROVEL_Color.White ;
        wnd.Add( ViewerWindowTests.Square( "blue", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
        pm.PrintPageEvent = ( s, e ) =>
        {
          double scale = 0 ;
          // Draws the whole window extent into a 200 by 200 rectangle of the page; scale is passed
          // by ref and not checked afterwards.
          e.PrintManager.DrawMap( wnd, wnd.Extent, new Rectangle( 0, 0, 200, 200 ), ref scale ) ;
        } ;

        string caption = null, pageNo = null ;
        bool blue = false, nextShown = true ;
        // Runs while the modal preview pumps messages. It returns early until the preview bitmap
        // exists, then samples every second pixel in both directions for pure blue, and finally
        // cancels the form so that Preview returns.
        EventHandler idle = ( s, e ) =>
        {
          var frm = Application.OpenForms.OfType<DRAROVEL_ControlPrintPreviewForm>().FirstOrDefault() ;
          var page = frm?.GIS_Viewer_Preview.pbPrinting.Image as Bitmap ;
          if ( page == null ) return ;
          caption = frm.Text ;
          pageNo = frm.lblPageNumber.Text ;
          nextShown = frm.btnNextPage.Visible ;
          for ( int y = 0 ; y < page.Height && !blue ; y += 2 )
            for ( int x = 0 ; x < page.Width && !blue ; x += 2 )
              blue = page.GetPixel( x, y ).ToArgb() == Color.Blue.ToArgb() ;
          frm.DialogResult = DialogResult.Cancel ;
        } ;
        // The handler is removed in finally so that a failed preview does not leave it attached
        // for later tests.
        Application.Idle += idle ;
        try
        {
          var dlg = new DRAROVEL_PvlControlPrintPreviewSimple( wnd ) ;
          Assert.IsType<lorlarel.ndk.pvl.DRAROVEL_ControlPrintPreviewSimple>( dlg.oFormInstance ) ;
          dlg.GIS_Viewer = wnd ;
          dlg.Preview( pm ) ;                                     // modal: returns once closed
        }
        finally { Application.Idle -= idle ; }

        Assert.Equal( LorlaRel.NDK.__Global.GIS_RS_PREVIEW_DLG, caption ) ;
        Assert.Equal( "1", pageNo ) ;
        Assert.False( nextShown ) ;                               // one page only
        Assert.True( blue ) ;
      }
    }

    [Fact]
    public void TreeListKeepsOneSharedSelection()
    {
      // The tree keeps its selection in this list; the asserts below read the list directly to
      // check that setting tree.Selected leaves only minor in it.
      var selected = new LorlaRel.RTL.TList<DRAROVEL_TreeNode>() ;
      var tree = new DRAROVEL_TreeList( selected ) ;
      var roads = tree.AddChild( null, "roads" ) ;
      var rivers = tree.AddChild( null, "rivers" ) ;
      var main = tree.AddChild( roads, "main" ) ;
      var minor = tree.AddChild( roads, "minor" ) ;

      // Count is 2 with four nodes added, matching the two nodes added with a null parent.
      Assert.Equal( 2, tree.Count ) ;
      Assert.Same( roads, main.Parent ) ;
      Assert.Equal( 1, minor.Level ) ;
      Assert.Same( minor, main.GetNextSibling() ) ;
      Assert.Same( roads, rivers.GetPrevSibling() ) ;

      main.Selected = true ;
      rivers.Selected = true ;
      Assert.Same( main, tree.Selected ) ;                        // first selected, in order
      tree.Selected = minor ;                                     // exclusive
      Assert.Equal( new[] { minor }, selected.ToArray() ) ;
      Assert.False( main.Selected ) ;
      Assert.False( rivers.Selected ) ;

      roads.Expand( true ) ;
      Assert.True( main.Expanded && minor.Expanded ) ;
    }

    [Fact]
    public void PipelineEditorOffersThePredefinedValuesAndStoresTheChoice()
    {
      var op = new PipelineFilterArithmeticMean( new DRAROVEL_Pipeline(), "ArithmeticMean", 1 ) ;
      op.Params.Clear() ;
      op.Params.Add( new DRAROVEL_PipelineParameter { Name = "BlockSize", Required = true, Predefined = "!3|5|7", Value = "5" } ) ;
      op.Params.Add( new DRAROVEL_PipelineParameter { Name = "Source", Default = "dem" } ) ;
      using ( var dlg = new DRAROVEL_PipelineParamsEditor() )
      {
        string[] offered = null ;
        string shown = null ;
        dlg.Shown += ( s, e ) =>
        {
          // Clicking column 2 of row 0 fills the pick list for BlockSize; SelectedIndex 2 picks
          // the third entry, 7, which OK writes back into the parameter.
          dlg.doGridCellClick( dlg.gridParams, new DataGridViewCellEventArgs( 2, 0 ) ) ;
          offered = dlg.cmbValues.Items.Cast<object>().Select( i => i.ToString() ).ToArray() ;
          shown = dlg.cmbValues.Text ;
          dlg.cmbValues.SelectedIndex = 2 ;
          dlg.btnOK.PerformClick() ;
        } ;
        Assert.Equal( DialogResult.OK, dlg.Execute( op ) ) ;
        Assert.Equal( new[] { "3", "5", "7" }, offered ) ;
        Assert.Equal( "5", shown ) ;
        Assert.Equal( "7", op.Params[ 0 ].Value ) ;
        Assert.Equal( "dem", op.Params[ 1 ].Value ) ;             // empty: its default
      }
    }

    [Fact]
    public void PipelineEditorShowsTheCellValueInAnOpenPickList()
    {
      var op = new PipelineFilterArithmeticMean( new DRAROVEL_Pipeline(), "ArithmeticMean", 1 ) ;
      op.Params.Clear() ;
      op.Params.Add( new DRAROVEL_PipelineParameter { Name = "BlockSize", Predefined = "?3|5|7", Value = "9" } ) ;
      using ( var dlg = new DRAROVEL_PipelineParamsEditor() )
      {
        string shown = null ;
        dlg.Shown += ( s, e ) =>
        {
          dlg.doGridCellClick( dlg.gridParams, new DataGridViewCellEventArgs( 2, 0 ) ) ;
          shown = dlg.cmbValues.Text ;
          dlg.btnOK.PerformClick() ;
        } ;
        Assert.Equal( DialogResult.OK, dlg.Execute( op ) ) ;
        Assert.Equal( "9", shown ) ;                               // the value, not "3|5|7"
        Assert.Equal( "9", op.Params[ 0 ].Value ) ;
      }
    }

    /// <summary>
    /// Builds a 4-column by 3-row grid over the extent and fills row r, column c with _value + c,
    /// so values differ by column and repeat down the rows.
    /// </summary>
    private static DRAROVEL_LayerPixel grid( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_Extent _ext, float _value )
    {
      var lp = new DRAROVEL_LayerPixel() ;
      lp.Build( true, _cs, _ext, 4, 3 ) ;
      var lck = lp.LockPixels( _ext, _cs, true ) ;
      for ( int r = lck.Bounds.Top ; r <= lck.Bounds.Bottom ; r++ )
        for ( int c = lck.Bounds.Left ; c <= lck.Bounds.Right ; c++ )
          lck.Grid[ r ][ c ] = _value + c ;
      lp.UnlockPixels( ref lck ) ;
      return lp ;
    }

    [Fact]
    public void GridOverlayMultipliesTwoGridsCellByCell()
    {
      var cs = DRAROVEL_CSFactory.ByEPSG( 32633 ) ;
      var ext = new DRAROVEL_Extent( 500000, 5499970, 500040, 5500000 ) ;
      var ovl = new Ins
      {
        SourceLayer1 = grid( cs, ext, 1 ),
        SourceLayer2 = grid( cs, ext, 10 ),
        DestinationLayer = grid( cs, ext, 0 ),
        Extent = ext,
        Operation = OLMOp.olmMultiply
      } ;
      ovl.Execute() ;

      var lck = ovl.DestinationLayer.LockPixels( ext, cs, false ) ;
      // Source 1 holds 1 + c and source 2 holds 10 + c, so cell [0][0] is 1 * 10 and cell [2][3]
      // is 4 * 13 = 52. That is also the largest product, hence MaxHeight 52.
      Assert.Equal( 1 * 10, lck.Grid[ 0 ][ 0 ] ) ;
      Assert.Equal( 4 * 13, lck.Grid[ 2 ][ 3 ] ) ;
      ovl.DestinationLayer.UnlockPixels( ref lck ) ;
      Assert.Equal( 52, ovl.DestinationLayer.MaxHeight ) ;
    }

    [Fact]
    public void WaitForNotBusyThreadRunsItsProcOnceTheViewerIsFree()
    {
      var vwr = new DRAROVEL_Viewer( null ) ;
      // The viewer is marked busy so that the thread cannot run its Proc until BusyRelease is
      // called.
      vwr.BusyPrepare( null, "loading" ) ;
      object got = null ;
      using ( var done = new ManualResetEventSlim() )
      {
        var th = new WaitForNotBusyThread( true ) { Viewer = vwr, Context = "ctx", Proc = c => { got = c ; done.Set() ; } } ;
        th.Start() ;
        Assert.False( done.Wait( 200 ) ) ;                        // waits while busy
        // The viewer's waitForNotBusyRuns is 1 while the thread waits, and 0 once it has finished.
        Assert.Equal( 1, vwr.waitForNotBusyRuns ) ;
        vwr.BusyRelease( null ) ;
        Assert.True( done.Wait( 5000 ) ) ;
        // Joins thnd, for up to 5 seconds, before the counter is read, so the check does not race
        // the thread's exit.
        th.thnd.Join( 5000 ) ;
      }
      Assert.Equal( "ctx", got ) ;
      Assert.Equal( 0, vwr.waitForNotBusyRuns ) ;
    }
  }
}
