/*
 * Implements a modal color picker that keeps several views of one color in step: cmbColor, the two
 * value controls sldLum and sldAlpha, the previewClr swatch, decimal ARGB boxes,
 * hue/saturation/luminance boxes, a hex box and a preset panel that can be shown or hidden. Each
 * user change enters through one event handler, which derives the new color and writes it into the
 * other views, using updateColor, setHSV or setRGB to recompute dependent fields. The fUseReturn
 * flag is the shared state that ties them together: fillEdits sets it before code writes text
 * boxes and fillPreview clears it afterwards, so the TextChanged events raised by those writes
 * return at once instead of re-entering. Execute seeds every view from a starting color and shows
 * the form modally, after which AlphaColor reports the result. initControls computes the layout,
 * and btnSwitch switches the client width between wStart and wEnd to reveal the presets.
 */
#pragma warning disable SYSLIB0011 // ignore warning
#pragma warning disable SYSLIB0020 // ignore warning
#pragma warning disable SYSLIB0021 // ignore warning

namespace LorlaRel.NDK.WinForms
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO.Compression;
    using System.Data.Common;
    using System.Resources;

    using LorlaRel.RTL;

    //////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// System color dialog.
    /// </summary>
    public class DRAROVEL_ColorDialog : DRAROVEL_ModalForm 
    {
          #region properties internal

        /// <summary>
        /// Re-entry guard shared by every text-box handler: true while code is writing several
        /// boxes at once (set by fillEdits), false again once fillPreview runs. Each TextChanged
        /// handler in this class returns immediately while it is true.
        /// </summary>
        internal bool fUseReturn       ;

        /// <summary>
        /// Selected color including alpha.
        /// </summary>
        public DRAROVEL_Color AlphaColor
        {
            get
            {
                // The swatch is refreshed by every color-changing handler and by Execute, so after
                // the dialog closes this is the last color that passed validation, alpha included.
                return previewClr.Color ;
            }
        }

        /// <summary>
        /// Ends a batch of programmatic text writes; callers invoke it last, after all boxes are
        /// filled, so that typing by the user is handled again.
        /// </summary>
        internal void fillPreview()
        {
            fUseReturn = false ;
        }
     
        /// <summary>
        /// Starts a batch of programmatic text writes. It must come before code writes any col* box
        /// or tbHex, otherwise each write raises that box's TextChanged handler, which would
        /// re-parse and rewrite the other boxes in the middle of the update.
        /// </summary>
        internal void fillEdits()
        {
            fUseReturn = true;
        }

        internal bool useReturn()
        {
            return fUseReturn ;
        }

        /// <summary>
        /// Recomputes the hue, saturation and luminance boxes from the current red, green and blue
        /// text. If any of the three fails a_int, it returns without touching colH, colS or colV,
        /// so those keep their previous text.
        /// </summary>
        internal void setHSV( )
        {
            int r, g, b;
            double h = 0, s = 0, v = 0;
            if (!a_int(colR.Text, 255, out r))
                return;
            if (!a_int(colG.Text, 255, out g))
                return;
            if (!a_int(colB.Text, 255, out b))
                return;
            
            DRAROVEL_Color c = DRAROVEL_Color.FromRGB((byte)r, (byte)g, (byte)b);
            // The results are handled as fractions: h is scaled by 360 and s and v by 100, so h =
            // 0.5, s = 1, v = 0.25 become the texts 180, 100 and 25.
            c.ToHSL(ref h, ref s, ref v);
            colH.Text = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.RoundS( 360.0*h ) );
            colS.Text = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.RoundS( 100.0*s ) );
            colV.Text = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.RoundS( 100.0*v ) );
        }

        /// <summary>
        /// Parses _s as an integer and accepts it only inside the inclusive range 0.._max. On any
        /// failure _i is 0 and the result is false; with _max 255, "255" passes while "256" and
        /// "-1" fail the range check.
        /// </summary>
        internal bool a_int(String _s, int _max, out int _i)
        {
            int k;
            // Set before anything else because an out parameter must be assigned on every path,
            // the early returns included.
            _i = 0;
            
            if (!LorlaRel.RTL.__Global.TryStrToInt(_s, out k))
                return false;
            
            // The caller picks _max: 255 for the ARGB channels, 360 for hue, and 100 for
            // saturation and luminance.
            if ((k < 0) || (k > _max))
                return false;

            _i = k;
            return true;
        }

        /// <summary>
        /// Builds the color from the four ARGB boxes and pushes it into the swatch, cmbColor,
        /// sldLum and sldAlpha; the boxes themselves are not rewritten. If any of the four fails
        /// validation, nothing changes, so one invalid field freezes the preview until it is
        /// corrected.
        /// </summary>
        internal void updateColor()
        {
            int a, r, g, b;
            double h = 0, s = 0, v = 0;

            if (!a_int(colA.Text, 255, out a))
                return;
            if (!a_int(colR.Text, 255, out r))
                return;
            if (!a_int(colG.Text, 255, out g))
                return;
            if (!a_int(colB.Text, 255, out b))
                return;

            previewClr.Color = DRAROVEL_Color.FromARGB((byte)a, (byte)r, (byte)g, (byte)b);
            // Only v is used below, as sldLum.Value, while cmbColor receives the full color.
            previewClr.Color.ToHSV(ref h, ref s, ref v);
            cmbColor.Color = previewClr.Color;
            sldLum.Color = cmbColor.Color;
            sldLum.Value = v;
            sldAlpha.Color = previewClr.Color;
            // Alpha maps 0..255 onto 0..1; for example a = 51 gives 0.2.
            sldAlpha.Value = a / 255.0;
        }

        /// <summary>
        /// Converts the hue, saturation and luminance boxes back into RGB text and then calls
        /// updateColor. The locals r, g and b first hold the parsed hue, saturation and luminance,
        /// not channels. Returns with no change if any of the three boxes fails its range check.
        /// </summary>
        internal void setRGB()
        {
            int r, g, b;
            double h, s;
            double c, m, r1, g1, b1;

            if (!a_int(colH.Text, 360, out r))
                return;
            
            if (!a_int(colS.Text, 100, out g))
                return;
            
            if (!a_int(colV.Text, 100, out b))
                return;

            // The channels for the hue alone come from cmbColor; the steps below scale them by
            // chroma and shift them by m to reach the requested saturation and luminance.
            Internal.sXQ clr = cmbColor.h_HVtoRGB(1.0 * r);
            // From here on, h holds the saturation fraction and s holds the luminance fraction.
            h  = g / 100.0;
            s  = b / 100.0;
            // Chroma peaks at luminance 0.5 and falls to zero at 0 and 1. Example: saturation 50
            // and luminance 50 give h = 0.5, s = 0.5, c = (1 - 0) * 0.5 = 0.5 and m = 0.5 - 0.25 =
            // 0.25.
            c  = (1.0 - Math.Abs( (2*s) - 1.0 ) )* h;
            m  = s - ( c / 2.0 ) ;
            // Each hue channel is normalised to 0..1 and then scaled by chroma. Continuing the
            // example, a field value of 255 gives 0.5 and a field value of 0 gives 0.
            r1 = c * (clr.B9RT / 255.0);
            g1 = c * (clr.q9RS / 255.0);
            b1 = c * (clr.p9RW / 255.0);
            
            // Adding m lifts every channel by the same amount; in the example, 255 * 0.75 = 191.25
            // and 255 * 0.25 = 63.75 before RoundS. The handlers call fillEdits before setRGB, so
            // these writes do not trigger the channel handlers.
            colR.Text = LorlaRel.RTL.__Global.IntToStr(LorlaRel.RTL.__Global.RoundS(255.0 * (r1 + m)));
            colG.Text = LorlaRel.RTL.__Global.IntToStr(LorlaRel.RTL.__Global.RoundS(255.0 * (g1 + m)));
            colB.Text = LorlaRel.RTL.__Global.IntToStr(LorlaRel.RTL.__Global.RoundS(255.0 * (b1 + m)));

            // Refreshes the swatch and value controls from the new RGB text together with the
            // current alpha box.
            updateColor();
        }

        #endregion properties internal

        #region quick colors

        /// <summary>
        /// First preset palette of 65 entries, each a value that fits in 24 bits. It is loaded when
        /// the controls are built and when chkQ is clicked.
        /// </summary>
        internal static readonly uint[] quickColors1 = new uint[]
        {
            0xFFC0C0, 0xFF9090, 0xFF6060, 0xFF3030, 0xFF0000,
            0xEFF3FF, 0xBDD7E7, 0x6BAED6, 0x3182BD, 0x08519C,
            0xC0FFC0, 0x90FF90, 0x60FF60, 0x30FF30, 0x00FF00,
            0xEDF8E9, 0xBAE4B3, 0x74C476, 0x31A354, 0x006D2C,
            0xC0C0FF, 0x9090FF, 0x6060FF, 0x3030FF, 0x0000FF,
            0xF7F7F7, 0xCCCCCC, 0x969696, 0x636363, 0x252525,
            0xFFFFC0, 0xFFFF90, 0xFFFF60, 0xFFFF30, 0xFFFF00,
            0xFEEDDE, 0xFDBE85, 0xFD8D3C, 0xE6550D, 0xA63603,
            0xC0FFFF, 0x90FFFF, 0x60FFFF, 0x30FFFF, 0x00FFFF,
            0xF2F0F7, 0xCBC9E2, 0x9E9AC8, 0x756BB1, 0x54278F,
            0xFFC0FF, 0xFF90FF, 0xFF60FF, 0xFF30FF, 0xFF00FF,
            0xFEE5D9, 0xFCAE91, 0xFB6A4A, 0xDE2D26, 0xA50F15,
            0xFFFFFF, 0xB0B0B0, 0x808080, 0x404040, 0x000000
        };

        /// <summary>
        /// Second preset palette of 60 entries, loaded when chkP is clicked.
        /// </summary>
        internal static readonly uint[] quickColors2 = new uint[]
        {
            0xEDF8FB, 0xB2E2E2, 0x66C2A4, 0x2CA25F, 0x006D2C,
            0xF1EEF6, 0xD7B5D8, 0xDF65B0, 0xDD1C77, 0x980043,
            0xEDF8FB, 0xB3CDE3, 0x8C96C6, 0x8856A7, 0x810F7C,
            0xFEEBE2, 0xFBB4B9, 0xF768A1, 0xC51B8A, 0x7A0177,
            0xF0F9E8, 0xBAE4BC, 0x7BCCC4, 0x43A2CA, 0x0868AC,
            0xFFFFCC, 0xC2E699, 0x78C679, 0x31A354, 0x006837,
            0xFEF0D9, 0xFDCC8A, 0xFC8D59, 0xE34A33, 0xB30000,
            0xFFFFCC, 0xA1DAB4, 0x41B6C4, 0x2C7FB8, 0x253494,
            0xF1EEF6, 0xBDC9E1, 0x74A9CF, 0x2B8CBE, 0x045A8D,
            0xFFFFD4, 0xFED98E, 0xFE9929, 0xD95F0E, 0x993404,
            0xF6EFF7, 0xBDC9E1, 0x67A9CF, 0x1C9099, 0x016C59,
            0xFFFFB2, 0xFECC5C, 0xFD8D3C, 0xF03B20, 0xBD0026
        };

        /// <summary>
        /// Hands _colors to tlbQS: F9U4 runs first, then M9U0 once per entry in array order, with
        /// each uint passed through DRAROVEL_Color.FromRGB. Invalidate then asks WinForms to
        /// repaint the control so the new set appears.
        /// </summary>
        internal void fillQuickColors(uint[] _colors)
        {
            Internal.JXC q_hsv = tlbQS;
            q_hsv.F9U4();
            foreach (uint clr in _colors)
                q_hsv.M9U0(DRAROVEL_Color.FromRGB(clr));
            q_hsv.Invalidate();
        }

        #endregion quick colors

        /// <summary>
        /// Child controls, all created and placed in initControls; they must exist before Execute
        /// or any handler below runs.
        /// </summary>
        internal Button btnSwitch ;
        internal Internal.aX0 cmbColor;
        internal Internal.pXL sldLum;
        internal Internal.pXL sldAlpha;
        internal Label lblPreview;
        internal DRAROVEL_ColorPreview previewClr;
        internal Label lblAlpha;
        internal TextBox colA;
        internal Label lblRed;
        internal TextBox colR;
        internal Label lblGreen;
        internal TextBox colG;
        internal Label lblBlue;
        internal TextBox colB;
        internal Label lblHue;
        internal TextBox colH;
        internal Label lblSaturation;
        internal TextBox colS;
        internal Label lblLuminality;
        internal TextBox colV;
        internal Label lblHex;
        internal TextBox tbHex;
        internal RadioButton chkQ;
        internal RadioButton chkP;
        internal Internal.JXC tlbQS;
        /// <summary>
        /// Client width with the preset panel hidden, computed at the end of initControls.
        /// </summary>
        internal int wStart;
        /// <summary>
        /// Client width with the preset panel shown: wStart plus the panel width and a b_sz(8)
        /// margin.
        /// </summary>
        internal int wEnd;

        /// <inheritdoc/>
        protected internal override void initForm()
        {
            // Provisional size only; doAfterInitForm sets ClientSize again from the controls once
            // they are laid out.
            ClientSize = new Size(
                                  b_sz(390),
                                  b_sz(314)
                                  );
 
            ActiveControl = btnOK;
            Name = "DRAROVEL_ColorDialog";
            Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_COLOR) ;
        }

        /// <inheritdoc/>
        protected internal override void initControls()
        {
            // Running top coordinate. The left column is stacked downward with it, then it is
            // reset for the right column, again for the hue boxes, and once more for the preset
            // panel.
            int px;
            #region auto generated code

            btnSwitch  = new System.Windows.Forms.Button();
            cmbColor = new Internal.aX0();
            sldLum = new Internal.pXL();
            sldAlpha = new Internal.pXL();
            lblPreview = new System.Windows.Forms.Label();
            previewClr  = new DRAROVEL_ColorPreview();
            lblAlpha = new System.Windows.Forms.Label();
            colA = new System.Windows.Forms.TextBox();
            lblRed = new System.Windows.Forms.Label();
            colR = new System.Windows.Forms.TextBox();
            lblGreen = new System.Windows.Forms.Label();
            colG = new System.Windows.Forms.TextBox();
            lblBlue = new System.Windows.Forms.Label();
            colB = new System.Windows.Forms.TextBox();
            lblHue = new System.Windows.Forms.Label();
            colH = new System.Windows.Forms.TextBox();
            lblSaturation = new System.Windows.Forms.Label();
            colS = new System.Windows.Forms.TextBox();
            lblLuminality = new System.Windows.Forms.Label();
            colV = new System.Windows.Forms.TextBox();
            lblHex = new System.Windows.Forms.Label();
            tbHex = new System.Windows.Forms.TextBox();
            chkP = new System.Windows.Forms.RadioButton();
            chkQ = new System.Windows.Forms.RadioButton();
            tlbQS = new Internal.JXC();

            this.Controls.Add(btnSwitch);
            this.Controls.Add(cmbColor);
            this.Controls.Add(sldLum);
            this.Controls.Add(sldAlpha);
            this.Controls.Add(lblPreview);
            this.Controls.Add(previewClr);
            this.Controls.Add(colA);
            this.Controls.Add(lblAlpha);
            this.Controls.Add(colR);
            this.Controls.Add(lblRed);
            this.Controls.Add(lblGreen);
            this.Controls.Add(lblBlue);
            this.Controls.Add(lblHue);
            this.Controls.Add(lblSaturation);
            this.Controls.Add(lblLuminality);
            this.Controls.Add(colG);
            this.Controls.Add(colB);
            this.Controls.Add(colH);
            this.Controls.Add(colS);
            this.Controls.Add(colV);
            this.Controls.Add(lblHex);
            this.Controls.Add(tbHex);
            this.Controls.Add(chkP);
            this.Controls.Add(chkQ);
            this.Controls.Add(tlbQS);

            // button switch
            #region switch
            btnSwitch.Height = b_sz(24);
            // Every button in the bottom row takes its Top from the current ClientRectangle
            // height, b_sz(8) above the bottom edge. btnSwitch is anchored to the bottom corner on
            // the trailing side, so it follows later width and height changes.
            btnSwitch.Top = ClientRectangle.Height - btnSwitch.Height - b_sz(8);
            btnSwitch.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Bottom | AnchorStyles.Left) : (AnchorStyles.Bottom | AnchorStyles.Right));
            // btnSwitch is placed first because btnCancel and then btnOK are placed relative to it
            // in a chain; btnHelp is placed with a null reference control and a positive offset
            // instead.
            __Global.PlaceControl(RightToLeft, null, btnSwitch, (-b_sz(8)), b_sz(24));
            btnSwitch.Text = new string( (char) 0x3E, 1) ;
            // Tab order runs help 0, OK 1, cancel 2, switch 3.
            btnSwitch.TabIndex = 3; 
            btnSwitch.Click += new System.EventHandler(btnSwitch_Click);
            #endregion switch

            #region help
            btnCancel.Height = b_sz(24);
            btnCancel.Top = ClientRectangle.Height - btnCancel.Height - b_sz(8);
            __Global.PlaceControl(RightToLeft, btnSwitch, btnCancel, (-b_sz(8)), b_sz(80));
            btnCancel.TabIndex = 2;

            btnOK.Height = b_sz(24);
            btnOK.Top = ClientRectangle.Height - btnOK.Height- b_sz(8);
            __Global.PlaceControl(RightToLeft, btnCancel, btnOK, (-b_sz(8)), b_sz(80));
            btnOK.TabIndex = 1;

            btnHelp.Height = b_sz(24);
            btnHelp.Top = ClientRectangle.Height - btnHelp.Height- b_sz(8);
            __Global.PlaceControl(RightToLeft, null, btnHelp, b_sz(8), b_sz(80));
            btnHelp.TabIndex = 0;
            // Hidden when no help handler is set; Execute evaluates this again after it assigns
            // oHelpEvent.
            btnHelp.Visible = oHelpEvent != null;

            #endregion help

            #region colorbox
            // The left column starts b_sz(8) from the top.
            px = b_sz(8);
            
            cmbColor.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            cmbColor.Top = px;
            cmbColor.Height = b_sz(202);
            __Global.PlaceControl(RightToLeft, null, cmbColor, b_sz(8), b_sz(202));
            cmbColor.TabStop = false;
            // Picks in cmbColor go to cmbColor_Change, which recomputes everything from
            // cmbColor.Color and sldLum.Value.
            cmbColor.ChangeColor += new EventHandler(cmbColor_Change);
            #endregion colorbox

            #region light
            // Each row sits below the previous one with a b_sz(8) gap; unscaled, sldLum.Top is 8 +
            // 202 + 8 = 218 and sldAlpha.Top is 218 + 24 + 8 = 250.
            px = px + cmbColor.Height + b_sz(8);
            sldLum.Top = px;
            sldLum.Anchor            = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            sldLum.Height = b_sz(24);
            __Global.PlaceControl(RightToLeft, null, sldLum, b_sz(8), cmbColor.Width);
            sldLum.TabStop = false;
            sldLum.PixelsChange += new EventHandler(sldLamChange);
            #endregion light

            #region alpha slider
            px = px + sldLum.Height + b_sz(8);
            sldAlpha.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            sldAlpha.Top = px;
            sldAlpha.Height = b_sz(24);
            __Global.PlaceControl(RightToLeft, null, sldAlpha, b_sz(8), cmbColor.Width);
            // Setting Alpha to true is the only setup difference from sldLum; its PixelsChange
            // event goes to sldAlphaChange.
            sldAlpha.Alpha = true;
            sldAlpha.TabStop = false;
            sldAlpha.PixelsChange += new EventHandler(sldAlphaChange);
            #endregion alpha slider
            
            // The right column restarts b_sz(10) below cmbColor's top edge, beside cmbColor.
            px = cmbColor.Top + b_sz(10);
            
            #region preview
            lblPreview.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblPreview.Top = px;
            lblPreview.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_PREVIEW);
            lblPreview.Size = lblPreview.PreferredSize;
            __Global.PlaceControl(RightToLeft, cmbColor, lblPreview, b_sz(16), lblPreview.Width);

            px = px + lblPreview.Height + b_sz(2);

            previewClr.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            previewClr.Top = px;
            previewClr.Height = b_sz(50);
            __Global.PlaceControl(RightToLeft, cmbColor, previewClr, b_sz(16), b_sz(150));
            previewClr.TabStop = false;
            previewClr.Dialog = false;
            #endregion preview
            
            // The four ARGB rows follow the swatch, each placed b_sz(6) below the box above it.
            px = px + previewClr.Height + b_sz(8);
            
            #region alpha
            colA.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            colA.Top = px;
            __Global.PlaceControl(RightToLeft, cmbColor, colA, b_sz(82), b_sz(30));
            // Each box's TextChanged handler validates only its own text and then recomputes the
            // other views.
            colA.TextChanged += new EventHandler(colA_Change);

            lblAlpha.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblAlpha.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_ALPHA);
            lblAlpha.TextAlign = ContentAlignment.MiddleRight;
            lblAlpha.Size = lblAlpha.PreferredSize;
            __Global.AlignVertically(lblAlpha, colA);
            __Global.PlaceControl(RightToLeft, cmbColor, lblAlpha, b_sz(16), b_sz(63));

            px = px + colA.Height + b_sz(6);
            #endregion alpha

            
            #region red
            colR.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            colR.Top = px;
            __Global.PlaceControl(RightToLeft, cmbColor, colR, b_sz(82), b_sz(30));
            colR.TextChanged += new EventHandler(colR_Change);

            lblRed.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblRed.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_RED);
            lblRed.TextAlign = ContentAlignment.MiddleRight;
            lblRed.Size = lblRed.PreferredSize;
            __Global.AlignVertically(lblRed, colR);
            __Global.PlaceControl(RightToLeft, cmbColor, lblRed, b_sz(16), b_sz(63));

            px = px + colR.Height + b_sz(6);
            #endregion red
            

            #region green
            colG.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            colG.Top = px;
            __Global.PlaceControl(RightToLeft, cmbColor, colG, b_sz(82), b_sz(30));
            colG.TextChanged += new EventHandler(colG_Change);

            lblGreen.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblGreen.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_GREEN);
            lblGreen.TextAlign = ContentAlignment.MiddleRight;
            lblGreen.Size = lblGreen.PreferredSize;
            __Global.AlignVertically(lblGreen, colG);
            __Global.PlaceControl(RightToLeft, cmbColor, lblGreen, b_sz(16), b_sz(63));

            px = px + colG.Height + b_sz(6);
            #endregion green

            #region blue
            colB.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            colB.Top = px;
            __Global.PlaceControl(RightToLeft, cmbColor, colB, b_sz(82), b_sz(30));
            colB.TextChanged += new EventHandler(colB_Change);
            
            lblBlue.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblBlue.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_BLUE);
            lblBlue.TextAlign = ContentAlignment.MiddleRight;
            lblBlue.Size = lblBlue.PreferredSize;
            __Global.AlignVertically(lblBlue, colB);
            __Global.PlaceControl(RightToLeft, cmbColor, lblBlue, b_sz(16), b_sz(63));
            #endregion blue

            // This equals colR.Top, so the hue, saturation and luminance boxes, placed relative to
            // colR, share rows with red, green and blue.
            px = colA.Top + colA.Height+ b_sz(6);
            
            #region hue
            colH.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            colH.Top = px;
            __Global.PlaceControl(RightToLeft, colR, colH, b_sz(51), b_sz(30));
            colH.TextChanged += new EventHandler(colH_Change);
            
            lblHue.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblHue.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_HUE);
            lblHue.TextAlign = ContentAlignment.MiddleRight;
            lblHue.Size = lblHue.PreferredSize;
            __Global.AlignVertically(lblHue, colH);
            __Global.PlaceControl(RightToLeft, colR, lblHue, b_sz(5), b_sz(43));
            
            px = px + colH.Height + b_sz(6);
            #endregion hue

            #region saturation
            colS.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            colS.Top = px;
            __Global.PlaceControl(RightToLeft, colR, colS, b_sz(51), b_sz(30));
            colS.TextChanged += new EventHandler(colS_Change);

            lblSaturation.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblSaturation.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_SAT);
            lblSaturation.TextAlign = ContentAlignment.MiddleRight;
            lblSaturation.Size = lblSaturation.PreferredSize;
            __Global.AlignVertically(lblSaturation, colS);
            __Global.PlaceControl(RightToLeft, colR, lblSaturation, b_sz(5), b_sz(43));

            px = px + colS.Height + b_sz(6);
            #endregion saturation
            
            #region Lum
            colV.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            colV.Top = px;
            __Global.PlaceControl(RightToLeft, colR, colV, b_sz(51), b_sz(30));
            colV.TextChanged += new EventHandler(colV_Change);

            lblLuminality.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblLuminality.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_LUM);
            lblLuminality.TextAlign = ContentAlignment.MiddleRight;
            lblLuminality.Size = lblLuminality.PreferredSize;
            __Global.AlignVertically(lblLuminality, colV);
            __Global.PlaceControl(RightToLeft, colR, lblLuminality, b_sz(5), b_sz(43));

            px = px + colV.Height + b_sz(6);
            #endregion Lum
            
            #region Hex
            // The hex row comes after colV, which puts it below the blue row. Its width spans both
            // box columns, from colB's left edge to the X that RightBottomCorner returns for colV,
            // mirrored when RightToLeft is on.
            tbHex.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            tbHex.Top = px;
            if ( RightToLeft==RightToLeft.Yes )
                __Global.PlaceControl(RightToLeft, cmbColor, tbHex, b_sz(82), __Global.RightBottomCorner(colB).X - colV.Left);
            else
                __Global.PlaceControl(RightToLeft, cmbColor, tbHex, b_sz(82), __Global.RightBottomCorner(colV).X - colB.Left);
            tbHex.TextChanged += new EventHandler(tbHex_TextChanged);
            lblHex.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            lblHex.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_COLOR_CONTROL_HEX);
            lblHex.TextAlign = ContentAlignment.MiddleRight;
            lblHex.Size = lblHex.PreferredSize;
            __Global.AlignVertically(lblHex, tbHex);
            __Global.PlaceControl(RightToLeft, cmbColor, lblHex, b_sz(16), b_sz(63));

            // Once the hex row exists, the preview label and swatch are widened to the same span
            // as lblHex plus tbHex, so the swatch covers the whole box area.
            if ( RightToLeft==RightToLeft.Yes )
            {
                lblPreview.Width = __Global.RightBottomCorner(lblHex).X - tbHex.Left;
                lblPreview.Left = tbHex.Left;
                previewClr.Width = __Global.RightBottomCorner(lblHex).X - tbHex.Left;
                previewClr.Left = lblPreview.Left;
            }
            else
            {
                lblPreview.Width = __Global.RightBottomCorner(tbHex).X - lblHex.Left;
                lblPreview.Left = lblHex.Left;
                previewClr.Width = __Global.RightBottomCorner(tbHex).X - lblHex.Left;
                previewClr.Left = lblPreview.Left;
            }
            #endregion Hex
            

            // change buttons
            px = lblPreview.Top ;
            #region Q
            // The palette selectors sit at the preview label's height, beside the swatch. chkQ
            // starts checked because quickColors1 is the palette loaded below.
            chkQ.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            chkQ.Top = px;
            chkQ.Text = new string((char)0x31, 1);
            chkQ.Size = chkQ.PreferredSize;
            __Global.PlaceControl(RightToLeft, previewClr, chkQ, b_sz(16), b_sz(30));
            chkQ.Checked = true;
            // Click drives the palette reload, so clicking the already checked selector refills
            // the panel again.
            chkQ.Click += new System.EventHandler(Q_Click) ;
            #endregion Q

            #region P
            chkP.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            chkP.Top = px;
            chkP.Text = new string((char)0x32, 1);
            chkP.Size = chkP.PreferredSize;
            __Global.PlaceControl(RightToLeft, chkQ, chkP, b_sz(1), b_sz(30));
            chkP.Checked = false;
            chkP.Click += new System.EventHandler(P_Click) ;
            #endregion P

            px = px + chkQ.Height + b_sz(4);
            
            #region tools
            tlbQS.Anchor = (( RightToLeft==RightToLeft.Yes ) ? (AnchorStyles.Top | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left));
            tlbQS.Top = px;
            // The panel's bottom edge lines up with the bottom edge of sldAlpha.
            tlbQS.Height = sldAlpha.Top + sldAlpha.Height - tlbQS.Top;
            __Global.PlaceControl(RightToLeft, previewClr, tlbQS, b_sz(16), b_sz(155));
            tlbQS.C9Uh( b_sz(17), b_sz(17) );
            tlbQS.H9UG += new System.EventHandler(tlbQS_Change);
            // Stays hidden until btnSwitch is clicked, so the dialog first opens at width wStart.
            tlbQS.Visible = false;
            tlbQS.TabStop = false;
            #endregion tools

            // Loads the first palette so the panel matches chkQ being checked.
            fillQuickColors(quickColors1);

            // finish
            wStart = b_sz(8) + cmbColor.Width + b_sz(82) + tbHex.Width + b_sz(16);
            // wStart adds up the left margin, cmbColor, the b_sz(82) offset used by the box
            // columns, the hex row width and a b_sz(16) margin.
            wEnd = wStart + tlbQS.Width + b_sz(8);

            #endregion auto generated code
        }

        /// <inheritdoc/>
        protected internal override void doAfterInitForm()
        {
            // Final size: width wStart with the panel hidden, and a height that reaches b_sz(8)
            // below sldAlpha, then the button row and its bottom margin. Unscaled, this is 250 +
            // 24 + 8 + 24 + 8 = 314.
            ClientSize = new Size(
                                  wStart,
                                  sldAlpha.Top + sldAlpha.Height + b_sz(8) + btnOK.Height + b_sz(8)
                                  );
        }

        #region handlers

        /// <summary>
        /// Toggles the preset panel by switching the client width between wStart and wEnd; the
        /// button text flips between two single characters to show the direction.
        /// </summary>
        void btnSwitch_Click(object sender, EventArgs e)
        {
            if (tlbQS.Visible)
            {
                tlbQS.Visible = false;

                // fixing position of the dialog when RightToLeft is on
                if( RightToLeft==RightToLeft.Yes )
                    Left = Left + (this.ClientRectangle.Width - wStart);

                // The width changes after the Left shift. In right-to-left mode, shrinking from
                // 500 to 330 first moves Left by 170, so the right edge stays where it was.
                ClientSize = new System.Drawing.Size(wStart, this.ClientSize.Height);
                btnSwitch.Text = new string((char)0x3E, 1);
            }
            else
            {
                tlbQS.Visible = true;

                // fixing position of the dialog when RightToLeft is on
                if( RightToLeft==RightToLeft.Yes )
                    Left = Left - (wEnd - this.ClientRectangle.Width);

                // Growing mirrors this: Left first moves back by wEnd minus the current width,
                // then the width grows.
                ClientSize = new System.Drawing.Size(wEnd, this.ClientSize.Height);
                btnSwitch.Text = new string((char)0x3C, 1);
            }
        }

        /// <summary>
        /// Loads the second palette; since these are radio buttons on the same form, the click also
        /// leaves chkP checked and chkQ unchecked.
        /// </summary>
        void P_Click(object sender, EventArgs e)
        {
            fillQuickColors(quickColors2);
        }

        void Q_Click(object sender, EventArgs e)
        {
            fillQuickColors(quickColors1);
        }
        
        /// <summary>
        /// Applies a pick in cmbColor. The picked color goes unscaled to sldLum, while each channel
        /// is multiplied by sldLum.Value and floored; for example, channel 200 at value 0.75 gives
        /// 150. The scaled RGB, plus the alpha from sldAlpha, becomes the swatch, and all boxes are
        /// rewritten inside the fillEdits/fillPreview pair.
        /// </summary>
        void cmbColor_Change(object sender, EventArgs e)
        {
            DRAROVEL_Color newColor;
            double ll;
            byte r ,g, b;
            fillEdits();
            newColor = cmbColor.Color;
            ll = sldLum.Value;
            sldLum.Color = newColor;
            r = (byte)LorlaRel.RTL.__Global.FloorS(ll * newColor.R);
            g = (byte)LorlaRel.RTL.__Global.FloorS(ll * newColor.G);
            b = (byte)LorlaRel.RTL.__Global.FloorS(ll * newColor.B);
            newColor = DRAROVEL_Color.FromRGB(r, g, b);
            sldAlpha.Color = newColor ;
            ll              = sldAlpha.Value;
            // A sldAlpha.Value of 1.0 gives alpha 255, and 0.2 gives 51.
            byte alpha = (byte)LorlaRel.RTL.__Global.RoundS( 255.0 * ll);
            previewClr.Color = DRAROVEL_Color.FromARGB(alpha, r, g, b);
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            colA.Text = LorlaRel.RTL.__Global.IntToStr( alpha );
            colR.Text = LorlaRel.RTL.__Global.IntToStr( r );
            colG.Text = LorlaRel.RTL.__Global.IntToStr( g );
            colB.Text = LorlaRel.RTL.__Global.IntToStr( b );
            // setHSV parses the channel texts written just above, so it must come after them.
            setHSV();
            fillPreview();
        }

        /// <summary>
        /// Same recomputation as cmbColor_Change, except that sldLum.Color is not reset, since only
        /// the value moved.
        /// </summary>
        void sldLamChange(object sender, EventArgs e)
        {
            fillEdits();
            DRAROVEL_Color newColor;
            double ll;
            byte r ,g, b;
            newColor = cmbColor.Color;
            ll = sldLum.Value;
            r = (byte)LorlaRel.RTL.__Global.FloorS(ll * newColor.R);
            g = (byte)LorlaRel.RTL.__Global.FloorS(ll * newColor.G);
            b = (byte)LorlaRel.RTL.__Global.FloorS(ll * newColor.B);
            newColor = DRAROVEL_Color.FromRGB(r, g, b);
            // sldAlpha keeps the scaled RGB, and sldAlphaChange later reads the channels back from
            // here.
            sldAlpha.Color = newColor ;
            ll = sldAlpha.Value;
            byte alpha = (byte)LorlaRel.RTL.__Global.RoundS( 255.0 * ll);
            previewClr.Color = DRAROVEL_Color.FromARGB(alpha, r, g, b);
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            colA.Text = LorlaRel.RTL.__Global.IntToStr( alpha );
            colR.Text = LorlaRel.RTL.__Global.IntToStr( r );
            colG.Text = LorlaRel.RTL.__Global.IntToStr( g );
            colB.Text = LorlaRel.RTL.__Global.IntToStr( b );
            setHSV();
            fillPreview();
        }

        /// <summary>
        /// Only alpha changes here. RGB is taken from sldAlpha.Color, which the other handlers and
        /// updateColor set to the current color, so the RGB and hue boxes are left alone.
        /// </summary>
        void sldAlphaChange(object sender, EventArgs e)
        {
            fillEdits();
            DRAROVEL_Color newColor;
            byte alpha = (byte)LorlaRel.RTL.__Global.RoundS(  255.0 * sldAlpha.Value);
            newColor = sldAlpha.Color;
            previewClr.Color = DRAROVEL_Color.FromARGB(alpha, newColor.R, newColor.G, newColor.B);
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            colA.Text = LorlaRel.RTL.__Global.IntToStr( alpha );
            fillPreview();
        }

        /// <summary>
        /// Typed hex is applied only when local_HexStrToARGB parses it; otherwise the text turns
        /// red and every other field keeps its value.
        /// </summary>
        void tbHex_TextChanged(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            byte a,r,g,b;
            if ( !__Global.local_HexStrToARGB( tbHex.Text, out a, out r, out g, out b ) )
            {
                tbHex.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            tbHex.ForeColor = Color.Black ;
            colA.Text = LorlaRel.RTL.__Global.IntToStr(a) ;
            colR.Text = LorlaRel.RTL.__Global.IntToStr(r) ;
            colG.Text = LorlaRel.RTL.__Global.IntToStr(g) ;
            colB.Text = LorlaRel.RTL.__Global.IntToStr(b) ;
            updateColor();
            setHSV();
            // Rewrites the box in the same %.8x form the other handlers use; the guard is still
            // set, so this write does not re-enter the handler.
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x", new object[] { previewClr.Color.ARGB });
            fillPreview();
        }

        /// <summary>
        /// Alpha edit: moves sldAlpha to the typed value and refreshes the swatch. The hue boxes
        /// stay untouched because RGB did not change.
        /// </summary>
        void colA_Change(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            int k;
            if (!a_int(colA.Text, 255, out k))
            {
                colA.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            colA.ForeColor = Color.Black ;
            // The text has already passed a_int at this point, so StrToInt sees a number within
            // 0..255.
            sldAlpha.Value = LorlaRel.RTL.__Global.StrToInt( colA.Text ) / 255.0 ;
            updateColor();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        /// <summary>
        /// Channel edits validate only their own box. updateColor and setHSV then re-check every
        /// box they read, including alpha, and do nothing while another box is still invalid.
        /// </summary>
        void colR_Change(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            int k;
            if (!a_int(colR.Text, 255, out k))
            {
                colR.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            colR.ForeColor = Color.Black ;
            updateColor();
            setHSV();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        /// <summary>
        /// Same flow as colR_Change, for the green box.
        /// </summary>
        void colG_Change(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            int k;
            if (!a_int(colG.Text, 255, out k))
            {
                colG.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            colG.ForeColor = Color.Black ;
            updateColor();
            setHSV();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        /// <summary>
        /// Same flow as colR_Change, for the blue box.
        /// </summary>
        void colB_Change(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            int k;
            if (!a_int(colB.Text, 255, out k))
            {
                colB.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            colB.ForeColor = Color.Black ;
            updateColor();
            setHSV();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        /// <summary>
        /// Hue edits go through setRGB, which rewrites the RGB boxes and refreshes the swatch from
        /// them. Hue accepts 0..360.
        /// </summary>
        void colH_Change(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            int k;
            if (!a_int(colH.Text, 360, out k))
            {
                colH.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            colH.ForeColor = Color.Black ;
            setRGB();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        /// <summary>
        /// Saturation accepts 0..100; the rest of the flow matches colH_Change.
        /// </summary>
        void colS_Change(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            int k;
            if (!a_int(colS.Text, 100, out k))
            {
                colS.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            colS.ForeColor = Color.Black ;
            setRGB();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        /// <summary>
        /// Luminance accepts 0..100; the rest of the flow matches colH_Change.
        /// </summary>
        void colV_Change(object sender, EventArgs e)
        {
            if ( useReturn() ) return ;
            int k;
            if (!a_int(colV.Text, 100, out k))
            {
                colV.ForeColor = Color.Red ;
                return ;
            }

            fillEdits();
            colV.ForeColor = Color.Black ;
            setRGB();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        /// <summary>
        /// Applies a preset swatch. Only its R, G and B are used, and the current alpha is kept; if
        /// the alpha box is invalid, alpha is reset to 255 and sldAlpha to 1.0 so that updateColor
        /// can succeed.
        /// </summary>
        void tlbQS_Change(object sender, EventArgs e)
        {
            Internal.JXC q_hsv = (Internal.JXC)tlbQS ;
            DRAROVEL_Color newColor = q_hsv.Color;
         
            fillEdits();
            if (!a_int(colA.Text, 255, out _))
            {
                sldAlpha.Value = 1.0;
                colA.Text = LorlaRel.RTL.__Global.IntToStr( 255 );
            }

            colR.Text = LorlaRel.RTL.__Global.IntToStr( newColor.R );
            colG.Text = LorlaRel.RTL.__Global.IntToStr( newColor.G );
            colB.Text = LorlaRel.RTL.__Global.IntToStr( newColor.B );
            updateColor();
            setHSV();
            tbHex.Text = LorlaRel.RTL.__Global.Format("%.8x",new object [] {previewClr.Color.ARGB} );
            fillPreview();
        }

        #endregion handlers

        /// <summary>
        /// Shows the dialog for the given color.
        /// </summary>
        public DialogResult Execute( DRAROVEL_Color _color, DRAROVEL_HelpEvent _onhelp )
        {
            // Seeds every view from _color inside one fillEdits/fillPreview pair, then blocks in
            // ShowDialog until the dialog closes; the chosen color is read afterwards through
            // AlphaColor.
            double _h = 0, _s = 0, _v = 0;
            oHelpEvent = _onhelp;
            btnHelp.Visible = oHelpEvent != null;

            fillEdits();

            // Only v is used, as sldLum.Value, while cmbColor gets the full color.
            _color.ToHSV(ref _h, ref _s, ref _v);
            cmbColor.Color = _color;
            sldLum.Color = cmbColor.Color ;
            sldLum.Value = _v ;
            sldAlpha.Color = _color ;
            // Example: A = 51 gives 0.2.
            sldAlpha.Value = (byte)_color.A / 255.0;
            previewClr.Color = _color;
            tbHex.Text = LorlaRel.RTL.__Global.Format( "%.8x", new Object[] { _color.ARGB });
            colA.Text = LorlaRel.RTL.__Global.IntToStr( _color.A );
            colR.Text = LorlaRel.RTL.__Global.IntToStr( _color.R );
            colG.Text = LorlaRel.RTL.__Global.IntToStr( _color.G );
            colB.Text = LorlaRel.RTL.__Global.IntToStr( _color.B );
            // setHSV runs after the channel boxes are written because it parses their text.
            setHSV();
            fillPreview();

            ActiveControl = btnOK;
            System.Windows.Forms.DialogResult result = ShowDialog(); 
            return result;
        }

        /// <summary>
        /// Shows the dialog for the given color.
        /// </summary>
        public DialogResult Execute( DRAROVEL_Color _color)
        {
            // With a null help handler, Execute keeps the help button hidden.
            DialogResult result = Execute(
                                          _color, null
                                          );
            return result;
        }

          #region MetaClass

        /// <summary>
        /// Metaclass.
        /// </summary>
        public new class MetaClass: DRAROVEL_ModalForm.MetaClass
        {
            /// <summary>
            /// A single shared instance, created once by the static constructor.
            /// </summary>
            public new static readonly DRAROVEL_ColorDialog.MetaClass Instance;
            static MetaClass()
            {
                Instance = new DRAROVEL_ColorDialog.MetaClass();
            }

            protected internal MetaClass() : base() { }

            public override Type ActualType() { return typeof(DRAROVEL_ColorDialog); }

            public override object @new() { return new DRAROVEL_ColorDialog(); }
            public override object @new(bool _sizeable) { return new DRAROVEL_ColorDialog(_sizeable); }
        }

         #endregion MetaClass

        #region ObjectMethods

        /// <inheritdoc/>
        public override DRAROVEL_ModalForm.MetaClass GetMetaClass()
        {
            // Returns the shared MetaClass.Instance, so every dialog reports the same metaclass
            // object.
            return NDK.WinForms.DRAROVEL_ColorDialog.MetaClass.Instance;
        }

         #endregion ObjectMethods


        /// <inheritdoc/>
        public DRAROVEL_ColorDialog() : base()
        {
        }
        
        /// <inheritdoc/>
        public DRAROVEL_ColorDialog(
            bool _sizeable         
        )
            : base(_sizeable     
        )
        {
        }
    }
}

#pragma warning restore SYSLIB0011 // re-enable the warning
#pragma warning restore SYSLIB0020 // re-enable the warning
#pragma warning restore SYSLIB0021 // re-enable the warning
