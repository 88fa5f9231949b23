/*
 * Builds one page of a legend form that shows a layer's general settings, and copies those
 * settings to and from the model object held in generalMvc. init fetches that model from
 * G9vN.v9X0, registers doCallback with it and then calls initControls. initControls creates
 * controls according to the layer's kind and stacks the group boxes by adding up a running top
 * offset. Read fills the controls from the model and Write copies the editable ones back. The
 * aggregation method combo keeps an extra off entry at index 0, so its indexes sit one above the
 * aggregator factory's Names. Control events forward to the model's Do methods, and callback codes
 * 1 and 3 that reach doCallback open the coordinate-system dialog or refresh the aggregation
 * fields.
 */
namespace Internal
{
    using LorlaRel.NDK.WinForms;
    using System;
    using System.Windows.Forms;
    #pragma warning disable 1591 // Missing XML comment for publicly visible type or member
    #pragma warning disable RCS1163 // Unused parameter.
    #pragma warning disable RCS1018 // Add accessibility modifiers.
    #pragma warning disable SA1129 // Do not use default value type constructor
    #pragma warning disable SA1000

    /// <summary>
    /// Settings page for one layer's general options. Controls are built conditionally by layer
    /// kind, so vector-only fields (scope, code page, aggregation) stay null for other layers and
    /// must only be touched behind the same Layer is DRAROVEL_LayerVector test.
    /// </summary>
    internal class GeneralLegendPage : VX6
    {
        #region dcl

        #pragma warning disable 0067
        /// <summary>
        /// Model object for this page, assigned from G9vN.v9X0.General in init before initControls
        /// runs. fget_HasPreview, Read, Write and every event handler read it, so none of them can
        /// be used before init.
        /// </summary>
        internal LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_General generalMvc ;
        #pragma warning restore 0067

        private System.Windows.Forms.GroupBox  gbxParams ;
        private System.Windows.Forms.GroupBox  gbxPaint ;
        private System.Windows.Forms.GroupBox  gbxInfo ;
        /// <summary>
        /// Created only for layers that are DRAROVEL_LayerVector, so it is null for every other
        /// kind. It holds the aggregation method, radius and threshold controls.
        /// </summary>
        private System.Windows.Forms.GroupBox  gbxAggregation ;
        private System.Windows.Forms.Label  lblPath ;
        private System.Windows.Forms.TextBox  edtPath ;
        private System.Windows.Forms.Label  lblName ;
        private System.Windows.Forms.Label  lblCaption ;
        private System.Windows.Forms.TextBox  edtName ;
        private System.Windows.Forms.TextBox  edtCaption ;
        private System.Windows.Forms.Label  lblCS ;
        private System.Windows.Forms.TextBox  edtCS ;
        private System.Windows.Forms.Button  btnCS ;
        private System.Windows.Forms.CheckBox  chkBasemap ;
        private System.Windows.Forms.CheckBox  chkUseConfig ;
        private System.Windows.Forms.CheckBox  chkCachedPaint ;
        private System.Windows.Forms.CheckBox  chkIgnoreShapeParams ;
        private System.Windows.Forms.CheckBox  chkMultipassRendering ;
        private System.Windows.Forms.Label  lblTransparency ;
        /// <summary>
        /// lblInterpretation and cmbInterpretation are created only when v9X0.IsPixel is true and
        /// stay null otherwise.
        /// </summary>
        private System.Windows.Forms.Label  lblInterpretation ;
        private System.Windows.Forms.ComboBox  cmbTransparency ;
        private System.Windows.Forms.ComboBox  cmbInterpretation ;
        /// <summary>
        /// Validator that wraps cmbTransparency, with a range of 0 to 100. Read and Write move the
        /// transparency through its Value rather than through the combo's text.
        /// </summary>
        private LorlaRel.NDK.WinForms.IGIS_ValueValidator  vvTransparency ;
        private System.Windows.Forms.Label  lblScope ;
        private System.Windows.Forms.ComboBox  cmbScope ;
        private System.Windows.Forms.Label  lblInfo ;
        private System.Windows.Forms.TextBox  edtInfo ;
        private System.Windows.Forms.Label  lblComments ;
        private System.Windows.Forms.TextBox  edtComments ;
        private System.Windows.Forms.Label  lblCodePage ;
        private System.Windows.Forms.TextBox  edtCodePage ;
        /// <summary>
        /// Validator for edtCodePage with a range of 0 to 65535, created only for vector layers.
        /// </summary>
        private LorlaRel.NDK.WinForms.IGIS_ValueValidator  vvCodePage ;
        private System.Windows.Forms.Label  lblAggregationMethod ;
        private System.Windows.Forms.ComboBox  cmbAggregationMethod ;
        private System.Windows.Forms.Label  lblAggregationRadius ;
        /// <summary>
        /// Radius picker that FillAggregation fills in initControls. Read and Write move its Value
        /// to and from the model's AggregationRadius unchanged, unlike the threshold, which goes
        /// through a validator and FloorS.
        /// </summary>
        private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox  cmbAggregationRadius ;
        private System.Windows.Forms.Label  lblAggregationThreshold ;
        private System.Windows.Forms.TextBox  edtAggregationThreshold ;
        /// <summary>
        /// Validator on edtAggregationThreshold with a range of 0 to 2147483647 and Precision 0.
        /// Write still floors its Value with FloorS before storing it.
        /// </summary>
        private LorlaRel.NDK.WinForms.IGIS_ValueValidator  vvAggregationThreshold ;
        #endregion // dcl

        #region fget

        /// <summary>
        /// Reports whether the page offers a preview by returning the model's HasPreview, so
        /// generalMvc must already be set by init.
        /// </summary>
        protected internal override bool fget_HasPreview()
        {
            bool retValue ;
            retValue = generalMvc.HasPreview ;
            return retValue ;
        }

        #endregion // fget

        #region Designer

        /// <summary>
        /// Builds the page's whole control tree. Controls are created first, the containers'
        /// layouts are suspended and children are added to their group boxes. Each control is then
        /// positioned by a running top offset that grows by the previous control's height plus a
        /// gap passed through B9Yw. Each group box starts at height B9Yw(512) and is reset to the
        /// final top of its contents, and the next box is placed below it. The order is parameters,
        /// paint, aggregation for vector layers, then info.
        /// </summary>
        internal void initControls() 
        {
            // @this is only another name for this, used throughout the layout block; both refer to
            // the same page.
            GeneralLegendPage @this  = this ;

            this.gbxParams = new System.Windows.Forms.GroupBox( ) ;
            this.gbxPaint = new System.Windows.Forms.GroupBox( ) ;
            this.gbxInfo = new System.Windows.Forms.GroupBox( ) ;
            this.lblPath = new System.Windows.Forms.Label( ) ;
            this.edtPath = new System.Windows.Forms.TextBox( ) ;
            this.lblName = new System.Windows.Forms.Label( ) ;
            this.edtName = new System.Windows.Forms.TextBox( ) ;
            this.lblCaption = new System.Windows.Forms.Label( ) ;
            this.edtCaption = new System.Windows.Forms.TextBox( ) ;
            this.lblCS = new System.Windows.Forms.Label( ) ;
            this.edtCS = new System.Windows.Forms.TextBox( ) ;
            this.btnCS = new System.Windows.Forms.Button( ) ;
            this.chkBasemap = new System.Windows.Forms.CheckBox( ) ;
            this.chkUseConfig = new System.Windows.Forms.CheckBox( ) ;
            this.chkCachedPaint = new System.Windows.Forms.CheckBox( ) ;
            this.chkIgnoreShapeParams = new System.Windows.Forms.CheckBox( ) ;
            this.chkMultipassRendering = new System.Windows.Forms.CheckBox( ) ;
            this.lblTransparency = new System.Windows.Forms.Label( ) ;
            this.cmbTransparency = new System.Windows.Forms.ComboBox( ) ;
            if ( this.G9vN.v9X0.IsPixel  )
            {
                this.lblInterpretation = new System.Windows.Forms.Label( ) ;
                this.cmbInterpretation = new System.Windows.Forms.ComboBox( ) ;
            }
            if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector  )
            {
                this.lblScope = new System.Windows.Forms.Label( ) ;
                this.cmbScope = new System.Windows.Forms.ComboBox( ) ;
            }
            this.lblInfo = new System.Windows.Forms.Label( ) ;
            this.edtInfo = new System.Windows.Forms.TextBox( ) ;
            this.lblComments = new System.Windows.Forms.Label( ) ;
            this.edtComments = new System.Windows.Forms.TextBox( ) ;
            if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector  )
            {
                this.lblCodePage = new System.Windows.Forms.Label( ) ;
                this.edtCodePage = new System.Windows.Forms.TextBox( ) ;
            }
            if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector  )
            {
                this.gbxAggregation = new System.Windows.Forms.GroupBox( ) ;
                this.lblAggregationMethod = new System.Windows.Forms.Label( ) ;
                this.cmbAggregationMethod = new System.Windows.Forms.ComboBox( ) ;
                this.lblAggregationRadius = new System.Windows.Forms.Label( ) ;
                this.cmbAggregationRadius = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox( ) ;
                this.lblAggregationThreshold = new System.Windows.Forms.Label( ) ;
                this.edtAggregationThreshold = new System.Windows.Forms.TextBox( ) ;
            }

            ((System.Windows.Forms.Control)(this.Panel)).SuspendLayout() ;
            ((System.Windows.Forms.Control)(this.gbxParams)).SuspendLayout() ;
            ((System.Windows.Forms.Control)(this.gbxPaint)).SuspendLayout() ;
            ((System.Windows.Forms.Control)(this.gbxInfo)).SuspendLayout() ;
            // This block and the Add below test IsVector, while gbxAggregation is created above
            // under the Layer is DRAROVEL_LayerVector test. The two tests have to agree for a
            // layer, or gbxAggregation is still null when these lines reach it.
            if ( this.G9vN.v9X0.IsVector  )
            {
                ((System.Windows.Forms.Control)(this.gbxAggregation)).SuspendLayout() ;
            }

            ((System.Windows.Forms.Control)(this.Panel)).Controls.Add(gbxInfo) ;
            ((System.Windows.Forms.Control)(this.Panel)).Controls.Add(gbxPaint) ;
            ((System.Windows.Forms.Control)(this.Panel)).Controls.Add(gbxParams) ;
            if ( this.G9vN.v9X0.IsVector  )
            {
                ((System.Windows.Forms.Control)(this.Panel)).Controls.Add(gbxAggregation) ;
            }
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(btnCS) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(edtCS) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(lblCS) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(edtCaption) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(lblCaption) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(edtName) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(lblName) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(edtPath) ;
            ((System.Windows.Forms.Control)(this.gbxParams)).Controls.Add(lblPath) ;
            if ( this.G9vN.v9X0.IsPixel  )
            {
                ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(cmbInterpretation) ;
                ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(lblInterpretation) ;
            }
            ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(cmbTransparency) ;
            ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(lblTransparency) ;
            ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(chkIgnoreShapeParams) ;
            ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(chkMultipassRendering) ;
            ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(chkBasemap) ;
            ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(chkUseConfig) ;
            ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(chkCachedPaint) ;
            if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector  )
            {
                ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(cmbScope) ;
                ((System.Windows.Forms.Control)(this.gbxPaint)).Controls.Add(lblScope) ;
                ((System.Windows.Forms.Control)(this.gbxInfo)).Controls.Add(edtCodePage) ;
                ((System.Windows.Forms.Control)(this.gbxInfo)).Controls.Add(lblCodePage) ;
                ((System.Windows.Forms.Control)(this.gbxAggregation)).Controls.Add(lblAggregationMethod) ;
                ((System.Windows.Forms.Control)(this.gbxAggregation)).Controls.Add(cmbAggregationMethod) ;
                ((System.Windows.Forms.Control)(this.gbxAggregation)).Controls.Add(lblAggregationRadius) ;
                ((System.Windows.Forms.Control)(this.gbxAggregation)).Controls.Add(cmbAggregationRadius) ;
                ((System.Windows.Forms.Control)(this.gbxAggregation)).Controls.Add(lblAggregationThreshold) ;
                ((System.Windows.Forms.Control)(this.gbxAggregation)).Controls.Add(edtAggregationThreshold) ;
            }
            ((System.Windows.Forms.Control)(this.gbxInfo)).Controls.Add(edtComments) ;
            ((System.Windows.Forms.Control)(this.gbxInfo)).Controls.Add(lblComments) ;
            ((System.Windows.Forms.Control)(this.gbxInfo)).Controls.Add(edtInfo) ;
            ((System.Windows.Forms.Control)(this.gbxInfo)).Controls.Add(lblInfo) ;
            {
                int top ;
                // The right-to-left setting comes from G9vN and is passed to every PlaceControl
                // call. It also picks the anchor: Top|Right when RightToLeft is Yes and Top|Left
                // otherwise, so the group boxes keep their distance from the reading-side edge
                // when the page is resized.
                System.Windows.Forms.RightToLeft rtl = ((System.Windows.Forms.Control)(this.G9vN)).RightToLeft ;
                System.Windows.Forms.AnchorStyles sn = rtl == System.Windows.Forms.RightToLeft.Yes ? System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right : System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ;

                #region Parameters
                ((System.Windows.Forms.Control)(@this.gbxParams)).Top = @this.B9Yw( 4 );
                ((System.Windows.Forms.Control)(@this.gbxParams)).Height = @this.B9Yw( 512 );
                // Each group box first gets a provisional top, a height of 512 and a width of 380,
                // all through B9Yw. The height is replaced at the end of the group once the
                // content height is known.
                __Global.PlaceControl(
                    rtl , null , gbxParams  , @this.B9Yw( 8 ), @this.B9Yw( 380 )
                );
                ((System.Windows.Forms.Control)(this.gbxParams)).Anchor = sn;

                this.gbxParams.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_PARAMS ) ;
                ((System.Windows.Forms.Control)(this.gbxParams)).TabIndex = 0;

                // Inside a group box, content starts B9Yw(24) below its top. Each label is sized
                // to its PreferredSize before PlaceControl. top then moves down by the label's
                // height plus 2, and after an edit box by its height plus 9.
                top = @this.B9Yw( 24 );
                ((System.Windows.Forms.Control)(this.lblPath)).Top                                          = top;
                this.lblPath.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATH ) ;
                ((System.Windows.Forms.Control)(this.lblPath)).Size = ((System.Windows.Forms.Control)(this.lblPath)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , lblPath  , @this.B9Yw( 16 ), this.lblPath.Width
                );
                top += ((System.Windows.Forms.Control)(this.lblPath)).Height + @this.B9Yw( 2 );

                ((System.Windows.Forms.Control)(this.edtPath)).Top                                          =  top;
                // Edit boxes pass -1 as the width where labels pass their measured width;
                // cmbScope, cmbAggregationMethod, edtInfo and edtComments do the same. gbxParams
                // is later sized from edtPath's resulting Left and Width.
                __Global.PlaceControl(
                    rtl , null , edtPath  , @this.B9Yw( 16 ), -1
                );

                // Path and name are display-only: ReadOnly is set and Write never copies them back
                // to the model.
                this.edtPath.Text = "";
                this.edtPath.ReadOnly = true; ;
               ((System.Windows.Forms.Control)(this.edtPath)).TabIndex = 0;

                top += ((System.Windows.Forms.Control)(this.edtPath)).Height + @this.B9Yw( 9 );
                ((System.Windows.Forms.Control)(this.lblName)).Top                                          = top;
                this.lblName.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NAME ) ;
               ((System.Windows.Forms.Control)(this.lblName)).Size = ((System.Windows.Forms.Control)(this.lblName)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , lblName  , @this.B9Yw( 16 ), this.lblName.Width
                );
                top += ((System.Windows.Forms.Control)(this.lblName)).Height + @this.B9Yw( 2 );

                ((System.Windows.Forms.Control)(this.edtName)).Top                                          = top;
                __Global.PlaceControl(
                    rtl , null , edtName  , @this.B9Yw( 16 ), -1
                );
                // The "test" texts in name and caption are replaced when Read copies in the
                // model's Name and Caption.
                this.edtName.Text = "test";
                this.edtName.ReadOnly = true; ;

                ((System.Windows.Forms.Control)(this.edtName)).TabIndex                                          =  1;

                top += ((System.Windows.Forms.Control)(this.edtName)).Height + @this.B9Yw( 9 );
                ((System.Windows.Forms.Control)(this.lblCaption)).Top                                          = top;
                this.lblCaption.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CAPTION ) ;
                ((System.Windows.Forms.Control)(this.lblCaption)).Size = ((System.Windows.Forms.Control)(this.lblCaption)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , lblCaption  , @this.B9Yw( 16 ), this.lblCaption.Width
                );
                top += ((System.Windows.Forms.Control)(this.lblCaption)).Height + @this.B9Yw( 2 );

                ((System.Windows.Forms.Control)(this.edtCaption)).Top                                          =  top;
                __Global.PlaceControl(
                    rtl , null , edtCaption  , @this.B9Yw( 16 ), -1
                );
                this.edtCaption.Text = "test";

               ((System.Windows.Forms.Control)(this.edtCaption)).TabIndex = 2;
                top += ((System.Windows.Forms.Control)(this.edtCaption)).Height + @this.B9Yw( 9 );

                ((System.Windows.Forms.Control)(this.lblCS)).Top                                          = top;
                this.lblCS.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CS ) ;
                ((System.Windows.Forms.Control)(this.lblCS)).Size = ((System.Windows.Forms.Control)(this.lblCS)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , lblCS  , @this.B9Yw( 16 ), this.lblCS.Width
                );
                top += ((System.Windows.Forms.Control)(this.lblCS)).Height + @this.B9Yw( 2 );

               ((System.Windows.Forms.Control)(this.edtCS)).Top = top;
                // The coordinate-system box is narrowed to leave a column for btnCS: the current
                // width of gbxParams less a 16 margin on each side and 107 for the button. For
                // example, if gbxParams were 380 wide and B9Yw left values unchanged, edtCS would
                // be 380 - 32 - 107 = 241 wide.
                __Global.PlaceControl(
                    rtl , null , edtCS  , @this.B9Yw( 16 ),
                    ((System.Windows.Forms.Control)(this.gbxParams)).Width - 2 * @this.B9Yw( 16 ) - @this.B9Yw( 107 )
                );
                // Placeholder text that Read replaces with generalMvc.CS.FriendlyName. The box is
                // read-only and Write never reads it; only selectCS writes the coordinate system
                // to the model.
                this.edtCS.Text = "WGS 84 (epsg:4326)";
                this.edtCS.ReadOnly = true;

               ((System.Windows.Forms.Control)(this.edtCS)).TabIndex                                          =  3;
                ((System.Windows.Forms.Control)(this.btnCS)).Top = top - 2;
                ((System.Windows.Forms.Control)(this.btnCS)).Height                                         = ((System.Windows.Forms.Control)(this.edtCS)).Height + @this.B9Yw( 4 );
                __Global.PlaceControl(
                    rtl , edtCS   , btnCS , @this.B9Yw( 8 ),
                    @this.B9Yw( 107 ) - @this.B9Yw( 8 )
                );
                this.btnCS.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SELECT ) ;
               (this.btnCS).Click += new System.EventHandler( doCSClick );
                ((System.Windows.Forms.Control)(this.btnCS)).TabIndex                                          =  4;
                // The last row is followed by a 16 gap. The group is then resized: its width
                // becomes edtPath's right edge plus 16 and its height the accumulated top, so
                // gbxPaint can be placed 8 below its final bottom.
                top += ((System.Windows.Forms.Control)(this.edtCS)).Height + @this.B9Yw( 16 );

                ((System.Windows.Forms.Control)(this.gbxParams)).Width = ((System.Windows.Forms.Control)(this.edtPath)).Left + ((System.Windows.Forms.Control)(this.edtPath)).Width + @this.B9Yw( 16 );
                ((System.Windows.Forms.Control)(this.gbxParams)).Height                 = top;

                ((System.Windows.Forms.Control)(this.gbxPaint)).Top = ((System.Windows.Forms.Control)(this.gbxParams)).Top + ((System.Windows.Forms.Control)(this.gbxParams)).Height + @this.B9Yw( 8 );
                ((System.Windows.Forms.Control)(this.gbxPaint)).Height                                          = @this.B9Yw( 512 );
                // gbxPaint's top was computed from gbxParams's final height just above, so
                // gbxParams has to be resized before this point.
                __Global.PlaceControl(
                    rtl , null , gbxPaint  , @this.B9Yw( 8 ), @this.B9Yw( 380 )
                );
                ((System.Windows.Forms.Control)(this.gbxPaint)).Anchor = sn;

                this.gbxPaint.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_BUSY_PAINT ) ;
                ((System.Windows.Forms.Control)(this.gbxPaint)).TabIndex = 1;
                // The paint group has two columns. The left column, at offset 16, holds the
                // basemap, cached paint, ignore-shape and multipass check boxes, each 3 below the
                // one before.
                top = @this.B9Yw( 24 );
                ((System.Windows.Forms.Control)(this.chkBasemap)).Top = top;
                this.chkBasemap.Text = LorlaRel.NDK.__Global._rsrc(
                    LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BASEMAP
                ) ;

                ((System.Windows.Forms.Control)(this.chkBasemap)).Size = ((System.Windows.Forms.Control)(this.chkBasemap)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , chkBasemap  , @this.B9Yw( 16 ), @this.B9Yw( 182 )
                );
               ((System.Windows.Forms.Control)(this.chkBasemap)).TabIndex = 0;
                top += ((System.Windows.Forms.Control)(this.chkBasemap)).Height + @this.B9Yw( 3 );

                ((System.Windows.Forms.Control)(this.chkCachedPaint)).Top = top;
                this.chkCachedPaint.Text = LorlaRel.NDK.__Global._rsrc(
                    LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CACHEDPAINT
                ) ;

                ((System.Windows.Forms.Control)(this.chkCachedPaint)).Size = ((System.Windows.Forms.Control)(this.chkCachedPaint)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , chkCachedPaint  , @this.B9Yw( 16 ), @this.B9Yw( 182 )
                );
               ((System.Windows.Forms.Control)(this.chkCachedPaint)).TabIndex = 0;
                top += ((System.Windows.Forms.Control)(this.chkCachedPaint)).Height + @this.B9Yw( 3 );

                ((System.Windows.Forms.Control)(this.chkIgnoreShapeParams)).Top = top;
                this.chkIgnoreShapeParams.Text = LorlaRel.NDK.__Global._rsrc(
                    LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_IGNORESHAPEPARAMS
                ) ;

                ((System.Windows.Forms.Control)(this.chkIgnoreShapeParams)).Size = ((System.Windows.Forms.Control)(this.chkIgnoreShapeParams)).PreferredSize;
                // The ignore-shape and multipass boxes are created for every layer, and Read and
                // Write always handle their Checked state. They are enabled only when the layer is
                // a DRAROVEL_LayerVector.
                __Global.PlaceControl(
                    rtl , null , chkIgnoreShapeParams  , @this.B9Yw( 16 ), @this.B9Yw( 182 )
                );
               ((System.Windows.Forms.Control)(this.chkIgnoreShapeParams)).TabIndex = 1;
                ((System.Windows.Forms.Control)(this.chkIgnoreShapeParams)).Enabled = this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector;
                top += ((System.Windows.Forms.Control)(this.chkIgnoreShapeParams)).Height + @this.B9Yw( 3 );

                ((System.Windows.Forms.Control)(this.chkMultipassRendering)).Top = top;
                this.chkMultipassRendering.Text = LorlaRel.NDK.__Global._rsrc(
                    LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MULTIPASSRENDERING
                ) ;

                ((System.Windows.Forms.Control)(this.chkMultipassRendering)).Size = ((System.Windows.Forms.Control)(this.chkMultipassRendering)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , chkMultipassRendering  , @this.B9Yw( 16 ), @this.B9Yw( 182 )
                );
               ((System.Windows.Forms.Control)(this.chkMultipassRendering)).TabIndex = 2;
                ((System.Windows.Forms.Control)(this.chkMultipassRendering)).Enabled = this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector;
                // top goes back to the first row so the transparency label and combo start level
                // with chkBasemap, in a right column at offset 256.
                top = @this.B9Yw( 24 );

                ((System.Windows.Forms.Control)(this.lblTransparency)).Top = top;
                this.lblTransparency.Text = LorlaRel.NDK.__Global._rsrc(
                    LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_TRANSPARENCY
                ) ;

                ((System.Windows.Forms.Control)(this.lblTransparency)).Size = ((System.Windows.Forms.Control)(this.lblTransparency)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , lblTransparency  , @this.B9Yw( 256 ), this.lblTransparency.Width
                );
                top += ((System.Windows.Forms.Control)(this.lblTransparency)).Height + @this.B9Yw( 2 );

               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).DropDownHeight = 108;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).BeginUpdate() ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( '0' ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "10" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "20" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "30" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "40" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "50" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "60" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "70" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "80" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "90" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).Items.Add( "100" ) ;
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).EndUpdate() ;
                ((System.Windows.Forms.Control)(this.cmbTransparency)).Top = top;
                // cmbTransparency offers eleven entries from 0 to 100 in steps of 10. It keeps the
                // default editable drop-down style with AutoCompleteMode.None, so the list gives
                // suggestions while the number itself is handled through vvTransparency.
                __Global.PlaceControl(
                    rtl , null , cmbTransparency  , @this.B9Yw( 256 ),
                    @this.B9Yw( 107 ) - @this.B9Yw( 24 )
                );
               ((System.Windows.Forms.ComboBox)(this.cmbTransparency)).SelectedIndex = -1;
               ((System.Windows.Forms.Control)(this.cmbTransparency)).TabIndex = 3;
                // The helper wraps the combo, and MinVal and MaxVal give it a range of 0 to 100.
                // Write floors its Value with FloorS before storing Transparency.
                this.vvTransparency = (System.Object)(new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorComboBoxHelper( this.cmbTransparency )) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
                vvTransparency.MinVal = 0;
                vvTransparency.MaxVal = 100;
                top += ((System.Windows.Forms.Control)(this.cmbTransparency)).Height + @this.B9Yw( 9 );

                // For pixel layers, interpretation sits below transparency in the right column.
                // Its items are added in the order default, pixel, grid. Read and Write use
                // SelectedIndex directly as generalMvc.Interpretation, so this order fixes the
                // stored numbers 0, 1 and 2.
                if ( this.G9vN.v9X0.IsPixel  )
                {
                    ((System.Windows.Forms.Control)(this.lblInterpretation)).Top                                          = top;
                    this.lblInterpretation.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INTERPRETATION ) ;
                    ((System.Windows.Forms.Control)(this.lblInterpretation)).Size = ((System.Windows.Forms.Control)(this.lblInterpretation)).PreferredSize;
                    __Global.PlaceControl(
                        rtl , null , lblInterpretation  , @this.B9Yw( 256 ), this.lblInterpretation.Width
                    );
                    ((System.Windows.Forms.Control)(this.lblInterpretation)).Visible = true;
                    top += ((System.Windows.Forms.Control)(this.lblInterpretation)).Height + @this.B9Yw( 2 );

                    // DropDownList lets the user only pick one of the listed entries, so the index
                    // always matches one of the three captions.
                    this.cmbInterpretation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    this.cmbInterpretation.DropDownHeight = 108;
                    ((System.Windows.Forms.Control)(this.cmbInterpretation)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , cmbInterpretation  , @this.B9Yw( 256 ),
                        @this.B9Yw( 107 ) - @this.B9Yw( 24 )
                    );
                    // Set to -1 while the list is still empty, so nothing is selected until Read
                    // assigns the model's index.
                    this.cmbInterpretation.SelectedIndex = -1;

                    this.cmbInterpretation.Items.Add( LorlaRel.NDK.__Global._rsrc(
                        LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULT
                    )) ;
                    this.cmbInterpretation.Items.Add( LorlaRel.NDK.__Global._rsrc(
                        LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_PIXEL
                    )) ;
                    this.cmbInterpretation.Items.Add( LorlaRel.NDK.__Global._rsrc(
                        LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_GRID
                    )) ;
                    ((System.Windows.Forms.Control)(this.cmbInterpretation)).TabIndex = 4;
                    ((System.Windows.Forms.Control)(this.cmbInterpretation)).Visible = true;
                }

                // top returns to the bottom of chkMultipassRendering, so the scope row and
                // chkUseConfig continue the left column.
                top = (this.chkMultipassRendering).Top + (this.chkMultipassRendering).Height;

                // Vector layers get a scope row 9 below the last check box. cmbScope is given to
                // G9vN.p9XR after its selection is cleared.
                if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector  )
                {
                    top += @this.B9Yw( 9 );

                    ((System.Windows.Forms.Control)(this.lblScope)).Top                                          = top;
                    this.lblScope.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCOPE ) ;
                   ((System.Windows.Forms.Control)(this.lblScope)).Size = ((System.Windows.Forms.Control)(this.lblScope)).PreferredSize;
                    __Global.PlaceControl(
                        rtl , null , lblScope  , @this.B9Yw( 16 ), this.lblScope.Width
                    );
                    top += ((System.Windows.Forms.Control)(this.lblScope)).Height + @this.B9Yw( 2 );

                    ((System.Windows.Forms.Control)(this.cmbScope)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , cmbScope  , @this.B9Yw( 16 ), -1
                    );
                    this.cmbScope.SelectedIndex = -1; ;
                    @this.G9vN.p9XR( cmbScope ) ;

                    ((System.Windows.Forms.Control)(this.cmbScope)).TabIndex                                          =  5;
                    top = (this.cmbScope).Top + (this.cmbScope).Height;
                }
                else
                    top = (this.chkMultipassRendering).Top + (this.chkMultipassRendering).Height;
                // Both branches leave top at the bottom of the last left-column control, so
                // chkUseConfig is placed 3 below it. It is 304 wide where the other check boxes
                // are 182.
                top += @this.B9Yw( 3 );

                ((System.Windows.Forms.Control)(this.chkUseConfig)).Top = top;
                this.chkUseConfig.Text = LorlaRel.NDK.__Global._rsrc(
                    LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USECONFIG
                ) ;

                ((System.Windows.Forms.Control)(this.chkUseConfig)).Size = ((System.Windows.Forms.Control)(this.chkUseConfig)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , chkUseConfig  , @this.B9Yw( 16 ), @this.B9Yw( 304 )
                );
               ((System.Windows.Forms.Control)(this.chkUseConfig)).TabIndex = 6;
                top += (this.chkUseConfig).Height;

                // A 16 gap becomes bottom padding, and the paint group's height is set to the
                // final top.
                top += @this.B9Yw( 16 );
                ((System.Windows.Forms.Control)(this.gbxPaint)).Height = top;

                // The aggregation group is placed 4 below the paint group, while other groups are
                // 8 apart. Its content again starts 24 from its top, with the method label and
                // combo on the first two rows.
                if ( this.G9vN.v9X0.IsVector  )
                {
                    ((System.Windows.Forms.Control)(@this.gbxAggregation)).Top = ((System.Windows.Forms.Control)(this.gbxPaint)).Top + ((System.Windows.Forms.Control)(this.gbxPaint)).Height + @this.B9Yw( 4 );
                    ((System.Windows.Forms.Control)(@this.gbxAggregation)).Height                                          = @this.B9Yw( 512 );
                    __Global.PlaceControl(
                        rtl , null , gbxAggregation  , @this.B9Yw( 8 ), @this.B9Yw( 380 )
                    );
                    ((System.Windows.Forms.Control)(this.gbxAggregation)).Anchor = sn;

                    this.gbxAggregation.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AGGREGATION ) ;
                    top = @this.B9Yw( 24 );
                    ((System.Windows.Forms.Control)(this.lblAggregationMethod)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , lblAggregationMethod  , @this.B9Yw( 16 ), this.lblAggregationMethod.Width
                    );
                    this.lblAggregationMethod.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AGGR_METHOD ) ;
                    ((System.Windows.Forms.Control)(this.lblAggregationMethod)).Size = ((System.Windows.Forms.Control)(this.lblAggregationMethod)).PreferredSize;
                    top += ((System.Windows.Forms.Control)(this.lblAggregationMethod)).Height + @this.B9Yw( 2 );

                    ((System.Windows.Forms.Control)(this.cmbAggregationMethod)).Top                                          = top;
                    this.cmbAggregationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList ;

                    __Global.PlaceControl(
                        rtl , null , cmbAggregationMethod  , @this.B9Yw( 16 ), -1 
                    );

                    // BeginUpdate and EndUpdate wrap the filling so the list is redrawn once.
                    // Index 0 is the off entry and each later index i+1 holds the caption for
                    // factory name Names[i]. Read adds 1 and Write and updateAggregation subtract
                    // 1 to convert between the two.
                    cmbAggregationMethod.BeginUpdate() ;
                    cmbAggregationMethod.SelectedIndex = -1;

                    cmbAggregationMethod.Items.Add( LorlaRel.NDK.__Global._rsrc(
                        LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF
                    )) ;

                    #region Aggregation List
                    {
                        System.String l_str;
                        LorlaRel.NDK.DRAROVEL_DynamicAggregatorAbstract l_ag;

                        // The loop runs from 0 to Names.Count - 1, so an empty Names list leaves
                        // only the off entry. For each name a temporary aggregator is created for
                        // this layer just to read its Caption, and the finally block frees it even
                        // if adding the caption throws.
                        for( int i = 0; i <= LorlaRel.NDK.DRAROVEL_DynamicAggregatorFactory.Names.Count - 1; ++i )
                        {
                            l_str = LorlaRel.NDK.DRAROVEL_DynamicAggregatorFactory.Names[i];
                            l_ag = LorlaRel.NDK.DRAROVEL_DynamicAggregatorFactory.CreateInstance(
                                l_str, this.G9vN.v9X0.Layer as LorlaRel.NDK.DRAROVEL_LayerVector
                            ) ;
                            try {
                                cmbAggregationMethod.Items.Add( l_ag.Caption ) ;
                            }
                            finally {
                                object l_obj = l_ag ;
                                LorlaRel.RTL.__Global.FreeObject( ref l_obj ) ;
                            }
                        }
                    }
                    #endregion
                    cmbAggregationMethod.EndUpdate() ;

                    ((System.Windows.Forms.Control)(this.cmbAggregationMethod)).Visible = true;
                    // Off (index 0) is selected before the SelectedIndexChanged handler is
                    // attached, so this first selection does not call doAggregateChange while the
                    // page is still being built.
                    cmbAggregationMethod.SelectedIndex = 0 ;

                   (this.cmbAggregationMethod).SelectedIndexChanged += new System.EventHandler(doAggregateChange);

                    // The radius and threshold labels share one row, radius at offset 16 and
                    // threshold at 136. Their inputs share the next row at the same offsets, each
                    // 107 wide.
                    top += ((System.Windows.Forms.Control)(this.cmbAggregationMethod)).Height + @this.B9Yw( 8 );
                    ((System.Windows.Forms.Control)(this.lblAggregationRadius)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , lblAggregationRadius  , @this.B9Yw( 16 ),this.lblAggregationRadius.Width
                    );
                    this.lblAggregationRadius.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AGGR_RADIUS ) ;
                    ((System.Windows.Forms.Control)(this.lblAggregationRadius)).Size = ((System.Windows.Forms.Control)(this.lblAggregationRadius)).PreferredSize;

                    ((System.Windows.Forms.Control)(this.lblAggregationThreshold)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , lblAggregationThreshold  , @this.B9Yw( 136 ), this.lblAggregationThreshold.Width
                    );
                    this.lblAggregationThreshold.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AGGR_THRESHOLD ) ;
                    ((System.Windows.Forms.Control)(this.lblAggregationThreshold)).Size = ((System.Windows.Forms.Control)(this.lblAggregationThreshold)).PreferredSize;

                    top += ((System.Windows.Forms.Control)(this.lblAggregationThreshold)).Height + @this.B9Yw( 2 );
                    ((System.Windows.Forms.Control)(this.cmbAggregationRadius)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , cmbAggregationRadius  , @this.B9Yw( 16 ), @this.B9Yw( 107 )
                    );
                    ((System.Windows.Forms.Control)(this.cmbAggregationRadius)).Anchor                                          = sn;
                    // FillAggregation fills the radius choices, and the combo's CustomEvent is
                    // routed to O9Ys.
                    this.cmbAggregationRadius.FillAggregation() ;

                   (this.cmbAggregationRadius).CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);
                    ((System.Windows.Forms.Control)(this.edtAggregationThreshold)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , edtAggregationThreshold  , @this.B9Yw( 136 ), @this.B9Yw( 107 )
                    );

                   (this.edtAggregationThreshold).TextChanged += new System.EventHandler(doControlChange);

                    // Threshold edits call doControlChange on every text change, which forwards to
                    // the model's DoControlChange. The validator is set up for whole numbers
                    // (Precision 0) from 0 to 2147483647, the largest Int32.
                    this.vvAggregationThreshold = (System.Object)(new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper( this.edtAggregationThreshold )) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
                    vvAggregationThreshold.MinVal = 0;
                    vvAggregationThreshold.MaxVal = 2147483647;
                    vvAggregationThreshold.Precision = 0;
                    top += ((System.Windows.Forms.Control)(this.edtAggregationThreshold)).Height + @this.B9Yw( 16 );

                    ((System.Windows.Forms.Control)(this.gbxAggregation)).Height = top;
                }

                // The info group goes 8 below the aggregation group when IsVector is true and 8
                // below the paint group otherwise.
                if ( this.G9vN.v9X0.IsVector  )
                    ((System.Windows.Forms.Control)(@this.gbxInfo)).Top = ((System.Windows.Forms.Control)(this.gbxAggregation)).Top + ((System.Windows.Forms.Control)(this.gbxAggregation)).Height + @this.B9Yw( 8 );
                else
                    ((System.Windows.Forms.Control)(@this.gbxInfo)).Top = ((System.Windows.Forms.Control)(this.gbxPaint)).Top + ((System.Windows.Forms.Control)(this.gbxPaint)).Height + @this.B9Yw( 8 );
                ((System.Windows.Forms.Control)(@this.gbxInfo)).Height = @this.B9Yw( 512 );
                __Global.PlaceControl(
                    rtl , null , gbxInfo  , @this.B9Yw( 8 ), @this.B9Yw( 380 )
                );
                ((System.Windows.Forms.Control)(this.gbxInfo)).Anchor = sn;

                this.gbxInfo.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_INFO ) ;
                ((System.Windows.Forms.Control)(this.gbxInfo)).TabIndex = 2;
                top = @this.B9Yw( 24 );
                ((System.Windows.Forms.Control)(this.lblInfo)).Top                                          = top;
                this.lblInfo.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INFO ) ;
                ((System.Windows.Forms.Control)(this.lblInfo)).Size = ((System.Windows.Forms.Control)(this.lblInfo)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , lblInfo  , @this.B9Yw( 16 ), this.lblInfo.Width
                );
                top += ((System.Windows.Forms.Control)(this.lblInfo)).Height + @this.B9Yw( 2 );

                ((System.Windows.Forms.Control)(this.edtInfo)).Top                                          = top;
                ((System.Windows.Forms.Control)(this.edtInfo)).Height                                         = @this.B9Yw( 64 );
                __Global.PlaceControl(
                    rtl , null , edtInfo  , @this.B9Yw( 16 ), -1
                );
                // Info and comments are both 64-high multiline boxes with vertical scroll bars.
                // Info is read-only and is filled from FileInformation by Read. Comments are
                // editable and are copied back by Write.
                this.edtInfo.Multiline = true;
                this.edtInfo.Text = "";
                this.edtInfo.ReadOnly = true;
                this.edtInfo.WordWrap = true;
                this.edtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;

               ((System.Windows.Forms.Control)(this.edtInfo)).TabIndex                                          =  0;
                top += ((System.Windows.Forms.Control)(this.edtInfo)).Height + @this.B9Yw( 8 );
                ((System.Windows.Forms.Control)(this.lblComments)).Top                                          = top;
                this.lblComments.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COMMENTS ) ;
                ((System.Windows.Forms.Control)(this.lblComments)).Size = ((System.Windows.Forms.Control)(this.lblComments)).PreferredSize;
                __Global.PlaceControl(
                    rtl , null , lblComments  , @this.B9Yw( 16 ), this.lblComments.Width 
                );
                top += ((System.Windows.Forms.Control)(this.lblComments)).Height + @this.B9Yw( 2 );

                ((System.Windows.Forms.Control)(this.edtComments)).Top                                          = top;
                ((System.Windows.Forms.Control)(this.edtComments)).Height                                         = @this.B9Yw( 64 );
                __Global.PlaceControl(
                    rtl , null , edtComments  , @this.B9Yw( 16 ), -1
                );
                this.edtComments.Multiline = true;
                this.edtComments.WordWrap = true;
                this.edtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;

               ((System.Windows.Forms.Control)(this.edtComments)).TabIndex                                          =  1;
                top += ((System.Windows.Forms.Control)(this.edtComments)).Height + @this.B9Yw( 8 );

                if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector  )
                {
                    ((System.Windows.Forms.Control)(this.lblCodePage)).Top = top;
                    this.lblCodePage.Text = LorlaRel.NDK.__Global._rsrc(
                        LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CODEPAGE
                    ) ;
                    ((System.Windows.Forms.Control)(this.lblCodePage)).Size = ((System.Windows.Forms.Control)(this.lblCodePage)).PreferredSize;
                    __Global.PlaceControl(
                        rtl , null , lblCodePage  , @this.B9Yw( 16 ), this.lblCodePage.Width 
                    );
                    top += ((System.Windows.Forms.Control)(this.lblCodePage)).Height + @this.B9Yw( 2 );

                    ((System.Windows.Forms.Control)(this.edtCodePage)).Top                                          = top;
                    __Global.PlaceControl(
                        rtl , null , edtCodePage  , @this.B9Yw( 16 ), @this.B9Yw( 72 )
                    );
                    ((System.Windows.Forms.Control)(this.edtCodePage)).TabIndex                                          =  2;
                    // The code page field takes the next row in the info group for vector layers.
                    // Its validator allows 0 to 65535, and Write stores the value floored with
                    // FloorS.
                    this.vvCodePage = (System.Object)(new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper( this.edtCodePage )) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
                    vvCodePage.MinVal = 0;
                    vvCodePage.MaxVal = 65535;
                    // With the code page row the group ends with a 16 gap. Without it, gbxInfo
                    // ends with the 8 gap left after edtComments.
                    top += ((System.Windows.Forms.Control)(this.edtCodePage)).Height + @this.B9Yw( 16 );
                }
                ((System.Windows.Forms.Control)(this.gbxInfo)).Height     = top;
            }
            ((System.Windows.Forms.Control)(this.gbxInfo)).ResumeLayout( false );
            ((System.Windows.Forms.Control)(this.gbxPaint)).ResumeLayout( false );
            ((System.Windows.Forms.Control)(this.gbxParams)).ResumeLayout( false );
            ((System.Windows.Forms.Control)(this.Panel)).ResumeLayout( false );
            #endregion
        }

        #endregion // Designer

        /// <summary>
        /// Prepares the page in a fixed order: base.init first, then S9Y4 with the general-page
        /// title resource, then generalMvc is taken from G9vN.v9X0.General and doCallback is
        /// registered as its Callback. initControls comes last because it reads G9vN.v9X0 and wires
        /// handlers that call into generalMvc.
        /// </summary>
        protected internal override void init()
        {
            base.init() ;
            this.S9Y4( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_GENERAL ) ) ;
            generalMvc = this.G9vN.v9X0.General ;
            generalMvc.Callback = new LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEvent( doCallback ) ;
            this.initControls() ;
        }

        /// <summary>
        /// Copies model values into the controls. Fields shared by all layers come first. Vector
        /// layers add scope, code page and the aggregation settings, and grid or pixel layers set
        /// the interpretation index. The copy runs between R9Yx and f9YM, with f9YM in finally so
        /// it still runs when a property read or assignment throws.
        /// </summary>
        public override void Read()
        {
            this.R9Yx() ;
            try
            {
                edtPath.Text = generalMvc.Path ;
                edtName.Text = generalMvc.Name ;
                edtCaption.Text = generalMvc.Caption ;
                edtCS.Text = generalMvc.CS.FriendlyName ;
                chkBasemap.Checked = generalMvc.Basemap ;
                chkCachedPaint.Checked = generalMvc.CachedPaint ;
                chkIgnoreShapeParams.Checked = generalMvc.IgnoreShapeParams ;
                chkMultipassRendering.Checked = generalMvc.MultipassRendering ;
                vvTransparency.Value = generalMvc.Transparency ;
                edtInfo.Text = generalMvc.FileInformation ;
                edtComments.Text = generalMvc.Comments ;
                if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector )
                {
                    cmbScope.Text = generalMvc.Scope ;
                    vvCodePage.Value = generalMvc.CodePage ;
                    // Turns the stored aggregation name into a combo index by adding 1 for the off
                    // entry. With Names = [A, B] and a stored "B", IndexOf gives 1 and index 2 is
                    // selected. A name that is not in Names gives -1 and selects 0.
                    int idx = LorlaRel.NDK.DRAROVEL_DynamicAggregatorFactory.Names.IndexOf( generalMvc.AggregationMethod ) ;
                    if ( idx > -1 )
                        cmbAggregationMethod.SelectedIndex = idx + 1 ;
                    else
                        cmbAggregationMethod.SelectedIndex = 0 ;
                    cmbAggregationRadius.Value = generalMvc.AggregationRadius ;
                    vvAggregationThreshold.Value = generalMvc.AggregationThreshold ;
                }
                else if ( this.G9vN.v9X0.IsGrid )
                    cmbInterpretation.SelectedIndex = generalMvc.Interpretation ;
                else if ( this.G9vN.v9X0.IsPixel )
                    cmbInterpretation.SelectedIndex = generalMvc.Interpretation ;
                chkUseConfig.Checked = generalMvc.UseConfig ;
            }
            finally
            {
                this.f9YM() ;
            }
            // Index 0 is what initControls already selected, so on a first read assigning 0 is not
            // a change and doAggregateChange is not reached. The model's DoAggregateChange is
            // called directly so the off state is applied too. This call sits after f9YM, outside
            // the R9Yx bracket.
            if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector && cmbAggregationMethod.SelectedIndex == 0 )
                generalMvc.DoAggregateChange() ;
        }

        /// <summary>
        /// Copies the editable controls back to the model; path, name, file information and
        /// coordinate system are not written here. Numeric validator values are floored with FloorS
        /// before being stored. The layer-kind tests match those in Read, so each branch writes
        /// only the controls that the same branch reads.
        /// </summary>
        public override void Write()
        {
            generalMvc.Caption = edtCaption.Text ;
            generalMvc.Basemap = chkBasemap.Checked ;
            generalMvc.CachedPaint = chkCachedPaint.Checked ;
            generalMvc.IgnoreShapeParams = chkIgnoreShapeParams.Checked ;
            generalMvc.MultipassRendering = chkMultipassRendering.Checked ;
            generalMvc.Transparency = LorlaRel.RTL.__Global.FloorS( vvTransparency.Value ) ;
            generalMvc.Comments = edtComments.Text ;
            if ( this.G9vN.v9X0.Layer is LorlaRel.NDK.DRAROVEL_LayerVector )
            {
                generalMvc.Scope = cmbScope.Text ;
                generalMvc.CodePage = LorlaRel.RTL.__Global.FloorS( vvCodePage.Value ) ;
                // Turns the combo index back into a factory name by subtracting 1, so index 2
                // stores Names[1]. Any other index stores the combo's Text instead, which at index
                // 0 is the off caption.
                if ( cmbAggregationMethod.SelectedIndex > 0 )
                    generalMvc.AggregationMethod = LorlaRel.NDK.DRAROVEL_DynamicAggregatorFactory.Names[ cmbAggregationMethod.SelectedIndex - 1 ] ;
                else
                    generalMvc.AggregationMethod = cmbAggregationMethod.Text ;
                generalMvc.AggregationRadius = cmbAggregationRadius.Value ;
                generalMvc.AggregationThreshold = LorlaRel.RTL.__Global.FloorS( vvAggregationThreshold.Value ) ;
            }
            else if ( this.G9vN.v9X0.IsGrid )
                generalMvc.Interpretation = cmbInterpretation.SelectedIndex ;
            else if ( this.G9vN.v9X0.IsPixel )
                generalMvc.Interpretation = cmbInterpretation.SelectedIndex ;
            generalMvc.UseConfig = chkUseConfig.Checked ;
        }

        /// <summary>
        /// Removes any text highlight in the transparency combo's edit part by setting
        /// SelectionLength to 0. The null test lets it be called before initControls has created
        /// the combo.
        /// </summary>
        public void ClearTransparencySelection()
        {
            if ( cmbTransparency != null )
                cmbTransparency.SelectionLength = 0 ;
        }

        /// <summary>
        /// Handles model callbacks: code 1 opens the coordinate-system selection and code 3
        /// refreshes the aggregation fields. Any other code is ignored.
        /// </summary>
        protected internal void doCallback( object _sender, LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEventArgs _e )
        {
            switch ( _e.Code )
            {
                case 1:
                    selectCS() ;
                    break ;
                case 3:
                    updateAggregation() ;
                    break ;
            }
        }

        /// <summary>
        /// Forwards the button click to the model without opening anything here.
        /// </summary>
        protected internal void doCSClick( object _sender, System.EventArgs _e )
        {
            generalMvc.DoCSClick() ;
        }

        /// <summary>
        /// Forwards threshold text changes to the model.
        /// </summary>
        protected internal void doControlChange( object _sender, System.EventArgs _e )
        {
            generalMvc.DoControlChange() ;
        }

        /// <summary>
        /// Forwards method selection changes to the model. Within this class, updateAggregation is
        /// reached only through doCallback with code 3.
        /// </summary>
        protected internal void doAggregateChange( object _sender, System.EventArgs _e )
        {
            generalMvc.DoAggregateChange() ;
        }

        /// <summary>
        /// Hands the owning legend form to the base class; no controls are built until init runs.
        /// </summary>
        public GeneralLegendPage( LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm _form ) : base( _form )
        {
        }

        /// <summary>
        /// Shows the coordinate-system dialog with the model's current system and G9vN.O9KL, and
        /// keeps the dialog's CS only when the result is OK. cs starts as the current system, so
        /// for any other result the lines after Execute write the same system back. Those lines
        /// read cs as the callback left it, then refresh edtCS with its FriendlyName.
        /// </summary>
        internal void selectCS()
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlContext context = new LorlaRel.NDK.PVL.DRAROVEL_PvlContext( this ) ;
            LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem dlg = new LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem( context ) ;
            LorlaRel.NDK.DRAROVEL_CSCoordinateSystem cs = generalMvc.CS ;
            dlg.Execute(
                generalMvc.CS,
                this.G9vN.O9KL,
                new System.Action<LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult>( ( _modal_result ) =>
                {
                    if ( _modal_result == LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK )
                        cs = dlg.CS ;
                } )
            ) ;
            generalMvc.CS = cs ;
            edtCS.Text = cs.FriendlyName ;
        }

        /// <summary>
        /// Enables the radius and threshold inputs when a real method (index above 0) is selected
        /// and disables them for off. The combo's Tag remembers the last index handled, so defaults
        /// are loaded only when the index changes. On the first call Tag is null, so index 2 loads
        /// the defaults of Names[1]. A repeat call with 2 keeps the user's edits, and going to 0
        /// and back to 2 loads the defaults again.
        /// </summary>
        internal void updateAggregation()
        {
            if ( cmbAggregationMethod.SelectedIndex > 0 )
            {
                ((System.Windows.Forms.Control)(this.lblAggregationThreshold)).Enabled = true ;
                ((System.Windows.Forms.Control)(this.edtAggregationThreshold)).Enabled = true ;
                ((System.Windows.Forms.Control)(this.lblAggregationRadius)).Enabled = true ;
                ((System.Windows.Forms.Control)(this.cmbAggregationRadius)).Enabled = true ;
                LorlaRel.NDK.DRAROVEL_DynamicAggregatorAbstract l_ag ;
                string l_str = LorlaRel.NDK.DRAROVEL_DynamicAggregatorFactory.Names[ cmbAggregationMethod.SelectedIndex - 1 ] ;
                if ( !System.Object.Equals( ((System.Windows.Forms.Control)(this.cmbAggregationMethod)).Tag, cmbAggregationMethod.SelectedIndex ) )
                {
                    // A temporary aggregator for this layer supplies the default radius text and
                    // threshold. A null instance leaves both fields as they are, and the finally
                    // block frees the instance in either case.
                    l_ag = LorlaRel.NDK.DRAROVEL_DynamicAggregatorFactory.CreateInstance(
                        l_str, this.G9vN.v9X0.Layer as LorlaRel.NDK.DRAROVEL_LayerVector
                    ) ;
                    try
                    {
                        if ( l_ag != null )
                        {
                            cmbAggregationRadius.Value = l_ag.RadiusAsText ;
                            vvAggregationThreshold.Value = l_ag.Threshold ;
                        }
                    }
                    finally
                    {
                        object l_obj = l_ag ;
                        LorlaRel.RTL.__Global.FreeObject( ref l_obj ) ;
                    }
                }
            }
            else
            {
                ((System.Windows.Forms.Control)(this.lblAggregationThreshold)).Enabled = false ;
                ((System.Windows.Forms.Control)(this.edtAggregationThreshold)).Enabled = false ;
                ((System.Windows.Forms.Control)(this.lblAggregationRadius)).Enabled = false ;
                ((System.Windows.Forms.Control)(this.cmbAggregationRadius)).Enabled = false ;
            }
            ((System.Windows.Forms.Control)(this.cmbAggregationMethod)).Tag = cmbAggregationMethod.SelectedIndex ;
        }
    }
}
