/*
 * Shows a map viewer's layers as a checkbox tree, each with a colour sample taken from its vector
 * area params, and writes check changes back to the layer's Active flag before invalidating the
 * map. Fill rebuilds the tree from viewer.Items. The filling flag stops the AfterCheck handler
 * from treating the rebuilt Checked values as user edits. SubscribedEvent compares the listed
 * nodes with the viewer's current layers and refills only when they differ. For printing,
 * DrawLegend draws the checked entries scaled to a rectangle, and CreateCopy and FreeCopy make and
 * dispose a hidden copy bound to the same viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

using DRAROVEL_Type = System.String ;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>What the legend lists: the layers, or the layers grouped as the viewer's hierarchy.</summary>
  public enum DRAROVEL_ControlLegendMode
  {
    Layers,
    Groups
  }

  /// <summary>
  ///   Legend of a viewer window: lists the viewer's layers (top layer first unless
  ///   ReverseOrder) with the colour they are drawn in; unchecking a layer hides it in the map.
  ///   Follows the viewer (IGIS_Subscribe) and prints itself (IGIS_PrintableControl).
  /// </summary>
  [ToolboxItem( true )]
  [Description( "Legend of the layers of a map viewer." )]
  public partial class DRAROVEL_ControlLegend : UserControl, IGIS_Subscribe, IGIS_PrintableControl
  {
    internal readonly TreeView tree ;
    internal DRAROVEL_ViewerWnd viewer ;
    internal DRAROVEL_Type internalNameValue ;
    internal bool compactView ;
    internal bool reverseOrder ;
    internal DRAROVEL_ControlLegendMode mode ;
    internal bool filling ;

    public DRAROVEL_ControlLegend()
    {
      tree = new TreeView() ;
      tree.Dock = DockStyle.Fill ;
      tree.CheckBoxes = true ;
      tree.ShowLines = false ;
      tree.ShowRootLines = false ;
      tree.DrawMode = TreeViewDrawMode.OwnerDrawText ;
      tree.AfterCheck += doAfterCheck ;
      tree.DrawNode += doDrawNode ;
      Controls.Add( tree ) ;
      Size = new Size( 160, 200 ) ;
    }

    protected override void Dispose( bool _disposing )
    {
      // Clearing the viewer through the property unsubscribes this legend before the control goes
      // away.
      if ( _disposing )
        GIS_Viewer = null ;
      base.Dispose( _disposing ) ;
    }

    #region properties

    /// <summary>The viewer whose layers are listed.</summary>
    [DefaultValue( null )]
    public DRAROVEL_ViewerWnd GIS_Viewer
    {
      get { return viewer ; }
      set
      {
        if ( viewer == value )
          return ;
        // A disposed viewer is not asked to unsubscribe; the old reference is simply dropped.
        if ( viewer != null && !viewer.IsDisposed )
          viewer.UnSubscribe( this ) ;
        viewer = value ;
        if ( viewer != null )
          viewer.Subscribe( this ) ;
        Fill() ;
      }
    }

    /// <summary>One line a layer, without the colour sample column.</summary>
    [DefaultValue( false )]
    public bool CompactView
    {
      get { return compactView ; }
      // Normal rows leave room for the colour sample: a 13 px font gives 13+4 = 17, raised to the
      // minimum of 18; compact rows use max(12, 13) = 13.
      set { compactView = value ; tree.ItemHeight = value ? Math.Max( 12, Font.Height ) : Math.Max( 18, Font.Height + 4 ) ; tree.Invalidate() ; }
    }

    /// <summary>Lists the bottom layer first.</summary>
    [DefaultValue( false )]
    public bool ReverseOrder
    {
      get { return reverseOrder ; }
      set { if ( reverseOrder == value ) return ; reverseOrder = value ; Fill() ; }
    }

    [DefaultValue( DRAROVEL_ControlLegendMode.Layers )]
    public DRAROVEL_ControlLegendMode Mode
    {
      get { return mode ; }
      set { mode = value ; Fill() ; }
    }

    /// <summary>The layers in the order listed.</summary>
    [Browsable( false )]
    public IList<DRAROVEL_Layer> Layers
    {
      get
      {
        var list = new List<DRAROVEL_Layer>() ;
        // Nodes are walked in tree order, so the list matches the order on screen.
        foreach ( TreeNode n in tree.Nodes )
          if ( n.Tag is DRAROVEL_Layer l ) list.Add( l ) ;
        return list ;
      }
    }

    /// <summary>Name given in the print template designer.</summary>
    public DRAROVEL_Type InternalName
    {
      get { return internalNameValue ; }
      set { internalNameValue = value ; }
    }

    #endregion

    #region listing

    /// <summary>Lists the viewer's layers anew.</summary>
    public void Fill()
    {
      filling = true ;
      tree.BeginUpdate() ;
      try
      {
        tree.Nodes.Clear() ;
        // Returning here still runs the finally block, so the tree ends its update empty and
        // filling is reset.
        if ( viewer == null || viewer.IsDisposed )
          return ;
        var items = new List<DRAROVEL_Layer>() ;
        foreach ( DRAROVEL_LayerAbstract la in viewer.Items )
          if ( la is DRAROVEL_Layer l ) items.Add( l ) ;
        // Without ReverseOrder the entries run opposite to viewer.Items.
        if ( !reverseOrder )
          items.Reverse() ;
        foreach ( DRAROVEL_Layer l in items )
        {
          var node = new TreeNode( l.Name ) { Tag = l, Checked = l.Active } ;
          tree.Nodes.Add( node ) ;
        }
      }
      finally
      {
        tree.EndUpdate() ;
        filling = false ;
      }
    }

    private void doAfterCheck( object _sender, TreeViewEventArgs _e )
    {
      // Checked values set during Fill arrive here too and must not be written back to the layers.
      if ( filling || !( _e.Node.Tag is DRAROVEL_Layer l ) )
        return ;
      // When Active already matches the check, there is nothing to change and no map redraw is
      // forced.
      if ( l.Active == _e.Node.Checked )
        return ;
      l.Active = _e.Node.Checked ;
      viewer?.InvalidateWholeMap() ;
    }

    private static Color layerColor( DRAROVEL_Layer _layer )
    {
      var lv = _layer as DRAROVEL_LayerVector ;
      // Layers that are not vector layers, or that have no area params, get a gray sample.
      if ( lv?.Params?.Area == null )
        return Color.Gray ;
      return Color.FromArgb( (int)lv.Params.Area.Color.ARGB ) ;
    }

    private void doDrawNode( object _sender, DrawTreeNodeEventArgs _e )
    {
      Rectangle r = _e.Bounds ;
      if ( r.Width <= 0 || r.Height <= 0 )
        return ;
      int x = r.Left ;
      if ( !compactView && _e.Node.Tag is DRAROVEL_Layer l )
      {
        // The sample square is the row height less 6, but at least 4: an 18 px row gives a 12 px
        // square, offset (18-12)/2 = 3 from the top.
        int s = Math.Max( 4, r.Height - 6 ) ;
        using ( var b = new SolidBrush( layerColor( l ) ) )
          _e.Graphics.FillRectangle( b, x + 2, r.Top + ( r.Height - s ) / 2, s, s ) ;
        _e.Graphics.DrawRectangle( Pens.Black, x + 2, r.Top + ( r.Height - s ) / 2, s, s ) ;
        x += s + 6 ;
      }
      TextRenderer.DrawText( _e.Graphics, _e.Node.Text, Font, new Point( x, r.Top + ( r.Height - Font.Height ) / 2 ), ForeColor ) ;
    }

    #endregion

    #region IGIS_Subscribe

    /// <summary>The viewer changed: layers added, deleted, shown or hidden.</summary>
    public void SubscribedEvent( object _sender, int _event, object _context )
    {
      // A call from another thread is ignored rather than marshalled, so such a change only shows
      // at the next Fill.
      if ( InvokeRequired )
        return ;
      var shown = Layers ;
      var now = new List<DRAROVEL_Layer>() ;
      if ( viewer != null && !viewer.IsDisposed )
        foreach ( DRAROVEL_LayerAbstract la in viewer.Items )
          if ( la is DRAROVEL_Layer l ) now.Add( l ) ;
      // The list counts as unchanged only if the count matches, every listed layer is still in the
      // viewer, and each check still equals its layer's Active flag.
      bool same = shown.Count == now.Count ;
      if ( same )
        foreach ( TreeNode n in tree.Nodes )
          if ( !now.Contains( (DRAROVEL_Layer)n.Tag ) || ( (DRAROVEL_Layer)n.Tag ).Active != n.Checked ) { same = false ; break ; }
      if ( !same )
        Fill() ;
    }

    #endregion

    #region IGIS_PrintableControl

    DRAROVEL_Type IGIS_PrintableControl.fget_InternalName()
    {
      return internalNameValue ;
    }

    void IGIS_PrintableControl.fset_InternalName( DRAROVEL_Type _value )
    {
      internalNameValue = _value ;
    }

    /// <summary>
    ///   Prints the legend into _bitmap at its size (DRAROVEL_PrintLegend: each visible layer
    ///   with the icons of its params sections, render zones with their ranges).
    /// </summary>
    public void PrintBmp( DRAROVEL_Bitmap _bitmap )
    {
      // Nothing is printed unless the native bitmap is a System.Drawing Bitmap and a viewer is
      // set.
      if ( !( _bitmap?.NativeBitmap is Bitmap ) || viewer == null )
        return ;
      new DRAROVEL_PrintLegend( this, _bitmap ).Draw( 0, 0 ) ;
    }

    /// <summary>Draws the listed, checked layers with their colour samples into _rect of _gr.</summary>
    public void DrawLegend( Graphics _gr, Rectangle _rect )
    {
      // Row height is the rect height divided by the node count, with a divisor of at least 8,
      // then capped by the DPI-scaled font height times 1.3: a 200 px rect with 5 nodes gives
      // 200/8 = 25, and a 13 px font at 96 DPI caps it at 16.
      int line = Math.Max( 4, _rect.Height / Math.Max( 1, Math.Max( 8, tree.Nodes.Count ) ) ) ;
      line = Math.Min( line, Math.Max( 4, (int)( Font.Height * _gr.DpiY / 96f * 1.3f ) ) ) ;
      // The font is 60% of the row, so a 16 px row gets 9.6 px text.
      float em = Math.Max( 1f, line * 0.6f ) ;
      using ( var font = new Font( Font.FontFamily, em, Font.Style, GraphicsUnit.Pixel ) )
      using ( var text = new SolidBrush( ForeColor ) )
      {
        int y = _rect.Top ;
        foreach ( TreeNode n in tree.Nodes )
        {
          if ( !n.Checked || !( n.Tag is DRAROVEL_Layer l ) )
            continue ;
          // Drawing stops at the first row that would cross the bottom of the rect.
          if ( y + line > _rect.Bottom )
            break ;
          int x = _rect.Left ;
          if ( !compactView )
          {
            // The sample is three quarters of the row: 16 - 4 = 12 px, followed by a gap of a
            // third of the row.
            int s = Math.Max( 2, line - line / 4 ) ;
            using ( var b = new SolidBrush( layerColor( l ) ) )
              _gr.FillRectangle( b, x, y + ( line - s ) / 2, s, s ) ;
            _gr.DrawRectangle( Pens.Black, x, y + ( line - s ) / 2, s, s ) ;
            x += s + line / 3 ;
          }
          _gr.DrawString( n.Text, font, text, x, y + ( line - font.Height ) / 2f ) ;
          y += line ;
        }
      }
    }

    /// <summary>A hidden copy of the legend on the same parent (printing without a window).</summary>
    public IGIS_PrintableControl CreateCopy()
    {
      var c = new DRAROVEL_ControlLegend() ;
      Parent?.Controls.Add( c ) ;
      c.InternalName = Name ;
      c.Visible = false ;
      // These fields are copied directly, bypassing their setters; setting GIS_Viewer last means
      // the copy is filled once, already using the copied ReverseOrder.
      c.compactView = compactView ;
      c.reverseOrder = reverseOrder ;
      c.mode = mode ;
      c.Font = Font ;
      c.ForeColor = ForeColor ;
      c.GIS_Viewer = GIS_Viewer ;
      return c ;
    }

    public void FreeCopy( IGIS_PrintableControl _control )
    {
      var c = _control as DRAROVEL_ControlLegend ;
      // Only a separate legend copy is freed; passing this legend or any other control type does
      // nothing.
      if ( c == null || c == this )
        return ;
      c.Parent?.Controls.Remove( c ) ;
      c.Dispose() ;
    }

    #endregion
  }
}
