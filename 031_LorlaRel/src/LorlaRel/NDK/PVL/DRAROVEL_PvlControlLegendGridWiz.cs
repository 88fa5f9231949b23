/*
 * Runs a modal multi-page wizard that turns the statistics of a pixel (grid) layer into a colour
 * legend and writes it into the caller's DRAROVEL_ParamsSectionPixel. DoInitControls builds the
 * choose, advanced, analyze, style and ramp pages, links them, and attaches the page enter and
 * exit handlers. Execute stores the layer and parameter section, seeds the value validators from
 * the layer's height range, fills the band list, sets fReady and shows the form. Leaving the
 * choose page sets fMode, 0 for simple and 1 for advanced, and routes Next to the analyze or the
 * advanced page. The exit handlers of those pages reset colours, the ramp widget and the style
 * page links, and RampChange decides whether OK or Next is shown. btnOKClick then either asks the
 * layer to build a ramp directly or runs a classifier through GenerateRamp, which may first open a
 * statistics dialog and finishes in DoGenerateFillTable.
 */
namespace LorlaRel.NDK.PVL
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Diagnostics.CodeAnalysis;

  using LorlaRel.NDK;
  using LorlaRel.RTL;
  using static LorlaRel.RTL.__Global;
  using static LorlaRel.NDK.__Global;

  /// <summary>
  ///   Legend wizard for grid layer.
  /// </summary>
  public class DRAROVEL_PvlControlLegendGridWiz : DRAROVEL_PvlModalWizard
  {
    #region Nested types

    /// <summary>
    ///   Metaclass for DRAROVEL_PvlControlLegendGridWiz class.
    /// </summary>
    public new class MetaClass : DRAROVEL_PvlModalWizard.MetaClass
    {
      /// <summary>
      ///   Metaclass instance.
      /// </summary>
      public static readonly MetaClass Instance; // static metaclass instance

      /// <summary>
      ///   Metaclass constructor.
      /// </summary>
      protected internal MetaClass(
      )
      {
      }

      /// <summary>
      /// Builds the single metaclass instance once per type; GetMetaClass returns this same object
      /// for every wizard.
      /// </summary>
      static MetaClass(
      )
      {
        Instance = new MetaClass(
        );
      }

      /// <inheritdoc/>
      public override Type ActualType(
      )
      {
        // Reports the concrete form type this metaclass describes, so generic factory code can
        // learn what @new will produce.
        return typeof( DRAROVEL_PvlControlLegendGridWiz ) ;
      }

      /// <inheritdoc/>
      public override object @new(
        object _owner
      )
      {
        // Factory entry point that creates a wizard for the given owner through the
        // single-argument constructor.
        return new DRAROVEL_PvlControlLegendGridWiz( _owner ) ;
      }

      /// <inheritdoc/>
      public override object @new(
        object _owner,
        DRAROVEL_PvlGenericFormAbstract _self
      )
      {
        // Factory overload that passes the owner and a self instance on to the two-argument
        // constructor.
        return new DRAROVEL_PvlControlLegendGridWiz( _owner, _self ) ;
      }
    }

    #endregion

    #region Private

      /// <summary>
      ///   Mode choose page.
      /// </summary>
      internal DRAROVEL_PvlPage pagChoose ;

      /// <summary>
      ///   Group name for choose panel.
      /// </summary>
      internal string grpChoose ;

      /// <summary>
      ///   Simple mode selection.
      /// </summary>
      internal DRAROVEL_PvlRadioButton rdbSimple ;

      /// <summary>
      ///   Advance mode selection.
      /// </summary>
      internal DRAROVEL_PvlRadioButton rdbAdvance ;


      /// <summary>
      ///   Simple analyze panel.
      /// </summary>
      internal DRAROVEL_PvlPage pagAnalyze ;

      /// <summary>
      ///   Group name for analyze panel.
      /// </summary>
      internal string grpAnalyze ;

      /// <summary>
      ///   Simple mode selection for Unique statisitcs.
      /// </summary>
      internal DRAROVEL_PvlRadioButton rdbUnique ;

      /// <summary>
      ///   Label caption for unique values.
      /// </summary>
      internal DRAROVEL_PvlLabel lblUnique ;

      /// <summary>
      ///   Panel for unique value.
      /// </summary>
      internal DRAROVEL_PvlPanel pnlUnique ;

      /// <summary>
      ///   List of unique values.
      /// </summary>
      internal DRAROVEL_PvlListBox lstUnique ;

      /// <summary>
      ///   Simple mode selection for Continous statisitcs.
      /// </summary>
      internal DRAROVEL_PvlRadioButton rdbContinuous ;

      /// <summary>
      ///   Label caption for minimal value.
      /// </summary>
      internal DRAROVEL_PvlLabel lblMin ;

      /// <summary>
      ///   Edit filed for minimal value.
      /// </summary>
      internal DRAROVEL_PvlEdit edtMin ;

      /// <summary>
      ///   Label caption for maximum value.
      /// </summary>
      internal DRAROVEL_PvlLabel lblMax ;

      /// <summary>
      ///   Edit filed for maximal value.
      /// </summary>
      internal DRAROVEL_PvlEdit edtMax ;

      /// <summary>
      ///   Use average checkbox.
      /// </summary>
      internal DRAROVEL_PvlCheckBox chkAverage ;

      /// <summary>
      ///   Edit filed for average.
      /// </summary>
      internal DRAROVEL_PvlEdit edtAverage ;



      /// <summary>
      ///   Simple Color Ramp panel.
      /// </summary>
      internal DRAROVEL_PvlPage pagStyle ;

      /// <summary>
      ///   Color range selection.
      /// </summary>
      internal DRAROVEL_PvlRadioButton rdbRange ;

      /// <summary>
      ///   Starting color label caption.
      /// </summary>
      internal DRAROVEL_PvlLabel lblColorStart ;

      /// <summary>
      ///   Starting color combobox.
      /// </summary>
      internal DRAROVEL_PvlColorComboBox colorComboStart ;


      /// <summary>
      ///   Middle color label caption.
      /// </summary>
      internal DRAROVEL_PvlLabel lblColorMid ;

      /// <summary>
      ///   Middle color combobox.
      /// </summary>
      internal DRAROVEL_PvlColorComboBox colorComboMid ;

      /// <summary>
      ///   Ending color label caption.
      /// </summary>
      internal DRAROVEL_PvlLabel lblColorEnd ;

      /// <summary>
      ///   Ending color combobox.
      /// </summary>
      internal DRAROVEL_PvlColorComboBox colorComboEnd ;

      /// <summary>
      ///   Ramp add checkbox.
      /// </summary>
      internal DRAROVEL_PvlCheckBox chkAdd ;

      /// <summary>
      ///   Use HSL color model.
      /// </summary>
      internal DRAROVEL_PvlCheckBox chkHSL ;


      /// <summary>
      ///   Color ramp selection.
      /// </summary>
      internal DRAROVEL_PvlRadioButton rdbRamp ;

      /// <summary>
      ///   Color ramp panel widget.
      /// </summary>
      internal DRAROVEL_PvlColorRampWidget wdgRamp ;

      /// <summary>
      ///   Group name for style panel.
      /// </summary>
      internal string grpStyle ;


      /// <summary>
      ///   Ramp step page.
      /// </summary>
      internal DRAROVEL_PvlPage pagRamp ;

      /// <summary>
      ///   Label caption for step value.
      /// </summary>
      internal DRAROVEL_PvlLabel lblStep ;

      /// <summary>
      ///   Edit field for step value.
      /// </summary>
      internal DRAROVEL_PvlEdit edtStep ;

      /// <summary>
      ///   Label caption for legend step value.
      /// </summary>
      internal DRAROVEL_PvlLabel lblLegStep ;

      /// <summary>
      ///   Edit filed for legend step value.
      /// </summary>
      internal DRAROVEL_PvlEdit edtLegStep ;


      /// <summary>
      ///   Advanced classification page.
      /// </summary>
      internal DRAROVEL_PvlPage pagAdvanced ;

      /// <summary>
      ///   Label caption for classification method.
      /// </summary>
      internal DRAROVEL_PvlLabel lblMethod ;

      /// <summary>
      ///   Classification method combobox.
      /// </summary>
      internal DRAROVEL_PvlComboBox comboMethod ;

      /// <summary>
      ///   Label caption for number of classes.
      /// </summary>
      internal DRAROVEL_PvlLabel lblClassess ;

      /// <summary>
      ///   Number of classes combobox.
      /// </summary>
      internal DRAROVEL_PvlComboBox comboClasses ;

      /// <summary>
      ///   Label caption for interval.
      /// </summary>
      internal DRAROVEL_PvlLabel lblInterval ;

      /// <summary>
      ///   Interval combo edit.
      /// </summary>
      internal DRAROVEL_PvlComboEdit comboInterval ;

      /// <summary>
      ///   Label caption for band.
      /// </summary>
      internal DRAROVEL_PvlLabel lblBand ;

      /// <summary>
      ///   Band combobox.
      /// </summary>
      internal DRAROVEL_PvlComboBox comboBand ;


      /// <summary>
      ///   Layer to be use to display as legend.
      /// </summary>
      internal DRAROVEL_LayerPixel fLayer ;

      /// <summary>
      ///   Parameters being used for parentSection.
      /// </summary>
      internal DRAROVEL_ParamsSectionPixel fParams ;

      /// <summary>
      ///   Validator for minimum edit field.
      /// </summary>
      internal IGIS_ValueValidator oMinValueValidator ;

      /// <summary>
      ///   Validator for average edit field.
      /// </summary>
      internal IGIS_ValueValidator oAvgValueValidator ;

      /// <summary>
      ///   Validator for maximum edit field.
      /// </summary>
      internal IGIS_ValueValidator oMaxValueValidator ;

      /// <summary>
      ///   Validator for step edit field.
      /// </summary>
      internal IGIS_ValueValidator oStepValueValidator ;

      /// <summary>
      ///   Validator for legstep edit field.
      /// </summary>
      internal IGIS_ValueValidator oLegStepValueValidator ;


      /// <summary>
      ///   Wizard mode.
      /// </summary>
      internal int fMode ;

      /// <summary>
      ///   Too many unique values.
      /// </summary>
      internal bool fUniqueMaxLimit ;

      /// <summary>
      ///   If class is ready.
      /// </summary>
      internal bool fReady ;

      #endregion

    #region ProVisual

      /// <summary>
      ///   Do what to be done if OK button is pressed.
      /// </summary>
      /// <param name="_sender">
      ///   Sender
      /// </param>
      public override void btnOKClick( object _sender )
      {
        // simple mode
        if( fMode == 0 )
        {
          // check for unique values

          if( rdbUnique.Checked )
          {
            // Unique-value classification in simple mode goes through the classifier. GenerateRamp
            // returns false only when a defined-interval text fails to parse, and the unique
            // branch never reaches that path. A false result returns before the OK modal result is
            // stored.
            if( !GenerateRamp( )) return ;
            // Antialiasing and grid shadow are switched off on the section only for unique-value
            // output. These flags are set after GenerateRamp returns.
            fParams.Pixel.Antialias = false ;
            fParams.Pixel.GridShadow = false ;
          }
          // or color ramp
          else
          {
            // The style page offers two choices. rdbRange means three colours from the combo
            // boxes, and otherwise the colours come from the ramp widget.
            if( rdbRange.Checked )
            {
              // color range
              DRAROVEL_Color clS, clM, clE ;
              // pm exists only to turn the combo boxes' colour text into colour values.
              DRAROVEL_ParamsMarker pm ;

              // A single temporary marker parameter object is reused for all three conversions.
              // Setting ColorAsText and then reading Color performs each parse.
              pm = new DRAROVEL_ParamsMarker( ) ;
              // The try/finally frees pm even if a colour text cannot be converted.
              try
              {
                // Start, middle and end are read in that order because pm's Color is overwritten
                // by each assignment to ColorAsText.
                pm.ColorAsText = colorComboStart.Value ;
                clS = pm.Color ;
                pm.ColorAsText = colorComboMid.Value ;
                clM = pm.Color ;
                pm.ColorAsText = colorComboEnd.Value ;
                clE = pm.Color ;
              }
              finally
              {
                // FreeObject takes its argument by ref as object, so the typed reference is first
                // copied into an object local.
                object obj = pm ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
              }

              // The layer builds the ramp itself and writes the result into fParams. The numbers
              // come from validators bound to the analyze page edits (min, average, max) and the
              // ramp page edits (step, legend step). The add checkbox is passed inverted, and
              // chkHSL picks HSL instead of RGB interpolation.
              fLayer.GenerateRamp(
                clS,
                clM,
                clE,
                oMinValueValidator.Value, // min value
                oAvgValueValidator.Value, // average also used as mid value for ramp
                oMaxValueValidator.Value, // max value
                chkAverage.Checked, // use mix value
                oStepValueValidator.Value, // step value
                oLegStepValueValidator.Value, // Legend step value
                fParams,
                !chkAdd.Checked, // use average or not
                chkHSL.Checked
                    ? DRAROVEL_ColorInterpolationMode.HSL
                    : DRAROVEL_ColorInterpolationMode.RGB
              ) ;
            }
            else
            {
              // custom ramp
              DRAROVEL_ColorInterpolationMode mode;
              // A discrete ramp widget yields no colour interpolation between stops, and a
              // continuous one interpolates in RGB.
              mode = wdgRamp.Discrete ? DRAROVEL_ColorInterpolationMode.None
                                 : DRAROVEL_ColorInterpolationMode.RGB
                     ;

              // Only min and max are used for a custom ramp, which matches HideShowComponents
              // disabling the step, average and legend-step controls in that case.
              // CreateColRamp(0) keeps the class count at 0 here because rdbAdvance is not checked
              // in simple mode.
              fLayer.GenerateRampEx(
                oMinValueValidator.Value, // min value
                oMaxValueValidator.Value, // max value
                CreateColRamp( 0 ),
                fParams,
                mode                      // interpolation mode
              ) ;
            }
          }
        }
        else
        {
          // Advanced mode always classifies through GenerateRamp, which reads the band, method,
          // class count and interval from the advanced page.
          if( !GenerateRamp( )) return ;

          // Smooth grid colours follow the widget's Discrete flag. updateAdvChangeAfter clears
          // that flag when the advanced page is left.
          fParams.Pixel.GridSmoothColors  = !wdgRamp.Discrete ;
        }

        // store last modal result
        oLastModalResult = DRAROVEL_PvlModalResult.OK ;
      }
    #endregion

    #region Utilities

      /// <summary>
      ///   Create advanced mode labels.
      /// </summary>
      internal void CreateSimpleLabels(

      )
      {
        // Builds the advanced classification page, not the simple one. Its controls are laid out
        // in two rows: method, classes and interval on the first row, and band below them.
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        // Column width is a quarter of the client width minus two horizontal margins. With the 420
        // set in DoInitForm and a margin of 8, that is 105 - 16 = 89.
        int width  = (int)LorlaRel.RTL.__Global.RoundS(( _this.ClientWidth / 4.0 ))
                     - 2 * _this.Context.HMargin ;

          // Pages are appended in the order DoInitControls calls the Create methods, so this
          // becomes the second page, after the choose page.
          pagAdvanced = _this.Pages.AddPage();

          lblMethod = new  DRAROVEL_PvlLabel( _this.Context);
          // Place calls in this class pass a width, a height (0 here), an optional control to the
          // left with a horizontal offset, and an optional control above with a vertical offset.
          // This label spans two columns, 50 below the page top.
          lblMethod.Place( width * 2, 0, null, _this.Context.HMargin, null, 50 );
          lblMethod.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CLASSIFY_METHOD);
          pagAdvanced.AddComponent( lblMethod, "Advanced_Label_Method" );

          comboMethod = new  DRAROVEL_PvlComboBox( _this.Context);
          comboMethod.Place(
            lblMethod.Width, 0, null,
            _this.Context.HMargin, lblMethod, 0 );
          // The nine method names are added in a fixed order. updateAdvChange, GenerateRamp and
          // CreateColRamp read the selection back as text and compare it with the
          // GIS_RS_CLASSIFY_METHOD_* names.
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_DI ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_EI ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_GI ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_NB ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_KM ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_QN ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_QR ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_SD ) ) ;
          comboMethod.ItemsAdd(
            _rsrc( GIS_RS_CLASSIFY_METHOD_SDC ) ) ;
          // Index 3 selects the fourth item added, the NB entry, which GenerateRamp maps to
          // natural breaks.
          comboMethod.ItemIndex = 3 ;
          // Changing the method re-runs updateAdvChange, which enables either the classes or the
          // interval control.
          comboMethod.OnChange = methodChange;

          pagAdvanced.AddComponent( comboMethod, "Advanced_ComboBox_Method" );

          lblClassess = new  DRAROVEL_PvlLabel( _this.Context);
          // Placed to the right of lblMethod on the same top line, so the labels share one row.
          lblClassess.Place( width, 0, lblMethod,
            _this.Context.HMargin, null, lblMethod.Top );
          lblClassess.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CLASSIFY_CLASSES ) ;
          pagAdvanced.AddComponent( lblClassess, "Advanced_Label_Classes" );

          comboClasses = new  DRAROVEL_PvlComboBox( _this.Context);
          // Positioned right of comboMethod and directly under its own label, keeping each label
          // above its combo.
          comboClasses.Place(
            lblClassess.Width, 0,
              comboMethod, _this.Context.HMargin, lblClassess, 0 );

          // Items are the texts 1 to 9. GenerateRamp and CreateColRamp turn an index back into a
          // count with ItemIndex + 1.
          for( int i = 1, _to = ( 9 ) ; i <= _to ; i ++ ) {
            comboClasses.ItemsAdd( IntToStr( i ) );
          }

          // Index 4 selects the text 5, so five classes is the default.
          comboClasses.ItemIndex = 4 ;
          pagAdvanced.AddComponent( comboClasses, "Advanced_ComboBox_Classes" );


          lblInterval = new  DRAROVEL_PvlLabel( _this.Context);
          lblInterval.Place( width, 0, lblClassess,
            _this.Context.HMargin, null, lblMethod.Top );
          lblInterval.Caption =
            _rsrcna( GIS_RS_LEGEND_WIZARD_CLASSIFY_INTERVAL ) ;
          pagAdvanced.AddComponent( lblInterval, "Advanced_Label_Interval" );

          // A combo edit is used because the field takes free numeric text for a defined interval,
          // but also offers the fixed STDEV choices that updateAdvChange adds.
          comboInterval = new  DRAROVEL_PvlComboEdit(_this.Context);
          comboInterval.Place(
            lblInterval.Width, 0,
            comboClasses, _this.Context.HMargin, lblInterval, 0 );
          pagAdvanced.AddComponent( comboInterval, "Advanced_ComboEdit_Interval" );


          lblBand = new  DRAROVEL_PvlLabel( _this.Context);
          // With no control to the left and comboMethod above, the band label starts a second row
          // under the method combo.
          lblBand.Place( width, 0, null,
            _this.Context.HMargin, comboMethod, 0 );
          lblBand.Caption =
            _rsrcna( GIS_RS_LEGEND_PRM_BAND ) ;
          pagAdvanced.AddComponent( lblBand, "Advanced_Label_Band" );

          // Band items are not filled here. Execute adds one numbered entry per layer band and
          // selects the first.
          comboBand = new  DRAROVEL_PvlComboBox( _this.Context);
          comboBand.Place(
            lblBand.Width, 0, null,
            _this.Context.HMargin, lblBand, 0 );
          pagAdvanced.AddComponent( comboBand, "Advanced_ComboBox_Band" );

          // Entering the page refreshes which controls are enabled for the selected method, and
          // leaving it prepares the ramp widget and style page links for advanced mode.
          pagAdvanced.OnEnter  += advancedModeChange;
          pagAdvanced.OnExit   += updateAdvChangeAfter;
      }

      /// <summary>
      ///   Create choose mode labels.
      /// </summary>
      internal void CreateChooseLabels(
      )
      {
        // Builds the first page, where the user picks simple or advanced classification.
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        pagChoose = _this.Pages.AddPage( );

        // Both radio buttons carry the same group string, so checking one unchecks the other.
        grpChoose = "grpChoose";

        rdbSimple = new DRAROVEL_PvlRadioButton( _this.Context) ;
        rdbSimple.Group = grpChoose;
        // A 200-wide button is centred horizontally by starting it 100 left of the page's middle;
        // with a page 400 wide it starts at 100. Vertically it sits above the middle by two
        // margins plus the help button height.
        rdbSimple.Place( 200, 0, null,
          (int)LorlaRel.RTL.__Global.RoundS(( _this.Pages.Width / 2.0 ) - 100 ),
          null,
          (int)LorlaRel.RTL.__Global.RoundS(( _this.Pages.Height / 2.0 )
          - 2 * _this.Context.HMargin - _this.btnHelp.Height )
        ) ;
        rdbSimple.Caption = _rsrc( GIS_RS_LEGEND_WIZARD_CLASSIFY_SIMPLE ) ;
        // Simple mode is preselected, so pressing Next without a choice gives fMode 0.
        rdbSimple.Checked = true ;
        pagChoose.AddComponent( rdbSimple, "Choose_RadioButton_Simple" ) ;

        rdbAdvance = new DRAROVEL_PvlRadioButton( _this.Context) ;
        rdbAdvance.Group = grpChoose ;
        // Same width and left offset as rdbSimple and placed directly below it, so the two options
        // line up.
        rdbAdvance.Place( 200, 0, null,
          (int)LorlaRel.RTL.__Global.RoundS(( _this.Pages.Width / 2.0 ) - 100 ),
          rdbSimple,
          0
        ) ;
        rdbAdvance.Caption = _rsrc( GIS_RS_LEGEND_WIZARD_CLASSIFY_ADVANCED ) ;
        pagChoose.AddComponent( rdbAdvance, "Choose_RadioButton_Advance" ) ;

        // Leaving the page sets fMode and the choose page's Next link in chooseModeChange.
        pagChoose.OnExit += chooseModeChange ;
      }

      /// <summary>
      ///   Create analyze mode labels.
      /// </summary>
      internal void CreateAnalyzeLabels(
      )
      {
        // Builds the analyze page: unique values on the left with a scrollable list, continuous
        // min, max and average inputs on the right.
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        pagAnalyze = _this.Pages.AddPage() ;

        grpAnalyze = "grpAnalyze" ;

        rdbUnique = new DRAROVEL_PvlRadioButton( _this.Context) ;
        rdbUnique.Group = grpAnalyze ;
        // Each column is half the page width less one margin, minus a spacing. With a width of
        // 400, a margin of 8 and a spacing of 4, that is round(392 / 2 - 4) = 192.
        rdbUnique.Place(
          (int)LorlaRel.RTL.__Global.RoundS( ( pagAnalyze.Width - _this.Context.HMargin ) / 2.0
                       - _this.Context.HSpace ),
          0, null,
          _this.Context.HMargin, null,
          _this.Context.VMargin
        ) ;
        rdbUnique.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RDBUNIQUE ) ;
        // Both analyze radio buttons and the average checkbox share changeModeGui, so any of them
        // refreshes which controls are visible and enabled.
        rdbUnique.OnClick += changeModeGui ;
        pagAnalyze.AddComponent( rdbUnique, "Analyze_RadioButton_Unique" ) ;

        lblUnique = new DRAROVEL_PvlLabel( _this.Context) ;
        lblUnique.Place(
          rdbUnique.Width, 0, null,
          _this.Context.HMargin, rdbUnique, 0
        ) ;
        lblUnique.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLUNIQUE ) ;
        pagAnalyze.AddComponent( lblUnique, "Analyze_Label_Unique" ) ;

        // The panel is added now but only sized at the end of this method, because its height
        // depends on where edtAverage ends up.
        pnlUnique = new DRAROVEL_PvlPanel( _this.Context) ;
        pagAnalyze.AddComponent( pnlUnique, "Analyze_Panel_Unique" ) ;

        // The list box is not added to the page; it is placed inside pnlUnique at the end of this
        // method.
        lstUnique = new DRAROVEL_PvlListBox( _this.Context) ;

        rdbContinuous = new DRAROVEL_PvlRadioButton( _this.Context) ;
        rdbContinuous.Group = grpAnalyze ;
        // The continuous column starts to the right of rdbUnique at the same top margin.
        rdbContinuous.Place(
          rdbUnique.Width, 0, rdbUnique,
          _this.Context.HSpace, null,
          _this.Context.VMargin
        ) ;
        rdbContinuous.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RDBCONTINOUS ) ;
        rdbContinuous.OnClick += changeModeGui ;
        pagAnalyze.AddComponent( rdbContinuous, "Analyze_RadioButton_Continous" ) ;

        lblMin = new DRAROVEL_PvlLabel( _this.Context) ;
        // Each control in the continuous column is placed below the previous one with the column
        // width of rdbContinuous: min label, min edit, max label, max edit, average checkbox,
        // average edit.
        lblMin.Place(
          rdbContinuous.Width, 0, rdbUnique,
          _this.Context.HSpace, rdbContinuous, 0
        ) ;
        lblMin.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLMIN ) ;
        pagAnalyze.AddComponent( lblMin, "Analyze_Label_Minimum" ) ;

        edtMin = new DRAROVEL_PvlEdit( _this.Context) ;
        edtMin.Place(
          rdbContinuous.Width, 0, rdbUnique,
          _this.Context.HSpace, lblMin, 0
        ) ;
        pagAnalyze.AddComponent( edtMin, "Analyze_Edit_Minimum" ) ;

        lblMax = new DRAROVEL_PvlLabel( _this.Context) ;
        lblMax.Place(
          rdbContinuous.Width, 0, rdbUnique,
          _this.Context.HSpace, edtMin, 0
        ) ;
        lblMax.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLMAX ) ;
        pagAnalyze.AddComponent( lblMax, "Analyze_Label_Maximum" ) ;

        edtMax = new DRAROVEL_PvlEdit( _this.Context) ;
        edtMax.Place(
          rdbContinuous.Width, 0, rdbUnique,
          _this.Context.HSpace, lblMax, 0
        ) ;
        pagAnalyze.AddComponent( edtMax, "Analyze_Edit_Maximum" ) ;

        chkAverage = new DRAROVEL_PvlCheckBox( _this.Context) ;
        chkAverage.Place(
          rdbContinuous.Width, 0, rdbUnique,
          _this.Context.HSpace, edtMax, 0
        ) ;
        chkAverage.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CHKAVG ) ;
        // Average is on by default, which enables edtAverage, and in simple mode RampChange also
        // enables the middle colour.
        chkAverage.Checked = true ;
        chkAverage.OnClick += changeModeGui ;
        pagAnalyze.AddComponent( chkAverage, "Analyze_CheckBox_Average" ) ;

        edtAverage = new DRAROVEL_PvlEdit( _this.Context) ;
        edtAverage.Place(
          rdbContinuous.Width, 0, rdbUnique,
          _this.Context.HSpace, chkAverage, 0
        ) ;
        pagAnalyze.AddComponent( edtAverage, "Analyze_Edit_Average" ) ;

        // Validators wrap the edits so the rest of the class reads and writes numbers through
        // Value rather than through edit text. Each accepts up to 15 digits of precision within
        // ±3.4e+38.
        oMaxValueValidator = new DRAROVEL_ValueValidatorEditHelper( edtMax );
        oMaxValueValidator.Precision = 15;
        oMaxValueValidator.MinVal = -3.4e+38;
        oMaxValueValidator.MaxVal = 3.4e+38;

        oMinValueValidator = new DRAROVEL_ValueValidatorEditHelper( edtMin );
        oMinValueValidator.Precision = 15;
        oMinValueValidator.MinVal = -3.4e+38;
        oMinValueValidator.MaxVal = 3.4e+38;

        oAvgValueValidator = new DRAROVEL_ValueValidatorEditHelper( edtAverage );
        oAvgValueValidator.Precision = 15;
        oAvgValueValidator.MinVal = -3.4e+38;
        oAvgValueValidator.MaxVal = 3.4e+38;

        // Entering refreshes visibility and may load unique statistics, and leaving sets up
        // colours and the style page for the chosen analysis.
        pagAnalyze.OnEnter += analyzeModeChange ;
        pagAnalyze.OnExit += analyzeModeChangeAfter ;

        // The panel's height runs from just below lblUnique plus a spacing to the bottom of
        // edtAverage, so the list ends level with the last continuous field. Its width is the
        // unique column less one vertical margin.
        pnlUnique.Place(
          rdbUnique.Width - _this.Context.VMargin,
          ( edtAverage.Top + edtAverage.Height )
          - ( lblUnique.Top + lblUnique.Height + _this.Context.VSpace ),
          null,
          _this.Context.HMargin,
          lblUnique, 0
        ) ;
        // The panel scrolls because FillList adds every unique value, even past the 256 limit.
        pnlUnique.Scrollable = true;
        pnlUnique.AddComponent( lstUnique );
      }

      /// <summary>
      ///   Create stylparams labels.
      /// </summary>
      internal void CreateRampLabels(
      )
      {
        // Builds the last page with the step and legend step edits, which are used only by the
        // simple colour-range path.
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        pagRamp = _this.Pages.AddPage();

        lblStep = new DRAROVEL_PvlLabel( _this.Context);
        // The label spans the page width minus a margin on each side, and the controls below reuse
        // that width.
        lblStep.Place(
          (int)LorlaRel.RTL.__Global.RoundS( pagRamp.Width
                       - 2 * _this.Context.HMargin ),
          0, null,
          _this.Context.HMargin, null,
          _this.Context.VMargin
        ) ;
        lblStep.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLSTEP ) ;
        pagRamp.AddComponent( lblStep, "Ramp_Label_Step" ) ;

        edtStep = new DRAROVEL_PvlEdit( _this.Context);
        edtStep.Place(
          lblStep.Width, 0, null,
          _this.Context.HMargin, lblStep, 0
        );
        pagRamp.AddComponent( edtStep, "Ramp_Edit_Step" ) ;


        lblLegStep = new DRAROVEL_PvlLabel( _this.Context);
        // The legend step block starts two spacings below edtStep to separate it from the step
        // block.
        lblLegStep.Place(
          lblStep.Width, 0, null,
          _this.Context.HMargin,
          edtStep,
          _this.Context.VSpace * 2
        ) ;
        lblLegStep.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLLEGSTEP ) ;
        pagRamp.AddComponent( lblLegStep, "Ramp_Label_Legend" ) ;

        edtLegStep = new DRAROVEL_PvlEdit( _this.Context);
        edtLegStep.Place(
          lblStep.Width, 0, null,
          _this.Context.HMargin, lblLegStep, 0
        );
        pagRamp.AddComponent( edtLegStep, "Ramp_Edit_Legend" ) ;


        // The step validators use the same precision and range as the analyze page validators.
        // Execute fills them from the layer's height range.
        oStepValueValidator
          = ( new DRAROVEL_ValueValidatorEditHelper( edtStep ) ) as IGIS_ValueValidator ;
        oStepValueValidator.Precision = 15;
        oStepValueValidator.MinVal = -3.4e+38;
        oStepValueValidator.MaxVal = 3.4e+38;

        oLegStepValueValidator
          = ( new DRAROVEL_ValueValidatorEditHelper( edtLegStep ) ) as IGIS_ValueValidator ;
        oLegStepValueValidator.Precision = 15;
        oLegStepValueValidator.MinVal = -3.4e+38;
        oLegStepValueValidator.MaxVal = 3.4e+38;
      }

      /// <summary>
      ///   Create stylparams labels.
      /// </summary>
      internal void CreateStyleParamsLabels(

      )
      {
        // Builds the style page: a colour range block of three labelled colour combos with two
        // options, then a ramp choice with a colour ramp widget.
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        int width ;

        // Three equal columns with indentation. The width is a third of the client width minus two
        // margins, minus a third of (margin + 3 spacings). With 420, a margin of 8 and a spacing
        // of 4: 140 - 16 - round(20 / 3) = 117.
        width = (int)LorlaRel.RTL.__Global.RoundS(( _this.ClientWidth / 3.0 ))
                - 2 * _this.Context.HMargin
                 - (int)LorlaRel.RTL.__Global.RoundS(
                           (_this.Context.HMargin
                         + 3 * _this.Context.HSpace )/ 3.0
                   )
                 ;

        pagStyle = _this.Pages.AddPage();

        grpStyle = "grpStyle";


        rdbRange = new DRAROVEL_PvlRadioButton( _this.Context);
        rdbRange.Group = grpStyle;
        // The range radio button spans all three columns, and it starts checked, so simple
        // continuous analysis defaults to a three-colour range.
        rdbRange.Place(
          3 * width, 0, null,
          _this.Context.HMargin, null,
          _this.Context.VMargin
        );
        rdbRange.Caption = _rsrcna( GIS_RS_LEGEND_PRM_COLOR );
        rdbRange.Checked = true;
        // Both style radio buttons call changeGuiOnRamp, which runs RampChange to switch enabled
        // controls and the OK or Next buttons.
        rdbRange.OnClick += changeGuiOnRamp ;

        pagStyle.AddComponent( rdbRange, "StyleParams_RadioButton_Range" ) ;

        lblColorStart = new DRAROVEL_PvlLabel( _this.Context);
        // Controls under a radio button are indented by three spacings beyond the margin.
        lblColorStart.Place(
          width, 0,
          null, _this.Context.HMargin + 3 * _this.Context.HSpace,
          rdbRange, 0
        );
        lblColorStart.Caption
          = _rsrcna( GIS_RS_LEGEND_PRM_STARTCOLOR );

        pagStyle.AddComponent( lblColorStart, "StyleParams_Label_ColorStart" ) ;

        colorComboStart = new DRAROVEL_PvlColorComboBox( _this.Context);
        // Colour combos have a fixed height of 24 and sit under their label. Fill populates the
        // selectable colours.
        colorComboStart.Place(
          width, 24,
          null, _this.Context.HMargin + 3 * _this.Context.HSpace,
          lblColorStart, 0
        );
        colorComboStart.Fill( false, false );

        pagStyle.AddComponent( colorComboStart, "StyleParams_ComboBox_ColorStart" ) ;

        // middle Color

        lblColorMid = new DRAROVEL_PvlLabel( _this.Context);
        // The middle and end columns each sit one spacing to the right of the previous column, all
        // directly under rdbRange.
        lblColorMid.Place(
          width, 0,
          lblColorStart,
          _this.Context.HSpace,
          rdbRange, 0
        ) ;
        lblColorMid.Caption
          = _rsrcna( GIS_RS_LEGEND_PRM_MIDDLECOLOR );

        pagStyle.AddComponent( lblColorMid, "StyleParams_Label_ColorMid" ) ;

        colorComboMid = new DRAROVEL_PvlColorComboBox( _this.Context);
        colorComboMid.Place(
          width, 24,
          colorComboStart,
          _this.Context.HSpace,
          lblColorMid, 0
        ) ;
        colorComboMid.Fill( false, false ) ;

        pagStyle.AddComponent( colorComboMid, "StyleParams_ComboBox_ColorMid" ) ;

        // end color

        lblColorEnd = new DRAROVEL_PvlLabel( _this.Context);
        lblColorEnd.Place(
          width, 0,
          lblColorMid,
          _this.Context.HSpace,
          rdbRange, 0
        ) ;
        lblColorEnd.Caption
          = _rsrcna( GIS_RS_LEGEND_PRM_ENDCOLOR );

        pagStyle.AddComponent( lblColorEnd, "StyleParams_Label_ColorEnd" ) ;

        colorComboEnd = new DRAROVEL_PvlColorComboBox( _this.Context);
        colorComboEnd.Place(
          width, 24,
          colorComboMid,
          _this.Context.HSpace,
          lblColorEnd, 0
        ) ;
        colorComboEnd.Fill( false, false );

        pagStyle.AddComponent( colorComboEnd, "StyleParams_ComboBox_ColorEnd" ) ;

        // ramp add
        chkAdd = new DRAROVEL_PvlCheckBox( _this.Context);
        // The add checkbox spans two columns plus a spacing, so chkHSL lines up with the end
        // colour column.
        chkAdd.Place(
          width * 2 + _this.Context.HSpace, 0,
          null, _this.Context.HMargin + 3 * _this.Context.HSpace,
          colorComboStart, 0
        );
        chkAdd.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RAMP_ADD );

        pagStyle.AddComponent( chkAdd, "StyleParams_CheckBox_RampAdd" ) ;

        // use RGB/HSL
        chkHSL = new DRAROVEL_PvlCheckBox( _this.Context);
        chkHSL.Place(
          width, 0,
          chkAdd, _this.Context.HSpace,
          colorComboEnd, 0
        );
        chkHSL.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_USEHSL );
        // HSL is on by default, so btnOKClick interpolates the range in HSL unless the user clears
        // it.
        chkHSL.Checked = true;

        pagStyle.AddComponent( chkHSL, "StyleParams_CheckBox_HSL" ) ;

        // color ramp

        rdbRamp = new DRAROVEL_PvlRadioButton( _this.Context);
        rdbRamp.Group = grpStyle;
        // The ramp choice starts two spacings below the range block options, back at the page
        // margin.
        rdbRamp.Place(
          rdbRange.Width, 0,
          null,
          _this.Context.HMargin,
          chkHSL,
          2*_this.Context.VSpace
        );
        rdbRamp.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RAMPS );
        rdbRamp.OnClick += changeGuiOnRamp;

        pagStyle.AddComponent( rdbRamp, "StyleParams_RadioButton_Ramp" ) ;

        // The widget shows its choices in two columns with 24-high combos. analyzeModeChangeAfter
        // and updateAdvChangeAfter later set its schema, direction and selection.
        wdgRamp = new DRAROVEL_PvlColorRampWidget(_this.Context);
         wdgRamp.TwoColumns = true;
         wdgRamp.ComboHeight = 24;

        // Spans the three columns plus the two spacings between them, matching the width of the
        // colour combo row.
        wdgRamp.Place(
          width * 3 + 2 * _this.Context.HSpace,
          0,
          null,
          _this.Context.HMargin + 3 * _this.Context.HSpace,
          rdbRamp, 0
        );
        wdgRamp.Fill();

        pagStyle.AddComponent( wdgRamp, "StyleParams_RampWidget_Ramp" ) ;

        // Entering the style page runs RampChange, which decides whether this is the last page.
        pagStyle.OnEnter  += styleParamsChange;
      }

      /// <summary>
      ///   Create page connections.
      /// </summary>
      internal void CreatePageConnections(
      )
      {
        // Sets default routing; later handlers rewrite it. chooseModeChange sets the choose page's
        // Next, and analyzeModeChangeAfter, updateAdvChangeAfter and RampChange set the style
        // page's Next and Previous.
        pagChoose.Next     = pagAnalyze;

        pagAnalyze.Next    = pagStyle;
        // Both the analyze page and the advanced page lead to the style page, so the style page is
        // shared by both modes.
        pagAdvanced.Next   = pagStyle;
        pagStyle.Next      = pagRamp;

        // The style page goes back to analyze by default; updateAdvChangeAfter points it at the
        // advanced page in advanced mode.
        pagStyle.Previous  = pagAnalyze;
        pagRamp.Previous   = pagStyle;
        pagAnalyze.Previous= pagChoose ;
        pagAdvanced.Previous = pagChoose ;
      }

      /// <summary>
      ///   Method that changes wizard into different mode.
      /// </summary>
      /// <param name="_sender">
      ///   Sender.
      /// </param>
      internal void chooseModeChange( object _sender)
      {
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        // fMode is recomputed only when the page is left through the Next button; leaving any
        // other way keeps the previous mode.
        if ( _sender == _this.btnNext ) {
          // If neither option is checked, fMode becomes -1, which clears the choose page's Next
          // link below.
          if( rdbSimple.Checked == true )
            fMode = 0 ;
          else if( rdbAdvance.Checked == true )
            fMode = 1 ;
          else
            fMode = -1 ;
        }

        switch ( fMode ) {
          case 0: {
            // Simple Mode
            pagChoose.Next     = pagAnalyze;

            // Entering simple mode always starts the analyze page on continuous analysis, whatever
            // was chosen before.
            rdbContinuous.Checked = true;

            break;
          }

          case 1: {
            // Advanced mode
            pagChoose.Next     = pagAdvanced;

            break;
          }

          case -1: {
            // Abort
            pagChoose.Next     = null;

            break;
          }
        }

        // The choose page is the first page, so it never has a previous page.
        pagChoose.Previous = null;
      }

      /// <summary>
      ///   Method that changes wizards panel from unique to continuous mode.
      /// </summary>
      /// <param name="_sender">
      ///   Sender.
      /// </param>
      internal void analyzeModeChange( object _sender)
      {
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        // The variable named hidden holds a visibility value: the unique controls are shown only
        // while rdbUnique is enabled.
        Boolean hidden = rdbUnique.Enabled;
        lblUnique.Visible = hidden ;
        lstUnique.Visible = hidden;

        // When unique analysis is selected, CheckIfStatistics fills the unique list the first
        // time, which may open a statistics dialog.
        if( ( rdbUnique.Checked == true )
          && ( !CheckIfStatistics( ))
        ) {
          return;
        }

        // The list is usable only while unique analysis is checked.
        lblUnique.Enabled = rdbUnique.Checked ;
        lstUnique.Enabled = rdbUnique.Checked ;

        // The continuous inputs are shown while rdbContinuous is enabled and editable only while
        // it is checked.
        hidden = rdbContinuous.Enabled ;
        lblMin.Visible = hidden ;
        edtMin.Visible = hidden ;
        lblMax.Visible = hidden ;
        edtMax.Visible = hidden ;

        chkAverage.Visible = hidden;

        edtAverage.Visible = hidden;


        Boolean enabled  = rdbContinuous.Checked;

        lblMin.Enabled     = enabled ;
        edtMin.Enabled     = enabled;

        lblMax.Enabled     = enabled ;
        edtMax.Enabled     = enabled ;

        chkAverage.Enabled  = enabled ;
        // The average edit also needs the average checkbox, so clearing the checkbox greys it out
        // even in continuous mode.
        edtAverage.Enabled  = enabled && chkAverage.Checked ;
      }


      /// <summary>
      ///   Method that changes wizards panel from unique to continuous mode
      ///   and import or not unique values for max limit.
      /// </summary>
      /// <param name="_sender">
      ///   Sender.
      /// </param>
      internal void analyzeModeChangeAfter( object _sender)
      {
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        // The widget is locked while several properties change and is unlocked once the schema is
        // set below.
        wdgRamp.Lock();
        wdgRamp.Reverse = false;
        wdgRamp.ShowAll = false;

        // The limit prompt appears only for unique analysis, when FillList found 256 or more
        // values, and only when moving forward with Next.
        if( ( rdbUnique.Checked == true ) && ( fUniqueMaxLimit ) &&
            ( _sender == _this.btnNext ) )
        {
          DRAROVEL_PvlOptionDialog dlg
            = new DRAROVEL_PvlOptionDialog(
                       _this.Context)
                       ;
          // The 256 in the message is the same threshold FillList uses.
          dlg.Text = LorlaRel.RTL.__Global.Format(
                     _rsrc( GIS_RS_LEGEND_TOO_MANY_UNIQUE ),
                     256
                     ) ;
          // Answering No cancels the page change and re-activates the analyze page so the user can
          // switch to continuous.
          if ( dlg.Execute() == DRAROVEL_PvlModalResult.No )
          {
            _this.Pages.Abort();
            _this.Pages.Activate( pagAnalyze.PageNumber,this);
            return ;
          }
        }

        // Default range colours are reset every time this page is left in simple mode.
        colorComboStart.Value = @"ARGB:FF0000FF"   ; // blue
        colorComboMid  .Value = @"ARGB:FF0FF000"   ; // GREEN
        colorComboEnd  .Value = @"ARGB:FFFF0000"   ; // RED

        // Unique values can only be shown with a discrete ramp from the widget, so the range
        // option is disabled and the ramp is forced.
        if( rdbUnique.Checked == true ) {
          rdbRange.Enabled   = false;
          rdbRamp.Checked    = true;
          wdgRamp .Discrete  = true;
        }
        else {
          // Continuous analysis re-enables both options, selects the range and makes the widget
          // interpolate.
          rdbRange.Enabled   = true;
          rdbRange.Checked   = true;
          rdbRamp.Enabled    = true;
          wdgRamp .Discrete  = false ;
        }

        // Continuous analysis continues to the ramp page for the step values; unique analysis ends
        // on the style page.
        if( rdbUnique.Checked == false )
          pagStyle . Next = pagRamp;
        else
          pagStyle.Next = null;

        pagStyle.Previous = pagAnalyze;

        if( rdbUnique.Checked == true ) {
          // Unique values use the qualitative schema and select the fourth entry from the end;
          // with 10 entries, index 6.
          wdgRamp .ColorSchemas      = DRAROVEL_ColorSchema.Qualitative;
          wdgRamp .Unlock();
          wdgRamp .ItemIndex         = wdgRamp.ItemCount - 4;
        }
        else {
          // determine current color schema
          wdgRamp.ColorSchemas = DRAROVEL_ColorSchema.Sequential;
          wdgRamp.Unlock();

          wdgRamp.ItemIndex      = 0;
        }
      }

      /// <summary>
      ///   Method that changes ramp between differen colors' setting.
      /// </summary>
      /// <param name="_sender">
      ///   Sender.
      /// </param>
      internal void styleParamsChange( object _sender)
      {
        // Runs on entering the style page so its controls and the OK or Next buttons match the
        // current selection.
        RampChange();
      }

      /// <summary>
      ///   Launch when classification method has changed.
      /// </summary>
      /// <param name="_sender">
      ///   Sender.
      /// </param>
      internal void methodChange(object _sender)
      {
        // Runs when the classification method changes.
        updateAdvChange();
      }

      /// <summary>
      ///   Launch when advanced page is entered.
      /// </summary>
      /// <param name="_sender">
      ///   Sender.
      /// </param>
      internal void advancedModeChange(object _sender)
      {
        // Runs on entering the advanced page so control states match the preselected method.
        updateAdvChange();
      }

      /// <summary>
      ///   Method that changes color between gui settings.
      /// </summary>
      /// <param name="_sender">
      ///   Sender.
      /// </param>
      internal void changeGuiOnRamp( object _sender)
      {
        // Runs when either style radio button is clicked.
        RampChange();
      }

      /// <summary>
      ///   Launch when class choose changes.
      /// </summary>
      internal void updateAdvChange( )
      {
      // update form for method selected
        // get method
        string method = comboMethod[comboMethod.ItemIndex];
        // When leaving a standard deviation method while the field still shows a STDEV choice, the
        // list is cleared and the number saved in Tag is restored.
        if( !( ( method == GIS_RS_CLASSIFY_METHOD_SD )
            || ( method == GIS_RS_CLASSIFY_METHOD_SDC ) ) )
        {
          if( LorlaRel.RTL.__Global.Pos( @"STDEV", comboInterval.Text ) > 0 )
          {
            comboInterval.ItemsClear();
            // Tag holds the interval times 100, so restoring divides by 100 with two decimals:
            // 12.345 was saved as 1235 and returns as 12.35.
            comboInterval.Text = DotFloatToStrPrec(
              (Int32)comboInterval.Tag / 100.0, 2 );
          }
        }
        // A defined interval takes a typed interval width; the class count then follows from the
        // data range, as computed in CreateColRamp.
        if( method == GIS_RS_CLASSIFY_METHOD_DI )
        {
          comboInterval.Enabled = true;
          comboClasses .Enabled = false;
        }
        else
        if( method == GIS_RS_CLASSIFY_METHOD_QR )
        {
          // Quartile has no free parameters; CreateColRamp fixes its class count at 4.
          comboInterval.Enabled = false;
          comboClasses .Enabled = false;
        }
        else
        if( ( method == GIS_RS_CLASSIFY_METHOD_SD )
        || ( method == GIS_RS_CLASSIFY_METHOD_SDC ) )
        {
          double value;
          // Before the STDEV items replace the text, a numeric interval is saved into Tag. Text
          // that is not a number, such as 1 STDEV, leaves Tag as it was.
          if( TryStrToFloat( comboInterval.Text, out value ) )
            comboInterval.Tag = (IntPtr)LorlaRel.RTL.__Global.RoundS( value * 100.0 );

          // The four fractions are added only while the list is empty, so switching between the
          // two standard deviation methods keeps the current choice. GenerateRamp maps indexes 0
          // to 3 to 1, 0.5, 1/3 and 0.25.
          if( comboInterval.ItemsCount == 0 )
          {
            comboInterval.ItemsAdd( @"1 STDEV" );
            comboInterval.ItemsAdd( @"1/2 STDEV" );
            comboInterval.ItemsAdd( @"1/3 STDEV" );
            comboInterval.ItemsAdd( @"1/4 STDEV" );
            comboInterval.ItemIndex = 0 ;
          }
          comboInterval.Enabled = true;
          comboClasses .Enabled = false;
        }
        else
        {
          // The remaining methods are driven only by the number of classes.
          comboInterval.Enabled = false;
          comboClasses .Enabled = true;
        }
      }

      /// <summary>
      ///   Method that changes settings on gui
      /// </summary>
      internal void changeModeGui(
        [NotNull] Object _sender
        )
      {
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        // Repeats the visibility and enabled logic of analyzeModeChange for clicks on the analyze
        // page, so the page stays consistent without being re-entered.
        Boolean hidden = rdbUnique.Enabled;
        lblUnique.Visible = hidden ;
        lstUnique.Visible = hidden;

        if( rdbUnique.Checked && ( !CheckIfStatistics( ) ) )
            return;

        lblUnique     .Enabled      = rdbUnique.Checked ;
        lstUnique     .Enabled      = rdbUnique.Checked ;

        hidden = rdbContinuous.Enabled ;
        lblMin        .Visible = hidden ;
        edtMin        .Visible = hidden ;
        lblMax        .Visible = hidden ;
        edtMax        .Visible = hidden ;
        chkAverage    .Visible = hidden ;
        edtAverage    .Visible = hidden ;

        lblMin        .Enabled      = rdbContinuous.Checked ;
        edtMin        .Enabled      = rdbContinuous.Checked ;
        lblMax        .Enabled      = rdbContinuous.Checked ;
        edtMax        .Enabled      = rdbContinuous.Checked ;
        chkAverage    .Enabled      = rdbContinuous.Checked ;
        // The average edit needs both continuous analysis and the average checkbox.
        edtAverage    .Enabled      = rdbContinuous.Checked && chkAverage.Checked ;
      }

      /// <summary>
      ///   Method that changes settings on gui
      /// </summary>
      internal void updateAdvChangeAfter(
        [NotNull] Object _sender
        )
      {
        DRAROVEL_PvlControlLegendGridWiz _this =
          this ;

         // Prepares the widget and colours for the style page when the advanced page is left, with
         // the widget locked until all settings are in.
         wdgRamp .Lock();
         wdgRamp .Reverse           = false;
         wdgRamp .ShowAll           = false;
         // Advanced mode resets its own default start, middle and end colours. GenerateRamp reads
         // only the start and end combos for the classifier.
         colorComboStart.Value      = @"ARGB:FFEFF3FF";
         colorComboMid.Value        = @"ARGB:FF6BAED6";
         colorComboEnd.Value        = @"ARGB:FF08519C";
         // Advanced ramps start continuous; btnOKClick sets GridSmoothColors from this flag.
         wdgRamp .Discrete          = false ;

         // determine current color schema
         string sMethod = comboMethod[comboMethod.ItemIndex];
         // Quartile and both standard deviation methods get a diverging schema; every other method
         // gets a sequential one.
         if( ( sMethod == GIS_RS_CLASSIFY_METHOD_QR ) ||
           ( sMethod == GIS_RS_CLASSIFY_METHOD_SD ) ||
           ( sMethod == GIS_RS_CLASSIFY_METHOD_SDC ) )
         {
          wdgRamp .ColorSchemas = DRAROVEL_ColorSchema.Diverging;
         }
         else
         {
          wdgRamp .ColorSchemas = DRAROVEL_ColorSchema.Sequential;
         }

         wdgRamp .ItemIndex         = 0;
         // In advanced mode the style page is the last page and leads back to the advanced page.
         pagStyle.Next      = null;
         pagStyle.Previous  = pagAdvanced;
         wdgRamp.Unlock();
      }
    #endregion



    #region Private

      /// <summary>
      ///   Enables or disables step controls on page change.
      /// </summary>
      internal void HideShowComponents(
        Object _sender
        )
      {
        // Runs on every page change but does nothing until Execute has set fReady, and nothing in
        // advanced mode.
        if( !fReady ) return ;
        if( fMode != 0 ) return ; // only simple mode supported

        int mode ;

        // Derives a mode from the style page: range with add gives 1, range alone gives 0, and the
        // ramp widget gives 2.
        if( rdbRange.Checked == true ) {
          if( chkAdd.Checked == true )
            mode = 1 ;
          else
            mode = 0 ;
        }
        else
          mode = 2 ;

        // Both range variants use every numeric input: min, max, average, step and legend step.
        switch ( mode ) {
          case 0: // simple mode
          case 1:{ // full
            lblMin.Enabled            =  true;
            chkAverage.Enabled        =  true;
            lblMax.Enabled            =  true;
            lblStep.Enabled            = true;
            lblLegStep.Enabled         = true;
            edtMin.Enabled             = true;
            edtAverage.Enabled         = true;
            edtStep.Enabled            = true;
            edtLegStep.Enabled         = true;
            edtMax.Enabled             = true;

            break;
          }

          // The custom ramp uses only min and max in btnOKClick, so the average, step and legend
          // step controls are disabled.
          case 2: { // constant mode
            lblMin.Enabled              = true;
            chkAverage.Enabled          = false;
            lblMax.Enabled              = true;
            lblStep.Enabled             = false;
            lblLegStep.Enabled          = false;
            edtMin.Enabled              = true;
            edtAverage.Enabled          = false;
            edtStep.Enabled             = false;
            edtLegStep.Enabled          = false;
            edtMax.Enabled              = true;

            break;
          }
        }
      }

      /// <summary>
      /// Loads the unique values of one band into lstUnique and sets fUniqueMaxLimit.
      /// </summary>
      void FillList( String bandName, object[] _params)
      {
        int i;
        int cnt ;
        string str ;
        DRAROVEL_StatisticsItemVariantList si ;


        // Reads the unique statistics already computed for the band, keyed by band number text,
        // and hands it the parameters from CheckIfStatistics.
        si = fLayer.Statistics.Get( bandName ).Unique  ;
        si.Params = _params;

        cnt = si.Values.Count;

        // Fewer than 256 values clears the limit flag. With 300 values the flag is set, the header
        // uses the limit message, and analyzeModeChangeAfter will ask before continuing.
        if( cnt < 256 )
        {
          fUniqueMaxLimit = false ;
          str = GIS_RS_LEGEND_WIZARD_VALUES;
        }
        else
        {
          fUniqueMaxLimit = true ;
          str = GIS_RS_LEGEND_WIZARD_VALLIMIT;
        }

        // Updates are batched, and the finally block ends the batch even if adding an item throws.
        lstUnique .BeginUpdate() ;
        try {
          // The first list item is a header with the value count. The list is therefore never
          // empty after this runs, so CheckIfStatistics does not load it again.
          lstUnique.ItemsAdd(
            LorlaRel.RTL.__Global.Format( str, cnt )
          );

          // Each unique value is added as text after the header.
          for ( i = 0 ; i <= si.Values.Count - 1 ; i ++ ) {
            lstUnique.ItemsAdd( VarToString(si.Values[i]) ) ;
          }
        }
        finally {
          lstUnique.EndUpdate() ;
        }
      }


      /// <summary>
      /// Runs a configured classifier into the copied parameter list, copies the first section into
      /// fParams, and frees both the classifier and the list.
      /// </summary>
      void DoGenerateFillTable(DRAROVEL_ClassificationPixel _classifier,
        DRAROVEL_ParamsList _params
		    )
      {
        DRAROVEL_PvlControlLegendGridWiz _this = this;

        // Classes are estimated first so that NumClasses is available for the unique colour map.
        try {
          // estimate number of classes
          _classifier.EstimateNumClasses() ;

          // if we may have classified color map (simple unique or quantile+ramp)
          if( rdbUnique.Checked == true )
            _classifier.ColorRamp = this.CreateColRamp( _classifier.NumClasses ) ;
          else
          if( rdbRamp.Checked == true )
            _classifier.ColorRamp = this.CreateColRamp( 0 ) ;
          else
            _classifier.ColorRamp = null ;

          // Classification writes its results into the supplied parameter list.
          _classifier.Classify( _params ) ;

          DRAROVEL_ParamsSectionPixel sp; ;
          // The first entry is taken as the pixel section that receives the result.
          sp = ( _params[0] as DRAROVEL_ParamsSectionPixel );
          // Band, no-value, shadow and Z scaling settings are copied from the layer's current
          // parameters, so the classified section keeps them.
          sp.Pixel.GridBand = fLayer.Params.Pixel.GridBand ;
          sp.Pixel.GridNoValue = fLayer.Params.Pixel.GridNoValue ;
          sp.Pixel.GridShadow = fLayer.Params.Pixel.GridShadow ;
          sp.FalseZAsText = fLayer.Params.FalseZAsText;
          sp.ScaleZ  = fLayer.Params.ScaleZ;
          sp.NormalizedZ = fLayer.Params.NormalizedZ;
          // The caller's section receives a copy of the classified first section.
          fParams.Assign( _params[ 0 ] );
        }
        finally {
          // The classifier and the list are owned here and freed in all cases, so callers must not
          // use them after this call.
          object obj = _classifier ;
          LorlaRel.RTL.__Global.FreeObject( ref obj );
          obj = _params ;
          LorlaRel.RTL.__Global.FreeObject( ref obj );
        }
      }

      /// <summary>
      ///   This method prevents from moving back to page type when statistics is needed.
      /// </summary>
      /// <returns>
      ///   If we can proceed.
      /// </returns>
      internal Boolean CheckIfStatistics(

      )
      {
          // Makes sure unique statistics are loaded for the current grid band before the unique
          // list is shown.
          DRAROVEL_PvlControlLegendGridWiz _this = this;

          // Work is needed only while the list is empty. FillList always adds a header line, so
          // this runs once per wizard.
          if( lstUnique.ItemsCount <= 0 ) {
            // check if some statistics is delivered
            DRAROVEL_StatisticalFunctions sf = DRAROVEL_StatisticalFunctions.EmptyStatistics();
            sf.Unique = true;
            sf.Min = true;
            sf.Max = true;

            string band = IntToStr( fLayer.Params.Pixel.GridBand ) ;
            fLayer.Statistics.Add( band, sf ) ;
            // A one-element parameter array holding 256 is passed to the unique statistics through
            // FillList.
            object[] unique_params = null ;
            Array.Resize(ref unique_params, 1 );
            unique_params[0] = 256;

            // When statistics must still be computed, a statistics dialog runs first and the list
            // is filled from its callback.
            if( fLayer.MustCalculateStatistics( ) )
            {
              var WrkDlg = new DRAROVEL_ControlStatistics(
                                  this) ;

              Action<DRAROVEL_PvlModalResult> mr = _modal_result => {
                 // A result other than OK resets the layer's modified statistics state and
                 // switches the page back to continuous analysis.
                 if ( _modal_result != DRAROVEL_PvlModalResult.OK )
                 {
                     fLayer.Statistics.ResetModified() ;
                     rdbUnique        .Checked = false ;
                     rdbContinuous    .Checked = true ;

                     return ;
                 }

                 // After a successful run the list is filled from the fresh statistics.
                 FillList( band, unique_params ) ;
              } ;

              WrkDlg.Execute(
                fLayer,
                _this.evnOnHelp,
                mr
              ) ;
            }
            else
              FillList( band, unique_params ) ;
          }

        // The list may still be loading through the dialog callback when this returns true.
        return true;
      }

      /// <summary>
      ///   Method that changes color ramp.
      /// </summary>
      internal void RampChange(

      )
      {
        DRAROVEL_PvlControlLegendGridWiz _this = this;

      // The range option enables the start and end colour controls and disables the widget.
      if ( rdbRange.Checked ) {
        // custom from combobox
        lblColorStart.Enabled  = true;
        lblColorEnd.Enabled    = true;
        colorComboStart.Enabled= true;
        colorComboEnd.Enabled  = true ;
        wdgRamp.Enabled = false;
        // The middle colour, the add option and HSL are used only by the simple range path in
        // btnOKClick. The middle colour is enabled only when the average checkbox is checked.
        if( fMode == 0 ) {
          lblColorMid.Enabled    = chkAverage.Checked;
          colorComboMid.Enabled  = chkAverage.Checked;
          chkAdd.Enabled    = true ;
          chkHSL.Enabled    = true ;
        }
        else {
          lblColorMid.Enabled = false;
          colorComboMid.Enabled = false;
          chkAdd.Enabled    = false ;
          chkHSL.Enabled    = false ;
        }

      }
      else if( rdbRamp.Checked ) {
        lblColorStart.Enabled  = false;
        lblColorMid.Enabled    = false;
        lblColorEnd.Enabled    = false;
        colorComboStart.Enabled= false;
        colorComboMid.Enabled  = false;
        colorComboEnd.Enabled  = false ;
        wdgRamp.Enabled = true;
        chkAdd.Enabled    = false ;
        chkHSL.Enabled    = false ;
      }

      // With the ramp option, or in advanced mode, the style page is the last page, so OK replaces
      // Next. The simple range path still needs the ramp page for its step values.
      if ( rdbRamp.Checked || ( fMode == 1 ) ) {
        this.pagStyle.Next = null ;

        _this.btnOK.Visible = true ;
        _this.btnNext.Visible = false ;
      }
      else {
        this.pagStyle.Next = this.pagRamp;

        _this.btnOK.Visible = false ;
        _this.btnNext.Visible = true ;
      }
    }


      /// <summary>
      ///   Method that classifies the layer basing on GUI settings.
      /// </summary>
      internal Boolean GenerateRamp(

      )
      {
        // Builds and runs a pixel classifier from the GUI settings. It returns false only when a
        // defined interval text cannot be parsed.
        DRAROVEL_PvlControlLegendGridWiz _this = this;

          // Classification writes into a copy of the layer's parameter list; DoGenerateFillTable
          // copies the result into fParams and frees the copy.
          var prm = new DRAROVEL_ParamsList() ;
          prm.Assign( fLayer.ParamsList ) ;

          var classifier = new DRAROVEL_ClassificationPixel( fLayer );

          // Unique classification uses the band of the caller's section and needs no colours or
          // class count.
          if( rdbUnique.Checked == true ) {
            classifier.Band = IntToStr( fParams.Pixel.GridBand );
            classifier.Method = DRAROVEL_ClassificationMethod.Unique;
          }
          else {

            DRAROVEL_ParamsRender oRend;
            DRAROVEL_Color stC,endC;

            // A temporary render parameter object converts the start and end colour text to colour
            // values and is freed in the finally block.
            oRend = new DRAROVEL_ParamsRender() ;
            try {
              oRend.StartColorAsText = colorComboStart.Value;
              stC=oRend.StartColor;
              oRend.EndColorAsText = colorComboEnd.Value;
              endC=oRend.EndColor;
            }
            finally {
              object obj = oRend ;
              LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            }

            // The band comes from the selected band text, 1 to BandsCount as filled in Execute.
            classifier.Band      = comboBand[comboBand.ItemIndex];
            // The class count is the selected index plus one, which matches the texts 1 to 9.
            classifier.NumClasses = comboClasses.ItemIndex + 1;
            classifier.StartColor = stC;
            classifier.EndColor   = endC;
            classifier.ShowLegend = true;

            string sMethod    = comboMethod[comboMethod.ItemIndex];

            // Only a defined interval parses the free text; a parse exception makes this method
            // return false.
            if( sMethod == GIS_RS_CLASSIFY_METHOD_DI ) {
              classifier.Method = DRAROVEL_ClassificationMethod.DefinedInterval;
              try {
                classifier.Interval = DotStrToFloat( comboInterval.Text );
              }
              catch( Exception ) {
                return false ;
              }
            }
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_EI )
              classifier.Method   = DRAROVEL_ClassificationMethod.EqualInterval;
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_GI )
              classifier.Method   = DRAROVEL_ClassificationMethod.GeometricalInterval;
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_KM )
              classifier.Method   = DRAROVEL_ClassificationMethod.KMeans;
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_NB )
              classifier.Method     = DRAROVEL_ClassificationMethod.NaturalBreaks;
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_QN )
              classifier.Method   = DRAROVEL_ClassificationMethod.Quantile;
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_QR )
              classifier.Method   = DRAROVEL_ClassificationMethod.Quartile;
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_SD )
              classifier.Method   = DRAROVEL_ClassificationMethod.StandardDeviation;
            else
            if( sMethod == GIS_RS_CLASSIFY_METHOD_SDC )
              classifier.Method   = DRAROVEL_ClassificationMethod.StandardDeviationWithCentral;
            else
              classifier.Method     = DRAROVEL_ClassificationMethod.NaturalBreaks;

            // For standard deviation methods the interval is a fraction of one standard deviation
            // chosen from the combo. An unknown index falls back to 1.
            if( ( sMethod == GIS_RS_CLASSIFY_METHOD_SD )
                || ( sMethod == GIS_RS_CLASSIFY_METHOD_SDC ) )
            {
              switch( comboInterval.ItemIndex )
              {
                case 0 :
                  classifier.Interval = 1;
                  break ;
                case 1 :
                  classifier.Interval = 0.5;
                  break ;
                case 2 :
                  classifier.Interval = 0.3333333333333333;
                  break ;
                case 3 :
                  classifier.Interval = 0.25;
                  break ;
                default :
                  classifier.Interval = 1 ;
                  break ;
              }
            }
          }

          // If statistics are missing, a dialog computes them and the callback classifies only on
          // OK. Otherwise classification runs immediately. True is returned on both branches.
          if( classifier.MustCalculateStatistics() ) {
            var WrkDlg = new DRAROVEL_ControlStatistics(
                              this) ;
            Action<DRAROVEL_PvlModalResult> mr = _modal_result => {
                if ( _modal_result != DRAROVEL_PvlModalResult.OK )
                  return ;

                DoGenerateFillTable(classifier, prm ) ;
            } ;

            WrkDlg.Execute(
              fLayer,
              _this.evnOnHelp,
              mr
            ) ;
          }
          else
            DoGenerateFillTable(classifier, prm ) ;

        return true;
      }

      /// <summary>
      ///   Method that creates color map basing on GUI settings
      /// </summary>
      /// <param name="_count">
      ///   number of expected class, if could be estimated.
      /// </param>
      internal DRAROVEL_ColorMap[] CreateColRamp(
        int _count
      )
      {
        int clsCount;
        string str;
        double numVal = 0;

        clsCount = _count;

        // In advanced mode the count comes from the method. Standard deviation methods pass 0 and
        // quartile passes 4.
        if( rdbAdvance.Checked ) {
            str = comboMethod[comboMethod.ItemIndex];
            if( ( str == GIS_RS_CLASSIFY_METHOD_SD ) ||
              ( str == GIS_RS_CLASSIFY_METHOD_SDC ) )
              clsCount = 0;
            else
              if( str == GIS_RS_CLASSIFY_METHOD_QR )
                clsCount = 4;
              else if( ( str == GIS_RS_CLASSIFY_METHOD_DI ) &&
                       ( TryStrToFloat(comboInterval.Text, out numVal ) ) )
                clsCount = CeilS( ( fLayer.MaxHeight - fLayer.MinHeight ) / numVal );
              else
                clsCount = comboClasses.ItemIndex + 1;
        }


        // The widget turns the count into the colour map used by the classifier or by
        // GenerateRampEx.
        return wdgRamp.Value( clsCount );
      }


    #endregion

    /// <inheritdoc/>
    protected internal override void doDestroy()
    {
      // Only the base destruction runs; no extra cleanup is done here.
      base.doDestroy();
    }


    /// <inheritdoc/>
    public override void DoInitForm(
    )
    {
      DRAROVEL_PvlControlLegendGridWiz _this = this;

      // Sets the caption and a 420 by 270 client area. CreateSimpleLabels and
      // CreateStyleParamsLabels compute their column widths from this ClientWidth.
      _this.Caption = _rsrc(GIS_RS_LEGEND_WIZARD_GRID) ;

      _this.ClientHeight    = 270 ;
      _this.ClientWidth     = 420 ;
      _this.Name            = "DRAROVEL_PvlControlLegendGridWiz" ;
    }

    /// <inheritdoc/>
    public override void DoInitControls(
    )
    {
      DRAROVEL_PvlControlLegendGridWiz _this = this;

      // The order fixes the page order: choose, advanced, analyze, style, ramp. Links are created
      // last because they need every page.
      _this.CreateChooseLabels(
      );

      _this.CreateSimpleLabels(
      );

      _this.CreateAnalyzeLabels(
      );

      _this.CreateStyleParamsLabels(
      );

      _this.CreateRampLabels(
      );

      _this.CreatePageConnections(
      );

      // Every page change goes through HideShowComponents, which stays inactive until Execute sets
      // fReady.
      _this.Pages.OnPageChange = HideShowComponents ;
      // OK starts hidden; RampChange shows it once the style page is the last page.
      _this.btnOK.Visible       = false ;
    }

    /// <inheritdoc/>
    public DRAROVEL_PvlModalResult Execute(
      DRAROVEL_LayerPixel           _layer,
      DRAROVEL_ParamsSectionPixel   _params,
      DRAROVEL_HelpEvent            _onhelp,
      System.Action<DRAROVEL_PvlModalResult> _proc
      )
    {
      // Opens the first page, stores the call data and fills the fields derived from the layer,
      // then shows the wizard.
      DRAROVEL_PvlControlLegendGridWiz _this = this;

      ////////////////////////////////////////////////////
      // execute with or without HELP
      _this.Pages.Activate( 0,this);
      ////////////////////////////////////////////////////
      // Store invocation data in internal fields

      fLayer         = _layer ;
      fParams        = _params ;

      _this.evnOnHelp = _onhelp ;

      // The help button is shown only when a help handler is supplied.
      _this.btnHelp.Visible = _this.evnOnHelp != null ;
      //////////////////////////////////////////////

      oMinValueValidator.Value = _layer.MinHeight;
      // Defaults derive from the layer's height range. For heights 10 to 50: average 30, step 40 /
      // 100 = 0.4, legend step 40 / 10 = 4.
      oAvgValueValidator.Value = (_layer.MaxHeight - _layer.MinHeight) / 2.0f + _layer.MinHeight;
      oMaxValueValidator.Value = _layer.MaxHeight;
      oStepValueValidator.Value = ( _layer.MaxHeight - _layer.MinHeight ) / 100.0f ;
      oLegStepValueValidator.Value = ( _layer.MaxHeight - _layer.MinHeight ) / 10.0f ;
      // A step that comes out as zero takes the legend step value instead.
      if( oStepValueValidator.Value == 0 )
        oStepValueValidator.Value = oLegStepValueValidator.Value ;

      // Adds one band entry per layer band, numbered from 1.
      for( int i = 1, _to = ( _layer.BandsCount ) ; i <= _to ; i ++ ) {
        comboBand.ItemsAdd( IntToStr(i) );
      }

      comboBand.ItemIndex =0;
      // The interval default is twice the legend step, a fifth of the height range; for heights 0
      // to 100 that is 20.
      comboInterval.Text = DotFloatToStr(oLegStepValueValidator.Value * 2);

      // Marks the wizard as initialised so HideShowComponents starts acting on page changes.
      fReady = true ;
      // Shows the form and passes the callback; the second argument tells whether a callback was
      // given.
      return this.ShowModal( _proc, _proc != null ) ;
    }

    /// <inheritdoc/>
    public DRAROVEL_PvlModalResult Execute(
      DRAROVEL_LayerPixel           _layer,
      DRAROVEL_ParamsSectionPixel   _params,
      System.Action<DRAROVEL_PvlModalResult> _proc
    )
    {
      DRAROVEL_PvlControlLegendGridWiz _this = this;

      DRAROVEL_HelpEvent _onhelp = null;
      // Overload without a help handler, so the help button stays hidden.
      return _this.Execute(
        _layer,
        _params,
        _onhelp,
        _proc
        );
    }

    /// <inheritdoc/>
    public DRAROVEL_PvlModalResult Execute(
      DRAROVEL_LayerPixel           _layer,
      DRAROVEL_ParamsSectionPixel   _params
    )
    {
      DRAROVEL_PvlControlLegendGridWiz _this = this;

      DRAROVEL_HelpEvent _onhelp = null;
      // Overload without a help handler or completion callback; ShowModal is told no callback was
      // supplied.
      return _this.Execute(
        _layer,
        _params,
        _onhelp,
        null
        );
    }

    /// <summary>
    ///   Determine this form's metaclass.
    /// </summary>
    /// <returns>
    ///   Form's metaclass.
    /// </returns>
    public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass(
      ) { return MetaClass.Instance; }

    /// <summary>
    ///   Constructor.
    /// </summary>
    /// <param name="_owner">
    ///   owner object
    /// </param>
    public DRAROVEL_PvlControlLegendGridWiz(
                                                    object _owner
                                                  ) : base( _owner )
    {
    }

    /// <summary>
    ///   Constructor with access as protected.
    /// </summary>
    /// <param name="_owner">
    ///   owner object
    /// </param>
    /// <param name="_self">
    ///   self class instance
    /// </param>
    public DRAROVEL_PvlControlLegendGridWiz(
                                           object                   _owner,
                                           DRAROVEL_PvlGenericFormAbstract _self
                                     ) : base( _owner, _self )
    {
    }
  }
}
