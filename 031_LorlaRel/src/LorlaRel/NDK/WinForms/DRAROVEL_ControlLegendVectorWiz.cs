/*
 * A modal, multi-page WinForms wizard that builds render parameters for a vector layer. In simple
 * mode it lists a field's unique values or its value range; in advanced mode it runs a
 * classification method. Execute fills the field lists from the layer, stacks every page panel at
 * one position and shows the dialog. The Next and Previous handlers move m_page through the pages
 * by toggling panel visibility, choosing panels by v_renderIdx, and each move is followed by
 * actListUpdate, which re-enables the controls of the page now shown. In simple mode, leaving the
 * field page runs limitedScan, which fills v_list, the type flags and the min, max and average
 * boxes that later pages and calculateParamsSimple read. The OK handler calls
 * calculateParamsSimple or calculateParamsAdvanced, which build a working copy of the caller's
 * DRAROVEL_ParamsList and assign it back to m_params; no other shown code writes to m_params.
 */
using System;

using LorlaRel.RTL ;

using Drawing = System.Drawing ;
using Windows = System.Windows ;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Vector layer renderer wizard.
    /// </summary>
    public class DRAROVEL_ControlLegendVectorWiz : DRAROVEL_ModalForm
    {

        /// <summary>
        /// Layer under examination, set by Execute. limitedScan reads its shapes and extents,
        /// setRenderOptions tests its SupportedShapesAll bits, and calculateParamsAdvanced passes
        /// it to the classifier.
        /// </summary>
        internal DRAROVEL_LayerVector m_layer ;
        /// <summary>
        /// The caller's parameter list, held by reference from Execute. Both calculate methods copy
        /// it into a temporary list, trim that list to its first section, fill it and Assign the
        /// result back here.
        /// </summary>
        internal DRAROVEL_ParamsList  m_params ;
        /// <summary>
        /// Wizard page index. -1 is the simple/advanced choice page and 0 is the field page. Pages
        /// 1 to 3 show different panels depending on v_renderIdx. initControls starts it at -1, and
        /// only actNextPageExecute and actPreviousPageExecute change it.
        /// </summary>
        internal int              m_page ;
        /// <summary>
        /// Cap on how many distinct values addUnique keeps. initControls sets it to 256, and it is
        /// shown to the user in the too-many-values prompt and the scan summary.
        /// </summary>
        internal int              m_uniqueLimit ;
        /// <summary>
        /// Record budget for a limited scan. initControls sets it to 16384. limitedScan uses it
        /// only when rdbLimitedScan is checked; otherwise the budget is int.MaxValue.
        /// </summary>
        internal int              m_uniquesearchLimit ;
        /// <summary>
        /// Set by addUnique when a new distinct value arrives after m_uniqueLimit values are
        /// already kept. In that case the unique list misses values, and the user must confirm
        /// before the unique page can be left.
        /// </summary>
        internal bool             v_maxval ;
        /// <summary>
        /// Set by limitedScan when the record budget runs out, so statistics cover only part of the
        /// layer. It stops the scan loop and turns on the legend of the catch-all section in
        /// calculateParamsSimple.
        /// </summary>
        internal bool             v_maxrec ;
        /// <summary>
        /// Running minimum of the scanned values as a boxed double, seeded with 1.7e+308 so that
        /// the first numeric or date value replaces it. v_maxval_s is seeded with -1.7e+308 for the
        /// same reason.
        /// </summary>
        internal Object           v_minval_s ;
        internal Object           v_maxval_s ;
        /// <summary>
        /// Count of non-null, non-empty values read during the scan. The scan summary shows it when
        /// the record budget was not exhausted.
        /// </summary>
        internal int              v_allcnt ;
        /// <summary>
        /// Type flags, decided only by the first non-null value of the scan (first_run). v_isstring
        /// makes calculateParamsSimple quote values and disables the continuous option. v_isdate
        /// makes the min, max and average boxes hold dates.
        /// </summary>
        internal bool             v_isstring ;
        internal bool             v_isdate ;
        /// <summary>
        /// Distinct scanned values, kept as the original variants, in first-seen order until
        /// limitedScan sorts them. Each entry becomes one legend section in calculateParamsSimple.
        /// Dispose frees it.
        /// </summary>
        internal DRAROVEL_VariantList v_list ;
        /// <summary>
        /// Shape type the wizard works for. This is the type passed to Execute, or the layer's
        /// DefaultShapeType when Unknown is passed. It selects the numeric built-in fields and the
        /// default render radio.
        /// </summary>
        internal DRAROVEL_ShapeType   m_type;
        /// <summary>
        /// 0 for the simple path and 1 for the advanced path. actNextPageExecute sets it when
        /// leaving the choice page, and nearly every handler branches on it.
        /// </summary>
        internal int              v_renderIdx ;
        /// <summary>
        /// Ramp schema saved by actShowAllClick when the show-all box is checked, so it can be
        /// restored on uncheck. It stays 0 until the box is first checked.
        /// </summary>
        internal DRAROVEL_ColorSchema v_schema;

        /** Max value counter.
         *  This parameter setts a limit for a maximum number of values for unique
         *  analisys.
         */
        public int UniqueLimit
        {
            get
            {
                // Read by addUnique, which stops adding distinct values once its sorted string
                // list holds this many entries. Changing it after a scan has no effect until the
                // next scan.
                return m_uniqueLimit;
            }
            set
            {
                m_uniqueLimit = value;
            }
        }

        /** Max record counter.
         *  This parameter setts a limit for a maximum number of records for ful
         *  scan.
         * <remarks>If number of records exceeds the limit, statistics may be not
         * fully accurate.</remarks>
         */
        public int UniqueSearchLimit
        {
            get
            {
                // Decremented once per shape in limitedScan. With the default 16384, the 16384th
                // shape is still processed, then v_maxrec is set and the loop ends.
                return m_uniquesearchLimit;
            }
            set
            {
                m_uniquesearchLimit = value;
            }
        }

        /// <summary>
        /// Creates the wizard.
        /// </summary>
        public DRAROVEL_ControlLegendVectorWiz()
        {
        }

        /// <summary>
        /// Creates the wizard.
        /// </summary>
        /// <param name="_sizeable">
        /// if true, the form is sizeable
        /// </param>
        public DRAROVEL_ControlLegendVectorWiz( bool _sizeable ) : base( _sizeable )
        {
        }

        /// <inheritdoc/>
        public override DRAROVEL_ModalForm.MetaClass GetMetaClass(
        )   { return MetaClass.Instance; }

        /// <summary>
        /// Meta class of the wizard.
        /// </summary>
        public class MetaClass : DRAROVEL_ModalForm.MetaClass
        {
            /// <summary>
            /// Shared instance.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass() ;

            /// <summary>
            /// Creates the meta class.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof( DRAROVEL_ControlLegendVectorWiz ) ;
            }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_ControlLegendVectorWiz() ;
            }

            /// <inheritdoc/>
            public override object @new( bool _sizeable )
            {
                return new DRAROVEL_ControlLegendVectorWiz( _sizeable ) ;
            }
        }

        #region ControlsQTy

        /// <inheritdoc/>
        protected internal override void initForm()
        {
            // Sizes go through ppiFix so the layout scales with the form's DPI.
            ClientSize = new Drawing.Size(
                ppiFix( 734 ),
                ppiFix( 411 )
            ) ;

            // btnOK starts as the active control, but while the Next button is visible btnOKClick
            // forwards to the Next handler, so pressing OK early advances the wizard instead of
            // finishing it.
            ActiveControl = btnOK;
            Name = "DRAROVEL_ControlLegendVectorWiz";
            Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RENDER );
        }

        public Windows.Forms.Panel              pnlFormula;
        public Windows.Forms.Label              lblFormula;
        public Windows.Forms.ComboBox           cmbFormula;
        public Windows.Forms.Panel              pnlAnalyze;
        public Windows.Forms.RadioButton        rdbAnalyzeUnique;
        public Windows.Forms.Label              lblAnalyzeUnique;
        public Windows.Forms.TextBox            memAnalyzeUnique;
        public Windows.Forms.RadioButton        rdbAnalyzeContinous;
        public Windows.Forms.Label              lblAnalyzeMin;
        public Windows.Forms.TextBox            edtAnalyzeMin;
        public Windows.Forms.Label              lblAnalyzeMax;
        public Windows.Forms.TextBox            edtAnalyzeMax;
        public Windows.Forms.CheckBox           chkAnalyzeAvg;
        public Windows.Forms.TextBox            edtAnalyzeAvg;
        public Windows.Forms.CheckBox           chkAnalyzeLog;
        public Windows.Forms.Panel              pnlRender;
        public Windows.Forms.GroupBox           grpRenderFeature;
        public Windows.Forms.RadioButton        rdbRenderMarker;
        public Windows.Forms.RadioButton        rdbRenderLine;
        public Windows.Forms.RadioButton        rdbRenderArea;
        public Windows.Forms.GroupBox           grpRenderValue;
        public Windows.Forms.RadioButton        rdbRenderSize;
        public Windows.Forms.RadioButton        rdbRenderOutlineWidth;
        public Windows.Forms.RadioButton        rdbRenderColor;
        public Windows.Forms.RadioButton        rdbRenderOutlineColor;
        public Windows.Forms.Button             btnPreviousPage;
        public Windows.Forms.Button             btnNextPage;
        public Windows.Forms.RadioButton        rdbLimitedScan ;
        public Windows.Forms.RadioButton        rdbFullScan ;
        public Windows.Forms.Panel              pnlChoose;
        public Windows.Forms.RadioButton        rdbChooseSimple;
        public Windows.Forms.RadioButton        rdbChooseAdvanced;
        public Windows.Forms.Panel              pnlFormulaAdvanced;
        public Windows.Forms.Label              lblFormulaAdvanced;
        public Windows.Forms.ComboBox           cmbFormulaAdvanced ;
        public Windows.Forms.Label              lblMethodAdvanced;
        public Windows.Forms.ComboBox           cmbMethodAdvanced ;
        public Windows.Forms.Label              lblClassesAdvanced;
        public Windows.Forms.ComboBox           cmbClassesAdvanced ;
        public Windows.Forms.Label              lblIntervalAdvanced;
        public Windows.Forms.ComboBox           cmbIntervalAdvanced ;
        public Windows.Forms.Panel              pnlStyleParams;
        public Windows.Forms.RadioButton        rdbStyleSize;
        public Windows.Forms.Label              lblStyleSizeStart;
        public DRAROVEL_SizeComboBox                cmbStyleSizeStart ;
        public Windows.Forms.Label              lblStyleSizeEnd;
        public DRAROVEL_SizeComboBox                cmbStyleSizeEnd ;
        public Windows.Forms.RadioButton        rdbStyleColorRange;
        public Windows.Forms.Label              lblStyleColorStart;
        public DRAROVEL_ColorComboBox               cmbStyleColorStart ;
        public Windows.Forms.RadioButton        rdbStyleColorRamp;
        public Windows.Forms.Label              lblStyleColorEnd;
        public DRAROVEL_ColorComboBox               cmbStyleColorEnd ;
        public Windows.Forms.CheckBox           chkStyleShowLegend;
        public DRAROVEL_ColorRampComboBox           cmbStyleRampList;
        public Windows.Forms.CheckBox           chkReverseRamp;
        public Windows.Forms.CheckBox           chkStyleDiscrete     ;
        public Windows.Forms.CheckBox           chkShowAllRamps;

        /// <summary>
        /// Help event.
        /// </summary>
        protected internal DRAROVEL_HelpEvent         pOnHelp;

        /// <inheritdoc/>
        protected internal override void initControls()
        {
            // Every control is created before any layout code runs, because later layout steps
            // read the sizes of other controls, for example grpRenderValue copying
            // grpRenderFeature's height and btnNextPage copying btnCancel's height.
            pnlFormula          = new Windows.Forms.Panel (      ) ;
            lblFormula          = new Windows.Forms.Label (      ) ;
            cmbFormula          = new Windows.Forms.ComboBox (      ) ;
            pnlAnalyze          = new Windows.Forms.Panel (      ) ;
            rdbAnalyzeUnique    = new Windows.Forms.RadioButton (      ) ;
            lblAnalyzeUnique    = new Windows.Forms.Label (      ) ;
            memAnalyzeUnique    = new Windows.Forms.TextBox (      ) ;
            rdbAnalyzeContinous = new Windows.Forms.RadioButton (      ) ;
            lblAnalyzeMin       = new Windows.Forms.Label (      ) ;
            edtAnalyzeMin       = new Windows.Forms.TextBox (      ) ;
            lblAnalyzeMax       = new Windows.Forms.Label (      ) ;
            edtAnalyzeMax       = new Windows.Forms.TextBox (      ) ;
            chkAnalyzeAvg       = new Windows.Forms.CheckBox (      ) ;
            edtAnalyzeAvg       = new Windows.Forms.TextBox (      ) ;
            chkAnalyzeLog       = new Windows.Forms.CheckBox (      ) ;
            pnlRender           = new Windows.Forms.Panel () ;
            grpRenderFeature    = new Windows.Forms.GroupBox (      ) ;
            rdbRenderMarker     = new Windows.Forms.RadioButton (      ) ;
            rdbRenderLine       = new Windows.Forms.RadioButton (      ) ;
            rdbRenderArea       = new Windows.Forms.RadioButton (      ) ;
            grpRenderValue      = new Windows.Forms.GroupBox (      ) ;
            rdbRenderSize         = new Windows.Forms.RadioButton (      ) ;
            rdbRenderOutlineWidth = new Windows.Forms.RadioButton (      ) ;
            rdbRenderColor        = new Windows.Forms.RadioButton (      ) ;
            rdbRenderOutlineColor = new Windows.Forms.RadioButton (      ) ;
            btnPreviousPage     = new Windows.Forms.Button (      ) ;
            btnNextPage         = new Windows.Forms.Button (      ) ;
            rdbLimitedScan      = new Windows.Forms.RadioButton (      );
            rdbFullScan         = new Windows.Forms.RadioButton (      );
            chkStyleShowLegend  = new Windows.Forms.CheckBox (      ) ;
            pnlChoose = new Windows.Forms.Panel();
            rdbChooseSimple = new Windows.Forms.RadioButton();
            rdbChooseAdvanced = new Windows.Forms.RadioButton();

            pnlFormulaAdvanced  = new Windows.Forms.Panel (      ) ;
            lblFormulaAdvanced  = new Windows.Forms.Label (      ) ;
            cmbFormulaAdvanced  = new Windows.Forms.ComboBox (      ) ;
            lblMethodAdvanced   = new Windows.Forms.Label (      ) ;
            cmbMethodAdvanced   = new Windows.Forms.ComboBox (      ) ;
            lblClassesAdvanced  = new Windows.Forms.Label (      ) ;
            cmbClassesAdvanced  = new Windows.Forms.ComboBox (      ) ;
            lblIntervalAdvanced = new Windows.Forms.Label (      ) ;
            cmbIntervalAdvanced = new Windows.Forms.ComboBox (      ) ;
            pnlStyleParams           = new Windows.Forms.Panel (      ) ;
            rdbStyleSize             = new Windows.Forms.RadioButton (      ) ;
            lblStyleSizeStart        = new Windows.Forms.Label (      ) ;
            cmbStyleSizeStart        = new DRAROVEL_SizeComboBox (      );
            lblStyleSizeEnd          = new Windows.Forms.Label (      ) ;
            cmbStyleSizeEnd          = new DRAROVEL_SizeComboBox (      ) ;
            rdbStyleColorRange       = new Windows.Forms.RadioButton (      ) ;
            lblStyleColorStart       = new Windows.Forms.Label (      ) ;
            cmbStyleColorStart       = new DRAROVEL_ColorComboBox (      );
            rdbStyleColorRamp        = new Windows.Forms.RadioButton (      ) ;
            lblStyleColorEnd         = new Windows.Forms.Label (      ) ;
            cmbStyleColorEnd         = new DRAROVEL_ColorComboBox (      );
            cmbStyleRampList         = new DRAROVEL_ColorRampComboBox (      );
            chkReverseRamp           = new Windows.Forms.CheckBox (      ) ;
            chkStyleDiscrete         = new Windows.Forms.CheckBox ();
            chkShowAllRamps          = new Windows.Forms.CheckBox(      ) ;
            // Each container's layout is suspended while children are added and positioned. The
            // matching ResumeLayout(false) calls near the end resume layout without forcing an
            // immediate layout pass.
            grpRenderValue.SuspendLayout();
            grpRenderFeature.SuspendLayout();
            pnlRender.SuspendLayout();
            pnlAnalyze.SuspendLayout();
            pnlFormula.SuspendLayout();
            pnlChoose.SuspendLayout();
            pnlFormulaAdvanced.SuspendLayout();
            pnlStyleParams.SuspendLayout();
            // All six page panels are direct children of the form, partly at different design
            // positions. Execute later moves them to pnlFormula's position and makes one visible
            // at a time, so they act as stacked pages.
            Controls.Add(btnNextPage);
            Controls.Add(btnPreviousPage);
            Controls.Add(pnlRender);
            Controls.Add(pnlAnalyze);
            Controls.Add(pnlFormula);
            Controls.Add(pnlChoose);
            Controls.Add(pnlFormulaAdvanced);
            Controls.Add(pnlStyleParams);

            //
            // pnlFormula
            //
            pnlFormula.BorderStyle       = Windows.Forms.BorderStyle.None;
            // pnlFormula is the simple-mode field page. Because rdbLimitedScan and rdbFullScan
            // share this panel as their parent, WinForms treats them as one radio group.
            pnlFormula.Controls.Add(cmbFormula);
            pnlFormula.Controls.Add(lblFormula);
            pnlFormula.Controls.Add(rdbLimitedScan);
            pnlFormula.Controls.Add(rdbFullScan);
            pnlFormula.Location   = new Drawing.Point( ppiFix( 8 ), ppiFix( 8 ) );
            pnlFormula.Size       = new Drawing.Size( ppiFix( 353 ), ppiFix( 176 ) );
            pnlFormula.Name       = "pnlFormula";
            pnlFormula.TabIndex   = 1;

            //
            // lblFormula
            //
            {
                // Vertical layout uses a running top: each control's Y is the previous control's
                // bottom plus a ppiFix-scaled gap. Only Y is set here; the horizontal placement is
                // left to __Global.PlaceControl, which also receives the form's RightToLeft value.
                var top = ppiFix( 16 );
                lblFormula.Location   = new Drawing.Point( lblFormula.Location.X , top);
                lblFormula.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_FORMULA );
                // PreferredSize makes the label wide and tall enough for its localized resource
                // text, and that height feeds the running top for the combo below it.
                lblFormula.Size       = lblFormula.PreferredSize;
                __Global.PlaceControl(RightToLeft, null, lblFormula, ppiFix(8), -1);
                lblFormula.TabIndex   = 0;

                //
                // cmbFormula
                //
                top += lblFormula.Height + ppiFix(2);
                cmbFormula.Location   = new Drawing.Point( cmbFormula.Location.X, top);
                __Global.PlaceControl(RightToLeft,null, cmbFormula,  ppiFix(8), -1);
                // The drop-down list is limited to eight item heights, so a layer with many
                // attributes scrolls instead of opening a very tall list.
                cmbFormula.DropDownHeight = 8* cmbFormula.ItemHeight ;
                cmbFormula.TabIndex   = 1;
                // The formula combo keeps its default editable style, so the user may type an
                // expression, which limitedScan passes to query.Prepare. TextChanged re-runs
                // actListUpdate, so Next is enabled only while the trimmed text is non-empty.
                cmbFormula.TextChanged += new EventHandler(actListUpdate);

                //
                // rdbLimitedScan
                //
                top = top + cmbFormula.Size.Height + ppiFix(16);
                rdbLimitedScan.Location   = new Drawing.Point( rdbLimitedScan.Location.X, top);
                rdbLimitedScan.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBLIMITSCAN );
                rdbLimitedScan.Size       = rdbLimitedScan.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbLimitedScan,  ppiFix(8), -1);
                rdbLimitedScan.TabIndex   = 1;
                // A limited scan is the default. limitedScan then reads shapes only from the
                // viewer's visible extent and stops after m_uniquesearchLimit of them.
                rdbLimitedScan.Checked = true;

                //
                // rdbFullScan
                //
                top = top + rdbLimitedScan.Size.Height + ppiFix(2);
                rdbFullScan.Location   = new Drawing.Point( rdbFullScan.Location.X, top);
                rdbFullScan.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBFULLSCAN );
                rdbFullScan.Size       = rdbFullScan.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbFullScan, ppiFix(8), -1);
                rdbFullScan.TabIndex   = 2;
                //
                int cleft = rdbFullScan.Location.Y+rdbFullScan.Height;

                //
                // pnlAnalyze
                //
                pnlAnalyze.BorderStyle       = Windows.Forms.BorderStyle.None;
                pnlAnalyze.Controls.Add(chkAnalyzeLog);
                pnlAnalyze.Controls.Add(edtAnalyzeAvg);
                pnlAnalyze.Controls.Add(chkAnalyzeAvg);
                pnlAnalyze.Controls.Add(edtAnalyzeMax);
                pnlAnalyze.Controls.Add(lblAnalyzeMax);
                pnlAnalyze.Controls.Add(edtAnalyzeMin);
                pnlAnalyze.Controls.Add(lblAnalyzeMin);
                pnlAnalyze.Controls.Add(rdbAnalyzeContinous);
                pnlAnalyze.Controls.Add(memAnalyzeUnique);
                pnlAnalyze.Controls.Add(lblAnalyzeUnique);
                pnlAnalyze.Controls.Add(rdbAnalyzeUnique);
                pnlAnalyze.Location   = new Drawing.Point( ppiFix( 370 ), ppiFix( 8 ) );
                pnlAnalyze.Size       = new Drawing.Size( ppiFix( 353 ), ppiFix( 176 ) );
                pnlAnalyze.Name       = "pnlAnalyze";
                // pnlAnalyze is laid out in two columns: the unique-value list at offset 16 and
                // the continuous-range controls at offset 184. Both columns restart top at 8.
                pnlAnalyze.TabIndex   = 2;

                //
                // rdbAnalyzeUnique
                //
                top = ppiFix( 8 );
                rdbAnalyzeUnique.Location   = new Drawing.Point( rdbAnalyzeUnique.Location.X, top);
                rdbAnalyzeUnique.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBUNIQUE );
                rdbAnalyzeUnique.Size       = rdbAnalyzeUnique.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbAnalyzeUnique, ppiFix(16), ppiFix(161));
                rdbAnalyzeUnique.TabIndex   = 0;
                // Clicking either analysis radio re-runs actListUpdate, which enables the controls
                // of the chosen column and disables the other.
                rdbAnalyzeUnique.Click += new EventHandler(actListUpdate);

                //
                // lblAnalyzeUnique
                //
                top = top + rdbAnalyzeUnique.Size.Height + ppiFix(7);
                lblAnalyzeUnique.Location   = new Drawing.Point( lblAnalyzeUnique.Location.X, top);
                lblAnalyzeUnique.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLUNIQUE );
                lblAnalyzeUnique.Size       = lblAnalyzeUnique.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, lblAnalyzeUnique, ppiFix(16), ppiFix(81));
                lblAnalyzeUnique.TabIndex   = 1;

                //
                // memAnalyzeUnique
                //
                top = top + lblAnalyzeUnique.Size.Height + ppiFix(2);
                memAnalyzeUnique.Location   = new Drawing.Point( memAnalyzeUnique.Location.X, top);
                // The memo height is fixed at 113 scaled units, not derived from content;
                // limitedScan fills it with the scan summary and the sorted distinct values.
                memAnalyzeUnique.Size       = new Drawing.Size( memAnalyzeUnique.Size.Width, ppiFix(113) );
                __Global.PlaceControl(RightToLeft,null, memAnalyzeUnique,  ppiFix(16), ppiFix(153));
                memAnalyzeUnique.Multiline  = true;
                // Read-only with a vertical scroll bar: the memo only displays scan results, and a
                // long list of distinct values scrolls.
                memAnalyzeUnique.ReadOnly   = true;
                memAnalyzeUnique.ScrollBars = Windows.Forms.ScrollBars.Vertical;
                memAnalyzeUnique.TabIndex   = 2;
                memAnalyzeUnique.Text       = "";

                //
                // rdbAnalyzeContinous
                //
                top = ppiFix( 8 );
                rdbAnalyzeContinous.Location   = new Drawing.Point( rdbAnalyzeContinous.Location.X, top);
                rdbAnalyzeContinous.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBCONTINOUS );
                rdbAnalyzeContinous.Size       = rdbAnalyzeContinous.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbAnalyzeContinous,  ppiFix(184), ppiFix(161));
                rdbAnalyzeContinous.TabIndex   = 3;
                rdbAnalyzeContinous.Click += new EventHandler(actListUpdate);

                //
                // lblAnalyzeMin
                //
                top = top + rdbAnalyzeContinous.Size.Height + ppiFix(7);
                lblAnalyzeMin.Location   = new Drawing.Point( lblAnalyzeMin.Location.X, top);
                lblAnalyzeMin.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMIN );
                lblAnalyzeMin.Size       = lblAnalyzeMin.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, lblAnalyzeMin,  ppiFix(184), ppiFix(153));
                lblAnalyzeMin.TabIndex   = 4;

                //
                // edtAnalyzeMin
                //
                top = top + lblAnalyzeMin.Size.Height + ppiFix(2);
                edtAnalyzeMin.Location   = new Drawing.Point( edtAnalyzeMin.Location.X, top);
                __Global.PlaceControl(RightToLeft,null, edtAnalyzeMin,  ppiFix(184), ppiFix(153));
                edtAnalyzeMin.TabIndex   = 5;

                //
                // lblAnalyzeMax
                //
                top = top + edtAnalyzeMin.Size.Height + ppiFix(3);
                lblAnalyzeMax.Location   = new Drawing.Point( lblAnalyzeMax.Location.X, top);
                lblAnalyzeMax.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMAX );
                lblAnalyzeMax.Size       = lblAnalyzeMax.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, lblAnalyzeMax,  ppiFix(184), ppiFix(153));
                lblAnalyzeMax.TabIndex   = 6;

                //
                // edtAnalyzeMax
                //
                top = top + lblAnalyzeMax.Size.Height + ppiFix(2);
                edtAnalyzeMax.Location   = new Drawing.Point( edtAnalyzeMax.Location.X, top);
                __Global.PlaceControl(RightToLeft,null, edtAnalyzeMax,  ppiFix(184), ppiFix(153));
                edtAnalyzeMax.TabIndex   = 7;

                //
                // chkAnalyzeAvg
                //
                top = top + edtAnalyzeMax.Size.Height + ppiFix(3);
                chkAnalyzeAvg.Location   = new Drawing.Point( chkAnalyzeAvg.Location.X, top);
                chkAnalyzeAvg.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CHKAVG );
                chkAnalyzeAvg.Size       = chkAnalyzeAvg.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, chkAnalyzeAvg,  ppiFix(184), ppiFix(153));
                chkAnalyzeAvg.TabIndex   = 8;
                // Toggling the average box re-runs actListUpdate, which enables edtAnalyzeAvg only
                // when both this box and the continuous radio are checked.
                chkAnalyzeAvg.CheckedChanged += new EventHandler(actListUpdate);

                //
                // edtAnalyzeAvg
                //
                top = top + chkAnalyzeAvg.Size.Height + ppiFix(1);
                edtAnalyzeAvg.Location   = new Drawing.Point( edtAnalyzeAvg.Location.X, top);
                __Global.PlaceControl(RightToLeft,null, edtAnalyzeAvg,  ppiFix(184), ppiFix(153));
                edtAnalyzeAvg.TabIndex   = 9;

                //
                // chkAnalyzeLog
                //
                top = top + edtAnalyzeAvg.Size.Height + ppiFix(3);
                chkAnalyzeLog.Location   = new Drawing.Point( chkAnalyzeLog.Location.X, top);
                chkAnalyzeLog.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CHKLOG );
                chkAnalyzeLog.Size       = chkAnalyzeLog.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, chkAnalyzeLog,  ppiFix(184), ppiFix(153));
                chkAnalyzeLog.TabIndex   = 10;
                // The log box triggers a refresh as well. Its state is read later by
                // calculateParamsSimple to choose negative zone counts.
                chkAnalyzeLog.CheckedChanged += new EventHandler(actListUpdate);

                // The taller of the two columns sets the analyze page's content bottom, and cleft
                // is raised to it if that is lower than the field page's content.
                int top2 = memAnalyzeUnique.Location.Y + memAnalyzeUnique.Size.Height;
                int top3 = chkAnalyzeLog.Location.Y    + chkAnalyzeLog.Size.Height;
                top      = LorlaRel.RTL.__Global.Max(top2, top3);
                if ( top > cleft ) cleft = top ;

                //
                // pnlRender
                //
                pnlRender.BorderStyle       = Windows.Forms.BorderStyle.None;
                pnlRender.Controls.Add(grpRenderValue);
                pnlRender.Controls.Add(grpRenderFeature);
                pnlRender.Controls.Add(chkStyleShowLegend);
                // pnlRender's design position is beside pnlFormula, but Execute moves it onto
                // pnlFormula's position before showing the dialog.
                pnlRender.Location = new Drawing.Point( ppiFix( 370 ), ppiFix( 191 ) );
                pnlRender.Name     = "pnlRender";
                pnlRender.Size = new Drawing.Size( ppiFix( 353 ), ppiFix( 176 ) );
                pnlRender.TabIndex = 3;

                //
                // grpRenderFeature
                //
                grpRenderFeature.Controls.Add(rdbRenderArea);
                grpRenderFeature.Controls.Add(rdbRenderLine);
                grpRenderFeature.Controls.Add(rdbRenderMarker);
                // The shape group starts 121 units high. The two checks after its radios and after
                // the value group's radios enlarge it when the localized radios need more room.
                grpRenderFeature.Location = new Drawing.Point( grpRenderFeature.Location.X, ppiFix( 8 ) );
                grpRenderFeature.Size = new Drawing.Size( grpRenderFeature.Size.Width, ppiFix( 121 ) );
                __Global.PlaceControl(RightToLeft,null, grpRenderFeature,  ppiFix(16), ppiFix(153));
                grpRenderFeature.Name     = "grpRenderFeature";
                grpRenderFeature.TabIndex = 0;
                grpRenderFeature.TabStop  = false;
                grpRenderFeature.Text     = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_GRPSHAPE );

                //
                // rdbRenderMarker
                //
                top = ppiFix( 24 );
                rdbRenderMarker.Location   = new Drawing.Point( rdbRenderMarker.Location.X, top );
                rdbRenderMarker.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBMARKER );
                rdbRenderMarker.Size       = rdbRenderMarker.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbRenderMarker,  ppiFix(8), ppiFix(137));
                rdbRenderMarker.TabIndex   = 0;
                // Every render radio re-runs actListUpdate, which calls setRenderOptions on the
                // render page to enable Size only for marker or line rendering.
                rdbRenderMarker.Click += new EventHandler(actListUpdate);

                //
                // rdbRenderLine
                //
                top = top + rdbRenderMarker.Size.Height + ppiFix(7);
                rdbRenderLine.Location   = new Drawing.Point( rdbRenderLine.Location.X, top);
                rdbRenderLine.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBLINE );
                rdbRenderLine.Size       = rdbRenderLine.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbRenderLine,  ppiFix(8), ppiFix(137));
                rdbRenderLine.TabIndex   = 1;
                rdbRenderLine.Click += new EventHandler(actListUpdate);

                //
                // rdbRenderArea
                //
                top = top + rdbRenderLine.Size.Height + ppiFix(7);
                rdbRenderArea.Location   = new Drawing.Point( rdbRenderArea.Location.X, top);
                rdbRenderArea.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBAREA );
                rdbRenderArea.Size       = rdbRenderArea.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbRenderArea,  ppiFix(8), ppiFix(137));
                rdbRenderArea.TabIndex   = 2;
                rdbRenderArea.Click += new EventHandler(actListUpdate);
                top = top + rdbRenderArea.Size.Height + ppiFix(3);
                // If the three stacked radios end below 121 units, the group grows to fit.
                // grpRenderValue then copies this height, so both groups start equal.
                if (top > grpRenderFeature.Height) grpRenderFeature.Height =  top;

                //
                // grpRenderValue
                //
                grpRenderValue.Controls.Add(rdbRenderOutlineColor);
                grpRenderValue.Controls.Add(rdbRenderOutlineWidth);
                grpRenderValue.Controls.Add(rdbRenderColor);
                grpRenderValue.Controls.Add(rdbRenderSize);
                grpRenderValue.Location = new Drawing.Point( grpRenderValue.Location.X, ppiFix( 8 ) );
                // The value group takes the shape group's height so the two boxes stand side by
                // side with the same height.
                grpRenderValue.Size = new Drawing.Size( grpRenderValue.Size.Width, grpRenderFeature.Height );
                __Global.PlaceControl(RightToLeft,null, grpRenderValue,  ppiFix(184), ppiFix(153));
                grpRenderValue.Name     = "grpRenderValue";
                grpRenderValue.TabIndex = 1;
                grpRenderValue.TabStop  = false;
                grpRenderValue.Text     = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_GRPVALUE );

                //
                // rdbRenderSize
                //
                top = ppiFix( 24 );
                rdbRenderSize.Location   = new System.Drawing.Point( rdbRenderSize.Location.X, top );
                rdbRenderSize.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RBDSIZE );
                rdbRenderSize.Size       = rdbRenderSize.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbRenderSize,  ppiFix(8), ppiFix(137));
                rdbRenderSize.TabIndex   = 0;
                rdbRenderSize.Click += new EventHandler(actListUpdate);

                //
                // rdbRenderColor
                //
                top = top + rdbRenderSize.Size.Height + ppiFix(7);
                // Color is the default value to render. Size, outline width and outline color are
                // the other choices in this group.
                rdbRenderColor.Checked   = true;
                rdbRenderColor.Location  = new Drawing.Point( rdbRenderColor.Location.X, top );
                rdbRenderColor.Text      = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RBDCOLOR );
                rdbRenderColor.Size      = rdbRenderColor.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbRenderColor, ppiFix(8), ppiFix(137));
                rdbRenderColor.TabIndex  = 1;
                rdbRenderColor.TabStop   = true;
                rdbRenderColor.Click += new EventHandler(actListUpdate);

                //
                // rdbRenderOutlineWidth
                //
                top = top + rdbRenderColor.Size.Height + ppiFix(7);
                rdbRenderOutlineWidth.Location   = new Drawing.Point( rdbRenderOutlineWidth.Location.X, top );
                rdbRenderOutlineWidth.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_OUTLINEWIDTH );
                rdbRenderOutlineWidth.Size       = rdbRenderOutlineWidth.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbRenderOutlineWidth,  ppiFix(8), ppiFix(137));
                rdbRenderOutlineWidth.TabIndex   = 2;
                rdbRenderOutlineWidth.Click += new EventHandler(actListUpdate);

                //
                // rdbRenderOutlineColor
                //
                top = top + rdbRenderOutlineWidth.Size.Height + ppiFix(7);
                rdbRenderOutlineColor.Location   = new Drawing.Point( rdbRenderOutlineColor.Location.X, top );
                rdbRenderOutlineColor.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_OUTLINECOLOR );
                rdbRenderOutlineColor.Size       = rdbRenderOutlineColor.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbRenderOutlineColor, ppiFix(8), ppiFix(137));
                rdbRenderOutlineColor.TabIndex   = 3;
                rdbRenderOutlineColor.Click += new EventHandler(actListUpdate);
                top = top + rdbRenderOutlineColor.Size.Height + ppiFix(3);
                // The value group holds four radios, so it can need more height than the shape
                // group. When it does, both groups grow together to keep equal heights.
                if (top > grpRenderFeature.Height)
                {
                    grpRenderFeature.Height = top;
                    grpRenderValue.Height   = top;
                }

                //
                // chkStyleShowLegend
                //
                top = grpRenderValue.Location.Y + grpRenderValue.Height + ppiFix(16);
                chkStyleShowLegend.Top = top;
                chkStyleShowLegend.Text  = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
                chkStyleShowLegend.Size  = chkStyleShowLegend.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, chkStyleShowLegend,  ppiFix(16), -1);
                chkStyleShowLegend.TabIndex = 5;
                chkStyleShowLegend.Checked = true;
                chkStyleShowLegend.Click += new EventHandler(actListUpdate);

                //
                // pnlChoose
                //
                pnlChoose.BorderStyle = Windows.Forms.BorderStyle.None;
                pnlChoose.Controls.Add(rdbChooseSimple);
                pnlChoose.Controls.Add(rdbChooseAdvanced);
                pnlChoose.Location = new Drawing.Point(ppiFix(8), ppiFix(8));
                pnlChoose.Size = new Drawing.Size(ppiFix(353), ppiFix(176));
                pnlChoose.Name = "pnlChoose";
                pnlChoose.TabIndex = 1;

                //
                // rdbChooseSimple
                //
                top = ppiFix(70);
                rdbChooseSimple.Location = new System.Drawing.Point(rdbChooseSimple.Location.X, top);
                rdbChooseSimple.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_SIMPLE);
                rdbChooseSimple.Size = rdbChooseAdvanced.PreferredSize;
                __Global.PlaceControl(RightToLeft, null, rdbChooseSimple, ppiFix(100), -1);
                rdbChooseSimple.TabIndex = 1;
                // Simple is the default choice. actNextPageExecute reads rdbChooseSimple when
                // leaving page -1 to set v_renderIdx.
                rdbChooseSimple.Checked = true;
                rdbChooseSimple.AutoSize = true;

                //
                // rdbChooseAdvanced
                //
                top = ppiFix(95);
                rdbChooseAdvanced.Location = new System.Drawing.Point(rdbChooseAdvanced.Location.X, top);
                rdbChooseAdvanced.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_ADVANCED);
                rdbChooseAdvanced.Size = rdbChooseAdvanced.PreferredSize;
                __Global.PlaceControl(RightToLeft, null, rdbChooseAdvanced, ppiFix(100), -1);
                rdbChooseAdvanced.TabIndex = 1;
                rdbChooseAdvanced.Checked = false;
                rdbChooseAdvanced.AutoSize = true;

                //
                // pnlFormulaAdvanced
                //
                pnlFormulaAdvanced.BorderStyle = Windows.Forms.BorderStyle.None;
                pnlFormulaAdvanced.Controls.Add(  lblFormulaAdvanced );
                pnlFormulaAdvanced.Controls.Add(  cmbFormulaAdvanced );
                pnlFormulaAdvanced.Controls.Add(  lblMethodAdvanced );
                pnlFormulaAdvanced.Controls.Add(  cmbMethodAdvanced );
                pnlFormulaAdvanced.Controls.Add(  lblClassesAdvanced );
                pnlFormulaAdvanced.Controls.Add(  cmbClassesAdvanced );
                pnlFormulaAdvanced.Controls.Add(  lblIntervalAdvanced );
                pnlFormulaAdvanced.Controls.Add(  cmbIntervalAdvanced );
                pnlFormulaAdvanced.Location   = new Drawing.Point( ppiFix( 8 ), ppiFix( 8 ) );
                pnlFormulaAdvanced.Size       = new Drawing.Size( ppiFix( 353 ), ppiFix( 176 ) );
                pnlFormulaAdvanced.Name       = "pnlFormulaAdvanced";
                pnlFormulaAdvanced.TabIndex   = 1;
                //
                // lblFormulaAdvanced
                //
                top = ppiFix( 16 );
                lblFormulaAdvanced.Location   = new System.Drawing.Point( lblFormulaAdvanced.Location.X , top);
                lblFormulaAdvanced.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_FIELDFACTOR_FIELD );
                lblFormulaAdvanced.Size       = lblFormulaAdvanced.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, lblFormulaAdvanced, ppiFix(8), -1);

                top = top + lblFormulaAdvanced.Size.Height + ppiFix(2);
                cmbFormulaAdvanced.Location   = new Drawing.Point( cmbFormulaAdvanced.Location.X, top);
                cmbFormulaAdvanced.TabIndex   = 0;
                cmbFormulaAdvanced.DropDownHeight = 8* cmbFormulaAdvanced.ItemHeight ;
                // DropDownList prevents typing, so the advanced field must be one of the items
                // Execute adds from its numeric list. The selected text is later denormalized and
                // given to the classifier.
                cmbFormulaAdvanced.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDownList ;
                __Global.PlaceControl(RightToLeft,null, cmbFormulaAdvanced, ppiFix(8), -1);
                // Changing the field re-runs actListUpdate, which enables Next only when both a
                // field and a method are selected.
                cmbFormulaAdvanced.SelectedIndexChanged += new EventHandler(actListUpdate);


                // The method, classes and interval combos share a second row at 62 units, each
                // with its label above it, at offsets 8, 182 and 270.
                top = ppiFix(62);
                lblMethodAdvanced.Location   = new System.Drawing.Point( lblMethodAdvanced.Location.X , top);
                lblMethodAdvanced.Size       = lblMethodAdvanced.PreferredSize;
                lblMethodAdvanced.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_METHOD );
                __Global.PlaceControl(RightToLeft,null, lblMethodAdvanced, ppiFix(8), ppiFix(75));
                lblMethodAdvanced.AutoSize = true ;

                cmbMethodAdvanced.Location   = new System.Drawing.Point( cmbMethodAdvanced.Location.X, top + lblMethodAdvanced.Size.Height + ppiFix(2));
                cmbMethodAdvanced.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDownList ;
                __Global.PlaceControl(RightToLeft,null, cmbMethodAdvanced, ppiFix(8), ppiFix(160));
                cmbMethodAdvanced.TabIndex   = 0;
                // The item order matters: actListUpdate, actNextPageExecute and
                // calculateParamsAdvanced compare the selected text against the method resource
                // names to decide the enabled controls, the ramp schema and the classification
                // method.
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_EI )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_GI )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_NB )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_KM )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QN )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD )) ;
                cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC )) ;
                // Index 3 selects the GIS_RS_CLASSIFY_METHOD_NB item, which
                // calculateParamsAdvanced maps to NaturalBreaks.
                cmbMethodAdvanced.SelectedIndex = 3;
                cmbMethodAdvanced.SelectedIndexChanged += new EventHandler(actListUpdate);

                //
                // lblClassesAdvanced
                //
                lblClassesAdvanced.Location   = new System.Drawing.Point( lblClassesAdvanced.Location.X , top);
                lblClassesAdvanced.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_CLASSES );
                __Global.PlaceControl(RightToLeft,null, lblClassesAdvanced,  ppiFix(182), ppiFix(75));
                lblClassesAdvanced.AutoSize = true ;

                cmbClassesAdvanced.Location   = new System.Drawing.Point( cmbClassesAdvanced.Location.X, top + lblClassesAdvanced.Size.Height + ppiFix(2));
                cmbClassesAdvanced.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDownList ;
                __Global.PlaceControl(RightToLeft,null, cmbClassesAdvanced,  ppiFix(182), ppiFix(75));
                cmbClassesAdvanced.TabIndex   = 1;
                // Items are the strings "1" to "9", so index i means i+1 classes. The default
                // index 4 shows "5", and calculateParamsAdvanced sets NumClasses to SelectedIndex
                // + 1 = 5.
                for (int i = 1; i <= 9; i++)
                {
                    cmbClassesAdvanced.Items.Add(LorlaRel.RTL.__Global.IntToStr(i));
                }
                cmbClassesAdvanced.SelectedIndex = 4;
                cmbClassesAdvanced.SelectedIndexChanged += new EventHandler(actListUpdate);

                //
                // lblIntervalAdvanced
                //
                lblIntervalAdvanced.Location   = new System.Drawing.Point( lblIntervalAdvanced.Location.X , top);
                lblIntervalAdvanced.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_INTERVAL );
                __Global.PlaceControl(RightToLeft,null, lblIntervalAdvanced,  ppiFix(270), ppiFix(75));
                lblIntervalAdvanced.AutoSize = true ;

                cmbIntervalAdvanced.Location   = new System.Drawing.Point( cmbIntervalAdvanced.Location.X, top + lblIntervalAdvanced.Size.Height + ppiFix(2));
                __Global.PlaceControl(RightToLeft,null, cmbIntervalAdvanced,  ppiFix(270), ppiFix(75));
                cmbIntervalAdvanced.TabIndex   = 2;
                // "100" is the initial interval. When a standard-deviation method is chosen,
                // actListUpdate saves this text in Tag and replaces the items with STDEV
                // fractions, then restores the text from Tag on the way back.
                cmbIntervalAdvanced.Text       = "100";
                // DropDown keeps the combo editable so a numeric interval can be typed for the
                // defined-interval method. actListUpdate switches it to DropDownList for the STDEV
                // choices.
                cmbIntervalAdvanced.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDown ;

                //
                // pnlStyleParams
                //
                pnlStyleParams.BorderStyle       = Windows.Forms.BorderStyle.None;
                // pnlStyleParams is the last page in both modes. Its three radios, size at 30,
                // color range at 76 and ramp at 119, share the panel and so form one radio group.
                pnlStyleParams.Controls.Add(rdbStyleSize);
                pnlStyleParams.Controls.Add(lblStyleSizeStart);
                pnlStyleParams.Controls.Add(cmbStyleSizeStart);
                pnlStyleParams.Controls.Add(lblStyleSizeEnd);
                pnlStyleParams.Controls.Add(cmbStyleSizeEnd);
                pnlStyleParams.Controls.Add(rdbStyleColorRange);
                pnlStyleParams.Controls.Add(lblStyleColorStart);
                pnlStyleParams.Controls.Add(cmbStyleColorStart);
                pnlStyleParams.Controls.Add(lblStyleColorEnd);
                pnlStyleParams.Controls.Add(cmbStyleColorEnd);
                pnlStyleParams.Controls.Add(rdbStyleColorRamp);
                pnlStyleParams.Controls.Add(cmbStyleRampList);
                pnlStyleParams.Controls.Add(chkReverseRamp);
                pnlStyleParams.Controls.Add(chkStyleDiscrete);
                pnlStyleParams.Controls.Add(chkShowAllRamps);
                pnlStyleParams.Location   = new Drawing.Point( ppiFix( 8 ), ppiFix( 8 ) );
                pnlStyleParams.Size       = new Drawing.Size( ppiFix( 353 ), ppiFix( 176 ) );
                pnlStyleParams.Name       = "pnlStyleParams";
                pnlStyleParams.TabIndex   = 1;

                //
                // rdbStyleSize
                //
                top = ppiFix(16);
                // top = 16 is used by the size labels below, while the size radio itself is placed
                // at 30, between the label row and the combo row.
                rdbStyleSize.Location   = new System.Drawing.Point( rdbStyleSize.Location.X, ppiFix( 30 ) );
                rdbStyleSize.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE );
                rdbStyleSize.Size       = rdbStyleSize.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbStyleSize,  ppiFix(8), ppiFix(90));
                rdbStyleSize.TabIndex   = 1;
                rdbStyleSize.Checked    = true ;

                //
                // lblStyleSizeStart
                //
                lblStyleSizeStart.Location   = new System.Drawing.Point( lblStyleSizeStart.Location.X, top );
                lblStyleSizeStart.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTSIZE );
                lblStyleSizeStart.Size       = lblStyleSizeStart.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, lblStyleSizeStart,  ppiFix(100), ppiFix(120));

                cmbStyleSizeStart.Location   = new System.Drawing.Point( cmbStyleSizeStart.Location.X, top + lblStyleSizeStart.Size.Height + ppiFix(2) );
                __Global.PlaceControl(RightToLeft, null, cmbStyleSizeStart,  ppiFix(100), ppiFix(100));
                cmbStyleSizeStart.Fill(true,false,true,true);
                // CustomEvent routes the combo's special entries to actSizeRead, which handles the
                // "FIELD" and "CUSTOM" values by opening a dialog and returning a parameter
                // string.
                cmbStyleSizeStart.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(actSizeRead);

                //
                // lblStyleSizeEnd
                //
                lblStyleSizeEnd.Location     = new System.Drawing.Point( lblStyleSizeEnd.Location.X, top );
                lblStyleSizeEnd.Text         = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDSIZE );
                lblStyleSizeEnd.Size         = lblStyleSizeEnd.PreferredSize;
                __Global.PlaceControl(RightToLeft, null, lblStyleSizeEnd, ppiFix(230), ppiFix(120));

                cmbStyleSizeEnd.Location     = new System.Drawing.Point( cmbStyleSizeEnd.Location.X, top + lblStyleSizeEnd.Size.Height + ppiFix(2) );
                __Global.PlaceControl(RightToLeft, null, cmbStyleSizeEnd, ppiFix(230), ppiFix(100));
                cmbStyleSizeEnd.Fill(true,false,true,true);
                cmbStyleSizeEnd.CustomEvent  += new DRAROVEL_ComboBoxHelperCustomEvent(actSizeRead);

                //
                // rdbStyleColorRange
                //
                rdbStyleColorRange.Location = new System.Drawing.Point( rdbStyleColorRange.Location.X, ppiFix( 76 ) );
                rdbStyleColorRange.Text     = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
                rdbStyleColorRange.Size     = rdbStyleColorRange.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbStyleColorRange,  ppiFix(8), ppiFix(90));
                rdbStyleColorRange.TabIndex = 1;
                rdbStyleColorRange.Click += new EventHandler(actListUpdate);

                //
                // lblStyleColorStart
                //
                top = ppiFix(60);
                lblStyleColorStart.Location   = new System.Drawing.Point( lblStyleColorStart.Location.X, top );
                lblStyleColorStart.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTCOLOR );
                lblStyleColorStart.Size       = lblStyleColorStart.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, lblStyleColorStart,  ppiFix(100), ppiFix(121));

                cmbStyleColorStart.Location   = new System.Drawing.Point( cmbStyleColorStart.Location.X, top + lblStyleColorStart.Size.Height + ppiFix(2) );
                __Global.PlaceControl(RightToLeft,null, cmbStyleColorStart,  ppiFix(100), ppiFix(100));
                cmbStyleColorStart.Fill(true,true);
                // The color combos route their special entries to actColorRead, which returns a
                // FIELD reference or an ARGB value as parameter text.
                cmbStyleColorStart.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(actColorRead);

                //
                // lblStyleColorEnd
                //
                lblStyleColorEnd.Location     = new System.Drawing.Point( lblStyleColorEnd.Location.X, top );
                lblStyleColorEnd.Text         = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDCOLOR );
                lblStyleColorEnd.Size         = lblStyleColorEnd.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, lblStyleColorEnd,  ppiFix(230), ppiFix(121));

                cmbStyleColorEnd.Location     = new System.Drawing.Point( cmbStyleColorEnd.Location.X, top + lblStyleColorEnd.Size.Height + ppiFix(2) );
                __Global.PlaceControl(RightToLeft,null, cmbStyleColorEnd,  ppiFix(230), ppiFix(100));
                cmbStyleColorEnd.Fill(true,true);
                cmbStyleColorEnd.CustomEvent  += new DRAROVEL_ComboBoxHelperCustomEvent(actColorRead);

                //
                // rdbStyleColorRamp
                //
                rdbStyleColorRamp.Location = new System.Drawing.Point( rdbStyleColorRamp.Location.X, ppiFix( 119 ) );
                rdbStyleColorRamp.Text     = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMPS );
                rdbStyleColorRamp.Size     = rdbStyleColorRamp.PreferredSize;
                __Global.PlaceControl(RightToLeft,null, rdbStyleColorRamp,  ppiFix(8), ppiFix(90));
                rdbStyleColorRamp.TabIndex = 1;
                rdbStyleColorRamp.Click += new EventHandler(actListUpdate);

                // The ramp radio starts unchecked. setRenderParams decides between range and ramp
                // each time the style page is entered.
                rdbStyleColorRamp.Checked = false;

                //
                // cmbStyleRampList
                //
                cmbStyleRampList.Location     = new System.Drawing.Point( cmbStyleRampList.Location.X, ppiFix(119) );
                __Global.PlaceControl(RightToLeft,null, cmbStyleRampList,  ppiFix(100), ppiFix(230)) ;
                cmbStyleRampList.TabIndex     = 5;

                // The reverse, discrete and show-all boxes share row 145 at offsets 100, 191 and
                // 282. AutoEllipsis lets localized captions that do not fit end in an ellipsis.
                chkReverseRamp.Location = new System.Drawing.Point(chkReverseRamp.Location.X, ppiFix(145));
                __Global.PlaceControl(RightToLeft, null, chkReverseRamp, ppiFix(100), ppiFix(90));
                chkReverseRamp.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_REVERSE);
                chkReverseRamp.Checked = false;
                chkReverseRamp.AutoEllipsis = true;
                // Reverse, discrete and show-all each have their own handler, which rebuilds the
                // ramp list and then restores or resets its selection.
                chkReverseRamp.Click += new EventHandler(actReverseClick);


                chkStyleDiscrete.Location     = new System.Drawing.Point( chkStyleDiscrete.Location.X, ppiFix(145) );
                __Global.PlaceControl(RightToLeft,null, chkStyleDiscrete,  ppiFix(191), ppiFix(90));
                chkStyleDiscrete.Text         = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_DISCRETE );
                chkStyleDiscrete.AutoEllipsis = true;
                chkStyleDiscrete.Click += new EventHandler(actDiscreteClick);


                chkShowAllRamps.Location = new System.Drawing.Point(chkShowAllRamps.Location.X, ppiFix(145));
                __Global.PlaceControl(RightToLeft, null, chkShowAllRamps, ppiFix(282), ppiFix(90));
                chkShowAllRamps.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_SHOWALL);
                chkShowAllRamps.Click += new EventHandler(actShowAllClick);
                chkShowAllRamps.AutoEllipsis = true;

                // The render groups' bottom is the last candidate for cleft, so cleft ends up as
                // the deepest content bottom over the field, analyze and render pages.
                top = grpRenderFeature.Location.Y + grpRenderFeature.Height;
                if(top > cleft) cleft = top ;
                // Example: if cleft ends at 190 and the panels are 176 high, all six panels become
                // 190 high. Execute sizes the form from pnlFormula's height, so equal panel
                // heights keep every page inside the form.
                if(cleft>pnlRender.Size.Height)
                {
                    pnlRender. Size       = new Drawing.Size( pnlRender.Size .Width , cleft );
                    pnlAnalyze. Size       = new Drawing.Size( pnlAnalyze.Size .Width , cleft );
                    pnlFormula. Size       = new Drawing.Size( pnlFormula.Size .Width , cleft );
                    pnlChoose. Size       = new Drawing.Size( pnlChoose.Size .Width , cleft );
                    pnlFormulaAdvanced. Size       = new Drawing.Size( pnlFormulaAdvanced.Size .Width , cleft );
                    pnlStyleParams. Size       = new Drawing.Size( pnlStyleParams.Size .Width , cleft );
                }
            }
            btnHelp.TabIndex   = 4;
            btnCancel.TabIndex = 0;
            // In right-to-left layouts the Next button anchors bottom-left, otherwise
            // bottom-right, so it keeps its distance from the corner where btnCancel sits when the
            // form resizes.
            if( RightToLeft == System.Windows.Forms.RightToLeft.Yes )
                    btnNextPage.Anchor = Windows.Forms.AnchorStyles.Bottom | Windows.Forms.AnchorStyles.Left;
                else
                    btnNextPage.Anchor = Windows.Forms.AnchorStyles.Bottom | Windows.Forms.AnchorStyles.Right;
            // Next takes Cancel's height and sits 8 units above the client area's bottom, matching
            // the dialog button row.
            btnNextPage.Size     = new Drawing.Size( btnNextPage.Width, btnCancel.Height );
            btnNextPage.Location = new Drawing.Point(
                btnNextPage.Location.X ,
                ClientRectangle.Height - btnNextPage.Height - ppiFix(8 )
            ) ;

            // Next is placed relative to btnCancel with an 8-unit gap and Cancel's width. Previous
            // is then placed the same way relative to Next, giving a row of Previous, Next,
            // Cancel.
            __Global.PlaceControl(RightToLeft, btnCancel, btnNextPage, -ppiFix(8), btnCancel.Width);
            btnNextPage.Name = "btnNextPage";
            btnNextPage.TabIndex = 6;
            btnNextPage.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_BTN_NEXT);
            btnNextPage.Click += new EventHandler(btnNextPageClick);

            if (RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                    btnPreviousPage.Anchor = Windows.Forms.AnchorStyles.Bottom | Windows.Forms.AnchorStyles.Left;
                else
                    btnPreviousPage.Anchor = Windows.Forms.AnchorStyles.Bottom | Windows.Forms.AnchorStyles.Right;
            btnPreviousPage.Size     = new Drawing.Size( btnPreviousPage.Width, btnCancel.Height );
            btnPreviousPage.Location = new Drawing.Point(
                btnPreviousPage.Location.X ,
                ClientRectangle.Height - btnPreviousPage.Height - ppiFix(8)
            ) ;

            __Global.PlaceControl(RightToLeft, btnNextPage, btnPreviousPage, -ppiFix(8), btnCancel.Width);
            btnPreviousPage.Name = "btnPreviousPage";
            btnPreviousPage.TabIndex = 5;
            btnPreviousPage.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_BTN_PREVIOUS);
            btnPreviousPage.Click += new EventHandler(btnPreviousPageClick);

            //
            // btnOK
            //
            btnOK.Location = new Drawing.Point( btnNextPage.Left, btnNextPage.Location.Y - btnOK.Height ) ;
            btnOK.TabIndex = 7 ;

            grpRenderValue.ResumeLayout(false);
            grpRenderFeature.ResumeLayout(false);
            pnlRender.ResumeLayout(false);
            pnlAnalyze.ResumeLayout(false);
            pnlFormula.ResumeLayout(false);
            pnlChoose.ResumeLayout(false);
            pnlFormulaAdvanced.ResumeLayout(false);
            pnlStyleParams.ResumeLayout(false);

            // State defaults are set after the controls exist: an empty v_list, the 256 value cap,
            // the 16384 record budget, page -1 so the first Next runs the choice step, and simple
            // mode.
            v_list        = new DRAROVEL_VariantList() ;
            m_uniqueLimit = 256 ;
            m_uniquesearchLimit = 16384 ;
            m_page        = -1;
            v_renderIdx   = 0;
            v_isdate      = false ;
            v_isstring    = false ;
        }

        /// <inheritdoc/>
        protected override void Dispose( bool _disposing )
        {
            // uponDestroy makes the cleanup run once even if Dispose is entered repeatedly. v_list
            // is passed to FreeObject by reference through an object local and then cast back.
            if ( !uponDestroy )
            {
                uponDestroy = true ;
                object obj = v_list ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                v_list = ( DRAROVEL_VariantList )obj ;
            }

            base.Dispose( _disposing ) ;
        }

        /// <summary>
        ///  Updates the state of controls on the current page.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void actListUpdate(
            Object   _sender ,
            EventArgs _e
        )
        {
            // Re-evaluates the enabled and visible state for the current page. Every navigation
            // click calls it right after the page changes, and control events call it while the
            // user edits.
            switch (m_page)
            {
                case 0:
                    if (v_renderIdx == 0)
                    {
                        // Simple field page: Next needs a non-blank formula, since limitedScan
                        // prepares a query from this text.
                        btnNextPage.Enabled = !LorlaRel.RTL.__Global.IsStringEmpty(LorlaRel.RTL.__Global.Trim(cmbFormula.Text));
                    }
                    else
                    {

                        // Advanced field page: Next needs both a field and a method selection.
                        // SelectedItem is read below without a check, so a method must stay
                        // selected.
                        btnNextPage.Enabled = cmbFormulaAdvanced.SelectedIndex >= 0 && cmbMethodAdvanced.SelectedIndex >= 0;

                        // Leaving a standard-deviation method: the combo becomes editable again.
                        // If its text still shows a STDEV choice, the STDEV items are cleared and
                        // the numeric text saved in Tag is put back.
                        if (cmbMethodAdvanced.SelectedItem.ToString() != LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD &&
                            cmbMethodAdvanced.SelectedItem.ToString() != LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                        {
                            cmbIntervalAdvanced.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDown;
                            if (LorlaRel.RTL.__Global.Pos("STDEV", cmbIntervalAdvanced.Text) > 0)
                            {
                                cmbIntervalAdvanced.Items.Clear();
                                cmbIntervalAdvanced.Text = cmbIntervalAdvanced.Tag.ToString();
                            }
                        }



                        // DI takes a typed interval and no class count. QR uses neither, and
                        // SD/SDC use an STDEV fraction. The remaining methods, reached by the
                        // final else, use the class count.
                        if (cmbMethodAdvanced.SelectedItem.ToString() == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI)
                        {
                            cmbIntervalAdvanced.Enabled = true;
                            cmbClassesAdvanced.Enabled = false;
                        }
                        else if (cmbMethodAdvanced.SelectedItem.ToString() == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR)
                        {
                            cmbIntervalAdvanced.Enabled = false;
                            cmbClassesAdvanced.Enabled = false;
                        }
                        else if (cmbMethodAdvanced.SelectedItem.ToString() == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD || cmbMethodAdvanced.SelectedItem.ToString() == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                        {
                            // Before switching to the STDEV list, the current interval text is
                            // kept in Tag if DotStrToFloat accepts it. Otherwise Tag gets "100",
                            // so the restore branch above always has a number to put back.
                            try
                            {
                                double tag = LorlaRel.RTL.__Global.DotStrToFloat(cmbIntervalAdvanced.Text);
                                cmbIntervalAdvanced.Tag = cmbIntervalAdvanced.Text;
                            }
                            catch (Exception)
                            {
                                cmbIntervalAdvanced.Tag = "100";
                            }
                            cmbIntervalAdvanced.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDownList;
                            // The four STDEV choices are added only when the list is empty, so
                            // repeated refreshes do not duplicate them. Their indices 0 to 3 are
                            // mapped to 1, 1/2, 1/3 and 1/4 in calculateParamsAdvanced.
                            if (cmbIntervalAdvanced.Items.Count == 0)
                            {
                                cmbIntervalAdvanced.Items.Add("1 STDEV");
                                cmbIntervalAdvanced.Items.Add("1/2 STDEV");
                                cmbIntervalAdvanced.Items.Add("1/3 STDEV");
                                cmbIntervalAdvanced.Items.Add("1/4 STDEV");

                                cmbIntervalAdvanced.SelectedIndex = 0;
                            }

                            cmbIntervalAdvanced.Enabled = true;
                            cmbClassesAdvanced.Enabled = false;

                        }
                        else
                        {
                            cmbIntervalAdvanced.Enabled = false;
                            cmbClassesAdvanced.Enabled = true;
                        }
                    }
                    break;

                // Page 1 is the analyze page in simple mode and the render page in advanced mode.
                case 1:
                    if (v_renderIdx == 0)
                    {
                        // Visibility follows each radio's Enabled state, and the enabled state
                        // follows its Checked state. For string fields limitedScan disables the
                        // continuous radio, which hides the min, max, average and log controls.
                        bool b = rdbAnalyzeUnique.Enabled;
                        lblAnalyzeUnique.Visible = b;
                        memAnalyzeUnique.Visible = b;
                        b = rdbAnalyzeUnique.Checked;
                        lblAnalyzeUnique.Enabled = b;
                        memAnalyzeUnique.Enabled = b;
                        b = rdbAnalyzeContinous.Enabled;
                        lblAnalyzeMin.Visible = b;
                        edtAnalyzeMin.Visible = b;
                        lblAnalyzeMax.Visible = b;
                        edtAnalyzeMax.Visible = b;
                        chkAnalyzeAvg.Visible = b;
                        edtAnalyzeAvg.Visible = b;
                        chkAnalyzeLog.Visible = b;
                        b = rdbAnalyzeContinous.Checked;
                        lblAnalyzeMin.Enabled = b;
                        edtAnalyzeMin.Enabled = b;
                        lblAnalyzeMax.Enabled = b;
                        edtAnalyzeMax.Enabled = b;
                        chkAnalyzeAvg.Enabled = b;
                        // The average box is editable only when the continuous mode is active and
                        // the average split is requested. calculateParamsSimple reads it only in
                        // that case.
                        edtAnalyzeAvg.Enabled = b && chkAnalyzeAvg.Checked;
                        chkAnalyzeLog.Enabled = b;
                    }
                    else
                    {
                        // Advanced page 1 shows the render panel, which gets the same shape and
                        // value enabling as simple page 2.
                        setRenderOptions();
                    }
                    break;

                case 2:
                    if (v_renderIdx == 0)
                    {
                        setRenderOptions();
                    }
                    else
                    {
                        // Advanced page 2 is the style page. Exactly one of the size, color range
                        // and ramp sections is enabled, following the checked style radio.
                        if (rdbStyleColorRange.Checked)
                        {
                            lblStyleSizeStart.Enabled = false;
                            lblStyleSizeEnd.Enabled = false;
                            cmbStyleSizeStart.Enabled = false;
                            cmbStyleSizeEnd.Enabled = false;
                            lblStyleColorStart.Enabled = true;
                            lblStyleColorEnd.Enabled = true;
                            cmbStyleColorStart.Enabled = true;
                            cmbStyleColorEnd.Enabled = true;
                            cmbStyleRampList.Enabled = false; 
                            chkReverseRamp.Enabled = false; 
                            chkStyleDiscrete.Enabled = false;
                            chkShowAllRamps.Enabled = false;
                        }
                        else if (rdbStyleColorRamp.Checked)
                        {
                            lblStyleSizeStart.Enabled = false;
                            lblStyleSizeEnd.Enabled = false;
                            cmbStyleSizeStart.Enabled = false;
                            cmbStyleSizeEnd.Enabled = false;
                            lblStyleColorStart.Enabled = false;
                            lblStyleColorEnd.Enabled = false;
                            cmbStyleColorStart.Enabled = false;
                            cmbStyleColorEnd.Enabled = false;
                            cmbStyleRampList.Enabled = true;
                            chkReverseRamp.Enabled = true;
                            chkStyleDiscrete.Enabled = true;
                            chkShowAllRamps.Enabled = true;
                        }
                        else if (rdbStyleSize.Checked)
                        {
                            lblStyleSizeStart.Enabled = true;
                            lblStyleSizeEnd.Enabled = true;
                            cmbStyleSizeStart.Enabled = true;
                            cmbStyleSizeEnd.Enabled = true;
                            lblStyleColorStart.Enabled = false;
                            lblStyleColorEnd.Enabled = false;
                            cmbStyleColorStart.Enabled = false;
                            cmbStyleColorEnd.Enabled = false;
                            cmbStyleRampList.Enabled = false;
                            chkReverseRamp.Enabled = false;
                            chkStyleDiscrete.Enabled = false;
                            chkShowAllRamps.Enabled = false;
                        }
                    }
                    break;
            }
            // Previous is disabled only on the choice page (-1). Every later page can go back.
            btnPreviousPage.Enabled = m_page >= 0;
        }

        /// <summary>
        ///  Execute code when previous button clicked.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void actPreviousPageExecute(
            Object   _sender ,
            EventArgs _e
        )
        {
            // Each case decrements m_page and swaps panel visibility so that the panel of the new
            // page shows. Page -1 has nowhere to go back to.
            switch( m_page )
            {
                case -1  : ;
                    break ;
                // Back from the field page to the choice page: both field panels are hidden, so
                // choosing the other mode and pressing Next again shows the matching one.
                case  0  :
                    m_page-- ;
                    pnlChoose.Visible   = true ;
                    pnlAnalyze.Visible    = false ;
                    pnlFormula.Visible    = false ;
                    pnlFormulaAdvanced.Visible = false;
                    break ;
                case  1  :
                    m_page-- ;
                    if (v_renderIdx == 0)
                    {
                        pnlAnalyze.Visible = false;
                        pnlFormula.Visible = true;
                    }
                    else
                    {
                        pnlRender.Visible = false;
                        pnlFormulaAdvanced.Visible = true;
                    }
                    break ;
                // Going back from the last advanced page, or from simple page 2, shows the Next
                // button again and hides OK, since neither page 1 ends the wizard.
                case  2  :
                    m_page-- ;
                    if (v_renderIdx == 0)
                    {
                        pnlRender.Visible   = false ;
                        pnlAnalyze.Visible    = true ;
                        btnOK.Visible       = false ;
                        btnNextPage.Visible = true ;
                    }
                    else
                    {
                        pnlRender.Visible = true;
                        pnlStyleParams.Visible = false;
                        btnOK.Visible = false;
                        btnNextPage.Visible = true;
                    }
                    break ;
                // Page 3 exists only in simple mode, where the style panel follows the render
                // panel.
                case  3  :
                    m_page-- ;
                    if (v_renderIdx == 0)
                    {
                        pnlRender.Visible    = true;
                        pnlStyleParams.Visible = false;
                        btnOK.Visible        = false ;
                        btnNextPage.Visible  = true ;
                    }
                    break ;
            }
        }

        /// <summary>
        ///  Event fires when Previous button is clicked.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void btnPreviousPageClick(
            Object   _sender ,
            EventArgs _e
        )
        {
            // The page is changed first so that actListUpdate evaluates the controls of the page
            // just shown.
            actPreviousPageExecute(_sender, _e ) ;
            actListUpdate(_sender, _e ) ;
        }

        /// <summary>
        ///  Execute code when Next button clicked.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void actNextPageExecute(
            Object   _sender ,
            EventArgs _e
        )
        {
            // Advances the wizard. A case can return early without changing m_page, for example
            // when a scan is cancelled or required text is missing, and btnNextPageClick still
            // refreshes the current page.
            switch( m_page )
            {
                case -1:
                    // The choice page fixes v_renderIdx, which decides the panel set of every
                    // later page until the user comes back here.
                    if (rdbChooseSimple.Checked == true)
                    {
                        v_renderIdx = 0;
                        pnlFormulaAdvanced.Visible = false;
                        pnlFormula.Visible = true;
                        pnlAnalyze.Visible = false;
                        
                    }
                    else
                    {
                        v_renderIdx = 1;
                        pnlFormulaAdvanced.Visible = true;
                        pnlFormula.Visible = false;
                        pnlAnalyze.Visible = false;
                    }
                    pnlChoose.Visible = false;
                    ++m_page ;
                    break ;
                case  0  :
                    if (v_renderIdx == 0)
                    {
                        // limitedScan returns false only when the statistics dialog was cancelled.
                        // The wizard then stays on the field page, keeping any previous scan state
                        // reset by that call.
                        if (!limitedScan()) return ;
                        pnlFormula.Visible = false;
                        pnlAnalyze.Visible = true;
                    }
                    else
                    {
                        pnlFormulaAdvanced.Visible = false;
                        pnlRender.Visible = true;
                        // The render radios are reset to the default for the shape type each time
                        // this page is entered, and the ramp options are cleared.
                        setDefaultRenderSelection();
                        chkReverseRamp.Checked = false;
                        chkStyleDiscrete.Checked = false;
                        chkShowAllRamps.Checked = false;
                        // QR, SD and SDC methods get diverging ramps and the others sequential
                        // ones. The first ramp is then selected, as the list has just been rebuilt
                        // for the new schema.
                        String method = cmbMethodAdvanced.SelectedItem.ToString();
                        if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR || 
                            method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD ||
                            method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Diverging;
                        else
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Sequential;
                        cmbStyleRampList.SelectedIndex = 0;
                    }
                    ++m_page ;
                    break ;
                case  1  :
                    if (v_renderIdx == 0)
                    {
                        // Unique rendering after the value cap was hit asks for confirmation with
                        // the cap in the text. Answering No keeps the user on the analyze page.
                        if (rdbAnalyzeUnique.Checked && v_maxval)
                        {
                            if (Windows.Forms.MessageBox.Show(
                                LorlaRel.RTL.__Global.Format(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_TOO_MANY_UNIQUE), new object[]{ m_uniqueLimit }),
                                LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_DLG_QUESTION_CAPTION),
                                Windows.Forms.MessageBoxButtons.YesNo,
                                Windows.Forms.MessageBoxIcon.Question) == Windows.Forms.DialogResult.No) return;
                        }

                        // Empty min or max, or an empty average while the average split is on,
                        // keeps the page without a message. calculateParamsSimple later parses
                        // these boxes.
                        if (LorlaRel.RTL.__Global.IsStringEmpty(edtAnalyzeMin.Text)) return;
                        if (LorlaRel.RTL.__Global.IsStringEmpty(edtAnalyzeMax.Text)) return;
                        if (chkAnalyzeAvg.Checked && LorlaRel.RTL.__Global.IsStringEmpty(edtAnalyzeAvg.Text)) return;

                        chkReverseRamp.Checked = false;
                        chkShowAllRamps.Checked = false;

                        if (rdbAnalyzeUnique.Checked)
                        {
                            // Unique values get a discrete qualitative ramp. The selection is set
                            // after Mode and ColorSchemas so that Items.Count reflects the list
                            // under those settings: with 12 items, index 8 is chosen.
                            chkStyleDiscrete.Checked = true;
                            cmbStyleRampList.Mode = DRAROVEL_ColorMapMode.Discrete;
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Qualitative;
                            cmbStyleRampList.SelectedIndex = cmbStyleRampList.Items.Count - 4;
                        }
                        else
                        {
                            chkStyleDiscrete.Checked = false;
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Sequential;
                        }
                        ++m_page;
                        pnlAnalyze.Visible = false;
                        pnlRender.Visible = true;
                        btnNextPage.Visible = true;
                        btnOK.Visible = false;
                        // The default render radio is set after the render panel is shown,
                        // replacing the user's earlier choice each time this page is entered.
                        setDefaultRenderSelection();
                    }
                    else
                    {
                        // Advanced page 1 leads to the final style page: Next is hidden, OK is
                        // shown, and setRenderParams picks style defaults from the chosen render
                        // value.
                        ++m_page;
                        pnlRender.Visible = false;
                        pnlStyleParams.Visible = true;
                        btnNextPage.Visible = false;
                        btnOK.Visible = true;
                        setRenderParams();
                    }

                    break ;
                case  2  :
                    if (v_renderIdx == 0)
                    {
                        // Simple page 2 leads to the final style page with the same button swap
                        // and style defaults.
                        ++m_page ;
                        pnlRender.Visible    = false ;
                        pnlStyleParams.Visible = true ;
                        btnNextPage.Visible  = false ;
                        btnOK.Visible        = true ;
                        setRenderParams() ;
                    }
                    break ;
            }
        }

        /// <summary>
        ///  Event fires when Next button is clicked.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void btnNextPageClick(
            Object   _sender ,
            EventArgs _e
        )
        {
            // Navigation runs before the refresh so that the enabling logic sees the new m_page.
            actNextPageExecute(_sender, _e ) ;
            actListUpdate(_sender, _e ) ;
        }


        /// <summary>
        ///  Event fires when Reverse ramp button is clicked.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void actReverseClick(
            Object _sender,
            EventArgs _e
        )
        {
            // Changing Reverse can rebuild the ramp list, so the selected position is saved and
            // restored to keep the user's ramp choice.
            int index = cmbStyleRampList.SelectedIndex;
            cmbStyleRampList.Reverse = chkReverseRamp.Checked ;
            cmbStyleRampList.SelectedIndex = index;
        }



        /// <summary>
        ///  Event fires when Discrete checkbox is clicked.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void actDiscreteClick(
            Object _sender,
            EventArgs _e
        )
        {
            // Switching between discrete and continuous ramp display keeps the selected position
            // the same way.
            int index = cmbStyleRampList.SelectedIndex;

            if (chkStyleDiscrete.Checked)
                cmbStyleRampList.Mode = DRAROVEL_ColorMapMode.Discrete;
            else
                cmbStyleRampList.Mode = DRAROVEL_ColorMapMode.Continuous;

            cmbStyleRampList.SelectedIndex = index;
        }


        /// <summary>
        ///  Event fires when Show all ramps checkbox is clicked.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        public void actShowAllClick(
            Object _sender,
            EventArgs _e
        )
        {
            // Checking saves the current schema filter in v_schema and shows all four schemas.
            // Unchecking restores the saved filter, or falls back to all four when nothing was
            // saved (v_schema 0). Either way the first ramp is selected.
            if (chkShowAllRamps.Checked)
            {
                v_schema = cmbStyleRampList.ColorSchemas;
                cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Diverging | DRAROVEL_ColorSchema.Miscellaneous |
                                                DRAROVEL_ColorSchema.Qualitative | DRAROVEL_ColorSchema.Sequential;
            }
            else
            {
                if (v_schema == 0) cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Diverging | DRAROVEL_ColorSchema.Miscellaneous |
                                                    DRAROVEL_ColorSchema.Qualitative | DRAROVEL_ColorSchema.Sequential;
                else
                    cmbStyleRampList.ColorSchemas = v_schema;
            }
            cmbStyleRampList.SelectedIndex = 0;
        }


        #endregion ControlsQTy

        /// <summary>
        ///  Handles custom entries of the size combo boxes.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        /// <returns>
        ///  size parameter as text
        /// </returns>
        internal string actSizeRead(
            object _sender ,
            DRAROVEL_ComboBoxHelperCustomEventArgs _e
        )
        {
            // Returns the parameter text for a special size-combo entry: an empty string for other
            // values, and the dialog result for "FIELD" or "CUSTOM". val starts null, so a dialog
            // closed without OK leaves null as the result.
            string res = "" ;
            string val = null ;

            if ( _e.Value == "FIELD" )
            {
                var frm = new LorlaRel.NDK.PVL.DRAROVEL_ControlFieldFactor( this ) ;
                var lst = new LorlaRel.RTL.TStringList() ;
                try
                {
                    // Field choices come from the advanced field combo, which Execute fills with
                    // the numeric list, so size can only be driven by a numeric attribute.
                    foreach ( var itm in cmbFormulaAdvanced.Items )
                        lst.Add( itm.ToString() ) ;
                    frm.FillFields( lst ) ;
                }
                finally
                {
                    // The temporary list is released in finally, so it is freed even if FillFields
                    // throws.
                    object obj = lst ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                }
                frm.FillUnits( LorlaRel.NDK.PVL.DRAROVEL_FieldFactorUnitsType.Size ) ;
                // The callback sets val only for an OK result. res takes whatever val holds once
                // Execute returns.
                frm.Execute( pOnHelp, ( _modal_result ) =>
                {
                    if ( _modal_result != LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK )
                        return ;
                    val = LorlaRel.NDK.__Global.ConstructParamAsText( frm.cmbFields.Text, frm.spnFactor.Text, frm.cmbUnits.Text ) ;
                } ) ;
                res = val ;
            }
            else if ( _e.Value == "CUSTOM" )
            {
                var dlg = new LorlaRel.NDK.PVL.DRAROVEL_ControlSizeForm( this ) ;
                dlg.FillUnits( false ) ;
                dlg.Execute( pOnHelp, ( _modal_result ) =>
                {
                    if ( _modal_result != LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK )
                        return ;
                    // The custom size form can produce a rotation or a size, giving text such as
                    // "SIZE:24 pt". setRenderParams uses the same "SIZE:<value> <unit>" form for
                    // its defaults.
                    if ( dlg.isRotation )
                        val = "ANGLE:" + dlg.spnFactor.Text + " " + dlg.cmbUnits.Text ;
                    else
                        val = "SIZE:" + dlg.spnFactor.Text + " " + dlg.cmbUnits.Text ;
                } ) ;
                res = val ;
            }

            return res ;
        }

        /// <summary>
        ///  Handles custom entries of the color combo boxes.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event data
        /// </param>
        /// <returns>
        ///  color parameter as text
        /// </returns>
        internal string actColorRead(
            object _sender ,
            DRAROVEL_ComboBoxHelperCustomEventArgs _e
        )
        {
            string res = "" ;
            string val = null ;

            // Color counterpart of actSizeRead. "FIELD" offers the full attribute list from
            // cmbFormula, not just numeric fields, and "CUSTOM" opens a color dialog.
            if ( _e.Value == "FIELD" )
            {
                var frm = new LorlaRel.NDK.PVL.DRAROVEL_ControlFieldFactor( this ) ;
                var lst = new LorlaRel.RTL.TStringList() ;
                try
                {
                    foreach ( var itm in cmbFormula.Items )
                        lst.Add( itm.ToString() ) ;
                    frm.FillFields( lst ) ;
                }
                finally
                {
                    object obj = lst ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                }
                frm.FillUnits( LorlaRel.NDK.PVL.DRAROVEL_FieldFactorUnitsType.NoScale ) ;
                frm.Execute( pOnHelp, ( _modal_result ) =>
                {
                    if ( _modal_result != LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK )
                        return ;
                    // The chosen field is wrapped as a FIELD parameter with no factor. The factor
                    // and units typed in the form are not part of the result.
                    val = LorlaRel.NDK.__Global.ConstructParamAsText( "FIELD", frm.cmbFields.Text, "" ) ;
                } ) ;
                res = val ;
            }
            else if ( _e.Value == "CUSTOM" )
            {
                var dlg = new DRAROVEL_ColorDialog() ;
                try
                {
                    // The dialog opens on white. On OK the ARGB value is formatted as hex under an
                    // "ARGB" key; setRenderParams' defaults such as "ARGB:FF008000" show that
                    // form.
                    if ( dlg.Execute( DRAROVEL_Color.White, pOnHelp ) == Windows.Forms.DialogResult.OK )
                        res = LorlaRel.NDK.__Global.ConstructParamAsText(
                                "ARGB",
                                LorlaRel.RTL.__Global.IntToHex( ( int )dlg.AlphaColor.ARGB, 2 ),
                                ""
                              ) ;
                }
                finally
                {
                    // The color dialog is freed in finally whether or not it returned OK.
                    object obj = dlg ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                }
            }

            return res ;
        }

        /// <summary>
        ///  Builds render parameters for the simple (unique or continuous) mode.
        /// </summary>
        internal void calculateParamsSimple()
        {
            // Builds the simple-mode sections in a temporary list copied from m_params and assigns
            // them back at the end. An exception skips the Assign, so m_params stays as it was.
            var prms = new DRAROVEL_ParamsList() ;
            try
            {
                prms.Assign( m_params ) ;
                // Sections are deleted from the last down to index 1, so each deletion leaves the
                // remaining indices valid and only section 0 survives. With 4 sections, 3, 2 and 1
                // are removed.
                for ( int i = prms.Count - 1 ; i >= 1 ; i-- )
                {
                    prms.Selected = i ;
                    prms.Delete() ;
                }

                DRAROVEL_ParamsSectionVector sec ;
                int        size ;
                DRAROVEL_Color color ;

                if ( v_renderIdx == 0 )
                {
                    if ( rdbAnalyzeUnique.Checked )
                    {
                        // In unique mode section 0 becomes the catch-all entry. Its expression is
                        // cleared here, and its default style is set after the loop.
                        sec = prms[ 0 ] as DRAROVEL_ParamsSectionVector ;
                        sec.Visible = true ;
                        sec.Render.Expression = "" ;

                        // The ramp is requested with as many entries as there are distinct values.
                        // Its length is used below to cycle colors.
                        DRAROVEL_ColorMap[] ramp = cmbStyleRampList.Value( v_list.Count ) ;
                        int ramp_len = ramp != null ? ramp.Length : 0 ;

                        for ( int i = 0 ; i <= v_list.Count - 1 ; i++ )
                        {
                            string query = "" ;
                            // For string fields the value is single-quoted, giving a query such as
                            // NAME='Park'.
                            if ( v_isstring )
                            {
                                query = LorlaRel.RTL.__Global.Format( "%s=%s", new object[]{
                                          cmbFormula.Text,
                                          LorlaRel.RTL.__Global.QuotedStr( LorlaRel.RTL.__Global.VarToString( v_list[ i ] ), '\'' )
                                        } ) ;
                            }
                            else
                            {
                                try
                                {
                                    // Non-string values are formatted by variant type code: the
                                    // listed codes go through VarToString, code 17 through the
                                    // date-time SQL macro decoder, and others through a
                                    // dot-separated double.
                                    switch ( LorlaRel.RTL.__Global.VarType( v_list[ i ] ) )
                                    {
                                        case 2  :
                                        case 5  :
                                        case 6  :
                                        case 7  :
                                        case 9  :
                                        case 10 :
                                        case 11 :
                                        case 12 :
                                            query = LorlaRel.RTL.__Global.Format( "%s=%s", new object[]{
                                                      cmbFormula.Text,
                                                      LorlaRel.RTL.__Global.VarToString( v_list[ i ] )
                                                    } ) ;
                                            break ;
                                        case 17 :
                                            query = LorlaRel.RTL.__Global.Format( "%s=%s", new object[]{
                                                      cmbFormula.Text,
                                                      LorlaRel.NDK.__Global.DecodeDateTimeToSqlMacro( v_list[ i ] )
                                                    } ) ;
                                            break ;
                                        default :
                                            query = LorlaRel.RTL.__Global.Format( "%s=%s", new object[]{
                                                      cmbFormula.Text,
                                                      LorlaRel.RTL.__Global.DotFloatToStr( LorlaRel.RTL.__Global.VarToDouble( v_list[ i ] ) )
                                                    } ) ;
                                            break ;
                                    }
                                }
                                catch ( Exception )
                                {
                                    // A value that cannot be formatted is skipped entirely: no
                                    // section is added for it, and the next value continues.
                                    continue ;
                                }
                            }

                            // One new section is added per distinct value, appended after the
                            // catch-all section 0.
                            prms.Add() ;
                            sec = prms[ prms.Count - 1 ] as DRAROVEL_ParamsSectionVector ;
                            sec.Visible = true ;
                            sec.Render.Expression = "" ;

                            // The size is spread linearly over the values. With 4 values: i=0
                            // gives max(1, 0)=1, then 62, 125 and 187. Markers add 15, so their
                            // sizes run 16 to 202.
                            size = LorlaRel.RTL.__Global.Max( 1, i * 250 / v_list.Count ) ;
                            int idx ;
                            // In discrete mode only even ramp entries are used. With a 6-entry
                            // ramp, ramp_len/2=3 and i=4 gives 2*(4%3)=2. Continuous mode uses i %
                            // ramp_len, so colors repeat after ramp_len values.
                            if ( cmbStyleRampList.Mode == DRAROVEL_ColorMapMode.Discrete )
                                idx = 2 * ( i % ( ramp_len / 2 ) ) ;
                            else
                                idx = i % ramp_len ;
                            color = ramp[ idx ].RGB ;

                            // Only the property chosen in the value group is written, inside the
                            // block for the chosen feature type. Area has no size branch, matching
                            // setRenderOptions, which enables Size only for marker or line.
                            if ( rdbRenderMarker.Checked )
                            {
                                if ( rdbRenderSize.Checked )
                                    sec.Marker.Size = size + 15 ;
                                else if ( rdbRenderColor.Checked )
                                    sec.Marker.Color = color ;
                                else if ( rdbRenderOutlineWidth.Checked )
                                    sec.Marker.OutlineWidth = size ;
                                else if ( rdbRenderOutlineColor.Checked )
                                    sec.Marker.OutlineColor = color ;
                                sec.Marker.ShowLegend = chkStyleShowLegend.Checked ;
                            }
                            else if ( rdbRenderLine.Checked )
                            {
                                if ( rdbRenderSize.Checked )
                                    sec.Line.Width = size ;
                                else if ( rdbRenderColor.Checked )
                                    sec.Line.Color = color ;
                                else if ( rdbRenderOutlineWidth.Checked )
                                    sec.Line.OutlineWidth = size ;
                                else if ( rdbRenderOutlineColor.Checked )
                                    sec.Line.OutlineColor = color ;
                                sec.Line.ShowLegend = chkStyleShowLegend.Checked ;
                            }
                            else if ( rdbRenderArea.Checked )
                            {
                                if ( rdbRenderColor.Checked )
                                    sec.Area.Color = color ;
                                else if ( rdbRenderOutlineWidth.Checked )
                                    sec.Area.OutlineWidth = size ;
                                else if ( rdbRenderOutlineColor.Checked )
                                    sec.Area.OutlineColor = color ;
                                sec.Area.ShowLegend = chkStyleShowLegend.Checked ;
                            }

                            // The legend shows the value's text. An existing query on the section
                            // is kept and ANDed with the value test, for example "(A>0) AND
                            // (NAME='Park')".
                            sec.Legend = LorlaRel.RTL.__Global.VarToString( v_list[ i ] ) ;
                            if ( !LorlaRel.RTL.__Global.IsStringEmpty( sec.Query ) &&
                                 !LorlaRel.RTL.__Global.IsStringEmpty( query )
                               )
                                sec.Query = LorlaRel.RTL.__Global.Format( "(%s) AND (%s)", new object[]{ sec.Query, query } ) ;
                            else
                                sec.Query = query ;
                        }

                        // The catch-all section 0 gets neutral styling for the chosen property.
                        // Its legend is shown only if the scan was cut short by the value cap or
                        // the record budget, and only if legends are requested.
                        sec = prms[ 0 ] as DRAROVEL_ParamsSectionVector ;
                        if ( rdbRenderMarker.Checked )
                        {
                            if ( rdbRenderSize.Checked )
                                sec.Marker.Size = 150 ;
                            else if ( rdbRenderColor.Checked )
                                sec.Marker.Color = DRAROVEL_Color.Red ;
                            else if ( rdbRenderOutlineWidth.Checked )
                                sec.Marker.OutlineWidth = 0 ;
                            else if ( rdbRenderOutlineColor.Checked )
                                sec.Marker.OutlineColor = DRAROVEL_Color.Black ;
                            sec.Marker.ShowLegend = ( v_maxval || v_maxrec ) && chkStyleShowLegend.Checked ;
                        }
                        else if ( rdbRenderLine.Checked )
                        {
                            if ( rdbRenderSize.Checked )
                                sec.Line.Width = 1 ;
                            else if ( rdbRenderColor.Checked )
                                sec.Line.Color = DRAROVEL_Color.Black ;
                            else if ( rdbRenderOutlineWidth.Checked )
                                sec.Line.OutlineWidth = 0 ;
                            else if ( rdbRenderOutlineColor.Checked )
                                sec.Line.OutlineColor = DRAROVEL_Color.Black ;
                            sec.Line.ShowLegend = ( v_maxval || v_maxrec ) && chkStyleShowLegend.Checked ;
                        }
                        else if ( rdbRenderArea.Checked )
                        {
                            if ( rdbRenderColor.Checked )
                                sec.Area.Color = DRAROVEL_Color.Gray ;
                            else if ( rdbRenderOutlineWidth.Checked )
                                sec.Area.OutlineWidth = 1 ;
                            else if ( rdbRenderOutlineColor.Checked )
                                sec.Area.OutlineColor = DRAROVEL_Color.Black ;
                            sec.Area.ShowLegend = ( v_maxval || v_maxrec ) && chkStyleShowLegend.Checked ;
                        }
                        sec.Legend = LorlaRel.NDK.__Global.GIS_RS_LEGEND_TEXT_OTHER ;
                    }
                    else
                    {
                        // Continuous mode: after trimming, prms.Count - 1 is 0, so the single
                        // remaining section carries the range rendering driven by the formula
                        // expression.
                        sec = prms[ prms.Count - 1 ] as DRAROVEL_ParamsSectionVector ;
                        sec.Visible = true ;
                        sec.Render.Expression = "" ;
                        sec.Render.Expression = cmbFormula.Text ;
                        // The start and end colors and sizes are passed as the text values of the
                        // style combos, which may hold FIELD, ARGB or SIZE parameter strings.
                        sec.Render.StartColorAsText = cmbStyleColorStart.Value ;
                        sec.Render.EndColorAsText   = cmbStyleColorEnd.Value ;
                        sec.Render.StartSizeAsText  = cmbStyleSizeStart.Value ;
                        sec.Render.EndSizeAsText    = cmbStyleSizeEnd.Value ;

                        // With the average split on, the main range is average to max and the Ex
                        // range is min to average. Example: min 0, average 50, max 100 gives
                        // MinVal 50, MaxVal 100, MinValEx 0, MaxValEx 50.
                        if ( chkAnalyzeAvg.Checked )
                        {
                            if ( v_isdate )
                            {
                                // For date fields the boxes hold dates formatted by dateToString.
                                // They are parsed back and stored as OLE Automation day numbers,
                                // matching how limitedScan tracked the range.
                                sec.Render.MinVal = LorlaRel.RTL.__Global.StrToDateTime( edtAnalyzeAvg.Text ).ToOADate() ;
                                sec.Render.MaxVal = LorlaRel.RTL.__Global.StrToDateTime( edtAnalyzeMax.Text ).ToOADate() ;
                            }
                            else
                            {
                                sec.Render.MinVal = LorlaRel.RTL.__Global.DotStrToFloat( edtAnalyzeAvg.Text ) ;
                                sec.Render.MaxVal = LorlaRel.RTL.__Global.DotStrToFloat( edtAnalyzeMax.Text ) ;
                            }
                            // Five zones either way; a negative count is written when the log box
                            // is checked.
                            if ( chkAnalyzeLog.Checked )
                                sec.Render.Zones = -5 ;
                            else
                                sec.Render.Zones = 5 ;

                            if ( v_isdate )
                            {
                                sec.Render.MinValEx = LorlaRel.RTL.__Global.StrToDateTime( edtAnalyzeMin.Text ).ToOADate() ;
                                sec.Render.MaxValEx = LorlaRel.RTL.__Global.StrToDateTime( edtAnalyzeAvg.Text ).ToOADate() ;
                            }
                            else
                            {
                                sec.Render.MinValEx = LorlaRel.RTL.__Global.DotStrToFloat( edtAnalyzeMin.Text ) ;
                                sec.Render.MaxValEx = LorlaRel.RTL.__Global.DotStrToFloat( edtAnalyzeAvg.Text ) ;
                            }
                            if ( chkAnalyzeLog.Checked )
                                sec.Render.ZonesEx = -5 ;
                            else
                                sec.Render.ZonesEx = 5 ;
                        }
                        else
                        {
                            if ( v_isdate )
                            {
                                sec.Render.MinVal = LorlaRel.RTL.__Global.StrToDateTime( edtAnalyzeMin.Text ).ToOADate() ;
                                sec.Render.MaxVal = LorlaRel.RTL.__Global.StrToDateTime( edtAnalyzeMax.Text ).ToOADate() ;
                            }
                            else
                            {
                                sec.Render.MinVal = LorlaRel.RTL.__Global.DotStrToFloat( edtAnalyzeMin.Text ) ;
                                sec.Render.MaxVal = LorlaRel.RTL.__Global.DotStrToFloat( edtAnalyzeMax.Text ) ;
                            }
                            if ( chkAnalyzeLog.Checked )
                                sec.Render.Zones = -5 ;
                            else
                                sec.Render.Zones = 5 ;
                            // Without the average split, the Ex range and its zone count are
                            // cleared to 0.
                            sec.Render.MinValEx = 0 ;
                            sec.Render.MaxValEx = 0 ;
                            sec.Render.ZonesEx  = 0 ;
                        }

                        // The fixed size -268435455 and DRAROVEL_Color.RenderColor are written
                        // into the chosen property, so the value comes from the range settings
                        // above rather than from a fixed style.
                        size  = -268435455 ;
                        color = DRAROVEL_Color.RenderColor ;

                        if ( rdbRenderMarker.Checked )
                        {
                            if ( rdbRenderSize.Checked )
                                sec.Marker.Size = size ;
                            else if ( rdbRenderColor.Checked )
                                sec.Marker.Color = color ;
                            else if ( rdbRenderOutlineWidth.Checked )
                                sec.Marker.OutlineWidth = size ;
                            else if ( rdbRenderOutlineColor.Checked )
                                sec.Marker.OutlineColor = color ;
                            sec.Marker.ShowLegend = chkStyleShowLegend.Checked ;
                        }
                        else if ( rdbRenderLine.Checked )
                        {
                            if ( rdbRenderSize.Checked )
                                sec.Line.Width = size ;
                            else if ( rdbRenderColor.Checked )
                                sec.Line.Color = color ;
                            else if ( rdbRenderOutlineWidth.Checked )
                                sec.Line.OutlineWidth = size ;
                            else if ( rdbRenderOutlineColor.Checked )
                                sec.Line.OutlineColor = color ;
                            sec.Line.ShowLegend = chkStyleShowLegend.Checked ;
                        }
                        else if ( rdbRenderArea.Checked )
                        {
                            if ( rdbRenderColor.Checked )
                                sec.Area.Color = color ;
                            else if ( rdbRenderOutlineWidth.Checked )
                                sec.Area.OutlineWidth = size ;
                            else if ( rdbRenderOutlineColor.Checked )
                                sec.Area.OutlineColor = color ;
                            sec.Area.ShowLegend = chkStyleShowLegend.Checked ;
                        }
                    }
                }

                // The caller's list receives the trimmed and rebuilt sections only after every
                // step above succeeded. The temporary list is freed in finally either way.
                m_params.Assign( prms ) ;
            }
            finally
            {
                object obj = prms ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            }
        }

        /// <summary>
        ///  Builds render parameters for the advanced (classification) mode.
        /// </summary>
        /// <returns>
        ///  false if the operation was cancelled
        /// </returns>
        internal bool calculateParamsAdvanced()
        {
            // Builds advanced-mode sections by running a classifier over m_layer. It returns
            // false, and leaves m_params untouched, when the user cancels the statistics dialog.
            var prms = new DRAROVEL_ParamsList() ;
            try
            {
                prms.Assign( m_params ) ;
                for ( int i = prms.Count - 1 ; i >= 1 ; i-- )
                {
                    prms.Selected = i ;
                    prms.Delete() ;
                }

                // Section 0, the only one left after trimming, also serves to convert the style
                // combos' text into typed colors and sizes for the classifier.
                var sec = prms[ 0 ] as DRAROVEL_ParamsSectionVector ;
                sec.Visible = true ;
                sec.Render.Expression = "" ;

                var classifier = new DRAROVEL_ClassificationVector( m_layer ) ;
                try
                {
                    string field = cmbFormulaAdvanced.SelectedItem.ToString() ;
                    // Execute filled the field list with normalized SQL names, so the name is
                    // denormalized before the classifier uses it as a field.
                    classifier.Field = LorlaRel.NDK.__Global.GisDeNormalizedSQLName( field ) ;
                    // Example: the default index 4 gives 5 classes.
                    classifier.NumClasses = cmbClassesAdvanced.SelectedIndex + 1 ;

                    // Each style value is assigned as text to the section, then read back as a
                    // typed value for the classifier, so the section's parsing of parameter
                    // strings is reused.
                    sec.Render.StartColorAsText = cmbStyleColorStart.Value ;
                    classifier.StartColor = sec.Render.StartColor ;
                    sec.Render.EndColorAsText = cmbStyleColorEnd.Value ;
                    classifier.EndColor = sec.Render.EndColor ;
                    sec.Render.StartSizeAsText = cmbStyleSizeStart.Value ;
                    classifier.StartSize = sec.Render.StartSize ;
                    sec.Render.EndSizeAsText = cmbStyleSizeEnd.Value ;
                    classifier.EndSize = sec.Render.EndSize ;
                    classifier.ShowLegend = chkStyleShowLegend.Checked ;

                    // The method is matched by the selected item's text. The final else falls back
                    // to NaturalBreaks, the same method the default selection uses.
                    string method = cmbMethodAdvanced.SelectedItem.ToString() ;
                    if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI )
                    {
                        classifier.Method = DRAROVEL_ClassificationMethod.DefinedInterval ;
                        classifier.Interval = LorlaRel.RTL.__Global.DotStrToFloat( cmbIntervalAdvanced.Text ) ;
                    }
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_EI )
                        classifier.Method = DRAROVEL_ClassificationMethod.EqualInterval ;
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_GI )
                        classifier.Method = DRAROVEL_ClassificationMethod.GeometricalInterval ;
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_KM )
                        classifier.Method = DRAROVEL_ClassificationMethod.KMeans ;
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_NB )
                        classifier.Method = DRAROVEL_ClassificationMethod.NaturalBreaks ;
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QN )
                        classifier.Method = DRAROVEL_ClassificationMethod.Quantile ;
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR )
                        classifier.Method = DRAROVEL_ClassificationMethod.Quartile ;
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD )
                        classifier.Method = DRAROVEL_ClassificationMethod.StandardDeviation ;
                    else if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC )
                        classifier.Method = DRAROVEL_ClassificationMethod.StandardDeviationWithCentral ;
                    else
                        classifier.Method = DRAROVEL_ClassificationMethod.NaturalBreaks ;

                    // For SD and SDC the interval comes from the STDEV list index, not from text:
                    // index 0 gives 1, 1 gives 0.5, 2 gives 1/3 and 3 gives 0.25. Any other index
                    // gives 1.
                    if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD ||
                         method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC
                       )
                    {
                        switch ( cmbIntervalAdvanced.SelectedIndex )
                        {
                            case 0 :
                                classifier.Interval = 1 ;
                                break ;
                            case 1 :
                                classifier.Interval = 0.5 ;
                                break ;
                            case 2 :
                                classifier.Interval = 1.0 / 3.0 ;
                                break ;
                            case 3 :
                                classifier.Interval = 0.25 ;
                                break ;
                            default :
                                classifier.Interval = 1 ;
                                break ;
                        }
                    }

                    // For QR, SD, SDC and DI the ramp length is read back from
                    // classifier.NumClasses after the method and interval are set. The other
                    // methods use the user's class count. Without the ramp radio, the ramp is null
                    // and the classifier gets only start and end values.
                    if ( rdbStyleColorRamp.Checked )
                    {
                        int classes ;
                        if ( method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR  ||
                             method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD  ||
                             method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC ||
                             method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI
                           )
                            classes = classifier.NumClasses ;
                        else
                            classes = cmbClassesAdvanced.SelectedIndex + 1 ;
                        classifier.ColorRamp = cmbStyleRampList.Value( classes ) ;
                    }
                    else
                        classifier.ColorRamp = null ;

                    // The value radio maps to the classifier's render type, with Color as the
                    // fallback when none is checked.
                    if ( rdbRenderSize.Checked )
                        classifier.RenderType = DRAROVEL_ClassificationRenderType.Size ;
                    else if ( rdbRenderColor.Checked )
                        classifier.RenderType = DRAROVEL_ClassificationRenderType.Color ;
                    else if ( rdbRenderOutlineWidth.Checked )
                        classifier.RenderType = DRAROVEL_ClassificationRenderType.OutlineWidth ;
                    else if ( rdbRenderOutlineColor.Checked )
                        classifier.RenderType = DRAROVEL_ClassificationRenderType.OutlineColor ;
                    else
                        classifier.RenderType = DRAROVEL_ClassificationRenderType.Color ;

                    // When the layer needs statistics first, the statistics dialog runs. A Cancel
                    // result returns false through both finally blocks, which free the dialog,
                    // classifier and temporary list.
                    if ( classifier.MustCalculateStatistics() )
                    {
                        var frm_stats = new DRAROVEL_ControlStatistics() ;
                        try
                        {
                            if ( frm_stats.Execute( m_layer, pOnHelp ) == Windows.Forms.DialogResult.Cancel )
                                return false ;
                        }
                        finally
                        {
                            object obj = frm_stats ;
                            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                        }
                    }

                    // The classifier writes its class sections into the temporary list, which is
                    // then assigned to m_params.
                    classifier.Classify( prms ) ;
                }
                finally
                {
                    object obj = classifier ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                }

                m_params.Assign( prms ) ;
            }
            finally
            {
                object obj = prms ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            }

            return true ;
        }

        /// <inheritdoc/>
        protected internal override void btnOKClick(
            Object   _sender ,
            EventArgs _e
        )
        {
            // While Next is visible, OK acts as Next, so the wizard cannot finish before the style
            // page. On the style page the parameters are computed first, and a cancelled advanced
            // run returns before the base handler.
            if (btnNextPage.Visible == true)
                this.btnNextPageClick(_sender, _e);
            else
            {
                if (v_renderIdx == 0)
                {
                    calculateParamsSimple();
                }
                else
                {
                    if (!calculateParamsAdvanced()) return;
                }
                    
                base.btnOKClick(_sender, _e);
            }
        }


        /// <summary>
        /// Executes a renderer wizard.
        /// </summary>
        /// <param name="_layer">
        ///   vector layer to be examined</param>
        /// <param name="_type">
        /// shape type
        /// </param>
        /// <param name="_params">
        /// render parameters
        /// </param>
        /// <param name="_onhelp">
        /// onHelp event
        /// </param>
        /// <returns>
        ///  result of dialog
        /// </returns>
        public System.Windows.Forms.DialogResult Execute(
            DRAROVEL_LayerVector _layer,
            DRAROVEL_ShapeType   _type,
            DRAROVEL_ParamsList  _params,
            DRAROVEL_HelpEvent   _onhelp
        )
        {
            // Stores the inputs, builds the field lists, arranges the pages and shows the wizard
            // modally. The parameters are written back through m_params only from the OK handler.
            m_layer    = _layer ;
            //  if is shape type unknown set default shape from layer
            if( _type == DRAROVEL_ShapeType.Unknown )
                m_type = m_layer.DefaultShapeType ;
            else
                m_type = _type ;

            // The list is kept by reference: the calculate methods Assign into it, so the caller's
            // object receives the result.
            m_params = _params ;

            pOnHelp = _onhelp;
            // The Help button is shown only when a help handler was given. The same handler is
            // passed to every sub-dialog.
            btnHelp.Visible = pOnHelp != null;

            var attrs = new LorlaRel.RTL.TStringList();
            var nums  = new LorlaRel.RTL.TStringList();
            try
            {

                // attrs starts with the built-in GIS_ names as CRLF-separated text and becomes the
                // simple-mode formula list, to which the layer's fields and join columns are
                // appended.
                attrs.Text = "GIS_UID\r\nGIS_SELECTED\r\n"+

                "GIS_AREA\r\nGIS_LENGTH\r\n"+

                "GIS_COORD_Z\r\nGIS_COORD_M\r\n"+

                "GIS_NOW\r\n"+

                "GIS_MIN_X\r\nGIS_MIN_Y\r\n"+
                "GIS_MIN_Z\r\nGIS_MIN_M\r\n"+

                "GIS_MAX_X\r\nGIS_MAX_Y\r\n"+
                "GIS_MAX_Z\r\nGIS_MAX_M\r\n"+

                "GIS_CENTER_X\r\nGIS_CENTER_Y\r\n"+
                "GIS_CENTER_Z\r\nGIS_CENTER_M\r\n"+

                "GIS_CENTROID_X\r\nGIS_CENTROID_Y\r\n"+

                "GIS_NUM_PARTS\r\nGIS_NUM_POINTS\r\n"+

                "GIS_AGGREGATED_COUNT\r\nGIS_AGGREGATED_VALUE\r\n"+

                "GIS_SHAPE_TYPE\r\n"+

                "GIS_VIEWER_SCALE\r\nGIS_VIEWER_LEVEL" ;

                // nums collects numeric choices for the advanced field list. Area is offered for
                // Polygon and MultiPatch and length for these and Arc; Z and M names only for 3D
                // layers.
                if ( ( m_type == DRAROVEL_ShapeType.Polygon )||( m_type == DRAROVEL_ShapeType.MultiPatch ) )
                {
                    nums.Add( "GIS_AREA" ) ;
                    nums.Add( "GIS_LENGTH" ) ;
                }
                else
                if ( m_type == DRAROVEL_ShapeType.Arc )
                {
                    nums.Add( "GIS_LENGTH" ) ;
                }

                if ( m_layer.IsVector3D() )
                {
                    nums.Add( "GIS_COORD_Z" ) ;
                    nums.Add( "GIS_COORD_M" ) ;
                }

                nums.Add( "GIS_MIN_X" ) ;
                nums.Add( "GIS_MIN_Y" ) ;
                if ( m_layer.IsVector3D() )
                {
                    nums.Add( "GIS_MIN_Z" ) ;
                    nums.Add( "GIS_MIN_M" ) ;
                }

                nums.Add( "GIS_MAX_X" ) ;
                nums.Add( "GIS_MAX_Y" ) ;
                if ( m_layer.IsVector3D() )
                {
                    nums.Add( "GIS_MAX_Z" ) ;
                    nums.Add( "GIS_MAX_M" ) ;
                }

                nums.Add( "GIS_CENTER_X" ) ;
                nums.Add( "GIS_CENTER_Y" ) ;
                if ( m_layer.IsVector3D() )
                {
                    nums.Add( "GIS_CENTER_Z" ) ;
                    nums.Add( "GIS_CENTER_M" ) ;
                }

                nums.Add( "GIS_CENTROID_X" ) ;
                nums.Add( "GIS_CENTROID_Y" ) ;

                nums.Add("GIS_NUM_PARTS");
                nums.Add("GIS_NUM_POINTS");

                nums.Add("GIS_AGGREGATED_COUNT");
                nums.Add("GIS_AGGREGATED_VALUE");

                var lyr = m_layer ;
                // Only fields whose Flags value has the 8 bit set are listed. Each is added to
                // attrs by its normalized SQL name, and Number and Float fields also go to nums.
                for ( int i = 0 ; i <= lyr.Fields.Count-1 ; i++ )
                {
                    if ( ( lyr.FieldInfo( i ).Flags & 8 ) == 0 )
                        continue ;

                    attrs.Add( LorlaRel.NDK.__Global.GisNormalizedSQLName( lyr.FieldInfo( i ).NewName ) ) ;
                    switch( lyr.FieldInfo( i ).FieldType )
                    {
                        case DRAROVEL_FieldType.Number :
                        case DRAROVEL_FieldType.Float  :
                            nums.Add( LorlaRel.NDK.__Global.GisNormalizedSQLName( lyr.FieldInfo( i ).NewName ) ) ;
                            break ;
                    }
                }

                // add join values
                {
                    // Join columns are added only when JoinNET is set. It is treated as a
                    // DataTable, and columns are filtered by JoinFieldInfo for attrs and by CLR
                    // numeric type for nums.
                    var done = false ;

                    // as JoinNET
                    if ( !done && ( lyr.JoinNET   != null ) )
                    {
                        done = true ;

                        var dt = (System.Data.DataTable)lyr.JoinNET ;

                        for ( int i = 0 ; i <= dt.Columns. Count-1 ; i++ )
                        {
                            if ( LorlaRel.NDK.__Global.JoinFieldInfo( dt.Columns[ i ].DataType ) )
                                attrs.Add( LorlaRel.NDK.__Global.ToJoinFieldName( dt.Columns[ i ].ColumnName ) ) ;

                            // Example: an int or decimal column matches an entry here and becomes
                            // an advanced choice, while a string or DateTime column does not.
                            var arr1 = new System.Type[]{
                                typeof( byte ),
                                typeof( decimal ),
                                typeof( double ),
                                typeof( short ),
                                typeof( int ),
                                typeof( long ),
                                typeof( sbyte ),
                                typeof( float ),
                                typeof( ushort ),
                                typeof( uint ),
                                typeof( ulong )
                               } ;
                            if ( System.Array.IndexOf( arr1, dt.Columns[ i ].DataType ) >= 0 )
                                nums.Add( LorlaRel.NDK.__Global.ToJoinFieldName( dt.Columns[i].ColumnName ) ) ;
                       }

                    }

                }

                // The simple combo gets every attribute and the advanced combo only the numeric
                // ones. Both are cleared first, so repeated Execute calls do not duplicate
                // entries.
                cmbFormula.Items.Clear();
                for (int i = 0; i <= attrs.Count - 1; i++)
                {
                    cmbFormula.Items.Add( attrs[i]);
                }

                // Min(0, Count - 1) is 0 whenever the list is non-empty, so the first attribute is
                // preselected.
                if (cmbFormula.Items.Count > 0)
                    cmbFormula.SelectedIndex = LorlaRel.RTL.__Global.Min(0, cmbFormula.Items.Count - 1);

                cmbFormulaAdvanced.Items.Clear();
                for (int i = 0; i <= nums.Count - 1; i++)
                {
                    cmbFormulaAdvanced.Items.Add(nums[i]);
                }

                if (cmbFormulaAdvanced.Items.Count > 0)
                    cmbFormulaAdvanced.SelectedIndex = LorlaRel.RTL.__Global.Min(0, cmbFormulaAdvanced.Items.Count - 1);
            }
            finally
            {
                object obj = attrs ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                obj = nums ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            }

            // method selection page
            pnlChoose.Visible = true;
            pnlChoose.Left = pnlChoose.Left;
            pnlChoose.Top = pnlChoose.Top;

            pnlFormula.Visible = false;
            pnlFormula.Left = pnlFormula.Left;
            pnlFormula.Top = pnlFormula.Top;

            pnlFormulaAdvanced.Visible = false;
            pnlFormulaAdvanced.Left = pnlFormula.Left;
            pnlFormulaAdvanced.Top = pnlFormula.Top;

            pnlAnalyze.Visible = false;
            pnlAnalyze.Left = pnlFormula.Left;
            pnlAnalyze.Top = pnlFormula.Top;

            pnlRender.Visible = false;
            pnlRender.Left = pnlFormula.Left;
            pnlRender.Top = pnlFormula.Top;

            pnlStyleParams.Visible = false;
            pnlStyleParams.Left = pnlFormula.Left;
            pnlStyleParams.Top = pnlFormula.Top;

            btnOK.Visible = false;
            // OK takes the Next button's place and stays hidden until a final style page swaps the
            // two buttons.
            btnOK.Left   = btnNextPage.Left  ;
            btnOK.Top    = btnNextPage.Top  ;

            // size of form
            ClientSize = new System.Drawing.Size(
                pnlFormula.Left + pnlFormula.Width + pnlFormula.Left,
                pnlFormula.Top + pnlFormula.Height + ppiFix(8) + btnCancel.Height + ppiFix(8)
                ) ;
            // With m_page at -1 the refresh only disables Previous. ShowDialog then blocks until
            // the dialog closes and returns its result.
            actListUpdate(null, new EventArgs() ) ;
            var dlg_ret = ShowDialog();

            return dlg_ret ;

        }

        /// <summary>
        /// Executes a renderer wizard.
        /// </summary>
        /// <param name="_layer">
        ///   vector layer to be examined</param>
        /// <param name="_type">
        /// shape type
        /// </param>
        /// <param name="_params">
        /// render parameters
        /// </param>
        /// <returns>
        ///  result of dialog
        /// </returns>
        public System.Windows.Forms.DialogResult Execute(
            DRAROVEL_LayerVector _layer,
            DRAROVEL_ShapeType   _type,
            DRAROVEL_ParamsList  _params
        )
        {
            // Overload without help: a null handler hides the Help button in the main Execute.
            return Execute( _layer, _type, _params, null ) ;
        }

        /// <summary>
        /// Scans the formula's values over the shapes in the chosen extent, collects distinct
        /// values, the type and the min and max, and fills the analyze page. It returns false only
        /// if the statistics dialog is cancelled.
        /// </summary>
        private bool limitedScan()
        {
            // The sentinels let the first numeric or date value replace both bounds. If no such
            // value is read, they remain, so the min box shows 1.7e+308, the max box -1.7e+308 and
            // the average 0.
            v_minval_s = 1.7e+308 ;
            v_maxval_s = -1.7e+308 ;
            v_allcnt   = 0 ;
            v_maxval   = false ;
            v_maxrec   = false ;
            v_isstring = false ;
            v_isdate   = false ;

            // The sorted string list backs addUnique's duplicate test by string form, while v_list
            // keeps the original variants for building queries.
            var lst = new LorlaRel.RTL.TStringList() ;
            lst.Sorted = true ;
            v_list.Clear() ;
            try
            {
                var query = new DRAROVEL_SqlQuery() ;
                try
                {
                    // The formula text, a field name or typed expression, is compiled once and
                    // evaluated per shape by Parse.
                    query.Prepare( cmbFormula.Text ) ;
                    bool first_run = true ;
                    int limit ;
                    DRAROVEL_Extent ext ;
                    // A limited scan covers the viewer's visible extent with the record budget. A
                    // full scan covers the viewer's whole extent with no practical limit.
                    if ( rdbLimitedScan.Checked )
                    {
                        limit = m_uniquesearchLimit ;
                        ext   = m_layer.Viewer.Ref.VisibleExtent ;
                    }
                    else
                    {
                        limit = int.MaxValue ;
                        ext   = m_layer.Viewer.Ref.Extent ;
                    }

                    // The first shape is fetched up front. If there is one, it is parsed and the
                    // layer's statistics check runs before any value is collected.
                    var shp = m_layer.FindFirst( ext, "" ) ;
                    if ( shp != null )
                    {
                        query.Parse( shp, 0 ) ;
                        if ( m_layer.MustCalculateStatistics() )
                        {
                            var frm_stats = new DRAROVEL_ControlStatistics() ;
                            try
                            {
                                if ( frm_stats.Execute( m_layer, pOnHelp ) == Windows.Forms.DialogResult.Cancel )
                                    return false ;
                            }
                            finally
                            {
                                object obj = frm_stats ;
                                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                            }
                        }
                    }

                    // The budget is decremented before each shape. With limit 3, the third shape
                    // sets v_maxrec, is still processed, and the loop then ends; so exactly limit
                    // shapes are read when the budget runs out.
                    while ( ( shp != null ) && !v_maxrec )
                    {
                        limit-- ;
                        if ( limit <= 0 )
                            v_maxrec = true ;

                        object val = query.Parse( shp, 0 ) ;
                        // Null and empty results are skipped and not counted in v_allcnt.
                        if ( !LorlaRel.RTL.__Global.VarIsNull( val ) && !LorlaRel.RTL.__Global.VarIsEmpty( val ) )
                        {
                            v_allcnt++ ;
                            // String values only feed the unique list. No min or max is tracked
                            // for them.
                            if ( LorlaRel.RTL.__Global.IsVariantString( val ) )
                            {
                                addUnique( lst, val ) ;
                                if ( first_run )
                                    v_isstring = true ;
                            }
                            else if ( LorlaRel.NDK.__Global.GetVariantType( val ) == DRAROVEL_VariantType.DateTime )
                            {
                                if ( first_run )
                                    v_isdate = true ;
                                addUnique( lst, val ) ;
                                // Dates and numbers are converted to double before comparison, so
                                // the bounds of a date field are OLE Automation day numbers,
                                // converted back with FromOADate below.
                                val = LorlaRel.RTL.__Global.VarToDouble( val ) ;
                                if ( LorlaRel.RTL.__Global.VarToDouble( val ) < LorlaRel.RTL.__Global.VarToDouble( v_minval_s ) )
                                    v_minval_s = val ;
                                if ( LorlaRel.RTL.__Global.VarToDouble( val ) > LorlaRel.RTL.__Global.VarToDouble( v_maxval_s ) )
                                    v_maxval_s = val ;
                            }
                            else
                            {
                                if ( first_run )
                                    v_isstring = false ;
                                addUnique( lst, val ) ;
                                val = LorlaRel.RTL.__Global.VarToDouble( val ) ;
                                if ( LorlaRel.RTL.__Global.VarToDouble( val ) < LorlaRel.RTL.__Global.VarToDouble( v_minval_s ) )
                                    v_minval_s = val ;
                                if ( LorlaRel.RTL.__Global.VarToDouble( val ) > LorlaRel.RTL.__Global.VarToDouble( v_maxval_s ) )
                                    v_maxval_s = val ;
                            }
                            // The type flags are decided by the first non-null value only. Later
                            // values of another type are still collected but do not change the
                            // flags.
                            first_run = false ;
                        }
                        shp = m_layer.FindNext() ;
                    }
                }
                finally
                {
                    object obj = query ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                }
            }
            finally
            {
                object obj = lst ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            }

            // The distinct values are sorted once after the scan, so the memo and the legend
            // sections follow sorted order.
            v_list.Sort() ;

            if ( v_isdate )
            {
                // The average is the midpoint of the bounds. Example: min 10 and max 30 give 20.
                // For dates the midpoint day number is converted back to a date.
                edtAnalyzeMin.Text = dateToString( DateTime.FromOADate( LorlaRel.RTL.__Global.VarToDouble( v_minval_s ) ) ) ;
                edtAnalyzeAvg.Text = dateToString( DateTime.FromOADate(
                                       ( LorlaRel.RTL.__Global.VarToDouble( v_maxval_s ) +
                                         LorlaRel.RTL.__Global.VarToDouble( v_minval_s )
                                       ) / 2
                                     ) ) ;
                edtAnalyzeMax.Text = dateToString( DateTime.FromOADate( LorlaRel.RTL.__Global.VarToDouble( v_maxval_s ) ) ) ;
            }
            else
            {
                edtAnalyzeMin.Text = LorlaRel.RTL.__Global.DotFloatToStr( LorlaRel.RTL.__Global.VarToDouble( v_minval_s ) ) ;
                edtAnalyzeMax.Text = LorlaRel.RTL.__Global.DotFloatToStr( LorlaRel.RTL.__Global.VarToDouble( v_maxval_s ) ) ;
                edtAnalyzeAvg.Text = LorlaRel.RTL.__Global.DotFloatToStr( ( LorlaRel.RTL.__Global.VarToDouble( v_maxval_s ) +
                                         LorlaRel.RTL.__Global.VarToDouble( v_minval_s )
                                       ) / 2
                                     ) ;
            }

            // The memo starts with the value-cap notice if the cap was hit. The record line shows
            // the budget if it ran out, otherwise the count of values read, followed by the
            // distinct values.
            memAnalyzeUnique.Clear() ;
            if ( v_maxval )
                memAnalyzeUnique.AppendText(
                  LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_VALLIMIT, new object[]{ m_uniqueLimit } ) + "\r\n"
                ) ;
            if ( v_maxrec )
                memAnalyzeUnique.AppendText(
                  LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RECLIMIT, new object[]{ m_uniquesearchLimit } ) + "\r\n"
                ) ;
            else
                memAnalyzeUnique.AppendText(
                  LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RECLIMIT, new object[]{ v_allcnt } ) + "\r\n"
                ) ;

            for ( int i = 0 ; i <= v_list.Count - 1 ; i++ )
            {
                if ( v_isdate )
                    memAnalyzeUnique.AppendText( dateToString( v_list[ i ] ) + "\r\n" ) ;
                else
                    memAnalyzeUnique.AppendText( v_list[ i ] + "\r\n" ) ;
            }

            // Both radios are cleared, continuous is disabled for strings, and unique is chosen
            // for strings or for a complete scan. A numeric scan cut short by either limit
            // defaults to continuous.
            rdbAnalyzeUnique.Checked    = false ;
            rdbAnalyzeContinous.Checked = false ;
            rdbAnalyzeContinous.Enabled = !v_isstring ;
            if ( v_isstring || !( v_maxval || v_maxrec ) )
                rdbAnalyzeUnique.Checked = true ;
            else
                rdbAnalyzeContinous.Checked = true ;

            return true ;
        }

        /// <summary>
        /// Adds the value if its string form is new and fewer than m_uniqueLimit strings are kept.
        /// A new value beyond the cap only sets v_maxval. Duplicates by string form are ignored,
        /// and the result is v_list's count.
        /// </summary>
        private int addUnique( LorlaRel.RTL.TStringList _lst, object _val )
        {
            int idx = 0 ;
            string str = LorlaRel.RTL.__Global.VarToString( _val ) ;
            if ( !_lst.Find( str, ref idx ) )
            {
                if ( _lst.Count < m_uniqueLimit )
                {
                    _lst.Add( str ) ;
                    v_list.Add( _val ) ;
                }
                else
                    v_maxval = true ;
            }
            return v_list.Count ;
        }

        /// <summary>
        /// Dates at exactly midnight are shown as short dates, others with their time, so date-only
        /// fields list without a 00:00:00 suffix.
        /// </summary>
        private static string dateToString( object _val )
        {
            DateTime dt = LorlaRel.RTL.__Global.VarToDateTime( _val ) ;
            if ( dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0 )
                return dt.ToShortDateString() ;
            else
                return dt.ToString() ;
        }

        /// <summary>
        /// Picks the default feature radio from m_type: marker for points, line for arcs, area for
        /// polygons and multipatches, and marker for any other type.
        /// </summary>
        private void setDefaultRenderSelection( )
        {
            switch ( m_type )
            {
                case DRAROVEL_ShapeType.Point    :
                case DRAROVEL_ShapeType.MultiPoint :
                    rdbRenderMarker.Checked = true ;
                    break ;
                case DRAROVEL_ShapeType.Arc :
                    rdbRenderLine.Checked = true ;
                    break ;
                case DRAROVEL_ShapeType.Polygon :
                case DRAROVEL_ShapeType.MultiPatch :
                    rdbRenderArea.Checked = true ;
                    break ;
                default                      :
                    rdbRenderMarker.Checked = true ;
                    break ;
            }
        }

        /// <summary>
        /// The feature radios are enabled from the layer's SupportedShapesAll bits: bits 4 or 8 for
        /// marker, 16 for line and 32 for area.
        /// </summary>
        private void setRenderOptions()
        {
            rdbRenderMarker.Enabled =  ( ( int)m_layer.SupportedShapesAll & 4 ) != 0
                || ( ( int)m_layer.SupportedShapesAll & 8 ) != 0 ;
            rdbRenderLine.Enabled   =  ( ( int)m_layer.SupportedShapesAll & 16 ) != 0;
            rdbRenderArea.Enabled   =  ( ( int)m_layer.SupportedShapesAll & 32 ) != 0;

            // Size applies only to markers and lines, matching calculateParamsSimple, whose area
            // branch has no size case.
            rdbRenderSize.Enabled = rdbRenderMarker.Checked || rdbRenderLine.Checked;
        }

        /// <summary>
        /// Sets the style page from the render value: size-type values enable the size pair, and
        /// color-type values enable the color range and ramp. Defaults are reset on each entry.
        /// </summary>
        private void setRenderParams() {
            if (rdbRenderSize.Checked || rdbRenderOutlineWidth.Checked)
            {
                rdbStyleSize.Checked = true;
                rdbStyleSize.Enabled = true;
                rdbStyleColorRange.Enabled = false;
                rdbStyleColorRamp.Enabled = false;
                cmbStyleSizeStart.Enabled = true;
                cmbStyleSizeEnd.Enabled = true;
                cmbStyleColorStart.Enabled = false;
                cmbStyleColorEnd.Enabled = false;
                cmbStyleRampList.Enabled = false;
                chkReverseRamp.Enabled = false;
                chkStyleDiscrete.Enabled = false;
                chkShowAllRamps.Enabled = false;

                // Default size range from 1 twip to 24 pt, as SIZE parameter strings read by the
                // size combos.
                cmbStyleSizeStart.Value = "SIZE:1 twips";
                cmbStyleSizeEnd.Value = "SIZE:24 pt";
            }
            else if (rdbRenderColor.Checked || rdbRenderOutlineColor.Checked)
            {
                rdbStyleColorRange.Enabled = true;
                rdbStyleColorRamp.Enabled = true;
                rdbStyleSize.Enabled = false;
                rdbStyleColorRange.Checked = true;
                cmbStyleSizeStart.Enabled = false;
                cmbStyleSizeEnd.Enabled = false;
                cmbStyleColorStart.Enabled = true;
                cmbStyleColorEnd.Enabled = true;
                cmbStyleRampList.Enabled = true;
                chkReverseRamp.Enabled = true;
                chkStyleDiscrete.Enabled = true;
                chkShowAllRamps.Enabled = true;

                // Default color range from a light green to a dark green, as ARGB parameter
                // strings.
                cmbStyleColorStart.Value = "ARGB:FFEDF8E9";
                cmbStyleColorEnd.Value = "ARGB:FF008000";
                
                // Simple mode narrows the color choice: unique values force the ramp, whose
                // entries calculateParamsSimple assigns per value, while a continuous range forces
                // the start and end colors, which it writes into the render section.
                if (v_renderIdx == 0)
                {
                    if (rdbAnalyzeUnique.Checked)
                    {
                        rdbStyleColorRange.Enabled = false;
                        rdbStyleColorRamp.Checked = true;
                        cmbStyleColorStart.Enabled = false;
                        cmbStyleColorEnd.Enabled = false;
                    }
                    else
                    {
                        rdbStyleColorRamp.Enabled = false;
                        rdbStyleColorRange.Checked = true;
                        cmbStyleRampList.Enabled = false;
                        chkReverseRamp.Enabled = false;
                        chkStyleDiscrete.Enabled = false;
                        chkShowAllRamps.Enabled = false;
                    }
                }
            }
        }
    }
}
