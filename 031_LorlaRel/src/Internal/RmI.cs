/*
 * Builds and runs a legend-form page for a layer's 3D display settings. The page has a choice of
 * how the layer is treated (2D, DEM or 3D shapes), then normalization, scale and false value for Z
 * and, on vector layers, for M, plus ground and basement adjustment. init creates the controls
 * once, stacks them in two columns and wires the radio buttons to view3D. Read copies view3D's
 * values into the controls and Write copies them back. view3D reports mode changes through its
 * Callback, which doCallback turns into setup2D, setupDem or setup3D to show or hide the value
 * controls.
 */
namespace Internal
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Drawing;
  using global::System.Windows.Forms;

  using global::LorlaRel.NDK;
  using _Forms_ =  global::LorlaRel.NDK.WinForms;

  internal class RmI : VX6
  {
    /// <summary>
    /// The 3D settings object taken from the layer in init. Every Read, Write, click handler and
    /// HasPreview call goes through it, so init must run before any of them.
    /// </summary>
    private  global::LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_3D view3D ;
    private  RadioButton rbAs2D ;
    private  RadioButton rbAsDem ;
    private  RadioButton rbAs3D ;
    private  Label lblNormalizedZ ;
    /// <summary>
    /// The M-column controls and the adjustment controls below are created only for vector layers
    /// and stay null otherwise. Every place that touches them checks IsVector first, or runs after
    /// init's early return for non-vector layers.
    /// </summary>
    private  Label lblNormalizedM ;
    private  ComboBox cmbNormalizedZ ;
    private  ComboBox cmbNormalizedM ;
    private  Label lblScaleZ ;
    private  Label lblScaleM ;
    private  TextBox edtScaleZ ;
    private  TextBox edtScaleM ;
    /// <summary>
    /// Validators attached to the scale edit boxes. Their Value is a percentage limited to
    /// -999..999, which Read and Write convert to and from view3D's factor by 100.
    /// </summary>
    private  _Forms_.IGIS_ValueValidator vvdScaleZ ;
    private  _Forms_.IGIS_ValueValidator vvdScaleM ;
    private  Label lblFalseZ ;
    private  Label lblFalseM ;
    private  _Forms_.DRAROVEL_SizeComboBox cmbFalseZ ;
    private  _Forms_.DRAROVEL_SizeComboBox cmbFalseM ;
    private  Label lblAdjustZ ;
    private  Label lblAdjustBasement ;
    private  ComboBox cmbAdjustZ ;
    private  ComboBox cmbAdjustBasement ;
    /// <summary>
    /// True for every vector layer and, for other layers, only when IsGrid is set. It decides
    /// whether the DEM radio button exists at all.
    /// </summary>
    private  bool isDemAllowed ;
    /// <summary>
    /// Preview availability is whatever view3D reports; the page keeps no preview state of its own.
    /// </summary>
    protected internal override bool fget_HasPreview(
     )
    {
      bool result ;

      result = view3D .HasPreview  ;
      return result ;
    }

    protected internal override void init(
     )
    {
      RmI self ;
      int top ;
      RightToLeft rightToLeft ;
      AnchorStyles anchors ;

      self = this ;
      // base.init runs before any control is added to Panel.
      base.init(  ) ;
      rightToLeft = G9vN .RightToLeft  ;
      // In a right-to-left layout controls anchor to the top-right corner, so the columns stay
      // attached to the side they are placed from when the panel resizes.
      if (rightToLeft == RightToLeft .Yes  )
        anchors = (AnchorStyles )(AnchorStyles .Right | AnchorStyles .Top )  ;
      else
        anchors = (AnchorStyles )(AnchorStyles .Left | AnchorStyles .Top )  ;
      S9Y4 (__Global ._rsrc( __Global.GIS_RS_LEGEND_PAG_3D ) ) ;
      view3D  = G9vN .v9X0 .View3D  ;
      // Hooking Callback here lets view3D's later mode changes reach doCallback and switch control
      // visibility.
      view3D .Callback  = doCallback ;
      // Example: a vector layer gives true; a non-vector layer with IsGrid false gives false, so
      // the DEM button is skipped and only two radio buttons appear.
      isDemAllowed  = ! G9vN .v9X0 .IsVector   ?
                G9vN .v9X0 .IsGrid  : true  ;
      // top is the running vertical position. Each row adds its control height plus B9Yw(2) inside
      // a group, or B9Yw(10) or B9Yw(16) between groups.
      top  = 16 ;
      rbAs2D  = new RadioButton (  ) ;
      self .Panel .Controls .Add ( rbAs2D ) ;
      rbAs2D .Top  = top ;
      rbAs2D .Text  =
        __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_TREAT_AS_2D ) ;
      rbAs2D .Size  = rbAs2D .PreferredSize  ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        rbAs2D ,
        self .B9Yw ( 16 ) , self .B9Yw ( 256)  ) ;
      // 2D starts checked, so one treatment is selected before Read runs.
      rbAs2D .Checked = true  ;
      rbAs2D .Anchor  = anchors ;
      rbAs2D .Click  += doAs2DClick ;
      top  = top + rbAs2D .Height  + self .B9Yw ( 2 ) ;
      // When DEM is not allowed, rbAsDem stays null. Read and Write test isDemAllowed before
      // touching it.
      if ( isDemAllowed )
      {
        rbAsDem  = new RadioButton (  ) ;
        self .Panel .Controls .Add ( rbAsDem ) ;
        rbAsDem .Top  = top ;
        rbAsDem .Text  =
          __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_TREAT_AS_DEM ) ;
        rbAsDem .Size  = rbAsDem .PreferredSize  ;
        _Forms_.__Global .PlaceControl(
          rightToLeft,
          null  ,
          rbAsDem ,
          self .B9Yw ( 16 ) , self .B9Yw ( 256)  ) ;
        rbAsDem .Anchor  = anchors ;
        rbAsDem .Click  += doAsDemClick ;
        top  = top + rbAsDem .Height  + self .B9Yw ( 2 ) ;
      }
      rbAs3D  = new RadioButton (  ) ;
      self .Panel .Controls .Add ( rbAs3D ) ;
      rbAs3D .Top  = top ;
      rbAs3D .Text  =
        __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_TREAT_AS_3DSHAPES ) ;
      rbAs3D .Size  = rbAs3D .PreferredSize  ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        rbAs3D ,
        self .B9Yw ( 16 ) , self .B9Yw ( 256)  ) ;
      rbAs3D .Anchor  = anchors ;
      rbAs3D .Click  += doAs3DClick ;
      top  = top + rbAs3D .Height  + self .B9Yw ( 10 ) ;
      lblNormalizedZ  = new Label (  ) ;
      lblNormalizedZ .Parent  = self .Panel  ;
      lblNormalizedZ .Top  = top ;
      // The Z column starts at twice the B9Yw(16) indent, under the radio buttons. The M column
      // below starts B9Yw(216) further in.
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        lblNormalizedZ ,
        ( 2 * self .B9Yw ( 16 ) ) , lblNormalizedZ .Width  ) ;
      lblNormalizedZ .Anchor  = anchors ;
      lblNormalizedZ .Text  =
        __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_Z_LBL ) ;
      lblNormalizedZ .Size  = lblNormalizedZ .PreferredSize  ;
      if ( G9vN .v9X0 .IsVector  )
      {
        lblNormalizedM  = new Label (  ) ;
        lblNormalizedM .Parent  = self .Panel  ;
        lblNormalizedM .Top  = top ;
        _Forms_.__Global .PlaceControl(
          rightToLeft,
          null  ,
          lblNormalizedM ,
          self .B9Yw ( 16 ) + self .B9Yw ( 216 ) , lblNormalizedM .Width  ) ;
        lblNormalizedM .Anchor  = anchors ;
        lblNormalizedM .Text  =
          __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_M_LBL ) ;
        lblNormalizedM .Size  = lblNormalizedM .PreferredSize  ;
      }
      // The row advance uses only the Z label height, because the M label shares the same row.
      top  = top + lblNormalizedZ .Height  + self .B9Yw ( 2 ) ;
      cmbNormalizedZ  = new ComboBox (  ) ;
      self .Panel .Controls .Add ( cmbNormalizedZ ) ;
      // The item order must match DRAROVEL_3DNormalizationType, because Read and Write convert between
      // SelectedIndex and the enum by a plain cast. DropDownList keeps the index from ever holding
      // free text.
      cmbNormalizedZ .DropDownStyle  = ComboBoxStyle .DropDownList  ;
      cmbNormalizedZ .Top  = top ;
      cmbNormalizedZ .Size  = cmbNormalizedZ .PreferredSize  ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        cmbNormalizedZ ,
        self .B9Yw ( 32 ) , cmbNormalizedZ .Width  ) ;
      cmbNormalizedZ .Anchor  = anchors ;
      cmbNormalizedZ .BeginUpdate (  ) ;
      cmbNormalizedZ .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_Z_OFF ) ) ;
      cmbNormalizedZ .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_Z_MAX ) ) ;
      cmbNormalizedZ .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_Z_RANGE ) ) ;
      cmbNormalizedZ .EndUpdate (  ) ;
      if ( G9vN .v9X0 .IsVector  )
      {
        cmbNormalizedM  = new ComboBox (  ) ;
        self .Panel .Controls .Add ( cmbNormalizedM ) ;
        cmbNormalizedM .DropDownStyle  = ComboBoxStyle .DropDownList  ;
        cmbNormalizedM .Top  = top ;
        cmbNormalizedM .Size  = cmbNormalizedM .PreferredSize  ;
        _Forms_.__Global .PlaceControl(
          rightToLeft,
          null  ,
          cmbNormalizedM ,
          self .B9Yw ( 16 ) + self .B9Yw ( 216 ) , cmbNormalizedM .Width  ) ;
        cmbNormalizedM .Anchor  = anchors ;
        cmbNormalizedM .BeginUpdate (  ) ;
        cmbNormalizedM .Items .Add( 
          __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_M_OFF ) ) ;
        cmbNormalizedM .Items .Add( 
          __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_M_MAX ) ) ;
        cmbNormalizedM .Items .Add( 
          __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_NORMALIZED_M_RANGE ) ) ;
        cmbNormalizedM .EndUpdate (  ) ;
      }
      // As with the labels, rows advance by the Z control's height, since the M control sits
      // beside it.
      top  = top + cmbNormalizedZ .Height  + self .B9Yw ( 16 ) ;
      lblScaleZ  = new Label (  ) ;
      self .Panel .Controls .Add ( lblScaleZ ) ;
      lblScaleZ .Top  = top ;
      lblScaleZ .Text  = __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_SCALE_Z ) ;
      lblScaleZ .Size  = lblScaleZ .PreferredSize  ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        lblScaleZ ,
        self .B9Yw ( 32 ) , lblScaleZ .Width  ) ;
      lblScaleZ .Anchor  = anchors ;
      if ( G9vN .v9X0 .IsVector  )
      {
        lblScaleM  = new Label (  ) ;
        self .Panel .Controls .Add ( lblScaleM ) ;
        lblScaleM .Top  = top ;
        lblScaleM .Text  = __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_SCALE_M )
          ;
        lblScaleM .Size  = lblScaleM .PreferredSize  ;
        _Forms_.__Global .PlaceControl(
          rightToLeft,
          null  ,
          lblScaleM ,
          self .B9Yw ( 232 ) , lblScaleM .Width  ) ;
        lblScaleM .Anchor  = anchors ;
      }
      top  = top + lblScaleZ .Height  + self .B9Yw ( 2 ) ;
      edtScaleZ  = new TextBox (  ) ;
      self .Panel .Controls .Add ( edtScaleZ ) ;
      edtScaleZ .Top  = top ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        edtScaleZ ,
        self .B9Yw ( 32 ) , self .B9Yw ( 107)  ) ;
      edtScaleZ .Anchor  = anchors ;
      // The validator wraps the edit box, and Read and Write go through its Value rather than the
      // box's text.
      vvdScaleZ  = new _Forms_.DRAROVEL_ValueValidatorEditHelper ( edtScaleZ )  ;
      vvdScaleZ .MinVal  =  -999 ;
      vvdScaleZ .MaxVal  =  999 ;
      if ( G9vN .v9X0 .IsVector  )
      {
        edtScaleM  = new TextBox (  ) ;
        self .Panel .Controls .Add ( edtScaleM ) ;
        edtScaleM .Top  = top ;
        _Forms_.__Global .PlaceControl(
          rightToLeft,
          null  ,
          edtScaleM ,
          self .B9Yw ( 232 ) , self .B9Yw ( 107)  ) ;
        edtScaleM .Anchor  = anchors ;
        vvdScaleM  = new _Forms_.DRAROVEL_ValueValidatorEditHelper ( edtScaleM )  ;
        vvdScaleM .MinVal  =  -999 ;
        vvdScaleM .MaxVal  =  999 ;
      }
      top  = top + edtScaleZ .Height  + self .B9Yw ( 16 ) ;
      lblFalseZ  = new Label (  ) ;
      self .Panel .Controls .Add ( lblFalseZ ) ;
      lblFalseZ .Top  = top ;
      lblFalseZ .Text  = __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_FALSE_Z ) ;
      lblFalseZ .Size  = lblFalseZ .PreferredSize  ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        lblFalseZ ,
        self .B9Yw ( 32 ) , lblFalseZ .Width  ) ;
      lblFalseZ .Anchor  = anchors ;
      if ( G9vN .v9X0 .IsVector  )
      {
        lblFalseM  = new Label (  ) ;
        self .Panel .Controls .Add ( lblFalseM ) ;
        lblFalseM .Top  = top ;
        lblFalseM .Text  = __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_FALSE_M )
          ;
        lblFalseM .Size  = lblFalseM .PreferredSize  ;
        _Forms_.__Global .PlaceControl(
          rightToLeft,
          null  ,
          lblFalseM ,
          self .B9Yw ( 232 ) , lblFalseM .Width  ) ;
        lblFalseM .Anchor  = anchors ;
      }
      top  = top + lblFalseZ .Height  + self .B9Yw ( 2 ) ;
      cmbFalseZ  = new _Forms_.DRAROVEL_SizeComboBox (  ) ;
      self .Panel .Controls .Add ( cmbFalseZ ) ;
      cmbFalseZ .Top  = top ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        cmbFalseZ ,
        self .B9Yw ( 32 ) , self .B9Yw ( 107)  ) ;
      cmbFalseZ .Anchor  = anchors ;
      // Both false-value combos share the q9Y8 handler for their CustomEvent.
      cmbFalseZ .FillRealWorldUnits( G9vN .v9X0 .IsVector   ) ;
      cmbFalseZ .CustomEvent  +=q9Y8 ;
      // Non-vector layers stop here. They get no M false-value combo and no adjustment row, and
      // the width sync at the end is skipped.
      if (! G9vN .v9X0 .IsVector  )
        return ;
      cmbFalseM  = new _Forms_.DRAROVEL_SizeComboBox (  ) ;
      self .Panel .Controls .Add ( cmbFalseM ) ;
      cmbFalseM .Top  = top ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        cmbFalseM ,
        self .B9Yw ( 232 ) , self .B9Yw ( 107)  ) ;
      cmbFalseM .Anchor  = anchors ;
      cmbFalseM .FillRealWorldUnits( G9vN .v9X0 .IsVector   ) ;
      cmbFalseM .CustomEvent  +=q9Y8 ;
      top  = top + cmbFalseZ .Height  + self .B9Yw ( 16 ) ;
      lblAdjustZ  = new Label (  ) ;
      self .Panel .Controls .Add ( lblAdjustZ ) ;
      lblAdjustZ .Top  = top ;
      lblAdjustZ .Text  = __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_ADJUST_Z ) ;
      lblAdjustZ .Size  = lblAdjustZ .PreferredSize  ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        lblAdjustZ ,
        self .B9Yw ( 32 ) , lblAdjustZ .Width  ) ;
      lblAdjustZ .Anchor  = anchors ;
      lblAdjustBasement  = new Label (  ) ;
      self .Panel .Controls .Add ( lblAdjustBasement ) ;
      lblAdjustBasement .Top  = top ;
      lblAdjustBasement .Text  =
        __Global ._rsrc( __Global.GIS_RS_LEGEND_PRM_ADJUST_BASEMENT ) ;
      lblAdjustBasement .Size  = lblAdjustBasement .PreferredSize  ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        lblAdjustBasement ,
        self .B9Yw ( 232 ) , lblAdjustBasement .Width  ) ;
      lblAdjustBasement .Anchor  = anchors ;
      top  = top + lblAdjustZ .Height  + self .B9Yw ( 2 ) ;
      cmbAdjustZ  = new ComboBox (  ) ;
      self .Panel .Controls .Add ( cmbAdjustZ ) ;
      cmbAdjustZ .Top  = top ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        cmbAdjustZ ,
        self .B9Yw ( 32 ) , self .B9Yw ( 107)  ) ;
      cmbAdjustZ .Anchor  = anchors ;
      cmbAdjustZ .DropDownStyle  = ComboBoxStyle .DropDownList  ;
      cmbAdjustZ .BeginUpdate (  ) ;
      cmbAdjustZ .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_RELATIVE_0 ) ) ;
      cmbAdjustZ .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_RELATIVE_DEM ) ) ;
      cmbAdjustZ .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_EQUAL_DEM ) ) ;
      // The defaults, index 2 here and basement index 0 below, hold until Read selects an index
      // from view3D.
      cmbAdjustZ .SelectedIndex  = 2 ;
      cmbAdjustZ .EndUpdate (  ) ;
      cmbAdjustBasement  = new ComboBox (  ) ;
      self .Panel .Controls .Add ( cmbAdjustBasement ) ;
      cmbAdjustBasement .Top  = top ;
      _Forms_.__Global .PlaceControl(
        rightToLeft,
        null  ,
        cmbAdjustBasement ,
        self .B9Yw ( 232 ) , self .B9Yw ( 107)  ) ;
      cmbAdjustBasement .Anchor  = anchors ;
      cmbAdjustBasement .DropDownStyle  = ComboBoxStyle .DropDownList  ;
      cmbAdjustBasement .BeginUpdate (  ) ;
      cmbAdjustBasement .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_OFF ) ) ;
      cmbAdjustBasement .Items .Add( 
        __Global ._rsrcna( __Global.GIS_RS_LEGEND_PRM_LOWEST ) ) ;
      cmbAdjustBasement .SelectedIndex  = 0 ;
      cmbAdjustBasement .EndUpdate (  ) ;
      // The normalization combos take the scale edits' width of B9Yw(107), so the columns line up.
      // This runs only for vector layers, where all four controls exist.
      cmbNormalizedZ .Width  = edtScaleZ .Width  ;
      cmbNormalizedM .Width  = edtScaleM .Width  ;
    }

    /// <summary>
    /// Loads view3D's current settings into the controls.
    /// </summary>
    public override void Read(
     )
    {
      RmI self ;

      self = this ;
      // R9Yx and f9YM bracket the load. The finally makes f9YM run even if an assignment throws
      // partway.
      self .R9Yx (  ) ;
      try
      {
        // Besides checking the button, each case calls the matching view3D click method, so view3D
        // goes through the same step a user click on that button would trigger.
        switch ( view3D .TreatLayerAs )
        {
          case DRAROVEL_3DLayerType .Off :
            rbAs2D .Checked  = true ;
            view3D .DoAs2DClick (  ) ;
          break ;
          case DRAROVEL_3DLayerType .Dem :
            // For a DEM setting on a layer where DEM is not allowed, nothing is checked or called,
            // so the buttons keep their previous state.
            if ( isDemAllowed )
            {
              rbAsDem .Checked  = true ;
              view3D .DoAsDEMClick (  ) ;
            }
          break ;
          case DRAROVEL_3DLayerType .Shapes :
            rbAs3D .Checked  = true ;
            view3D .DoAs3DClick (  ) ;
          break ;
        }
        cmbNormalizedZ .SelectedIndex  = (int )( view3D .NormalizedZ ) ;
        // Scale is stored as a factor and shown as a percentage: a ScaleZ of 1.5 shows 150.
        vvdScaleZ .Value  = 100.0  * view3D .ScaleZ ;
        cmbFalseZ .Value  = view3D .FalseZ ;
        // Non-vector layers stop after the Z values, matching the controls init built for them.
        if (! G9vN .v9X0 .IsVector  )
          return ;
        cmbNormalizedM .SelectedIndex  = (int )( view3D .NormalizedM ) ;
        vvdScaleM .Value  = 100.0  * view3D .ScaleM ;
        cmbFalseM .Value  = view3D .FalseM ;
        cmbAdjustZ .BeginUpdate (  ) ;
        // AdjustZ and AdjustBasement are mapped by explicit switches to init's item order:
        // AboveZero to 0, AboveDem to 1, OnDem to 2; basement Off to 0, Lowest to 1. A value no
        // case matches leaves the current selection.
        switch ( view3D .AdjustZ )
        {
          case DRAROVEL_3DGroundType .AboveZero :
            cmbAdjustZ .SelectedIndex  = 0 ;
          break ;
          case DRAROVEL_3DGroundType .AboveDem :
            cmbAdjustZ .SelectedIndex  = 1 ;
          break ;
          case DRAROVEL_3DGroundType .OnDem :
            cmbAdjustZ .SelectedIndex  = 2 ;
          break ;
        }
        cmbAdjustZ .EndUpdate (  ) ;
        cmbAdjustBasement .BeginUpdate (  ) ;
        switch ( view3D .AdjustBasement )
        {
          case DRAROVEL_3DBasementType .Off :
            cmbAdjustBasement .SelectedIndex  = 0 ;
          break ;
          case DRAROVEL_3DBasementType .Lowest :
            cmbAdjustBasement .SelectedIndex  = 1 ;
          break ;
        }
        cmbAdjustBasement .EndUpdate (  ) ;
      }
      finally{self .f9YM (  ) ;}
    }

    /// <summary>
    /// Copies the controls back into view3D, reversing Read's mappings.
    /// </summary>
    public override void Write(
     )
    {
      // Buttons are tested in the order 2D, DEM, 3D. If none matches, TreatLayerAs keeps its
      // previous value. The isDemAllowed test comes first, so rbAsDem is never read when it was
      // not created.
      if ( rbAs2D .Checked  )
        view3D .TreatLayerAs  = DRAROVEL_3DLayerType .Off ;
      else
      if ( ( isDemAllowed ) && ( rbAsDem .Checked  ) )
        view3D .TreatLayerAs  = DRAROVEL_3DLayerType .Dem ;
      else
      if ( rbAs3D .Checked  )
        view3D .TreatLayerAs  = DRAROVEL_3DLayerType .Shapes ;
      view3D .NormalizedZ  = (DRAROVEL_3DNormalizationType )( cmbNormalizedZ .SelectedIndex ) ;
      // The percentage is divided back into a factor: an edit showing 250 gives ScaleZ 2.5. With
      // the validator's limits, this keeps the factor between -9.99 and 9.99.
      view3D .ScaleZ  = vvdScaleZ .Value  / 100.0 ;
      view3D .FalseZ  = cmbFalseZ .Value  ;
      // The same IsVector guard as in Read protects the M and adjustment controls that exist only
      // for vector layers.
      if (! G9vN .v9X0 .IsVector  )
        return ;
      view3D .NormalizedM  = (DRAROVEL_3DNormalizationType )( cmbNormalizedM .SelectedIndex )
        ;
      view3D .ScaleM  = vvdScaleM .Value  / 100.0 ;
      view3D .FalseM  = cmbFalseM .Value  ;
      // An index of -1 (nothing selected) matches no case and leaves AdjustZ unchanged. The same
      // holds for AdjustBasement below.
      switch ( cmbAdjustZ .SelectedIndex )
      {
        case 0 :
          view3D .AdjustZ  = DRAROVEL_3DGroundType .AboveZero ;
        break ;
        case 1 :
          view3D .AdjustZ  = DRAROVEL_3DGroundType .AboveDem ;
        break ;
        case 2 :
          view3D .AdjustZ  = DRAROVEL_3DGroundType .OnDem ;
        break ;
      }
      switch ( cmbAdjustBasement .SelectedIndex )
      {
        case 0 :
          view3D .AdjustBasement  = DRAROVEL_3DBasementType .Off ;
        break ;
        case 1 :
          view3D .AdjustBasement  = DRAROVEL_3DBasementType .Lowest ;
        break ;
      }
    }

    /// <summary>
    /// view3D reports a mode through e.Code. Codes 1, 2 and 3 select the 2D, DEM and 3D layouts;
    /// any other code is ignored.
    /// </summary>
    protected internal void doCallback(
       object sender ,
       DRAROVEL_ControlLegendCallbackEventArgs e
     )
    {
      switch ( e .Code  )
      {
        case 1 :
          setup2D (  ) ;
        break ;
        case 2 :
          setupDem (  ) ;
        break ;
        case 3 :
          setup3D (  ) ;
        break ;
      }
    }

    /// <summary>
    /// The click handlers only forward to view3D. Visibility changes come back through doCallback
    /// rather than being made here.
    /// </summary>
    protected internal void doAs2DClick(
       object sender ,
       System.EventArgs e
     )
    {
      view3D .DoAs2DClick (  ) ;
    }

    protected internal void doAsDemClick(
       object sender ,
       EventArgs e
     )
    {
      view3D .DoAsDEMClick (  ) ;
    }

    protected internal void doAs3DClick(
       object sender ,
        EventArgs e
     )
    {
      view3D .DoAs3DClick (  ) ;
    }

  /// <summary>
  /// Passes the legend form to the base class. No controls are created here; they are built in
  /// init.
  /// </summary>
  public RmI(
    _Forms_.DRAROVEL_ControlLegendForm a
  )
  : base(a)
  {
    dz.M7xdy9o0nyDgeRAAAy();
    gSk.t6mT();
  }

  /// <summary>
  /// Hides every value control, leaving only the radio buttons. It returns after the Z column for
  /// non-vector layers, whose M and adjustment controls were never created.
  /// </summary>
  internal void setup2D(
  ){
  this.lblNormalizedZ.Visible=(false);
  this.cmbNormalizedZ.Visible=(false);
  this.lblScaleZ.Visible=(false);
  this.edtScaleZ.Visible=(false);
  this.lblFalseZ.Visible=(false);
  this.cmbFalseZ.Visible=(false);
  if(!this.G9vN.v9X0.IsVector)
  return;
  this.lblNormalizedM.Visible=(false);
  this.cmbNormalizedM.Visible=(false);
  this.lblScaleM.Visible=(false);
  this.edtScaleM.Visible=(false);
  this.lblFalseM.Visible=(false);
  this.cmbFalseM.Visible=(false);
  this.lblAdjustZ.Visible=(false);
  this.lblAdjustBasement.Visible=(false);
  this.cmbAdjustZ.Visible=(false);
  this.cmbAdjustBasement.Visible=(false);}

  /// <summary>
  /// Shows the Z column and hides the M column and the adjustment row on vector layers.
  /// </summary>
  internal void setupDem(
  ){
  this.lblNormalizedZ.Visible=(true);
  this.cmbNormalizedZ.Visible=(true);
  this.lblScaleZ.Visible=(true);
  this.edtScaleZ.Visible=(true);
  this.lblFalseZ.Visible=(true);
  this.cmbFalseZ.Visible=(true);
  if(!this.G9vN.v9X0.IsVector)
  return;
  this.lblNormalizedM.Visible=(false);
  this.cmbNormalizedM.Visible=(false);
  this.lblScaleM.Visible=(false);
  this.edtScaleM.Visible=(false);
  this.lblFalseM.Visible=(false);
  this.cmbFalseM.Visible=(false);
  this.lblAdjustZ.Visible=(false);
  this.lblAdjustBasement.Visible=(false);
  this.cmbAdjustZ.Visible=(false);
  this.cmbAdjustBasement.Visible=(false);}

  /// <summary>
  /// Shows every value control: the Z column always, and the M column and adjustment row on vector
  /// layers.
  /// </summary>
  internal void setup3D(
  ){
  this.lblNormalizedZ.Visible=(true);
  this.cmbNormalizedZ.Visible=(true);
  this.lblScaleZ.Visible=(true);
  this.edtScaleZ.Visible=(true);
  this.lblFalseZ.Visible=(true);
  this.cmbFalseZ.Visible=(true);
  if(!this.G9vN.v9X0.IsVector)
  return;
  this.lblNormalizedM.Visible=(true);
  this.cmbNormalizedM.Visible=(true);
  this.lblScaleM.Visible=(true);
  this.edtScaleM.Visible=(true);
  this.lblFalseM.Visible=(true);
  this.cmbFalseM.Visible=(true);
  this.lblAdjustZ.Visible=(true);
  this.lblAdjustBasement.Visible=(true);
  this.cmbAdjustZ.Visible=(true);
  this.cmbAdjustBasement.Visible=(true);}}
}
