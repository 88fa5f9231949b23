/*
 * Builds and drives a WinForms settings page for a pixel layer's legend parameters: color shifts,
 * brightness and contrast, band mapping, page choice, display flags and transparent color zones.
 * init takes the pixel MVC object from G9vN.v9X0, registers doCallback on it and then calls
 * buildControls, which stacks three group boxes, a reset button and a legend check box on Panel.
 * Read copies pixelMvc.ParamsPixel into the controls and Write copies the controls back, shifting
 * band and page values between combo positions and stored numbers. Control events only notify
 * pixelMvc. Its callback either reloads the default section or stores the edited zone, then writes
 * the parameters and refreshes the preview unless J9YB() returns true.
 */
namespace Internal
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using RTL = LorlaRel.RTL; 
    using LorlaRel.RTL;
    using LorlaRel.NDK;
    using LorlaRel.NDK.WinForms;
    ///<summary>No INTERNAL. Implementation for legend component panel.</summary>
    internal class Imo : VX6 {
        /// <summary>
        /// If true then preview is available.
        /// </summary>
        /// <returns>
        /// True if preview is available; otherwise, false.
        /// </returns>
        protected internal override bool fget_HasPreview(
            )
        {
            // The answer comes straight from pixelMvc, and that field is assigned only in init, so
            // this getter depends on init having run first.
            bool result = pixelMvc.HasPreview;
            return result;
        }

#region'Private methods'
        /// <summary>
        /// Creates every child control of the page in one pass. A vertical cursor _py is reset to
        /// B9Yw(24) at the top of each group box and advanced by a row's height plus a B9Yw gap
        /// after each row. Each group's final height is derived from that cursor, and the next
        /// group starts B9Yw(8) below the previous one. Event handlers are attached only after a
        /// control's initial value, such as a combo selection, has been set.
        /// </summary>
        internal void buildControls(
            )
        {
            var _me =this;
            int _py;
            int _i;
            int _cnt;
            // _prl is read once from G9vN and passed to every PlaceControl call and to each anchor
            // choice below, so all controls on the page follow the same reading direction.
            System.Windows.Forms.RightToLeft _prl=
                                        G9vN.RightToLeft;
            // The color group starts at B9Yw(4) with a provisional height of B9Yw(200). Its real
            // height is set once its rows are laid out, because the rows decide how much room it
            // needs.
            gbxColor=new GroupBox (
                                );
            Panel.Controls.Add (
                                gbxColor
                                );
            gbxColor.Top=_me.
                        B9Yw(
                              4
                              );
            gbxColor.Height=_me.
                         B9Yw(
                               200
                               );
            // Each of the three group boxes gets the same offset B9Yw(8) and width argument
            // B9Yw(380), so they line up as one column on Panel.
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             gbxColor,
                             _me.
                             B9Yw(
                                   8
                                   ),
                             _me.
                             B9Yw(
                                   380
                                   ));
            // Under RightToLeft.Yes the box is anchored to the top and right edges, otherwise to
            // the top and left, so it stays on the side text starts from when the panel is
            // resized. No bottom or opposite side is anchored, so neither its height nor its width
            // stretches.
            if(_prl==System.Windows.
                                      Forms.
                                      RightToLeft.
                                                  Yes)
                gbxColor.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Right;
            else
                gbxColor.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Left;
            // Captions come from _rsrc lookups keyed by GIS_RS_* constants, so no visible text is
            // fixed in this class.
            gbxColor.
                  Text=
                                     LorlaRel.NDK.__Global.
                                                _rsrc(
                                                      LorlaRel.NDK.__Global.
                                                      GIS_RS_LEGEND_PRM_COLOR)
                                                                             ;
            lblRed=new Label (
                            );
            lblGreen=new Label (
                            );
            lblBlue=new Label (
                            );
            edtRed=new TextBox (
                            );
            edtGreen=new TextBox (
                            );
            edtBlue=new TextBox (
                            );
            lblBrightness=new Label (
                            );
            lblContrast=new Label (
                            );
            edtBrightness=new TextBox (
                            );
            edtContrast=new TextBox (
                            );
            ckbInversion=new CheckBox (
                            );
            ckbGrayscale=new CheckBox (
                            );
            ckbHistogram=new CheckBox (
                            );
            ckbContrastEnhanced=new CheckBox (
                            );
            // SuspendLayout defers layout of the group while its fourteen children are added and
            // positioned. ResumeLayout(false) further down ends the suspension without forcing an
            // immediate layout pass.
            gbxColor.
                  SuspendLayout(
                                );
            gbxColor.
                  Controls.
                            Add(
                                lblRed
                                );
            gbxColor.
                  Controls.
                            Add(
                                lblGreen
                                );
            gbxColor.
                  Controls.
                            Add(
                                lblBlue
                                );
            gbxColor.
                  Controls.
                            Add(
                                edtRed
                                );
            gbxColor.
                  Controls.
                            Add(
                                edtGreen
                                );
            gbxColor.
                  Controls.
                            Add(
                                edtBlue
                                );
            gbxColor.
                  Controls.
                            Add(
                                lblBrightness
                                );
            gbxColor.
                  Controls.
                            Add(
                                lblContrast
                                );
            gbxColor.
                  Controls.
                            Add(
                                edtBrightness
                                );
            gbxColor.
                  Controls.
                            Add(
                                edtContrast
                                );
            gbxColor.
                  Controls.
                            Add(
                                ckbInversion
                                );
            gbxColor.
                  Controls.
                            Add(
                                ckbGrayscale
                                );
            gbxColor.
                  Controls.
                            Add(
                                ckbHistogram
                                );
            gbxColor.
                  Controls.
                            Add(
                                ckbContrastEnhanced
                                );
            // Tops set from _py are in gbxColor's coordinates because these controls are its
            // children. Row one holds the three channel captions, which all share this one top.
            _py=_me.
                    B9Yw(
                          24
                          );
            lblRed.Top=_py;
            lblRed.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_RED);
            // The label is sized to its PreferredSize first so that its own Width can then be
            // passed as the width argument of PlaceControl, which keeps the caption at its natural
            // width.
            lblRed.
                  Size=lblRed.
                                PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblRed,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             lblRed.
                                   Width);
            lblGreen.Top=_py;
            lblGreen.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_GREEN);
            lblGreen.
                  Size=lblGreen.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblGreen,
                             _me.
                             B9Yw(
                                   136
                                   ),
                             lblGreen.
                                   Width);
            lblBlue.Top=_py;
            lblBlue.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_BLUE);
            lblBlue.
                  Size=lblBlue.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblBlue,
                             _me.
                             B9Yw(
                                   256
                                   ),
                             lblBlue.
                                   Width);
            // The edit row goes B9Yw(2) below the captions. lblRed's height stands for the whole
            // caption row because all three labels share that top.
            _py=_py+
                        lblRed.
                              Height+_me.
                                        B9Yw(
                                              2
                                              );
            edtRed.Top=_py;
            // Columns use the offsets 16, 136 and 256 (through B9Yw) with a width argument of 107.
            // Each step of 120 therefore leaves 13 units between one 107-wide field and the start
            // of the next column. The same three offsets recur in every group.
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             edtRed,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            // Each edit box is wrapped in a DRAROVEL_ValueValidatorEditHelper that is used through
            // IGIS_ValueValidator. Read and Write go through the validator's Value, never the
            // box's raw Text. All five numeric fields get the same range of -100 to 100.
            vvRed=new DRAROVEL_ValueValidatorEditHelper(
                                   edtRed)as IGIS_ValueValidator;
            vvRed.MinVal=-100;
            vvRed.MaxVal=100;
            // TextChanged fires on every change of the text, including each keystroke, and each
            // one reaches pixelMvc.DoControlChange through doControlChange.
            edtRed.TextChanged+=new System.EventHandler (
                                             doControlChange
                                             );
            edtGreen.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             edtGreen,
                             _me.
                             B9Yw(
                                   136
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            vvGreen=new DRAROVEL_ValueValidatorEditHelper(
                                   edtGreen)as IGIS_ValueValidator;
            vvGreen.MinVal=-100;
            vvGreen.MaxVal=100;
            edtGreen.TextChanged+=new System.EventHandler (
                                              doControlChange
                                              );
            edtBlue.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             edtBlue,
                             _me.
                             B9Yw(
                                   256
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            vvBlue=new DRAROVEL_ValueValidatorEditHelper(
                                   edtBlue)as IGIS_ValueValidator;
            vvBlue.MinVal=-100;
            vvBlue.MaxVal=100;
            edtBlue.TextChanged+=new System.EventHandler (
                                              doControlChange
                                              );
            // A larger gap of B9Yw(16) separates the channel edits from the brightness and
            // contrast block.
            _py=_py+
                        edtRed.
                              Height+_me.
                                        B9Yw(
                                              16
                                              );
            // Brightness and contrast use only the first two columns, at offsets 16 and 136. The
            // third column stays empty in this block.
            lblBrightness.Top=_py;
            lblBrightness.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_BRIGHTNESS);
            lblBrightness.
                  Size=lblBrightness.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblBrightness,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             lblBrightness.
                                   Width);
            lblContrast.Top=_py;
            lblContrast.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_CONTRAST);
            lblContrast.
                  Size=lblContrast.
                                PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblContrast,
                             _me.
                             B9Yw(
                                   136
                                   ),
                             lblContrast.
                                   Width);
            _py=_py+
                        lblBrightness.
                              Height+_me.
                                        B9Yw(
                                              2
                                              );
            edtBrightness.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             edtBrightness,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            vvBrightness=new DRAROVEL_ValueValidatorEditHelper(
                                   edtBrightness)as IGIS_ValueValidator;
            vvBrightness.MinVal=-100;
            vvBrightness.MaxVal=100;
            edtBrightness.TextChanged+=new System.EventHandler (
                                              doControlChange
                                              );
            edtContrast.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             edtContrast,
                             _me.
                             B9Yw(
                                   136
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            vvContrast=new DRAROVEL_ValueValidatorEditHelper(
                                   edtContrast)as IGIS_ValueValidator;
            vvContrast.MinVal=-100;
            vvContrast.MaxVal=100;
            edtContrast.TextChanged+=new System.EventHandler (
                                              doControlChange
                                              );
            // The check box row starts B9Yw(6) below the edits. Inversion and grayscale take the
            // first two columns and histogram the third.
            _py=_py+
                        edtContrast.
                              Height+_me.
                                        B9Yw(
                                              6
                                              );
            ckbInversion.Top=_py;
            ckbInversion.
                  Text=LorlaRel.NDK.__Global.
                                                    _rsrc(
                                                          LorlaRel.NDK.__Global.
                                                          GIS_RS_LEGEND_PRM_INVERSION);
            ckbInversion.
                  Size=ckbInversion.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             ckbInversion,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            // Check boxes report through Click rather than CheckedChanged. Setting Checked from
            // code, as Read does, therefore does not call doControlChange by itself.
            ckbInversion.
                  Click+=new System.EventHandler (
                                       doControlChange);
            ckbGrayscale.Top=_py;
            ckbGrayscale.
                  Text=LorlaRel.NDK.__Global.
                                                     _rsrc(
                                                           LorlaRel.NDK.__Global.
                                                           GIS_RS_LEGEND_PRM_GRAYSCALE);
            ckbGrayscale.
                  Size=ckbGrayscale.
                                PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             ckbGrayscale,
                             _me.
                             B9Yw(
                                   136
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            ckbGrayscale.
                  Click+=new System.EventHandler (
                                       doControlChange);
            ckbHistogram.Top=_py;
            ckbHistogram.
                  Text=LorlaRel.NDK.__Global.
                                                     _rsrc(
                                                           LorlaRel.NDK.__Global.
                                                           GIS_RS_LEGEND_PRM_HISTOGRAM);
            ckbHistogram.
                  Size=ckbHistogram.
                                PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             ckbHistogram,
                             _me.
                             B9Yw(
                                   256
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            ckbHistogram.
                  Click+=new System.EventHandler (
                                       doControlChange);
            // Contrast enhancement gets its own row, B9Yw(8) below the other check boxes, measured
            // from ckbHistogram's height.
            _py=_py+
                        ckbHistogram.
                              Height+_me.
                                        B9Yw(
                                              8
                                              );
            ckbContrastEnhanced.Top=_py;
            ckbContrastEnhanced.
                  Text=LorlaRel.NDK.__Global.
                                                     _rsrc(
                                                           LorlaRel.NDK.__Global.
                                                           GIS_RS_LEGEND_PRM_CONTRASTENHANCED);
            ckbContrastEnhanced.
                  Size=ckbContrastEnhanced.
                                PreferredSize;
            // This check box gets a width argument of B9Yw(139), wider than the 107 used by the
            // other three check boxes, while keeping the first-column offset.
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             ckbContrastEnhanced,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   139
                                   ));
            ckbContrastEnhanced.
                  Click+=new System.EventHandler (
                                       doControlChange);
            gbxColor.
                  ResumeLayout(
                               false);
            // Group height is the last row's top plus that row's height plus a B9Yw(16) bottom
            // margin. It replaces the provisional B9Yw(200).
            gbxColor.
                  Height=_py+
                                     ckbContrastEnhanced.
                                           Height+_me.
                                                      B9Yw(
                                                            16
                                                            );
            // _py now holds the top of the bands group in Panel coordinates, B9Yw(8) below the
            // color group. It is reset later for the bands group's own contents.
            _py=gbxColor.
                      Top+gbxColor.
                                Height+_me.
                                          B9Yw(
                                                8
                                                );
            // The bands group follows the same pattern as the color group: it is added to Panel,
            // given a provisional height, placed with offset 8 and width 380, and anchored by
            // _prl.
            gbxBands=new GroupBox (
                               );
            Panel.Controls.Add (
                                gbxBands
                                );
            gbxBands.Top=_py;
            gbxBands.Height=_me.
                              B9Yw(
                                    200
                                    );
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             gbxBands,
                             _me.
                             B9Yw(
                                   8
                                   ),
                             _me.
                             B9Yw(
                                   380
                                   ));
            if(_prl==System.Windows.
                                      Forms.
                                      RightToLeft.
                                                  Yes)
                gbxBands.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Right;
            else
                gbxBands.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Left;
            gbxBands.
                  Text=
                                     LorlaRel.NDK.__Global.
                                                _rsrc(
                                                      LorlaRel.NDK.__Global.
                                                      GIS_RS_LEGEND_PRM_BAND
                                                                           );
            lblRedBand=new Label (
                            );
            lblGreenBand=new Label (
                            );
            lblBlueBand=new Label (
                            );
            cmbRedBand=new ComboBox (
                            );
            cmbGreenBand=new ComboBox (
                            );
            cmbBlueBand=new ComboBox (
                            );
            lblAlphaBand=new Label (
                            );
            cmbAlphaBand=new ComboBox (
                            );
            lblPage=new Label (
                            );
            cmbPage=new ComboBox (
                            );
            // As in the color group, the ten children are added while layout is suspended.
            // ResumeLayout(false) runs only after gbxBands' height is final.
            gbxBands.
                  SuspendLayout(
                                );
            gbxBands.
                  Controls.
                            Add(
                                lblRedBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                lblGreenBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                lblBlueBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                cmbRedBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                cmbGreenBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                cmbBlueBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                lblAlphaBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                cmbAlphaBand
                                );
            gbxBands.
                  Controls.
                            Add(
                                lblPage
                                );
            gbxBands.
                  Controls.
                            Add(
                                cmbPage
                                );
            _py=_me.
                    B9Yw(
                          24
                          );
            lblRedBand.Top=_py;
            lblRedBand.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_REDBAND);
            lblRedBand.
                  Size=lblRedBand.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblRedBand,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             lblRedBand.
                                   Width);
            lblGreenBand.Top=_py;
            lblGreenBand.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_GREENBAND);
            lblGreenBand.
                  Size=lblGreenBand.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblGreenBand,
                             _me.
                             B9Yw(
                                   136
                                   ),
                             lblGreenBand.
                                   Width);
            lblBlueBand.Top=_py;
            lblBlueBand.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_BLUEBAND);
            lblBlueBand.
                  Size=lblBlueBand.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblBlueBand,
                             _me.
                             B9Yw(
                                   256
                                   ),
                             lblBlueBand.
                                   Width);
            // The combo row sits B9Yw(2) below the three band captions, measured from lblRedBand's
            // height.
            _py=_py+
                        lblRedBand.
                              Height+_me.
                                        B9Yw(
                                              2
                                              );
            // DropDownList allows picking only listed items, with no typed text. SelectedIndex is
            // therefore the only thing Read and Write need to translate.
            cmbRedBand.DropDownStyle=
                                          ComboBoxStyle.
                                                        DropDownList;
            cmbRedBand.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             cmbRedBand,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            // BeginUpdate and EndUpdate bracket each item fill so the combo is not repainted for
            // every added item.
            cmbRedBand.
                  BeginUpdate();
            // All four band combos share one item layout: position 0 holds the Off text, position
            // 1 the Default text, and position k+1 holds band k, counted from 1. Write stores
            // SelectedIndex-1, so Off becomes -1, Default 0 and band k becomes k; Read adds 1
            // back. With 3 bands the items are Off, Default, "1", "2", "3", and picking "2" at
            // position 3 stores 2.
            cmbRedBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_OFF)
                                                                   );
            cmbRedBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_DEFAULT)
                                                                       );
            // The layer in the legend host is cast to DRAROVEL_LayerPixel. A layer of another type
            // yields null here and throws on BandsCount.
            _cnt=(G9vN.
                         v9X0.
                               Layer as DRAROVEL_LayerPixel).
                                                        BandsCount;
            // Band texts are _i+1, so bands are shown from "1". A layer with zero bands leaves
            // only Off and Default in the list.
            for(_i=0;_i<_cnt;_i++)
                cmbRedBand.Items.
                          Add(
                              RTL.
                                  __Global.
                                          IntToStr(
                                                   _i+1)
                                                        );
            // Red, green and blue start on Default at position 1, while alpha starts on Off at
            // position 0. Setting the selection before attaching the handler keeps this initial
            // choice from reaching pixelMvc.
            cmbRedBand.SelectedIndex=
                                              1;
            cmbRedBand.
                  EndUpdate();
            cmbRedBand.
                  SelectedIndexChanged+=new System.
                                                  EventHandler (
                                                                doControlChange);
            cmbGreenBand.DropDownStyle=
                                          ComboBoxStyle.
                                                        DropDownList;
            cmbGreenBand.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             cmbGreenBand,
                             _me.
                             B9Yw(
                                   136
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            cmbGreenBand.
                  BeginUpdate();
            cmbGreenBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_OFF)
                                                                   );
            cmbGreenBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_DEFAULT)
                                                                       );
            // BandsCount is read from the layer again for each combo, so each list is sized from
            // the count at the moment it is filled.
            _cnt=(G9vN.
                         v9X0.
                               Layer as DRAROVEL_LayerPixel).
                                                        BandsCount;
            for(_i=0;_i<_cnt;_i++)
                cmbGreenBand.Items.
                          Add(
                              RTL.
                                  __Global.
                                          IntToStr(
                                                   _i+1)
                                                        );
            cmbGreenBand.SelectedIndex=
                                              1;
            cmbGreenBand.
                  EndUpdate();
            cmbGreenBand.
                  SelectedIndexChanged+=new System.
                                                  EventHandler (
                                                                doControlChange);
            cmbBlueBand.DropDownStyle=
                                          ComboBoxStyle.
                                                        DropDownList;
            cmbBlueBand.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             cmbBlueBand,
                             _me.
                             B9Yw(
                                   256
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            cmbBlueBand.
                  BeginUpdate();
            cmbBlueBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_OFF)
                                                                   );
            cmbBlueBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_DEFAULT)
                                                                       );
            _cnt=(G9vN.
                         v9X0.
                               Layer as DRAROVEL_LayerPixel).
                                                        BandsCount;
            for(_i=0;_i<_cnt;_i++)
                cmbBlueBand.Items.
                          Add(
                              RTL.
                                  __Global.
                                          IntToStr(
                                                   _i+1)
                                                        );
            cmbBlueBand.SelectedIndex=
                                              1;
            cmbBlueBand.
                  EndUpdate();
            cmbBlueBand.
                  SelectedIndexChanged+=new System.
                                                  EventHandler (
                                                                doControlChange);
            // The gap before the alpha and page captions is B9Yw(16). Alpha uses the first column
            // and page the third, leaving the middle column empty.
            _py=_py+
                        cmbRedBand.
                              Height+_me.
                                        B9Yw(
                                              16
                                              );
            lblAlphaBand.Top=_py;
            lblAlphaBand.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_ALPHABAND);
            lblAlphaBand.
                  Size=lblAlphaBand.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblAlphaBand,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             lblAlphaBand.
                                   Width);
            lblPage.Top=_py;
            lblPage.
                  Text=
                                      LorlaRel.NDK.__Global.
                                                 _rsrc(
                                                       LorlaRel.NDK.__Global.
                                                       GIS_RS_LEGEND_PRM_PAGE);
            lblPage.
                  Size=lblPage.
                               PreferredSize;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             lblPage,
                             _me.
                             B9Yw(
                                   256
                                   ),
                             lblPage.
                                   Width);
            // lblPage's height sets the step to the combo row. The alpha and page captions share
            // one top, so either label would give the same row.
            _py=_py+
                        lblPage.
                              Height+_me.
                                        B9Yw(
                                              2
                                              );
            cmbAlphaBand.DropDownStyle=
                                          ComboBoxStyle.
                                                        DropDownList;
            cmbAlphaBand.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             cmbAlphaBand,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            cmbAlphaBand.
                  BeginUpdate();
            cmbAlphaBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_OFF)
                                                                   );
            cmbAlphaBand.Items.
                        Add(
                            LorlaRel.NDK.__Global.
                                       _rsrcna(
                                             LorlaRel.NDK.__Global.
                                             GIS_RS_LEGEND_PRM_DEFAULT)
                                                                       );
            _cnt=(G9vN.
                         v9X0.
                               Layer as DRAROVEL_LayerPixel).
                                                        BandsCount;
            for(_i=0;_i<_cnt;_i++)
                cmbAlphaBand.Items.
                          Add(
                              RTL.
                                  __Global.
                                          IntToStr(
                                                   _i+1)
                                                        );
            // Alpha is the only band combo that starts on Off (position 0). Read later replaces
            // this with the stored AlphaBand+1.
            cmbAlphaBand.SelectedIndex=
                                              0;
            cmbAlphaBand.
                  EndUpdate();
            cmbAlphaBand.
                  SelectedIndexChanged+=new System.
                                                  EventHandler (
                                                                doControlChange);
            cmbPage.DropDownStyle=
                                          ComboBoxStyle.
                                                        DropDownList;
            cmbPage.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             cmbPage,
                             _me.
                             B9Yw(
                                   256
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            cmbPage.
                  BeginUpdate();
            // Page items are "1" to "PageCount" with no Off or Default entries, so position p
            // stands for page p+1. With PageCount 0 the list stays empty.
            _cnt=(G9vN.
                         v9X0.
                               Layer as DRAROVEL_LayerPixel).
                                                        PageCount;
            for(_i=0;_i<_cnt;_i++)
                cmbPage.Items.
                          Add(
                              RTL.
                                  __Global.
                                          IntToStr(
                                                   _i+1)
                                                        );
            // Setting SelectedIndex to 0 on an empty ComboBox throws ArgumentOutOfRangeException,
            // hence the PageCount check before selecting the first page.
            if((G9vN.
                    v9X0.
                          Layer as DRAROVEL_LayerPixel).
                                                   PageCount>0)
                cmbPage.SelectedIndex=
                                                  0;
            cmbPage.
                  EndUpdate();
            cmbPage.
                  SelectedIndexChanged+=new System.
                                                  EventHandler (
                                                                doControlChange);
            // The bands group ends B9Yw(16) below the page combo, the lowest control in the group.
            gbxBands.
                  Height=_py+
                                     cmbPage.
                                           Height+_me.
                                                      B9Yw(
                                                            16
                                                            );
            gbxBands.
                  ResumeLayout(
                               false);
            // The transparency group's top is computed from gbxBands' final Top and Height plus
            // B9Yw(8). This is why gbxBands' height must already be set at this point.
            gbxTransparency=new GroupBox (
                               );
            Panel.Controls.Add (
                                gbxTransparency
                                );
            gbxTransparency.Top=gbxBands.
                            Top+gbxBands.
                                      Height+_me.
                                                B9Yw(
                                                      8
                                                      );
            gbxTransparency.Height=_me.
                              B9Yw(
                                    200
                                    );
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             gbxTransparency,
                             _me.
                             B9Yw(
                                   8
                                   ),
                             _me.
                             B9Yw(
                                   380
                                   ));
            if(_prl==System.Windows.
                                      Forms.
                                      RightToLeft.
                                                  Yes)
                gbxTransparency.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Right;
            else
                gbxTransparency.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Left;
            gbxTransparency.
                  Text=
                                     LorlaRel.NDK.__Global.
                                                _rsrc(
                                                      LorlaRel.NDK.__Global.
                                                      GIS_RS_LEGEND_PRM_TRANSPARENCY
                                                                                   );
            // Two color previews hold the from and to colors of the selected zone, the list box
            // holds the zones as text, and three MXF buttons add, delete and clear zones. Further
            // down, each MXF is cast to ButtonBase to give it an image list.
            pvwColorFrom=new DRAROVEL_ColorPreview (
                            );
            pvwColorTo=new DRAROVEL_ColorPreview (
                            );
            btnZoneAdd=new MXF (
                            );
            lbxZones=new ListBox (
                            );
            btnZoneDelete=new MXF (
                            );
            btnZonesClear=new MXF (
                            );
            gbxTransparency.
                  SuspendLayout(
                                );
            gbxTransparency.
                  Controls.
                            Add(
                                pvwColorFrom
                                );
            gbxTransparency.
                  Controls.
                            Add(
                                pvwColorTo
                                );
            gbxTransparency.
                  Controls.
                            Add(
                                btnZoneAdd
                                );
            gbxTransparency.
                  Controls.
                            Add(
                                lbxZones
                                );
            gbxTransparency.
                  Controls.
                            Add(
                                btnZoneDelete
                                );
            gbxTransparency.
                  Controls.
                            Add(
                                btnZonesClear
                                );
            _py=_me.
                    B9Yw(
                          24
                          );
            pvwColorFrom.Top=_py;
            // Both previews are B9Yw(21) high. The cursor steps past pvwColorTo's height plus
            // B9Yw(4) to reach the button and list row.
            pvwColorFrom.Height=_me.
                              B9Yw(
                                    21
                                    );
            // pvwColorFrom's offset is B9Yw(16)+B9Yw(29). doZoneDrawItem reads pvwColorFrom.Left
            // back to put each row's from-color text under this preview.
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             pvwColorFrom,
                             _me.
                             B9Yw(
                                   16
                                   )+_me.
                                      B9Yw(
                                            29
                                            ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            pvwColorFrom.CellSize=
                                     _me.
                                         B9Yw(
                                               5
                                               );
            // DialogChange on either preview only notifies pixelMvc through doZonesChange. The
            // list item text itself is rewritten only by doZoneUpdate, which doCallback runs for
            // code 2 and the zone buttons run directly.
            pvwColorFrom.DialogChange+=new
                                    System.EventHandler (
                                                         doZonesChange);
            pvwColorFrom.TabStop=
                          false;
            pvwColorTo.Top=_py;
            pvwColorTo.Height=_me.
                              B9Yw(
                                    21
                                    );
            // pvwColorFrom is passed as the second PlaceControl argument, with an offset of
            // B9Yw(4). doZoneDrawItem reads pvwColorTo.Left for the second text column of each
            // list row.
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             pvwColorFrom,
                             pvwColorTo,
                             _me.
                             B9Yw(
                                   4
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   ));
            pvwColorTo.CellSize=
                                     _me.
                                         B9Yw(
                                               5
                                               );
            pvwColorTo.DialogChange+=new
                                    System.EventHandler (
                                                         doZonesChange);
            pvwColorTo.TabStop=
                          false;
            _py=_py+
                        pvwColorTo.
                              Height+_me.
                                        B9Yw(
                                              4
                                              );
            btnZoneAdd.Top=_py;
            // The add, delete and clear buttons each get B9Yw(25) as both height and width
            // argument.
            btnZoneAdd.Height=_me.
                              B9Yw(
                                    25
                                    );
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             btnZoneAdd,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   25
                                   ));
            // The three zone buttons take their images from G9vN.D9XV: index 0 for add, 2 for
            // delete and 1 for clear.
            btnZoneAdd.
                  Click+=new System.
                                    EventHandler (
                                                  doZoneAdd);
            ((ButtonBase)(
                         btnZoneAdd)).ImageList=G9vN.
                                               D9XV;
            ((ButtonBase)(
                         btnZoneAdd)).ImageIndex=0;
            lbxZones.Top=_py;
            lbxZones.Height=_me.
                              B9Yw(
                                    100
                                    );
            // The list box is placed with btnZoneAdd as its second PlaceControl argument, a
            // B9Yw(4) offset and three times B9Yw(107) as width. Its top matches the add button's
            // row.
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             btnZoneAdd,
                             lbxZones,
                             _me.
                             B9Yw(
                                   4
                                   ),
                             _me.
                             B9Yw(
                                   107
                                   )*3);
            lbxZones.BackColor=
                                      System.Drawing.
                                                     Color.
                                                           White;
            // OwnerDrawFixed hands all row painting to doZoneDrawItem, which shows the parsed
            // color texts in columns under the previews instead of the raw item string.
            lbxZones.DrawMode=
                                      DrawMode.
                                               OwnerDrawFixed;
            lbxZones.
                  DrawItem+=new System.
                                      Windows.
                                      Forms.
                                      DrawItemEventHandler (
                                                            doZoneDrawItem);
            // A click on the list reloads both previews from the selected zone through
            // doZoneClick.
            lbxZones.
                  Click+=new System.
                                     EventHandler (
                                                   doZoneClick);
            lbxZones.TabStop=
                          false;
            // The buttons below step down by button height plus B9Yw(8), while the list box keeps
            // its own top and height.
            _py=_py+
                        btnZoneAdd.
                              Height+_me.
                                        B9Yw(
                                              8
                                              );
            btnZoneDelete.Top=_py;
            btnZoneDelete.Height=_me.
                              B9Yw(
                                    25
                                    );
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             btnZoneDelete,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   25
                                   ));
            btnZoneDelete.
                  Click+=new System.
                                    EventHandler (
                                                  doZoneDelete);
            ((ButtonBase)(
                         btnZoneDelete)).ImageList=G9vN.
                                               D9XV;
            ((ButtonBase)(
                         btnZoneDelete)).ImageIndex=2;
            _py=_py+
                        btnZoneDelete.
                              Height+_me.
                                        B9Yw(
                                              8
                                              );
            btnZonesClear.Top=_py;
            btnZonesClear.Height=_me.
                              B9Yw(
                                    25
                                    );
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             btnZonesClear,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   25
                                   ));
            btnZonesClear.
                  Click+=new System.
                                    EventHandler (
                                                  doZonesClear);
            ((ButtonBase)(
                         btnZonesClear)).ImageList=G9vN.
                                               D9XV;
            ((ButtonBase)(
                         btnZonesClear)).ImageIndex=1;
            gbxTransparency.
                  ResumeLayout(
                               false);
            // Height is taken from the list box's bottom rather than from _py. In the unscaled
            // numbers the three stacked buttons end 25+8+25+8+25 = 91 below the list box top,
            // against the list box's 100.
            gbxTransparency.
                  Height=lbxZones.
                              Top+lbxZones.
                                        Height+_me.
                                                  B9Yw(
                                                        16
                                                        );
            // _py moves to Panel coordinates again for the last row, B9Yw(8) below the
            // transparency group.
            _py=gbxTransparency.
                      Top+gbxTransparency.
                                Height+_me.
                                          B9Yw(
                                                8
                                                );
            btnReset=new Button (
                             );
            Panel.Controls.Add (
                                btnReset
                                );
            btnReset.Top=_py;
            btnReset.Height=_me.
                              B9Yw(
                                    24
                                    );
            // The reset button shares the last row with the legend check box. The button gets
            // offset B9Yw(292) and width B9Yw(80), the check box offset B9Yw(16) and width
            // B9Yw(182).
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             btnReset,
                             _me.
                             B9Yw(
                                   292
                                   ),
                             _me.
                             B9Yw(
                                   80
                                   ));
            btnReset.
                  Text=
                                    LorlaRel.NDK.__Global.
                                               _rsrc(
                                                     LorlaRel.NDK.__Global.
                                                     GIS_RS_BTN_RESET);
            if(_prl==System.Windows.
                                      Forms.
                                      RightToLeft.
                                                  Yes)
                btnReset.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Right;
            else
                btnReset.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Left;
            // doReset only forwards to pixelMvc.DoReset. No control is changed directly by the
            // button.
            btnReset.
                  Click+=new System.
                                    EventHandler (
                                                  doReset);
            // ckbLegend maps to ParamsPixel.ShowLegend in Read and Write.
            ckbLegend=new CheckBox (
                            );
            Panel.Controls.Add (
                                ckbLegend
                                );
            ckbLegend.Top=_py;
            LorlaRel.NDK.WinForms.__Global.
                PlaceControl(
                             _prl,
                             null,
                             ckbLegend,
                             _me.
                             B9Yw(
                                   16
                                   ),
                             _me.
                             B9Yw(
                                   182
                                   ));
            if(_prl==System.Windows.
                                      Forms.
                                      RightToLeft.
                                                  Yes)
                ckbLegend.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Right;
            else
                ckbLegend.
                      Anchor=
                                           System.Windows.
                                           Forms.
                                           AnchorStyles.
                                                        Top|System.Windows.
                                                        Forms.
                                                        AnchorStyles.
                                                                     Left;
            ckbLegend.
                  Text=LorlaRel.NDK.__Global.
                                                    _rsrc(
                                                          LorlaRel.NDK.__Global.
                                                          GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
            // The panel height counts btnReset's height plus a B9Yw(16) margin from the shared
            // row's top. This sets how tall Panel becomes once all controls are placed.
            _py=_py+
                        btnReset.
                              Height+_me.
                                        B9Yw(
                                              16
                                              );
            Panel.Height=_py;
        }
        #endregion'Private methods'
        #region'Public methods'

        ///<inheritdoc/>
        protected internal override void init(
            )
        {
            var _me =this;
            // base.init runs before anything here, so the caption set through S9Y4 and the
            // G9vN.v9X0 lookups below follow the base setup.
            base.init(
                      );
            _me.S9Y4(LorlaRel.NDK.__Global.
                                _rsrc(
                                      LorlaRel.NDK.__Global.
                                      GIS_RS_LEGEND_PAG_PIXEL));
            // pixelMvc is the single object that all parameter reads, writes and change
            // notifications on this page go through.
            pixelMvc =G9vN.v9X0.
                        Pixel;
            // Registering doCallback lets pixelMvc call back into this page with the codes handled
            // in doCallback.
            pixelMvc.
                  Callback=new
                                      LorlaRel.
                                      NDK.
                                      DRAROVEL_ControlLegendCallbackEvent(
                                                                      doCallback);
            // buildControls runs last. It reads band and page counts from G9vN.v9X0.Layer, and the
            // handlers it attaches use pixelMvc, which is already set by now.
            _me.
                buildControls();
        }

        ///<inheritdoc/>
        public override void Read(
            )
        {
            var _me =this;
            int _i;
            int _cnt;
            // R9Yx and f9YM bracket the whole transfer. f9YM sits in finally, so it runs even if a
            // setter below throws, for example on an out-of-range SelectedIndex.
            _me.
                R9Yx(
                      );
            try
            {
                ckbLegend.
                      Checked=pixelMvc.ParamsPixel.ShowLegend;
                // Validator values are set rather than edit texts, matching the -100 to 100
                // validators built in buildControls.
                vvRed.
                      Value=pixelMvc.ParamsPixel.Red;
                vvGreen.
                      Value=pixelMvc.ParamsPixel.Green;
                vvBlue.
                      Value=pixelMvc.ParamsPixel.Blue;
                vvBrightness.
                      Value=pixelMvc.ParamsPixel.Brightness;
                vvContrast.
                      Value=pixelMvc.ParamsPixel.Contrast;
                // A stored band of -1 (Off) lands on position 0, 0 (Default) on position 1, and
                // band k on position k+1. The stored value must lie between -1 and BandsCount for
                // the resulting index to exist in the combo.
                cmbRedBand.
                      SelectedIndex=pixelMvc.ParamsPixel.RedBand+1;
                cmbGreenBand.
                      SelectedIndex=pixelMvc.ParamsPixel.GreenBand+1;
                cmbBlueBand.
                      SelectedIndex=pixelMvc.ParamsPixel.BlueBand+1;
                cmbAlphaBand.
                      SelectedIndex=pixelMvc.ParamsPixel.AlphaBand+1;
                // Page is counted from 1, so page 2 selects position 1. Page 0 gives -1, which
                // clears the selection and matches what Write stores when nothing is selected. A
                // page beyond the item count leaves the current selection unchanged.
                if(cmbPage.
                         Items.
                                Count>pixelMvc.ParamsPixel.Page-1)
                    cmbPage.
                          SelectedIndex=pixelMvc.ParamsPixel.Page-1;
                // Setting Checked here does not raise Click, so these four assignments do not
                // themselves reach doControlChange.
                ckbInversion.
                      Checked=pixelMvc.ParamsPixel.Inversion;
                ckbGrayscale.
                      Checked=pixelMvc.ParamsPixel.GrayScale;
                ckbHistogram.
                      Checked=pixelMvc.ParamsPixel.Histogram;
                ckbContrastEnhanced.
                      Checked=pixelMvc.ParamsPixel.ContrastEnhanced;
                // The zone list is rebuilt from TransparentZones in stored order, and the first
                // zone is selected if there is one. With an empty list the previews keep whatever
                // colors they already had.
                lbxZones.
                      BeginUpdate();
                lbxZones.Items.
                            Clear();
                _cnt=pixelMvc.ParamsPixel.TransparentZones.
                                             Count;
                for(_i=0;_i<_cnt;_i++)
                    lbxZones.Items.
                              Add(
                                  pixelMvc.ParamsPixel.TransparentZones[_i])
                                                                         ;
                if(lbxZones.
                         Items.
                               Count>0)
                    lbxZones.
                          SelectedIndex=
                                                       0;
                lbxZones.
                      EndUpdate();
                // doZoneClick loads the selected zone's colors into both previews. It ignores its
                // arguments and returns at once when no zone is selected.
                _me.
                    doZoneClick(this,
                          new System.
                          EventArgs());
            }
            finally
            {
                _me.
                    f9YM(
                          );
            }
        }

        ///<inheritdoc/>
        public override void Write(
            )
        {
            int _i;
            int _cnt;
            pixelMvc.ParamsPixel.ShowLegend=ckbLegend.Checked
                                                    ;
            // Each numeric field stores FloorS of its validator's Value, the inverse of the Value
            // assignments in Read.
            pixelMvc.ParamsPixel.Red=
                                             RTL.__Global.
                                                        FloorS(
                                                              vvRed.
                                                                   Value
                                                                       );
            pixelMvc.ParamsPixel.Green=
                                               RTL.__Global.
                                                          FloorS(
                                                                vvGreen.
                                                                     Value
                                                                         );
            pixelMvc.ParamsPixel.Blue=
                                              RTL.__Global.
                                                         FloorS(
                                                               vvBlue.
                                                                    Value
                                                                        );
            pixelMvc.ParamsPixel.Brightness=
                                                    RTL.__Global.
                                                               FloorS(
                                                                     vvBrightness.
                                                                          Value
                                                                              );
            pixelMvc.ParamsPixel.Contrast=
                                                  RTL.__Global.
                                                             FloorS(
                                                                   vvContrast.
                                                                        Value
                                                                            );
            // This is the inverse of Read: the combo position minus 1. Off at position 0 stores
            // -1, Default stores 0, and band k at position k+1 stores k.
            pixelMvc.ParamsPixel.RedBand=cmbRedBand.SelectedIndex
                                                 -1;
            pixelMvc.ParamsPixel.GreenBand=cmbGreenBand.SelectedIndex
                                                   -1;
            pixelMvc.ParamsPixel.BlueBand=cmbBlueBand.SelectedIndex
                                                  -1;
            pixelMvc.ParamsPixel.AlphaBand=cmbAlphaBand.SelectedIndex
                                                   -1;
            // Position p stores page p+1, so an empty or unselected page list (SelectedIndex -1)
            // stores 0.
            pixelMvc.ParamsPixel.Page=
                                              cmbPage.
                                                   SelectedIndex+1;
            pixelMvc.ParamsPixel.Inversion=ckbInversion.Checked
                                            ;
            pixelMvc.ParamsPixel.GrayScale=ckbGrayscale.Checked
                                           ;
            pixelMvc.ParamsPixel.Histogram=ckbHistogram.Checked
                                            ;
            pixelMvc.ParamsPixel.ContrastEnhanced=ckbContrastEnhanced.Checked
                                                    ;
            // TransparentZones is cleared and refilled from the list items, so the list's display
            // order becomes the stored order. Each item is taken as string, the same form
            // doZoneUpdate writes.
            pixelMvc.ParamsPixel.TransparentZones.
                                   Clear();
            _cnt=lbxZones.
                         Items.
                               Count;
            for(_i=0;_i<_cnt;_i++)
                pixelMvc.ParamsPixel.TransparentZones.
                                       Add(
                                           lbxZones.Items[_i] as
                                           string);
        }

        ///<inheritdoc/>
        public override void PreparePreview(
            LorlaRel.NDK.IGIS_Viewer _viewer
            )
        {
            // The viewer is handed to pixelMvc. UpdatePreview calls the same method again with
            // G9vN.w9YN when the previewed page no longer matches.
            pixelMvc.PreparePreview(_viewer);
        }

        ///<inheritdoc/>
        public override void UpdatePreview(
            )
        {
            // A9Yk is disabled first and re-enabled only after the emptiness check, so an empty
            // w9YN returns with A9Yk left disabled.
            G9vN.
                A9Yk.
                      Enabled=false;
            if(G9vN.
                   w9YN.
                         IsEmpty)
                return;
            G9vN.
                A9Yk.
                      Enabled=true;
            // The preview viewer is expected to hold a pixel layer at index 0. If the first item
            // is not a DRAROVEL_LayerPixel, layer is null and the Params access below throws.
            var layer=
                            G9vN.
                            w9YN.
                                  Items[0]as DRAROVEL_LayerPixel;
            // When the preview layer shows a different page than ParamsPixel holds, PreparePreview
            // reloads w9YN. layer is then fetched again from Items[0], so the steps below act on
            // what w9YN holds after the reload.
            if(layer.Params.Pixel.Page!=pixelMvc.ParamsPixel.Page)
            {
                pixelMvc.PreparePreview(
                            G9vN.
                                w9YN as IGIS_Viewer);
                layer=
                            G9vN.
                            w9YN.
                                  Items[0]as DRAROVEL_LayerPixel;
            }
            // The layer's Params are handed to pixelMvc.SectionWrite. Params is then read again,
            // and its zoom and scale limits are set from 0 up to 1.7e+308, close to the largest
            // double, so these limits are as wide as their type allows in the preview.
            var _params=layer.
                            Params;
            pixelMvc.
                SectionWrite(
                             _params);
            var prm=layer.
                            Params;
            prm.MinZoom=
                                 0;
            prm.MaxZoom=
                                 1.7e+308;
            prm.MinScale=
                                   0;
            prm.MaxScale=
                                  1.7e+308;
        }

        #endregion'Public methods'
        #region'Protected and internal methods'
        
        protected internal void doCallback(
            object _sender,
            DRAROVEL_ControlLegendCallbackEventArgs _e
            )
        {
            var _me =this;
            // Code 1 reloads the controls from the default section, and code 2 stores the current
            // preview colors into the selected zone. Any other code passes through the switch
            // without action.
            switch(_e.
                     Code)
            {
                case 1:
                    readDefaultSection();
                    break;
                case 2:
                    _me.
                        doZoneUpdate(_sender,_e);
                    break;
            }
            // For every code, Write and then UpdatePreview run unless J9YB() returns true. Write
            // comes first, so the preview is built from the parameters just copied out of the
            // controls.
            if (!_me.J9YB()) {
                Write();
                UpdatePreview();
            }
        }
        
        /// <summary>
        /// Control change event.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doControlChange(
            object _sender,
            System.EventArgs _e
            )
        {
            // Every edit, check box and combo change arrives here. It only notifies pixelMvc;
            // nothing is written to ParamsPixel in this method.
            pixelMvc.
                DoControlChange(
                      );
        }
        
        /// <summary>
        /// DialogChange event.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doZonesChange(
            object _sender,
            System.EventArgs _e
            )
        {
            // Only pixelMvc is notified here. The preview colors are copied into the list item by
            // doZoneUpdate, not by this handler.
            pixelMvc.
                DoTransparentZonesChange(
                      );
        }
        
        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doZoneAdd(
            object _sender,
            System.EventArgs _e
            )
        {
            var _me =this;
            lbxZones.
                  BeginUpdate();
            // With a selection, the selected item's text is inserted again at the selected
            // position, giving a copy of that zone. With no selection, an empty item is appended
            // and position 0 is selected, which is the new item only when the list was empty.
            if(lbxZones.
                     SelectedIndex>=0)
                lbxZones.
                      Items.
                            Insert(lbxZones.
                                   SelectedIndex,
                                   lbxZones.
                                         Items[lbxZones.
                                                    SelectedIndex]);
            else
            {
                lbxZones.
                      Items.
                            Add(
                                "");
                lbxZones.
                      SelectedIndex=
                                                   0;
            }
            lbxZones.
                  EndUpdate();
            // The order matters. doZoneUpdate first writes the current preview colors into the
            // selected item, replacing the copied or empty text. doZoneClick then reloads the
            // previews from that text, and only then is pixelMvc told the zones changed.
            _me.
                doZoneUpdate(
                      _sender,
                      _e);
            _me.
                doZoneClick(
                      _sender,
                      _e);
            pixelMvc.
                DoTransparentZonesChange(
                      );
        }
        
        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doZoneDelete(
            object _sender,
            System.EventArgs _e
            )
        {
            var _me =this;
            var _idx=lbxZones.
                         SelectedIndex;
            // A negative _idx means nothing is selected, and no item is removed.
            if(_idx>=0)
                lbxZones.
                      Items.
                            RemoveAt(_idx);
            // doZoneUpdate acts on whatever the list box reports as selected after the removal and
            // returns if nothing is.
            _me.
                doZoneUpdate(
                      _sender,
                      _e);
            // The selection moves to the same position or, if that is past the end, to the new
            // last item. Deleting position 2 of 3 leaves 2 items and selects min(2, 1) = 1.
            // Deleting the only item gives min(0, -1) = -1, so nothing is selected.
            lbxZones.
                  SelectedIndex=
                                             RTL.__Global.
                                                        Min(
                                                              _idx,
                                                              lbxZones.
                                                                    Items.
                                                                          Count-1);
            // doZoneClick then reloads the previews from the newly selected zone, or returns when
            // none is selected.
            _me.
                doZoneClick(
                      _sender,
                      _e);
            pixelMvc.
                DoTransparentZonesChange(
                      );
        }
        
        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doZonesClear(
            object _sender,
            System.EventArgs _e
            )
        {
            var _me =this;
            lbxZones.
                  Items.
                        Clear();
            // After Clear no item is selected, so doZoneUpdate returns at once and the previews
            // keep their colors. Only pixelMvc learns of the change.
            _me.
                doZoneUpdate(
                      _sender,
                      _e);
            pixelMvc.
                DoTransparentZonesChange(
                      );
        }
        
        /// <summary>
        /// Stores the previewed colors into the selected transparent zone.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doZoneUpdate(
            object _sender,
            System.EventArgs _e
            )
        {
            // Without a selection there is no item to overwrite, so preview changes are not stored
            // anywhere by this method.
            if(lbxZones.
                     SelectedIndex<0)
                return;
            // A zone is stored as "$" plus IntToHex of the from color's ToABGR value, then a
            // comma, then the same for the to color. doZoneClick and doZoneDrawItem split this
            // text back into its two parts with DRAROVEL_Tokenizer.
            var _zone="$"+RTL.__Global.
                                      IntToHex((int)pvwColorFrom.Color.ToABGR(),2)+
                      ","+
                      "$"+RTL.__Global.
                                      IntToHex((int)pvwColorTo.Color.ToABGR(),2);
            // The item is replaced in place, which keeps its position in the list and the order
            // that Write later stores.
            lbxZones.
                  Items[lbxZones.
                                SelectedIndex]=_zone;
        }
        
        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doZoneClick(
            object _sender,
            System.EventArgs _e
            )
        {
            if(lbxZones.
                     SelectedIndex<0)
                return;
            var tkn=
                        new DRAROVEL_Tokenizer(
                                           );
            var _zone=lbxZones.
                             Items[lbxZones.
                                         SelectedIndex]as string;
            try{
                // ExecuteEx splits the zone text. Token 0 becomes the from color and token 1 the
                // to color through zoneColor, and a missing token sets that preview to White.
                tkn.
                      ExecuteEx(_zone);
                if(tkn.
                         Result.
                                Count>0)
                    pvwColorFrom.
                          Color=
                                              zoneColor(
                                                    tkn.Result[0]);
                else
                    pvwColorFrom.
                          Color=
                                              DRAROVEL_Color.
                                                         White;
                if(tkn.
                         Result.
                                Count>1)
                    pvwColorTo.
                          Color=
                                              zoneColor(
                                                    tkn.Result[1]);
                else
                    pvwColorTo.
                          Color=
                                              DRAROVEL_Color.
                                                         White;
            }
            finally{
                // The tokenizer is released through FreeObject inside finally, so it is freed even
                // if parsing or zoneColor throws. obj is passed by ref and cast back into tkn
                // afterwards.
                object obj=tkn;
                RTL.__Global.
                           FreeObject(
                                 ref obj);
                tkn=(DRAROVEL_Tokenizer)obj;
            }
        }
        
        /// <summary>
        /// DrawItem event.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doZoneDrawItem(
            object _sender,
            System.Windows.Forms.DrawItemEventArgs _e
            )
        {
            // An index of -1 refers to no item, so there is no text to parse or paint.
            if(_e.
                  Index==-1
                           )
                return;
            DRAROVEL_Tokenizer tkn;
            string colorFrom,
                   colorTo;
            // Missing tokens leave a column's text empty. Unlike doZoneClick, no color fallback is
            // shown here.
            colorFrom=
                        "";
            colorTo=
                        "";
            tkn=
                  new DRAROVEL_Tokenizer(
                                     );
            try{
                // Each row is parsed again at paint time with a fresh tokenizer, which is freed in
                // finally like the one in doZoneClick.
                tkn.
                      ExecuteEx(lbxZones.Items[_e.
                                              Index]
                                             as string);
                if(tkn.
                         Result.
                                Count>0)
                    colorFrom=
                                    tkn.Result[0];
                if(tkn.
                         Result.
                                Count>1)
                    colorTo=
                                    tkn.Result[1];
            }
            finally{
                object obj=tkn;
                RTL.__Global.
                           FreeObject(
                                 ref obj);
                tkn=(DRAROVEL_Tokenizer)obj;
            }
            var _gr=_e.
                        Graphics;
            // Both the background and a one-pixel border are painted in the row's BackColor, which
            // the event arguments already set for the selected state. The selection highlight
            // therefore covers the whole row with no contrasting frame.
            _gr.
                 FillRectangle(
                     new System.
                     Drawing.
                     SolidBrush(_e.BackColor),_e.
                                               Bounds);
            _gr.
                 DrawRectangle(
                     new System.
                     Drawing.
                     Pen(_e.BackColor,1),_e.
                                          Bounds);
            // The x position converts pvwColorFrom.Left into list-box coordinates. Both controls
            // are children of gbxTransparency, so the difference is the preview's left edge
            // measured from the list box, plus 1; DrawString adds 1 more. The text top is the
            // row's own top.
            var _pt=new System.Drawing.Point(pvwColorFrom.
                                                Left-lbxZones.
                                                     Left+1,
                                                _e.
                                                  Bounds.
                                                         Top);
            _gr.
                 DrawString(
                     colorFrom,_e.
                             Font,new System.
                                  Drawing.
                                  SolidBrush(_e.ForeColor),(float)
                                                             (_pt.X+1),(float)
                                                                            _pt.
                                                                                  Y);
            // The second column repeats the same conversion with pvwColorTo.Left, so each row's
            // to-color text sits under the to preview.
            _pt=new System.Drawing.Point(pvwColorTo.
                                                  Left-lbxZones.
                                                       Left+1,
                                                  _e.
                                                    Bounds.
                                                           Top);
            _gr.
                 DrawString(
                     colorTo,_e.
                             Font,new System.
                                  Drawing.
                                  SolidBrush(_e.ForeColor),(float)
                                                             (_pt.X+1),(float)
                                                                            _pt.
                                                                                  Y);
        }
        
        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param Name="_sender">event sender</param>
        /// <param Name="_e">event arguments</param>
        protected internal void doReset(
            object _sender,
            System.EventArgs _e
            )
        {
            pixelMvc.
                DoReset(
                      );
        }

        /// <summary>
        /// Reads the parameters of the default section.
        /// </summary>
        internal void readDefaultSection(
            )
        {
            // SectionIndex is saved, set to -1 for the read, and restored afterwards, so the
            // caller's section choice stays in place once this returns.
            var _idx=G9vN.
                          v9X0.
                               SectionIndex;
            G9vN.v9X0.SectionIndex=-1;
            // SectionRead(false) loads into Pixel, and Read then copies that into the controls.
            // The controls show the section read here while SectionIndex is put back to its
            // earlier value.
            G9vN.v9X0.Pixel.
                            SectionRead(false);
            Read();
            G9vN.v9X0.SectionIndex=_idx;
        }
        
        /// <summary>
        /// Gets color.
        /// </summary>
        /// <param Name="_text">text from transparent zone</param>
        /// <returns>colors</returns>
        internal static DRAROVEL_Color zoneColor(
            string _text
            )
        {
            // DimGray is passed to ParamColor as the default color. The White that doZoneClick
            // uses for a missing token is a separate case handled there.
            var color=
                            LorlaRel.NDK.__Global.
                                       ParamColor(
                                             _text,
                                             DRAROVEL_Color.
                                                        DimGray);
            return color;
        }

        ///<inheritdoc/>
        public Imo (LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm _host)
            :base(_host)
        {}

        #endregion'Internal and validate methods'
        #region'Private declarations'

        /// <summary>
        /// Assigned once in init from G9vN.v9X0.Pixel. Read and Write go through its ParamsPixel,
        /// and every control handler notifies it.
        /// </summary>
        private DRAROVEL_ControlLegendFormMVC_Pixel pixelMvc;
        /// <summary>
        /// Mirrors ParamsPixel.ShowLegend in Read and Write.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbLegend;
        private GroupBox gbxColor;
        private Label lblRed;
        private Label lblGreen;
        private Label lblBlue;
        /// <summary>
        /// Wraps edtRed. Read and Write use its Value, limited to -100 to 100 in buildControls; the
        /// same holds for the other four validators.
        /// </summary>
        private IGIS_ValueValidator vvRed;
        private TextBox edtRed;
        private IGIS_ValueValidator vvGreen;
        private TextBox edtGreen;
        private IGIS_ValueValidator vvBlue;
        private TextBox edtBlue;
        private Label lblBrightness;
        private Label lblContrast;
        private IGIS_ValueValidator vvBrightness;
        private TextBox edtBrightness;
        private IGIS_ValueValidator vvContrast;
        private TextBox edtContrast;
        private CheckBox ckbInversion;
        private CheckBox ckbGrayscale;
        private CheckBox ckbHistogram;
        private CheckBox ckbContrastEnhanced;
        private GroupBox gbxBands;
        private Label lblRedBand;
        private Label lblGreenBand;
        private Label lblBlueBand;
        /// <summary>
        /// Position 0 is Off, position 1 is Default, and position k+1 is band k. Read and Write
        /// shift by one between position and stored band; the other band combos share this layout.
        /// </summary>
        private ComboBox cmbRedBand;
        private ComboBox cmbGreenBand;
        private ComboBox cmbBlueBand;
        private Label lblAlphaBand;
        private ComboBox cmbAlphaBand;
        private Label lblPage;
        /// <summary>
        /// Lists pages "1" to "PageCount", so position p means page p+1, and the list may be empty.
        /// </summary>
        private ComboBox cmbPage;
        private GroupBox gbxTransparency;
        /// <summary>
        /// Shows and edits the from color of the selected zone. doZoneDrawItem also uses its Left
        /// to align the first text column.
        /// </summary>
        private DRAROVEL_ColorPreview pvwColorFrom;
        /// <summary>
        /// Shows and edits the to color of the selected zone. Its Left aligns the second text
        /// column in doZoneDrawItem.
        /// </summary>
        private DRAROVEL_ColorPreview pvwColorTo;
        /// <summary>
        /// Cast to ButtonBase in buildControls to set ImageList and ImageIndex, as are the delete
        /// and clear buttons.
        /// </summary>
        private MXF btnZoneAdd;
        /// <summary>
        /// Each item is a zone string of two "$"-prefixed hex colors joined by a comma. The list is
        /// owner-drawn by doZoneDrawItem, and its order is the order Write stores.
        /// </summary>
        private ListBox lbxZones;
        private MXF btnZoneDelete;
        private MXF btnZonesClear;
        /// <summary>
        /// Placed on Panel directly rather than in a group. It shares the last row with ckbLegend
        /// and only triggers pixelMvc.DoReset.
        /// </summary>
        private Button btnReset;
        #endregion'Private declarations'
    }
}
