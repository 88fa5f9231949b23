/*
 * Drives the PVL controls against real WinForms. A context on a shown form creates native
 * controls, places them scaled by its PPI settings and keeps them in sync with the PVL properties.
 * Dialogs run modally, with their buttons clicked from the window's Shown handler, since Execute
 * blocks while the window is up.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.PVL;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // The PVL platform layer on WinForms, under Xvfb: a PVL context on a WinForms parent creates the
  // native controls through the registered WinForms classes, and a PVL modal dialog runs in its
  // own WinForms window, worked from its Shown event as a user would.
  public class PvlControlsTests
  {
    /// <summary>
    /// The parent is shown before use so child controls are created on a live window; callers
    /// dispose it.
    /// </summary>
    private static Form parent()
    {
      var form = new Form { Width = 400, Height = 300 } ;
      form.Show() ;
      return form ;
    }

    [Fact]
    public void ContextCreatesWinFormsControlsInItsParent()
    {
      using ( var form = parent() )
      {
        var ctx = new DRAROVEL_PvlContext( form ) ;

        var chk = new DRAROVEL_PvlCheckBox( ctx ) ;
        chk.Caption = "Labels" ;
        chk.Checked = true ;
        // Left and top come from the context margins, with width 120 and the two remaining sizes
        // left null.
        chk.Place( 120, 0, null, ctx.HMargin, null, ctx.VMargin ) ;

        var tree = new DRAROVEL_PvlTree( ctx ) ;
        tree.CreateRoot() ;
        var layers = tree.Root.CreateNode( "Layers", 0 ) ;
        layers.CreateNode( "roads", 0 ) ;

        var box = form.Controls.OfType<CheckBox>().Single() ;
        Assert.Same( box, chk.NativeControl ) ;
        Assert.Equal( "Labels", box.Text ) ;
        Assert.True( box.Checked ) ;
        Assert.Equal( new Point( 8, 8 ), box.Location ) ;       // the context's margins (PPI 96)

        var view = form.Controls.OfType<TreeView>().Single() ;
        Assert.Equal( "Layers", view.Nodes[ 0 ].Text ) ;
        Assert.Equal( "roads", view.Nodes[ 0 ].Nodes[ 0 ].Text ) ;
        // Each native tree node carries its PVL node in Tag.
        Assert.Same( layers, view.Nodes[ 0 ].Tag ) ;

        box.Checked = false ;                                     // the user's change reads back
        Assert.False( chk.Checked ) ;
      }
    }

    // A node created at index 0 of a parent that already has children goes first, in the
    // toolkit list and in the native tree alike.
    [Fact]
    public void TreeNodeCreatedAtAnIndexIsInsertedThere()
    {
      using ( var form = parent() )
      {
        var ctx = new DRAROVEL_PvlContext( form ) ;
        var tree = new DRAROVEL_PvlTree( ctx ) ;
        tree.CreateRoot() ;
        var layers = tree.Root.CreateNode( "Layers", 0 ) ;
        layers.CreateNode( "roads" ) ;
        layers.CreateNode( "rivers" ) ;
        // Index 0 puts towns before roads and rivers, which were appended in creation order.
        layers.CreateNode( "towns", 0 ) ;

        var view = form.Controls.OfType<TreeView>().Single() ;
        Assert.Equal( new[] { "towns", "roads", "rivers" },
                      view.Nodes[ 0 ].Nodes.Cast<TreeNode>().Select( n => n.Text ).ToArray() ) ;
      }
    }

    [Fact]
    public void SizeDialogValidatesTheTypedSizeAndReturnsIt()
    {
      using ( var form = parent() )
      {
        var dlg = new DRAROVEL_ControlSizeForm( form ) ;
        // Units are filled before the window opens so that mm can be selected in the Shown
        // handler.
        dlg.FillUnits( false ) ;
        var window = (Form)dlg.GenericFormInstance.oForm ;
        var edit = (TextBox)dlg.spnFactor.NativeControl ;
        Color tooLarge = Color.Empty, valid = Color.Empty ;

        window.Shown += ( s, e ) =>
        {
          // Setting Text validates at once, so the colour read right afterwards shows the verdict.
          edit.Text = "70000" ;                                   // above 65535
          tooLarge = edit.ForeColor ;
          edit.Text = "2.5" ;
          valid = edit.ForeColor ;
          ( (ComboBox)dlg.cmbUnits.NativeControl ).SelectedItem = "mm" ;
          ( (Button)dlg.btnOK.NativeControl ).PerformClick() ;
        } ;

        Assert.Equal( DRAROVEL_PvlModalResult.OK, dlg.Execute() ) ;
        Assert.Equal( Color.Red, tooLarge ) ;
        Assert.Equal( SystemColors.WindowText, valid ) ;
        Assert.Equal( 2.5, dlg.vvedtValue.Value ) ;
        Assert.Equal( "mm", dlg.cmbUnits.Text ) ;
      }
    }

    [Fact]
    public void SizeDialogCancelReportsCancel()
    {
      using ( var form = parent() )
      {
        var dlg = new DRAROVEL_ControlSizeForm( form ) ;
        var window = (Form)dlg.GenericFormInstance.oForm ;
        window.Shown += ( s, e ) => ( (Button)dlg.btnCancel.NativeControl ).PerformClick() ;

        DRAROVEL_PvlModalResult reported = DRAROVEL_PvlModalResult.None ;
        // The callback receives the same result that Execute returns.
        Assert.Equal( DRAROVEL_PvlModalResult.Cancel, dlg.Execute( r => reported = r ) ) ;
        Assert.Equal( DRAROVEL_PvlModalResult.Cancel, reported ) ;
      }
    }

    [Fact]
    public void CsDialogOpenedOnViewerSetsItsCoordinateSystem()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      {
        wnd.CS = DRAROVEL_CSFactory.ByEPSG( 4326 ) ;
        var dlg = new DRAROVEL_PvlControlCSSystem( wnd ) ;
        // The native WinForms form behind the PVL dialog, used to tick the projected option and
        // choose EPSG 32633 directly.
        var native = (DRAROVEL_ControlCSSystem)( (DRAROVEL_PvlSystemForm)dlg.oFormInstance ).oForm ;
        native.Shown += ( s, e ) =>
        {
          native.rbProjCS.Checked = true ;
          native.projHelper.ByEPSG( 32633 ) ;
          native.btnOK.PerformClick() ;
        } ;

        Assert.Equal( DRAROVEL_PvlModalResult.OK, dlg.Execute( wnd.CS, null ) ) ;
        // The chosen system is read from dlg.CS and assigned to the viewer.
        wnd.CS = dlg.CS ;
        Assert.Equal( 32633, wnd.CS.EPSG ) ;
      }
    }

    [Fact]
    public void FormShownModelessReportsItsClose()
    {
      using ( var form = parent() )
      {
        var frm = new DRAROVEL_PvlForm( form ) ;
        bool shown = false, closed = false, reported = false ;
        frm.OnShow  = s => shown = true ;
        frm.OnClose = s => closed = true ;

        // DoEvents processes the pending messages so that the show and close callbacks fire before
        // the asserts.
        frm.Show( r => reported = true ) ;                        // returns at once
        Application.DoEvents() ;
        var window = (Form)frm.GenericFormInstance.oForm ;
        Assert.True( window.Visible ) ;
        Assert.True( shown ) ;
        Assert.False( reported ) ;

        frm.Close() ;
        Application.DoEvents() ;
        Assert.True( closed ) ;
        Assert.True( reported ) ;
      }
    }

    [Fact]
    public void ControlsScaleTheirPlaceByTheContextPpiFix()
    {
      using ( var form = parent() )
      {
        // PPI 144 with a factor of 1.5: positions and sizes in PVL units are multiplied by 1.5 on
        // the native control.
        var ctx = new DRAROVEL_PvlContext( form, 144, 1.5f, 1f, false ) ;
        var lbl = new DRAROVEL_PvlLabel( ctx ) ;
        lbl.Place( 100, 20, null, 10, null, 4 ) ;

        var native = (Label)lbl.NativeControl ;
        // Place(100, 20, null, 10, null, 4) becomes left 10 * 1.5 = 15, top 4 * 1.5 = 6, and a
        // size of 150 by 30.
        Assert.Equal( new Rectangle( 15, 6, 150, 30 ), native.Bounds ) ;
        Assert.Equal( 100, lbl.Width ) ;                          // read back in PVL units
        Assert.Equal( 10, lbl.Left ) ;
      }
    }
  }
}
