/*
 * Builds and runs a legend editor page for area parameters. init creates an Area group, then an
 * Outline group below it, then a check box below that, and lays their controls out in three
 * columns that follow the form's right-to-left setting. Read copies the text values in
 * mvc.ParamsArea into the controls while updates are locked, and Write copies the same thirteen
 * values back. Combo selection handlers forward to mvc, and mvc reports back through doCallback,
 * which writes the page, refreshes the preview and enables or disables controls to suit the
 * current fill or outline symbol. UpdatePreview pushes the page's settings into the preview's
 * first layer and clears its labels, charts, query and zoom and scale limits.
 */
using System;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;


namespace Internal
{
  /// <summary>
  /// One tab page of the legend form. Every control it owns is created in init rather than in the
  /// constructor, so the control fields stay null until init has run.
  /// </summary>
  internal class LegendFormPageArea : LegendFormPage
  {
    /// <summary>
    /// Shared model for this page, taken from FORM.MVC.Area in init. Read, Write, the preview and
    /// every selection handler go through it, and its Callback is pointed at doCallback.
    /// </summary>
    private LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_Area mvc;
    /// <summary>
    /// Created by createShowLegend and mapped to ParamsArea.ShowLegend by Read and Write.
    /// </summary>
    private System.Windows.Forms.CheckBox chkShowLegend;
    /// <summary>
    /// Parent of the fill controls. Its final Top and Height decide where grpOutline is placed.
    /// </summary>
    private System.Windows.Forms.GroupBox grpArea;
    /// <summary>
    /// Parent of the outline controls. Its final Top and Height decide where chkShowLegend is
    /// placed.
    /// </summary>
    private System.Windows.Forms.GroupBox grpOutline;
    private System.Windows.Forms.Label lblPattern;
    private System.Windows.Forms.Label lblColor;
    /// <summary>
    /// Fill pattern picker. Its selection change calls mvc.DoPatternChange instead of the generic
    /// doControlChange.
    /// </summary>
    private LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox cmbPattern;
    private LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox cmbColor;
    private System.Windows.Forms.Label lblSymbolGap;
    private System.Windows.Forms.Label lblSymbolRotate;
    private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbSymbolGap;
    private LorlaRel.NDK.WinForms.DRAROVEL_RotationComboBox cmbSymbolRotate;
    private System.Windows.Forms.Label lblSymbolSize;
    private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbSymbolSize;
    private System.Windows.Forms.Label lblOStyle;
    private LorlaRel.NDK.WinForms.DRAROVEL_PenStyleComboBox cmbOStyle;
    private System.Windows.Forms.Label lblOColor;
    private LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox cmbOColor;
    private System.Windows.Forms.Label lblOWidth;
    private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbOWidth;
    private System.Windows.Forms.Label lblOPattern;
    private LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox cmbOPattern;
    private System.Windows.Forms.Label lblOSymbolGap;
    private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbOSymbolGap;
    private System.Windows.Forms.Label lblOSymbolRotate;
    private LorlaRel.NDK.WinForms.DRAROVEL_RotationComboBox cmbOSymbolRotate;
    /// <summary>
    /// Smart size row, which sits alone in the Area group's last row, in the left column.
    /// </summary>
    private System.Windows.Forms.Label lblSmartSize;
    private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbSmartSize;
    /// <summary>
    /// Forwards the model's HasPreview value unchanged, so whether the form shows a preview for
    /// this page is decided by mvc.
    /// </summary>
    protected internal override Boolean fget_HasPreview()
    {
      Boolean result;
      result = mvc.HasPreview;
      return result;
    }

    /// <summary>
    /// Must run after createOutlineGroup, because the check box's Top is computed from grpOutline,
    /// which is null before that call.
    /// </summary>
    internal void createShowLegend()
    {
      LegendFormPageArea _this = this;
      // The right-to-left setting is read once and used both for PlaceControl and for choosing the
      // anchor.
      System.Windows.Forms.RightToLeft FRML = FORM.RightToLeft;
      chkShowLegend = new CheckBox();
      _this.Panel.Controls.Add(chkShowLegend);
      // Puts the check box 8 pixels below the bottom edge of the Outline group.
      chkShowLegend.Top = grpOutline.Top + grpOutline.Height + 8;
      chkShowLegend.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
      // The size comes from PreferredSize once the text has been set, so a longer localized
      // caption gets a wider box before PlaceControl applies its own width.
      chkShowLegend.Size = chkShowLegend.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, chkShowLegend, _this.ppiFix(16), _this.ppiFix(182));
      // With a right-to-left form the box is anchored to the right edge, otherwise to the left, so
      // it stays on the reading side when the panel is resized.
      if (FRML == System.Windows.Forms.RightToLeft.Yes)
      {
        chkShowLegend.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      }
      else
      {
        chkShowLegend.Anchor = AnchorStyles.Left | AnchorStyles.Top;
      }
    }

    // Create  the Area group

    internal void createAreaGroup()
    {
      // Creates the Area group and its twelve children in four rows: pattern and color; symbol
      // size, gap and rotation; a smart size label; and a smart size combo. The group's height is
      // then set to fit the last row.
      LegendFormPageArea _this = this;
      System.Windows.Forms.RightToLeft FRML = FORM.RightToLeft;
      // Running top offset inside the group. It grows by each row's height plus a spacing, and its
      // final value becomes the group height.
      Int32 Hy;
      grpArea = new GroupBox();
      _this.Panel.Controls.Add(grpArea);
      grpArea.Top = _this.ppiFix(4);
      // A provisional height only. It is overwritten at the end with the measured Hy.
      grpArea.Height = _this.ppiFix(512);
      // The group starts at x 8 and is 380 wide, both passed through ppiFix. The same values are
      // used for the Outline group, so the two line up.
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, grpArea, _this.ppiFix(8), _this.ppiFix(380));
      if (FRML == System.Windows.Forms.RightToLeft.Yes)
      {
        grpArea.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      }
      else
      {
        grpArea.Anchor = AnchorStyles.Left | AnchorStyles.Top;
      }
      grpArea.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_AREA);
      lblPattern = new Label();
      lblColor = new Label();
      cmbPattern = new LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox();
      cmbColor = new LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox();
      lblSymbolSize = new Label();
      lblSymbolGap = new Label();
      lblSymbolRotate = new Label();
      cmbSymbolSize = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
      cmbSymbolGap = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
      cmbSymbolRotate = new LorlaRel.NDK.WinForms.DRAROVEL_RotationComboBox();
      lblSmartSize = new Label();
      cmbSmartSize = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
      // Layout is suspended while the children are added and positioned, and resumed once every
      // row is placed.
      grpArea.SuspendLayout();
      grpArea.Controls.Add(lblPattern);
      grpArea.Controls.Add(lblColor);
      grpArea.Controls.Add(cmbPattern);
      grpArea.Controls.Add(cmbColor);
      grpArea.Controls.Add(lblSymbolSize);
      grpArea.Controls.Add(lblSymbolGap);
      grpArea.Controls.Add(lblSymbolRotate);
      grpArea.Controls.Add(cmbSymbolSize);
      grpArea.Controls.Add(cmbSymbolGap);
      grpArea.Controls.Add(cmbSymbolRotate);
      grpArea.Controls.Add(lblSmartSize);
      grpArea.Controls.Add(cmbSmartSize);
      // Worked example, assuming ppiFix returns its argument unchanged, labels are 15 high and
      // combos 21 high: the labels sit at 24, the combos at 24+15+2=41, the next labels at
      // 41+21+16=78, and the next combos at 78+15+2=95.
      Hy = _this.ppiFix(24);
      lblPattern.Top = Hy;
      lblPattern.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN);
      lblPattern.Size = lblPattern.PreferredSize;
      // A label keeps its PreferredSize width. Only the x position comes from the column start:
      // 16, 136 or 256.
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblPattern, _this.ppiFix(16), lblPattern.Width);
      lblColor.Top = Hy;
      lblColor.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR);
      lblColor.Size = lblColor.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblColor, _this.ppiFix(136), lblColor.Width);
      // Labels and their combos are 2 apart. Each row is sized by one label's height, so labels in
      // the same row are assumed to share that height.
      Hy += lblColor.Height + _this.ppiFix(2);
      cmbPattern.Top = Hy;
      // Combo columns start at 16, 136 and 256 and are 107 wide each, leaving a 13-unit gap before
      // the next column starts.
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbPattern, this.ppiFix(16), this.ppiFix(107));
      this.cmbPattern.Fill(true);
      // Pattern changes go to mvc.DoPatternChange. The custom entry and bitmap drawing events are
      // routed to this page's handlers.
      this.cmbPattern.SelectedIndexChanged += new EventHandler(this.doPatternChange);
      this.cmbPattern.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomPattern);
      this.cmbPattern.GetBitmapEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent(this.doGetBitmapPattern);
      this.cmbColor.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbColor, this.ppiFix(136), this.ppiFix(107));
      // The color combo's change feeds the generic doControlChange path, like most of the other
      // combos.
      this.cmbColor.Fill(true, true);
      this.cmbColor.SelectedIndexChanged += new EventHandler(this.doControlChange);
      this.cmbColor.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomColor);
      // Rows are separated by 16 after each combo, against 2 between a label and its combo.
      Hy += cmbColor.Height + _this.ppiFix(16);
      lblSymbolSize.Top = Hy;
      lblSymbolSize.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLSIZE);
      lblSymbolSize.Size = lblSymbolSize.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblSymbolSize, _this.ppiFix(16), lblSymbolSize.Width);
      lblSymbolGap.Top = Hy;
      lblSymbolGap.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLGAP);
      lblSymbolGap.Size = lblSymbolGap.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblSymbolGap, _this.ppiFix(136), lblSymbolGap.Width);
      lblSymbolRotate.Top = Hy;
      lblSymbolRotate.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE);
      lblSymbolRotate.Size = lblSymbolRotate.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblSymbolRotate, _this.ppiFix(256), lblSymbolRotate.Width);
      Hy += lblSymbolSize.Height + _this.ppiFix(2);
      cmbSymbolSize.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbSymbolSize, this.ppiFix(16), this.ppiFix(107));
      // The size, gap and smart size combos are the same control type but are filled with
      // different flag sets, so their lists differ.
      this.cmbSymbolSize.Fill(true, false, false, false);
      this.cmbSymbolSize.SelectedIndexChanged += new EventHandler(this.doControlChange);
      this.cmbSymbolSize.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomSize);
      cmbSymbolGap.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, cmbSymbolGap, _this.ppiFix(136), _this.ppiFix(107));
      cmbSymbolGap.Fill(false, false, false, false);
      cmbSymbolGap.SelectedIndexChanged += new EventHandler(doControlChange);
      // The gap combo shares doCustomSize with the other size combos.
      cmbSymbolGap.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(doCustomSize);
      cmbSymbolRotate.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, cmbSymbolRotate, _this.ppiFix(256), _this.ppiFix(107));
      cmbSymbolRotate.Fill(true);
      cmbSymbolRotate.SelectedIndexChanged += new EventHandler(this.doControlChange);
      cmbSymbolRotate.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomRotation);
      // Continuing the example: 95+21+16=132 for the smart size label, and 132+15+2=149 for its
      // combo.
      Hy += cmbSymbolSize.Height + _this.ppiFix(16);
      lblSmartSize.Top = Hy;
      lblSmartSize.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SMART_SIZE);
      lblSmartSize.Size = lblSmartSize.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblSmartSize, _this.ppiFix(16), lblSmartSize.Width);
      Hy += lblSmartSize.Height + _this.ppiFix(2);
      cmbSmartSize.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbSmartSize, this.ppiFix(16), this.ppiFix(107));
      this.cmbSmartSize.Fill(false, false, true, false);
      // Two handlers are attached. Delegates run in the order they were added, so
      // mvc.DoSmartSizeFieldChange runs before mvc.DoControlChange on each selection.
      this.cmbSmartSize.SelectedIndexChanged += new EventHandler(this.doSmartSizeFieldChange);
      this.cmbSmartSize.SelectedIndexChanged += new EventHandler(this.doControlChange);
      this.cmbSmartSize.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomSize);
      // Resuming with false applies the suspended changes without forcing a layout pass right
      // away.
      grpArea.ResumeLayout(false);
      Hy += cmbSmartSize.Height + _this.ppiFix(16);
      // Continuing the example: 149+21+16=186 becomes the group height, replacing the provisional
      // 512.
      grpArea.Height = Hy;
    }

    // Create the Outline group 

    internal void createOutlineGroup()
    {
      // Creates the Outline group with the same row and column scheme as the Area group: style,
      // color and pattern; then width, gap and rotation. Its height also ends at the measured Hy.
      LegendFormPageArea _this = this;
      System.Windows.Forms.RightToLeft FRML = FORM.RightToLeft;
      Int32 Hy;
      grpOutline = new GroupBox();
      _this.Panel.Controls.Add(grpOutline);
      // Requires createAreaGroup to have run, because it reads grpArea's final Top and Height to
      // place this group 8 (through ppiFix) below it.
      grpOutline.Top = grpArea.Top + grpArea.Height + _this.ppiFix(8);
      grpOutline.Height = _this.ppiFix(512);
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, grpOutline, _this.ppiFix(8), _this.ppiFix(380));
      if (FRML == System.Windows.Forms.RightToLeft.Yes)
      {
        grpOutline.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      }
      else
      {
        grpOutline.Anchor = AnchorStyles.Left | AnchorStyles.Top;
      }
      grpOutline.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE);
      lblOStyle = new Label();
      lblOColor = new Label();
      lblOPattern = new Label();
      cmbOStyle = new LorlaRel.NDK.WinForms.DRAROVEL_PenStyleComboBox();
      cmbOColor = new LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox();
      cmbOPattern = new LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox();
      lblOWidth = new Label();
      lblOSymbolGap = new Label();
      lblOSymbolRotate = new Label();
      cmbOWidth = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
      cmbOSymbolGap = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
      cmbOSymbolRotate = new LorlaRel.NDK.WinForms.DRAROVEL_RotationComboBox();
      grpOutline.SuspendLayout();
      grpOutline.Controls.Add(lblOStyle);
      grpOutline.Controls.Add(lblOColor);
      grpOutline.Controls.Add(lblOPattern);
      grpOutline.Controls.Add(cmbOStyle);
      grpOutline.Controls.Add(cmbOColor);
      grpOutline.Controls.Add(cmbOPattern);
      grpOutline.Controls.Add(lblOWidth);
      grpOutline.Controls.Add(lblOSymbolGap);
      grpOutline.Controls.Add(lblOSymbolRotate);
      grpOutline.Controls.Add(cmbOWidth);
      grpOutline.Controls.Add(cmbOSymbolGap);
      grpOutline.Controls.Add(cmbOSymbolRotate);
      Hy = _this.ppiFix(24);
      lblOStyle.Top = Hy;
      lblOStyle.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE);
      lblOStyle.Size = lblOStyle.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblOStyle, _this.ppiFix(16), lblOStyle.Width);
      lblOColor.Top = Hy;
      lblOColor.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR);
      lblOColor.Size = lblOColor.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblOColor, _this.ppiFix(136), lblOColor.Width);
      lblOPattern.Top = Hy;
      lblOPattern.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN);
      lblOPattern.Size = lblOPattern.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblOPattern, _this.ppiFix(256), lblOPattern.Width);
      Hy += lblOStyle.Height + _this.ppiFix(2);
      cmbOStyle.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbOStyle, this.ppiFix(16), this.ppiFix(107));
      this.cmbOStyle.Fill(true);
      // Style and outline pattern both call mvc.DoOPatternChange, so either selection leads to the
      // same model update.
      this.cmbOStyle.SelectedIndexChanged += new EventHandler(this.doOPatternChange);
      this.cmbOStyle.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomPattern);
      // The style combo uses the same custom event handler as the pattern combos but a separate
      // bitmap handler, doGetBitmapPenStyle.
      this.cmbOStyle.GetBitmapEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent(this.doGetBitmapPenStyle);
      cmbOColor.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbOColor, this.ppiFix(136), this.ppiFix(107));
      this.cmbOColor.Fill(true, true);
      this.cmbOColor.SelectedIndexChanged += new EventHandler(this.doControlChange);
      this.cmbOColor.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomColor);
      cmbOPattern.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbOPattern, this.ppiFix(256), this.ppiFix(107));
      // Filled with false, unlike the Area pattern combo, which is filled with true.
      this.cmbOPattern.Fill(false);
      this.cmbOPattern.SelectedIndexChanged += new EventHandler(this.doOPatternChange);
      this.cmbOPattern.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomPattern);
      this.cmbOPattern.GetBitmapEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent(this.doGetBitmapPattern);
      Hy += cmbOStyle.Height + _this.ppiFix(16);
      lblOWidth.Top = Hy;
      lblOWidth.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH);
      lblOWidth.Size = lblOWidth.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblOWidth, _this.ppiFix(16), lblOWidth.Width);
      lblOSymbolGap.Top = Hy;
      lblOSymbolGap.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLGAP);
      lblOSymbolGap.Size = lblOSymbolGap.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblOSymbolGap, _this.ppiFix(136), lblOSymbolGap.Width);
      lblOSymbolRotate.Top = Hy;
      lblOSymbolRotate.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE);
      lblOSymbolRotate.Size = lblOSymbolRotate.PreferredSize;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, lblOSymbolRotate, _this.ppiFix(256), lblOSymbolRotate.Width);
      Hy += lblOWidth.Height + _this.ppiFix(2);
      cmbOWidth.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbOWidth, this.ppiFix(16), this.ppiFix(107));
      // The outline width combo is filled with a different flag set from the other size combos.
      this.cmbOWidth.Fill(false, true, true, true);
      this.cmbOWidth.SelectedIndexChanged += new EventHandler(this.doControlChange);
      this.cmbOWidth.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomSize);
      cmbOSymbolGap.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, cmbOSymbolGap, _this.ppiFix(136), _this.ppiFix(107));
      cmbOSymbolGap.Fill(false, false, false, false);
      cmbOSymbolGap.SelectedIndexChanged += new EventHandler(doControlChange);
      cmbOSymbolGap.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(doCustomSize);
      cmbOSymbolRotate.Top = Hy;
      LorlaRel.NDK.WinForms.__Global.PlaceControl(FRML, null, this.cmbOSymbolRotate, this.ppiFix(256), this.ppiFix(107));
      this.cmbOSymbolRotate.Fill(false);
      this.cmbOSymbolRotate.SelectedIndexChanged += new EventHandler(this.doControlChange);
      this.cmbOSymbolRotate.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent(this.doCustomRotation);
      grpOutline.ResumeLayout(false);
      // The group height is taken from the second row's combo plus the closing 16 of spacing.
      Hy += cmbOWidth.Height + _this.ppiFix(16);
      grpOutline.Height = Hy;
    }

    /// <summary>
    /// Captions the page, connects the model, then builds the groups in the order the layout needs:
    /// Area, then Outline, which reads grpArea, then the check box, which reads grpOutline.
    /// </summary>
    protected internal override void init()
    {
      LegendFormPageArea _this = this;
      base.init();
      _this.setCaption(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_AREA));
      // The model must be in place before any control is created, because the selection handlers
      // and Read dereference mvc.
      mvc = FORM.MVC.Area;
      // From here on, model notifications arrive in doCallback.
      mvc.Callback = new LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEvent(this.doCallback);
      _this.createAreaGroup();
      _this.createOutlineGroup();
      _this.createShowLegend();
    }

    /// <summary>
    /// Loads every control from mvc.ParamsArea. This happens between lockUpdates and unlockUpdates,
    /// and doCallback tests isLocked before writing back, so callbacks during loading do not copy
    /// half-loaded values into the model.
    /// </summary>
    public override void Read()
    {
      LegendFormPageArea _this = this;
      _this.lockUpdates();
      try
      {
        chkShowLegend.Checked = mvc.ParamsArea.ShowLegend;
        cmbPattern.Value = mvc.ParamsArea.PatternAsText;
        cmbColor.Value = mvc.ParamsArea.ColorAsText;
        cmbSymbolGap.Value = mvc.ParamsArea.SymbolGapAsText;
        cmbSymbolRotate.Value = mvc.ParamsArea.SymbolRotateAsText;
        cmbSymbolSize.Value = mvc.ParamsArea.SymbolSizeAsText;
        cmbOStyle.Value = mvc.ParamsArea.OutlineStyleAsText;
        cmbOWidth.Value = mvc.ParamsArea.OutlineWidthAsText;
        cmbOColor.Value = mvc.ParamsArea.OutlineColorAsText;
        cmbOPattern.Value = mvc.ParamsArea.OutlinePatternAsText;
        cmbOSymbolGap.Value = mvc.ParamsArea.OutlineSymbolGapAsText;
        cmbOSymbolRotate.Value = mvc.ParamsArea.OutlineSymbolRotateAsText;
        cmbSmartSize.Value = mvc.ParamsArea.SmartSizeAsText;
        // The three model updates normally triggered by combo handlers are run once after all
        // values are loaded, so anything derived from the pattern, outline pattern and smart size
        // matches the loaded state.
        mvc.DoPatternChange();
        mvc.DoOPatternChange();
        mvc.DoSmartSizeFieldChange();
      }
      finally
      {
        // The finally block releases the lock even if setting a value throws, so later callbacks
        // are not kept from writing.
        _this.unlockUpdates();
      }
    }

    /// <summary>
    /// The mirror of Read. It copies the same thirteen values from the controls into mvc.ParamsArea
    /// as text, without locking.
    /// </summary>
    public override void Write()
    {
      mvc.ParamsArea.ShowLegend = chkShowLegend.Checked;
      mvc.ParamsArea.PatternAsText = cmbPattern.Value;
      mvc.ParamsArea.ColorAsText = cmbColor.Value;
      mvc.ParamsArea.SymbolGapAsText = cmbSymbolGap.Value;
      mvc.ParamsArea.SymbolRotateAsText = cmbSymbolRotate.Value;
      mvc.ParamsArea.SymbolSizeAsText = cmbSymbolSize.Value;
      mvc.ParamsArea.OutlineStyleAsText = cmbOStyle.Value;
      mvc.ParamsArea.OutlineWidthAsText = cmbOWidth.Value;
      mvc.ParamsArea.OutlineColorAsText = cmbOColor.Value;
      mvc.ParamsArea.OutlinePatternAsText = cmbOPattern.Value;
      mvc.ParamsArea.OutlineSymbolGapAsText = cmbOSymbolGap.Value;
      mvc.ParamsArea.OutlineSymbolRotateAsText = cmbOSymbolRotate.Value;
      mvc.ParamsArea.SmartSizeAsText = cmbSmartSize.Value;
    }

    /// <summary>
    /// The work is left entirely to the model, which receives the viewer.
    /// </summary>
    public override void PreparePreview(LorlaRel.NDK.IGIS_Viewer Viewer)
    {
      mvc.PreparePreview(Viewer);
    }

    /// <summary>
    /// Copies this page's settings onto the first layer of the preview viewer and strips everything
    /// except the area styling.
    /// </summary>
    public override void UpdatePreview()
    {
      // The preview is disabled first and stays disabled when the viewer holds no items, because
      // the method returns before re-enabling it.
      FORM.imgPreview.Enabled = false;
      if (FORM.GIS.IsEmpty)
        return;
      FORM.imgPreview.Enabled = true;
      // Only the first item is used. It is treated as a layer whose Params hold a vector section.
      LorlaRel.NDK.DRAROVEL_Layer layer = FORM.GIS.Items[0] as LorlaRel.NDK.DRAROVEL_Layer;
      LorlaRel.NDK.DRAROVEL_ParamsSectionVector pars = layer.Params as LorlaRel.NDK.DRAROVEL_ParamsSectionVector;
      // mvc writes its current values into the section first, and the lines below then override
      // parts of it.
      mvc.SectionWrite(pars);
      // Labels, chart rendering, chart values and the query are cleared, so the sample shows only
      // the area fill and outline.
      pars.Labels.Value = "";
      pars.Labels.Field = "";
      pars.Render.Chart = "";
      pars.Chart.Values = "";
      pars.Query = "";
      LorlaRel.NDK.DRAROVEL_ParamsSection section = layer.Params;
      // Zoom and scale limits are widened to 0 through 1.7E308, so the sample layer is not ruled
      // out at the preview's zoom or scale.
      section.MinZoom = 0;
      section.MaxZoom = 1.7E308;
      section.MinScale = 0;
      section.MaxScale = 1.7E308;
      // Color, outline color, symbol size, outline width and symbol rotation are each recomputed
      // from their current value together with their text form. The size calls also pass the
      // viewer, with 360 for symbol size and 180 for outline width.
      pars.Area.Color = LorlaRel.NDK.WinForms.__Global.normalize_color(pars.Area.Color, pars.Area.ColorAsText);
      pars.Area.OutlineColor = LorlaRel.NDK.WinForms.__Global.normalize_color(pars.Area.OutlineColor, pars.Area.OutlineColorAsText);
      pars.Area.SymbolSize = LorlaRel.NDK.WinForms.__Global.normalize_size(FORM.GIS as LorlaRel.NDK.IGIS_Viewer, pars.Area.SymbolSize, pars.Area.SymbolSizeAsText, 360);
      pars.Area.OutlineWidth = LorlaRel.NDK.WinForms.__Global.normalize_size(FORM.GIS as LorlaRel.NDK.IGIS_Viewer, pars.Area.OutlineWidth, pars.Area.OutlineWidthAsText, 180);
      pars.Area.SymbolRotate = LorlaRel.NDK.WinForms.__Global.normalize_angle(pars.Area.SymbolRotate, pars.Area.SymbolRotateAsText);
    }

    /// <summary>
    /// Receives notifications from mvc. When the page is not inside Read, it first writes the
    /// controls to the model and refreshes the preview, then acts on the event code.
    /// </summary>
    protected internal void doCallback(object Sender, LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEventArgs e)
    {
      LegendFormPageArea _this = this;
      // While Read holds the lock, the write and the preview refresh are skipped, but the switch
      // below still runs.
      if (!_this.isLocked())
      {
        Write();
        UpdatePreview();
      }
      // Only the three codes below are handled. Any other code causes just the write and refresh
      // above.
      switch (e.Code)
      {
        case LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEventCode.AreaPatternCombo:
          _this.doPatternCombo();
          break;
        case LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEventCode.AreaResetControl:
          _this.resetAreaControls();
          break;
        case LorlaRel.NDK.DRAROVEL_ControlLegendCallbackEventCode.AreaResetOutlineControl:
          _this.resetOutlineControls();
          break;
      }
    }

    /// <summary>
    /// Each of these four handlers takes no action beyond calling the matching mvc method. Sender
    /// and event arguments are ignored.
    /// </summary>
    protected internal void doSmartSizeFieldChange(object sender, System.EventArgs e)
    {
      mvc.DoSmartSizeFieldChange();
    }

    protected internal void doControlChange(object sender, System.EventArgs e)
    {
      mvc.DoControlChange();
    }

    protected internal void doPatternChange(object sender, System.EventArgs e)
    {
      mvc.DoPatternChange();
    }

    protected internal void doOPatternChange(object sender, System.EventArgs e)
    {
      mvc.DoOPatternChange();
    }

    /// <summary>
    /// Only the base constructor and the two static calls run here. Controls are not created until
    /// init.
    /// </summary>
    public LegendFormPageArea(LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm aForm) : 
        base(aForm)
    {
      StartupGuard.Initialize();
      ModuleInit.Run();
    }

    internal void doPatternCombo()
    {
    }

    /// <summary>
    /// Enables the fill controls according to the current fill symbol, with the bitmap as fallback.
    /// A symbol match wins over a bitmap, because the bitmap is checked only when there is no
    /// symbol match.
    /// </summary>
    internal void resetAreaControls()
    {
      Boolean isFont;
      Boolean isCgm;
      Boolean isSvg;
      Boolean isPicture;
      Boolean isLine;
      // A null symbol makes all five type flags false, so the code falls through to the bitmap or
      // plain-color branches.
      LorlaRel.NDK.DRAROVEL_SymbolAbstract sym = mvc.ParamsArea.Symbol;
      isFont = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolFont);
      isCgm = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolCGM);
      isSvg = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolSVG);
      isPicture = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolPicture);
      isLine = ((sym != null) && ((sym is LorlaRel.NDK.DRAROVEL_SymbolLine) || (sym is LorlaRel.NDK.DRAROVEL_SymbolLineEx)));
      // Set when ParamsArea.Bitmap is neither nil nor empty, as judged by
      // DRAROVEL_Bitmap.IsNilOrEmpty.
      Boolean _is_bmp = !LorlaRel.NDK.DRAROVEL_Bitmap.IsNilOrEmpty(mvc.ParamsArea.Bitmap);
      // Font, CGM, SVG and line symbols enable color, gap, rotation and size.
      if (isFont || isCgm || isSvg || isLine)
      {
        lblColor.Enabled = true;
        cmbColor.Enabled = true;
        lblSymbolGap.Enabled = true;
        cmbSymbolGap.Enabled = true;
        lblSymbolRotate.Enabled = true;
        cmbSymbolRotate.Enabled = true;
        lblSymbolSize.Enabled = true;
        cmbSymbolSize.Enabled = true;
      }
      else
      {
        // A picture symbol disables color but keeps gap, rotation and size enabled.
        if (isPicture)
        {
          lblColor.Enabled = false;
          cmbColor.Enabled = false;
          lblSymbolGap.Enabled = true;
          cmbSymbolGap.Enabled = true;
          lblSymbolRotate.Enabled = true;
          cmbSymbolRotate.Enabled = true;
          lblSymbolSize.Enabled = true;
          cmbSymbolSize.Enabled = true;
        }
        else if (_is_bmp)
        {
          // A bitmap fill with no symbol disables all four pairs.
          lblColor.Enabled = false;
          cmbColor.Enabled = false;
          lblSymbolGap.Enabled = false;
          cmbSymbolGap.Enabled = false;
          lblSymbolRotate.Enabled = false;
          cmbSymbolRotate.Enabled = false;
          lblSymbolSize.Enabled = false;
          cmbSymbolSize.Enabled = false;
        }
        else
        {
          // With no symbol and no bitmap, only color stays enabled.
          lblColor.Enabled = true;
          cmbColor.Enabled = true;
          lblSymbolGap.Enabled = false;
          cmbSymbolGap.Enabled = false;
          lblSymbolRotate.Enabled = false;
          cmbSymbolRotate.Enabled = false;
          lblSymbolSize.Enabled = false;
          cmbSymbolSize.Enabled = false;
        }
      }
    }

    /// <summary>
    /// The outline version of resetAreaControls. It follows the same precedence, reading
    /// OutlineSymbol and OutlineBitmap, and adds the outline pattern pair. Style and width are
    /// never changed here.
    /// </summary>
    internal void resetOutlineControls()
    {
      Boolean isFont;
      Boolean isCgm;
      Boolean isSvg;
      Boolean isPicture;
      Boolean isLine;
      // As in the Area version, a null outline symbol leaves every type flag false.
      LorlaRel.NDK.DRAROVEL_SymbolAbstract sym = mvc.ParamsArea.OutlineSymbol;
      isFont = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolFont);
      isCgm = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolCGM);
      isSvg = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolSVG);
      isPicture = ((sym != null) && sym is LorlaRel.NDK.DRAROVEL_SymbolPicture);
      isLine = ((sym != null) && ((sym is LorlaRel.NDK.DRAROVEL_SymbolLine) || (sym is LorlaRel.NDK.DRAROVEL_SymbolLineEx)));
      Boolean _is_bmp = !LorlaRel.NDK.DRAROVEL_Bitmap.IsNilOrEmpty(mvc.ParamsArea.OutlineBitmap);
      // With a font, CGM, SVG or line symbol, outline color, gap and rotation are enabled and the
      // pattern is disabled.
      if (isFont || isCgm || isSvg || isLine)
      {
        lblOColor.Enabled = true;
        cmbOColor.Enabled = true;
        lblOPattern.Enabled = false;
        cmbOPattern.Enabled = false;
        lblOSymbolGap.Enabled = true;
        cmbOSymbolGap.Enabled = true;
        lblOSymbolRotate.Enabled = true;
        cmbOSymbolRotate.Enabled = true;
      }
      else
      {
        // A picture symbol disables color and pattern but keeps gap and rotation enabled.
        if (isPicture)
        {
          lblOColor.Enabled = false;
          cmbOColor.Enabled = false;
          lblOPattern.Enabled = false;
          cmbOPattern.Enabled = false;
          lblOSymbolGap.Enabled = true;
          cmbOSymbolGap.Enabled = true;
          lblOSymbolRotate.Enabled = true;
          cmbOSymbolRotate.Enabled = true;
        }
        else if (_is_bmp)
        {
          // A bitmap outline with no symbol leaves only the pattern enabled.
          lblOColor.Enabled = false;
          cmbOColor.Enabled = false;
          lblOPattern.Enabled = true;
          cmbOPattern.Enabled = true;
          lblOSymbolGap.Enabled = false;
          cmbOSymbolGap.Enabled = false;
          lblOSymbolRotate.Enabled = false;
          cmbOSymbolRotate.Enabled = false;
        }
        else
        {
          // With no symbol and no bitmap, color and pattern are enabled, while gap and rotation,
          // which are enabled only with a symbol, are disabled.
          lblOColor.Enabled = true;
          cmbOColor.Enabled = true;
          lblOPattern.Enabled = true;
          cmbOPattern.Enabled = true;
          lblOSymbolGap.Enabled = false;
          cmbOSymbolGap.Enabled = false;
          lblOSymbolRotate.Enabled = false;
          cmbOSymbolRotate.Enabled = false;
        }
      }
    }
  }
}
