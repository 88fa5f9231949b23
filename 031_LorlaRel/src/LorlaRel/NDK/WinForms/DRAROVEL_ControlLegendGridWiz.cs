/*
 * Runs a modal, page-by-page wizard that turns a pixel layer's value range and the user's choices
 * into colour settings, which it writes into a caller-supplied pixel params section. Execute
 * stores the layer, the target section and the help event, seeds the numeric boxes from the
 * layer's minimum and maximum, and shows the form. The Next and Previous buttons move the page
 * counter iNumber, while iParam records the simple (0) or advanced (1) path; actListUpdate then
 * refreshes which controls are visible or enabled. On OK, the simple path classifies unique values
 * or generates a colour range or ramp through the layer, and the advanced path builds a pixel
 * classification; each writes into wzdParams before the base OK handler runs. A statistics dialog
 * appears when the layer or the classifier reports that statistics must be calculated, and
 * cancelling it stops that step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Wizard for colour styling grid layer.
    /// </summary>
    public class DRAROVEL_ControlLegendGridWiz : DRAROVEL_ModalForm
    {
        /// <summary>
        /// Meta description of the DRAROVEL_ControlLegendGridWiz class
        /// </summary>
        new public class MetaClass : DRAROVEL_ModalForm.MetaClass
        {
            /// <summary>
            /// Meta description of the DRAROVEL_ControlLegendGridWiz class
            /// </summary>
            public static readonly MetaClass Instance;

            /// <summary>
            /// Create meta description.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <summary>
            /// Builds the single shared Instance the first time the nested class is used, so
            /// GetMetaClass hands out the same object on every call.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();

            }
            /// <inheritdoc/>
            public override Type ActualType()
            {
                // Returns the concrete wizard type rather than the modal form type this meta class
                // derives from.
                return typeof(DRAROVEL_ControlLegendGridWiz);
            }
            /// <inheritdoc/>
            public override Object @new()
            {
                // Factory counterpart of the parameterless constructor.
                return new DRAROVEL_ControlLegendGridWiz();
            }

            /// <inheritdoc/>
            public override Object @new(bool _sizeable)
            {
                // Factory counterpart of the sizeable constructor; the flag is passed on to the
                // base form.
                return new DRAROVEL_ControlLegendGridWiz(_sizeable);
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_ModalForm.MetaClass GetMetaClass()
        {
            // Returns the nested meta instance, which hides the base form's meta description for
            // this wizard.
            return MetaClass.Instance;
        }

        /// <summary>
        /// Create the wizard.
        /// </summary>
        public DRAROVEL_ControlLegendGridWiz()
        {
        }

        /// <summary>
        /// Create the wizard.
        /// </summary>
        /// <param name="_sizeable">
        /// whether the form is sizeable
        /// </param>
        public DRAROVEL_ControlLegendGridWiz(bool _sizeable) : base(_sizeable)
        {
        }

        /// <summary>
        /// Updates the state of the wizard controls.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event args
        /// </param>
        public void actListUpdate(Object _sender, System.EventArgs _e)
        {
            // iNumber is the current page. -1 is the simple/advanced choice, 0 is the analyze page
            // (simple) or the formula page (advanced), 1 is the style page, and 2 is the step and
            // legend page of the simple path. Page -1 has no case here and only reaches the
            // Previous button line.
            switch (iNumber)
            {
                case 0:
                    // On the simple analyze page, the unique-values controls are visible only
                    // while their radio button is enabled and usable only while it is checked. The
                    // min, max and middle controls follow the continuous radio button in the same
                    // way.
                    if (iParam == 0)
                    {
                        var isContinuous = rdbAnalyzeUnique.Enabled;
                        lblAnalyzeUnique.Visible = isContinuous;
                        memAnalyzeUnique.Visible = isContinuous;
                        isContinuous = rdbAnalyzeUnique.Checked;
                        // Checking unique values fetches the value list on first use. If the
                        // statistics dialog is cancelled, isUniqueRetrieved has already switched
                        // to continuous, and this return skips the rest, including the Previous
                        // button update below.
                        if (isContinuous && !isUniqueRetrieved()) return;
                        lblAnalyzeUnique.Enabled = isContinuous;
                        memAnalyzeUnique.Enabled = isContinuous;
                        isContinuous = rdbAnalyzeContinous.Enabled;
                        lblAnalyzeMin.Visible = isContinuous;
                        edtAnalyzeMin.Visible = isContinuous;
                        lblAnalyzeMax.Visible = isContinuous;
                        edtAnalyzeMax.Visible = isContinuous;
                        chkAnalyzeMid.Visible = isContinuous;
                        edtAnalyzeMid.Visible = isContinuous;
                        isContinuous = rdbAnalyzeContinous.Checked;
                        lblAnalyzeMin.Enabled = isContinuous;
                        edtAnalyzeMin.Enabled = isContinuous;
                        lblAnalyzeMax.Enabled = isContinuous;
                        edtAnalyzeMax.Enabled = isContinuous;
                        chkAnalyzeMid.Enabled = isContinuous;
                        // The middle value box also needs the middle checkbox ticked; that
                        // checkbox is wired to this handler, so unticking it greys the box at
                        // once.
                        edtAnalyzeMid.Enabled = isContinuous && chkAnalyzeMid.Checked;
                    }
                    else
                    { // advanced
                        // On the advanced formula page, the selected classification method decides
                        // which of the classes and interval combos is usable.
                        setAdvancedButtonState();
                    }
                    break;

                case 1:
                    // Page 1 is the style page on both paths; refreshPreview switches between the
                    // colour range controls and the ramp controls.
                    refreshPreview();
                    break;

                case 2:
                    if (iParam == 0)
                    { // simple
                        // Page 2 exists only on the simple path. A colour range selects
                        // styleSequence 1 or 0 depending on the add checkbox. A ramp selects 2,
                        // which disables the middle, step and legend inputs.
                        if (rdbStyleColorRange.Checked)
                        {
                            if (chkStyleColorRampAdd.Checked)
                                styleSequence(1);
                            else
                                styleSequence(0);
                        }
                        else
                            styleSequence(2);
                    }
                    else
                    { // advanced
                        // On the advanced path, only the style controls are refreshed.
                        refreshPreview();
                    }

                    break;
            }
            // Previous is usable from page 0 onward and disabled on the choose page, including the
            // first refresh from Execute.
            btnPreviousPage.Enabled = (iNumber >= 0);

        }

        /// <summary>
        /// Event to fire when user moves to the next page.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event args
        /// </param>
        public void actNextPageExecute(Object _sender, System.EventArgs _e)
        {
            // Applies the transition out of the current page and increments iNumber at the end, so
            // each case label names the page being left rather than the page being entered.
            switch (iNumber)
            {
                case -1:
                    // Choosing simple sets iParam 0 and opens the analyze panel with continuous
                    // preselected; choosing advanced sets iParam 1 and opens the formula panel.
                    if (rdbChooseSimple.Checked)
                    {
                        iParam = 0;
                        pnlAnalyze.Visible = true;
                        pnlRamp.Visible = false;
                        pnlStyleParams.Visible = false;
                        rdbAnalyzeContinous.Checked = true;
                    }
                    else
                    {
                        iParam = 1;
                        pnlFormulaAdvanced.Visible = true;
                        pnlStyleParams.Visible = false;
                    }

                    pnlChoose.Visible = false;
                    break;

                case 0:
                    // The reverse and show-all checkboxes start unticked on each entry to the
                    // style page.
                    chkReverseRamp.Checked = false;
                    chkShowAllRamps.Checked = false;
                    if (iParam == 0)
                    {
                        // fIsTooMany is set by isUniqueRetrieved when the layer has at least 256
                        // unique values. The user is asked to confirm, and answering No returns
                        // before iNumber++, so the wizard stays on the analyze page.
                        if (rdbAnalyzeUnique.Checked && fIsTooMany)
                        {
                            if (MessageBox.Show(LorlaRel.RTL.__Global.Format(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_TOO_MANY_UNIQUE), new Object[] { 256 }),
                                        LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_DLG_QUESTION_CAPTION), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        pnlAnalyze.Visible = false;
                        pnlStyleParams.Visible = true;
                        // Preset start, middle and end colours for the simple path, written as
                        // ARGB text that the colour combos accept.
                        cmbStyleColorStart.Value = "ARGB:FF0000FF";
                        cmbStyleColorMid.Value = "ARGB:FF0FF000";
                        cmbStyleColorEnd.Value = "ARGB:FFFF0000";
                        // Unique values can only be styled with a ramp. The range option is
                        // disabled, the ramp list switches to discrete qualitative ramps, and the
                        // fourth entry from the end of that list is selected.
                        if (rdbAnalyzeUnique.Checked)
                        {
                            rdbStyleColorRange.Enabled = false;
                            rdbStyleColorRamp.Checked = true;
                            chkStyleDiscrete.Checked = true;
                            cmbStyleRampList.Mode = DRAROVEL_ColorMapMode.Discrete;
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Qualitative;
                            cmbStyleRampList.SelectedIndex = cmbStyleRampList.Items.Count - 4;
                        }
                        else
                        {
                            // Continuous values default to a colour range, with sequential ramps
                            // offered as the alternative and the first ramp selected.
                            rdbStyleColorRange.Enabled = true;
                            rdbStyleColorRange.Checked = true;
                            rdbStyleColorRamp.Enabled = true;
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Sequential;
                            cmbStyleRampList.SelectedIndex = 0;
                            chkStyleDiscrete.Checked = false;
                        }
                    }
                    else
                    {
                        // The advanced path uses its own preset colours and goes straight from the
                        // formula page to the style page. That is its last page, so Next is hidden
                        // and OK is shown.
                        cmbStyleColorStart.Value = "ARGB:FFEFF3FF";
                        cmbStyleColorMid.Value = "ARGB:FF6BAED6";
                        cmbStyleColorEnd.Value = "ARGB:FF08519C";
                        chkStyleDiscrete.Checked = false;
                        pnlStyleParams.Visible = true;
                        pnlFormulaAdvanced.Visible = false;
                        // Methods matching the quartile or either standard deviation name get
                        // diverging ramps; any other method gets sequential ramps.
                        var method = cmbMethodAdvanced.SelectedItem.ToString();
                        if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR || method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD || method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Diverging;
                        else
                            cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Sequential;
                        cmbStyleRampList.SelectedIndex = 0;
                        btnNextPage.Visible = false;
                        btnOK.Visible = true;
                    }

                    break;

                case 1:
                    if (iParam == 0)
                    { // simple
                        // Leaving the style page on the simple path opens the step and legend
                        // page. That is the last page, so OK takes the place of Next.
                        pnlStyleParams.Visible = false;
                        pnlRamp.Visible = true;
                        btnNextPage.Visible = false;
                        btnOK.Visible = true;
                    }
                    break;
            }
            // Reached after every case above, including the empty advanced branch of case 1; only
            // the No answer to the too-many prompt skips it.
            iNumber++;
        }

        /// <summary>
        /// Event to occur when user moves pages back.
        /// </summary>
        /// <param name="_sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event args
        /// </param>
        public void actPreviousPageExecute(Object _sender, System.EventArgs _e)
        {
            // Unlike the Next handler, each case decrements iNumber itself. The choose page (-1)
            // has nothing before it, so it returns unchanged.
            switch (iNumber)
            {
                case -1:
                    return;

                case 0:
                    // Going back to the choose page hides every other panel, whichever path was
                    // taken.
                    iNumber--;
                    pnlChoose.Visible = true;
                    pnlAnalyze.Visible = false;
                    pnlRamp.Visible = false;
                    pnlStyleParams.Visible = false;
                    pnlFormulaAdvanced.Visible = false;
                    break;
                case 1:
                    // Going back from the style page to the analyze or formula panel restores Next
                    // in place of OK.
                    iNumber--;
                    if (iParam == 0)
                    {
                        pnlAnalyze.Visible = true;
                        pnlStyleParams.Visible = false;
                    }
                    else
                    {
                        pnlFormulaAdvanced.Visible = true;
                        pnlStyleParams.Visible = false;
                    }

                    btnNextPage.Visible = true;
                    btnOK.Visible = false;
                    break;
                // Going back from the step and legend page to the style page; only the simple path
                // can be on page 2.
                case 2:
                    iNumber--;
                    if (iParam == 0)
                    {
                        pnlStyleParams.Visible = true;
                        pnlRamp.Visible = false;
                        btnNextPage.Visible = true;
                        btnOK.Visible = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Event to execute when user executes button press for next page.
        /// </summary>
        /// <param name="_sender">
        /// object
        /// </param>
        /// <param name="_e">
        /// eventargs
        /// </param>
        public void btnNextPageClick(Object _sender, System.EventArgs _e)
        {
            // The page transition runs first so that actListUpdate sees the new iNumber and
            // refreshes the page now shown.
            actNextPageExecute(_sender, _e);
            actListUpdate(_sender, _e);
        }
        /// <summary>
        /// Event to execute when user executes button press for previous page.
        /// </summary>
        /// <param name="_sender">
        /// object
        /// </param>
        /// <param name="_e">
        /// eventargs
        /// </param>
        public void btnPreviousPageClick(Object _sender, System.EventArgs _e)
        {
            // Same order as btnNextPageClick, so the refresh matches the page being returned to.
            actPreviousPageExecute(_sender, _e);
            actListUpdate(_sender, _e);
        }

        /// <summary>
        /// Event to execute when discrete chekcbox is clicked.
        /// </summary>
        /// <param name="_sender">
        /// object
        /// </param>
        /// <param name="_e">
        /// eventargs
        /// </param>
        public void actDiscreteClick(Object _sender, System.EventArgs _e)
        {
            // The selected index is saved before the mode change and set again after it, so the
            // same row index stays selected.
            var current = cmbStyleRampList.SelectedIndex;
            if (chkStyleDiscrete.Checked)
                cmbStyleRampList.Mode = DRAROVEL_ColorMapMode.Discrete;
            else
                cmbStyleRampList.Mode = DRAROVEL_ColorMapMode.Continuous;
            cmbStyleRampList.SelectedIndex = current;
        }

        /// <summary>
        /// Event to execute when reverse chekcbox is clicked.
        /// </summary>
        /// <param name="_sender">
        /// object
        /// </param>
        /// <param name="_e">
        /// eventargs
        /// </param>
        public void actReverseClick(Object _sender, System.EventArgs _e)
        {
            // Same save and restore of the selected index as in actDiscreteClick, around the
            // reverse toggle.
            var current = cmbStyleRampList.SelectedIndex;
            cmbStyleRampList.Reverse = chkReverseRamp.Checked;
            cmbStyleRampList.SelectedIndex = current;
        }

        /// <summary>
        /// Event to execute when show all chekcbox is clicked.
        /// </summary>
        /// <param name="_sender">
        /// object
        /// </param>
        /// <param name="_e">
        /// eventargs
        /// </param>
        public void actShowAllClick(Object _sender, System.EventArgs _e)
        {
            // Ticking saves the current schema filter in previewSchemas and then shows all four
            // schema groups. Unticking restores the saved filter, or keeps all four when
            // previewSchemas still holds the enum default.
            if (chkShowAllRamps.Checked)
            {
                previewSchemas = cmbStyleRampList.ColorSchemas;
                cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Diverging | DRAROVEL_ColorSchema.Miscellaneous | DRAROVEL_ColorSchema.Qualitative | DRAROVEL_ColorSchema.Sequential;
            }
            else if (previewSchemas == default(DRAROVEL_ColorSchema))
                cmbStyleRampList.ColorSchemas = DRAROVEL_ColorSchema.Diverging | DRAROVEL_ColorSchema.Miscellaneous | DRAROVEL_ColorSchema.Qualitative | DRAROVEL_ColorSchema.Sequential;
            else
                cmbStyleRampList.ColorSchemas = previewSchemas;
            // The first entry is selected after each filter change.
            cmbStyleRampList.SelectedIndex = 0;
        }

        /// <summary>
        /// _struct 0 and 1 both tick the middle checkbox and enable every min, middle, max, step
        /// and legend input. Value 2 keeps only min and max usable. actListUpdate calls this on
        /// page 2 of the simple path.
        /// </summary>
        private void styleSequence(int _struct)
        {
            switch (_struct)
            {
                case 0:// double for statistics
                case 1:// double for min-max
                    lblAnalyzeMin.Enabled = true;
                    chkAnalyzeMid.Checked = true;
                    chkAnalyzeMid.Enabled = true;
                    lblAnalyzeMax.Enabled = true;
                    lblRampStep.Enabled = true;
                    lblRampLegend.Enabled = true;
                    edtAnalyzeMin.Enabled = true;
                    edtRampStep.Enabled = true;
                    edtAnalyzeMid.Enabled = true;
                    edtRampLegend.Enabled = true;
                    edtAnalyzeMax.Enabled = true;
                    break;

                case 2: // min-max but discrete
                    lblAnalyzeMin.Enabled = true;
                    chkAnalyzeMid.Checked = false;
                    chkAnalyzeMid.Enabled = false;
                    lblAnalyzeMax.Enabled = true;
                    lblRampStep.Enabled = false;
                    lblRampLegend.Enabled = false;
                    edtAnalyzeMin.Enabled = true;
                    edtRampStep.Enabled = false;
                    edtAnalyzeMid.Enabled = false;
                    edtRampLegend.Enabled = false;
                    edtAnalyzeMax.Enabled = true;
                    break;
            }

        }
        /// <summary>
        /// Handles the custom entry of the three colour combos. When the chosen value is the
        /// literal CUSTOM, a colour dialog starting at white is shown, and OK returns ARGB
        /// parameter text built from the picked colour in hex. Any other value, or a cancelled
        /// dialog, returns an empty string.
        /// </summary>
        private String dialogExecute(Object _sender, DRAROVEL_ComboBoxHelperCustomEventArgs e)
        {
            String clr = "";
            if (e.Value == "CUSTOM")
            {
                using (var dialog = new DRAROVEL_ColorDialog())
                {
                    if (dialog.Execute(DRAROVEL_Color.White, helpEvent) == DialogResult.OK)
                        clr = LorlaRel.NDK.__Global.ConstructParamAsText("ARGB",
                                LorlaRel.RTL.__Global.IntToHex((Int32)dialog.AlphaColor.ARGB, 2), "");
                }
            }
            return clr;
        }

        /// <summary>
        /// Builds a pixel classification from the wizard state and writes the result into
        /// wzdParams. It returns false, leaving wzdParams unchanged, when the defined interval text
        /// fails to parse or the statistics dialog is cancelled.
        /// </summary>
        private Boolean updatePixelParams()
        {
            String method;
            DRAROVEL_Color clr_min, clr_max;
            using (var prms = new DRAROVEL_ParamsList())
            {
                // The classification writes into prms, a separate list assigned from the layer's
                // params list, rather than into the layer's own list.
                prms.Assign(fLayer.ParamsList);
                using (var class_pxl = new DRAROVEL_ClassificationPixel(fLayer))
                {
                    if (rdbAnalyzeUnique.Checked)
                    {
                        // Unique classification runs on band "1", with neither colours nor a class
                        // count set on this branch.
                        class_pxl.Band = new string('1', 1);
                        class_pxl.Method = DRAROVEL_ClassificationMethod.Unique;
                    }
                    else
                    {
                        using (var prm = new DRAROVEL_ParamsRender())
                        {
                            // A render params object is used only to parse the colour combo texts
                            // into DRAROVEL_Color values.
                            prm.StartColorAsText = cmbStyleColorStart.Value;
                            clr_min = prm.StartColor;
                            prm.EndColorAsText = cmbStyleColorEnd.Value;
                            clr_max = prm.EndColor;
                        }

                        // The class count maps the combo index to its label: the default index 4
                        // gives 5 classes.
                        class_pxl.Band = cmbBandAdvanced.SelectedItem.ToString();
                        class_pxl.NumClasses = cmbClassesAdvanced.SelectedIndex + 1;
                        class_pxl.StartColor = clr_min;
                        class_pxl.EndColor = clr_max;
                        class_pxl.ShowLegend = true;
                        // The selected method text is matched against each method name in turn;
                        // text matching none falls back to natural breaks.
                        method = cmbMethodAdvanced.SelectedItem.ToString();
                        if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.DefinedInterval;
                            // DotStrToFloat parses the interval text typed by the user; text that
                            // is not a number keeps the wizard open. For standard deviation
                            // methods it is overwritten further down.
                            try
                            {
                                class_pxl.Interval = LorlaRel.RTL.__Global.DotStrToFloat(cmbIntervalAdvanced.Text);
                            }
                            catch (Exception)
                            {
                                return false;
                            }
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_EI)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.EqualInterval;
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_GI)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.GeometricalInterval;
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_KM)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.KMeans;
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_NB)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.NaturalBreaks;
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QN)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.Quantile;
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.Quartile;
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.StandardDeviation;
                        }
                        else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.StandardDeviationWithCentral;
                        }
                        else
                        {
                            class_pxl.Method = DRAROVEL_ClassificationMethod.NaturalBreaks;
                        }

                        // Standard deviation methods read the interval from the four STDEV choices
                        // added by setAdvancedButtonState. Indexes 0 to 3 give 1, 1/2, 1/3 and 1/4
                        // of a deviation, and any other index gives 1.
                        if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD || method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                        {
                            switch (cmbIntervalAdvanced.SelectedIndex)
                            {
                                case 0: class_pxl.Interval = 1d; break;
                                case 1: class_pxl.Interval = 0.5d; break;
                                case 2: class_pxl.Interval = 1.0 / 3.0; break;
                                case 3: class_pxl.Interval = 0.25d; break;
                                default: class_pxl.Interval = 1d; break;
                            };
                        }
                    }

                    // The classifier reports whether statistics are still needed. The statistics
                    // dialog computes them, and Cancel abandons the whole update before prms is
                    // copied out.
                    if (class_pxl.MustCalculateStatistics())
                    {
                        using (var stats = new DRAROVEL_ControlStatistics())
                        {
                            if (stats.Execute(fLayer, helpEvent) == DialogResult.Cancel)
                            {
                                return false;
                            }
                        }
                    }

                    // EstimateNumClasses runs before the palette is chosen because the unique
                    // branch sizes its palette from NumClasses.
                    class_pxl.EstimateNumClasses();
                    if (rdbAnalyzeUnique.Checked)
                    {
                        // Unique values get a palette sized to the class count. A ramp calls
                        // getPalette(0), whose count getPalette replaces on the advanced path. A
                        // colour range leaves ColorRamp null, with StartColor and EndColor set
                        // earlier.
                        class_pxl.ColorRamp = getPalette(class_pxl.NumClasses);
                    }
                    else if (rdbStyleColorRamp.Checked)
                    {
                        class_pxl.ColorRamp = getPalette(0);
                    }
                    else
                    {
                        class_pxl.ColorRamp = null;
                    }

                    // Classify fills prms; its first section is then copied into wzdParams below.
                    class_pxl.Classify(prms);
                }

                // The first section takes the layer's grid band, no-value, shadow and Z settings,
                // so only the colour classification differs from the layer before wzdParams is
                // assigned from it.
                var prm0 = prms[0] as DRAROVEL_ParamsSectionPixel;
                prm0.Pixel.GridBand = fLayer.Params.Pixel.GridBand;
                prm0.Pixel.GridNoValue = fLayer.Params.Pixel.GridNoValue;
                prm0.Pixel.GridShadow = fLayer.Params.Pixel.GridShadow;
                prm0.FalseZAsText = fLayer.Params.FalseZAsText;
                prm0.ScaleZ = fLayer.Params.ScaleZ;
                prm0.NormalizedZ = fLayer.Params.NormalizedZ;
                wzdParams.Assign(prms[0]);
            }

            return true;
        }

        /// <summary>
        /// Returns colours from the selected ramp for nclasses entries. On the advanced path the
        /// count comes from the method. Standard deviation methods use 0 and quartiles use 4. A
        /// defined interval whose text parses uses (MaxHeight - MinHeight) / interval passed to
        /// CeilS, for example 200 / 40 = 5. Any other method, or an interval that fails to parse,
        /// uses the classes combo.
        /// </summary>
        private DRAROVEL_ColorMap[] getPalette(int nclasses)
        {
            if (rdbChooseAdvanced.Checked)
            {
                var method = cmbMethodAdvanced.SelectedItem.ToString();
                if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD || method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
                    nclasses = 0;
                else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR)
                    nclasses = 4;
                else if (method == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI && LorlaRel.RTL.__Global.TryStrToFloat(cmbIntervalAdvanced.Text, out double test_f))
                    nclasses = LorlaRel.RTL.__Global.CeilS((fLayer.MaxHeight - fLayer.MinHeight) / test_f);
                else
                    nclasses = cmbClassesAdvanced.SelectedIndex + 1;
            }
            return cmbStyleRampList.Value(nclasses);
        }

        /// <inheritdoc/>
        protected internal override void btnOKClick(Object _sender, System.EventArgs _e)
        {
            // Every branch that can fail returns before base.btnOKClick, so a failed step does not
            // reach the base OK handling.
            if (iParam == 0)
            {
                if (rdbAnalyzeUnique.Checked)
                {
                    // Simple unique values go through the classifier, and then antialiasing and
                    // grid shadow are turned off in the result.
                    if (!updatePixelParams()) return;
                    wzdParams.Pixel.Antialias = false;
                    wzdParams.Pixel.GridShadow = false;
                }
                else
                {
                    if (rdbStyleColorRange.Checked)
                    {
                        // A marker params object is used only to parse the three colour texts into
                        // colours.
                        DRAROVEL_Color clr_min;
                        using (DRAROVEL_ParamsMarker prm = new DRAROVEL_ParamsMarker())
                        {
                            prm.ColorAsText = cmbStyleColorStart.Value;
                            clr_min = prm.Color;
                            prm.ColorAsText = cmbStyleColorMid.Value;
                            var mid = prm.Color;
                            prm.ColorAsText = cmbStyleColorEnd.Value;
                            var clr_max = prm.Color;
                            DRAROVEL_ColorInterpolationMode mdl;
                            if (chkStyleColorHSL.Checked)
                                mdl = DRAROVEL_ColorInterpolationMode.HSL;
                            else
                                mdl = DRAROVEL_ColorInterpolationMode.RGB;
                            // GenerateRamp receives the three colours, the min, middle and max
                            // values, whether the middle is used, the step and legend spacing, the
                            // target section, and the negated add checkbox, so an unticked add box
                            // passes true.
                            fLayer.GenerateRamp(clr_min, mid, clr_max, m_edtAnalyzeMin.Value, m_edtAnalyzeMid.Value, m_edtAnalyzeMax.Value,
                                chkAnalyzeMid.Checked, m_edtRampStep.Value, m_edtRampLegend.Value, wzdParams, !chkStyleColorRampAdd.Checked, mdl);
                        }
                    }
                    else
                    {
                        // Ramp styling runs only when a ramp is selected; with none selected the
                        // section is left as it was and OK still proceeds.
                        if (cmbStyleRampList.SelectedIndex >= 0)
                        {
                            DRAROVEL_ColorInterpolationMode mdl;
                            // Discrete ramps use no interpolation between colours; otherwise
                            // colours are blended in RGB.
                            if (chkStyleDiscrete.Checked)
                                mdl = DRAROVEL_ColorInterpolationMode.None;
                            else
                                mdl = DRAROVEL_ColorInterpolationMode.RGB;
                            fLayer.GenerateRampEx(m_edtAnalyzeMin.Value, m_edtAnalyzeMax.Value, getPalette(0), wzdParams, mdl);
                        }
                    }
                }
            }
            else
            {
                // On the advanced path, smooth colours are turned on exactly when the discrete
                // checkbox is unticked.
                if (!updatePixelParams()) return;
                wzdParams.Pixel.GridSmoothColors = !chkStyleDiscrete.Checked;
            }
            // Reached only when no step above returned early.
            base.btnOKClick(_sender, _e);
        }

        /// <inheritdoc/>
        protected internal override void initForm()
        {
            // Initial size in scaled pixels; Execute later resizes the client area to fit the
            // choose panel.
            ClientSize = new System.Drawing.Size(ppiFix(440), ppiFix(734));
            ActiveControl = btnOK;
            this.Name = "DRAROVEL_ControlLegendGridWiz";
            Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_GRID);
        }

        /// <inheritdoc/>
        protected internal override void initControls()
        {
            #region Designer generated code
            // Builds every page panel up front. All panels except pnlRamp sit at the same scaled
            // point, and the page handlers show them one at a time. top carries the vertical
            // position of the next control within a column.
            Int32 top;
            pnlRamp = new System.Windows.Forms.Panel();
            lblRampStep = new System.Windows.Forms.Label();
            edtRampStep = new System.Windows.Forms.TextBox();
            lblRampLegend = new System.Windows.Forms.Label();
            edtRampLegend = new System.Windows.Forms.TextBox();
            pnlChoose = new System.Windows.Forms.Panel();
            rdbChooseSimple = new System.Windows.Forms.RadioButton();
            rdbChooseAdvanced = new System.Windows.Forms.RadioButton();
            pnlAnalyze = new System.Windows.Forms.Panel();
            rdbAnalyzeUnique = new System.Windows.Forms.RadioButton();
            lblAnalyzeUnique = new System.Windows.Forms.Label();
            memAnalyzeUnique = new System.Windows.Forms.TextBox();
            rdbAnalyzeContinous = new System.Windows.Forms.RadioButton();
            lblAnalyzeMin = new System.Windows.Forms.Label();
            edtAnalyzeMin = new System.Windows.Forms.TextBox();
            lblAnalyzeMax = new System.Windows.Forms.Label();
            edtAnalyzeMax = new System.Windows.Forms.TextBox();
            chkAnalyzeMid = new System.Windows.Forms.CheckBox();
            edtAnalyzeMid = new System.Windows.Forms.TextBox();
            pnlStyleParams = new System.Windows.Forms.Panel();
            rdbStyleColorRange = new System.Windows.Forms.RadioButton();
            lblStyleColorStart = new System.Windows.Forms.Label();
            cmbStyleColorStart = new DRAROVEL_ColorComboBox();
            lblStyleColorMid = new System.Windows.Forms.Label();
            cmbStyleColorMid = new DRAROVEL_ColorComboBox();
            lblStyleColorEnd = new System.Windows.Forms.Label();
            cmbStyleColorEnd = new DRAROVEL_ColorComboBox();
            rdbStyleColorRamp = new System.Windows.Forms.RadioButton();
            cmbStyleRampList = new DRAROVEL_ColorRampComboBox();
            pnlFormulaAdvanced = new System.Windows.Forms.Panel();
            lblMethodAdvanced = new System.Windows.Forms.Label();
            cmbMethodAdvanced = new System.Windows.Forms.ComboBox();
            lblClassesAdvanced = new System.Windows.Forms.Label();
            cmbClassesAdvanced = new System.Windows.Forms.ComboBox();
            lblIntervalAdvanced = new System.Windows.Forms.Label();
            cmbIntervalAdvanced = new System.Windows.Forms.ComboBox();
            lblBandAdvanced = new System.Windows.Forms.Label();
            cmbBandAdvanced = new System.Windows.Forms.ComboBox();
            btnNextPage = new System.Windows.Forms.Button();
            btnPreviousPage = new System.Windows.Forms.Button();
            chkStyleColorRampAdd = new System.Windows.Forms.CheckBox();
            chkStyleColorHSL = new System.Windows.Forms.CheckBox();
            chkReverseRamp = new System.Windows.Forms.CheckBox();
            chkStyleDiscrete = new System.Windows.Forms.CheckBox();
            chkShowAllRamps = new System.Windows.Forms.CheckBox();
            // Layout stays suspended on each panel while its children are added and positioned,
            // and resumes at the end of this method.
            pnlRamp.SuspendLayout();
            pnlChoose.SuspendLayout();
            pnlAnalyze.SuspendLayout();
            pnlStyleParams.SuspendLayout();
            pnlFormulaAdvanced.SuspendLayout();
            Controls.Add(pnlRamp);
            Controls.Add(pnlChoose);
            Controls.Add(pnlAnalyze);
            Controls.Add(btnNextPage);
            Controls.Add(btnPreviousPage);
            Controls.Add(pnlStyleParams);
            Controls.Add(pnlFormulaAdvanced);
            // 
            // pnlRamp
            // 
            pnlRamp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlRamp.Controls.Add(edtRampLegend);
            pnlRamp.Controls.Add(lblRampLegend);
            pnlRamp.Controls.Add(edtRampStep);
            pnlRamp.Controls.Add(lblRampStep);
            // pnlRamp uses an unscaled top of 20, while the other panels use scaled locations.
            pnlRamp.Top = 20;
            pnlRamp.Height = ppiFix(139);
            __Global.PlaceControl(this.RightToLeft, null, pnlRamp, ppiFix(33), -1);
            pnlRamp.TabIndex = 3;
            // 
            // lblRampStep
            // 
            top = ppiFix(8);
            lblRampStep.Top = top;
            lblRampStep.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLSTEP);
            lblRampStep.Size = lblRampStep.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblRampStep, ppiFix(8), ppiFix(111));
            lblRampStep.TabIndex = 0;
            // 
            // edtRampStep
            // 
            top = top + lblRampStep.Height + ppiFix(5);
            edtRampStep.Top = top;
            __Global.PlaceControl(this.RightToLeft, null, edtRampStep, ppiFix(8), ppiFix(111));
            edtRampStep.TabIndex = 1;
            // The validator exposes the box content as a number through Value; Execute seeds it
            // and btnOKClick reads it.
            m_edtRampStep = new DRAROVEL_ValueValidatorEditHelper(edtRampStep) as IGIS_ValueValidator;
            m_edtRampStep.Precision = 15;
            m_edtRampStep.MinVal = -3.4e+38;
            m_edtRampStep.MaxVal = 3.4e+38;
            // 
            // lblRampLegend
            // 
            top = top + edtRampStep.Height + ppiFix(5);
            lblRampLegend.Top = top;
            lblRampLegend.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLLEGSTEP);
            lblRampLegend.Size = lblRampLegend.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblRampLegend, ppiFix(8), ppiFix(111));
            lblRampLegend.TabIndex = 2;
            // 
            // edtRampLegend
            // 
            top = top + lblRampLegend.Height + ppiFix(5);
            edtRampLegend.Top = top;
            __Global.PlaceControl(this.RightToLeft, null, edtRampLegend, ppiFix(8), ppiFix(111));
            edtRampLegend.TabIndex = 3;
            m_edtRampLegend = new DRAROVEL_ValueValidatorEditHelper(edtRampLegend) as IGIS_ValueValidator;
            m_edtRampLegend.Precision = 15;
            m_edtRampLegend.MinVal = -3.4e+38;
            m_edtRampLegend.MaxVal = 3.4e+38;
            // 
            // pnlChoose
            // 
            pnlChoose.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlChoose.Controls.Add(rdbChooseSimple);
            pnlChoose.Controls.Add(rdbChooseAdvanced);
            pnlChoose.Location = new System.Drawing.Point(ppiFix(8), ppiFix(8));
            pnlChoose.Size = new System.Drawing.Size(ppiFix(353), ppiFix(193));
            pnlChoose.Name = "pnlChoose";
            pnlChoose.TabIndex = 1;
            // 
            // rdbChooseSimple
            // 
            rdbChooseSimple.Top = ppiFix(70);
            rdbChooseSimple.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_SIMPLE);
            rdbChooseSimple.Size = rdbChooseAdvanced.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, rdbChooseSimple, ppiFix(100), -1);
            rdbChooseSimple.TabIndex = 1;
            // Simple is the default choice on the first page.
            rdbChooseSimple.Checked = true;
            rdbChooseSimple.AutoSize = true;
            // 
            // rdbChooseAdvanced
            // 
            rdbChooseAdvanced.Top = ppiFix(95);
            rdbChooseAdvanced.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_ADVANCED);
            rdbChooseAdvanced.Size = rdbChooseAdvanced.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, rdbChooseAdvanced, ppiFix(100), -1);
            rdbChooseAdvanced.TabIndex = 1;
            rdbChooseAdvanced.Checked = false;
            rdbChooseAdvanced.AutoSize = true;
            // 
            // pnlAnalyze
            // 
            pnlAnalyze.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlAnalyze.Controls.Add(edtAnalyzeMid);
            pnlAnalyze.Controls.Add(chkAnalyzeMid);
            pnlAnalyze.Controls.Add(edtAnalyzeMax);
            pnlAnalyze.Controls.Add(lblAnalyzeMax);
            pnlAnalyze.Controls.Add(edtAnalyzeMin);
            pnlAnalyze.Controls.Add(lblAnalyzeMin);
            pnlAnalyze.Controls.Add(rdbAnalyzeContinous);
            pnlAnalyze.Controls.Add(memAnalyzeUnique);
            pnlAnalyze.Controls.Add(lblAnalyzeUnique);
            pnlAnalyze.Controls.Add(rdbAnalyzeUnique);
            pnlAnalyze.Location = new System.Drawing.Point(ppiFix(8), ppiFix(8));
            pnlAnalyze.Size = new System.Drawing.Size(ppiFix(353), ppiFix(193));
            pnlAnalyze.Name = "pnlAnalyze";
            pnlAnalyze.TabIndex = 2;
            // 
            // rdbAnalyzeUnique
            // 
            top = ppiFix(8);
            rdbAnalyzeUnique.Top = top;
            rdbAnalyzeUnique.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBUNIQUE);
            rdbAnalyzeUnique.Size = rdbAnalyzeUnique.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, rdbAnalyzeUnique, ppiFix(16), ppiFix(135));
            rdbAnalyzeUnique.TabIndex = 0;
            // The analyze radio buttons, the middle checkbox and the style radio buttons all call
            // actListUpdate on click, so the visible page refreshes as they change.
            rdbAnalyzeUnique.Click += new System.EventHandler(actListUpdate);
            // 
            // lblAnalyzeUnique
            // 
            top = top + rdbAnalyzeUnique.Height + ppiFix(5);
            lblAnalyzeUnique.Top = top;
            lblAnalyzeUnique.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLUNIQUE);
            lblAnalyzeUnique.Size = lblAnalyzeUnique.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblAnalyzeUnique, ppiFix(16), ppiFix(135));
            lblAnalyzeUnique.TabIndex = 1;
            // 
            // memAnalyzeUnique
            // 
            top += lblAnalyzeUnique.Height;
            memAnalyzeUnique.Top = top;
            memAnalyzeUnique.Height = ppiFix(113);
            __Global.PlaceControl(this.RightToLeft, null, memAnalyzeUnique, ppiFix(16), ppiFix(135));
            memAnalyzeUnique.Multiline = true;
            memAnalyzeUnique.ReadOnly = true;
            memAnalyzeUnique.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            memAnalyzeUnique.TabIndex = 2;
            memAnalyzeUnique.Text = "";
            // 
            // rdbAnalyzeContinous
            // 
            rdbAnalyzeContinous.Top = rdbAnalyzeUnique.Top;
            rdbAnalyzeContinous.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBCONTINOUS);
            rdbAnalyzeContinous.Size = rdbAnalyzeContinous.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, rdbAnalyzeContinous, ppiFix(184), ppiFix(135));
            rdbAnalyzeContinous.TabIndex = 3;
            rdbAnalyzeContinous.Click += new System.EventHandler(actListUpdate);
            // 
            // lblAnalyzeMin
            // 
            top = lblAnalyzeUnique.Top;
            lblAnalyzeMin.Top = top;
            lblAnalyzeMin.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMIN);
            lblAnalyzeMin.Size = lblAnalyzeMin.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblAnalyzeMin, ppiFix(184), ppiFix(135));
            lblAnalyzeMin.TabIndex = 4;
            // 
            // edtAnalyzeMin
            // 
            top += lblAnalyzeMin.Height;
            edtAnalyzeMin.Top = top;
            __Global.PlaceControl(this.RightToLeft, null, edtAnalyzeMin, ppiFix(184), ppiFix(135));
            edtAnalyzeMin.ForeColor = System.Drawing.Color.Red;
            edtAnalyzeMin.TabIndex = 5;
            m_edtAnalyzeMin = new DRAROVEL_ValueValidatorEditHelper(edtAnalyzeMin) as IGIS_ValueValidator;
            m_edtAnalyzeMin.Precision = 15;
            m_edtAnalyzeMin.MinVal = -3.4e+38;
            m_edtAnalyzeMin.MaxVal = 3.4e+38;
            // 
            // lblAnalyzeMax
            // 
            top = top + edtAnalyzeMin.Height + ppiFix(5);
            lblAnalyzeMax.Top = top;
            lblAnalyzeMax.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMAX);
            lblAnalyzeMax.Size = lblAnalyzeMax.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblAnalyzeMax, ppiFix(184), ppiFix(135));
            lblAnalyzeMax.TabIndex = 6;
            // 
            // edtAnalyzeMax
            // 
            top += lblAnalyzeMax.Height;
            edtAnalyzeMax.Top = top;
            __Global.PlaceControl(this.RightToLeft, null, edtAnalyzeMax, ppiFix(184), ppiFix(135));
            edtAnalyzeMax.ForeColor = System.Drawing.Color.Red;
            edtAnalyzeMax.TabIndex = 7;
            m_edtAnalyzeMax = new DRAROVEL_ValueValidatorEditHelper(edtAnalyzeMax) as IGIS_ValueValidator;
            m_edtAnalyzeMax.Precision = 15;
            m_edtAnalyzeMax.MinVal = -3.4e+38;
            m_edtAnalyzeMax.MaxVal = 3.4e+38;
            // 
            // chkAnalyzeMid
            // 
            top = top + edtAnalyzeMax.Height + 4;
            chkAnalyzeMid.Top = top;
            chkAnalyzeMid.Text = LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CHKAVG);
            chkAnalyzeMid.Size = chkAnalyzeMid.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, chkAnalyzeMid, ppiFix(184), ppiFix(135));
            // The middle value is in use by default.
            chkAnalyzeMid.Checked = true;
            chkAnalyzeMid.TabIndex = 8;
            chkAnalyzeMid.Click += new System.EventHandler(actListUpdate);
            // 
            // edtAnalyzeMid
            // 
            top += chkAnalyzeMid.Height;
            edtAnalyzeMid.Top = top;
            __Global.PlaceControl(this.RightToLeft, null, edtAnalyzeMid, ppiFix(184), ppiFix(135));
            edtAnalyzeMid.ForeColor = System.Drawing.Color.Red;
            edtAnalyzeMid.TabIndex = 9;
            m_edtAnalyzeMid = new DRAROVEL_ValueValidatorEditHelper(edtAnalyzeMid) as IGIS_ValueValidator;
            m_edtAnalyzeMid.Precision = 15;
            m_edtAnalyzeMid.MinVal = -3.4e+38;
            m_edtAnalyzeMid.MaxVal = 3.4e+38;
            // 
            // pnlStyleParams
            // 
            pnlStyleParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlStyleParams.Controls.Add(rdbStyleColorRange);
            pnlStyleParams.Controls.Add(lblStyleColorStart);
            pnlStyleParams.Controls.Add(cmbStyleColorStart);
            pnlStyleParams.Controls.Add(lblStyleColorMid);
            pnlStyleParams.Controls.Add(cmbStyleColorMid);
            pnlStyleParams.Controls.Add(lblStyleColorEnd);
            pnlStyleParams.Controls.Add(cmbStyleColorEnd);
            pnlStyleParams.Controls.Add(rdbStyleColorRamp);
            pnlStyleParams.Controls.Add(chkStyleColorRampAdd);
            pnlStyleParams.Controls.Add(chkStyleColorHSL);
            pnlStyleParams.Controls.Add(cmbStyleRampList);
            pnlStyleParams.Controls.Add(chkReverseRamp);
            pnlStyleParams.Controls.Add(chkStyleDiscrete);
            pnlStyleParams.Controls.Add(chkShowAllRamps);
            pnlStyleParams.Location = new System.Drawing.Point(ppiFix(8), ppiFix(8));
            pnlStyleParams.Size = new System.Drawing.Size(ppiFix(353), ppiFix(193));
            pnlStyleParams.Name = "pnlStyleParams";
            pnlStyleParams.TabIndex = 1;
            // 
            // rdbStyleColorRange
            // 
            rdbStyleColorRange.Top = ppiFix(10);
            __Global.PlaceControl(this.RightToLeft, null, rdbStyleColorRange, ppiFix(8), ppiFix(90));
            rdbStyleColorRange.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR);
            rdbStyleColorRange.TabIndex = 1;
            rdbStyleColorRange.Checked = true;
            rdbStyleColorRange.Click += new System.EventHandler(actListUpdate);
            rdbStyleColorRange.AutoSize = true;
            // 
            // lblStyleColorStart
            // 
            top = 35;
            lblStyleColorStart.Top = ppiFix(top);
            lblStyleColorStart.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTCOLOR);
            lblStyleColorStart.Size = lblStyleColorStart.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblStyleColorStart, ppiFix(16), ppiFix(100));
            // Each colour combo sits 2 scaled pixels plus a label height below top; all three use
            // the start label's height.
            cmbStyleColorStart.Top = ppiFix(top + 2) + lblStyleColorStart.Height;
            __Global.PlaceControl(this.RightToLeft, null, cmbStyleColorStart, ppiFix(16), ppiFix(100));
            cmbStyleColorStart.Fill(false, false);
            // Choosing the custom entry in each colour combo calls dialogExecute.
            cmbStyleColorStart.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(dialogExecute);
            // 
            // lblStyleColorMid
            // 
            lblStyleColorMid.Top = ppiFix(top);
            lblStyleColorMid.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MIDDLECOLOR);
            lblStyleColorMid.Size = lblStyleColorMid.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblStyleColorMid, ppiFix(130), ppiFix(100));
            cmbStyleColorMid.Top = ppiFix(top + 2) + lblStyleColorStart.Height;
            __Global.PlaceControl(this.RightToLeft, null, cmbStyleColorMid, ppiFix(130), ppiFix(100));
            cmbStyleColorMid.Fill(false, false);
            cmbStyleColorMid.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(dialogExecute);
            // 
            // lblStyleColorEnd
            // 
            lblStyleColorEnd.Top = ppiFix(top);
            lblStyleColorEnd.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDCOLOR);
            lblStyleColorEnd.Size = lblStyleColorEnd.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, lblStyleColorEnd, ppiFix(244), ppiFix(100));
            cmbStyleColorEnd.Top = ppiFix(top + 2) + lblStyleColorStart.Height;
            __Global.PlaceControl(this.RightToLeft, null, cmbStyleColorEnd, ppiFix(244), ppiFix(100));
            cmbStyleColorEnd.Fill(false, false);
            cmbStyleColorEnd.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(dialogExecute);
            // 
            // chkStyleColorRampAdd
            // 
            chkStyleColorRampAdd.Top = ppiFix(top + 8 + 21 + 20);
            chkStyleColorRampAdd.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_ADD);
            chkStyleColorRampAdd.Size = chkStyleColorRampAdd.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, chkStyleColorRampAdd, ppiFix(16), ppiFix(211));
            chkStyleColorRampAdd.TabIndex = 5;
            // 
            // chkStyleColorHSL
            // 
            chkStyleColorHSL.Top = ppiFix(top + 8 + 21 + 20);
            __Global.PlaceControl(this.RightToLeft, null, chkStyleColorHSL, ppiFix(244), ppiFix(100));
            chkStyleColorHSL.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_USEHSL);
            // HSL interpolation is the default for colour ranges.
            chkStyleColorHSL.Checked = true;
            // 
            // rdbStyleColorRamp
            // 
            rdbStyleColorRamp.Top = ppiFix(112);
            rdbStyleColorRamp.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMPS);
            rdbStyleColorRamp.Size = rdbStyleColorRamp.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, rdbStyleColorRamp, ppiFix(8), ppiFix(90));
            rdbStyleColorRamp.TabIndex = 1;
            rdbStyleColorRamp.Click += new System.EventHandler(actListUpdate);
            rdbStyleColorRamp.Checked = false;
            // 
            // cmbStyleRampList
            // 
            cmbStyleRampList.Top = ppiFix(139);
            __Global.PlaceControl(this.RightToLeft, null, cmbStyleRampList, ppiFix(16), ppiFix(330));
            cmbStyleRampList.TabIndex = 5;
            // The ramp list is filled and its first entry selected here; the page handlers later
            // narrow it by schema.
            cmbStyleRampList.Fill();
            cmbStyleRampList.SelectedIndex = 0;
            // 
            // chkReverseRamp
            // 
            chkReverseRamp.Top = ppiFix(165);
            __Global.PlaceControl(this.RightToLeft, null, chkReverseRamp, ppiFix(20), ppiFix(90));
            chkReverseRamp.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_REVERSE);
            chkReverseRamp.Checked = false;
            // The reverse, discrete and show-all checkboxes each have their own handler that
            // rebuilds the ramp list while keeping or resetting the selection.
            chkReverseRamp.Click += new System.EventHandler(actReverseClick);
            chkReverseRamp.AutoEllipsis = true;
            // 
            // chkStyleDiscrete
            // 
            chkStyleDiscrete.Top = ppiFix(165);
            __Global.PlaceControl(this.RightToLeft, null, chkStyleDiscrete, ppiFix(130), ppiFix(100));
            chkStyleDiscrete.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_DISCRETE);
            chkStyleDiscrete.Click += new System.EventHandler(actDiscreteClick);
            chkStyleDiscrete.AutoEllipsis = true;
            // 
            // chkShowAllRamps
            // 
            chkShowAllRamps.Top = ppiFix(165);
            __Global.PlaceControl(this.RightToLeft, null, chkShowAllRamps, ppiFix(240), ppiFix(100));
            chkShowAllRamps.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_SHOWALL);
            chkShowAllRamps.Click += new System.EventHandler(actShowAllClick);
            chkShowAllRamps.AutoEllipsis = true;
            // 
            // pnlFormulaAdvanced
            // 
            pnlFormulaAdvanced.Controls.Add(lblMethodAdvanced);
            pnlFormulaAdvanced.Controls.Add(cmbMethodAdvanced);
            pnlFormulaAdvanced.Controls.Add(lblClassesAdvanced);
            pnlFormulaAdvanced.Controls.Add(cmbClassesAdvanced);
            pnlFormulaAdvanced.Controls.Add(lblIntervalAdvanced);
            pnlFormulaAdvanced.Controls.Add(cmbIntervalAdvanced);
            pnlFormulaAdvanced.Controls.Add(lblBandAdvanced);
            pnlFormulaAdvanced.Controls.Add(cmbBandAdvanced);
            pnlFormulaAdvanced.Location = new System.Drawing.Point(ppiFix(8), ppiFix(8));
            pnlFormulaAdvanced.Size = new System.Drawing.Size(ppiFix(353), ppiFix(176));
            pnlFormulaAdvanced.Name = "pnlFormulaAdvanced";
            pnlFormulaAdvanced.TabIndex = 1;
            // 
            // lblMethodAdvanced
            // 
            lblMethodAdvanced.Top = ppiFix(52);
            lblMethodAdvanced.Size = lblMethodAdvanced.PreferredSize;
            lblMethodAdvanced.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_METHOD);
            __Global.PlaceControl(this.RightToLeft, null, lblMethodAdvanced, ppiFix(8), ppiFix(80));
            cmbMethodAdvanced.Top = ppiFix(68);
            cmbMethodAdvanced.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            __Global.PlaceControl(this.RightToLeft, null, cmbMethodAdvanced, ppiFix(8), ppiFix(160));
            cmbMethodAdvanced.TabIndex = 0;
            // Index 3, set below, selects the fourth entry, the natural breaks name, as the
            // default method.
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_EI));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_GI));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_NB));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_KM));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QN));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD));
            cmbMethodAdvanced.Items.Add(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC));
            cmbMethodAdvanced.SelectedIndex = 3;
            // The handler is attached after the default selection, so setting SelectedIndex here
            // does not call actListUpdate.
            cmbMethodAdvanced.SelectedIndexChanged += new System.EventHandler(actListUpdate);
            // 
            // lblClassesAdvanced
            // 
            lblClassesAdvanced.Top = ppiFix(52);
            lblClassesAdvanced.Size = lblClassesAdvanced.PreferredSize;
            lblClassesAdvanced.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_CLASSES);
            __Global.PlaceControl(this.RightToLeft, null, lblClassesAdvanced, ppiFix(182), ppiFix(80));
            lblClassesAdvanced.AutoSize = true;
            cmbClassesAdvanced.Top = ppiFix(68);
            cmbClassesAdvanced.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            __Global.PlaceControl(this.RightToLeft, null, cmbClassesAdvanced, ppiFix(182), ppiFix(75));
            cmbClassesAdvanced.TabIndex = 0;
            // Items run from "1" to "9". The default index 4 means 5 classes, and
            // updatePixelParams adds 1 to the index.
            for (Int32 i = 1; i <= 9; i++)
                cmbClassesAdvanced.Items.Add(LorlaRel.RTL.__Global.IntToStr(i));
            cmbClassesAdvanced.SelectedIndex = 4;
            cmbClassesAdvanced.SelectedIndexChanged += new System.EventHandler(actListUpdate);
            // 
            // lblIntervalAdvanced
            // 
            lblIntervalAdvanced.Top = ppiFix(52);
            lblIntervalAdvanced.Size = lblIntervalAdvanced.PreferredSize;
            lblIntervalAdvanced.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CLASSIFY_INTERVAL);
            __Global.PlaceControl(this.RightToLeft, null, lblIntervalAdvanced, ppiFix(270), ppiFix(75));
            lblIntervalAdvanced.AutoSize = true;
            cmbIntervalAdvanced.Top = ppiFix(68);
            __Global.PlaceControl(this.RightToLeft, null, cmbIntervalAdvanced, ppiFix(270), ppiFix(75));
            cmbIntervalAdvanced.TabIndex = 0;
            // Free-text interval with a starting value. Execute replaces it from the layer range,
            // and setAdvancedButtonState swaps it for the STDEV choices when a standard deviation
            // method is picked.
            cmbIntervalAdvanced.Text = "100";
            cmbIntervalAdvanced.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            // 
            // lblBandAdvanced
            // 
            lblBandAdvanced.Top = ppiFix(97);
            lblBandAdvanced.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BAND);
            __Global.PlaceControl(this.RightToLeft, null, lblBandAdvanced, ppiFix(8), ppiFix(80));
            lblBandAdvanced.AutoSize = true;
            cmbBandAdvanced.Top = ppiFix(114);
            // Execute adds the band items, one per layer band.
            cmbBandAdvanced.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            __Global.PlaceControl(this.RightToLeft, null, cmbBandAdvanced, ppiFix(8), ppiFix(75));
            cmbBandAdvanced.TabIndex = 0;
            // 
            // btnHelp
            // 
            btnHelp.TabIndex = 4;
            // 
            // btnCancel
            // 
            btnCancel.TabIndex = 0;
            // 
            // btnNextPage
            // 
            btnNextPage.Anchor = (System.Windows.Forms.RightToLeft.Yes == this.RightToLeft ? System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left : System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnNextPage.Height = btnCancel.Height;
            btnNextPage.Top = ClientRectangle.Height - btnNextPage.Height - ppiFix(8);
            __Global.PlaceControl(this.RightToLeft, btnCancel, btnNextPage, -ppiFix(8), btnCancel.Width);
            btnNextPage.Name = "btnNextPage";
            btnNextPage.TabIndex = 6;
            btnNextPage.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_BTN_NEXT);
            btnNextPage.Click += new System.EventHandler(btnNextPageClick);
            // 
            // btnPreviousPage
            // 
            btnPreviousPage.Anchor = (System.Windows.Forms.RightToLeft.Yes == this.RightToLeft ? System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left : System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnPreviousPage.Height = btnCancel.Height;
            btnPreviousPage.Top = ClientRectangle.Height - btnPreviousPage.Height - ppiFix(8);
            // Previous is placed relative to Next in the same way that Next is placed relative to
            // Cancel.
            __Global.PlaceControl(this.RightToLeft, btnNextPage, btnPreviousPage, -ppiFix(8), btnCancel.Width);
            btnPreviousPage.Name = "btnPreviousPage";
            btnPreviousPage.TabIndex = 5;
            btnPreviousPage.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_BTN_PREVIOUS);
            btnPreviousPage.Click += new System.EventHandler(btnPreviousPageClick);
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(btnNextPage.Left, btnOK.Location.Y);
            btnOK.Location = new System.Drawing.Point(btnOK.Location.X, btnNextPage.Location.Y - btnOK.Height);
            btnOK.TabIndex = 7;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, btnNextPage.Location.Y);
            // 
            // pnlChoose
            // 
            pnlChoose.Visible = true;
            // 
            // pnlAnalyze
            // 
            pnlAnalyze.Visible = false;
            // 
            // pnlRamp
            // 
            pnlRamp.Visible = false;
            // 
            // pnlStyleParams
            // 
            pnlStyleParams.Visible = false;
            // 
            // pnlFormulaAdvanced
            // 
            pnlFormulaAdvanced.Visible = false;
            pnlRamp.ResumeLayout(false);
            pnlChoose.ResumeLayout(false);
            pnlAnalyze.ResumeLayout(false);
            pnlStyleParams.ResumeLayout(false);
            pnlFormulaAdvanced.ResumeLayout(false);
            // The wizard starts on the choose page, on the simple path.
            iNumber = -1;
            iParam = 0;
            #endregion Designer generated code
        }

        /// <inheritdoc/>
        protected override void Dispose(Boolean _disposing)
        {
            if (!uponDestroy)
            {
                uponDestroy = true;
            }
            if (_disposing)
            {
            }
            base.Dispose(_disposing);
        }

        /// <summary>
        /// Choose layer and pixel params
        /// </summary>
        /// <param name="_layer">
        /// layer to return params
        /// </param>
        /// <param name="_params">
        /// params that will be changed
        /// </param>
        /// <param name="_onhelp">
        /// external help event
        /// </param>
        /// <returns>
        /// whether OK or Cancel
        /// </returns>
        public DialogResult Execute(DRAROVEL_LayerPixel _layer, DRAROVEL_ParamsSectionPixel _params, DRAROVEL_HelpEvent _onhelp)
        {
            // The layer, the target section and the help event are kept in fields for the
            // handlers; Help is shown only when a help event was given.
            fLayer = _layer;
            wzdParams = _params;
            helpEvent = _onhelp;
            btnHelp.Visible = helpEvent != null;
            // The boxes are seeded from the layer range. With MinHeight 0 and MaxHeight 200 this
            // gives min 0, middle 100, max 200, step 2 and legend step 20.
            m_edtAnalyzeMin.Value = _layer.MinHeight;
            m_edtAnalyzeMid.Value = ((_layer.MaxHeight - _layer.MinHeight) / 2.0) + _layer.MinHeight;
            m_edtAnalyzeMax.Value = _layer.MaxHeight;
            m_edtRampStep.Value = (_layer.MaxHeight - _layer.MinHeight) / 100.0;
            m_edtRampLegend.Value = (_layer.MaxHeight - _layer.MinHeight) / 10.0;
            // A flat layer, where MinHeight equals MaxHeight, gives a step of 0. The step then
            // takes the legend value, which is also 0 in that case.
            if (m_edtRampStep.Value == 0) m_edtRampStep.Value = m_edtRampLegend.Value;
            // One band item per layer band, numbered from 1.
            for (Int32 i = 1; i <= _layer.BandsCount; i++)
                cmbBandAdvanced.Items.Add(LorlaRel.RTL.__Global.IntToStr(i));
            cmbBandAdvanced.SelectedIndex = 0;
            // The default defined interval is twice the legend step, one fifth of the range: 40
            // for the 0 to 200 example.
            cmbIntervalAdvanced.Text = LorlaRel.RTL.__Global.DotFloatToStr(m_edtRampLegend.Value * 2);
            // Every page panel is placed at pnlChoose's position, so switching pages swaps panels
            // in place.
            pnlChoose.Visible = true;
            pnlChoose.Left = pnlChoose.Left;
            pnlChoose.Top = pnlChoose.Top;
            pnlFormulaAdvanced.Visible = false;
            pnlFormulaAdvanced.Left = pnlChoose.Left;
            pnlFormulaAdvanced.Top = pnlChoose.Top;
            pnlRamp.Visible = false;
            pnlStyleParams.Visible = false;
            pnlStyleParams.Left = pnlChoose.Left;
            pnlStyleParams.Top = pnlChoose.Top;
            btnOK.Visible = false;
            // OK starts hidden at Next's position.
            btnOK.Left = btnNextPage.Left;
            btnOK.Top = btnNextPage.Top;
            // The client area is the choose panel plus its left margin on both sides, and the
            // panel height plus two 8-pixel scaled gaps and the Cancel button height.
            ClientSize = new System.Drawing.Size(pnlChoose.Left + pnlChoose.Width + pnlChoose.Left,
                pnlChoose.Top + pnlChoose.Height + ppiFix(8) + btnCancel.Height + ppiFix(8));
            // The first refresh runs at page -1, which disables Previous.
            actListUpdate(null, new EventArgs());
            var def_res = ShowDialog();
            return def_res;
        }

        /// <summary>
        /// Choose layer and pixel params
        /// </summary>
        /// <param name="_layer">
        /// layer to return params
        /// </param>
        /// <param name="_params">
        /// params that will be changed
        /// </param>
        /// <returns>
        /// whether OK or Cancel
        /// </returns>
        public DialogResult Execute(DRAROVEL_LayerPixel _layer, DRAROVEL_ParamsSectionPixel _params)
        {
            // Same as the three-argument overload with no help event, which hides Help.
            var def_res = Execute(_layer, _params, null);
            return def_res;
        }

        /// <summary>
        /// Fetches the unique values of band "1" once and lists them in memAnalyzeUnique. A
        /// non-empty memo marks the work as done, so later calls return true at once.
        /// </summary>
        private Boolean isUniqueRetrieved()
        {
            // Limit passed to the unique statistics and used as the too-many threshold; the Next
            // handler shows the same 256 in its prompt.
            const Int32 MAX_VALUE = 256;
            Object[] uniqueParams = null;
            if (memAnalyzeUnique.Lines.Length <= 0)
            {
                // Requests unique, min and max statistics for band "1", then sets the unique
                // request's params to a one-item array holding the limit.
                var stats = DRAROVEL_StatisticalFunctions.EmptyStatistics();
                stats.Unique = true;
                stats.Min = true;
                stats.Max = true;
                fLayer.Statistics.Add(new string('1', 1), stats);
                System.Array.Resize<Object>(ref uniqueParams, 1);
                uniqueParams[0] = MAX_VALUE;
                var uniqueStatistics = fLayer.Statistics.Get(new string('1', 1)).Unique;
                uniqueStatistics.Params = uniqueParams;
                // Statistics are calculated through the dialog only when the layer reports them as
                // needed.
                if (fLayer.MustCalculateStatistics())
                {
                    using (var stats_form = new DRAROVEL_ControlStatistics())
                    {
                        if (stats_form.Execute(fLayer, helpEvent) == DialogResult.Cancel)
                        {
                            // On cancel, the statistics' modified state is reset and continuous is
                            // checked instead. The false result makes actListUpdate stop. The memo
                            // stays empty, so the next check of unique tries again.
                            fLayer.Statistics.ResetModified();
                            rdbAnalyzeUnique.Checked = false;
                            rdbAnalyzeContinous.Checked = true;
                            return false;
                        }
                    }
                }

                var count = uniqueStatistics.Values.Count;
                string statsMsg;
                // A count of 255 or fewer clears fIsTooMany; 256 or more sets it, and the header
                // then uses the limit message instead.
                if (count < MAX_VALUE)
                {
                    fIsTooMany = false;
                    statsMsg = LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_VALUES;
                }
                else
                {
                    fIsTooMany = true;
                    statsMsg = LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_VALLIMIT;
                }

                memAnalyzeUnique.Clear();
                // The first line is the header formatted with the count, followed by one line per
                // value.
                memAnalyzeUnique.AppendText(LorlaRel.RTL.__Global.Format(statsMsg, new object[] { count }) + "\r\n");
                for (Int32 i = 0; i <= uniqueStatistics.Values.Count - 1; i++)
                {
                    memAnalyzeUnique.AppendText(uniqueStatistics.Values[i].ToString() + "\r\n");
                }

                // The caret moves to the start so the list shows from the top.
                memAnalyzeUnique.SelectionStart = 0;
                memAnalyzeUnique.SelectionLength = 0;
                memAnalyzeUnique.ScrollToCaret();
            }

            return true;
        }

        /// <summary>
        /// Sets up the interval and classes combos for the selected method: free text for most
        /// methods, a fixed STDEV list for standard deviation, and which of the two combos the
        /// method uses.
        /// </summary>
        private void setAdvancedButtonState()
        {
            var text = cmbMethodAdvanced.SelectedItem.ToString();
            if (text != LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD && text != LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
            {
                cmbIntervalAdvanced.DropDownStyle = ComboBoxStyle.DropDown;
                // When leaving a standard deviation method, if the text still holds a STDEV
                // choice, the list is cleared and the numeric text saved in Tag is restored.
                if (LorlaRel.RTL.__Global.Pos("STDEV", cmbIntervalAdvanced.Text) > 0)
                {
                    cmbIntervalAdvanced.Items.Clear();
                    cmbIntervalAdvanced.Text = cmbIntervalAdvanced.Tag.ToString();
                }
            }

            // A defined interval uses the interval only, and quartiles use neither, since
            // getPalette fixes them at 4 classes. Standard deviation uses the interval list, and
            // other methods use the class count.
            if (text == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_DI)
            {
                cmbIntervalAdvanced.Enabled = true;
                cmbClassesAdvanced.Enabled = false;
            }
            else if (text == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_QR)
            {
                cmbIntervalAdvanced.Enabled = false;
                cmbClassesAdvanced.Enabled = false;
            }
            else if (text == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SD || text == LorlaRel.NDK.__Global.GIS_RS_CLASSIFY_METHOD_SDC)
            {
                try
                {
                    // The current text is saved in Tag only when it parses as a number; otherwise
                    // "100" is saved, so the numeric text can be restored later.
                    var testf = LorlaRel.RTL.__Global.DotStrToFloat(cmbIntervalAdvanced.Text);
                    cmbIntervalAdvanced.Tag = cmbIntervalAdvanced.Text;
                }
                catch (Exception)
                {
                    cmbIntervalAdvanced.Tag = "100";
                }

                cmbIntervalAdvanced.DropDownStyle = ComboBoxStyle.DropDownList;
                // The four STDEV choices are added once, and updatePixelParams maps their order to
                // 1, 1/2, 1/3 and 1/4 of a deviation.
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

        /// <summary>
        /// Enables the colour range controls or the ramp controls, depending on which style option
        /// is checked. On the simple path it also shows Next for a range, which has a step page
        /// after it, or OK for a ramp, which ends at this page.
        /// </summary>
        private void refreshPreview()
        {
            if (rdbStyleColorRange.Checked)
            {
                lblStyleColorStart.Enabled = true;
                lblStyleColorEnd.Enabled = true;
                cmbStyleColorStart.Enabled = true;
                cmbStyleColorEnd.Enabled = true;
                cmbStyleRampList.Enabled = false;
                chkReverseRamp.Enabled = false;
                chkStyleDiscrete.Enabled = false;
                chkShowAllRamps.Enabled = false;
                if (iParam == 0)
                {
                    btnNextPage.Visible = true;
                    btnOK.Visible = false;
                    // The middle colour follows the middle value checkbox from the analyze page.
                    lblStyleColorMid.Enabled = chkAnalyzeMid.Checked;
                    cmbStyleColorMid.Enabled = chkAnalyzeMid.Checked;
                    chkStyleColorRampAdd.Enabled = true;
                    chkStyleColorHSL.Enabled = true;
                }
                else
                {
                    // The advanced path offers no middle colour, add option or HSL option.
                    lblStyleColorMid.Enabled = false;
                    cmbStyleColorMid.Enabled = false;
                    chkStyleColorRampAdd.Enabled = false;
                    chkStyleColorHSL.Enabled = false;
                }
            }
            else if (rdbStyleColorRamp.Checked)
            {
                if (iParam == 0)
                {
                    btnNextPage.Visible = false;
                    btnOK.Visible = true;
                }

                lblStyleColorStart.Enabled = false;
                lblStyleColorMid.Enabled = false;
                lblStyleColorEnd.Enabled = false;
                cmbStyleColorStart.Enabled = false;
                cmbStyleColorMid.Enabled = false;
                cmbStyleColorEnd.Enabled = false;
                cmbStyleRampList.Enabled = true;
                chkReverseRamp.Enabled = true;
                chkStyleDiscrete.Enabled = true;
                chkShowAllRamps.Enabled = true;
                chkStyleColorRampAdd.Enabled = false;
                chkStyleColorHSL.Enabled = false;
            }
        }


#region Designer Variables
        /// <summary>
        /// Next and Previous share the bottom button row with OK and Cancel; OK takes Next's place
        /// on the last page of each path.
        /// </summary>
        public System.Windows.Forms.Button btnNextPage;

        public System.Windows.Forms.Button btnPreviousPage;

        public System.Windows.Forms.Panel pnlChoose;

        public System.Windows.Forms.RadioButton rdbChooseSimple;

        public System.Windows.Forms.RadioButton rdbChooseAdvanced;

        public System.Windows.Forms.Panel pnlAnalyze;

        public System.Windows.Forms.RadioButton rdbAnalyzeUnique;

        public System.Windows.Forms.Label lblAnalyzeUnique;

        /// <summary>
        /// Read-only list of unique values; whether it has any lines decides whether
        /// isUniqueRetrieved fetches them again.
        /// </summary>
        public System.Windows.Forms.TextBox memAnalyzeUnique;

        public System.Windows.Forms.RadioButton rdbAnalyzeContinous;

        public System.Windows.Forms.Label lblAnalyzeMin;

        public System.Windows.Forms.TextBox edtAnalyzeMin;

        public System.Windows.Forms.CheckBox chkAnalyzeMid;

        public System.Windows.Forms.TextBox edtAnalyzeMid;

        public System.Windows.Forms.Label lblAnalyzeMax;

        public System.Windows.Forms.TextBox edtAnalyzeMax;

        public System.Windows.Forms.Panel pnlStyleParams;

        public System.Windows.Forms.RadioButton rdbStyleColorRange;

        public System.Windows.Forms.Label lblStyleColorStart;

        public DRAROVEL_ColorComboBox cmbStyleColorStart;

        public System.Windows.Forms.Label lblStyleColorMid;

        public DRAROVEL_ColorComboBox cmbStyleColorMid;

        public System.Windows.Forms.Label lblStyleColorEnd;

        public DRAROVEL_ColorComboBox cmbStyleColorEnd;

        public System.Windows.Forms.RadioButton rdbStyleColorRamp;

        public System.Windows.Forms.CheckBox chkStyleColorRampAdd;

        public System.Windows.Forms.CheckBox chkStyleColorHSL;

        /// <summary>
        /// Ramp list whose schema filter, mode and reverse flag the handlers change; getPalette
        /// reads colours from it.
        /// </summary>
        public DRAROVEL_ColorRampComboBox cmbStyleRampList;

        public System.Windows.Forms.CheckBox chkReverseRamp;

        public System.Windows.Forms.CheckBox chkStyleDiscrete;

        public System.Windows.Forms.CheckBox chkShowAllRamps;

        public System.Windows.Forms.Panel pnlRamp;

        public System.Windows.Forms.Label lblRampStep;

        public System.Windows.Forms.TextBox edtRampStep;

        public System.Windows.Forms.TextBox edtRampLegend;

        public System.Windows.Forms.Label lblRampLegend;

        public System.Windows.Forms.Panel pnlFormulaAdvanced;

        public System.Windows.Forms.Label lblMethodAdvanced;

        public System.Windows.Forms.ComboBox cmbMethodAdvanced;

        public System.Windows.Forms.Label lblClassesAdvanced;

        public System.Windows.Forms.ComboBox cmbClassesAdvanced;

        public System.Windows.Forms.Label lblIntervalAdvanced;

        /// <summary>
        /// Switches between free numeric text and a fixed list of STDEV choices, depending on the
        /// classification method.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbIntervalAdvanced;

        public System.Windows.Forms.Label lblBandAdvanced;

        public System.Windows.Forms.ComboBox cmbBandAdvanced;
        #endregion Designer Variables

        #region Variables
        /// <summary>
        /// Layer being styled; set by Execute and read for its range, bands, statistics, params and
        /// ramp generation.
        /// </summary>
        internal DRAROVEL_LayerPixel fLayer;
        /// <summary>
        /// Target section passed to Execute; only the OK handler writes to it.
        /// </summary>
        internal DRAROVEL_ParamsSectionPixel wzdParams;
        /// <summary>
        /// Numeric validators over the min, middle and max edit boxes, created in initControls and
        /// seeded by Execute.
        /// </summary>
        internal IGIS_ValueValidator m_edtAnalyzeMin;
        internal IGIS_ValueValidator m_edtAnalyzeMid;
        internal IGIS_ValueValidator m_edtAnalyzeMax;
        /// <summary>
        /// Numeric validators over the step and legend edit boxes of the simple path's last page.
        /// </summary>
        internal IGIS_ValueValidator m_edtRampStep;
        internal IGIS_ValueValidator m_edtRampLegend;
        /// <summary>
        /// Page index: -1 choose, 0 analyze or formula, 1 style, 2 step and legend (simple path
        /// only).
        /// </summary>
        internal Int32 iNumber;
        /// <summary>
        /// 0 for the simple path and 1 for the advanced path; set when leaving the choose page.
        /// </summary>
        internal Int32 iParam;
        /// <summary>
        /// Set by isUniqueRetrieved when the unique count reaches 256, and read when leaving the
        /// analyze page.
        /// </summary>
        internal Boolean fIsTooMany;
        /// <summary>
        /// Schema filter saved when show-all is ticked and restored when it is unticked.
        /// </summary>
        internal DRAROVEL_ColorSchema previewSchemas;
        #endregion Variables

    }
}
