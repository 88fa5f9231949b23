//=====================================================================================
namespace Internal
{
  //++ <pragma value="disabled" ref="CS0168" reason="Everything is under control"/> ++

  using System;

  using System.Drawing ;
  using System.Windows.Forms;

  using LorlaRel.NDK;
  using LorlaRel.NDK.WinForms;

  using LorlaRel.RTL;

  using WinForms = LorlaRel.NDK.WinForms;
  using __Global = LorlaRel.NDK.__Global;

  /// <docgen category="wrw" order="100" />
  internal class DRAROVEL_ControlLegendTabRenderer : DRAROVEL_ControlLegendTab
  {

    /// <summary>
    /// Renderer model taken from the parent's MVC in init. Each event handler in this class
    /// forwards to it, Read and Write move values between it and ParamsRender, and it reports back
    /// through doCallback once its Callback has been assigned.
    /// </summary>
    DRAROVEL_ControlLegendFormMVC_Renderer pRenderer ;

    /// <summary>
    /// Three group boxes are stacked top to bottom. The first holds the expression and rounding
    /// inputs. The other two hold parallel sets of zone count, value range, color and size inputs.
    /// </summary>
    GroupBox               gZonesGroup     ;
    GroupBox               gFirstGroup     ;
    GroupBox               gSecondGroup    ;

    Label                  lbExpression    ;
    Label                  lbRound         ;
    ComboBox               cbExpression    ;
    TextBox                tbRound         ;
    /// <summary>
    /// Validator attached to tbRound. The numeric value is read and written through iRound.Value
    /// rather than through tbRound.Text.
    /// </summary>
    IGIS_ValueValidator    iRound          ;

    /// <summary>
    /// Controls of the first zone group. They are read from and written to the plain ParamsRender
    /// members such as Zones, MinVal and StartColorAsText.
    /// </summary>
    Label                  lbZones         ;
    Label                  lbMinVal        ;
    Label                  lbMaxVal        ;
    TextBox                tbZones         ;
    IGIS_ValueValidator    iZones          ;
    TextBox                tbMinVal        ;
    IGIS_ValueValidator    iMinVal         ;
    TextBox                tbMaxVal        ;
    IGIS_ValueValidator    iMaxVal         ;
    Label                  lbStartColor    ;
    Label                  lbEndColor      ;
    Label                  lbDefaultColor  ;
    DRAROVEL_ColorComboBox     cbStartColor    ;
    DRAROVEL_ColorComboBox     cbEndColor      ;
    DRAROVEL_ColorComboBox     cbDefaultColor  ;
    Label                  lbStartSize     ;
    Label                  lbEndSize       ;
    Label                  lbDefaultSize   ;
    DRAROVEL_SizeComboBox      cbStartSize     ;
    DRAROVEL_SizeComboBox      cbEndSize       ;
    DRAROVEL_SizeComboBox      cbDefaultSize   ;

    /// <summary>
    /// Controls of the second zone group, mirroring the first one by one. They map to the
    /// ParamsRender members ending in Ex, except for the default color and size.
    /// </summary>
    Label                  lbzZones        ;
    Label                  lbzMinVal       ;
    Label                  lbzMaxVal       ;
    TextBox                tbzZones        ;
    IGIS_ValueValidator    izZones         ;
    TextBox                tbzMinVal       ;
    IGIS_ValueValidator    izMinVal        ;
    TextBox                tbzMaxVal       ;
    IGIS_ValueValidator    izMaxVal        ;
    Label                  lbzStartColor   ;
    Label                  lbzEndColor     ;
    Label                  lbzDefaultColor ;
    DRAROVEL_ColorComboBox     cbzStartColor   ;
    DRAROVEL_ColorComboBox     cbzEndColor     ;
    DRAROVEL_ColorComboBox     cbzDefaultColor ;
    Label                  lbzStartSize    ;
    Label                  lbzEndSize      ;
    Label                  lbzDefaultSize  ;
    DRAROVEL_SizeComboBox      cbzStartSize    ;
    DRAROVEL_SizeComboBox      cbzEndSize      ;
    DRAROVEL_SizeComboBox      cbzDefaultSize  ;

    #region property

    /// <summary>
    /// Reports the renderer's HasPreview flag. pRenderer is only assigned in init, so this relies
    /// on init having run first.
    /// </summary>
    protected internal override bool fget_HasPreview()
    {
      return pRenderer.HasPreview ;
    }

    #endregion property

    #region subroutines

    /// <summary>
    /// Builds the top group, which holds the expression combo box, the rounding box and their two
    /// labels. Its final height is computed from its contents, and init_FirstGroup uses that height
    /// to position itself.
    /// </summary>
    internal void init_ZonesGroup()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;

      int Y ;

      // The anchor follows the reading direction, so with RightToLeft.Yes the group stays pinned
      // to the right edge when the panel is resized, and otherwise to the left edge. The same
      // choice is repeated at the top of each group builder.
      RightToLeft rtl = _parent.RightToLeft ;
      AnchorStyles anchor ;

      if ( rtl == RightToLeft.Yes )
        anchor = ( AnchorStyles.Right | AnchorStyles.Top ) ;
      else
        anchor = ( AnchorStyles.Left | AnchorStyles.Top ) ;

      // A height of 512 is only provisional. It is replaced near the end of this method once the
      // rows have been laid out and the real height is known.
      gZonesGroup = new GroupBox() ;
      me.Panel.Controls.Add( gZonesGroup );
      gZonesGroup.Top    = me.ppiFix( 4 );
      gZonesGroup.Height = me.ppiFix( 512 );
      // PlaceControl receives the RightToLeft setting, an optional reference control (null here),
      // an offset and a width. Every pixel constant is routed through ppiFix rather than used
      // directly.
      WinForms.__Global.PlaceControl( rtl, null, gZonesGroup,
                                      me.ppiFix( 8 ),  me.ppiFix( 380 )
                                    ) ;
      gZonesGroup.Anchor = anchor ;
      gZonesGroup.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PAG_RENDERER ) ;

      lbExpression = new Label() ;
      lbRound      = new Label() ;
      cbExpression = new ComboBox() ;
      tbRound      = new TextBox();

      #region setup GUI

      // Layout is suspended while the children are added and positioned. ResumeLayout(false) below
      // resumes it without forcing an immediate layout pass.
      gZonesGroup.SuspendLayout() ;

      gZonesGroup.Controls.Add( cbExpression )                        ;
      gZonesGroup.Controls.Add( tbRound )                             ;
      gZonesGroup.Controls.Add( lbExpression )                        ;
      gZonesGroup.Controls.Add( lbRound )                             ;

      // Y is the running top of the current row. Each row adds the height of its first control
      // plus a gap to Y.
      Y = me.ppiFix( 24 );

      lbExpression.Top = Y ;
      lbExpression.Text = __Global._rsrc(
                           __Global.GIS_RS_LEGEND_PRM_EXPRESSION
                          );
      // Sizing the label to its PreferredSize makes its width fit the localized text. That width
      // is then passed on to PlaceControl.
      lbExpression.Size = lbExpression.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbExpression,
                                      me.ppiFix( 16 ),
                                      lbExpression.Width
                                    ) ;
      // The rounding label shares the expression label's row. Its horizontal position is set
      // further down, once cbExpression exists to serve as its reference.
      lbRound.Top = Y ;
      lbRound.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_ROUND );
      lbRound.Size = lbRound.PreferredSize ;

      // Moves to the input row. For example, with ppiFix leaving values unchanged and a 15-pixel
      // label, a row starting at 24 places the inputs at 41.
      Y = Y + lbExpression.Height + me.ppiFix( 2 );

      cbExpression.Top =  Y ;

      WinForms.__Global.PlaceControl( rtl, null, cbExpression,
                                      me.ppiFix( 16 ),
                                      me.ppiFix( 256 )
                                    ) ;

      // No item is selected at first, so the text stays empty until Read assigns the stored
      // expression.
      cbExpression.SelectedIndex = -1 ;
      // The drop-down height is a raw 105 and is not passed through ppiFix like the other sizes.
      cbExpression.DropDownHeight = 105 ;
      // Every text edit, including the one made in Read, reaches doExpressionChange and from there
      // the renderer.
      cbExpression.TextChanged  += doExpressionChange;
      _parent._abuild_InputHistory(
        cbExpression
      );

      // lbRound and tbRound are placed with cbExpression as their reference control. They
      // therefore sit beside the expression combo, with the label on the label row and the box on
      // the input row.
      WinForms.__Global.PlaceControl( rtl, cbExpression, lbRound,
                                      me.ppiFix( 16 ), me.ppiFix(  75 )
                                    ) ;

      tbRound.Top = Y ;

      WinForms.__Global.PlaceControl( rtl, cbExpression, tbRound,
                                      me.ppiFix( 16 ), me.ppiFix(  75 )
                                    ) ;
      // Rounding input is limited to -10 through 10. Write passes the value through FloorS before
      // storing it in ParamsRender.Round.
      iRound = new DRAROVEL_ValueValidatorEditHelper( tbRound ) as IGIS_ValueValidator ;
      iRound.MinVal = -10;
      iRound.MaxVal = 10 ;

      gZonesGroup.ResumeLayout( false );
      // Final height is the input row's top plus the combo height plus a 16 bottom margin. Y
      // itself was never advanced past the input row.
      gZonesGroup.Height = Y + cbExpression.Height + me.ppiFix( 16 );

      #endregion setup GUI
    }

    /// <summary>
    /// Builds the first zone group as a three-column grid at offsets 16, 136 and 256, each column
    /// 107 wide. The rows are: zones, min and max; then start, end and default colors; then start,
    /// end and default sizes. Each label row is followed by its input row.
    /// </summary>
    internal void init_FirstGroup()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;

      int Y ;

      RightToLeft rtl = _parent.RightToLeft ;
      AnchorStyles anchor ;

      if ( rtl == RightToLeft.Yes )
        anchor = ( AnchorStyles.Right | AnchorStyles.Top ) ;
      else
        anchor = ( AnchorStyles.Left | AnchorStyles.Top ) ;

      gFirstGroup = new GroupBox() ;
      me.Panel.Controls.Add( gFirstGroup );
      // The group starts 8 below the bottom of gZonesGroup, so init_ZonesGroup must have run and
      // set its final height before this method.
      gFirstGroup.Top    = gZonesGroup.Top + gZonesGroup.Height + me.ppiFix(8 );
      gFirstGroup.Height = me.ppiFix( 512 );
      WinForms.__Global.PlaceControl( rtl, null, gFirstGroup,
                                      me.ppiFix( 8 ),  me.ppiFix( 380 )
                                    ) ;
      gFirstGroup.Anchor = anchor ;
      gFirstGroup.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_TAB_FIRST ) ;

      lbZones    = new Label() ;
      lbMinVal   = new Label() ;
      lbMaxVal   = new Label() ;
      tbZones    = new TextBox() ;
      tbMinVal   = new TextBox() ;
      tbMaxVal   = new TextBox() ;
      lbStartColor    = new Label() ;
      lbEndColor      = new Label() ;
      lbDefaultColor  = new Label() ;
      cbStartColor    = new DRAROVEL_ColorComboBox() ;
      cbEndColor      = new DRAROVEL_ColorComboBox() ;
      cbDefaultColor  = new DRAROVEL_ColorComboBox() ;
      lbStartSize     = new Label() ;
      lbEndSize       = new Label() ;
      lbDefaultSize   = new Label() ;
      cbStartSize     = new DRAROVEL_SizeComboBox() ;
      cbEndSize       = new DRAROVEL_SizeComboBox() ;
      cbDefaultSize   = new DRAROVEL_SizeComboBox() ;

      #region setup GUI

      gFirstGroup.SuspendLayout() ;

      gFirstGroup.Controls.Add( lbZones )                        ;
      gFirstGroup.Controls.Add( lbMinVal )                       ;
      gFirstGroup.Controls.Add( lbMaxVal )                       ;
      gFirstGroup.Controls.Add( tbZones )                        ;
      gFirstGroup.Controls.Add( tbMinVal )                       ;
      gFirstGroup.Controls.Add( tbMaxVal )                       ;
      gFirstGroup.Controls.Add( lbStartColor )                   ;
      gFirstGroup.Controls.Add( lbEndColor )                     ;
      gFirstGroup.Controls.Add( lbDefaultColor )                 ;
      gFirstGroup.Controls.Add( cbStartColor )                   ;
      gFirstGroup.Controls.Add( cbEndColor )                     ;
      gFirstGroup.Controls.Add( cbDefaultColor )                 ;
      gFirstGroup.Controls.Add( lbStartSize )                    ;
      gFirstGroup.Controls.Add( lbEndSize )                      ;
      gFirstGroup.Controls.Add( lbDefaultSize )                  ;
      gFirstGroup.Controls.Add( cbStartSize )                    ;
      gFirstGroup.Controls.Add( cbEndSize )                      ;
      gFirstGroup.Controls.Add( cbDefaultSize )                  ;

      Y = me.ppiFix( 24 );

      lbZones.Top = Y ;
      lbZones.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_ZONES );
      lbZones.Size = lbZones.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbZones,
                                      me.ppiFix( 16 ), lbZones.Width
                                    ) ;
      lbMinVal.Top = Y ;
      lbMinVal.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_MINVAL );
      lbMinVal.Size = lbMinVal.PreferredSize ;
      WinForms.__Global.PlaceControl( rtl, null, lbMinVal,
                                      me.ppiFix( 136 ), lbMinVal.Width
                                    ) ;
      lbMaxVal.Top = Y ;
      lbMaxVal.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_MAXVAL );
      lbMaxVal.Size = lbMaxVal.PreferredSize ;
      WinForms.__Global.PlaceControl( rtl, null, lbMaxVal,
                                      me.ppiFix( 256 ), lbMaxVal.Width
                                    ) ;

      Y = Y + lbZones.Height + me.ppiFix( 2 );

      tbZones.Top =  Y ;
      WinForms.__Global.PlaceControl( rtl, null, tbZones,
                                      me.ppiFix( 16 ),  me.ppiFix( 107 )
                                    ) ;
      // Edits to the zone count go to doZonesChange. doCallback handles code 2 by re-reading this
      // box to enable or disable the rest of the group.
      tbZones.TextChanged += doZonesChange;
      iZones = new DRAROVEL_ValueValidatorEditHelper( tbZones ) as IGIS_ValueValidator ;
      // The zone count validator accepts -100 through 100, so negative counts pass validation.
      // onZonesChanged treats any nonzero count as enabling.
      iZones.MinVal = -100;
      iZones.MaxVal =  100 ;

      tbMinVal.Top =  Y ;
      WinForms.__Global.PlaceControl( rtl, null, tbMinVal,
                                      me.ppiFix( 136 ),  me.ppiFix( 107 )
                                    ) ;
      // The minimum starts as the text "0" (one '0' character) before the validator is attached.
      // Read later replaces it with the stored value.
      tbMinVal.Text = new string( '0', 1 );
      iMinVal = new DRAROVEL_ValueValidatorEditHelper( tbMinVal ) as IGIS_ValueValidator ;
      // Range limits are ±1e307 with precision 99, so the bounds accept nearly the full double
      // range.
      iMinVal.MinVal = -1e307 ;
      iMinVal.MaxVal =  1e307 ;
      iMinVal.Precision = 99 ;

      tbMaxVal.Top =  Y ;
      WinForms.__Global.PlaceControl( rtl, null, tbMaxVal,
                                      me.ppiFix( 256 ),  me.ppiFix( 107 )
                                    ) ;
      tbMaxVal.Text = new string( '0', 1 );
      iMaxVal = new DRAROVEL_ValueValidatorEditHelper( tbMaxVal ) as IGIS_ValueValidator ;
      iMaxVal.MinVal = -1e307 ;
      iMaxVal.MaxVal =  1e307 ;
      iMaxVal.Precision = 99 ;

      Y = Y + tbZones.Height + me.ppiFix( 8 );

      lbStartColor.Top  = Y ;
      lbStartColor.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_STARTCOLOR )  ;
      lbStartColor.Size = lbStartColor.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbStartColor,
                                      me.ppiFix( 16 ), lbStartColor.Width
                                    ) ;

      lbEndColor.Top  = Y ;
      lbEndColor.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_ENDCOLOR ) ;
      lbEndColor.Size = lbEndColor.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbEndColor,
                                      me.ppiFix( 136 ), lbEndColor.Width
                                    ) ;

      lbDefaultColor.Top  = Y ;
      lbDefaultColor.Text  = __Global._rsrc(
                               __Global.GIS_RS_LEGEND_PRM_DEFAULTCOLOR
                             ) ;
      lbDefaultColor.Size = lbDefaultColor.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbDefaultColor,
                                      me.ppiFix( 256 ), lbDefaultColor.Width
                                    ) ;

      Y = Y + lbStartColor.Height + me.ppiFix( 2 );

      cbStartColor.Top = Y ;
      // The color combos get a fixed height of 22 before placement. PlaceControl is given only an
      // offset and a width.
      cbStartColor.Height = 22;
      WinForms.__Global.PlaceControl( rtl, null, cbStartColor,
                                      me.ppiFix( 16 ), me.ppiFix( 107 )
                                    ) ;
      // Fill populates the list before the handlers are attached, so filling does not reach
      // doControlChange.
      cbStartColor.Fill( true, false ) ;
      // A selection change reaches the renderer through doControlChange. CustomEvent is routed to
      // doCustomColor.
      cbStartColor.SelectedIndexChanged += doControlChange;
      cbStartColor.CustomEvent +=doCustomColor;

      cbEndColor.Top = Y ;
      cbEndColor.Height = 22;
      WinForms.__Global.PlaceControl( rtl, null, cbEndColor,
                                      me.ppiFix( 136 ), me.ppiFix( 107 )
                                    ) ;
      cbEndColor.Fill( true, false ) ;
      cbEndColor.SelectedIndexChanged += doControlChange;
      cbEndColor.CustomEvent +=doCustomColor;

      cbDefaultColor.Top = Y ;
      cbDefaultColor.Height = 22;
      WinForms.__Global.PlaceControl( rtl, null, cbDefaultColor,
                                      me.ppiFix( 256 ), me.ppiFix( 107 )
                                    ) ;
      cbDefaultColor.Fill( true, false ) ;
      cbDefaultColor.SelectedIndexChanged += doControlChange;
      cbDefaultColor.CustomEvent +=doCustomColor;

      // The next label row starts 8 below the color combos. This is the same gap used after the
      // zone inputs, and larger than the 2 used between a label and its inputs.
      Y = Y + cbStartColor.Height + me.ppiFix( 8 );

      lbStartSize.Top  = Y ;
      lbStartSize.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_STARTSIZE )  ;
      lbStartSize.Size = lbStartSize.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbStartSize,
                                      me.ppiFix( 16 ), lbStartSize.Width
                                    ) ;

      lbEndSize.Top  = Y ;
      lbEndSize.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_ENDSIZE ) ;
      lbEndSize.Size = lbEndSize.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbEndSize,
                                      me.ppiFix( 136 ), lbEndSize.Width
                                    ) ;

      lbDefaultSize.Top  = Y ;
      lbDefaultSize.Text  = __Global._rsrc(
                              __Global.GIS_RS_LEGEND_PRM_DEFAULTSIZE
                            ) ;
      lbDefaultSize.Size = lbDefaultSize.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbDefaultSize,
                                      me.ppiFix( 256 ), lbDefaultSize.Width
                                    ) ;

      Y = Y + lbStartSize.Height + me.ppiFix( 2 );

      cbStartSize.Top  = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbStartSize,
                                      me.ppiFix( 16 ), me.ppiFix( 107 )
                                    ) ;
      // Size combos are filled with four flags and have CustomEvent routed to doCustomSize. Apart
      // from that they follow the color pattern.
      cbStartSize.Fill( true, false, true, false ) ;
      cbStartSize.SelectedIndexChanged += doControlChange;
      cbStartSize.CustomEvent +=doCustomSize;

      cbEndSize.Top  = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbEndSize,
                                      me.ppiFix( 136 ), me.ppiFix( 107 )
                                    ) ;
      cbEndSize.Fill( true, false, true, false ) ;
      cbEndSize.SelectedIndexChanged += doControlChange;
      cbEndSize.CustomEvent +=doCustomSize;

      cbDefaultSize.Top  = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbDefaultSize,
                                      me.ppiFix( 256 ), me.ppiFix( 107 )
                                    ) ;
      cbDefaultSize.Fill( true, false, true, false ) ;
      cbDefaultSize.SelectedIndexChanged += doControlChange;
      cbDefaultSize.CustomEvent +=doCustomSize;

      // Unlike init_ZonesGroup, Y is advanced past the last input row and its 16 margin here. The
      // group height is therefore simply Y.
      Y = Y + cbStartSize.Height + me.ppiFix( 16 );

      gFirstGroup.ResumeLayout( false );
      gFirstGroup.Height = Y ;

      #endregion setup GUI
    }

    /// <summary>
    /// Builds the second zone group with the same grid, offsets and limits as the first, using the
    /// z-prefixed fields. It is placed 8 below gFirstGroup, so init_FirstGroup must have run first.
    /// </summary>
    internal void init_SecondGroup()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;

      int Y ;

      RightToLeft rtl = _parent.RightToLeft ;
      AnchorStyles anchor ;

      if ( rtl == RightToLeft.Yes )
        anchor = ( AnchorStyles.Right | AnchorStyles.Top ) ;
      else
        anchor = ( AnchorStyles.Left | AnchorStyles.Top ) ;

      gSecondGroup = new GroupBox() ;
      me.Panel.Controls.Add( gSecondGroup );
      // Depends on gFirstGroup.Height having been set to its final value at the end of
      // init_FirstGroup.
      gSecondGroup.Top    = gFirstGroup.Top + gFirstGroup.Height
                                                 + me.ppiFix( 8 );
      gSecondGroup.Height = me.ppiFix( 512 );
      WinForms.__Global.PlaceControl( rtl, null, gSecondGroup,
                                      me.ppiFix( 8 ),  me.ppiFix( 380 )
                                    ) ;
      gSecondGroup.Anchor = anchor ;
      gSecondGroup.Text = __Global._rsrc(  __Global.GIS_RS_LEGEND_TAB_SECOND ) ;

      lbzZones    = new Label() ;
      lbzMinVal   = new Label() ;
      lbzMaxVal   = new Label() ;
      tbzZones    = new TextBox() ;
      tbzMinVal   = new TextBox() ;
      tbzMaxVal   = new TextBox() ;
      lbzStartColor    = new Label() ;
      lbzEndColor      = new Label() ;
      lbzDefaultColor  = new Label() ;
      cbzStartColor    = new DRAROVEL_ColorComboBox() ;
      cbzEndColor      = new DRAROVEL_ColorComboBox() ;
      cbzDefaultColor  = new DRAROVEL_ColorComboBox() ;
      lbzStartSize     = new Label() ;
      lbzEndSize       = new Label() ;
      lbzDefaultSize   = new Label() ;
      cbzStartSize     = new DRAROVEL_SizeComboBox() ;
      cbzEndSize       = new DRAROVEL_SizeComboBox() ;
      cbzDefaultSize   = new DRAROVEL_SizeComboBox() ;

      #region setup GUI

      gSecondGroup.SuspendLayout() ;

      gSecondGroup.Controls.Add( lbzZones )                        ;
      gSecondGroup.Controls.Add( lbzMinVal )                       ;
      gSecondGroup.Controls.Add( lbzMaxVal )                       ;
      gSecondGroup.Controls.Add( tbzZones )                        ;
      gSecondGroup.Controls.Add( tbzMinVal )                       ;
      gSecondGroup.Controls.Add( tbzMaxVal )                       ;
      gSecondGroup.Controls.Add( lbzStartColor )                   ;
      gSecondGroup.Controls.Add( lbzEndColor )                     ;
      gSecondGroup.Controls.Add( lbzDefaultColor )                 ;
      gSecondGroup.Controls.Add( cbzStartColor )                   ;
      gSecondGroup.Controls.Add( cbzEndColor )                     ;
      gSecondGroup.Controls.Add( cbzDefaultColor )                 ;
      gSecondGroup.Controls.Add( lbzStartSize )                    ;
      gSecondGroup.Controls.Add( lbzEndSize )                      ;
      gSecondGroup.Controls.Add( lbzDefaultSize )                  ;
      gSecondGroup.Controls.Add( cbzStartSize )                    ;
      gSecondGroup.Controls.Add( cbzEndSize )                      ;
      gSecondGroup.Controls.Add( cbzDefaultSize )                  ;

      Y = me.ppiFix( 24 );

      lbzZones.Top = Y ;
      lbzZones.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_ZONES );
      lbzZones.Size = lbzZones.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbzZones,
                                      me.ppiFix( 16 ), lbzZones.Width
                                    ) ;
      lbzMinVal.Top = Y ;
      lbzMinVal.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_MINVAL );
      lbzMinVal.Size = lbzMinVal.PreferredSize ;
      WinForms.__Global.PlaceControl( rtl, null, lbzMinVal,
                                      me.ppiFix( 136 ), lbzMinVal.Width
                                    ) ;
      lbzMaxVal.Top = Y ;
      lbzMaxVal.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_MAXVAL );
      lbzMaxVal.Size = lbzMaxVal.PreferredSize ;
      WinForms.__Global.PlaceControl( rtl, null, lbzMaxVal,
                                      me.ppiFix( 256 ), lbzMaxVal.Width
                                    ) ;

      Y = Y + lbzZones.Height + me.ppiFix( 2 );

      tbzZones.Top =  Y ;
      WinForms.__Global.PlaceControl( rtl, null, tbzZones,
                                      me.ppiFix( 16 ),  me.ppiFix( 107 )
                                    ) ;
      // The second group's zone count goes to doZonesExChange instead of doZonesChange. doCallback
      // code 3 re-reads it through onZonesExChanged.
      tbzZones.TextChanged +=doZonesExChange;
      izZones = new DRAROVEL_ValueValidatorEditHelper( tbzZones ) as IGIS_ValueValidator ;
      izZones.MinVal = -100;
      izZones.MaxVal =  100 ;

      tbzMinVal.Top =  Y ;
      WinForms.__Global.PlaceControl( rtl, null, tbzMinVal,
                                      me.ppiFix( 136 ),  me.ppiFix( 107 )
                                    ) ;
      tbzMinVal.Text = new string( '0', 1 );
      izMinVal = new DRAROVEL_ValueValidatorEditHelper( tbzMinVal ) as IGIS_ValueValidator ;
      izMinVal.MinVal = -1e307 ;
      izMinVal.MaxVal =  1e307 ;
      izMinVal.Precision = 99 ;

      tbzMaxVal.Top =  Y ;
      WinForms.__Global.PlaceControl( rtl, null, tbzMaxVal,
                                      me.ppiFix( 256 ),  me.ppiFix( 107 )
                                    ) ;
      tbzMaxVal.Text = new string( '0', 1 );
      izMaxVal = new DRAROVEL_ValueValidatorEditHelper( tbzMaxVal ) as IGIS_ValueValidator ;
      izMaxVal.MinVal = -1e307 ;
      izMaxVal.MaxVal =  1e307 ;
      izMaxVal.Precision = 99 ;

      Y = Y + tbzZones.Height + me.ppiFix( 8 );

      lbzStartColor.Top  = Y ;
      lbzStartColor.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_STARTCOLOR )  ;
      lbzStartColor.Size = lbzStartColor.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbzStartColor,
                                      me.ppiFix( 16 ), lbzStartColor.Width
                                    ) ;

      lbzEndColor.Top  = Y ;
      lbzEndColor.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_ENDCOLOR ) ;
      lbzEndColor.Size = lbzEndColor.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbzEndColor,
                                      me.ppiFix( 136 ), lbzEndColor.Width
                                    ) ;

      lbzDefaultColor.Top  = Y ;
      lbzDefaultColor.Text  = __Global._rsrc(
                               __Global.GIS_RS_LEGEND_PRM_DEFAULTCOLOR
                             ) ;
      lbzDefaultColor.Size = lbzDefaultColor.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbzDefaultColor,
                                      me.ppiFix( 256 ), lbzDefaultColor.Width
                                    ) ;

      Y = Y + lbzStartColor.Height + me.ppiFix( 2 );

      // The second group's color combos have no explicit height set before placement, unlike those
      // in the first group.
      cbzStartColor.Top = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbzStartColor,
                                      me.ppiFix( 16 ), me.ppiFix( 107 )
                                    ) ;
      cbzStartColor.Fill( true, false ) ;
      cbzStartColor.SelectedIndexChanged += doControlChange;
      cbzStartColor.CustomEvent += doCustomColor ;

      cbzEndColor.Top = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbzEndColor,
                                      me.ppiFix( 136 ), me.ppiFix( 107 )
                                    ) ;
      cbzEndColor.Fill( true, false ) ;
      cbzEndColor.SelectedIndexChanged += doControlChange;
      cbzEndColor.CustomEvent += doCustomColor ;

      cbzDefaultColor.Top = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbzDefaultColor,
                                      me.ppiFix( 256 ), me.ppiFix( 107 )
                                    ) ;
      cbzDefaultColor.Fill( true, false ) ;
      cbzDefaultColor.SelectedIndexChanged += doControlChange;
      cbzDefaultColor.CustomEvent += doCustomColor ;

      Y = Y + cbzStartColor.Height + me.ppiFix( 8 );

      lbzStartSize.Top  = Y ;
      lbzStartSize.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_STARTSIZE )  ;
      lbzStartSize.Size = lbzStartSize.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbzStartSize,
                                      me.ppiFix( 16 ), lbzStartSize.Width
                                    ) ;

      lbzEndSize.Top  = Y ;
      lbzEndSize.Text  = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_ENDSIZE ) ;
      lbzEndSize.Size = lbzEndSize.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbzEndSize,
                                      me.ppiFix( 136 ), lbzEndSize.Width
                                    ) ;

      lbzDefaultSize.Top  = Y ;
      lbzDefaultSize.Text  = __Global._rsrc(
                              __Global.GIS_RS_LEGEND_PRM_DEFAULTSIZE
                            ) ;
      lbzDefaultSize.Size = lbzDefaultSize.PreferredSize ;

      WinForms.__Global.PlaceControl( rtl, null, lbzDefaultSize,
                                      me.ppiFix( 256 ), lbzDefaultSize.Width
                                    ) ;

      Y = Y + lbzStartSize.Height + me.ppiFix( 2 );

      cbzStartSize.Top  = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbzStartSize,
                                      me.ppiFix( 16 ), me.ppiFix( 107 )
                                    ) ;
      cbzStartSize.Fill( true, false, true, false ) ;
      cbzStartSize.SelectedIndexChanged += doControlChange;
      cbzStartSize.CustomEvent += doCustomSize ;

      cbzEndSize.Top  = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbzEndSize,
                                      me.ppiFix( 136 ), me.ppiFix( 107 )
                                    ) ;
      cbzEndSize.Fill( true, false, true, false ) ;
      cbzEndSize.SelectedIndexChanged += doControlChange;
      cbzEndSize.CustomEvent += doCustomSize ;

      cbzDefaultSize.Top  = Y ;
      WinForms.__Global.PlaceControl( rtl, null, cbzDefaultSize,
                                      me.ppiFix( 256 ), me.ppiFix( 107 )
                                    ) ;
      cbzDefaultSize.Fill( true, false, true, false ) ;
      cbzDefaultSize.SelectedIndexChanged += doControlChange;
      cbzDefaultSize.CustomEvent += doCustomSize ;

      Y = Y + cbzStartSize.Height + me.ppiFix( 16 );

      gSecondGroup.ResumeLayout( false );
      gSecondGroup.Height = Y ;

      #endregion setup GUI
    }

    /// <summary>
    /// Enables or disables every control of the first zone group except the zone label and box.
    /// This leaves the zone count editable while the range, colors and sizes are greyed out.
    /// onExpressionChanged controls the zone pair separately.
    /// </summary>
    internal void init_Groups_Enabled( bool _enabled )
    {
      lbMinVal  .Enabled = _enabled ;
      lbMaxVal  .Enabled = _enabled ;
      tbMinVal  .Enabled = _enabled ;
      tbMaxVal  .Enabled = _enabled ;
      lbStartColor  .Enabled = _enabled ;
      lbEndColor    .Enabled = _enabled ;
      lbDefaultColor.Enabled = _enabled ;
      cbStartColor  .Enabled = _enabled ;
      cbEndColor    .Enabled = _enabled ;
      cbDefaultColor.Enabled = _enabled ;
      lbStartSize   .Enabled = _enabled ;
      lbEndSize     .Enabled = _enabled ;
      lbDefaultSize .Enabled = _enabled ;
      cbStartSize   .Enabled = _enabled ;
      cbEndSize     .Enabled = _enabled ;
      cbDefaultSize .Enabled = _enabled ;
    }

    /// <summary>
    /// Same as init_Groups_Enabled, but for the z-prefixed controls of the second group. Again the
    /// zone label and box are excluded.
    /// </summary>
    internal void init_GroupsEx_Enabled( bool _enabled )
    {
      lbzMinVal  .Enabled = _enabled ;
      lbzMaxVal  .Enabled = _enabled ;
      tbzMinVal  .Enabled = _enabled ;
      tbzMaxVal  .Enabled = _enabled ;
      lbzStartColor  .Enabled = _enabled ;
      lbzEndColor    .Enabled = _enabled ;
      lbzDefaultColor.Enabled = _enabled ;
      cbzStartColor  .Enabled = _enabled ;
      cbzEndColor    .Enabled = _enabled ;
      cbzDefaultColor.Enabled = _enabled ;
      lbzStartSize   .Enabled = _enabled ;
      lbzEndSize     .Enabled = _enabled ;
      lbzDefaultSize .Enabled = _enabled ;
      cbzStartSize   .Enabled = _enabled ;
      cbzEndSize     .Enabled = _enabled ;
      cbzDefaultSize .Enabled = _enabled ;
    }

    #endregion subroutines

    #region Overrides

    /// <summary>
    /// Order matters here. The base is initialized and the tab page added first. Then the renderer
    /// is fetched and its Callback set. Finally the groups are built top to bottom, because each
    /// group's Top comes from the one above it.
    /// </summary>
    override protected internal void init()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;

      base.init();

      me.Add_TabPage( __Global._rsrc( __Global.GIS_RS_LEGEND_PAG_RENDERER ) );

      pRenderer =  _parent.MVC.Renderer ;
      // Callback is set before any control exists that could raise an event forwarded to the
      // renderer.
      pRenderer.Callback = doCallback;

      me.init_ZonesGroup() ;
      me.init_FirstGroup() ;
      me.init_SecondGroup() ;
    }


    #region read-write

    /// <summary>
    /// Copies ParamsRender into the controls between EvtOff and EvtOn. The finally block guarantees
    /// EvtOn runs even if an assignment throws. DoExpressionChange is then called once, explicitly,
    /// after all values are in place.
    /// </summary>
    override public void Read()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;

      me.EvtOff() ;

      try
      {
        cbExpression.Text     = pRenderer.ParamsRender.Expression ;
        // Numeric values go through the validators' Value properties rather than through the text
        // boxes, so the validators do the formatting.
        iRound.Value          = pRenderer.ParamsRender.Round      ;
        iZones.Value          = pRenderer.ParamsRender.Zones      ;
        iMinVal.Value         = pRenderer.ParamsRender.MinVal     ;
        iMaxVal.Value         = pRenderer.ParamsRender.MaxVal     ;
        cbStartColor.Value    = pRenderer.ParamsRender.StartColorAsText   ;
        cbEndColor.Value      = pRenderer.ParamsRender.EndColorAsText     ;
        cbDefaultColor.Value  = pRenderer.ParamsRender.ColorDefaultAsText ;
        cbStartSize.Value     = pRenderer.ParamsRender.StartSizeAsText    ;
        cbEndSize.Value       = pRenderer.ParamsRender.EndSizeAsText      ;
        cbDefaultSize.Value   = pRenderer.ParamsRender.SizeDefaultAsText  ;
        izZones.Value         = pRenderer.ParamsRender.ZonesEx    ;
        izMinVal.Value        = pRenderer.ParamsRender.MinValEx   ;
        izMaxVal.Value        = pRenderer.ParamsRender.MaxValEx   ;
        cbzStartColor.Value   = pRenderer.ParamsRender.StartColorExAsText ;
        cbzEndColor.Value     = pRenderer.ParamsRender.EndColorExAsText ;
        // The second group's default color and size are filled from the same ColorDefaultAsText
        // and SizeDefaultAsText members as the first group's. Write stores these two values only
        // from cbDefaultColor and cbDefaultSize.
        cbzDefaultColor.Value = pRenderer.ParamsRender.ColorDefaultAsText ;
        cbzStartSize.Value    = pRenderer.ParamsRender.StartSizeExAsText  ;
        cbzEndSize.Value      = pRenderer.ParamsRender.EndSizeExAsText    ;
        cbzDefaultSize.Value  = pRenderer.ParamsRender.SizeDefaultAsText  ;

        pRenderer.DoExpressionChange() ;
      }
      finally
      {
        me.EvtOn() ;
      }
    }

    /// <summary>
    /// Copies the controls back into ParamsRender. Round, Zones and ZonesEx pass through FloorS to
    /// become whole numbers, while the min and max values are stored as doubles unchanged. There is
    /// no EvtOff here, because this method only assigns to the model.
    /// </summary>
    override public void Write()
    {
      pRenderer.ParamsRender.Expression = cbExpression.Text ;
      pRenderer.ParamsRender.Round = LorlaRel.RTL.__Global.FloorS( iRound.Value );
      pRenderer.ParamsRender.Zones = LorlaRel.RTL.__Global.FloorS( iZones.Value );
      pRenderer.ParamsRender.MinVal = iMinVal.Value ;
      pRenderer.ParamsRender.MaxVal = iMaxVal.Value ;
      pRenderer.ParamsRender.StartColorAsText = cbStartColor.Value ;
      pRenderer.ParamsRender.EndColorAsText = cbEndColor.Value ;
      pRenderer.ParamsRender.ColorDefaultAsText = cbDefaultColor.Value ;
      pRenderer.ParamsRender.StartSizeAsText = cbStartSize.Value ;
      pRenderer.ParamsRender.EndSizeAsText = cbEndSize.Value ;
      pRenderer.ParamsRender.SizeDefaultAsText = cbDefaultSize.Value ;
      pRenderer.ParamsRender.ZonesEx = LorlaRel.RTL.__Global.FloorS( izZones.Value );
      pRenderer.ParamsRender.MinValEx = izMinVal.Value ;
      pRenderer.ParamsRender.MaxValEx = izMaxVal.Value ;
      pRenderer.ParamsRender.StartColorExAsText = cbzStartColor.Value ;
      pRenderer.ParamsRender.EndColorExAsText = cbzEndColor.Value ;
      pRenderer.ParamsRender.StartSizeExAsText = cbzStartSize.Value ;
      pRenderer.ParamsRender.EndSizeExAsText = cbzEndSize.Value ;
    }

    #endregion read-write

    /// <summary>
    /// Dispatches renderer notifications by code. 1 re-evaluates the expression, 2 the first zone
    /// count and 3 the second zone count. Any other code is ignored.
    /// </summary>
    protected internal void doCallback( object sender, DRAROVEL_ControlLegendCallbackEventArgs e )
    {
      switch ( e.Code )
      {
        case 1 : onExpressionChanged();
                 break;
        case 2 : onZonesChanged();
                 break;
        case 3 : onZonesExChanged();
                 break;
      }
    }

    #endregion Overrides

    #region Events
    /// <summary>
    /// Each handler in this region forwards a UI change to the matching renderer method without
    /// inspecting the sender or the event arguments. This is why one doControlChange serves all
    /// twelve color and size combo boxes.
    /// </summary>
    protected internal void doExpressionChange( object sender, System.EventArgs e)
    {
      pRenderer.DoExpressionChange();
    }

    protected internal void doZonesChange( object sender, System.EventArgs e)
    {
      pRenderer.DoZonesChange() ;
    }

    protected internal void doZonesExChange( object sender, System.EventArgs e)
    {
      pRenderer.DoZonesExChange();
    }

    protected internal void doControlChange( object sender, System.EventArgs e)
    {
      pRenderer.DoControlChange();
    }
    #endregion

    #region Constructor

    /// <summary>
    /// All setup is left to the base constructor and to init. No controls exist until init runs, so
    /// the control fields are null until then.
    /// </summary>
    public DRAROVEL_ControlLegendTabRenderer(
      DRAROVEL_ControlLegendForm _parentControl
    )
      : base( _parentControl )
    {
    }


    #endregion Constructor

    /// <summary>
    /// A non-empty expression enables both zone pairs and asks the renderer to re-evaluate both
    /// zone counts. It does not enable the remaining controls directly; that depends on the zone
    /// counts. An empty expression disables both zone pairs and everything under them, leaving only
    /// the expression and rounding inputs active.
    /// </summary>
    internal void onExpressionChanged()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;

      // Only the exact empty string counts as empty, so an expression of spaces takes the enabling
      // branch.
      if ( cbExpression.Text != "" )
      {
        lbZones   .Enabled = true;
        tbZones   .Enabled = true;
        pRenderer.DoZonesChange() ;

        lbzZones   .Enabled = true;
        tbzZones   .Enabled = true;
        pRenderer.DoZonesExChange();
      }
      else
      {
        lbZones   .Enabled = false;
        tbZones   .Enabled = false;
        me.init_Groups_Enabled( false ) ;

        lbzZones   .Enabled = false;
        tbzZones   .Enabled = false;
        me.init_GroupsEx_Enabled( false );
      }
    }

    /// <summary>
    /// Enables the first group's range, color and size controls only when tbZones holds a nonzero
    /// integer. For example, "5" or "-3" enables them, while "0", "", "abc" or "2.5" disables them.
    /// </summary>
    internal void onZonesChanged()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;
      int zones ;

      try
      {
        // Convert.ToInt32 throws for empty text, for non-integer text such as "2.5" and for
        // out-of-range numbers. The catch maps each of those cases to 0.
        zones = Convert.ToInt32( tbZones.Text );
      }
      catch ( Exception _ex )
      {
        zones = 0 ;
      }
      // Any nonzero count enables the group, including negative values, which the zone validator
      // also allows.
      me.init_Groups_Enabled( zones != 0 );
    }

    /// <summary>
    /// Same rule as onZonesChanged, applied to tbzZones and the second group's controls.
    /// </summary>
    internal void onZonesExChanged()
    {
      DRAROVEL_ControlLegendTabRenderer me = this ;
      int zones ;

      try
      {
        zones = Convert.ToInt32( tbzZones.Text );
      }
      catch ( Exception _ex )
      {
        zones = 0 ;
      }
      // For example, "4" enables the second group's controls and "" disables them, whatever the
      // first group's zone count is.
      me.init_GroupsEx_Enabled( zones != 0 );
    }


  }
}
