/*
 * Builds and drives a legend-editor page for a pixel layer, with three stacked groups (grid
 * options, height threshold, colour ramp zones) and an include-in-legend checkbox. init assigns
 * mvcPixel and its callback and then calls initControls. After that, Read copies
 * mvcPixel.ParamsPixel and G9vN.v9X0.General into the controls, and Write copies the controls
 * back. Each zone is kept as one string item in lstZones. doSaveZone builds that string from the
 * ramp edits, while doZonesSelectedIndexChanged and doZonesDrawItem split it again with
 * DRAROVEL_Tokenizer. Control events go to mvcPixel.DoControlChange, and doCallback calls Write
 * before UpdatePreview so that the preview reads freshly written parameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK.WinForms;
using RTL = LorlaRel.RTL;

namespace Internal
{
    /// <summary>
    /// Legend page for a pixel layer. lstZones holds the zone strings and is the only zone store
    /// until Write copies it into ParamsPixel.AltitudeMapZones.
    /// </summary>
    internal class Umj : VX6
    {
        #region GIS_ControlLegendFormPixelItem

        // Create controls.
        internal void initControls()
        {
            // Read once and passed to every PlaceControl call, and also used to choose the anchor
            // side. Right-to-left layouts anchor to the right edge, others to the left.
            System.Windows.Forms.RightToLeft rtl = G9vN.RightToLeft;

            // Page grid group
            grpGrid            = new GroupBox();
            // Each group is added to Panel first. Its Top is then computed from the final height
            // of the group above it, so the groups stack in creation order.
            Panel.Controls.Add(grpGrid);
            grpGrid.Top        = B9Yw(4);
            // Temporary height only. It is replaced once the children are laid out and the running
            // y cursor shows how tall the content really is.
            grpGrid.Height     = B9Yw(512);
            __Global.PlaceControl(rtl, null, grpGrid, B9Yw(8), B9Yw(380));
            if (rtl == RightToLeft.Yes)
                grpGrid.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            else
                grpGrid.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            grpGrid.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_GRID);


            // Grid page options
            chkShadow            = new CheckBox();
            lblGridBand            = new Label();
            cmbGridBand            = new ComboBox();
            chkAntialias            = new CheckBox();
            lblMinVal            = new Label();
            lblMaxVal            = new Label();
            edtMinVal            = new TextBox();
            edtMaxVal            = new TextBox();
            // Layout is suspended while the eight children are added and positioned. It is resumed
            // with ResumeLayout(false) after the final group height is set.
            grpGrid.SuspendLayout();
            grpGrid.Controls.Add(lblGridBand);
            grpGrid.Controls.Add(cmbGridBand);
            grpGrid.Controls.Add(chkShadow);
            grpGrid.Controls.Add(chkAntialias);
            grpGrid.Controls.Add(lblMinVal);
            grpGrid.Controls.Add(lblMaxVal);
            grpGrid.Controls.Add(edtMinVal);
            grpGrid.Controls.Add(edtMaxVal);
            // y is a vertical cursor in group coordinates. Each row sets Top from y, then advances
            // y by that row's height plus a small gap.
            int y           = B9Yw(24);

            lblGridBand.Top        = y;
            lblGridBand.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_GRIDBAND);
            // Sizing from PreferredSize before placement lets the label's own width be passed to
            // PlaceControl.
            lblGridBand.Size       = lblGridBand.PreferredSize;
            __Global.PlaceControl(rtl, null, lblGridBand, B9Yw(16), lblGridBand.Width);
            // The combo box goes on the row below its label, so y advances by the label height
            // plus 2.
            y += lblGridBand.Height + B9Yw(2);

            cmbGridBand.Top        = y;
            __Global.PlaceControl(rtl, null, cmbGridBand, B9Yw(16), B9Yw(107));
            // DropDownList stops free text, so SelectedIndex is the only value that matters; Write
            // stores it as ParamsPixel.GridBand.
            cmbGridBand.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGridBand.BeginUpdate();
                cmbGridBand.Items.Add( LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF) );
                cmbGridBand.Items.Add( LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULT) );
                    // The "off" and "default" entries take indices 0 and 1, so band n (1-based) is
                    // at index n+1. This depends on the layer being a DRAROVEL_LayerPixel.
                    for ( int i = 0; i <= (G9vN.v9X0.Layer as LorlaRel.NDK.DRAROVEL_LayerPixel).BandsCount-1 ; i++ )
                        cmbGridBand.Items.Add(RTL.__Global.IntToStr(i+1));
                    // Starting selection before Read runs. It is set before the
                    // SelectedIndexChanged handler is attached, so it does not reach
                    // doControlChange, whereas the assignment in Read does.
                    cmbGridBand.SelectedIndex = 0;
                cmbGridBand.EndUpdate();
            cmbGridBand.SelectedIndexChanged += new EventHandler(doControlChange);

            // The band combo, shadow and antialias checkboxes share one row at offsets 16, 136 and
            // 256.
            chkShadow.Top        = y;
            chkShadow.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHADOW);
            chkShadow.Size       = chkShadow.PreferredSize;
            __Global.PlaceControl(rtl, null, chkShadow, B9Yw(136), B9Yw(107));
            chkShadow.Click += new EventHandler(doControlChange);

            chkAntialias.Top        = y;
            chkAntialias.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ALIASING);
            chkAntialias.Size       = chkAntialias.PreferredSize;
            __Global.PlaceControl(rtl, null, chkAntialias, B9Yw(256), B9Yw(107));
            chkAntialias.Click += new EventHandler(doControlChange);
            // The row advance uses the antialias checkbox height, plus a gap of 4 before the
            // min/max labels.
            y += chkAntialias.Height + B9Yw(4);

            lblMinVal.Top        = y;
            lblMinVal.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINVAL);
            lblMinVal.Size       = lblMinVal.PreferredSize;
            __Global.PlaceControl(rtl, null, lblMinVal, B9Yw(16), lblMinVal.Width);
            lblMaxVal.Top        = y;
            lblMaxVal.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXVAL);
            lblMaxVal.Size       = lblMaxVal.PreferredSize;
            __Global.PlaceControl(rtl, null, lblMaxVal, B9Yw(136), lblMaxVal.Width);
            y += lblMaxVal.Height + B9Yw(2);

            edtMinVal.Top        = y;
            __Global.PlaceControl(rtl, null, edtMinVal, B9Yw(16), B9Yw(107));
            edtMinVal.TextChanged += new EventHandler(doControlChange);
            // Every numeric edit gets a validator with a ±3.4e+38 range and Precision 15. The
            // bound stays inside the float range, which matters because Write casts the validator
            // values to float.
            vvlMinVal            = new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper(edtMinVal) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
            vvlMinVal.MinVal     = -3.4e+38 ;
            vvlMinVal.MaxVal     = 3.4e+38 ;
            vvlMinVal.Precision  = 15 ;

           edtMaxVal.Top         = y;
            __Global.PlaceControl(rtl, null, edtMaxVal, B9Yw(136), B9Yw(107));
            edtMaxVal.TextChanged += new EventHandler(doControlChange);
            vvlMaxVal            = new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper(edtMaxVal) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
            vvlMaxVal.MinVal     = -3.4e+38;
            vvlMaxVal.MaxVal     = 3.4e+38;
            vvlMaxVal.Precision  = 15;

            // After the edit row y points at the bottom of the last control, and 16 more is added
            // as the group's lower margin.
            y += edtMaxVal.Height;
            grpGrid.Height     = y + B9Yw(16);
            grpGrid.ResumeLayout(false);

            // Height threshold group
            grpHeightThreshold            = new GroupBox();
            Panel.Controls.Add(grpHeightThreshold);
            // Depends on grpGrid.Height already holding its final value from above; moving that
            // assignment later would overlap the groups.
            grpHeightThreshold.Top        = grpGrid.Top + grpGrid.Height + B9Yw(8);
            grpHeightThreshold.Height     = B9Yw(512);
            __Global.PlaceControl(rtl, null, grpHeightThreshold, B9Yw(8), B9Yw(380));
            if (rtl == RightToLeft.Yes)
                grpHeightThreshold.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            else
                grpHeightThreshold.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            grpHeightThreshold.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HEIGHT_THRESHOLD);


            lblThresholdMin            = new Label();
            lblThresholdMax            = new Label();
            edtThresholdMin            = new TextBox();
            edtThresholdMax            = new TextBox();
            grpHeightThreshold.SuspendLayout();
            grpHeightThreshold.Controls.Add(lblThresholdMin);
            grpHeightThreshold.Controls.Add(lblThresholdMax);
            grpHeightThreshold.Controls.Add(edtThresholdMin);
            grpHeightThreshold.Controls.Add(edtThresholdMax);
            // y restarts at 24 because child positions are relative to the new group, not to
            // Panel.
            y               = B9Yw(24);

            lblThresholdMin.Top        = y;
            lblThresholdMin.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINVAL);
            lblThresholdMin.Size       = lblThresholdMin.PreferredSize;
            __Global.PlaceControl(rtl, null, lblThresholdMin, B9Yw(16), lblThresholdMin.Width);
            lblThresholdMax.Top        = y;
            lblThresholdMax.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXVAL);
            lblThresholdMax.Size       = lblThresholdMax.PreferredSize;
            __Global.PlaceControl(rtl, null, lblThresholdMax, B9Yw(136), lblThresholdMax.Width);
            y += lblThresholdMax.Height + B9Yw(2);

           edtThresholdMin.Top        = y;
            __Global.PlaceControl(rtl, null, edtThresholdMin, B9Yw(16), B9Yw(107));
            edtThresholdMin.TextChanged += new EventHandler(doControlChange);
            vvlThresholdMin            = new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper(edtThresholdMin) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
            vvlThresholdMin.MinVal     = -3.4e+38;
            vvlThresholdMin.MaxVal     = 3.4e+38;
            vvlThresholdMin.Precision  = 15;

            edtThresholdMax.Top        = y;
            __Global.PlaceControl(rtl, null, edtThresholdMax, B9Yw(136), B9Yw(107));
            edtThresholdMax.TextChanged += new EventHandler(doControlChange);
            vvlThresholdMax            = new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper(edtThresholdMax) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
            vvlThresholdMax.MinVal     = -3.4e+38;
            vvlThresholdMax.MaxVal     = 3.4e+38;
            vvlThresholdMax.Precision  = 15;

            // The height is computed in one step from the edit row, because y was not advanced
            // past the threshold edits.
            grpHeightThreshold.Height     = y + edtThresholdMax.Height + B9Yw(16);
            grpHeightThreshold.ResumeLayout(false);

            // Ramp group
            grpRamp            = new GroupBox();
            Panel.Controls.Add(grpRamp);
            // Placed below the threshold group with an 8 gap, so it needs
            // grpHeightThreshold.Height to be final.
            grpRamp.Top        = grpHeightThreshold.Top + grpHeightThreshold.Height + B9Yw(8);
            grpRamp.Height     = B9Yw(512);
            __Global.PlaceControl(rtl, null, grpRamp, B9Yw(8), B9Yw(380));
            if (rtl == RightToLeft.Yes)
                grpRamp.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            else
                grpRamp.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            grpRamp.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_RAMP);

            lblRampMin      = new Label();
            lblRampMax      = new Label();
            lblRampLegend   = new Label();
            cpnlRampColor            = new LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview();
            edtRampMin            = new TextBox();
            edtRampMax            = new TextBox();
            edtRampLegend            = new TextBox();
            btnAddZone            = new MXF();
            lstZones            = new ListBox();
            btnDeleteZone            = new MXF();
            btnClearZones            = new MXF();
            chkSmoothColors            = new CheckBox();
            grpRamp.SuspendLayout();
            grpRamp.Controls.Add(lblRampMin);
            grpRamp.Controls.Add(lblRampMax);
            grpRamp.Controls.Add(lblRampLegend);
            grpRamp.Controls.Add(cpnlRampColor);
            grpRamp.Controls.Add(edtRampMin);
            grpRamp.Controls.Add(edtRampMax);
            grpRamp.Controls.Add(edtRampLegend);
            grpRamp.Controls.Add(btnAddZone);
            grpRamp.Controls.Add(lstZones);
            grpRamp.Controls.Add(btnDeleteZone);
            grpRamp.Controls.Add(btnClearZones);
            grpRamp.Controls.Add(chkSmoothColors);

            // The three labels sit on one row at fixed offsets (16+63, 16+143, 239). These offsets
            // are not derived from the chained edit positions below, so a width change there needs
            // matching changes here.
            y               = B9Yw(24);
            lblRampMin.Top        = y;
            lblRampMin.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MIN);
            lblRampMin.Size       = lblRampMin.PreferredSize;
            __Global.PlaceControl(rtl, null, lblRampMin, B9Yw(16 + 63), lblRampMin.Width);
            lblRampMax.Top        = y;
            lblRampMax.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAX);
            lblRampMax.Size       = lblRampMax.PreferredSize;
            __Global.PlaceControl(rtl, null, lblRampMax, B9Yw(16) + B9Yw(143), lblRampMax.Width);
            lblRampLegend.Top        = y;
            lblRampLegend.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGEND);
            lblRampLegend.Size       = lblRampLegend.PreferredSize;
            __Global.PlaceControl(rtl, null, lblRampLegend, B9Yw(239), lblRampLegend.Width);
            y               += lblRampMin.Height + B9Yw(2);

            cpnlRampColor.Top        = y;
            // Takes the default height of the still unplaced edtRampMin, so the colour swatch
            // matches the edit row.
            cpnlRampColor.Height     = edtRampMin.Height;
            __Global.PlaceControl(rtl, null, cpnlRampColor, B9Yw(16) + B9Yw(29), B9Yw(32));
            // The cell size is passed through B9Yw like every other pixel value in this page.
            cpnlRampColor.CellSize   = B9Yw(5);
            // Colour changes are reported through DialogChange rather than a Click or TextChanged
            // event, so this event is the one detached and reattached when zones are loaded.
            cpnlRampColor.DialogChange += new EventHandler(doControlChange);
            cpnlRampColor.TabStop    = false;

            edtRampMin.Top        = y;
            // Here PlaceControl gets a preceding control instead of null. edtRampMin follows
            // cpnlRampColor, edtRampMax follows edtRampMin, and edtRampLegend follows edtRampMax,
            // each with gap B9Yw(1), so the reference control must already be placed.
            __Global.PlaceControl(rtl, cpnlRampColor, edtRampMin, B9Yw(1), B9Yw(80));
            vvlRampMin             = new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper(edtRampMin) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
            vvlRampMin.MinVal      = -3.4e+38;
            vvlRampMin.MaxVal      = 3.4e+38;
            vvlRampMin.Precision   = 15;
            edtRampMin.TextChanged += new EventHandler(doControlChange);

            edtRampMax.Top        = y;
            __Global.PlaceControl(rtl, edtRampMin, edtRampMax, B9Yw(1), B9Yw(80));
            vvlRampMax             = new LorlaRel.NDK.WinForms.DRAROVEL_ValueValidatorEditHelper(edtRampMax) as LorlaRel.NDK.WinForms.IGIS_ValueValidator;
            vvlRampMax.MinVal      = -3.4e+38;
            vvlRampMax.MaxVal      = 3.4e+38;
            vvlRampMax.Precision   = 15;
            edtRampMax.TextChanged += new EventHandler(doControlChange);

            edtRampLegend.Top        = y;
            __Global.PlaceControl(rtl, edtRampMax, edtRampLegend, B9Yw(1), B9Yw(80 + 48));
            edtRampLegend.TextChanged += new EventHandler(doControlChange);

            // The zone buttons and the list start one edit-row height plus 4 below the edit row.
            y               += cpnlRampColor.Height + B9Yw(4);
            btnAddZone.Top        = y;
            btnAddZone.Height     = B9Yw(25);
            __Global.PlaceControl(rtl, null, btnAddZone, B9Yw(16), B9Yw(25));
            btnAddZone.Click += new EventHandler(doAddClick);
            // All three zone buttons share the image list G9vN.D9XV: add uses index 0, delete uses
            // index 2 and clear uses index 1.
            btnAddZone.ImageList   = G9vN.D9XV;
            btnAddZone.ImageIndex  = 0;

            lstZones.Top        = y;
            lstZones.Height     = B9Yw(110);
            // The default item height is passed through B9Yw so owner-drawn rows match the other
            // scaled metrics.
            lstZones.ItemHeight = B9Yw(lstZones.ItemHeight);
            // The list width is the sum of the swatch and three edit widths plus 3, so it spans
            // the same width as the edit row. doZonesDrawItem relies on this to place its columns
            // under those controls.
            __Global.PlaceControl(rtl, btnAddZone, lstZones, B9Yw(4), cpnlRampColor.Width + edtRampMin.Width + edtRampMax.Width + edtRampLegend.Width+3) ;
            lstZones.BackColor  = System.Drawing.Color.White;
            lstZones.DrawItem  += new DrawItemEventHandler(doZonesDrawItem);
            lstZones.SelectedIndexChanged += new EventHandler(doZonesSelectedIndexChanged);
            // OwnerDrawFixed means the raw zone strings are never shown; every row is painted by
            // doZonesDrawItem.
            lstZones.DrawMode   = DrawMode.OwnerDrawFixed;
            lstZones.TabStop    = false;

            // Delete and clear buttons stack under the add button at the same left offset, each 25
            // high with an 8 gap.
            y               += btnAddZone.Height + B9Yw(8);
            btnDeleteZone.Top        = y;
            btnDeleteZone.Height     = B9Yw(25);
            btnDeleteZone.Click += new EventHandler(doDeleteClick);
            btnDeleteZone.ImageList   = G9vN.D9XV;
            btnDeleteZone.ImageIndex  = 2;
            __Global.PlaceControl(rtl, null, btnDeleteZone, B9Yw(16), B9Yw(25));

            y               += btnDeleteZone.Height + B9Yw(8);
            btnClearZones.Top        = y;
            btnClearZones.Height     = B9Yw(25);
            __Global.PlaceControl(rtl, null, btnClearZones, B9Yw(16), B9Yw(25));
            btnClearZones.Click += new EventHandler(doClearClick);
            btnClearZones.ImageList   = G9vN.D9XV;
            btnClearZones.ImageIndex  = 1;

            // y is taken from the list bottom, not the button stack. Before B9Yw, the buttons end
            // at 25+8+25+8+25 = 91 below the list top, while the list is 110 tall.
            y               = lstZones.Top + lstZones.Height + B9Yw(4);
            chkSmoothColors.Top        = y;
            // lstZones.Left is passed as the offset, so the smooth-colours checkbox lines up with
            // the list's left edge.
            __Global.PlaceControl(rtl, null, chkSmoothColors, lstZones.Left, B9Yw(182));
            chkSmoothColors.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_GRIDSMOOTHCOLOR);
            chkSmoothColors.Size       = chkSmoothColors.PreferredSize;
            chkSmoothColors.Click += new EventHandler(doControlChange);

            grpRamp.Height     = y + chkSmoothColors.Height + B9Yw(16);
            grpRamp.ResumeLayout(false);

            // Include in legend
            chkIncludeInLegend            = new CheckBox();
            Panel.Controls.Add(chkIncludeInLegend);
            // The checkbox sits directly on Panel below the ramp group, with the same 8 gap used
            // between groups.
            chkIncludeInLegend.Top        = grpRamp.Top + grpRamp.Height + B9Yw(8);
            __Global.PlaceControl(rtl, null, chkIncludeInLegend, B9Yw(16), B9Yw(182));
            if (rtl == RightToLeft.Yes)
                chkIncludeInLegend.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            else
                chkIncludeInLegend.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            chkIncludeInLegend.Text       = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
            chkIncludeInLegend.Size       = chkIncludeInLegend.PreferredSize;
        }

        /// <summary>
        /// Compares two floats with a tolerance and uses it to spot the ±3.4e+38 threshold pair in
        /// Read.
        /// </summary>
        internal static bool sameValue(
            float first ,
            float second
        )
        {
        // The tolerance is max(min(|first|,|second|) * 1e-7, 1e-7), relative to the smaller
        // magnitude with an absolute floor. Worked values: 3.4e+38 against itself gives tolerance
        // 3.4e+31 and difference 0, so true. 0 against 1e-8 falls to the 1e-7 floor, so true. 1
        // against 1.001 gives tolerance 1e-7, so false.
        float tolerance = (float)
                 RTL.__Global.Max(
                 RTL.__Global.Min(
                 RTL.__Global.Abs((double)first),
                 RTL.__Global.Abs((double)second)
                 ) * 1E-7, //max precision(scaled)
                 1e-7  //max precision(all cases)
                 );
            // Subtracting the smaller value from the larger keeps the difference non-negative, so
            // one <= test covers both orders.
            if (first > second) return (first - second <= tolerance);
            else return (second - first <= tolerance);
        }
        #endregion

        #region Private controls

        /// <summary>
        /// Assigned in init; every handler, Read, Write and the preview methods dereference it, so
        /// none of them may run before init.
        /// </summary>
        LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_Pixel mvcPixel;
        System.Windows.Forms.CheckBox chkIncludeInLegend;
        System.Windows.Forms.GroupBox grpGrid;
        System.Windows.Forms.GroupBox grpHeightThreshold;
        System.Windows.Forms.GroupBox grpRamp;
        System.Windows.Forms.Label lblRampMin;
        System.Windows.Forms.Label lblRampMax;
        System.Windows.Forms.Label lblRampLegend;
        LorlaRel.NDK.WinForms.DRAROVEL_ColorPreview cpnlRampColor;
        System.Windows.Forms.TextBox edtRampMin;
        System.Windows.Forms.TextBox edtRampMax;
        /// <summary>
        /// Validators are the numeric source for the ramp, threshold and height values. doSaveZone
        /// and Write read Value, not the edit's Text.
        /// </summary>
        LorlaRel.NDK.WinForms.IGIS_ValueValidator vvlRampMin;
        LorlaRel.NDK.WinForms.IGIS_ValueValidator vvlRampMax;
        System.Windows.Forms.TextBox edtRampLegend;
        MXF btnAddZone;
        MXF btnDeleteZone;
        MXF btnClearZones;
        /// <summary>
        /// Each item is a string: min, max and colour, plus an optional legend text, comma
        /// separated.
        /// </summary>
        System.Windows.Forms.ListBox lstZones;
        System.Windows.Forms.CheckBox chkShadow;
        System.Windows.Forms.Label lblGridBand;
        System.Windows.Forms.ComboBox cmbGridBand;
        System.Windows.Forms.Label lblMinVal;
        System.Windows.Forms.Label lblMaxVal;
        System.Windows.Forms.TextBox edtMinVal;
        System.Windows.Forms.TextBox edtMaxVal;
        LorlaRel.NDK.WinForms.IGIS_ValueValidator vvlMinVal;
        LorlaRel.NDK.WinForms.IGIS_ValueValidator vvlMaxVal;
        System.Windows.Forms.Label lblThresholdMin;
        System.Windows.Forms.Label lblThresholdMax;
        System.Windows.Forms.TextBox edtThresholdMin;
        System.Windows.Forms.TextBox edtThresholdMax;
        LorlaRel.NDK.WinForms.IGIS_ValueValidator vvlThresholdMin;
        LorlaRel.NDK.WinForms.IGIS_ValueValidator vvlThresholdMax;
        System.Windows.Forms.CheckBox chkAntialias;
        System.Windows.Forms.CheckBox chkSmoothColors;

        #endregion

#region GIS_ControlLegendFormMVCItem

        protected internal override bool fget_HasPreview()
        {
            // Preview availability is decided entirely by mvcPixel.
            return mvcPixel.HasPreview ;
        }
#endregion

#region GIS_ControlLegendFormItem

        //Global constructor.
        public Umj(
            LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm _owner
        )
        : base(_owner)
        { dz.M7xdy9o0nyDgeRAAAy(); gSk.t6mT(); }
#endregion

#region GIS_ControlLegendFormMVCItem

         protected internal override void init()
         {
             // Base initialisation runs first, then S9Y4 receives the grid page caption.
             base.init();
             S9Y4(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_GRID));
             // mvcPixel and its callback are set before initControls, so handlers attached there
             // always find mvcPixel assigned.
             mvcPixel = G9vN.v9X0.Pixel;
             mvcPixel.Callback = new LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEvent(doCallback) ;
             initControls();
        }

      public override void Read()
      {
        // R9Yx is paired with f9YM in the finally block below, so f9YM runs even when a read step
        // throws.
        R9Yx(); 
        try
        {
            // The list is rebuilt inside BeginUpdate/EndUpdate from ParamsPixel.AltitudeMapZones,
            // dropping any zones not yet written.
            lstZones.BeginUpdate();
                lstZones.Items.Clear();
                foreach (string zone in mvcPixel.ParamsPixel.AltitudeMapZones)
                    lstZones.Items.Add(zone);
                // The first zone is selected only when at least one exists; an empty list keeps
                // SelectedIndex at -1.
                if (lstZones.Items.Count > 0)
                    lstZones.SelectedIndex = 0;
            lstZones.EndUpdate();

            // Called directly because an empty list raises no selection change. This way the ramp
            // edits are blanked for an empty list or loaded from zone 0.
            doZonesSelectedIndexChanged(this, new EventArgs());

            chkShadow.Checked            = mvcPixel.ParamsPixel.GridShadow;
            chkAntialias.Checked            = mvcPixel.ParamsPixel.Antialias;
            chkIncludeInLegend.Checked            = mvcPixel.ParamsPixel.ShowLegend;
            chkSmoothColors.Checked            = mvcPixel.ParamsPixel.GridSmoothColors;
            // When both stored thresholds match the ±3.4e+38 extremes within sameValue tolerance,
            // all four height edits show mvcPixel.MinHeight and MaxHeight. Otherwise the
            // thresholds come from ParamsPixel and the min/max edits from General.HeightMin and
            // HeightMax.
            if (sameValue(mvcPixel.ParamsPixel.MinHeightThreshold, -3.4e+38f) &&
                sameValue(mvcPixel.ParamsPixel.MaxHeightThreshold, 3.4e+38f))
            {
                vvlThresholdMin.Value          = mvcPixel.MinHeight;
                vvlThresholdMax.Value          = mvcPixel.MaxHeight;
                vvlMinVal.Value          = mvcPixel.MinHeight;
                vvlMaxVal.Value          = mvcPixel.MaxHeight;
            }
            else
            {
                vvlThresholdMin.Value          = mvcPixel.ParamsPixel.MinHeightThreshold  ;
                vvlThresholdMax.Value          = mvcPixel.ParamsPixel.MaxHeightThreshold  ;
                vvlMinVal.Value    = G9vN.v9X0.General.HeightMin;
                vvlMaxVal.Value    = G9vN.v9X0.General.HeightMax;
            }
            // Set last and with its handler attached, so it can reach doControlChange. A GridBand
            // outside 0..Items.Count-1 makes the ComboBox throw ArgumentOutOfRangeException, and
            // f9YM still runs.
            cmbGridBand.SelectedIndex      = mvcPixel.ParamsPixel.GridBand;
        }
        finally
        {
            f9YM();
        }
      }

      public override void Write()
      {
        // The stored zone list is cleared and refilled from lstZones in display order, so
        // deletions and reordering made in the list carry over.
        mvcPixel.ParamsPixel.AltitudeMapZones.Clear();
        foreach (string zone in lstZones.Items) 
            mvcPixel.ParamsPixel.AltitudeMapZones.Add(zone); 

        mvcPixel.ParamsPixel.ShowLegend             = chkIncludeInLegend.Checked ;
        mvcPixel.ParamsPixel.GridShadow             = chkShadow.Checked ;
        // This mirrors Read: the combo index is stored as GridBand.
        mvcPixel.ParamsPixel.GridBand               = cmbGridBand.SelectedIndex ;
        mvcPixel.ParamsPixel.MinHeightThreshold     = (float)vvlThresholdMin.Value ;
        mvcPixel.ParamsPixel.MaxHeightThreshold     = (float)vvlThresholdMax.Value ;
        mvcPixel.ParamsPixel.Antialias              = chkAntialias.Checked ;
        mvcPixel.ParamsPixel.GridSmoothColors       = chkSmoothColors.Checked ;
        // HeightMin and HeightMax are always written from the min/max edits, even when Read filled
        // them from mvcPixel.MinHeight and MaxHeight.
        G9vN.v9X0.General.HeightMin    = (float)vvlMinVal.Value;
        G9vN.v9X0.General.HeightMax    = (float)vvlMaxVal.Value;
      }

      public override void PreparePreview(
           LorlaRel.NDK.IGIS_Viewer useExtent_Viewer
      )
      {
          // Delegates directly; this page adds nothing to preview preparation.
          mvcPixel.PreparePreview( useExtent_Viewer );
      }

      public override void UpdatePreview()
      {
        // A9Yk is disabled up front and re-enabled only when w9YN has content; for an empty w9YN
        // the method stops here.
        G9vN.A9Yk.Enabled      = false;
        if ( G9vN.w9YN.IsEmpty ) return;
        G9vN.A9Yk.Enabled      =  true;

        // Item 0 is treated as the preview pixel layer. It is prepared again only when Antialias,
        // Page or GridBand differ from the edited parameters.
        LorlaRel.NDK.DRAROVEL_LayerPixel lp = G9vN.w9YN.Items[0] as LorlaRel.NDK.DRAROVEL_LayerPixel ;
        if ( ( lp.Antialias != mvcPixel.ParamsPixel.Antialias ) ||
             ( lp.Params.Pixel.Page != mvcPixel.ParamsPixel.Page ) ||
             ( lp.Params.Pixel.GridBand != mvcPixel.ParamsPixel.GridBand )
           )
            mvcPixel.PreparePreview( G9vN.w9YN as LorlaRel.NDK.IGIS_Viewer );

        // Items[0] is read again after the possible PreparePreview call instead of reusing the
        // earlier reference.
        lp = G9vN.w9YN.Items[0] as LorlaRel.NDK.DRAROVEL_LayerPixel ;

          LorlaRel.NDK.DRAROVEL_ParamsSectionPixel section = lp.Params ;

        // Copies the edited section into the preview layer's parameters.
        mvcPixel.SectionWrite( section );

        // Antialias is set on lp.Params.Pixel explicitly after SectionWrite.
        lp.Params.Pixel.Antialias = mvcPixel.ParamsPixel.Antialias ;

        // reset zoom and scale limits to max
        LorlaRel.NDK.DRAROVEL_ParamsSectionPixel limits = lp.Params;
        limits.MinZoom  = 0;
        limits.MaxZoom  = double.MaxValue;
        limits.MinScale = 0;
        limits.MaxScale = double.MaxValue;


        }
#endregion

#region GIS_ControlLegendPixelItem

        /// <summary>
        /// Called by mvcPixel through the callback set in init.
        /// </summary>
        protected internal void doCallback(
            Object    _sender ,
            LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEventArgs _e
        )
        {
        // Code 0 stores the current edit values into the selected zone; other codes skip straight
        // to the refresh below.
        switch (_e.Code)
        {
            case 0 : doSaveZone(_sender, _e) ; break;
        }
        // When J9YB() returns false, Write runs before UpdatePreview, because UpdatePreview
        // compares and copies from mvcPixel.ParamsPixel, which Write has just filled.
        if (!J9YB())
        {
        Write ();
        UpdatePreview () ;
        }
        }
#endregion

#region Private controls events

        // Draw a zone list item.
        protected internal void doZonesDrawItem(
            object _sender,
            DrawItemEventArgs _e
        )
        {
        System.Drawing.Rectangle  rect ;
        System.Drawing.RectangleF rectF ;
        LorlaRel.NDK.DRAROVEL_Tokenizer tokenizer = null ;
        // Defaults used when a zone string has fewer fields: the numbers draw as 0, the swatch as
        // white and the legend as empty.
        System.Drawing.Color lc  = System.Drawing.Color.White;
        double dc;
        double dc1;
        string tc ;
        
        dc = 0 ; dc1 = 0 ; tc = "" ;

        // The background and a 1-pixel border are painted with the item's BackColor, so the
        // selection highlight covers the whole row.
        _e.Graphics.FillRectangle(
        new System.Drawing.SolidBrush( _e.BackColor ),
        _e.Bounds
        );

        _e.Graphics.DrawRectangle(
        new System.Drawing.Pen ( _e.BackColor, 1 ),
        _e.Bounds
        );

        // DrawItem can arrive with Index -1, for example when the list is empty; then only the
        // background is painted.
        if ( _e.Index > -1 )
        {
            tokenizer = new LorlaRel.NDK.DRAROVEL_Tokenizer();
            try
            {
            // Fields are read by position (0 min, 1 max, 2 colour, 3 legend), matching the order
            // doSaveZone writes.
            tokenizer.ExecuteEx( lstZones.Items[_e.Index] as string ) ;

            if ( tokenizer.Result.Count > 0 )
                dc = RTL.__Global.DotStrToFloat( tokenizer.Result[0] ) ;
            if ( tokenizer.Result.Count > 1 )
                dc1 = RTL.__Global.DotStrToFloat( tokenizer.Result[1] ) ;
            if ( tokenizer.Result.Count > 2 )
                lc = RTL.__Global.WinFormsColor( LorlaRel.NDK.__Global.ParamColor( tokenizer.Result[2], LorlaRel.NDK.DRAROVEL_Color.White ) );
            if ( tokenizer.Result.Count > 3 )
                tc = tokenizer.Result[3] ;
            }
            finally
            {
                // The tokenizer is freed in finally, so a parse failure does not skip its release.
                object obj = tokenizer ;
                RTL.__Global.FreeObject( ref obj ) ;
            }

            // Text is right-aligned in right-to-left layouts and left-aligned otherwise.
            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            if ( this.RightToLeft == RightToLeft.Yes )
                format.Alignment = System.Drawing.StringAlignment.Far;
            else
                format.Alignment = System.Drawing.StringAlignment.Near;

            rect = _e.Bounds;
            // In right-to-left mode the columns are measured back from the row's right edge using
            // the swatch and edit widths, because the edits are mirrored.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                rectF = new System.Drawing.RectangleF(
                 rect.Right - cpnlRampColor.Width - B9Yw(2) -
                 edtRampMin.Width + B9Yw(5),
                 rect.Y,
                 edtRampMin.Width - B9Yw(3), rect.Height
                );
            }
            else
            {
                // In left-to-right mode each column starts at the matching edit's Left minus
                // lstZones.Left. Both share grpRamp, so this converts group coordinates into
                // list-row coordinates; the width runs to the next edit's Left.
                rectF = new System.Drawing.RectangleF(
                 edtRampMin.Left - lstZones.Left,
                 rect.Y,
                 edtRampMax.Left - edtRampMin.Left, rect.Height
                );
            }
            // Numbers are drawn through DotFloatToStr, so the row shows the parsed value rather
            // than the raw field text.
            _e.Graphics.DrawString(
                 RTL.__Global.DotFloatToStr(dc),
                 _e.Font,
                 new System.Drawing.SolidBrush(_e.ForeColor),
                 rectF,
                 format
                );
            rect = _e.Bounds;
            if (this.RightToLeft == RightToLeft.Yes)
            {
                rectF = new System.Drawing.RectangleF(
                rect.Right - cpnlRampColor.Width - edtRampMin.Width - B9Yw(3) -
                edtRampMax.Width + B9Yw(5),
                rect.Y, edtRampMax.Width - B9Yw(3), rect.Height
                );
            }
            else
            {
                rectF = new System.Drawing.RectangleF(
                edtRampMax.Left - lstZones.Left,
                rect.Y,
                edtRampLegend.Left - edtRampMax.Left, rect.Height
                );
            }
            _e.Graphics.DrawString(
                 RTL.__Global.DotFloatToStr(dc1),
                 _e.Font,
                 new System.Drawing.SolidBrush(_e.ForeColor),
                 rectF,
                 format
                );
            rect = _e.Bounds;
            if (this.RightToLeft == RightToLeft.Yes)
            {
                // The legend column is 20 narrower in right-to-left mode; otherwise it uses the
                // full legend edit width.
                rectF = new System.Drawing.RectangleF(
                  edtRampLegend.Left - lstZones.Left,
                  rect.Y, edtRampLegend.Width - B9Yw(20), rect.Height
                );
            }
            else
            {
                rectF = new System.Drawing.RectangleF(
                edtRampLegend.Left - lstZones.Left,
                rect.Y, edtRampLegend.Width, rect.Height
                );
            }

            _e.Graphics.DrawString(
                 tc,
                 _e.Font,
                 new System.Drawing.SolidBrush(_e.ForeColor),
                 rectF,
                 format
                );

            rect = _e.Bounds;
            _e.Graphics.DrawString(
                 new string( ' ', 1 ),
                 _e.Font,
                 new System.Drawing.SolidBrush(_e.ForeColor),
                 rect
                );

            // Colour swatch rectangle. In right-to-left mode it is moved to the right end with the
            // colour panel's width.
            rect = _e.Bounds;
            if (this.RightToLeft == RightToLeft.Yes)
            {
                rect.X += rect.Width - B9Yw(2) - cpnlRampColor.Width + B9Yw(4);
                rect.Width = cpnlRampColor.Width ;
            }
            else
            {
                // In left-to-right mode X moves by 2 in total, and the width stops 4 short of the
                // min column. With bounds X 0 and the min column at 40, X becomes 2 and Width
                // 40-4-2 = 34, ending at 36.
                rect.X += 1;
                rect.X += 1;
                rect.Width = edtRampMin.Left - lstZones.Left - 4 - rect.X;
            }
            // A vertical inset of 1 on each side keeps the swatch off the row edges.
            rect.Y += 1;
            rect.Height -= 2;

            // Both the fill and the outline use the zone colour.
            _e.Graphics.FillRectangle(
             new System.Drawing.SolidBrush( lc ),
             rect
            );
            _e.Graphics.DrawRectangle(
             new System.Drawing.Pen( lc, 1 ),
             rect
            );
        }
        }

       // Reload control values.
       protected internal void doZonesSelectedIndexChanged( 
            Object      _sender ,
            EventArgs   _e
       )
        {
        LorlaRel.NDK.DRAROVEL_Tokenizer tokenizer ;
        double dc ;
        // With no selection, the four ramp inputs are reset to 0, empty text and white.
        if ( lstZones.SelectedIndex < 0 )
        {
        // Each input's change handler is detached while it is set, so loading a zone does not
        // count as an edit or reach mvcPixel.DoControlChange. The removal works because delegates
        // for the same target and method compare equal.
        edtRampMin.TextChanged -= new EventHandler(doControlChange) ;
        try
        {
        // The validator value is set to 0 before the text is cleared.
        vvlRampMin.Value = 0 ;
        edtRampMin.Text = "" ;
        }
        finally
        {
        edtRampMin.TextChanged += new EventHandler(doControlChange) ;
        }

        edtRampMax.TextChanged -= new EventHandler(doControlChange) ;
        try
        {
        vvlRampMax.Value = 0 ;
        edtRampMax.Text = "" ;
        }
        finally
        {
        edtRampMax.TextChanged += new EventHandler(doControlChange) ;
        }

        cpnlRampColor.DialogChange -= new EventHandler(doControlChange) ;
        try
        {
        cpnlRampColor.Color  = LorlaRel.NDK.DRAROVEL_Color.White ;
        }
        finally
        {
        cpnlRampColor.DialogChange += new EventHandler(doControlChange) ;
        }

        edtRampLegend.TextChanged -= new EventHandler(doControlChange) ;
        try
        {
        edtRampLegend.Text        = "" ;
        }
        finally
        {
        edtRampLegend.TextChanged += new EventHandler(doControlChange) ;
        }

        // The early return keeps the tokenizer path below from indexing lstZones.Items with -1.
        return;
        }

        tokenizer = new LorlaRel.NDK.DRAROVEL_Tokenizer();
        try
        {
        // The selected zone string is split into positional fields, the same way doZonesDrawItem
        // splits it.
        tokenizer.ExecuteEx( lstZones.Items[lstZones.SelectedIndex] as string ) ;

        edtRampMin.TextChanged -= new EventHandler(doControlChange) ;
        try
        {
            // Field 0 is parsed and formatted again with DotFloatToStr. A missing field shows "0".
            if ( tokenizer.Result.Count > 0 )
            {
                dc = RTL.__Global.DotStrToFloat( tokenizer.Result[0] ) ;
                edtRampMin.Text        = RTL.__Global.DotFloatToStr( dc ) ;
            }
            else
                edtRampMin.Text = new string ( '0', 1 );
        }
        finally
        {
        edtRampMin.TextChanged += new EventHandler(doControlChange) ;
        }

        edtRampMax.TextChanged -= new EventHandler(doControlChange) ;
        try
        {
            if ( tokenizer.Result.Count > 1 )
            {
                dc = RTL.__Global.DotStrToFloat( tokenizer.Result[1] ) ;
                edtRampMax.Text        = RTL.__Global.DotFloatToStr( dc ) ;
            }
            else
                edtRampMax.Text = new string ( '0', 1 );
        }
        finally
        {
        edtRampMax.TextChanged += new EventHandler(doControlChange) ;
        }

        cpnlRampColor.DialogChange -= new EventHandler(doControlChange) ;
        try
        {
            // A zone without a colour field loads as white, matching the swatch drawn for it.
            if ( tokenizer.Result.Count > 2 )
                cpnlRampColor.Color       = LorlaRel.NDK.__Global.ParamColor( tokenizer.Result[2], LorlaRel.NDK.DRAROVEL_Color.White );
            else
                cpnlRampColor.Color       = LorlaRel.NDK.DRAROVEL_Color.White ;
        }
        finally
        {
        cpnlRampColor.DialogChange += new EventHandler(doControlChange) ;
        }

        edtRampLegend.TextChanged -= new EventHandler(doControlChange) ;
        try
        {
            // The legend is optional and comes from field 3; without it the legend edit is
            // cleared.
            if ( tokenizer.Result.Count > 3 )
                edtRampLegend.Text        = tokenizer.Result[3] ;
            else
                edtRampLegend.Text        = "";
        }
        finally
        {
        edtRampLegend.TextChanged += new EventHandler(doControlChange) ;
        }

        }
        finally
        {
            object obj = tokenizer ;
            RTL.__Global.FreeObject( ref obj ) ;
        }
        }

        // Handle control change.
        protected internal void doControlChange( 
            Object      _sender ,
            EventArgs   _e
       )
        {
        // Every edit, checkbox, combo and colour change in this page funnels here, and mvcPixel
        // decides what follows.
        mvcPixel.DoControlChange () ;
        }

        #endregion

        #region Private callback events

        // Handle add zone click event.
        protected internal void doAddClick( 
            Object      _sender ,
            EventArgs   _e
       )
        {
        lstZones.BeginUpdate();
        // With a selection, a copy of the selected string is inserted at the selected index,
        // duplicating that zone.
        if ( lstZones.SelectedIndex >= 0 )
            lstZones.Items.Insert(  lstZones.SelectedIndex , lstZones.Items[lstZones.SelectedIndex] ) ;
        else
        {
            // Without a selection, an empty string is appended and index 0 is selected with the
            // reload handler detached. The edits are not reloaded from the empty item before
            // doSaveZone runs.
            lstZones.Items.Add( "" ) ;
            lstZones.SelectedIndexChanged -= new EventHandler(doZonesSelectedIndexChanged) ;
                lstZones.SelectedIndex = 0 ;
            lstZones.SelectedIndexChanged += new EventHandler(doZonesSelectedIndexChanged) ;
        }
        lstZones.EndUpdate();

        // The order matters. doSaveZone writes the current edits into the selected item,
        // doZonesSelectedIndexChanged reloads the edits from it, and only then is the change
        // reported.
        doSaveZone( _sender, _e );
        doZonesSelectedIndexChanged( _sender, _e );
        doControlChange( _sender, _e );
        }

        // Handle delete zone click event.
        protected internal void doDeleteClick( 
            Object      _sender ,
            EventArgs   _e
       )
        {
        int i;
        i = lstZones.SelectedIndex;
        // Removes only when a row is selected; with none, the method still saves and reports a
        // change.
        if ( i >= 0 )
            lstZones.Items.RemoveAt( i ) ;
        doSaveZone( _sender, _e );

            // Reselects the nearest remaining row; the selection change reloads the edits.
            // Deleting index 2 of 3 gives Min(2,1) = 1, and deleting the only row gives -1, which
            // clears the selection.
            lstZones.SelectedIndex = RTL.__Global.Min(i , lstZones.Items.Count - 1);
        doControlChange( _sender, _e );
        }

       // Handle clear zones click event.
       protected internal void doClearClick( 
            Object      _sender ,
            EventArgs   _e
        )
        {
        // After Clear there is no selected row, so doSaveZone changes nothing and only the change
        // notification matters.
        lstZones.Items.Clear();
        doSaveZone( _sender, _e );
        doControlChange( _sender, _e );
        }

       // Save current edit state.
       protected internal void doSaveZone( 
            Object      _sender ,
            EventArgs   _e
        )
        {
        // Only a selected row is rewritten; with no selection the edit values are not stored
        // anywhere.
        if ( lstZones.SelectedIndex >= 0 )
        {
            // Min and max come from the validators through DotFloatToStr and the colour from
            // ConstructParamColor. For min 10, max 20 and legend " Low ", the string gets both
            // numbers, the colour, then ",Low".
            string zone = RTL.__Global.DotFloatToStr( vvlRampMin.Value ) + "," +
                         RTL.__Global.DotFloatToStr( vvlRampMax.Value ) + "," +
                         LorlaRel.NDK.__Global.ConstructParamColor( cpnlRampColor.Color ) ;
            // The legend field is appended only when its trimmed text is non-empty, so zones
            // without a legend have three fields.
            if ( !RTL.__Global.IsStringEmpty( RTL.__Global.Trim( edtRampLegend.Text ) ) )
                zone += "," + RTL.__Global.Trim( edtRampLegend.Text );
            
            // Replacing the item with the reload handler detached keeps the edits as the user left
            // them, instead of reloading them from the string just built.
            lstZones.SelectedIndexChanged -= new EventHandler(doZonesSelectedIndexChanged) ;
                lstZones.Items[lstZones.SelectedIndex] = zone ;
            lstZones.SelectedIndexChanged += new EventHandler(doZonesSelectedIndexChanged) ;
        }

        }
          
        #endregion
  }
}
