/*
 * Builds and runs the marker page of a legend editing form: a fill group and an outline group of
 * combo boxes, plus an include-in-legend check box, laid out in three columns. init fetches the
 * marker controller from G9vN.v9X0, hooks its callback, and then builds the groups in a fixed
 * order, because each block is placed below the one before it. Read loads the marker parameters
 * into the controls as text, and Write stores them back. Combo-box changes are forwarded to the
 * controller's Do methods. The controller's callback writes the controls back, redraws the preview
 * layer, and enables or disables controls according to the chosen symbol kind or bitmap.
 */
using System;

using LorlaRel.NDK;
using WinForms = LorlaRel.NDK.WinForms;

namespace Internal
{
	internal class MarkerLegendPage : VX6
	{
		/// <summary>
		/// Controller shared by every handler on this page; it is assigned in init, so no member
		/// that reads it may run before init.
		/// </summary>
		private DRAROVEL_ControlLegendFormMVC_Marker marker;
		private System.Windows.Forms.CheckBox chkShowLegend;
		private System.Windows.Forms.GroupBox gbMarker;
		private System.Windows.Forms.GroupBox gbOutline;
		private System.Windows.Forms.Label lblStyle;
		private WinForms.DRAROVEL_SymbolComboBox cmbStyle;
		private System.Windows.Forms.Label lblColor;
		private WinForms.DRAROVEL_ColorComboBox cmbColor;
		private System.Windows.Forms.Label lblSize;
		private WinForms.DRAROVEL_SizeComboBox cmbSize;
		private System.Windows.Forms.Label lblPattern;
		private WinForms.DRAROVEL_PatternComboBox cmbPattern;
		private System.Windows.Forms.Label lblSymbolRotate;
		private WinForms.DRAROVEL_RotationComboBox cmbSymbolRotate;
		private System.Windows.Forms.Label lblOutlineStyle;
		private WinForms.DRAROVEL_PenStyleComboBox cmbOutlineStyle;
		private System.Windows.Forms.Label lblOutlineColor;
		private WinForms.DRAROVEL_ColorComboBox cmbOutlineColor;
		private System.Windows.Forms.Label lblOutlineWidth;
		private WinForms.DRAROVEL_SizeComboBox cmbOutlineWidth;
		private System.Windows.Forms.Label lblOutlinePattern;
		private WinForms.DRAROVEL_PatternComboBox cmbOutlinePattern;
		private System.Windows.Forms.Label lblSmartSize;
		private WinForms.DRAROVEL_SizeComboBox cmbSmartSize;

		/// <summary>
		/// Delegates to the controller, so this is only valid after init has assigned marker.
		/// </summary>
		protected internal override bool fget_HasPreview()
		{
			bool result;

			result = marker.HasPreview;

			return result;
		}
		
		
		/// <summary>
		/// Must run after initOutline, because the check box top is computed from gbOutline's final
		/// Top and Height.
		/// </summary>
		internal void initLegend()
		{
			MarkerLegendPage self = this;
			System.Windows.Forms.RightToLeft rtl = G9vN.RightToLeft;

			chkShowLegend = new System.Windows.Forms.CheckBox();
			Panel.Controls.Add(chkShowLegend);
			// Places the check box B9Yw(8) below the outline group, using the same gap that
			// separates the two groups.
			chkShowLegend.Top = gbOutline.Top + gbOutline.Height + self.B9Yw(8);
			chkShowLegend.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
			chkShowLegend.Size = chkShowLegend.PreferredSize;
			WinForms.__Global.PlaceControl(rtl, null, chkShowLegend, self.B9Yw(16), self.B9Yw(182));
			// Anchoring to the right under right-to-left keeps the box pinned to the reading-start
			// edge when the panel resizes; otherwise it is pinned left.
			if(rtl == System.Windows.Forms.RightToLeft.Yes)
				chkShowLegend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			else
				chkShowLegend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
		}

        /// <summary>
        /// Builds the fill group as two rows of label-over-combo pairs, in columns at offsets
        /// B9Yw(16), B9Yw(136) and B9Yw(256), each combo B9Yw(107) wide. hv is a running vertical
        /// cursor inside the group.
        /// </summary>
        internal void initMarker()
        {
            MarkerLegendPage self = this;
            int hv;

            System.Windows.Forms.RightToLeft rtl = G9vN.RightToLeft;

            gbMarker = new System.Windows.Forms.GroupBox();
            Panel.Controls.Add(gbMarker);
            gbMarker.Top = self.B9Yw(4);
            // Provisional height only; it is replaced at the end by the height the rows actually
            // use.
            gbMarker.Height = self.B9Yw(512);
            WinForms.__Global.PlaceControl(rtl, null, gbMarker, self.B9Yw(8), self.B9Yw(380));
            if(rtl == System.Windows.Forms.RightToLeft.Yes)
                gbMarker.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            else
                gbMarker.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            gbMarker.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_TAB_MARKER);

            lblStyle = new System.Windows.Forms.Label();
            lblColor = new System.Windows.Forms.Label();
            lblPattern = new System.Windows.Forms.Label();


            cmbStyle = new WinForms.DRAROVEL_SymbolComboBox();

            cmbColor = new WinForms.DRAROVEL_ColorComboBox();
            cmbPattern = new WinForms.DRAROVEL_PatternComboBox();

            lblSize = new System.Windows.Forms.Label();
            lblSymbolRotate = new System.Windows.Forms.Label();
            lblSmartSize = new System.Windows.Forms.Label();

            cmbSize = new WinForms.DRAROVEL_SizeComboBox();
            cmbSymbolRotate = new WinForms.DRAROVEL_RotationComboBox();
            cmbSmartSize = new WinForms.DRAROVEL_SizeComboBox();

            // Layout is suspended while children are added and positioned, so the group does not
            // re-layout after every change.
            gbMarker.SuspendLayout();

            gbMarker.Controls.Add(lblStyle);
            gbMarker.Controls.Add(lblColor);
            gbMarker.Controls.Add(lblPattern);
            gbMarker.Controls.Add(cmbStyle);
            gbMarker.Controls.Add(cmbColor);
            gbMarker.Controls.Add(cmbPattern);

            gbMarker.Controls.Add(lblSize);
            gbMarker.Controls.Add(lblSymbolRotate);
            gbMarker.Controls.Add(lblSmartSize);

            gbMarker.Controls.Add(cmbSize);
            gbMarker.Controls.Add(cmbSymbolRotate);
            gbMarker.Controls.Add(cmbSmartSize);


            // With B9Yw values of 24, 2 and 16, a label height of 13 and a combo height of 21, hv
            // goes 24 → 39 → 76 → 91 → 128, and 128 becomes the group height.
            hv = self.B9Yw(24);
            lblStyle.Top = hv;
            lblStyle.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_STYLE);
            // Labels are sized to their text and placed with their own width, so translated texts
            // of any length fit their column.
            lblStyle.Size = lblStyle.PreferredSize;
            WinForms.__Global.PlaceControl(rtl, null, lblStyle, self.B9Yw(16), lblStyle.Width);

            lblColor.Top = hv;
            lblColor.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_COLOR);
            lblColor.Size = lblColor.PreferredSize;
            WinForms.__Global.PlaceControl(rtl, null, lblColor, self.B9Yw(136), lblColor.Width);

            lblPattern.Top = hv;
            lblPattern.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_PATTERN);
            lblPattern.Size = lblPattern.PreferredSize;
            WinForms.__Global.PlaceControl(rtl, null, lblPattern, self.B9Yw(256), lblPattern.Width);

            // The combo row starts two units below the label row; the label height of lblStyle
            // stands in for all three labels in the row.
            hv = hv + lblStyle.Height + self.B9Yw(2);

            cmbStyle.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbStyle, self.B9Yw(16), self.B9Yw(107));
            cmbStyle.Fill();
            // The style and pattern combos share doPatternChange and the Y9Ya custom handler; only
            // their bitmap providers differ (L9Yl and O9YW).
            cmbStyle.SelectedIndexChanged += new EventHandler(doPatternChange);
            cmbStyle.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(Y9Ya);
            cmbStyle.GetBitmapEvent += new WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent(L9Yl);

            cmbColor.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbColor, self.B9Yw(136), self.B9Yw(107));
            // Both color combos in this file are filled with the same (true, true) arguments, so
            // the fill and outline color lists match.
            cmbColor.Fill(true, true);
            cmbColor.SelectedIndexChanged += new EventHandler(doControlChange);
            cmbColor.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(Y9YS);

            cmbPattern.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbPattern, self.B9Yw(256), self.B9Yw(107));
            cmbPattern.Fill(false);
            cmbPattern.SelectedIndexChanged += new EventHandler(doPatternChange);
            cmbPattern.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(Y9Ya);
            cmbPattern.GetBitmapEvent += new WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent(O9YW);

            // Advances past the combo row plus a B9Yw(16) gap before the second label row.
            hv = hv + cmbPattern.Height + self.B9Yw(16);

            lblSize.Top = hv;
            lblSize.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_SIZE);
            lblSize.Size = lblSize.PreferredSize;
            WinForms.__Global.PlaceControl(rtl, null, lblSize, self.B9Yw(16), lblSize.Width);

            lblSymbolRotate.Top = hv;
            lblSymbolRotate.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE);
            lblSymbolRotate.Size = lblSymbolRotate.PreferredSize;
            WinForms.__Global.PlaceControl(rtl, null, lblSymbolRotate, self.B9Yw(136), lblSymbolRotate.Width);

            lblSmartSize.Top = hv;
            lblSmartSize.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_SMART_SIZE);
            lblSmartSize.Size = lblSmartSize.PreferredSize;
            WinForms.__Global.PlaceControl(rtl, null, lblSmartSize, self.B9Yw(256), lblSmartSize.Width);

            hv = hv + lblSize.Height + self.B9Yw(2);

            cmbSize.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbSize, self.B9Yw(16), self.B9Yw(107));
            // The four size combos in this file are filled with different flag sets, so they do
            // not offer the same choices.
            cmbSize.Fill(true, false, true, true);
            cmbSize.SelectedIndexChanged += new EventHandler(doControlChange);
            cmbSize.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);

            cmbSymbolRotate.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbSymbolRotate, self.B9Yw(136), self.B9Yw(107));
            cmbSymbolRotate.Fill(true);
            cmbSymbolRotate.SelectedIndexChanged += new EventHandler(doControlChange);
            cmbSymbolRotate.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(J9Ye);

            cmbSmartSize.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbSmartSize, self.B9Yw(256), self.B9Yw(107));
            cmbSmartSize.Fill(false, false, true, false);
            // Multicast handlers run in subscription order: the controller first handles the
            // smart-size field change, and then the general control change.
            cmbSmartSize.SelectedIndexChanged += new EventHandler(doSmartSizeFieldChange);
            cmbSmartSize.SelectedIndexChanged += new EventHandler(doControlChange);
            cmbSmartSize.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);

            // ResumeLayout(false) lifts the suspension without forcing an immediate layout pass;
            // positions were already set explicitly.
            gbMarker.ResumeLayout(false);
            // The rotation combo height measures the last row, and adding B9Yw(16) leaves bottom
            // padding before the group height is fixed.
            hv = hv + cmbSymbolRotate.Height + self.B9Yw(16);
            gbMarker.Height = hv;
        }

		/// <summary>
		/// Mirrors initMarker for the outline settings. It must run after initMarker, because its
		/// top depends on gbMarker's final height.
		/// </summary>
		internal void initOutline()
		{
			MarkerLegendPage self = this;
			int hv;

			System.Windows.Forms.RightToLeft rtl = G9vN.RightToLeft;

			gbOutline = new System.Windows.Forms.GroupBox();
			Panel.Controls.Add(gbOutline);
			// Stacks the outline group B9Yw(8) below the fill group's measured bottom edge.
			gbOutline.Top = gbMarker.Top + gbMarker.Height + self.B9Yw(8);
			gbOutline.Height = self.B9Yw(512);
			WinForms.__Global.PlaceControl(rtl, null, gbOutline, self.B9Yw(8), self.B9Yw(380));
			if(rtl == System.Windows.Forms.RightToLeft.Yes)
				gbOutline.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			else
				gbOutline.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			gbOutline.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_TAB_OUTLINE);

            lblOutlineStyle = new System.Windows.Forms.Label();
            lblOutlineColor = new System.Windows.Forms.Label();
            lblOutlinePattern = new System.Windows.Forms.Label();

			cmbOutlineStyle = new WinForms.DRAROVEL_PenStyleComboBox();
            cmbOutlineColor = new WinForms.DRAROVEL_ColorComboBox();
			cmbOutlinePattern = new WinForms.DRAROVEL_PatternComboBox();
            lblOutlineWidth = new System.Windows.Forms.Label();
            cmbOutlineWidth = new WinForms.DRAROVEL_SizeComboBox();

			gbOutline.SuspendLayout();

			gbOutline.Controls.Add(lblOutlineStyle);
			gbOutline.Controls.Add(lblOutlineColor);
			gbOutline.Controls.Add(lblOutlinePattern);
			gbOutline.Controls.Add(cmbOutlineStyle);
			gbOutline.Controls.Add(cmbOutlineColor);
			gbOutline.Controls.Add(cmbOutlinePattern);
			gbOutline.Controls.Add(lblOutlineWidth);
			gbOutline.Controls.Add(cmbOutlineWidth);

			hv = self.B9Yw(24);
			lblOutlineStyle.Top = hv;
			lblOutlineStyle.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_STYLE);
			lblOutlineStyle.Size = lblOutlineStyle.PreferredSize;
			WinForms.__Global.PlaceControl(rtl, null, lblOutlineStyle, self.B9Yw(16), lblOutlineStyle.Width);

			lblOutlineColor.Top = hv;
			lblOutlineColor.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_COLOR);
			lblOutlineColor.Size = lblOutlineColor.PreferredSize;
			WinForms.__Global.PlaceControl(rtl, null, lblOutlineColor, self.B9Yw(136), lblOutlineColor.Width);

			lblOutlinePattern.Top = hv;
			lblOutlinePattern.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_PATTERN);
			lblOutlinePattern.Size = lblOutlinePattern.PreferredSize;
			WinForms.__Global.PlaceControl(rtl, null, lblOutlinePattern, self.B9Yw(256), lblOutlinePattern.Width);

			// Same cursor scheme as the fill group: label row, then the combo row two units lower.
			hv = hv + lblOutlineStyle.Height + self.B9Yw(2);

			cmbOutlineStyle.Top = hv;
			WinForms.__Global.PlaceControl(rtl, null, cmbOutlineStyle, self.B9Yw(16), self.B9Yw(107));
            cmbOutlineStyle.Fill(false);
			// Outline style and outline pattern both route to doOPatternChange, which keeps them
			// apart from the fill-side doPatternChange.
			cmbOutlineStyle.SelectedIndexChanged += new EventHandler(doOPatternChange);
			cmbOutlineStyle.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(Y9Ya);
			cmbOutlineStyle.GetBitmapEvent += new WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent(d9Yq);

            cmbOutlineColor.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbOutlineColor, self.B9Yw(136), self.B9Yw(107));
            cmbOutlineColor.Fill(true, true);
			cmbOutlineColor.SelectedIndexChanged += new EventHandler(doControlChange);
			cmbOutlineColor.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(Y9YS);

			cmbOutlinePattern.Top = hv;
			WinForms.__Global.PlaceControl(rtl, null, cmbOutlinePattern, self.B9Yw(256), self.B9Yw(107));
            cmbOutlinePattern.Fill(false);
			cmbOutlinePattern.SelectedIndexChanged += new EventHandler(doOPatternChange);
			cmbOutlinePattern.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(Y9Ya);
			cmbOutlinePattern.GetBitmapEvent += new WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent(O9YW);

			// The second row holds only the width label and combo, in the first column.
			hv = hv + cmbOutlinePattern.Height + self.B9Yw(16);

			lblOutlineWidth.Top = hv;
			lblOutlineWidth.Text = __Global._rsrc(__Global.GIS_RS_LEGEND_PRM_WIDTH);
			lblOutlineWidth.Size = lblOutlineWidth.PreferredSize;
			WinForms.__Global.PlaceControl(rtl, null, lblOutlineWidth, self.B9Yw(16), lblOutlineWidth.Width);

            hv = hv + lblOutlineWidth.Height + self.B9Yw(2);

            cmbOutlineWidth.Top = hv;
            WinForms.__Global.PlaceControl(rtl, null, cmbOutlineWidth, self.B9Yw(16), self.B9Yw(107));
            cmbOutlineWidth.Fill(false, true, true, true);
            cmbOutlineWidth.SelectedIndexChanged += new EventHandler(doControlChange);
            cmbOutlineWidth.CustomEvent += new WinForms.DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);

			gbOutline.ResumeLayout(false);
            // As in the fill group, the group height is shrunk to the measured content plus
            // B9Yw(16).
            hv = hv + cmbOutlineWidth.Height + self.B9Yw(16);

			gbOutline.Height = hv;
		}

		/// <summary>
		/// The order matters. The base is initialised first, the callback is attached before any
		/// control exists, and the three builders run top to bottom because each reads the geometry
		/// of the previous block.
		/// </summary>
		protected internal override void init()
		{
			MarkerLegendPage self = this;

			base.init();
            // Sets the page title from the marker-page resource string.
            self.S9Y4(__Global._rsrc(__Global.GIS_RS_LEGEND_PAG_MARKER));

			// The page holds no parameter state of its own; every value is read from and written
			// to this controller's ParamsMarker.
			marker = G9vN.v9X0.Marker;
			marker.Callback = new DRAROVEL_ControlLegendCallbackEvent(doCallback);
			self.initMarker();
			self.initOutline();
            self.initLegend();
		}


		/// <summary>
		/// Loads all eleven parameters into the controls as text, then asks the controller to
		/// recompute the pattern, outline pattern and smart-size state that depends on them.
		/// </summary>
		public override void Read()
		{
			MarkerLegendPage self = this;

            // R9Yx and f9YM bracket the loading; the finally block makes sure f9YM runs even when
            // a setter or controller call throws.
            self.R9Yx();
			try
			{
				chkShowLegend.Checked = marker.ParamsMarker.ShowLegend;
                cmbStyle.Value = marker.ParamsMarker.StyleAsText;
                cmbColor.Value = marker.ParamsMarker.ColorAsText;
				cmbPattern.Value = marker.ParamsMarker.PatternAsText;
				cmbSymbolRotate.Value = marker.ParamsMarker.SymbolRotateAsText;
				cmbSize.Value = marker.ParamsMarker.SizeAsText;
				cmbOutlineStyle.Value = marker.ParamsMarker.OutlineStyleAsText;
				cmbOutlineWidth.Value = marker.ParamsMarker.OutlineWidthAsText;
				cmbOutlineColor.Value = marker.ParamsMarker.OutlineColorAsText;
				cmbOutlinePattern.Value = marker.ParamsMarker.OutlinePatternAsText;
				cmbSmartSize.Value = marker.ParamsMarker.SmartSizeAsText;

				// These are the same controller methods the combo events reach, so the dependent
				// state matches what a user edit would produce.
				marker.DoPatternChange();
				marker.DoOPatternChange();
				marker.DoSmartSizeFieldChange();
			}
			finally
			{
				self.f9YM();
			}
		}

		/// <summary>
		/// Exact inverse of Read: the same eleven properties, each copied from its control as text.
		/// It does not trigger the controller's Do methods.
		/// </summary>
		public override void Write()
		{
			marker.ParamsMarker.ShowLegend = chkShowLegend.Checked;
			marker.ParamsMarker.StyleAsText = cmbStyle.Value;
			marker.ParamsMarker.ColorAsText = cmbColor.Value;
			marker.ParamsMarker.PatternAsText = cmbPattern.Value;
			marker.ParamsMarker.SymbolRotateAsText = cmbSymbolRotate.Value;
			marker.ParamsMarker.SizeAsText = cmbSize.Value;
			marker.ParamsMarker.OutlineStyleAsText = cmbOutlineStyle.Value;
			marker.ParamsMarker.OutlineWidthAsText = cmbOutlineWidth.Value;
			marker.ParamsMarker.OutlineColorAsText = cmbOutlineColor.Value;
			marker.ParamsMarker.OutlinePatternAsText = cmbOutlinePattern.Value;
			marker.ParamsMarker.SmartSizeAsText = cmbSmartSize.Value;
		}

		/// <summary>
		/// Preview setup is left entirely to the controller.
		/// </summary>
		public override void PreparePreview(IGIS_Viewer _viewer)
		{
			marker.PreparePreview(_viewer);
		}

		
		/// <summary>
		/// Redraws the preview from the current parameters. If the preview viewer w9YN is empty,
		/// A9Yk stays disabled and nothing is written.
		/// </summary>
		public override void UpdatePreview()
		{
			G9vN.A9Yk.Enabled = false;
			if(G9vN.w9YN.IsEmpty)
				return;

			G9vN.A9Yk.Enabled = true;

			// Only the first item of the preview viewer is updated.
			DRAROVEL_Layer lay = G9vN.w9YN.Items[0] as DRAROVEL_Layer;

			DRAROVEL_ParamsSectionVector  parsv = lay.Params as DRAROVEL_ParamsSectionVector;

			// Copies the marker settings into the layer's vector section before the other parts
			// are cleared.
			marker.SectionWrite(parsv);

			// Labels, chart rendering, chart values and the query are blanked, so the preview
			// shows only the marker.
			parsv.Labels.Value = "";
			parsv.Labels.Field = "";
			parsv.Render.Chart = "";
			parsv.Chart.Values = "";
			parsv.Query = "";

			DRAROVEL_ParamsSection par = lay.Params;
			// Zoom and scale limits are opened to the range 0 to 1.7e+308, so the preview layer is
			// drawn at any zoom or scale.
			par.MinZoom = 0.0 ;
			par.MaxZoom = 1.7e+308;
			par.MinScale = 0.0;
			par.MaxScale = 1.7e+308;


			// Each value is passed through the matching normalize helper together with its text
			// form, and the result replaces the value; size and outline width also take the viewer
			// and a limit (480 and 180).
			parsv.Marker.Color = WinForms.__Global.normalize_color( parsv.Marker.Color, parsv.Marker.ColorAsText );
			parsv.Marker.OutlineColor = WinForms.__Global.normalize_color( parsv.Marker.OutlineColor, parsv.Marker.OutlineColorAsText );
			parsv.Marker.Size = WinForms.__Global.normalize_size( G9vN.w9YN as IGIS_Viewer, parsv.Marker.Size, parsv.Marker.SizeAsText, 480 );
			parsv.Marker.OutlineWidth = WinForms.__Global.normalize_size( G9vN.w9YN as IGIS_Viewer, parsv.Marker.OutlineWidth, parsv.Marker.OutlineWidthAsText, 180 );
			parsv.Marker.SymbolRotate = WinForms.__Global.normalize_angle( parsv.Marker.SymbolRotate, parsv.Marker.SymbolRotateAsText );
		}

		/// <summary>
		/// Handles notifications from the controller. Unless J9YB() returns true, the controls are
		/// first written back and the preview redrawn; then the code picks which enable-state
		/// refresh runs.
		/// </summary>
		protected internal void doCallback(object _sender, DRAROVEL_ControlLegendCallbackEventArgs _e)
		{
			MarkerLegendPage self = this;

			if(!self.J9YB())
			{
				Write();
				UpdatePreview();
			}

			switch( _e.Code )
			{
				// Code 60 calls updateSymbol, code 100 refreshes both groups, and code 130
				// refreshes only the outline group; any other code gets the write and preview step
				// alone.
				case 60: updateSymbol(); break;
				case 100: updateMarkerState(); updateOutlineState(); break;
				case 130: updateOutlineState(); break;
			}
		}

		/// <summary>
		/// Thin forwarder from the style and pattern combos to the controller.
		/// </summary>
		protected internal void doPatternChange(object _sender, EventArgs _e)
		{
			marker.DoPatternChange();
		}

        /// <summary>
        /// Reached only from cmbSmartSize, before doControlChange in the same event.
        /// </summary>
        protected internal void doSmartSizeFieldChange(object _sender, EventArgs _e)
		{
			marker.DoSmartSizeFieldChange();
		}

		/// <summary>
		/// Shared by the color, size, rotation and outline width combos.
		/// </summary>
		protected internal void doControlChange(object _sender, EventArgs _e)
		{
			marker.DoControlChange();
		}

		/// <summary>
		/// Reached from the outline style and outline pattern combos.
		/// </summary>
		protected internal void doOPatternChange(object _sender, EventArgs _e)
		{
			marker.DoOPatternChange();
		}
		/// <summary>
		/// Passes the owning legend form to the base page; controls are not built here but in init.
		/// </summary>
		public MarkerLegendPage(WinForms.DRAROVEL_ControlLegendForm _owner ) : base(_owner )
        {
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
        }
		internal void updateSymbol()
		{
		}
		/// <summary>
		/// Enables fill controls by symbol kind. The checks run in priority order: a font, CGM, SVG
		/// or line symbol wins over a picture symbol, which wins over a non-empty Bitmap.
		/// </summary>
		internal void updateMarkerState()
		{
			bool ft = false;
			bool fc = false;
			bool fp = false;
			bool fline = false;
            bool fsvg = false;

			DRAROVEL_SymbolAbstract iconSymbol = marker.ParamsMarker.Symbol;
			ft = iconSymbol != null &&  ( iconSymbol is DRAROVEL_SymbolFont );
			fc = iconSymbol != null &&  ( iconSymbol is DRAROVEL_SymbolCGM );
            fsvg = iconSymbol != null && (iconSymbol is DRAROVEL_SymbolSVG);
			fp = iconSymbol != null &&  ( iconSymbol is DRAROVEL_SymbolPicture );
			fline = iconSymbol != null &&  ( ( iconSymbol is DRAROVEL_SymbolLine ) || ( iconSymbol is DRAROVEL_SymbolLineEx ) );
			bool fbmp = !DRAROVEL_Bitmap .IsNilOrEmpty( marker.ParamsMarker.Bitmap );

			// Example: a font symbol with a non-empty Bitmap still takes this branch, so color and
			// rotation are enabled and pattern is disabled.
			if( ft || fc || fsvg || fline )
			{
				lblColor.Enabled = true;
				cmbColor.Enabled = true;
				lblPattern.Enabled = false;
				cmbPattern.Enabled = false;
				lblSymbolRotate.Enabled = true;
				cmbSymbolRotate.Enabled = true;
			}
			else
			if(fp)
			{
				lblColor.Enabled = false;
				cmbColor.Enabled = false;
				lblPattern.Enabled = false;
				cmbPattern.Enabled = false;
				lblSymbolRotate.Enabled = true;
				cmbSymbolRotate.Enabled = true;
			}
			else
			if(fbmp)
			{
				lblColor.Enabled = false;
				cmbColor.Enabled = false;
				lblPattern.Enabled = true;
				cmbPattern.Enabled = true;
				lblSymbolRotate.Enabled = false;
				cmbSymbolRotate.Enabled = false;
			}
			else
			{
				// With no symbol and no bitmap, color and pattern are enabled and rotation is
				// disabled.
				lblColor.Enabled = true;
				cmbColor.Enabled = true;
				lblPattern.Enabled = true;
				cmbPattern.Enabled = true;
				lblSymbolRotate.Enabled = false;
				cmbSymbolRotate.Enabled = false;
			}
		}

		/// <summary>
		/// Uses the same symbol-kind priority as updateMarkerState, but tests OutlineBitmap instead
		/// of Bitmap for the third case.
		/// </summary>
		internal void updateOutlineState()
		{
			bool ft = false;
			bool fc = false;
			bool fp = false;
			bool fline = false;
            bool fsvg = false;

			DRAROVEL_SymbolAbstract iconSymbol = marker.ParamsMarker.Symbol;
			ft = iconSymbol != null &&  ( iconSymbol is DRAROVEL_SymbolFont );
            fc = iconSymbol != null && (iconSymbol is DRAROVEL_SymbolCGM);
            fsvg = iconSymbol != null && (iconSymbol is DRAROVEL_SymbolSVG);
			fp = iconSymbol != null &&  ( iconSymbol is DRAROVEL_SymbolPicture );
			fline = iconSymbol != null &&  ( ( iconSymbol is DRAROVEL_SymbolLine ) || ( iconSymbol is DRAROVEL_SymbolLineEx ) );
			bool fbmp = !DRAROVEL_Bitmap .IsNilOrEmpty( marker.ParamsMarker.OutlineBitmap );

			// For a font, CGM, SVG or line symbol, only the outline color stays enabled.
			if( ft || fc || fsvg || fline )
			{
				lblOutlineStyle.Enabled = false;
				cmbOutlineStyle.Enabled = false;
				lblOutlineColor.Enabled = true;
				cmbOutlineColor.Enabled = true;
				lblOutlinePattern.Enabled = false;
				cmbOutlinePattern.Enabled = false;
				lblOutlineWidth.Enabled = false;
				cmbOutlineWidth.Enabled = false;
			}
			else
			if(fp)
			{
				lblOutlineStyle.Enabled = false;
				cmbOutlineStyle.Enabled = false;
				lblOutlineColor.Enabled = false;
				cmbOutlineColor.Enabled = false;
				lblOutlinePattern.Enabled = false;
				cmbOutlinePattern.Enabled = false;
				lblOutlineWidth.Enabled = false;
				cmbOutlineWidth.Enabled = false;
			}
			else
			if(fbmp)
			{
				lblOutlineStyle.Enabled = true;
				cmbOutlineStyle.Enabled = true;
				lblOutlineColor.Enabled = false;
				cmbOutlineColor.Enabled = false;
				lblOutlinePattern.Enabled = true;
				cmbOutlinePattern.Enabled = true;
				lblOutlineWidth.Enabled = true;
				cmbOutlineWidth.Enabled = true;
			}
			else
			{
				// With no symbol and no outline bitmap, all outline controls are enabled.
				lblOutlineStyle.Enabled = true;
				cmbOutlineStyle.Enabled = true;
				lblOutlineColor.Enabled = true;
				cmbOutlineColor.Enabled = true;
				lblOutlinePattern.Enabled = true;
				cmbOutlinePattern.Enabled = true;
				lblOutlineWidth.Enabled = true;
				cmbOutlineWidth.Enabled = true;
			}
		}

    }
}
