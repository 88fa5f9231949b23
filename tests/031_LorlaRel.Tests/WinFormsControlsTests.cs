/*
 * Covers the WinForms dialogs, the print preview, PVL form ownership and the value validators, and
 * each test builds its own form or dialog. onShown scripts a modal dialog from inside its message
 * loop, so values are captured there and asserted only after Execute returns. hasColor searches a
 * rendered page for a colour. PvlTextValidator gives the PVL validator a plain string and a flag
 * in place of an edit control and its font.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // The WinForms dialogs and controls around the viewer window: the coordinate system dialogs
  // (chooser and setup over the CS catalogue) and the print preview control, run under Xvfb.
  // A modal dialog is worked from its Shown event, as a user would, and closed with OK.
  public class WinFormsControlsTests
  {
    /// <summary>
    /// The finally runs even when the action throws and sets Cancel only if the action left no
    /// result, so the modal dialog closes and Execute does not block the test.
    /// </summary>
    private static void onShown( Form _dlg, Action _act )
    {
      _dlg.Shown += ( s, e ) =>
      {
        try { _act() ; }
        finally { if ( _dlg.Visible && _dlg.DialogResult == DialogResult.None ) _dlg.DialogResult = DialogResult.Cancel ; }
      } ;
    }

    [Fact]
    public void CsDialogChoosingEpsgSystemSetsViewerCS()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      {
        // With a geographic system on the viewer, the dialog should open with its geographic
        // option checked; that state can only be read inside the action, while the dialog is
        // showing.
        wnd.CS = DRAROVEL_CSFactory.ByEPSG( 4326 ) ;
        using ( var dlg = new DRAROVEL_ControlCSSystem() )
        {
          bool geogChecked = false ;
          onShown( dlg, () =>
          {
            geogChecked = dlg.rbGeogCS.Checked ;           // opened on the viewer's system
            dlg.rbProjCS.Checked = true ;
            dlg.projHelper.ByEPSG( 32633 ) ;
            dlg.btnOK.PerformClick() ;
          } ) ;
          Assert.Equal( DialogResult.OK, dlg.Execute( wnd.CS ) ) ;
          Assert.True( geogChecked ) ;
          wnd.CS = dlg.CS ;
        }
        Assert.IsType<DRAROVEL_CSProjectedCoordinateSystem>( wnd.CS ) ;
        Assert.Equal( 32633, wnd.CS.EPSG ) ;
        // The projected system built from EPSG 32633 keeps 4326 as its base geographic system.
        Assert.Equal( 4326, ( (DRAROVEL_CSProjectedCoordinateSystem)wnd.CS ).Geocs.EPSG ) ;
      }
    }

    [Fact]
    public void CsSetupDialogEditsProjectionIntoCustomSystem()
    {
      using ( var dlg = new DRAROVEL_ControlCSSystemSetup() )
      {
        string shownMeridian = null ;
        onShown( dlg, () =>
        {
          shownMeridian = dlg.edtProjcsCentralMeridian.Text ;
          dlg.edtProjcsCentralMeridian.Text = "9E" ;
          dlg.btnOK.PerformClick() ;
        } ) ;
        Assert.Equal( DialogResult.OK, dlg.Execute( DRAROVEL_CSFactory.ByEPSG( 32633 ) ) ) ;
        Assert.Equal( "15°00'00.00\"E", shownMeridian ) ;    // UTM zone 33: Transverse Mercator at 15°E

        var cs = Assert.IsType<DRAROVEL_CSProjectedCoordinateSystem>( dlg.CS ) ;
        // The edited meridian makes this a custom system with no code; the meridian is stored in
        // radians (9° is about 0.157), and the zone's false easting is kept.
        Assert.Equal( 0, cs.EPSG ) ;                          // a custom system has no code
        Assert.Equal( 9 * Math.PI / 180, cs.Projection.CentralMeridian, 9 ) ;
        Assert.Equal( 500000, cs.Projection.FalseEasting, 6 ) ;

        // its WKT reads back into the same projection
        var back = (DRAROVEL_CSProjectedCoordinateSystem)DRAROVEL_CSFactory.ByWKT( cs.FullWKT ) ;
        // 9807 is the EPSG code of the Transverse Mercator method and 6326 that of the WGS 84
        // datum, so the WKT round trip keeps both along with the edited meridian.
        Assert.Equal( 9807, back.Projection.EPSG ) ;
        Assert.Equal( 9 * Math.PI / 180, back.Projection.CentralMeridian, 9 ) ;
        Assert.Equal( 6326, back.Geocs.Datum.EPSG ) ;
      }
    }

    [Fact]
    public void CsSetupDialogRefusesOkForBadParameterText()
    {
      using ( var dlg = new DRAROVEL_ControlCSSystemSetup() )
      {
        bool okWithBadText = true, okAgain = false ;
        onShown( dlg, () =>
        {
          // This text is no number with either decimal separator; the verify handler is called
          // directly with the edit as sender, so its check runs at once.
          dlg.edtProjcsScaleFactor.Text = "0,9996x" ;
          dlg.doProjcsVerify( dlg.edtProjcsScaleFactor, EventArgs.Empty ) ;
          okWithBadText = dlg.btnOK.Enabled ;
          dlg.edtProjcsScaleFactor.Text = "0.9996" ;
          dlg.doProjcsVerify( dlg.edtProjcsScaleFactor, EventArgs.Empty ) ;
          okAgain = dlg.btnOK.Enabled ;
        } ) ;
        // The result is Cancel because the action never clicks OK, and onShown then closes the
        // dialog with Cancel.
        Assert.Equal( DialogResult.Cancel, dlg.Execute( DRAROVEL_CSFactory.ByEPSG( 32633 ) ) ) ;
        Assert.False( okWithBadText ) ;
        Assert.True( okAgain ) ;
      }
    }

    private static bool hasColor( Bitmap _bmp, Color _c )
    {
      // Samples every second pixel across and down and compares RGB only, so alpha is ignored and
      // a patch of the colour narrower than two pixels can be missed.
      for ( int y = 0 ; y < _bmp.Height ; y += 2 )
        for ( int x = 0 ; x < _bmp.Width ; x += 2 )
        {
          Color p = _bmp.GetPixel( x, y ) ;
          if ( p.R == _c.R && p.G == _c.G && p.B == _c.B ) return true ;
        }
      return false ;
    }

    [Fact]
    public void PrintPreviewShowsPrintedPage()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      using ( var doc = new PrintDocument() )
      using ( var pm = new DRAROVEL_PrintManager() )
      {
        wnd.Color = DRAROVEL_Color.White ;
        wnd.Add( ViewerWindowTests.Square( "blue", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
        var preview = new DRAROVEL_ControlPrintPreview { Size = new Size( 300, 400 ), GIS_Viewer = wnd } ;
        form.Controls.Add( preview ) ;
        // Each page draws the viewer's whole extent into a 200 x 200 rectangle of the page.
        pm.PrintPageEvent = ( s, e ) =>
        {
          double scale = 0 ;
          e.PrintManager.DrawMap( wnd, wnd.Extent, new Rectangle( 0, 0, 200, 200 ), ref scale ) ;
        } ;

        preview.Preview( 1, doc, pm ) ;
        var page = (Bitmap)preview.pbPrinting.Image ;
        Assert.True( hasColor( page, Color.Blue ) ) ;
        Assert.True( preview.IsLastPage ) ;

        // a custom page (A4 across, hundredths of an inch) sets the previewed page's shape
        double sc = 0 ;
        preview.Preview( 1, doc, pm, "<Page Width=\"1169\" Height=\"827\"/>", ref sc ) ;
        // A page 1169 wide by 827 high is landscape.
        Assert.True( preview.PageSize.Width > preview.PageSize.Height ) ;
        Assert.True( hasColor( (Bitmap)preview.pbPrinting.Image, Color.Blue ) ) ;
      }
    }

    // A PVL form and a PVL wizard opened over a PVL modal dialog take the dialog's window as
    // their owner.
    [Fact]
    public void FormAndWizardOpenedOverAModalDialogAreOwnedByItsWindow()
    {
      using ( var form = new Form() )
      {
        form.Show() ;
        var dlg = new LorlaRel.NDK.PVL.DRAROVEL_ControlSizeForm( form ) ;
        var window = (Form)dlg.GenericFormInstance.oForm ;

        var frm = new LorlaRel.NDK.PVL.DRAROVEL_PvlForm( dlg ) ;
        var wiz = new LorlaRel.NDK.PVL.DRAROVEL_PvlControlLegendVectorWiz( dlg ) ;

        // The owner is the dialog's window, taken from its form instance, and not the dialog
        // object or the outer form.
        Assert.Same( window, ( (Internal.PvlFormWindowBase)frm.GenericFormInstance.oForm ).OwnerControl ) ;
        Assert.Same( window, ( (Internal.PvlFormWindowBase)wiz.GenericFormInstance.oForm ).OwnerControl ) ;
      }
    }

    // PVL validator over a plain text, as its edit helpers see it.
    private class PvlTextValidator : LorlaRel.NDK.PVL.DRAROVEL_ValueValidator
    {
      /// <summary>
      /// Text stands in for an edit control's text; Alarm records whether the alarm font or the
      /// default font was set last.
      /// </summary>
      internal string Text = "" ;
      internal bool Alarm ;
      protected internal override void setText( string _text ) { Text = _text ; }
      protected internal override string getText() { return Text ; }
      protected internal override void setFontAlarm() { Alarm = true ; }
      protected internal override void setFontDefault() { Alarm = false ; }
    }

    [Fact]
    public void ValueValidatorsFlagTextThatIsNoNumberAfterAGoodValue()
    {
      using ( var edit = new TextBox() )
      {
        var v = new DRAROVEL_ValueValidatorEditHelper( edit ) ;
        v.Value = 50 ;                                            // a good value (range 0 to 100)
        Assert.True( v.Valid() ) ;
        edit.Text = "5x" ;                                        // then text that is no number
        Assert.False( v.Valid() ) ;
        // The edit helper marks bad text by turning the edit's fore colour red.
        Assert.Equal( Color.Red, edit.ForeColor ) ;
      }

      var p = new PvlTextValidator() ;
      p.Value = 50 ;
      // The PVL validator re-reads its text only when doChangeValue is called, so the call follows
      // each change; the TextBox helper above is given no such call.
      p.doChangeValue() ;
      Assert.True( p.Valid() ) ;
      p.Text = "5x" ;
      p.doChangeValue() ;
      Assert.False( p.Valid() ) ;
      Assert.True( p.Alarm ) ;
    }
  }
}
