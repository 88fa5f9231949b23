/*
 * Runs a multi-page modal wizard that rewrites a vector layer's list of render sections so that
 * features are drawn and shown in the legend by the value of a field or expression. Execute stores
 * the layer, shape type and the caller's DRAROVEL_ParamsList, builds the field lists, fills the
 * combos and shows the form; DoInitControls creates the pages and links them. Leaving the choose
 * page sets wizardMode and picks one of two paths. The simple path runs Formula, Analyze, Render
 * and StyleParams, and entering Analyze scans the layer for unique values and a min/max range. The
 * advanced path runs FormulaAdvanced, Render and StyleParams and later feeds a classifier. On OK,
 * applySimple or applyAdvanced works on a copy of the list and copies the result back into
 * renderParams with Assign.
 */
using System;

#pragma warning disable SA1649 // File name should match first type name

using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.NDK.__Global;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// PVL renderer vector wizard class.
    /// </summary>
    public class DRAROVEL_PvlControlLegendVectorWiz : DRAROVEL_PvlModalWizard
    {
        #region .ctor

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="_owner">
        /// owner
        /// </param>
        public DRAROVEL_PvlControlLegendVectorWiz( Object _owner )
            : base( _owner )
        {
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="_owner">
        /// owner
        /// </param>
        /// <param name="_self">
        /// original DRAROVEL_PvlGenericFormAbstract implementation
        /// </param>
        public DRAROVEL_PvlControlLegendVectorWiz( Object _owner, DRAROVEL_PvlGenericFormAbstract _self )
            : base( _owner, _self )
        {
        }

        #endregion .ctor

        #region internal fields
        #region Choose components
        /// <summary>
        /// First page. Its two radio buttons decide wizardMode when the user presses Next, and
        /// doChooseExit then points pageChoose.Next at either the simple or the advanced path.
        /// </summary>
        internal DRAROVEL_PvlPage                                                  pageChoose  ;
        internal DRAROVEL_PvlRadioButton                                           rbSimple  ;
        /// <summary>
        /// Group name shared by rbSimple and rbAdvanced; initChoosePage gives both buttons this
        /// same string.
        /// </summary>
        internal string                                                        grpChoose  ;
        internal DRAROVEL_PvlRadioButton                                           rbAdvanced  ;
        #endregion

        #region Formula components
        /// <summary>
        /// Simple-mode page. The text of cmbFormula is the expression that doAnalyzeEnter prepares
        /// as a DRAROVEL_SqlQuery, and applySimple puts the same text on the left side of each
        /// per-value query and into Render.Expression.
        /// </summary>
        internal DRAROVEL_PvlPage                                                  pageFormula  ;
        internal DRAROVEL_PvlLabel                                                 lblFormula  ;
        internal DRAROVEL_PvlComboEdit                                             cmbFormula  ;
        /// <summary>
        /// Scan scope for doAnalyzeEnter. When checked, the scan uses the viewer's visible extent
        /// and stops after recordLimit records; rbFullScan uses the whole extent with
        /// Int32.MaxValue as the limit.
        /// </summary>
        internal DRAROVEL_PvlRadioButton                                           rbLimitedScan  ;
        internal string                                                        grpFormula  ;
        internal DRAROVEL_PvlRadioButton                                           rbFullScan  ;
        #endregion

        #region Sample values components
        /// <summary>
        /// Page filled by scanShapes: the unique-value list on the left and the continuous
        /// min/average/max edits on the right.
        /// </summary>
        internal DRAROVEL_PvlPage                                                  pageAnalyze  ;
        internal DRAROVEL_PvlRadioButton                                           rbUnique  ;
        internal DRAROVEL_PvlLabel                                                 lblUnique  ;
        internal string                                                        grpAnalyze  ;
        /// <summary>
        /// Scrollable container for lstUnique; its size is computed at the end of initAnalyzePage
        /// because it depends on the position of edtAverage.
        /// </summary>
        internal DRAROVEL_PvlPanel                                                 pnlUnique  ;
        /// <summary>
        /// Shows one or two limit notice lines first, then each collected unique value in sorted
        /// order.
        /// </summary>
        internal DRAROVEL_PvlListBox                                               lstUnique  ;
        internal DRAROVEL_PvlRadioButton                                           rbContinuous  ;
        /// <summary>
        /// The minimum, average and maximum edits are filled by scanShapes as text (a date string
        /// for date values, a dot-decimal number otherwise), and applySimple parses them back in
        /// the same format.
        /// </summary>
        internal DRAROVEL_PvlLabel                                                 lblMinimum  ;
        internal DRAROVEL_PvlEdit                                                  edtMinimum  ;
        internal DRAROVEL_PvlLabel                                                 lblMaximum  ;
        internal DRAROVEL_PvlEdit                                                  edtMaximum  ;
        /// <summary>
        /// When checked, applySimple splits the range at edtAverage into a main range (average to
        /// maximum) and an extra range (minimum to average); doAnalyzeClick enables edtAverage only
        /// while this box is checked.
        /// </summary>
        internal DRAROVEL_PvlCheckBox                                              chkAverage  ;
        internal DRAROVEL_PvlEdit                                                  edtAverage  ;
        /// <summary>
        /// When checked, applySimple writes -5 instead of 5 into Zones and ZonesEx.
        /// </summary>
        internal DRAROVEL_PvlCheckBox                                              chkLogarithmic  ;
        #endregion

        #region Render components
        /// <summary>
        /// Page with two radio groups: the feature kind (marker, line, area, held in gbValue) and
        /// the property to vary (size, color, outline width, outline color, held in gbFeature).
        /// </summary>
        internal DRAROVEL_PvlPage                                                  pageRender  ;
        internal DRAROVEL_PvlGroupBox                                              gbFeature  ;
        /// <summary>
        /// Group names that keep the feature-kind radios and the property radios apart, so one
        /// button of each set can be checked at the same time.
        /// </summary>
        internal string                                                        grpRenderFeature  ;
        internal DRAROVEL_PvlRadioButton                                           rbMarker  ;
        internal DRAROVEL_PvlRadioButton                                           rbLine  ;
        internal DRAROVEL_PvlRadioButton                                           rbArea  ;
        internal DRAROVEL_PvlGroupBox                                              gbValue  ;
        internal string                                                        grpRenderValue  ;
        internal DRAROVEL_PvlRadioButton                                           rbSize  ;
        internal DRAROVEL_PvlRadioButton                                           rbOutlineWidth  ;
        internal DRAROVEL_PvlRadioButton                                           rbColor  ;
        internal DRAROVEL_PvlRadioButton                                           rbOutlineColor  ;
        /// <summary>
        /// Copied into ShowLegend of every generated section; for the fallback section in unique
        /// mode it also needs a limit to have been exceeded.
        /// </summary>
        internal DRAROVEL_PvlCheckBox                                              chkShowInLegend  ;
        #endregion

        #region Style params components
        /// <summary>
        /// Page that picks the style source: a start/end size pair, a start/end color pair, or the
        /// color ramp widget.
        /// </summary>
        internal DRAROVEL_PvlPage                                                  pageStyleParams  ;
        internal DRAROVEL_PvlRadioButton                                           rbStyleSize  ;
        internal string                                                        grpStyle  ;
        internal DRAROVEL_PvlLabel                                                 lblSizeStart  ;
        internal DRAROVEL_PvlSizeComboBox                                          cmbSizeStart  ;
        internal DRAROVEL_PvlLabel                                                 lblSizeEnd  ;
        internal DRAROVEL_PvlSizeComboBox                                          cmbSizeEnd  ;
        internal DRAROVEL_PvlRadioButton                                           rbStyleColor  ;
        internal DRAROVEL_PvlLabel                                                 lblColorStart  ;
        internal DRAROVEL_PvlColorComboBox                                         cmbColorStart  ;
        internal DRAROVEL_PvlRadioButton                                           rbStyleRamp  ;
        internal DRAROVEL_PvlLabel                                                 lblColorEnd  ;
        internal DRAROVEL_PvlColorComboBox                                         cmbColorEnd  ;
        /// <summary>
        /// Supplies colors through Value(n) for applySimple's unique mode and for the classifier's
        /// ColorRamp. Its Discrete, ColorSchemas and ItemIndex are set in doAnalyzeExit or
        /// doFormulaAdvancedExit before the style page is shown.
        /// </summary>
        internal DRAROVEL_PvlColorRampWidget                                       wgtRamp  ;
        #endregion

        #region Render advanced params components
        /// <summary>
        /// Advanced-mode page: numeric field, classification method, class count and interval.
        /// doMethodChange enables the class and interval combos according to the method.
        /// </summary>
        internal DRAROVEL_PvlPage                                                  pageFormulaAdvanced  ;
        internal DRAROVEL_PvlLabel                                                 lblField  ;
        /// <summary>
        /// Filled in Execute from numericFields (normalized names); applyAdvanced de-normalizes the
        /// selected text before giving it to the classifier.
        /// </summary>
        internal DRAROVEL_PvlComboBox                                              cmbField  ;
        internal DRAROVEL_PvlLabel                                                 lblMethod  ;
        /// <summary>
        /// Method texts are added in the order DI, EI, GI, NB, KM, QN, QR, SD, SDC; the default
        /// ItemIndex 3 selects the NB entry.
        /// </summary>
        internal DRAROVEL_PvlComboBox                                              cmbMethod  ;
        internal DRAROVEL_PvlLabel                                                 lblClasses  ;
        /// <summary>
        /// Holds the texts 1 to 9; applyAdvanced uses ItemIndex + 1 as the class count, so the
        /// default index 4 gives 5 classes.
        /// </summary>
        internal DRAROVEL_PvlComboBox                                              cmbClasses  ;
        internal DRAROVEL_PvlLabel                                                 lblInterval  ;
        /// <summary>
        /// Either free numeric text (DefinedInterval) or, for SD/SDC, one of four STDEV items whose
        /// index is mapped to a fraction in applyAdvanced.
        /// </summary>
        internal DRAROVEL_PvlComboEdit                                             cmbInterval  ;
        #endregion

        #region Other
        /// <summary>
        /// Layer given to Execute. It is scanned by doAnalyzeEnter/scanShapes, tested for supported
        /// shapes and 3D, and passed to the classifier and the statistics dialog.
        /// </summary>
        internal DRAROVEL_LayerVector                                              layer  ;
        /// <summary>
        /// The caller's list, kept by reference. Both apply paths work on a copy and only write
        /// back through renderParams.Assign at the end, so a failure before that leaves it
        /// unchanged.
        /// </summary>
        internal DRAROVEL_ParamsList                                               renderParams  ;   // render params
        /// <summary>
        /// Boxed double. doAnalyzeEnter starts it at 1.7e+308 so the first scanned value always
        /// replaces it; date values are stored as OLE Automation date doubles.
        /// </summary>
        internal object                                                        minValue  ;   // calculated minimum value of the layer
        internal object                                                        maxValue  ;   // calculated maximum value of the layer
        /// <summary>
        /// Counts only records whose parsed value is neither null nor empty; it is shown in the
        /// list header when the record limit was not reached.
        /// </summary>
        internal int                                                           recordCount  ;   // calculated record counter
        /// <summary>
        /// Set from the first counted value: true for a string, false for a number, and left false
        /// for a date. When true, continuous mode is disabled and applySimple quotes values.
        /// </summary>
        internal bool                                                          countUnique  ;   // count unique
        /// <summary>
        /// Set when the first counted value is a date; makes scanShapes format the edits as dates
        /// and applySimple parse them with dateStrToDouble.
        /// </summary>
        internal bool                                                          isDateTime  ;   // field type is datetime
        /// <summary>
        /// Created in DoInitForm, cleared at every entry to the analyze page, filled by
        /// addUniqueValue and sorted by scanShapes; freed in doDestroy.
        /// </summary>
        internal DRAROVEL_VariantList                                              uniqueValues  ;
        /// <summary>
        /// Set by addUniqueValue when a new value arrives after uniqueLimit values were already
        /// stored; that value is dropped.
        /// </summary>
        internal bool                                                          uniqueLimitExceeded  ;   // number of unique limit was exceeded
        /// <summary>
        /// Set by scanShapes when the decremented scan limit reaches zero; it ends the scan loop.
        /// </summary>
        internal bool                                                          recordLimitExceeded  ;   // number of records limit was exceeded
        /// <summary>
        /// Either the type given to Execute or, for Unknown, the layer's default type; it drives
        /// checkShapeTypeRender and the geometry names put into numericFields.
        /// </summary>
        internal DRAROVEL_ShapeType                                                shapeType  ;
        internal int                                                           uniqueLimit  ;   // max number of unique values
        internal int                                                           recordLimit  ;   // max number of records
        /// <summary>
        /// Read by btnOKClick, setupStyleControls, assignStyleFields and the page handlers to pick
        /// between the simple and the advanced behavior.
        /// </summary>
        internal int                                                           wizardMode  ;   // selected wizard mode: 0 simple, 1 advanced, -1 none
        /// <summary>
        /// Both lists are created in Execute. allFields holds the built-in names plus every
        /// qualifying layer field; numericFields holds only geometry names valid for the shape type
        /// plus Number and Float fields.
        /// </summary>
        internal LorlaRel.RTL.TStringList                                      allFields  ;
        internal LorlaRel.RTL.TStringList                                      numericFields  ;
        #endregion
        #endregion internal fields

        #region UI event handlers
        /// <inheritdoc />
        public override void btnOKClick( Object _sender )
        {
            // Mode 0 writes the sections directly; any other value, including -1, goes through the
            // classifier path.
            if ( wizardMode == 0 )
                applySimple() ;
            else
                if ( !applyAdvanced() )
                  return ;
        }
        #endregion UI event handlers

        #region private functions

        /// <summary>
        /// Builds the simple-mode formula page. Each control takes the previous control as its
        /// vertical anchor, so the label, combo and two scan radios stack in creation order.
        /// </summary>
        void initFormulaPage()
        {
                pageFormula = Pages.AddPage() ;
                grpFormula = "grpFormula" ;

                lblFormula = new DRAROVEL_PvlLabel( this.Context ) ;
                lblFormula.Place( pageFormula.Width - 2 * Context.HMargin, 0, null, Context.HMargin, null, Context.VMargin ) ;
                lblFormula.Caption = _rsrc( GIS_RS_LEGEND_WIZARD_FORMULA ) ;
                pageFormula.AddComponent( lblFormula, "Formula_Label_Formula" ) ;

                cmbFormula = new DRAROVEL_PvlComboEdit( this.Context ) ;
                cmbFormula.FilteredSearch = true ;
                // cmbFormula must exist before initFormulaAdvancedPage runs, because lblMethod's
                // width is computed from cmbFormula.Width.
                cmbFormula.Place( pageFormula.Width - 2 * Context.HMargin, 0, null, Context.HMargin, lblFormula, 0 ) ;
                pageFormula.AddComponent( cmbFormula, "Formula_ComboEdit_Formula" ) ;

                rbLimitedScan = new DRAROVEL_PvlRadioButton( this.Context ) ;
                rbLimitedScan.Group = grpFormula ;
                rbLimitedScan.Place( pageFormula.Width - 2 * Context.HMargin, 0, null, Context.HMargin, cmbFormula, 0 ) ;
                rbLimitedScan.Caption = _rsrc( GIS_RS_LEGEND_WIZARD_RDBLIMITSCAN ) ;
                // Limited scan is the default, so a first visit to the analyze page scans the
                // visible extent up to recordLimit records.
                rbLimitedScan.Checked = true ;
                pageFormula.AddComponent( rbLimitedScan, "Formula_RadioButton_LimitedScan" ) ;

                rbFullScan = new DRAROVEL_PvlRadioButton( this.Context ) ;
                rbFullScan.Group = grpFormula ;
                rbFullScan.Place( pageFormula.Width - 2 * Context.HMargin, 0, null, Context.HMargin, rbLimitedScan, 0 ) ;
                rbFullScan.Caption = _rsrc( GIS_RS_LEGEND_WIZARD_RDBFULLSCAN ) ;
                pageFormula.AddComponent( rbFullScan, "Formula_RadioButton_FullScan" ) ;

                // doFormulaExit restores the Next and Previous links of this page when the user
                // leaves it.
                pageFormula.OnExit = doFormulaExit ;
        }

        /// <summary>
        /// Builds the advanced page: a full-width field row, then a second row of three labels
        /// (method, classes, interval) with a combo under each.
        /// </summary>
        void initFormulaAdvancedPage()
        {
                pageFormulaAdvanced = Pages.AddPage() ;

                lblField = new DRAROVEL_PvlLabel( this.Context ) ;
                lblField.Place( pageFormulaAdvanced.Width - 2 * Context.HMargin, 0, null, Context.HMargin, null, Context.VMargin ) ;
                lblField.Caption = _rsrcna( GIS_RS_FIELDFACTOR_FIELD ) ;
                pageFormulaAdvanced.AddComponent( lblField, "FormulaAdvanced_Label_Formula" ) ;

                cmbField = new DRAROVEL_PvlComboBox( this.Context ) ;
                cmbField.Place( lblField.Width, 0, null, Context.HMargin, lblField, 0 ) ;
                pageFormulaAdvanced.AddComponent( cmbField, "FormulaAdvanced_ComboBox_Formula" ) ;

                lblMethod = new DRAROVEL_PvlLabel( this.Context ) ;
                // Width is half of cmbFormula minus a margin. For example, with cmbFormula 360
                // wide and HMargin 8, this gives round(180 - 8) = 172.
                lblMethod.Place( (int)LorlaRel.RTL.__Global.RoundS( cmbFormula.Width / 2.0 - Context.HMargin ),
                            0, null,
                            Context.HMargin, cmbField, 0
                          ) ;
                lblMethod.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CLASSIFY_METHOD ) ;
                pageFormulaAdvanced.AddComponent( lblMethod, "FormulaAdvanced_Label_Method" ) ;

                cmbMethod = new DRAROVEL_PvlComboBox( this.Context ) ;
                cmbMethod.Place( lblMethod.Width, 0, null, Context.HMargin, lblMethod, 0 ) ;
                // The handler is attached before the items exist; doMethodChange reads
                // cmbMethod[ItemIndex], so it expects a valid selection.
                cmbMethod.OnChange = doMethodChange ;
                pageFormulaAdvanced.AddComponent( cmbMethod, "FormulaAdvanced_ComboBox_Method" ) ;

                lblClasses = new DRAROVEL_PvlLabel( this.Context ) ;
                // Half of lblMethod's width, placed to its right: with lblMethod at 172 this label
                // is 86 wide. lblInterval reuses that width to the right of this label.
                lblClasses.Place( (int)LorlaRel.RTL.__Global.RoundS( lblMethod.Width / 2.0 ), 0,
                                lblMethod, Context.HMargin, cmbField, 0
                              ) ;
                lblClasses.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CLASSIFY_CLASSES ) ;
                pageFormulaAdvanced.AddComponent( lblClasses, "FormulaAdvanced_Label_Classes" ) ;

                cmbClasses = new DRAROVEL_PvlComboBox( this.Context ) ;
                cmbClasses.Place( lblClasses.Width, 0, cmbMethod, Context.HMargin, lblClasses, 0 ) ;
                pageFormulaAdvanced.AddComponent( cmbClasses, "FormulaAdvanced_ComboBox_Classes" ) ;

                lblInterval = new DRAROVEL_PvlLabel( this.Context ) ;
                lblInterval.Place( lblClasses.Width, 0,
                                lblClasses, Context.HMargin, cmbField, 0
                              ) ;
                lblInterval.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CLASSIFY_INTERVAL ) ;
                pageFormulaAdvanced.AddComponent( lblInterval, "FormulaAdvanced_Label_Interval" ) ;

                cmbInterval = new DRAROVEL_PvlComboEdit( this.Context ) ;
                cmbInterval.Place( lblInterval.Width, 0, cmbClasses, Context.HMargin, lblInterval, 0 ) ;
                // Default text for DefinedInterval, read with DotStrToFloat in applyAdvanced.
                // doMethodChange saves it in Tag as hundredths before it swaps in the STDEV items.
                cmbInterval.Text = "100" ;
                pageFormulaAdvanced.AddComponent( cmbInterval, "FormulaAdvanced_ComboBox_Interval" ) ;
            int i;

                // Class counts 1 to 9 as text; applyAdvanced relies on index i holding the count i
                // + 1.
                for ( i = 1; i <= 9; i++ )
                    cmbClasses.ItemsAdd( IntToStr( i ) ) ;
                cmbClasses.ItemIndex = 4 ;

                // applyAdvanced, doMethodChange and doFormulaAdvancedExit identify the method by
                // comparing the item text with these resource identifiers, so the text decides the
                // method, not its position.
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_DI ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_EI ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_GI ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_NB ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_KM ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_QN ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_QR ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_SD ) ) ;
                cmbMethod.ItemsAdd( _rsrc( GIS_RS_CLASSIFY_METHOD_SDC ) ) ;
                cmbMethod.ItemIndex = 3 ;

                // doFormulaAdvancedExit sets the shape radio and the ramp color schema before the
                // render page appears.
                pageFormulaAdvanced.OnExit = doFormulaAdvancedExit ;
        }
        /// <summary>
        /// Builds the mode choice page with two radio buttons centered horizontally on the page.
        /// </summary>
        private void initChoosePage()
        {
                pageChoose = Pages.AddPage() ;
                grpChoose = "grpChoose" ;

                rbSimple = new DRAROVEL_PvlRadioButton( this.Context ) ;
                rbSimple.Group = grpChoose ;
                // Left edge = Pages.Width / 2 - 100, which centers the 200-wide button
                // (Pages.Width 390 gives 95). The top is half the page height raised by two
                // margins and the help button height.
                rbSimple.Place( 200, 0,
                            null, (int)LorlaRel.RTL.__Global.RoundS( Pages.Width / 2.0 - 200 / 2.0 ),
                            null,
                            (int)LorlaRel.RTL.__Global.RoundS( Pages.Height / 2.0 - 2 * Context.HMargin - btnHelp.Height )
                          ) ;
                rbSimple.Caption = _rsrc( GIS_RS_LEGEND_WIZARD_CLASSIFY_SIMPLE ) ;
                // Simple mode is the default, so pressing Next without a change sets wizardMode to
                // 0.
                rbSimple.Checked = true ;
                pageChoose.AddComponent( rbSimple, "Choose_RadioButton_Simple" ) ;

                rbAdvanced = new DRAROVEL_PvlRadioButton( this.Context ) ;
                rbAdvanced.Group = grpChoose ;
                rbAdvanced.Place( 200, 0,
                            null, (int)LorlaRel.RTL.__Global.RoundS( Pages.Width / 2.0 - 200 / 2.0 ),
                            rbSimple, 0
                          ) ;
                rbAdvanced.Caption = _rsrc( GIS_RS_LEGEND_WIZARD_CLASSIFY_ADVANCED ) ;
                pageChoose.AddComponent( rbAdvanced, "Choose_RadioButton_Advance" ) ;

                // doChooseExit reads the radios only when the exit came from btnNext.
                pageChoose.OnExit = doChooseExit ;
        }

        /// <summary>
        /// Builds the analyze page in two columns: unique values on the left and the continuous
        /// range controls on the right, with the right column anchored to the right of rbUnique.
        /// </summary>
        void initAnalyzePage()
        {
            pageAnalyze = Pages.AddPage() ;
            grpAnalyze = "grpAnalyze" ;

            rbUnique = new DRAROVEL_PvlRadioButton( this.Context ) ;
            rbUnique.Group = grpAnalyze ;
            // Column width: half the page width less one margin, minus one spacing. For example,
            // width 380, HMargin 8 and HSpace 4 give round(186 - 4) = 182.
            rbUnique.Place( (int)LorlaRel.RTL.__Global.RoundS( ( pageAnalyze.Width - 1 * Context.HMargin ) / 2.0 - 1 * Context.HSpace ),
                        0,
                        null, Context.HMargin,
                        null, Context.VMargin
                      ) ;
            rbUnique.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RDBUNIQUE ) ;
            rbUnique.Checked = true ;
            // Both analyze radios and chkAverage share doAnalyzeClick, which recomputes visibility
            // and enabled state of both columns.
            rbUnique.OnClick = doAnalyzeClick ;
            pageAnalyze.AddComponent( rbUnique, "Analyze_RadioButton_Unique" ) ;

            lblUnique = new DRAROVEL_PvlLabel( this.Context ) ;
            lblUnique.Place( rbUnique.Width,
                        0,
                        null, Context.HMargin,
                        rbUnique, 0
                      ) ;
            lblUnique.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLUNIQUE ) ;
            pageAnalyze.AddComponent( lblUnique, "Analyze_Label_Unique" ) ;

            pnlUnique = new DRAROVEL_PvlPanel( this.Context ) ;
            pageAnalyze.AddComponent( pnlUnique, "Analyze_Panel_Unique" ) ;

            // Created here but put inside pnlUnique only at the end of this method, after the
            // panel has been sized.
            lstUnique = new DRAROVEL_PvlListBox( this.Context ) ;

            // continuous
            rbContinuous = new DRAROVEL_PvlRadioButton( this.Context ) ;
            rbContinuous.Group = grpAnalyze ;
            // Placed to the right of rbUnique, HSpace apart, at the top margin, so the two radios
            // share a row.
            rbContinuous.Place( rbUnique.Width,
                        0,
                        rbUnique, Context.HSpace,
                        null, Context.VMargin
                      ) ;
            rbContinuous.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RDBCONTINOUS ) ;
            rbContinuous.OnClick = doAnalyzeClick ;
            pageAnalyze.AddComponent( rbContinuous, "Analyze_RadioButton_Continous" ) ;

            lblMinimum = new DRAROVEL_PvlLabel( this.Context ) ;
            // Each following control uses rbUnique as its horizontal anchor and the previous
            // control as its vertical anchor, which keeps the right column left-aligned.
            lblMinimum.Place( rbContinuous.Width,
                        0,
                        rbUnique, Context.HSpace,
                        rbContinuous, 0
                      ) ;
            lblMinimum.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLMIN ) ;
            pageAnalyze.AddComponent( lblMinimum, "Analyze_Label_Minimum" ) ;

            edtMinimum = new DRAROVEL_PvlEdit( this.Context ) ;
            edtMinimum.Place( rbContinuous.Width,
                        0,
                        rbUnique, Context.HSpace,
                        lblMinimum, 0
                      ) ;
            pageAnalyze.AddComponent( edtMinimum, "Analyze_Edit_Minimum" ) ;

            lblMaximum = new DRAROVEL_PvlLabel( this.Context ) ;
            lblMaximum.Place( rbContinuous.Width,
                        0,
                        rbUnique, Context.HSpace,
                        edtMinimum, 0
                      ) ;
            lblMaximum.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_LBLMAX ) ;
            pageAnalyze.AddComponent( lblMaximum, "Analyze_Label_Maximum" ) ;

            edtMaximum = new DRAROVEL_PvlEdit( this.Context ) ;
            edtMaximum.Place( rbContinuous.Width,
                        0,
                        rbUnique, Context.HSpace,
                        lblMaximum, 0
                      ) ;
            pageAnalyze.AddComponent( edtMaximum, "Analyze_Edit_Maximum" ) ;

            chkAverage = new DRAROVEL_PvlCheckBox( this.Context ) ;
            chkAverage.Place( rbContinuous.Width,
                        0,
                        rbUnique, Context.HSpace,
                        edtMaximum, 0
                      ) ;
            chkAverage.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CHKAVG ) ;
            chkAverage.OnClick = doAnalyzeClick ;
            pageAnalyze.AddComponent( chkAverage, "Analyze_CheckBox_Average" ) ;

            edtAverage = new DRAROVEL_PvlEdit( this.Context ) ;
            edtAverage.Place( rbContinuous.Width,
                        0,
                        rbUnique, Context.HSpace,
                        chkAverage, 0
                      ) ;
            pageAnalyze.AddComponent( edtAverage, "Analyze_Edit_Average" ) ;

            chkLogarithmic = new DRAROVEL_PvlCheckBox( this.Context ) ;
            chkLogarithmic.Place( rbContinuous.Width,
                        0,
                        rbUnique, Context.HSpace,
                        edtAverage, 0
                      ) ;
            chkLogarithmic.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_CHKLOG ) ;
            pageAnalyze.AddComponent( chkLogarithmic, "Analyze_CheckBox_Logarytmic" ) ;

            // Entering the page starts the layer scan; leaving it prepares the ramp widget and the
            // default shape radio.
            pageAnalyze.OnEnter = doAnalyzeEnter ;
            pageAnalyze.OnExit = doAnalyzeExit ;

            // Height runs from below lblUnique plus VSpace down to the bottom of edtAverage. For
            // example, edtAverage at top 150 with height 22 and lblUnique at top 30 with height
            // 16, VSpace 4, give 172 - 50 = 122.
            pnlUnique.Place( rbUnique.Width - Context.VMargin, edtAverage.Top + edtAverage.Height - ( lblUnique.Top + lblUnique.Height + Context.VSpace ),
                            null, Context.HMargin,
                            lblUnique, 0
                          ) ;
            pnlUnique.Scrollable = true ;
            pnlUnique.AddComponent( lstUnique ) ;
        }

        /// <summary>
        /// Builds the render page: two group boxes side by side, then the legend check box below
        /// them once their final height is known.
        /// </summary>
        void initRenderPage()
        {
            pageRender = Pages.AddPage() ;
            grpRenderValue = "grpRenderValue" ;
            grpRenderFeature = "grpRenderFeature" ;

            // Render
            gbValue = new DRAROVEL_PvlGroupBox( this.Context ) ;
            // Same half-width formula as the analyze page; the height of 110 is only provisional
            // and is replaced at the end of this method.
            gbValue.Place( (int)LorlaRel.RTL.__Global.RoundS( ( pageRender.Width - Context.HMargin ) / 2.0 - 1 * Context.HSpace ),
                        110,
                        null, Context.HMargin,
                        null, Context.VMargin ) ;
            gbValue.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_GRPVALUE ) ;
            pageRender.AddComponent( gbValue, "Render_GroupBox_Value" );

            // Group box items
            // ---------------------------------
            rbMarker = new DRAROVEL_PvlRadioButton( gbValue.Context ) ;
            rbMarker.Group = grpRenderValue ;
            rbMarker.Place( gbValue.Width - 2 * Context.HMargin,
                        0,
                        null, gbValue.Context.HMargin,
                        null, gbValue.Context.VMargin ) ;
            rbMarker.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RDBMARKER ) ;

            rbLine = new DRAROVEL_PvlRadioButton( gbValue.Context ) ;
            rbLine.Group = grpRenderValue ;
            rbLine.Place( rbMarker.Width,
                        0,
                        null, gbValue.Context.HMargin,
                        rbMarker, 0 ) ;
            rbLine.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RDBLINE ) ;

            rbArea = new DRAROVEL_PvlRadioButton( gbValue.Context ) ;
            rbArea.Group = grpRenderValue ;
            rbArea.Place( rbMarker.Width,
                        0,
                        null, gbValue.Context.HMargin,
                        rbLine, 0 ) ;
            rbArea.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RDBAREA ) ;

            // Main render components
            chkShowInLegend = new DRAROVEL_PvlCheckBox( this.Context ) ;
            chkShowInLegend.Caption = _rsrcna( GIS_RS_LEGEND_PRM_INCLUDEINLEGEND ) ;
            chkShowInLegend.Checked = true ;
            pageRender.AddComponent( chkShowInLegend, "Render_CheckBox_ShowInLegend" ) ;

            // Feature
            gbFeature = new DRAROVEL_PvlGroupBox( this.Context ) ;
            // Placed to the right of gbValue with the same width, HSpace apart.
            gbFeature.Place( gbValue.Width,
                        110,
                        gbValue, Context.HSpace,
                        null, Context.VMargin ) ;
            gbFeature.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_GRPSHAPE ) ;
            pageRender.AddComponent( gbFeature, "Render_GroupBox_Feature" ) ;

            // Group box items
            // ---------------------------------
            rbSize = new DRAROVEL_PvlRadioButton( gbFeature.Context ) ;
            rbSize.Group = grpRenderFeature ;
            rbSize.Place( gbFeature.Width - 2 * gbValue.Context.HMargin,
                        0,
                        null, gbValue.Context.HMargin,
                        null, gbValue.Context.VMargin ) ;
            rbSize.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_RBDSIZE ) ;

            rbColor = new DRAROVEL_PvlRadioButton( gbFeature.Context ) ;
            rbColor.Group = grpRenderFeature ;
            rbColor.Place( rbSize.Width,
                        0,
                        null, gbValue.Context.HMargin,
                        rbSize, 0 ) ;
            rbColor.Caption = _rsrcna( GIS_RS_LEGEND_PRM_COLOR ) ;

            rbOutlineWidth = new DRAROVEL_PvlRadioButton( gbFeature.Context ) ;
            rbOutlineWidth.Group = grpRenderFeature ;
            rbOutlineWidth.Place( rbSize.Width,
                        0,
                        null, gbValue.Context.HMargin,
                        rbColor, 0 ) ;
            rbOutlineWidth.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_OUTLINEWIDTH ) ;

            rbOutlineColor = new DRAROVEL_PvlRadioButton( gbFeature.Context ) ;
            rbOutlineColor.Group = grpRenderFeature ;
            rbOutlineColor.Place( rbSize.Width,
                        0,
                        null, gbValue.Context.HMargin,
                        rbOutlineWidth, 0 ) ;
            rbOutlineColor.Caption = _rsrcna( GIS_RS_LEGEND_WIZARD_OUTLINECOLOR ) ;
            // Fits the group box to its four stacked radios, and gbValue then copies the height so
            // both boxes end on the same line above chkShowInLegend.
            gbFeature.Height = rbOutlineColor.Top + rbOutlineColor.Height + Context.HMargin ;

            gbValue.Height = gbFeature.Height ;
            chkShowInLegend.Place( gbValue.Width,
                        0,
                        null, gbValue.Context.HMargin,
                        gbValue, 0
                      ) ;

            // doRenderEnter re-checks the layer's supported shapes and resets the property radio
            // on every visit.
            pageRender.OnEnter = doRenderEnter ;
            pageRender.OnExit = doRenderExit ;
        }

        /// <summary>
        /// Builds the style page as an 80-pixel radio column followed by two value columns of width
        /// rw, one for start values and one for end values.
        /// </summary>
        void initStyleParamsPage()
        {
        int lw, rw ;

            lw = 80 ;
            // Half of what is left after the radio column, minus two margins and two spacings. For
            // example, ClientWidth 390, HMargin 8 and HSpace 4 give round(310 / 2) - 16 - 8 = 131.
            rw = (int)( LorlaRel.RTL.__Global.RoundS( ( ClientWidth - lw ) / 2.0 )
                    - 2 * Context.HMargin - 2 * Context.HSpace
                  ) ;
            pageStyleParams = Pages.AddPage() ;

            // Start size
            grpStyle = "grpStyle" ;
            lblSizeStart = new DRAROVEL_PvlLabel( this.Context ) ;
            lblSizeStart.Place( rw, 0,
                            null, lw + Context.HMargin + Context.HSpace,
                            null, Context.VMargin
                          ) ;
            lblSizeStart.Caption = _rsrcna( GIS_RS_LEGEND_PRM_STARTSIZE ) ;
            lblSizeStart.Alignment = DRAROVEL_PvlLabelTextAlignment.Left ;
            pageStyleParams.AddComponent( lblSizeStart, "StyleParams_Label_SizeStart" ) ;

            // End size
            lblSizeEnd = new DRAROVEL_PvlLabel( this.Context ) ;
            lblSizeEnd.Place( rw, 0,
                            lblSizeStart, Context.HSpace,
                            null, Context.VMargin
                          ) ;
            lblSizeEnd.Caption = _rsrcna( GIS_RS_LEGEND_PRM_ENDSIZE ) ;
            lblSizeEnd.Alignment = DRAROVEL_PvlLabelTextAlignment.Left ;
            pageStyleParams.AddComponent( lblSizeEnd, "StyleParams_Label_SizeEnd" ) ;

            // Size render

            rbStyleSize = new DRAROVEL_PvlRadioButton( this.Context ) ;
            rbStyleSize.Group = grpStyle ;
            rbStyleSize.Place( lw,
                        0,
                        null, Context.HMargin,
                        lblSizeStart, 0
                      ) ;
            rbStyleSize.Caption = _rsrcna( GIS_RS_LEGEND_PRM_SIZE ) ;
            rbStyleSize.OnClick = doStyleClick ;
            pageStyleParams.AddComponent( rbStyleSize, "StyleParams_RadioButton_Size" ) ;

            // Size render start
            cmbSizeStart = new DRAROVEL_PvlSizeComboBox( this.Context ) ;
            // Start combos sit right of their radio and under the start label; end combos sit
            // right of the start combos and under the end label.
            cmbSizeStart.Place( rw, 0,
                        rbStyleSize, Context.HSpace,
                        lblSizeStart, 0
                      ) ;
            cmbSizeStart.Fill( true, false, true, true ) ;
            pageStyleParams.AddComponent( cmbSizeStart, "StyleParams_ComboBox_SizeStart" ) ;

            // Size render end
            cmbSizeEnd = new DRAROVEL_PvlSizeComboBox( this.Context ) ;
            cmbSizeEnd.Place( rw, 0,
                            cmbSizeStart, Context.HSpace,
                            lblSizeEnd, 0
                        ) ;
            cmbSizeEnd.Fill( true, false, true, true ) ;
            pageStyleParams.AddComponent( cmbSizeEnd, "StyleParams_ComboBox_SizeEnd" ) ;

            // Start color
            lblColorStart = new DRAROVEL_PvlLabel( this.Context ) ;
            lblColorStart.Place( rw, 0,
                        null, lw + Context.HMargin + Context.HSpace,
                        cmbSizeStart, 2 * Context.VSpace
                      ) ;
            lblColorStart.Caption = _rsrcna( GIS_RS_LEGEND_PRM_STARTCOLOR ) ;
            lblColorStart.Alignment = DRAROVEL_PvlLabelTextAlignment.Left ;
            pageStyleParams.AddComponent( lblColorStart, "StyleParams_Label_ColorStart" ) ;

            // End color
            lblColorEnd = new DRAROVEL_PvlLabel( this.Context ) ;
            lblColorEnd.Place( rw, 0,
                        lblColorStart, Context.HSpace,
                        cmbSizeStart, 2 * Context.VSpace
                      ) ;
            lblColorEnd.Caption = _rsrcna( GIS_RS_LEGEND_PRM_ENDCOLOR ) ;
            lblColorEnd.Alignment = DRAROVEL_PvlLabelTextAlignment.Left ;
            pageStyleParams.AddComponent( lblColorEnd, "StyleParams_Label_ColorEnd" ) ;

            // Color render
            rbStyleColor = new DRAROVEL_PvlRadioButton( this.Context ) ;
            rbStyleColor.Group = grpStyle ;
            rbStyleColor.Place( lw, 0,
                        null, Context.HMargin,
                        lblColorStart, 0
                      ) ;
            rbStyleColor.Caption = _rsrcna( GIS_RS_LEGEND_PRM_COLOR ) ;
            rbStyleColor.OnClick = doStyleClick ;
            pageStyleParams.AddComponent( rbStyleColor, "StyleParams_RadioButton_Color" ) ;

            // Color render start
            cmbColorStart = new DRAROVEL_PvlColorComboBox( this.Context ) ;
            // The color combos are 24 high, the same as wgtRamp.ComboHeight, so both color rows
            // line up.
            cmbColorStart.Place( rw, 24,
                        rbStyleColor, Context.HSpace,
                        lblColorStart, 0
                      ) ;
            cmbColorStart.Fill( true, true ) ;
            pageStyleParams.AddComponent( cmbColorStart, "StyleParams_ComboBox_ColorStart" ) ;

            // Color render end
            cmbColorEnd = new DRAROVEL_PvlColorComboBox( this.Context ) ;
            // Anchored vertically to lblColorStart, the same as cmbColorStart, so start and end
            // colors share one row.
            cmbColorEnd.Place( rw, 24,
                        cmbColorStart, Context.HSpace,
                        lblColorStart, 0
                      ) ;
            cmbColorEnd.Fill( true, true ) ;
            pageStyleParams.AddComponent( cmbColorEnd, "StyleParams_ComboBox_ColorEnd" ) ;

            // Color ramp
            rbStyleRamp = new DRAROVEL_PvlRadioButton( this.Context ) ;
            rbStyleRamp.Group = grpStyle ;
            rbStyleRamp.Place( lw, 0,
                        null, Context.HMargin,
                        cmbColorStart, 2 * Context.VSpace
                      ) ;
            rbStyleRamp.Caption = _rsrcna( GIS_RS_LEGEND_PAG_RAMP ) ;
            rbStyleRamp.OnClick = doStyleClick ;
            pageStyleParams.AddComponent( rbStyleRamp, "StyleParams_RadioButton_Ramp" ) ;

            // Color ramp widget
            wgtRamp = new DRAROVEL_PvlColorRampWidget( this.Context ) ;
            wgtRamp.TwoColumns = true ;
            wgtRamp.ComboHeight = 24 ;
            // Width rw + HSpace + rw spans both value columns; TwoColumns is set to match that
            // width.
            wgtRamp.Place( rw + Context.HSpace + rw, 0,
                        rbStyleRamp, Context.HSpace,
                        cmbColorStart, 2 * Context.VSpace
                      ) ;
            wgtRamp.Fill() ;
            pageStyleParams.AddComponent( wgtRamp, "StyleParams_RampWidget_Ramp" ) ;

            // doStyleParamsEnter fills the field lists, applies the preset values and syncs
            // enabled state each time the page is entered.
            pageStyleParams.OnEnter = doStyleParamsEnter ;
        }

        /// <summary>
        /// Sets default links. doChooseExit later replaces pageChoose.Next and doRenderEnter
        /// replaces pageRender.Previous according to wizardMode. pageFormulaAdvanced goes straight
        /// to pageRender, skipping the analyze scan, and pageStyleParams gets no Next, so it ends
        /// the wizard.
        /// </summary>
        void initPageOrder()
        {
            // Define pages to show
            pageChoose.Next = pageFormula ;
            pageFormula.Next = pageAnalyze ;
            pageAnalyze.Next = pageRender ;
            pageFormulaAdvanced.Next = pageRender ;
            pageRender.Next = pageStyleParams ;
            pageFormula.Previous = pageChoose ;
            pageFormulaAdvanced.Previous = pageChoose ;
            pageAnalyze.Previous = pageFormula ;
            pageRender.Previous = pageAnalyze ;
            pageStyleParams.Previous = pageRender ;
        }

        /// <summary>
        /// Pre-selects the feature kind from shapeType: Point and MultiPoint give marker, Arc gives
        /// line, Polygon and MultiPatch give area, and any other type falls back to marker.
        /// </summary>
        void checkShapeTypeRender()
        {
            if ( ( shapeType == DRAROVEL_ShapeType.Point ) ||
                 ( shapeType == DRAROVEL_ShapeType.MultiPoint )
                )
                rbMarker.Checked = true ;
            else if ( shapeType == DRAROVEL_ShapeType.Arc )
                rbLine.Checked = true ;
            else if ( ( shapeType == DRAROVEL_ShapeType.Polygon ) ||
                      ( shapeType == DRAROVEL_ShapeType.MultiPatch )
                    )
                rbArea.Checked = true ;
            else
                rbMarker.Checked = true ;
        }

        /// <summary>
        /// Sets the style radios and combos from the property chosen on the render page, and
        /// overwrites the start/end presets on every call. Labels are left alone; doStyleClick,
        /// which doStyleParamsEnter calls next, sets them.
        /// </summary>
        void setupStyleControls()
        {
            // Size-type properties only allow the size pair; the color radios and the ramp are
            // disabled.
            if ( rbSize.Checked || rbOutlineWidth.Checked )
            {
                // size
                rbStyleSize.Checked = true ;

                rbStyleSize.Enabled = true ;
                rbStyleColor.Enabled = false ;
                rbStyleRamp.Enabled = false ;

                cmbSizeStart.Enabled = true ;
                cmbSizeEnd.Enabled = true ;
                cmbColorStart.Enabled = false ;
                cmbColorEnd.Enabled = false ;
                wgtRamp.Enabled = false ;

                // Fixed presets replace whatever the user chose before, each time this runs.
                cmbSizeStart.Value = "SIZE:1 twips" ;
                cmbSizeEnd.Value = "SIZE:24 pt" ;
            }
            else
            {
                // Color-type properties allow the color pair and the ramp. In simple mode one of
                // them is then forced by the analyze choice.
                if ( rbColor.Checked || rbOutlineColor.Checked )
                {
                    // color
                    rbStyleColor.Enabled = true ;
                    rbStyleRamp.Enabled = true ;

                    rbStyleSize.Enabled = false ;
                    rbStyleColor.Checked = true ;

                    cmbSizeStart.Enabled = false ;
                    cmbSizeEnd.Enabled = false ;
                    cmbColorStart.Enabled = true ;
                    cmbColorEnd.Enabled = true ;
                    wgtRamp.Enabled = true ;

                    // Fixed start and end color presets, written in the combo's value-string
                    // format.
                    cmbColorStart.Value = "ARGB:FFEDF8E9" ;
                    cmbColorEnd.Value = "ARGB:FF008000" ;

                    // Simple unique mode needs one color per value, so only the ramp is allowed.
                    // Simple continuous mode writes StartColorAsText and EndColorAsText, so only
                    // the color pair is allowed. Advanced mode leaves both enabled.
                    if ( wizardMode == 0 )
                        if ( rbUnique.Checked )
                        {
                            rbStyleColor.Enabled = false ;
                            rbStyleRamp.Checked = true ;

                            cmbColorStart.Enabled = false ;
                            cmbColorEnd.Enabled = false ;
                        }
                        else
                        {
                            rbStyleRamp.Enabled = false ;
                            rbStyleColor.Checked = true ;

                            wgtRamp.Enabled = false ;
                        }
                }
            }
        }

        /// <summary>
        /// Simple mode offers every field to the style combos, advanced mode only numeric ones; the
        /// combos' Fields lists are replaced each time the style page is entered.
        /// </summary>
        void assignStyleFields()
        {
            if ( wizardMode == 0 )
            {
                cmbSizeStart.Fields.Assign( allFields ) ;
                cmbSizeEnd.Fields.Assign( allFields ) ;
                cmbColorStart.Fields.Assign( allFields ) ;
                cmbColorEnd.Fields.Assign( allFields ) ;
            }
            else
            {
                cmbSizeStart.Fields.Assign( numericFields ) ;
                cmbSizeEnd.Fields.Assign( numericFields ) ;
                cmbColorStart.Fields.Assign( numericFields ) ;
                cmbColorEnd.Fields.Assign( numericFields ) ;
            }
        }

        /// <summary>
        /// Enables the feature-kind radios from the bits of the layer's SupportedShapesAll.
        /// </summary>
        void enableRenderOptions()
        {
            // Marker is enabled when bit value 4 is set, or otherwise when bit value 8 is set.
            // Line needs 16 and area needs 32. For example, a mask of 20 (4 + 16) enables marker
            // and line and disables area.
            rbMarker.Enabled = ( ( int )( layer.SupportedShapesAll ) & 4 ) == 0
                            ?  ( ( int )( layer.SupportedShapesAll ) & 8 ) != 0
                            : true
                            ;
            rbLine.Enabled = ( ( int )( layer.SupportedShapesAll ) & 16 ) == 0
                            ? false
                            : true
                            ;
            rbArea.Enabled = ( ( int )( layer.SupportedShapesAll ) & 32 ) == 0
                            ? false
                            : true
                            ;

            // Size is offered only for marker or line; the area branches of applySimple have no
            // size case.
            rbSize.Enabled = rbMarker.Checked
                            ? true
                            : rbLine.Checked
                            ;
        }

        /// <summary>
        /// Writes the simple-mode result. It copies renderParams, keeps only section 0, then either
        /// adds one section per unique value or sets a value range on the remaining section, and
        /// copies the result back.
        /// </summary>
        void applySimple()
        {
        DRAROVEL_ParamsList prm ;
        DRAROVEL_ParamsSectionVector sct ;
        int sh, i ;
        DRAROVEL_Color ci ;
        DRAROVEL_ColorMap[] rv ;
        int qr ;
        int rvc ;
        string vlq ;
        object obj ;

            prm = new DRAROVEL_ParamsList() ;
            try
            {
                // Working on a copy means an exception leaves renderParams as it was. The loop
                // that follows deletes from the last index down to 1 so the remaining indices stay
                // valid, leaving only section 0.
                prm.Assign( renderParams ) ;

                // remove all but first
                for ( i = prm.Count - 1; i >= 1; i-- )
                {
                    prm.Selected = i ;
                    prm.Delete() ;
                }

                // Also checked by the caller; any other mode falls straight through to the final
                // Assign with only section 0 left.
                if ( wizardMode == 0 )
                {
                    if ( rbUnique.Checked )
                    {
                        // unique
                        sct = prm[ 0 ] as DRAROVEL_ParamsSectionVector ;
                        // In unique mode section 0 becomes the fallback for features that match no
                        // value; its style is set after the loop.
                        sct.Visible = true ;
                        sct.Render.Expression = "" ;

                        // Asks the ramp for as many colors as there are unique values; rvc is 0
                        // when no array comes back.
                        rv = wgtRamp.Value( uniqueValues.Count ) ;
                        rvc = ( rv is not null ) ? rv.Length : 0 ;

                        // Each value gets its own section, in the sorted order that scanShapes
                        // left in uniqueValues.
                        for ( i = 0; i < uniqueValues.Count; i++ )
                        {
                            vlq = "" ;
                            // String values are single-quoted through QuotedStr, e.g. the formula
                            // NAME with value Paris gives NAME='Paris'.
                            if ( countUnique )
                                vlq = RTL.__Global.Format( "%s=%s", new object[] { cmbFormula.Text, quoteValue( VarToString( uniqueValues[ i ] ), '\'' ) } ) ;
                            else
                            {
                                // A value that fails to convert produces no section at all: the
                                // catch continues with the next value before prm.Add runs.
                                try
                                {
                                    // The VarType codes listed here are written with VarToString,
                                    // code 17 goes through the date-time SQL macro, and any other
                                    // type is written as a dot-decimal float.
                                    switch ( VarType( uniqueValues[ i ] ) )
                                    {
                                        case 2 :
                                        case 5 :
                                        case 6 :
                                        case 7 :
                                        case 9 :
                                        case 10 :
                                        case 11 :
                                        case 12 :
                                            vlq = RTL.__Global.Format( "%s=%s", new object[] { cmbFormula.Text, VarToString( uniqueValues[ i ] ) } ) ;
                                        break ;

                                        case 17 :
                                            vlq = RTL.__Global.Format( "%s=%s", new object[] { cmbFormula.Text, LorlaRel.NDK.__Global.DecodeDateTimeToSqlMacro( uniqueValues[ i ] ) } ) ;
                                        break ;

                                        default :
                                            vlq = RTL.__Global.Format( "%s=%s",
                                                                new object[] { cmbFormula.Text,
                                                                RTL.__Global.DotFloatToStr( VarToDouble( uniqueValues[ i ] ) ) }
                                                              ) ;
                                        break ;
                                    }
                                }
                                catch ( Exception ) { continue ; }
                            }

                            // The new section is the last one in the list; its other properties
                            // stay as prm.Add created them.
                            prm.Add() ;
                            sct = prm[ prm.Count - 1 ] as DRAROVEL_ParamsSectionVector ;
                            sct.Visible = true ;

                            sct.Render.Expression = "" ;
                            // Integer ramp from 1 up to just under 250 across the values. For
                            // example, with 4 values i = 0, 1, 2, 3 gives max(1, 0) = 1, then 62,
                            // 125 and 187.
                            sh = RTL.__Global.Max( 1, i * 250 / uniqueValues.Count ) ;
                            // In Discrete mode only every second color is used: with rvc = 10, i =
                            // 7 gives 2 * (7 % 5) = 4. Otherwise colors are taken in order. The
                            // modulo cycles the colors when there are more values than colors.
                            if ( wgtRamp.Mode == DRAROVEL_ColorMapMode.Discrete )
                                qr = 2 * ( i % ( rvc / 2 ) ) ;
                            else
                                qr = i % rvc ;
                            ci = rv[ qr ].RGB ;

                            // Only the property picked in the render page's property group is
                            // changed; the others of the chosen feature kind keep their existing
                            // values.
                            if ( rbMarker.Checked )
                            {
                                // marker

                                if ( rbSize.Checked )
                                    sct.Marker.Size = sh + 15 ;
                                else
                                    if ( rbColor.Checked )
                                        sct.Marker.Color = ci ;
                                    else
                                        if ( rbOutlineWidth.Checked )
                                            sct.Marker.OutlineWidth = sh ;
                                        else
                                            if ( rbOutlineColor.Checked )
                                                sct.Marker.OutlineColor = ci ;

                                sct.Marker.ShowLegend = chkShowInLegend.Checked ;
                            }
                            else
                                if ( rbLine.Checked )
                                {
                                    // line

                                    if ( rbSize.Checked )
                                        sct.Line.Width = sh ;
                                    else
                                        if ( rbColor.Checked )
                                            sct.Line.Color = ci ;
                                        else
                                            if ( rbOutlineWidth.Checked )
                                                sct.Line.OutlineWidth = sh ;
                                            else
                                                if ( rbOutlineColor.Checked )
                                                    sct.Line.OutlineColor = ci ;

                                    sct.Line.ShowLegend = chkShowInLegend.Checked ;
                                }
                                else
                                    if ( rbArea.Checked )
                                    {
                                        // area

                                        if ( rbColor.Checked )
                                            sct.Area.Color = ci ;
                                        else
                                            if ( rbOutlineWidth.Checked )
                                                sct.Area.OutlineWidth = sh ;
                                            else
                                                if ( rbOutlineColor.Checked )
                                                    sct.Area.OutlineColor = ci ;

                                        sct.Area.ShowLegend = chkShowInLegend.Checked ;
                                    }

                            // The legend caption is the raw value as text, not the query.
                            sct.Legend = VarToString( uniqueValues[ i ] ) ;

                            // A query the section already carries is kept and combined: for
                            // example POP>0 and NAME='Paris' give (POP>0) AND (NAME='Paris').
                            if ( !String.IsNullOrEmpty( sct.Query ) &&
                                 !String.IsNullOrEmpty( vlq )
                               )
                                sct.Query = RTL.__Global.Format( "(%s) AND (%s)", new object[] { sct.Query, vlq } ) ;
                            else
                                sct.Query = vlq ;
                        }

                        // undefined

                        sct = prm[ 0 ] as DRAROVEL_ParamsSectionVector ;

                        // Fallback values for features outside the list: size 150, red, outline
                        // width 0 or a black outline for markers, with similar fixed values for
                        // lines and areas.
                        if ( rbMarker.Checked )
                        {
                            // marker

                            if ( rbSize.Checked )
                                sct.Marker.Size = 150 ;
                            else
                                if ( rbColor.Checked )
                                    sct.Marker.Color = DRAROVEL_Color.Red ;
                                else
                                    if ( rbOutlineWidth.Checked )
                                        sct.Marker.OutlineWidth = 0 ;
                                    else
                                        if ( rbOutlineColor.Checked )
                                            sct.Marker.OutlineColor = DRAROVEL_Color.Black ;

                            // The fallback legend entry is shown only when a limit cut the scan
                            // short, because only then may values exist that have no section of
                            // their own.
                            sct.Marker.ShowLegend = ( uniqueLimitExceeded || recordLimitExceeded )
                                                    && chkShowInLegend.Checked ;
                        }
                        else
                            if ( rbLine.Checked )
                            {
                                // line

                                if ( rbSize.Checked )
                                    sct.Line.Width = 1 ;
                                else
                                    if ( rbColor.Checked )
                                        sct.Line.Color = DRAROVEL_Color.Black ;
                                    else
                                        if ( rbOutlineWidth.Checked )
                                            sct.Line.OutlineWidth = 0 ;
                                        else
                                            if ( rbOutlineColor.Checked )
                                                sct.Line.OutlineColor = DRAROVEL_Color.Black ;

                                sct.Line.ShowLegend = ( uniqueLimitExceeded || recordLimitExceeded )
                                                        && chkShowInLegend.Checked ;
                            }
                            else
                                if ( rbArea.Checked )
                                {
                                    // area

                                    if ( rbColor.Checked )
                                        sct.Area.Color = DRAROVEL_Color.Gray ;
                                    else
                                        if ( rbOutlineWidth.Checked )
                                            sct.Area.OutlineWidth = 1 ;
                                        else
                                            if ( rbOutlineColor.Checked )
                                                sct.Area.OutlineColor = DRAROVEL_Color.Black ;

                                    sct.Area.ShowLegend = ( uniqueLimitExceeded || recordLimitExceeded )
                                                            && chkShowInLegend.Checked ;
                                }

                        // Caption for the fallback section.
                        sct.Legend = NDK.__Global.GIS_RS_LEGEND_TEXT_OTHER ;
                    }
                    else
                    {
                        // continuous
                        sct = prm[ prm.Count - 1 ] as DRAROVEL_ParamsSectionVector ;
                        // After the deletions prm.Count - 1 is 0, so continuous mode configures
                        // the single remaining section.
                        sct.Visible = true ;
                        sct.Render.Expression = "" ;

                        // The expression and the start/end color and size strings come from the
                        // formula combo and the style page.
                        sct.Render.Expression = cmbFormula.Text ;
                        sct.Render.StartColorAsText = cmbColorStart.Value ;
                        sct.Render.EndColorAsText = cmbColorEnd.Value ;
                        sct.Render.StartSizeAsText = cmbSizeStart.Value ;
                        sct.Render.EndSizeAsText = cmbSizeEnd.Value ;
                        // With average: the main range runs from average to maximum and the extra
                        // range from minimum to average. For example, min 0, avg 50, max 100 give
                        // MinVal 50, MaxVal 100, MinValEx 0 and MaxValEx 50.
                        if ( chkAverage.Checked )
                        {
                            // with average
                            if ( isDateTime )
                            {
                                // Date edits are parsed with StrToDateTime into OLE Automation
                                // doubles, the same scale scanShapes used for minValue and
                                // maxValue.
                                sct.Render.MinVal = dateStrToDouble( edtAverage.Text ) ;
                                sct.Render.MaxVal = dateStrToDouble( edtMaximum.Text ) ;
                            }
                            else
                            {
                                sct.Render.MinVal = DotStrToFloat( edtAverage.Text ) ;
                                sct.Render.MaxVal = DotStrToFloat( edtMaximum.Text ) ;
                            }
                            // Five zones, or -5 when the logarithmic box is checked.
                            if ( chkLogarithmic.Checked )
                                sct.Render.Zones = -5 ;
                            else
                                sct.Render.Zones = 5 ;

                            if ( isDateTime )
                            {
                                sct.Render.MinValEx = dateStrToDouble( edtMinimum.Text ) ;
                                sct.Render.MaxValEx = dateStrToDouble( edtAverage.Text ) ;
                            }
                            else
                            {
                                sct.Render.MinValEx = DotStrToFloat( edtMinimum.Text ) ;
                                sct.Render.MaxValEx = DotStrToFloat( edtAverage.Text ) ;
                            }
                            if ( chkLogarithmic.Checked )
                                sct.Render.ZonesEx = -5 ;
                            else
                                sct.Render.ZonesEx = 5 ;
                        }
                        else
                        {
                            // without average
                            if ( isDateTime )
                            {
                                sct.Render.MinVal = dateStrToDouble( edtMinimum.Text ) ;
                                sct.Render.MaxVal = dateStrToDouble( edtMaximum.Text ) ;
                            }
                            else
                            {
                                sct.Render.MinVal = DotStrToFloat( edtMinimum.Text ) ;
                                sct.Render.MaxVal = DotStrToFloat( edtMaximum.Text ) ;
                            }
                            if ( chkLogarithmic.Checked )
                                sct.Render.Zones = -5 ;
                            else
                                sct.Render.Zones = 5 ;

                            // Without average the extra range is cleared to zero.
                            sct.Render.MinValEx = 0 ;
                            sct.Render.MaxValEx = 0 ;
                            sct.Render.ZonesEx = 0 ;
                        }

                        // Fixed values written into whichever size-type (sh) or color-type (ci)
                        // property the render page selects.
                        sh = -268435455 ;
                        ci = DRAROVEL_Color.RenderColor ;

                        if ( rbMarker.Checked )
                        {
                            // marker

                            if ( rbSize.Checked )
                                sct.Marker.Size = sh ;
                            else
                                if ( rbColor.Checked )
                                    sct.Marker.Color = ci ;
                                else
                                    if ( rbOutlineWidth.Checked )
                                        sct.Marker.OutlineWidth = sh ;
                                    else
                                        if ( rbOutlineColor.Checked )
                                            sct.Marker.OutlineColor = ci ;
                            sct.Marker.ShowLegend = chkShowInLegend.Checked ;
                        }
                        else
                            if ( rbLine.Checked )
                            {
                                // line

                                if ( rbSize.Checked )
                                    sct.Line.Width = sh ;
                                else
                                    if ( rbColor.Checked )
                                        sct.Line.Color = ci ;
                                    else
                                        if ( rbOutlineWidth.Checked )
                                            sct.Line.OutlineWidth = sh ;
                                        else
                                            if ( rbOutlineColor.Checked )
                                                sct.Line.OutlineColor = ci ;
                                sct.Line.ShowLegend = chkShowInLegend.Checked ;
                            }
                            else
                                if ( rbArea.Checked )
                                {
                                    // area

                                    if ( rbColor.Checked )
                                        sct.Area.Color = ci ;
                                    else
                                        if ( rbOutlineWidth.Checked )
                                            sct.Area.OutlineWidth = sh ;
                                        else
                                            if ( rbOutlineColor.Checked )
                                                sct.Area.OutlineColor = ci ;
                                    sct.Area.ShowLegend = chkShowInLegend.Checked ;
                                }
                    }
                }

                // Copies the finished sections into the caller's list; this is the only place
                // renderParams changes in simple mode.
                renderParams.Assign( prm ) ;
            }
            finally
            {
                // The finally block frees the working copy whether or not the steps above
                // succeeded.
                obj = prm ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            }
        }

        /// <summary>
        /// Builds a classifier from the advanced page and the style page, then classifies either
        /// now or after a statistics dialog. Returns true on every path that reaches the end.
        /// </summary>
        Boolean applyAdvanced()
        {
            DRAROVEL_ParamsList prm ;
            int i, colorCnt  ;
            string vlq ;
            DRAROVEL_ClassificationVector classifier ;
            DRAROVEL_ParamsSectionVector sct;
            DRAROVEL_ControlStatistics statistics;
            Boolean Result = false;

            // Same copy-and-trim as applySimple: only section 0 survives, and renderParams changes
            // only through classifyAndApply.
            prm = new DRAROVEL_ParamsList();
            prm.Assign(renderParams);

            // remove all but first
            for (i = prm.Count - 1; i >= 1; i--)
            {
                prm.Selected = i;
                prm.Delete();
            }

                sct = prm[0] as DRAROVEL_ParamsSectionVector;
                sct.Visible = true;
                sct.Render.Expression = "";

                // Constructed for the layer; ownership passes to classifyAndApply, which frees it.
                classifier = new DRAROVEL_ClassificationVector(layer);

                // Field Name
                vlq =  cmbField[cmbField.ItemIndex];
                // cmbField holds normalized names from Execute, so the name is de-normalized
                // before the classifier uses it.
                classifier.Field = LorlaRel.NDK.__Global.GisDeNormalizedSQLName(vlq);

                // Classes count
                classifier.NumClasses = cmbClasses.ItemIndex + 1;

                // Start color
                sct.Render.StartColorAsText = cmbColorStart.Value;
                // Each color and size goes through section 0's *AsText setter so the combo string
                // is parsed, and the parsed value is then read back into the classifier.
                classifier.StartColor = sct.Render.StartColor;

                // End color
                sct.Render.EndColorAsText = cmbColorEnd.Value;
                classifier.EndColor = sct.Render.EndColor;

                // Start size
                sct.Render.StartSizeAsText = cmbSizeStart.Value;
                classifier.StartSize = sct.Render.StartSize;

                // End size
                sct.Render.EndSizeAsText = cmbSizeEnd.Value;
                classifier.EndSize = sct.Render.EndSize;

                classifier.ShowLegend = chkShowInLegend.Checked;

                // Method
                vlq = cmbMethod[cmbMethod.ItemIndex];

                // The method is matched by item text; a text that matches none of the constants
                // falls back to NaturalBreaks.
                if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI)
                {
                    classifier.Method = DRAROVEL_ClassificationMethod.DefinedInterval;
                    // DefinedInterval reads the free interval text as a dot-decimal number, e.g.
                    // the default 100.
                    classifier.Interval = DotStrToFloat(cmbInterval.Text);
                }
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_EI)
                    classifier.Method = DRAROVEL_ClassificationMethod.EqualInterval;
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_GI)
                    classifier.Method = DRAROVEL_ClassificationMethod.GeometricalInterval;
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_KM)
                    classifier.Method = DRAROVEL_ClassificationMethod.KMeans;
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_NB)
                    classifier.Method = DRAROVEL_ClassificationMethod.NaturalBreaks;
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QN)
                    classifier.Method = DRAROVEL_ClassificationMethod.Quantile;
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR)
                    classifier.Method = DRAROVEL_ClassificationMethod.Quartile;
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD)
                    classifier.Method = DRAROVEL_ClassificationMethod.StandardDeviation;
                else if (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                    classifier.Method = DRAROVEL_ClassificationMethod.StandardDeviationWithCentral;
                else 
                    classifier.Method = DRAROVEL_ClassificationMethod.NaturalBreaks;

                // Parameters of methods
                if (vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD ||
                        vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                {
                // For SD and SDC the interval is the chosen STDEV fraction: index 0 gives 1, 1
                // gives 0.5, 2 gives 1/3, 3 gives 0.25, and any other index gives 1.
                switch (cmbInterval.ItemIndex)
                {
                    case 0: classifier.Interval = 1; break;
                    case 1: classifier.Interval = 1 / (double)2; break;
                    case 2: classifier.Interval = 1 / (double)3; break;
                    case 3: classifier.Interval = 1 / (double)4; break;
                    default: classifier.Interval = 1; break;
                }
                }

                // Color render start

                if (rbStyleRamp.Checked)
                {
                    // For these methods doMethodChange disables cmbClasses, so the color count is
                    // read back from classifier.NumClasses; other methods use the combo's class
                    // count.
                    if ((vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR)
                        || (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD)
                        || (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                        || (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI))
                        colorCnt = classifier.NumClasses;
                    else
                        colorCnt = cmbClasses.ItemIndex + 1;

                    // Without the ramp radio, ColorRamp is null and the classifier uses the
                    // start/end colors and sizes set above.
                    classifier.ColorRamp = wgtRamp.Value(colorCnt);
                }
                else
                    classifier.ColorRamp = null;

                // If none of the four property radios is checked, Color is used.
                if (rbSize.Checked)
                    classifier.RenderType = DRAROVEL_ClassificationRenderType.Size;
                else if (rbColor.Checked)
                    classifier.RenderType = DRAROVEL_ClassificationRenderType.Color;
                else if (rbOutlineWidth.Checked)
                    classifier.RenderType = DRAROVEL_ClassificationRenderType.OutlineWidth;
                else if (rbOutlineColor.Checked)
                    classifier.RenderType = DRAROVEL_ClassificationRenderType.OutlineColor;
                else
                    classifier.RenderType = DRAROVEL_ClassificationRenderType.Color;

                // When statistics are needed, classification runs from ClassifyContext's callback
                // only if the statistics dialog ends with OK; any other result leaves renderParams
                // unchanged.
                if (classifier.MustCalculateStatistics())
                {
                    statistics = new DRAROVEL_ControlStatistics(this);
                    statistics.Execute(
                        layer, evnOnHelp,
                        new ClassifyContext { owner = this, classifier = classifier, prm = prm }.DoStatisticsDone
                    );
                }
                else
                {
                    classifyAndApply(classifier, prm);
                }

                // The result does not depend on whether classification has already run.
                Result = true;
                return Result;

        }

        /// <summary>
        /// Walks the layer's shapes from _shp on, parses the expression for each and collects
        /// unique values plus the numeric or date range, then fills the analyze page from the
        /// results. It frees _sql and _lst before it returns, so callers must not use them
        /// afterwards.
        /// </summary>
        void scanShapes( DRAROVEL_Shape              _shp,
                          DRAROVEL_SqlQuery           _sql,
                          int                     _limit,
                          bool                    _first_run,
                          LorlaRel.RTL.TStringList      _lst
                        )
        {
            object rv ;
            object obj ;
            int zr ;
            UniqueContext zz;
            // Bundles the sorted lookup list and this form so the static addUniqueValue can update
            // the form's fields.
            zz = new UniqueContext();
            zz.lst = _lst;
            zz.owner = this;

            // Ends at the last shape or as soon as the record limit is hit.
            while ( ( _shp != null ) && !recordLimitExceeded )
            {
                // The limit is decremented before the test, so at most _limit shapes are read.
                // With _limit 3, the third shape sets the flag, is still processed, and the loop
                // then stops.
                _limit-- ;
                if ( _limit <= 0 )
                    recordLimitExceeded = true ;

                rv = _sql.Parse( _shp, 0 ) ;
                // Null or empty results are skipped and not counted.
                if ( ( !VarIsNull( rv ) ) && !VarIsEmpty( rv ) )
                {
                    recordCount++ ;

                    // Only the first counted value sets countUnique or isDateTime, because
                    // _first_run is cleared after any counted value; later values of another type
                    // do not change the mode.
                    if ( LorlaRel.RTL.__Global.IsVariantString( rv ) )
                    {
                        addUniqueValue( ref zz, rv ) ;

                        if ( _first_run )
                            countUnique = true ;
                    }
                    else
                        if ( GetVariantType( rv ) == DRAROVEL_VariantType.DateTime )
                        {
                            if ( _first_run )
                                isDateTime = true ;

                            addUniqueValue( ref zz, rv ) ;

                            // The unique list keeps the original date value, while the range
                            // compares OLE Automation doubles.
                            rv = VarToDateTime( rv ).ToOADate() ;
                            // The first value always replaces the start values 1.7e+308 and
                            // -1.7e+308 set by doAnalyzeEnter.
                            if ( VarToDouble( rv ) < VarToDouble( minValue ) )
                                minValue = rv ;
                            if ( VarToDouble( rv ) > VarToDouble( maxValue ) )
                                maxValue = rv ;
                        }
                        else
                        {
                            if ( _first_run )
                                countUnique = false ;

                            addUniqueValue( ref zz, rv ) ;

                            rv = VarToDouble( rv ) ;
                            if ( VarToDouble( rv ) < VarToDouble( minValue ) )
                                minValue = rv ;
                            if ( VarToDouble( rv ) > VarToDouble( maxValue ) )
                                maxValue = rv ;
                        }

                        _first_run = false ;
                }

                // Continues the enumeration that doAnalyzeEnter started with layer.FindFirst.
                _shp = layer.FindNext() ;
            }

            // The query and the sorted lookup list are freed here, not by the caller.
            obj = _sql ;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            obj = zz.lst ;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;

            // Sorting here fixes the order used by the list box and by applySimple's section
            // creation.
            uniqueValues.Sort() ;
            // Average is the midpoint: min 10 and max 30 give 20. If no value was counted, the
            // edits show the start values set by doAnalyzeEnter.
            if ( isDateTime )
            {
                edtMinimum.Text = dateToStr( ref zz, VarToDouble( minValue ) );
                edtAverage.Text = dateToStr( ref zz, ( VarToDouble( maxValue ) + VarToDouble( minValue ) ) / 2 );
                edtMaximum.Text = dateToStr( ref zz, VarToDouble( maxValue ) );
            }
            else
            {
                edtMinimum.Text = RTL.__Global.DotFloatToStr( VarToDouble( minValue ) );
                edtAverage.Text = RTL.__Global.DotFloatToStr( ( VarToDouble( maxValue ) + VarToDouble( minValue ) ) / 2 );
                edtMaximum.Text = RTL.__Global.DotFloatToStr( VarToDouble( maxValue ) );
            }

            lstUnique.BeginUpdate() ;
            try
            {
                lstUnique.ItemsClear() ;
                // Header lines: an optional unique-limit notice, then a record line that shows
                // recordLimit when the limit was hit and the actual recordCount otherwise.
                if ( uniqueLimitExceeded )
                    lstUnique.ItemsAdd( RTL.__Global.Format( GIS_RS_LEGEND_WIZARD_VALLIMIT, new object[] { uniqueLimit } ) ) ;
                if ( recordLimitExceeded )
                    lstUnique.ItemsAdd( RTL.__Global.Format( GIS_RS_LEGEND_WIZARD_RECLIMIT, new object[] { recordLimit } ) ) ;
                else
                    lstUnique.ItemsAdd( RTL.__Global.Format( GIS_RS_LEGEND_WIZARD_RECLIMIT, new object[] { recordCount } ) ) ;

                for ( zr = 0; zr < uniqueValues.Count; zr++ )
                    lstUnique.ItemsAdd( VarToString( uniqueValues[ zr ] ) ) ;
            }
            finally
            {
                lstUnique.EndUpdate();
            }

            // String values disable continuous mode and force unique. Otherwise unique is chosen
            // unless a limit was hit; for example, 300 distinct numbers against a limit of 256
            // select continuous.
            rbUnique.Checked = false ;
            rbContinuous.Checked = false ;
            rbContinuous.Enabled = !countUnique ;
            if ( countUnique || !( uniqueLimitExceeded || recordLimitExceeded ) )
                rbUnique.Checked = true ;
            else
                rbContinuous.Checked = true ;

            // Refreshes visibility and enabled state to match the radios just set.
            doAnalyzeClick( this ) ;
        }

        /// <summary>
        /// Classifies into prm, frees the classifier, copies prm into renderParams and frees prm,
        /// so both arguments are consumed.
        /// </summary>
        void classifyAndApply(DRAROVEL_ClassificationVector classifier,
                  DRAROVEL_ParamsList           prm)
        {
            object obj ;

            classifier.Classify(prm);
                    obj = classifier;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);

                    renderParams.Assign(prm);
                    obj = prm;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);
        }

        #endregion private functions

        #region event handlers
        /// <summary>
        /// wizardMode changes only when the exit came from btnNext; other exits keep the previous
        /// mode and only re-link the page.
        /// </summary>
        internal void doChooseExit( Object a )
        {
            if ( a == btnNext )
            {
                if ( rbSimple.Checked )
                    wizardMode = 0 ;
                else
                    if ( rbAdvanced.Checked )
                        wizardMode = 1 ;
                    else
                        wizardMode = -1 ;
            }
            // Mode 0 leads to the formula page, mode 1 to the advanced page, and -1 leaves no next
            // page.
            switch ( wizardMode )
            {
                case  0 : pageChoose.Next = pageFormula ; break ;
                case  1 : pageChoose.Next = pageFormulaAdvanced ; break ;
                case -1 : pageChoose.Next = null ; break ;
            }
            pageChoose.Previous = null ;
        }

        /// <summary>
        /// Restores the default links of the formula page for the button that was used to leave it.
        /// </summary>
        internal void doFormulaExit( Object a )
        {
            if ( a == btnNext )
                pageFormula.Next = pageAnalyze ;
            if ( a == btnPrevious )
                pageFormula.Previous = pageChoose ;
        }

        /// <summary>
        /// Runs on every visit: it enables the feature kinds the layer supports, pre-selects one
        /// from the shape type, and resets the property radio to Color.
        /// </summary>
        internal void doRenderEnter( Object a )
        {
            enableRenderOptions() ;
            checkShapeTypeRender() ;

            rbColor.Checked = true ;
            // Back from the render page returns to whichever page preceded it on the current path.
            if ( wizardMode == 0 )
                pageRender.Previous = pageAnalyze ;
            else
                if ( wizardMode == 1 )
                    pageRender.Previous = pageFormulaAdvanced ;
        }

        /// <summary>
        /// In simple mode this re-runs enableRenderOptions so rbSize follows the final marker or
        /// line choice; in advanced mode it syncs the style controls.
        /// </summary>
        internal void doRenderExit( Object a )
        {
            if ( wizardMode == 0 ) 
                enableRenderOptions() ;
            else
                doStyleClick( this ) ;
        }

        /// <summary>
        /// Resets all scan state and starts a new scan every time the page is entered, so changing
        /// the formula or scan scope and coming back gives fresh results.
        /// </summary>
        internal void doAnalyzeEnter( Object a )
        {
            DRAROVEL_Extent ext;
            object rv ;
            DRAROVEL_Shape shp;
            DRAROVEL_SqlQuery sql;
            int limit;
            bool first_run;

            minValue = 1.7e+308 ;
            maxValue = -1.7e+308 ;
            recordCount = 0 ;
            isDateTime = false ;
            countUnique = false ;

            uniqueLimitExceeded = false ;
            recordLimitExceeded = false ;

            LorlaRel.RTL.TStringList lst;
            lst = new LorlaRel.RTL.TStringList() ;
            // Sorted so that addUniqueValue can look up existing values with Find; scanShapes
            // frees it.
            lst.Sorted = true ;
            uniqueValues.Clear() ;

            sql = new DRAROVEL_SqlQuery() ;
            sql.Prepare( cmbFormula.Text ) ;

            first_run = true;

            // Limited scan covers the visible extent up to recordLimit records; full scan covers
            // the whole extent with no practical limit.
            if ( rbLimitedScan.Checked )
            {
                limit = recordLimit;
                ext = layer.Viewer.Ref.VisibleExtent ;
            }
            else
            {
                limit = Int32.MaxValue ;
                ext = layer.Viewer.Ref.Extent ;
            }

            // Only features that match section 0's existing query are scanned.
            shp = layer.FindFirst( ext, ( renderParams[ 0 ] as DRAROVEL_ParamsSectionVector ).Query ) ;

            // When FindFirst returns null nothing further runs, so the edits and the unique list
            // keep whatever they held before.
            if ( shp != null )
            {
                rv = sql.Parse( shp, 0 ) ;
                // If the layer needs statistics first, the scan is deferred to ScanContext's
                // callback and runs only when that dialog ends with OK.
                if ( layer.MustCalculateStatistics() )
                {
                    var statistics = new DRAROVEL_ControlStatistics( this ) ;
                    statistics.Execute( layer,
                                        this.evnOnHelp,
                                        new ScanContext {owner = this, shp = shp, sql = sql, limit = limit, first_run = first_run, lst = lst}.DoStatisticsDone
                                            ) ;
                }
                else
                    scanShapes( shp, sql, limit, first_run, lst ) ;
            }
        }

        /// <summary>
        /// Prepares the ramp widget for the style page. In simple mode it can also block leaving
        /// the page when there are too many unique values.
        /// </summary>
        internal void doAnalyzeExit( Object a )
        {
            // Locks the widget while several of its properties change; it is unlocked before
            // ItemIndex is set.
            wgtRamp.Lock() ;
            if ( wizardMode == 0 )
            {
                // Only moving forward with unique mode after the unique limit was hit asks for
                // confirmation; answering No aborts the page change and re-activates this page.
                if ( rbUnique.Checked && uniqueLimitExceeded )
                    if ( a == btnNext )
                    {
                    DRAROVEL_PvlOptionDialog dlg ;

                        dlg = new DRAROVEL_PvlOptionDialog(this.Context ) ;
                        dlg.Text = RTL.__Global.Format( _rsrc( GIS_RS_LEGEND_TOO_MANY_UNIQUE ), new object[] { uniqueLimit } ) ;
                        if ( dlg.Execute() == DRAROVEL_PvlModalResult.No )
                        {
                            Pages.Abort() ;
                            Pages.Activate( pageAnalyze.PageNumber, this ) ;
                            return ;
                        }
                    }

                // An empty minimum, maximum, or (with average checked) average ends the handler
                // here, before the ramp and shape radio are set.
                if ( LorlaRel.RTL.__Global.IsStringEmpty( edtMinimum.Text ) )
                    return ;

                if ( LorlaRel.RTL.__Global.IsStringEmpty( edtMaximum.Text ) )
                    return ;

                if ( chkAverage.Checked &&  LorlaRel.RTL.__Global.IsStringEmpty( edtAverage.Text ) )
                    return ;

                wgtRamp.Reverse = false ;
                wgtRamp.ShowAll = false ;
                if ( rbUnique.Checked )
                {
                    wgtRamp.Discrete = true ;
                    wgtRamp.ColorSchemas = DRAROVEL_ColorSchema.Qualitative ;
                    // Selects the entry four from the end of the qualitative list; with 20 entries
                    // that is index 16.
                    wgtRamp.ItemIndex = wgtRamp.ItemCount - 4 ;
                }
                else
                {
                    wgtRamp.Discrete = false ;
                    wgtRamp.ColorSchemas = DRAROVEL_ColorSchema.Sequential ;
                }

                // Pre-selects the feature kind from the shape type before the render page is
                // shown.
                checkShapeTypeRender() ;
            }
            else
                setupStyleControls() ;

            // The schema is set again from the analyze radio, then the widget is unlocked and the
            // item chosen: four from the end for unique, the first for continuous.
            if ( rbUnique.Checked )
            {
                wgtRamp.Discrete = true ;
                wgtRamp.ColorSchemas = DRAROVEL_ColorSchema.Qualitative ;
                wgtRamp.Unlock() ;
                wgtRamp.ItemIndex = wgtRamp.ItemCount - 4 ;
            }
            else
            {
                wgtRamp.Discrete = false ;
                wgtRamp.ColorSchemas = DRAROVEL_ColorSchema.Sequential ;
                wgtRamp.Unlock() ;
                wgtRamp.ItemIndex = 0 ;
            }
        }

        /// <summary>
        /// Sets the feature radio and picks the ramp schema from the method: diverging for QR, SD
        /// and SDC, sequential for all others, with the first ramp selected.
        /// </summary>
        internal void doFormulaAdvancedExit( Object a )
        {
            checkShapeTypeRender();
            wgtRamp.Lock();
            wgtRamp.Reverse = false;
            wgtRamp.Discrete = false;
            wgtRamp.ShowAll = false;

            var vlq = cmbMethod[cmbMethod.ItemIndex];

            if ((vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR)
                || (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD)
                || (vlq == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC))
                wgtRamp.ColorSchemas = DRAROVEL_ColorSchema.Diverging;
            else
                wgtRamp.ColorSchemas = DRAROVEL_ColorSchema.Sequential;

            wgtRamp.Unlock();
            wgtRamp.ItemIndex = 0;
        }

        /// <summary>
        /// Enables the class and interval combos for the selected method and swaps the interval
        /// combo between free text and the four STDEV choices.
        /// </summary>
        internal void doMethodChange( Object a ) 
        {
        string vlq;
        
            vlq = cmbMethod[ cmbMethod.ItemIndex ] ;

            // Leaving SD or SDC while an STDEV item is shown restores the saved numeric interval
            // from Tag, stored as hundredths. For example, 12.5 saved as 1250 comes back as 12.50.
            if ( !( vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD || vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC )
                    && ( LorlaRel.RTL.__Global.Pos( "STDEV", cmbInterval.Text ) > 0 )
                  )
            {
                cmbInterval.ItemsClear() ;
                cmbInterval.Text = DotFloatToStrPrec( ( ( int )( cmbInterval.Tag ) ) / 100.0, 2 ) ;
            }

            // DefinedInterval takes an interval instead of a class count.
            if ( vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI )
            {
                cmbInterval.Enabled = true ;
                cmbClasses.Enabled = false ;
            }
            else
                if ( vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR )
                {
                    cmbInterval.Enabled = false ;
                    cmbClasses.Enabled = false ;
                }
                else
                    if ( vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD
                            || vlq == NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC
                        )
                    {
                    double tmpVal ;

                        // Keeps the numeric interval in Tag as hundredths before the STDEV items
                        // take over the text; for example, 100 is stored as 10000.
                        if ( TryStrToFloat( cmbInterval.Text, out tmpVal ) )
                            cmbInterval.Tag = ( IntPtr )( LorlaRel.RTL.__Global.RoundS( tmpVal * 100 ) ) ;

                        // The STDEV items are added only once; a second change between SD and SDC
                        // keeps the current selection.
                        if ( cmbInterval.ItemsCount == 0 )
                        {
                            cmbInterval.ItemsAdd( "1 STDEV" ) ;
                            cmbInterval.ItemsAdd( "1/2 STDEV" ) ;
                            cmbInterval.ItemsAdd( "1/3 STDEV" ) ;
                            cmbInterval.ItemsAdd( "1/4 STDEV" ) ;
                            cmbInterval.ItemIndex = 0 ;
                        }

                        cmbInterval.Enabled = true ;
                        cmbClasses.Enabled = false ;
                    }
                    else
                    {
                        // All remaining methods use a class count and no interval.
                        cmbInterval.Enabled = false ;
                        cmbClasses.Enabled = true ;
                    }
        }

        /// <summary>
        /// The order matters: the field lists are set first, then the presets and radios, and
        /// doStyleClick finally applies enabled state to the labels and combos.
        /// </summary>
        internal void doStyleParamsEnter( Object a )
        {
            assignStyleFields() ;
            setupStyleControls() ;
            doStyleClick( this ) ;
        }

        /// <summary>
        /// On each side, visibility follows whether the radio is enabled (string data hides the
        /// continuous controls) and enabled state follows whether it is checked.
        /// </summary>
        internal void doAnalyzeClick( Object a )
        {
        Boolean en;

            en = rbUnique.Enabled ;
            lblUnique.Visible = en ;
            lstUnique.Visible = en ;
            en = rbUnique.Checked ;
            lblUnique.Enabled = en ;
            lstUnique.Enabled = en ;

            en = rbContinuous.Enabled ;
            lblMinimum.Visible = en ;
            edtMinimum.Visible = en ;
            lblMaximum.Visible = en ;
            edtMaximum.Visible = en ;
            chkAverage.Visible = en ;
            edtAverage.Visible = en ;
            chkLogarithmic.Visible = en ;
            en = rbContinuous.Checked ;
            lblMinimum.Enabled = en ;
            edtMinimum.Enabled = en ;
            lblMaximum.Enabled = en ;
            edtMaximum.Enabled = en ;
            chkAverage.Enabled = en ;
            // The average edit also needs chkAverage, so unchecking it disables the edit even in
            // continuous mode.
            edtAverage.Enabled = en && chkAverage.Checked  ;
            chkLogarithmic.Enabled = en ;
        }

        /// <summary>
        /// Enables only the controls of the checked style source; if none of the three is checked,
        /// nothing changes.
        /// </summary>
        internal void doStyleClick( Object a )
        {
            if ( rbStyleColor.Checked )
            {
                lblSizeStart.Enabled = false ;
                lblSizeEnd.Enabled = false ;
                cmbSizeStart.Enabled = false ;
                cmbSizeEnd.Enabled = false ;
                lblColorStart.Enabled = true ;
                lblColorEnd.Enabled = true ;
                cmbColorStart.Enabled = true ;
                cmbColorEnd.Enabled = true ;
                wgtRamp.Enabled = false ;
            }
            else
                if ( rbStyleRamp.Checked )
                {
                    lblSizeStart.Enabled = false ;
                    lblSizeEnd.Enabled = false ;
                    cmbSizeStart.Enabled = false ;
                    cmbSizeEnd.Enabled = false ;
                    lblColorStart.Enabled = false ;
                    lblColorEnd.Enabled = false ;
                    cmbColorStart.Enabled = false ;
                    cmbColorEnd.Enabled = false ;
                    wgtRamp.Enabled = true ;
                }
                else
                    if ( rbStyleSize.Checked )
                    {
                        lblSizeStart.Enabled = true ;
                        lblSizeEnd.Enabled = true ;
                        cmbSizeStart.Enabled = true ;
                        cmbSizeEnd.Enabled = true ;
                        lblColorStart.Enabled = false ;
                        lblColorEnd.Enabled = false ;
                        cmbColorStart.Enabled = false ;
                        cmbColorEnd.Enabled = false ;
                        wgtRamp.Enabled = false ;
                    }
        }

        #endregion event handlers

        #region protected functions
        /// <inheritdoc />
        protected internal override  void doDestroy()
        {
            // Each object is freed through FreeObject by reference, and whatever that leaves in
            // the variable is written back into the field before the base destroy runs.
            object obj ;

            obj = uniqueValues ;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            uniqueValues = ( DRAROVEL_VariantList )obj ;
            obj = allFields ;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            allFields = ( LorlaRel.RTL.TStringList )obj ;
            obj = numericFields ;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            numericFields = ( LorlaRel.RTL.TStringList )obj ;
            base.doDestroy();
        }

        /// <inheritdoc />
        public override void DoInitForm()
        {
            // initStyleParamsPage computes its column width from ClientWidth, so its layout
            // depends on this value.
            Caption        = _rsrcna( GIS_RS_LEGEND_WIZARD_RENDER ) ;
            ClientHeight   = 250;
            ClientWidth    = 390;
            Name           = "DRAROVEL_ControlLegendVectorWiz";

                // Default limits: at most 256 unique values and 16384 records for a limited scan;
                // both can be changed through the public properties.
                uniqueValues = new  DRAROVEL_VariantList();
                uniqueLimit = 256;
                recordLimit = 16384;

        }

        /// <inheritdoc />
        public override void DoInitControls()
        {
            // Pages are added in this order, so pageChoose gets page number 0, which Execute
            // activates. initFormulaPage must come before initFormulaAdvancedPage for
            // cmbFormula.Width, and initPageOrder must come last because it links all the pages.
            initChoosePage() ;
            initFormulaPage();
            initFormulaAdvancedPage();
            initAnalyzePage();
            initRenderPage();
            initStyleParamsPage();
            initPageOrder();
            this.btnOK.Visible = false ;
        }
        #endregion protected functions

        #region public functions

        /// <summary>
        /// Create modal form.
        /// </summary>
        /// <param name="_layer">
        /// layer for which legend should be prepared
        /// </param>
        /// <param name="_type">
        /// shape type to be defined
        /// </param>
        /// <param name="_params">
        /// reference to Params objects to be update with chenges made
        /// </param>
        /// <param name="_onhelp">
        /// event called when help button is pressed
        /// </param>
        /// <param name="_proc">
        /// procedure executed if user selects OK or Abort; can be null
        /// </param>
        /// <returns>
        /// DRAROVEL_PvlModalResult.OK if user pressed OK button
        /// DRAROVEL_PvlModalResult.Abort if user pressed OK button
        /// or DRAROVEL_PvlModalResult.NONE if form was closed using
        /// Close or Esc
        /// </returns>
        public DRAROVEL_PvlModalResult Execute( DRAROVEL_LayerVector _layer,
                                            DRAROVEL_ShapeType   _type,
                                            DRAROVEL_ParamsList  _params,
                                            DRAROVEL_HelpEvent   _onhelp,
                                            Action<DRAROVEL_PvlModalResult> _proc
                                          )
        {
            // Starts on the mode choice page every time the wizard is shown.
            Pages.Activate( 0, this ) ;

            evnOnHelp = _onhelp ;
            btnHelp.Visible = evnOnHelp is not null ;

            layer  = _layer ;

            // Unknown means use the layer's own default shape type.
            if ( _type == DRAROVEL_ShapeType.Unknown )
                shapeType = layer.DefaultShapeType ;
            else
                shapeType = _type ;

            // Kept by reference; the apply methods change this list in place through Assign.
            renderParams = _params ;

            allFields   = new LorlaRel.RTL.TStringList() ;
            numericFields   = new LorlaRel.RTL.TStringList() ;

            // Built-in names offered in every case; only some of them are added to numericFields
            // below, according to the shape type and 3D support.
            allFields.Text = "GIS_UID\r\n" +
                        "GIS_SELECTED\r\n" +
                        "GIS_AREA\r\n" +
                        "GIS_LENGTH\r\n" +
                        "GIS_COORD_Z\r\n" +
                        "GIS_COORD_M\r\n" +
                        "GIS_NOW\r\n" +
                        "GIS_MIN_X\r\n" +
                        "GIS_MIN_Y\r\n" +
                        "GIS_MIN_Z\r\n" +
                        "GIS_MIN_M\r\n" +
                        "GIS_MAX_X\r\n" +
                        "GIS_MAX_Y\r\n" +
                        "GIS_MAX_Z\r\n" +
                        "GIS_MAX_M\r\n" +
                        "GIS_CENTER_X\r\n" +
                        "GIS_CENTER_Y\r\n" +
                        "GIS_CENTER_Z\r\n" +
                        "GIS_CENTER_M\r\n" +
                        "GIS_CENTROID_X\r\n" +
                        "GIS_CENTROID_Y\r\n" +
                        "GIS_NUM_PARTS\r\n" +
                        "GIS_NUM_POINTS\r\n" +
                        "GIS_AGGREGATED_COUNT\r\n" +
                        "GIS_AGGREGATED_VALUE\r\n" +
                        "GIS_SHAPE_TYPE\r\n" +
                        "GIS_VIEWER_SCALE\r\n" +
                        "GIS_VIEWER_LEVEL";
            // Polygons and multipatches add both area and length, arcs only length, and other
            // types neither.
            if ( ( shapeType == DRAROVEL_ShapeType.Polygon ) ||
                 ( shapeType == DRAROVEL_ShapeType.MultiPatch )
               )
            {
                numericFields.Add( "GIS_AREA" ) ;
                numericFields.Add( "GIS_LENGTH" ) ;
            }
            else
                if ( shapeType == DRAROVEL_ShapeType.Arc )
                    numericFields.Add( "GIS_LENGTH" ) ;

            // Z and M variants are offered only for 3D layers.
            if ( layer.IsVector3D() )
            {
                numericFields.Add( "GIS_COORD_Z" ) ;
                numericFields.Add( "GIS_COORD_M" ) ;
            }

            numericFields.Add( "GIS_MIN_X" ) ;
            numericFields.Add( "GIS_MIN_Y" ) ;
            if ( layer.IsVector3D() )
            {
                numericFields.Add( "GIS_MIN_Z" ) ;
                numericFields.Add( "GIS_MIN_M" ) ;
            }

            numericFields.Add( "GIS_MAX_X" ) ;
            numericFields.Add( "GIS_MAX_Y" ) ;
            if ( layer.IsVector3D() )
            {
                numericFields.Add( "GIS_MAX_Z" ) ;
                numericFields.Add( "GIS_MAX_M" ) ;
            }

            numericFields.Add( "GIS_CENTER_X" ) ;
            numericFields.Add( "GIS_CENTER_Y" ) ;

            if ( layer.IsVector3D() )
            {
                numericFields.Add( "GIS_CENTER_Z" ) ;
                numericFields.Add( "GIS_CENTER_M" ) ;
            }

            numericFields.Add( "GIS_CENTROID_X" ) ;
            numericFields.Add( "GIS_CENTROID_Y" ) ;

            numericFields.Add( "GIS_NUM_PARTS" ) ;
            numericFields.Add( "GIS_NUM_POINTS" ) ;

            numericFields.Add( "GIS_AGGREGATED_COUNT" ) ;
            numericFields.Add( "GIS_AGGREGATED_VALUE" ) ;

            DRAROVEL_LayerVector lv = layer ;
            
            for ( int fi  = 0; fi < lv.Fields.Count; ++fi )
            {
                // Fields without bit value 8 in their flags are skipped entirely; the rest are
                // listed under their normalized SQL name.
                if ( ( ( int )( lv.FieldInfo( fi ).Flags ) & 8 ) == 0 )
                    continue ;

                allFields.Add( LorlaRel.NDK.__Global.GisNormalizedSQLName( lv.FieldInfo( fi ).NewName ) ) ;

                // Only Number and Float fields also go into the numeric list used by the advanced
                // page.
                switch ( lv.FieldInfo( fi ).FieldType )
                {
                    case DRAROVEL_FieldType.Number : case DRAROVEL_FieldType.Float :
                        numericFields.Add( LorlaRel.NDK.__Global.GisNormalizedSQLName( lv.FieldInfo( fi ).NewName ) ) ;
                    break ;
                }
            }

            // fill all fields
            for ( int fi  = 0; fi < allFields.Count; ++fi )
                    cmbFormula.ItemsAdd( allFields[ fi ] ) ;

            // With at least one item, Min(0, count - 1) is 0, so the first entry is selected.
            if (cmbFormula.ItemsCount > 0)
                cmbFormula.ItemIndex = LorlaRel.RTL.__Global.Min( 0, cmbFormula.ItemsCount - 1 ) ;

            // fill numeric fields for render

            for ( int fi  = 0; fi < numericFields.Count; ++fi )
                cmbField.ItemsAdd( numericFields[ fi ] ) ;

            if ( cmbField.ItemsCount > 0)
                cmbField.ItemIndex = LorlaRel.RTL.__Global.Min( 0, cmbField.ItemsCount - 1 ) ;

            // The second argument tells ShowModal whether a completion procedure was given.
            DRAROVEL_PvlModalResult Result = ShowModal( _proc, ( _proc is not null ) ) ;
            return Result;
        }

        /// <summary>
        /// Create modal form.
        /// </summary>
        /// <param name="_layer">
        /// layer for which legend should be prepared
        /// </param>
        /// <param name="_type">
        /// shape type to be defined
        /// </param>
        /// <param name="_params">
        /// reference to Params objects to be update with chenges made
        /// </param>
        /// <param name="_proc">
        /// procedure executed if user selects OK or Abort; can be null
        /// </param>
        /// <returns>
        /// DRAROVEL_PvlModalResult.OK if user pressed OK button
        /// DRAROVEL_PvlModalResult.Abort if user pressed OK button
        /// or DRAROVEL_PvlModalResult.NONE if form was closed using
        /// Close or Esc
        /// </returns>
        public DRAROVEL_PvlModalResult Execute( DRAROVEL_LayerVector _layer,
                                            DRAROVEL_ShapeType   _type,
                                            DRAROVEL_ParamsList  _params,
                                            Action<DRAROVEL_PvlModalResult> _proc
                                          )
        {
        // Same as the full overload, with no help handler, so the help button is hidden.
        DRAROVEL_PvlModalResult Result = Execute( _layer, _type, _params, null, _proc ) ;
            return Result;
        }

        /// <summary>
        /// Create modal form.
        /// </summary>
        /// <param name="_layer">
        /// layer for which legend should be prepared
        /// </param>
        /// <param name="_type">
        /// shape type to be defined
        /// </param>
        /// <param name="_params">
        /// reference to Params objects to be update with chenges made
        /// </param>
        /// <returns>
        /// DRAROVEL_PvlModalResult.OK if user pressed OK button
        /// DRAROVEL_PvlModalResult.Abort if user pressed OK button
        /// or DRAROVEL_PvlModalResult.NONE if form was closed using
        /// Close or Esc
        /// </returns>
        public DRAROVEL_PvlModalResult Execute(
                                            DRAROVEL_LayerVector _layer,
                                            DRAROVEL_ShapeType   _type,
                                            DRAROVEL_ParamsList  _params
                                          )
        {
        // Same as the full overload, with neither a help handler nor a completion procedure.
        DRAROVEL_PvlModalResult Result = Execute( _layer, _type, _params, null, null ) ;
            return Result;
        }
        #endregion public functions

        #region public properties

        /// <summary>
        /// Limit number of unique values.
        /// </summary>
        public int UniqueLimit
        {
            // Changes take effect at the next scan, through addUniqueValue's comparison.
            get { return uniqueLimit ; }
            set { uniqueLimit = value ; }
        }

        /// <summary>
        /// Limit number of records we will check.
        /// </summary>
        public int UniqueSearchLimit
        {
            // Stored in recordLimit, which caps the scan only when limited scan is selected.
            get { return recordLimit ; }
            set { recordLimit = value ; }
        }
        #endregion public properties

        #region metaclass

        /// <inheritdoc/>
        public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass()
        {
            // Returns the shared metaclass that creates instances of this form.
            return DRAROVEL_PvlControlLegendVectorWiz.MetaClass.Instance ;
        }

        /// <summary>
        /// MetaClass associated with DRAROVEL_PvlControlLegendVectorWiz class.
        /// </summary>
        public new class MetaClass : DRAROVEL_PvlModalWizard. MetaClass
        {
            /// <summary>
            /// Standard constructor.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <summary>
            /// Shared instance of the metaclass.
            /// </summary>
            public static readonly DRAROVEL_PvlControlLegendVectorWiz. MetaClass Instance ;
            /// <summary> Standard class initialization constructor </summary>
            static MetaClass()
            {
                // Created once in the static constructor and shared by every caller.
                Instance = new DRAROVEL_PvlControlLegendVectorWiz. MetaClass();
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                 return typeof( DRAROVEL_PvlControlLegendVectorWiz ) ;
            }

            /// <inheritdoc/>
            public override Object @new( Object _owner )
            {
                 // Both factory overloads forward to the matching constructor.
                 return new  DRAROVEL_PvlControlLegendVectorWiz( _owner ) ;
            }

            /// <inheritdoc/>
            public override Object @new( Object _owner, DRAROVEL_PvlGenericFormAbstract _self )
            {
                 return new  DRAROVEL_PvlControlLegendVectorWiz( _owner, _self ) ;
            }
        }
        #endregion metaclass

        #region nested types

        /// <summary>
        /// Runs the classification once statistics have been calculated.
        /// </summary>
        internal sealed class ClassifyContext
        {
            /// <summary>
            /// Captures the classifier and working list so the statistics callback can finish the
            /// advanced apply later.
            /// </summary>
            public DRAROVEL_PvlControlLegendVectorWiz owner;
            public DRAROVEL_ClassificationVector classifier;
            public DRAROVEL_ParamsList prm;

            public void DoStatisticsDone(
                DRAROVEL_PvlModalResult _modal_result
            )
            {
                // Any result other than OK skips classification, so renderParams keeps its
                // previous content.
                if (_modal_result != DRAROVEL_PvlModalResult.OK)
                    return;

                owner.classifyAndApply(classifier, prm);
            }
        }

        /// <summary>
        /// Runs the shape scan once statistics have been calculated.
        /// </summary>
        internal sealed class ScanContext
        {
                /// <summary>
                /// Captures the first shape, prepared query, limit, first-run flag and lookup list
                /// that doAnalyzeEnter prepared, so scanning can resume after statistics.
                /// </summary>
                public DRAROVEL_PvlControlLegendVectorWiz owner;
                public DRAROVEL_Shape shp;
                public DRAROVEL_SqlQuery sql;
                public int limit;
                public bool first_run;
                public LorlaRel.RTL.TStringList lst;

            public void DoStatisticsDone(
                DRAROVEL_PvlModalResult _modal_result
            )
            {
                // Any result other than OK skips the scan, so the analyze page keeps its previous
                // content.
                if (_modal_result != DRAROVEL_PvlModalResult.OK)
                    return;

                owner.scanShapes(shp, sql, limit, first_run, lst );
            }
        }

        #region struct UniqueContext
        /// <summary>
        /// Passed by reference to the static helpers so they can reach both the lookup list and the
        /// owning form's fields.
        /// </summary>
        internal struct UniqueContext
        {
            public LorlaRel.RTL.TStringList lst ;
            public DRAROVEL_PvlControlLegendVectorWiz owner ;
        }
        #endregion

        #endregion nested types

        #region static
        /// <summary>
        /// Wraps the value in the given quote character through QuotedStr.
        /// </summary>
        static internal string quoteValue(
                                        string sv,
                                        char q
                                    )
        {
        string Result = QuotedStr( sv, q ) ;
            return Result;
        }

        /// <summary>
        /// Parses a date-time string and converts it to an OLE Automation double, the scale used
        /// for the range values.
        /// </summary>
        static internal double dateStrToDouble(
                                        string k
                                    )
        {
        double Result = RTL.__Global.StrToDateTime( k ).ToOADate() ;
            return Result;
        }

        /// <summary>
        /// Converts an OLE Automation double back to text in the current culture: a whole-day value
        /// such as 45000.0 gives only the short date, while 45000.25 also includes the time.
        /// </summary>
        static internal string dateToStr( ref UniqueContext a, double d )
        {
            string Result ;
        System.DateTime ddt ;

            ddt = VarToDateTime( System.DateTime.FromOADate( d ) ) ;
            if ( ( ddt.Hour  ==0 ) &&
                 ( ddt.Minute==0 ) &&
                 ( ddt.Second==0 )
               )
                Result = ddt.ToShortDateString() ;
            else
                Result = ddt.ToString() ;
            return Result;
        }

        /// <summary>
        /// Adds a value to the list of unique values unless it is already
        /// known or the unique limit was reached.
        /// </summary>
        /// <param name="a">scan context</param>
        /// <param name="b">value to add</param>
        /// <returns>number of collected unique values</returns>
        static internal int addUniqueValue( ref UniqueContext a, object b )
        {
        // Result first receives Find's index, then is replaced by the unique count.
        int Result = 0 ;
        string vlq ;

            vlq = VarToString( b ) ;
            // Duplicates are detected by their string form in the sorted list. Once uniqueLimit
            // values are stored, each new value sets the flag and is dropped; a value already
            // present never sets it.
            if ( !a.lst.Find( vlq, ref Result ) )
            {
                if ( a.lst.Count < a.owner.uniqueLimit )
                {
                    a.lst.Add( vlq ) ;
                    a.owner.uniqueValues.Add( b ) ;
                }
                else
                    a.owner.uniqueLimitExceeded = true ;
            }
            Result = a.owner.uniqueValues.Count ;
            return Result;
        }
        #endregion static
    }
}
