/*
 * Builds a WinForms page for chart legend settings and moves data between its controls and the
 * chart model held in mvc. init takes mvc from G9vN.v9X0.Chart, installs doCallback as its
 * Callback, and then builds three stacked sections in a fixed order: chart style and size, eight
 * value rows, and the include-in-legend check box. Read fills the controls from mvc.ParamsChart
 * and mvc.RenderChart. Write packs them back into colon-separated strings through addItem and
 * colorToText, and getItem splits those strings again on the next Read. Control events are
 * forwarded to mvc; doCallback runs the matching act method and, when J9YB() is false, writes the
 * page and refreshes the preview.
 */
using System;
using System.Drawing;
using System.Windows;

using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.Utility;
using __Global = LorlaRel.NDK.__Global;
using WinForms = LorlaRel.NDK.WinForms;

namespace Internal
{
	 /// <summary>
	 ///   Control for editing legend Chart parameters.
	 /// </summary>
	 internal class ControlLegendChartPanel : VX6
	{
		/// <summary>
		/// Chart model, assigned only in init; Read, Write, the preview methods and every event
		/// handler go through it, so they depend on init having run first.
		/// </summary>
		private LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_Chart    mvc    ;
		/// <summary>
		/// Created by initLegend rather than initChart or initValues; it maps to
		/// ParamsChart.ShowLegend in both Read and Write.
		/// </summary>
		private System.Windows.Forms.CheckBox chkLegend;
		private System.Windows.Forms.GroupBox gpbChart;
		private System.Windows.Forms.GroupBox gpbValues;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.Label lblSize;
		/// <summary>
		/// Item 0 is pie and item 1 is bar; the switches in Read and Write and the test in
		/// actStyleChange all depend on that index order.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbStyle;
		private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbSize;
		private System.Windows.Forms.Label lblMinimum;
		private System.Windows.Forms.Label lblMaximum;
		/// <summary>
		/// Hold items 0 and 1 of the RenderChart string; actStyleChange enables them only while the
		/// bar style is selected.
		/// </summary>
		private System.Windows.Forms.TextBox edtMinimum;
		private System.Windows.Forms.TextBox edtMaximum;

		private System.Windows.Forms.Label lblValues;
		private System.Windows.Forms.Label lblLegends;

		/// <summary>
		/// Row 1 of eight alike rows, each with a number label, a value combo, a legend box and a
		/// colour swatch. Row n uses value item n+1 and legend item n+1 of the packed strings and
		/// colour n-1, and its callback codes are 10n and 10n+1.
		/// </summary>
		private System.Windows.Forms.Label lblValue1;
		private System.Windows.Forms.ComboBox cmbValue1;
		private System.Windows.Forms.TextBox edtLegend1;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue1;

		private System.Windows.Forms.Label lblValue2;
		private System.Windows.Forms.ComboBox cmbValue2;
		private System.Windows.Forms.TextBox edtLegend2;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue2;

		private System.Windows.Forms.Label lblValue3;
		private System.Windows.Forms.ComboBox cmbValue3;
		private System.Windows.Forms.TextBox edtLegend3;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue3;

		private System.Windows.Forms.Label lblValue4;
		private System.Windows.Forms.ComboBox cmbValue4;
		private System.Windows.Forms.TextBox edtLegend4;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue4;

		private System.Windows.Forms.Label lblValue5;
		private System.Windows.Forms.ComboBox cmbValue5;
		private System.Windows.Forms.TextBox edtLegend5;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue5;

		private System.Windows.Forms.Label lblValue6;
		private System.Windows.Forms.ComboBox cmbValue6;
		private System.Windows.Forms.TextBox edtLegend6;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue6;

		private System.Windows.Forms.Label lblValue7;
		private System.Windows.Forms.ComboBox cmbValue7;
		private System.Windows.Forms.TextBox edtLegend7;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue7;

		private System.Windows.Forms.Label lblValue8;
		private System.Windows.Forms.ComboBox cmbValue8;
		private System.Windows.Forms.TextBox edtLegend8;
		private LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview clrValue8;

		/// <summary>
		/// One flag per row, set to true once the row's legend text differs from its value text.
		/// While a flag is false, value changes are copied into that row's legend box. Only Read
		/// sets the flags back to false.
		/// </summary>
		bool legend1Modified;
		bool legend2Modified;
		bool legend3Modified;
		bool legend4Modified;
		bool legend5Modified;
		bool legend6Modified;
		bool legend7Modified;
		bool legend8Modified;

		/// <summary>
		/// Passes on the model's answer, so it needs mvc, which init assigns.
		/// </summary>
		protected internal override bool fget_HasPreview()
		{
			return mvc.HasPreview;
		}
		/// <summary>
		/// Places the include-in-legend check box B9Yw(8) below gpbValues, so initValues must
		/// already have run and set that box's fitted height.
		/// </summary>
		internal void initLegend( )
		{
			// RightToLeft is read once and reused for the placement and for the anchor choice
			// below.
			var RTL = G9vN.RightToLeft;
			chkLegend = new System.Windows.Forms.CheckBox();
			Panel.Controls.Add( chkLegend );
			chkLegend.Top = gpbValues.Top + gpbValues.Height + B9Yw( 8 );
			chkLegend.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND );
			chkLegend.Size = chkLegend.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, chkLegend, B9Yw( 16 ), B9Yw( 182 )
			) ;
			// The anchor pins the box to the right edge in right-to-left layouts and to the left
			// edge otherwise, so it stays on the side where text starts when the panel is resized.
			if ( RTL == System.Windows.Forms.RightToLeft.Yes )
				chkLegend.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			else
				chkLegend.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) ) );
		}

		/// <summary>
		/// Builds the chart group box at B9Yw(4) from the top with a provisional height of
		/// B9Yw(512). It then lays out the rows with a running top and finally sets the height to
		/// fit. The columns start at B9Yw(16), B9Yw(136) and B9Yw(256) and hold style, minimum and
		/// maximum.
		/// </summary>
		internal void initChart( )
		{
			var RTL = G9vN.RightToLeft;
			gpbChart = new System.Windows.Forms.GroupBox();
			Panel.Controls.Add( gpbChart );
			gpbChart.Top = B9Yw( 4 );
			gpbChart.Height = B9Yw( 512 );
			WinForms.__Global.PlaceControl(
				RTL, null, gpbChart, B9Yw( 8 ), B9Yw( 380 )
			) ;
			if ( RTL == System.Windows.Forms.RightToLeft.Yes )
				gpbChart.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			else
				gpbChart.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) ) );
			gpbChart.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_TAB_CHART );
			lblStyle = new System.Windows.Forms.Label();
			lblMinimum = new System.Windows.Forms.Label();
			lblMaximum = new System.Windows.Forms.Label();
			cmbStyle = new System.Windows.Forms.ComboBox();
			edtMinimum = new System.Windows.Forms.TextBox();
			edtMaximum = new System.Windows.Forms.TextBox();
			lblSize = new System.Windows.Forms.Label();
			cmbSize = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
			// Layout is suspended while the children are added and positioned; ResumeLayout(false)
			// below resumes it without forcing an immediate layout pass.
			gpbChart.SuspendLayout();
			gpbChart.Controls.Add( lblStyle );
			gpbChart.Controls.Add( lblMinimum );
			gpbChart.Controls.Add( lblMaximum );
			gpbChart.Controls.Add( cmbStyle );
			gpbChart.Controls.Add( edtMinimum );
			gpbChart.Controls.Add( edtMaximum );
			gpbChart.Controls.Add( lblSize );
			gpbChart.Controls.Add( cmbSize );
			// Running vertical position inside the group box; each row advances it by the height
			// of one control in that row plus a gap.
			var top = B9Yw( 24 );
			lblStyle.Top = top;
			lblStyle.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_STYLE );
			// Each label's size comes from PreferredSize after its localized text is set, so the
			// width passed to PlaceControl fits the caption.
			lblStyle.Size = lblStyle.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblStyle, B9Yw( 16 ), lblStyle.Width
			) ;

			lblMinimum.Top = top;
			lblMinimum.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_MINIMUM );
			lblMinimum.Size = lblMinimum.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblMinimum, B9Yw( 136 ), lblMinimum.Width
			) ;

			lblMaximum.Top = top;
			lblMaximum.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_MAXIMUM );
			lblMaximum.Size = lblMaximum.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblMaximum, B9Yw( 256 ), lblMaximum.Width
			) ;

			top = top + lblStyle.Height + B9Yw( 2 );

			cmbStyle.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbStyle, B9Yw( 16 ), B9Yw( 107 )
			) ;
			cmbStyle.DropDownStyle = ( (System.Windows.Forms.ComboBoxStyle)( System.Windows.Forms.ComboBoxStyle.DropDownList ) );
			cmbStyle.BeginUpdate();
			// Pie is added first and gets index 0, and bar second with index 1.
			cmbStyle.Items.Add( __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_CHART_PIE ) );
			cmbStyle.Items.Add( __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_CHART_BAR ) );
			cmbStyle.SelectedIndex = 0;
			cmbStyle.EndUpdate();
			// The selection is set before SelectedIndexChanged is hooked, so the initial pie
			// choice does not call doStyleChange.
			cmbStyle.SelectedIndexChanged += new System.EventHandler( doStyleChange );

			edtMinimum.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, edtMinimum, B9Yw( 136 ), B9Yw( 107 )
			) ;
			edtMaximum.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, edtMaximum, B9Yw( 256 ), B9Yw( 107 )
			) ;

			top = top + cmbStyle.Height + B9Yw( 8 );

			lblSize.Top = top;
			lblSize.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_SIZE );
			lblSize.Size = lblSize.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblSize, B9Yw( 16 ), lblSize.Width
			) ;

			top = top + lblMinimum.Height + B9Yw( 2 );

			cmbSize.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbSize, B9Yw( 16 ), B9Yw( 107 )
			) ;
			// Selection changes go to doSizeChange, which calls mvc.DoControlChange; the combo's
			// custom event is handled by O9Ys.
			cmbSize.Fill( true, false, false, true );
			cmbSize.SelectedIndexChanged += new System.EventHandler( doSizeChange );
			cmbSize.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( O9Ys );

			gpbChart.ResumeLayout( false ) ;

			// Fitted height equals B9Yw(24) + label height + B9Yw(2) + style combo height +
			// B9Yw(8) + label height + B9Yw(2) + edit box height + B9Yw(16). initValues reads this
			// height to place its box below.
			top = top + edtMinimum.Height + B9Yw( 16 );
			gpbChart.Height = top ;

		}

		/// <summary>
		/// Builds the values group box, so initChart must run first. Like initChart, it starts with
		/// height B9Yw(512) and replaces it with the fitted height at the end.
		/// </summary>
		internal void initValues( )
		{
			var RTL = G9vN.RightToLeft;
			gpbValues = new System.Windows.Forms.GroupBox();
			Panel.Controls.Add( gpbValues );
			// Placed B9Yw(8) below the bottom of gpbChart, which uses the fitted height that
			// initChart set.
			gpbValues.Top = gpbChart.Top + gpbChart.Height + B9Yw( 8 );
			gpbValues.Height = B9Yw( 512 );
			WinForms.__Global.PlaceControl(
				RTL, null, gpbValues, B9Yw( 8 ), B9Yw( 380 )
			) ;
			if ( RTL == System.Windows.Forms.RightToLeft.Yes )
				gpbValues.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			else
				gpbValues.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) ) );
			gpbValues.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_VALUES );
			lblValues = new System.Windows.Forms.Label();
			lblLegends = new System.Windows.Forms.Label();
			lblValue1 = new System.Windows.Forms.Label();
			cmbValue1 = new System.Windows.Forms.ComboBox();
			edtLegend1 = new System.Windows.Forms.TextBox();
			clrValue1 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			lblValue2 = new System.Windows.Forms.Label();
			cmbValue2 = new System.Windows.Forms.ComboBox();
			edtLegend2 = new System.Windows.Forms.TextBox();
			clrValue2 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			lblValue3 = new System.Windows.Forms.Label();
			cmbValue3 = new System.Windows.Forms.ComboBox();
			edtLegend3 = new System.Windows.Forms.TextBox();
			clrValue3 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			lblValue4 = new System.Windows.Forms.Label();
			cmbValue4 = new System.Windows.Forms.ComboBox();
			edtLegend4 = new System.Windows.Forms.TextBox();
			clrValue4 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			lblValue5 = new System.Windows.Forms.Label();
			cmbValue5 = new System.Windows.Forms.ComboBox();
			edtLegend5 = new System.Windows.Forms.TextBox();
			clrValue5 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			lblValue6 = new System.Windows.Forms.Label();
			cmbValue6 = new System.Windows.Forms.ComboBox();
			edtLegend6 = new System.Windows.Forms.TextBox();
			clrValue6 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			lblValue7 = new System.Windows.Forms.Label();
			cmbValue7 = new System.Windows.Forms.ComboBox();
			edtLegend7 = new System.Windows.Forms.TextBox();
			clrValue7 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			lblValue8 = new System.Windows.Forms.Label();
			cmbValue8 = new System.Windows.Forms.ComboBox();
			edtLegend8 = new System.Windows.Forms.TextBox();
			clrValue8 = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
			gpbValues.SuspendLayout();
			gpbValues.Controls.Add( lblValues );
			gpbValues.Controls.Add( lblLegends );
			gpbValues.Controls.Add( lblValue1 );
			gpbValues.Controls.Add( cmbValue1 );
			gpbValues.Controls.Add( edtLegend1 );
			gpbValues.Controls.Add( clrValue1 );
			gpbValues.Controls.Add( lblValue2 );
			gpbValues.Controls.Add( cmbValue2 );
			gpbValues.Controls.Add( edtLegend2 );
			gpbValues.Controls.Add( clrValue2 );
			gpbValues.Controls.Add( lblValue3 );
			gpbValues.Controls.Add( cmbValue3 );
			gpbValues.Controls.Add( edtLegend3 );
			gpbValues.Controls.Add( clrValue3 );
			gpbValues.Controls.Add( lblValue4 );
			gpbValues.Controls.Add( cmbValue4 );
			gpbValues.Controls.Add( edtLegend4 );
			gpbValues.Controls.Add( clrValue4 );
			gpbValues.Controls.Add( lblValue5 );
			gpbValues.Controls.Add( cmbValue5 );
			gpbValues.Controls.Add( edtLegend5 );
			gpbValues.Controls.Add( clrValue5 );
			gpbValues.Controls.Add( lblValue6 );
			gpbValues.Controls.Add( cmbValue6 );
			gpbValues.Controls.Add( edtLegend6 );
			gpbValues.Controls.Add( clrValue6 );
			gpbValues.Controls.Add( lblValue7 );
			gpbValues.Controls.Add( cmbValue7 );
			gpbValues.Controls.Add( edtLegend7 );
			gpbValues.Controls.Add( clrValue7 );
			gpbValues.Controls.Add( lblValue8 );
			gpbValues.Controls.Add( cmbValue8 );
			gpbValues.Controls.Add( edtLegend8 );
			gpbValues.Controls.Add( clrValue8 );
			var top = B9Yw( 24 );
			lblValues.Top = top;
			lblValues.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_VALUES );
			lblValues.Size = lblValues.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValues, B9Yw( 32 ), lblValues.Width
			) ;

			lblLegends.Top = top;
			lblLegends.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_LEGENDS );
			lblLegends.Size = lblLegends.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblLegends, B9Yw( 202 ), lblLegends.Width
			) ;

			top = top + lblValues.Height + B9Yw( 2 );

			// The number label is offset B9Yw(3) below the row top, while the combo, legend box
			// and swatch of the row all start at the row top itself.
			lblValue1.Top = top + B9Yw( 3 );
			// new String('1', 1) is the one-character string "1"; rows 2 to 8 do the same with
			// their own digit.
			lblValue1.Text = new String( '1', 1 );
			lblValue1.Size = lblValue1.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue1, B9Yw( 16 ), lblValue1.Width
			) ;

			// Every value combo gets this width, the difference of B9Yw(182) and B9Yw(16), which
			// is shared by all eight rows.
			var cbw = B9Yw( 182 ) - B9Yw( 16 );

			cmbValue1.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue1, B9Yw( 32 ), cbw
			) ;
			// The drop-down list is eight item heights tall, so up to eight entries show before it
			// scrolls; SelectedIndex -1 starts with no item selected.
			cmbValue1.DropDownHeight = ( 8 * cmbValue1.ItemHeight) ;
			cmbValue1.SelectedIndex = -1 ;
			// TextChanged is hooked rather than SelectedIndexChanged, so both typed text and
			// picked items reach doValue1Change.
			cmbValue1.TextChanged += new System.EventHandler( doValue1Change );
			G9vN.p9XR( cmbValue1 );
			// The legend box is placed with cmbValue1 as the reference control and a B9Yw(4)
			// offset, and the swatch likewise follows edtLegend1, so the row's controls run across
			// in sequence.
			edtLegend1.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue1, edtLegend1, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend1.TextChanged += new System.EventHandler( doLegend1Change );

			clrValue1.Top = top ;
			// The swatch's height and width both equal the combo height, which gives a square that
			// lines up with the row.
			clrValue1.Height = cmbValue1.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend1, clrValue1, B9Yw( 4 ), cmbValue1.Height
			) ;
			// Default colour for row 1; Read replaces it with ColorsInternal[0]. Rows 2 to 8
			// default to lime, blue, fuchsia, aqua, green, white and black.
			clrValue1.Color = LorlaRel.NDK.DRAROVEL_Color.Red;

			// The row pitch is the combo height plus B9Yw(4).
			top = top + cmbValue1.Height + B9Yw( 4 );

			// Rows 2 to 8 repeat row 1 with their own controls, digit, handlers and default
			// colour.
			lblValue2.Top = top + B9Yw( 3 );
			lblValue2.Text = new String( '2', 1 );
			lblValue2.Size = lblValue2.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue2, B9Yw( 16 ), lblValue2.Width
			) ;

			cmbValue2.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue2, B9Yw( 32 ), cbw
			) ;
			cmbValue2.DropDownHeight = ( 8 * cmbValue2.ItemHeight) ;
			cmbValue2.SelectedIndex = -1 ;
			cmbValue2.TextChanged += new System.EventHandler( doValue2Change );
			G9vN.p9XR( cmbValue2 );
			edtLegend2.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue2, edtLegend2, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend2.TextChanged += new System.EventHandler( doLegend2Change );

			clrValue2.Top = top ;
			clrValue2.Height = cmbValue2.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend2, clrValue2, B9Yw( 4 ), cmbValue2.Height
			) ;
			clrValue2.Color = LorlaRel.NDK.DRAROVEL_Color.Lime;

			top = top + cmbValue2.Height + B9Yw( 4 );

			lblValue3.Top = top + B9Yw( 3 );
			lblValue3.Text = new String( '3', 1 );
			lblValue3.Size = lblValue3.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue3, B9Yw( 16 ), lblValue3.Width
			) ;

			cmbValue3.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue3, B9Yw( 32 ), cbw
			) ;
			cmbValue3.DropDownHeight = ( 8 * cmbValue3.ItemHeight) ;
			cmbValue3.SelectedIndex = -1 ;
			cmbValue3.TextChanged += new System.EventHandler( doValue3Change );
			G9vN.p9XR( cmbValue3 );
			edtLegend3.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue3, edtLegend3, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend3.TextChanged += new System.EventHandler( doLegend3Change );

			clrValue3.Top = top ;
			clrValue3.Height = cmbValue3.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend3, clrValue3, B9Yw( 4 ), cmbValue3.Height
			) ;
			clrValue3.Color = LorlaRel.NDK.DRAROVEL_Color.Blue;

			top = top + cmbValue3.Height + B9Yw( 4 );

			lblValue4.Top = top + B9Yw( 3 );
			lblValue4.Text = new String( '4', 1 );
			lblValue4.Size = lblValue4.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue4, B9Yw( 16 ), lblValue4.Width
			) ;

			cmbValue4.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue4, B9Yw( 32 ), cbw
			) ;
			cmbValue4.DropDownHeight = ( 8 * cmbValue4.ItemHeight) ;
			cmbValue4.SelectedIndex = -1 ;
			cmbValue4.TextChanged += new System.EventHandler( doValue4Change );
			G9vN.p9XR( cmbValue4 );
			edtLegend4.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue4, edtLegend4, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend4.TextChanged += new System.EventHandler( doLegend4Change );

			clrValue4.Top = top ;
			clrValue4.Height = cmbValue4.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend4, clrValue4, B9Yw( 4 ), cmbValue4.Height
			) ;
			clrValue4.Color = LorlaRel.NDK.DRAROVEL_Color.Fuchsia;

			top = top + cmbValue4.Height + B9Yw( 4 );

			lblValue5.Top = top + B9Yw( 3 );
			lblValue5.Text = new String( '5', 1 );
			lblValue5.Size = lblValue5.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue5, B9Yw( 16 ), lblValue5.Width
			) ;

			cmbValue5.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue5, B9Yw( 32 ), cbw
			) ;
			cmbValue5.DropDownHeight = ( 8 * cmbValue5.ItemHeight) ;
			cmbValue5.SelectedIndex = -1 ;
			cmbValue5.TextChanged += new System.EventHandler( doValue5Change );
			G9vN.p9XR( cmbValue5 );
			edtLegend5.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue5, edtLegend5, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend5.TextChanged += new System.EventHandler( doLegend5Change );

			clrValue5.Top = top ;
			clrValue5.Height = cmbValue5.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend5, clrValue5, B9Yw( 4 ), cmbValue5.Height
			) ;
			clrValue5.Color = LorlaRel.NDK.DRAROVEL_Color.Aqua;

			top = top + cmbValue5.Height + B9Yw( 4 );

			lblValue6.Top = top + B9Yw( 3 );
			lblValue6.Text = new String( '6', 1 );
			lblValue6.Size = lblValue6.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue6, B9Yw( 16 ), lblValue6.Width
			) ;

			cmbValue6.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue6, B9Yw( 32 ), cbw
			) ;
			cmbValue6.DropDownHeight = ( 8 * cmbValue6.ItemHeight) ;
			cmbValue6.SelectedIndex = -1 ;
			cmbValue6.TextChanged += new System.EventHandler( doValue6Change );
			G9vN.p9XR( cmbValue6 );
			edtLegend6.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue6, edtLegend6, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend6.TextChanged += new System.EventHandler( doLegend6Change );

			clrValue6.Top = top ;
			clrValue6.Height = cmbValue6.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend6, clrValue6, B9Yw( 4 ), cmbValue6.Height
			) ;
			clrValue6.Color = LorlaRel.NDK.DRAROVEL_Color.Green;

			top = top + cmbValue6.Height + B9Yw( 4 );

			lblValue7.Top = top + B9Yw( 3 );
			lblValue7.Text = new String( '7', 1 );
			lblValue7.Size = lblValue7.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue7, B9Yw( 16 ), lblValue7.Width
			) ;

			cmbValue7.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue7, B9Yw( 32 ), cbw
			) ;
			cmbValue7.DropDownHeight = ( 8 * cmbValue7.ItemHeight) ;
			cmbValue7.SelectedIndex = -1 ;
			cmbValue7.TextChanged += new System.EventHandler( doValue7Change );
			G9vN.p9XR( cmbValue7 );
			edtLegend7.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue7, edtLegend7, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend7.TextChanged += new System.EventHandler( doLegend7Change );

			clrValue7.Top = top ;
			clrValue7.Height = cmbValue7.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend7, clrValue7, B9Yw( 4 ), cmbValue7.Height
			) ;
			clrValue7.Color = LorlaRel.NDK.DRAROVEL_Color.White;

			top = top + cmbValue7.Height + B9Yw( 4 );

			lblValue8.Top = top + B9Yw( 3 );
			lblValue8.Text = new String( '8', 1 );
			lblValue8.Size = lblValue8.PreferredSize;
			WinForms.__Global.PlaceControl(
				RTL, null, lblValue8, B9Yw( 16 ), lblValue8.Width
			) ;

			cmbValue8.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, null, cmbValue8, B9Yw( 32 ), cbw
			) ;
			cmbValue8.DropDownHeight = ( 8 * cmbValue8.ItemHeight) ;
			cmbValue8.SelectedIndex = -1 ;
			cmbValue8.TextChanged += new System.EventHandler( doValue8Change );
			G9vN.p9XR( cmbValue8 );
			edtLegend8.Top = top;
			WinForms.__Global.PlaceControl(
				RTL, cmbValue8, edtLegend8, B9Yw( 4 ), B9Yw( 123 )
			) ;
			edtLegend8.TextChanged += new System.EventHandler( doLegend8Change );

			clrValue8.Top = top ;
			clrValue8.Height = cmbValue8.Height;
			WinForms.__Global.PlaceControl(
				RTL, edtLegend8, clrValue8, B9Yw( 4 ), cmbValue8.Height
			) ;
			// In the last row no pitch is added; the bottom margin below uses B9Yw(16) instead.
			clrValue8.Color = LorlaRel.NDK.DRAROVEL_Color.Black;

			gpbValues.ResumeLayout( false ) ;

			// The fitted height is the bottom of row 8 plus B9Yw(16); initLegend places the check
			// box from this value.
			top = top + cmbValue8.Height + B9Yw( 16 );
			gpbValues.Height = top ;

		}

		/// <summary>
		/// Base setup runs first, then S9Y4 receives the localized chart page caption. mvc and its
		/// Callback are set before any control exists. The three init calls must keep this order
		/// because each section is placed below the one built before it.
		/// </summary>
		protected internal override void init()
		{
			base.init();

			S9Y4( __Global._rsrc( __Global.GIS_RS_LEGEND_PAG_CHART ) );

			mvc = G9vN.v9X0.Chart;
			mvc.Callback  = doCallback ;

			initChart();
			initValues();
			initLegend();

		}

		/// <summary>
		/// Loads model state into the controls between R9Yx and f9YM; the finally block makes f9YM
		/// run even when a step throws.
		/// </summary>
		public override void Read()
		{
			R9Yx();
			try
			{
				chkLegend.Checked = mvc.ParamsChart.ShowLegend ;

				// A style other than Pie or Bar leaves the current selection unchanged; on a first
				// load that is pie, as set by initChart.
				switch ( mvc.ParamsChart.Style )
				{
					case LorlaRel.NDK.DRAROVEL_ChartStyle.Pie: cmbStyle.SelectedIndex = 0 ;
								 break ;
					case LorlaRel.NDK.DRAROVEL_ChartStyle.Bar: cmbStyle.SelectedIndex = 1 ;
								 break ;
				}

				// Size travels as text in both directions: SizeAsText here, and cmbSize.Value in
				// Write.
				cmbSize.Value = mvc.ParamsChart.SizeAsText ;

				// RenderChart holds ten colon-terminated items: minimum, maximum, then values 1 to
				// 8. For example, "0:100:POP:AREA:::::::" gives minimum "0", maximum "100", value
				// 1 "POP", value 2 "AREA" and empty text for the other rows.
				edtMinimum.Text = getItem( mvc.RenderChart, 0 ) ;
				edtMaximum.Text = getItem( mvc.RenderChart, 1 ) ;
				cmbValue1.Text = getItem( mvc.RenderChart, 2 ) ;
				// Legend items 0 and 1 are the empty placeholders that Write stores, so row 1's
				// legend is item 2, which lines up with its value item.
				edtLegend1.Text = getItem( mvc.ParamsChart.Legend, 2 ) ;
				// ColorsInternal is indexed from 0, so row n takes element n-1.
				clrValue1.Color = mvc.ParamsChart.ColorsInternal[0];
				cmbValue2.Text = getItem( mvc.RenderChart, 3 ) ;
				edtLegend2.Text = getItem( mvc.ParamsChart.Legend, 3 ) ;
				clrValue2.Color = mvc.ParamsChart.ColorsInternal[1];
				cmbValue3.Text = getItem( mvc.RenderChart, 4 ) ;
				edtLegend3.Text = getItem( mvc.ParamsChart.Legend, 4 ) ;
				clrValue3.Color = mvc.ParamsChart.ColorsInternal[2];
				cmbValue4.Text = getItem( mvc.RenderChart, 5 ) ;
				edtLegend4.Text = getItem( mvc.ParamsChart.Legend, 5 ) ;
				clrValue4.Color = mvc.ParamsChart.ColorsInternal[3];
				cmbValue5.Text = getItem( mvc.RenderChart, 6 ) ;
				edtLegend5.Text = getItem( mvc.ParamsChart.Legend, 6 ) ;
				clrValue5.Color = mvc.ParamsChart.ColorsInternal[4];
				cmbValue6.Text = getItem( mvc.RenderChart, 7 ) ;
				edtLegend6.Text = getItem( mvc.ParamsChart.Legend, 7 ) ;
				clrValue6.Color = mvc.ParamsChart.ColorsInternal[5];
				cmbValue7.Text = getItem( mvc.RenderChart, 8 ) ;
				edtLegend7.Text = getItem( mvc.ParamsChart.Legend, 8 ) ;
				clrValue7.Color = mvc.ParamsChart.ColorsInternal[6];
				cmbValue8.Text = getItem( mvc.RenderChart, 9 ) ;
				edtLegend8.Text = getItem( mvc.ParamsChart.Legend, 9 ) ;
				clrValue8.Color = mvc.ParamsChart.ColorsInternal[7];

				// Cleared only after all texts are loaded, so whatever the assignments above
				// triggered, every row starts with its legend following its value.
				legend1Modified = false;
				legend2Modified = false;
				legend3Modified = false;
				legend4Modified = false;
				legend5Modified = false;
				legend6Modified = false;
				legend7Modified = false;
				legend8Modified = false;

				// The model is called here directly as well as from the handlers, so it sees the
				// loaded style even when SelectedIndex did not change and no selection event
				// fired.
				mvc.DoStyleChange() ;
				mvc.DoSizeUseRenderer() ;
			}
			finally
			{
				f9YM();
			}
		}

		/// <summary>
		/// Packs the controls back into ParamsChart and RenderChart. Every text item goes through
		/// addItem, so each string ends with ':' and getItem can read it back by index. A text that
		/// itself contains ':' reads back as more than one item.
		/// </summary>
		public override void Write()
		{
			mvc.ParamsChart.ShowLegend = chkLegend.Checked ;

			// An index other than 0 or 1 leaves Style as it was.
			switch ( cmbStyle.SelectedIndex )
			{
				case 0: mvc.ParamsChart.Style = LorlaRel.NDK.DRAROVEL_ChartStyle.Pie;
							break ;
				case 1: mvc.ParamsChart.Style = LorlaRel.NDK.DRAROVEL_ChartStyle.Bar;
							break ;
			}

			mvc.ParamsChart.SizeAsText = cmbSize.Value ;

			// RenderChart and ParamsChart.Values receive the same ten-item string.
			mvc.RenderChart = addItem( edtMinimum.Text ) +
												 addItem( edtMaximum.Text ) +
												 addItem( cmbValue1.Text ) +
												 addItem( cmbValue2.Text ) +
												 addItem( cmbValue3.Text ) +
												 addItem( cmbValue4.Text ) +
												 addItem( cmbValue5.Text ) +
												 addItem( cmbValue6.Text ) +
												 addItem( cmbValue7.Text ) +
												 addItem( cmbValue8.Text ) ;
			mvc.ParamsChart.Values = mvc.RenderChart ;

			// Two empty leading items keep legend positions aligned with RenderChart, where items
			// 0 and 1 are minimum and maximum. For example, "::Population:Area:::::::" pairs
			// legend item 2 with value item 2.
			mvc.ParamsChart.Legend = addItem( "" ) +
																addItem( "" ) +
																addItem( edtLegend1.Text ) +
																addItem( edtLegend2.Text ) +
																addItem( edtLegend3.Text ) +
																addItem( edtLegend4.Text ) +
																addItem( edtLegend5.Text ) +
																addItem( edtLegend6.Text ) +
																addItem( edtLegend7.Text ) +
																addItem( edtLegend8.Text );

			// Eight colours, each written as R:G:B:A followed by a comma, for example
			// "10:20:30:255,40:50:60:255," for the first two rows.
			mvc.ParamsChart.Colors = colorToText( clrValue1.Color ) +
																colorToText( clrValue2.Color ) +
																colorToText( clrValue3.Color ) +
																colorToText( clrValue4.Color ) +
																colorToText( clrValue5.Color ) +
																colorToText( clrValue6.Color ) +
																colorToText( clrValue7.Color ) +
																colorToText( clrValue8.Color ) ;
		}

		/// <summary>
		/// Preview setup is left entirely to the model.
		/// </summary>
		public override void PreparePreview( LorlaRel.NDK.IGIS_Viewer  V )
		{
			mvc.PreparePreview( V );
		}

		/// <summary>
		/// Rebuilds the preview layer from the current model. A9Yk is disabled first and enabled
		/// again only when w9YN is not empty, so an empty w9YN returns with it left disabled.
		/// </summary>
		public override void UpdatePreview()
		{

			G9vN.A9Yk.Enabled = false;
			if ( G9vN.w9YN.IsEmpty ) return ;
			G9vN.A9Yk.Enabled = true;

			// The first item of w9YN is used as the preview layer and its Params as a vector
			// section; mvc.SectionWrite copies the model's settings into it before the preview
			// adjustments below.
			var shp = G9vN.w9YN.Items[0] as LorlaRel.NDK.DRAROVEL_Layer ;
			var shpvec = shp.Params as LorlaRel.NDK.DRAROVEL_ParamsSectionVector ;

			mvc.SectionWrite(shpvec) ;
			shpvec.Marker.Size  = 0 ;
			// Builds the chart values from "0:0", then adds ":1" for each non-null ChartObj entry
			// from index 2 on and ":" for each null one. Four entries with [2] set and [3] null
			// give "0:0:1:"; a null ChartObj leaves "0:0".
			var values = "0:0" ;
			if ( shpvec.Render.ChartObj != null )
				for( var j = 2 ; j <=  shpvec.Render.ChartObj.Count - 1 ; j++ )
				{
					if ( shpvec.Render.ChartObj[j] != null )
						values += ":1" ;
					else
						values += ":" ;
				}
			// Render.Chart and, further down, Query are emptied, and the fixed string built above
			// becomes Chart.Values.
			shpvec.Render.Chart = "" ;
			shpvec.Chart.Values  = values ;
			// Only the exact value -268435455 is replaced, by minus half the canvas width; with
			// ControlCanvasWidth() returning 300, the size becomes -150.
			if ( shpvec.Chart.Size == -268435455  )
			{
				shpvec.Chart.Size  = -( G9vN.w9YN.ControlCanvasWidth() / 2 );
			}
			shpvec.Query = "" ;

			LorlaRel.NDK.DRAROVEL_ParamsSection sprms = shp.Params ;
			// Zoom and scale limits are opened to the range 0 through 1.7e+308, so they do not
			// filter out the preview layer.
			sprms.MinZoom = 0 ;
			sprms.MaxZoom = 1.7e+308 ;
			sprms.MinScale = 0 ;
			sprms.MaxScale = 1.7e+308 ;

			// The final size comes from normalize_size, which is given the viewer, the current
			// size, its text form and 480.
			shpvec.Chart.Size = WinForms.__Global.normalize_size(
				G9vN.w9YN as LorlaRel.NDK.IGIS_Viewer, shpvec.Chart.Size, 
				shpvec.Chart.SizeAsText, 480
			) ;
		}
		/// <summary>
		/// Handler installed as mvc.Callback in init. Code 1 is style and code 2 is the size
		/// control; row n uses 10n for its value and 10n+1 for its legend, so code 31 runs
		/// actLegend3Change. Any other code runs no act method but still reaches the step below.
		/// </summary>
		protected internal void doCallback( Object sender, LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEventArgs e )
		{
			switch ( e.Code )
			{
				case 1 : actStyleChange();
								 break ;
				case 2 : actControlChange();
								 break ;
				case 10: actValue1Change();
								 break ;
				case 11: actLegend1Change();
								 break ;
				case 20: actValue2Change();
								 break ;
				case 21: actLegend2Change();
								 break ;
				case 30: actValue3Change();
								 break ;
				case 31: actLegend3Change();
								 break ;
				case 40: actValue4Change();
								 break ;
				case 41: actLegend4Change();
								 break ;
				case 50: actValue5Change();
								 break ;
				case 51: actLegend5Change();
								 break ;
				case 60: actValue6Change();
								 break ;
				case 61: actLegend6Change();
								 break ;
				case 70: actValue7Change();
								 break ;
				case 71: actLegend7Change();
								 break ;
				case 80: actValue8Change();
								 break ;
				case 81: actLegend8Change();
								 break ;
			}
			// When J9YB() is false, the page is written to the model and the preview refreshed, in
			// that order, because UpdatePreview works from the model that Write has just filled.
			if (!J9YB())
			{
				Write() ;
				UpdatePreview() ;
			}

		}

		/// <summary>
		/// Forwards style selection changes; the enabled state of minimum and maximum is set in
		/// actStyleChange, which doCallback runs for code 1.
		/// </summary>
		protected internal void doStyleChange( Object sender, System.EventArgs e )
		{
			mvc.DoStyleChange() ;
		}

		/// <summary>
		/// Forwards to mvc.DoSizeUseRenderer, which Read also calls directly after loading.
		/// </summary>
		protected internal void doSizeUseRendererChange( Object sender, System.EventArgs e )
		{
			mvc.DoSizeUseRenderer() ;
		}

		/// <summary>
		/// Row handlers only forward to the matching mvc method; the row's own reaction is in
		/// actValue1Change and actLegend1Change, which doCallback runs for codes 10 and 11.
		/// </summary>
		protected internal void doValue1Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue1Change() ;
		}

		protected internal void doLegend1Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend1Change() ;
		}

		protected internal void doValue2Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue2Change() ;
		}

		protected internal void doLegend2Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend2Change() ;
		}

		protected internal void doValue3Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue3Change() ;
		}

		protected internal void doLegend3Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend3Change() ;
		}

		protected internal void doValue4Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue4Change() ;
		}

		protected internal void doLegend4Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend4Change() ;
		}

		protected internal void doValue5Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue5Change() ;
		}

		protected internal void doLegend5Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend5Change() ;
		}

		protected internal void doValue6Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue6Change() ;
		}

		protected internal void doLegend6Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend6Change() ;
		}

		protected internal void doValue7Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue7Change() ;
		}

		protected internal void doLegend7Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend7Change() ;
		}

		protected internal void doValue8Change( Object sender, System.EventArgs e )
		{
			mvc.DoValue8Change() ;
		}

		protected internal void doLegend8Change( Object sender, System.EventArgs e )
		{
			mvc.DoLegend8Change() ;
		}

		/// <summary>
		/// Size selection changes are forwarded as a control change; doCallback maps code 2 to
		/// actControlChange.
		/// </summary>
		protected internal void doSizeChange( Object sender, System.EventArgs e )
		{
			mvc.DoControlChange() ;
		}

		 /// <summary>
		 ///   Create an instance of a component.
		 /// </summary>
		 /// <param name="viewer"> legend control </param>
		 public ControlLegendChartPanel( LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm viewer )
			: base( viewer )
		{
		}

		 /// <summary>
		 /// Returns the item at zero-based _Index in a colon-separated string. Characters up to
		 /// StringLast(_Value) collect into result; each ':' either ends the scan when _I equals
		 /// _Index or clears result and counts one more item. For "10:20:30:", index 1 gives "20",
		 /// and index 3 gives "" because nothing follows the last colon. A final item without a
		 /// colon is still found: "10:20" at index 1 gives "20".
		 /// </summary>
		 internal static string getItem( string _Value, int _Index )
		 {
			 int i;
			 var _I = 0 ;
			 var result = "";
			 var _Last = LorlaRel.RTL.__Global.StringLast( _Value );
			 for ( i = 0; i <= _Last; i++ )
			 {
				 if ( _Value[i] == ':' )
				 {
					 if ( _I == _Index )
						 break ;
					 result = "";
					 _I ++ ;
				 }
				 else
				 result += new String( _Value[i], 1 );
			 }
			 // Reached with a mismatch only when the scan ran out of colons first. For "10:20:30:"
			 // at index 4, _I stops at 3, so the result is empty text.
			 if ( _I != _Index )
				 result = "";
			 return result ;
		 }

		 /// <summary>
		 /// Appends the ':' terminator that getItem splits on; "" becomes ":", which reads back as
		 /// an empty item.
		 /// </summary>
		 internal static string addItem( string _Value )
		 {
			 var _Return = _Value + ":";
			 return _Return ;
		 }

		 /// <summary>
		 /// Formats one colour as R:G:B:A with a trailing comma, so that eight calls concatenate
		 /// into a comma-separated list; R 10, G 20, B 30 and A 255 give "10:20:30:255,".
		 /// </summary>
		 internal static string colorToText( LorlaRel.NDK.DRAROVEL_Color _Color )
		 {
			 var _Return = _Color.R.ToString() + ":" + 
				 _Color.G.ToString() + ":" +
				 _Color.B.ToString() + ":" +
				 _Color.A.ToString() + ",";
			 return _Return ;
		 }
		 /// <summary>
		 /// Enables the minimum and maximum labels and boxes only when index 1 (bar) is selected.
		 /// With pie they are disabled but keep their text, which Write still stores.
		 /// </summary>
		 internal void actStyleChange()
		 {
			 var z = cmbStyle.SelectedIndex == 1;
			 lblMinimum.Enabled = z;
			 edtMinimum.Enabled = z;
			 lblMaximum.Enabled = z;
			 edtMaximum.Enabled = z;
		 }

		 /// <summary>
		 /// Code 2 runs no extra step here; the write and preview refresh in doCallback still
		 /// follow it.
		 /// </summary>
		 internal void actControlChange()
		 {
		 }

		 /// <summary>
		 /// Copies the value text into the legend box while row 1 has no legend of its own. If that
		 /// copy leads to actLegend1Change, the two texts are equal, so the flag stays false.
		 /// </summary>
		 internal void actValue1Change()
		 {
			 if ( ! legend1Modified )
				 edtLegend1.Text = cmbValue1.Text;
		 }

		 /// <summary>
		 /// Sets legend1Modified once the legend differs from the value text, and then stops
		 /// checking. For example, "POP" is copied into the legend, the user types "Population",
		 /// and the flag becomes true; a later value "AREA" then leaves "Population" in place until
		 /// the next Read.
		 /// </summary>
		 internal void actLegend1Change()
		 {
			 if ( legend1Modified )
				 return;
			 if ( edtLegend1.Text != cmbValue1.Text )
				 legend1Modified = true;
		 }

		 /// <summary>
		 /// Rows 2 to 8 repeat the row 1 pair, each with its own flag, value combo and legend box.
		 /// </summary>
		 internal void actValue2Change()
		 {
			 if ( ! legend2Modified )
				 edtLegend2.Text = cmbValue2.Text;
		 }

		 internal void actLegend2Change()
		 {
			 if ( legend2Modified )
				 return;
			 if ( edtLegend2.Text != cmbValue2.Text )
				 legend2Modified = true;
		 }

		 internal void actValue3Change()
		 {
			 if ( ! legend3Modified )
				 edtLegend3.Text = cmbValue3.Text;
		 }

		 internal void actLegend3Change()
		 {
			 if ( legend3Modified )
				 return;
			 if ( edtLegend3.Text != cmbValue3.Text )
				 legend3Modified = true;
		 }

		 internal void actValue4Change()
		 {
			 if ( ! legend4Modified )
				 edtLegend4.Text = cmbValue4.Text;
		 }

		 internal void actLegend4Change()
		 {
			 if ( legend4Modified )
				 return;
			 if ( edtLegend4.Text != cmbValue4.Text )
				 legend4Modified = true;
		 }

		 internal void actValue5Change()
		 {
			 if ( ! legend5Modified )
				 edtLegend5.Text = cmbValue5.Text;
		 }

		 internal void actLegend5Change()
		 {
			 if ( legend5Modified )
				 return;
			 if ( edtLegend5.Text != cmbValue5.Text )
				 legend5Modified = true;
		 }

		 internal void actValue6Change()
		 {
			 if ( ! legend6Modified )
				 edtLegend6.Text = cmbValue6.Text;
		 }

		 internal void actLegend6Change()
		 {
			 if ( legend6Modified )
				 return;
			 if ( edtLegend6.Text != cmbValue6.Text )
				 legend6Modified = true;
		 }

		 internal void actValue7Change()
		 {
			 if ( ! legend7Modified )
				 edtLegend7.Text = cmbValue7.Text;
		 }

		 internal void actLegend7Change()
		 {
			 if ( legend7Modified )
				 return;
			 if ( edtLegend7.Text != cmbValue7.Text )
				 legend7Modified = true;
		 }

		 /// <summary>
		 /// In row 8, value changes are copied into edtLegend8 until legend8Modified is set.
		 /// </summary>
		 internal void actValue8Change()
		 {
			 if ( ! legend8Modified )
				 edtLegend8.Text = cmbValue8.Text;
		 }

		 /// <summary>
		 /// Once set, legend8Modified stays true until Read clears it, so later value changes no
		 /// longer overwrite the typed legend.
		 /// </summary>
		 internal void actLegend8Change()
		 {
			 if ( legend8Modified )
				 return;
			 if ( edtLegend8.Text != cmbValue8.Text )
				 legend8Modified = true;
		 }

	 }
}
