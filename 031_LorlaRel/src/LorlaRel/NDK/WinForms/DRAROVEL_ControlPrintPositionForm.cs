/*
 * Runs a modal dialog that edits one position of a print-layout element as a number, a unit and an
 * anchor. The caller sets PPI, PrintArea, PageWidth, PageHeight and AnchorCache, calls SetValues
 * and then Execute, and reads the result back with GetValue, GetUnit and GetAnchor. SetValues
 * fills the anchor list, so it must run before Execute or GetAnchor. A unit change converts the
 * current value through pixels. An anchor change maps the value to an absolute page pixel
 * coordinate using the old anchor, then back to an offset from the new anchor. lastUnit and
 * lastAnchor hold the previous selections, so each handler knows what it is converting from.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;
using LorlaRel.EDK;

namespace LorlaRel.NDK.WinForms {
    public class DRAROVEL_ControlPrintPositionForm : DRAROVEL_ModalForm {
        internal int maxValue;
        /// <summary>
        /// Pixels per inch used by every unit and twips conversion in the change handlers.
        /// </summary>
        internal int ppi;
        /// <summary>
        /// Printable rectangle in page pixels; anchor codes 1 to 4 measure from its edges.
        /// </summary>
        internal Rectangle printArea;
        /// <summary>
        /// Full page width in pixels; anchor code 7 measures back from it.
        /// </summary>
        internal int pageWidth;
        /// <summary>
        /// Full page height in pixels; anchor code 8 measures back from it.
        /// </summary>
        internal int pageHeight;
        internal DRAROVEL_AnchorCache anchorCache;
        internal Label lblValue;
        internal TextBox edtValue;
        /// <summary>
        /// Holds the numeric value typed in edtValue; its Precision follows the selected unit and
        /// also sets the rounding applied after each conversion.
        /// </summary>
        internal IGIS_ValueValidator valueValidator;
        internal Label lblUnit;
        internal ComboBox cmbUnit;
        internal Label lblAnchor;
        internal ComboBox cmbAnchor;
        /// <summary>
        /// Unit the current value is expressed in; an empty string means no unit has been recorded
        /// yet, and doUnitChange then skips conversion.
        /// </summary>
        internal string lastUnit;
        /// <summary>
        /// One-character code of the anchor the current value is measured from; doAnchorChange
        /// converts from it.
        /// </summary>
        internal string lastAnchor;
        /// <summary>
        /// Widens the validator range to about ±3.4e38 and picks decimal places from the selected
        /// unit: 2 for cm, in and pt, 1 for mm and 0 for px. Any other text leaves the previous
        /// Precision in place.
        /// </summary>
        internal void setPrecision() {
            this.valueValidator.MinVal = -3.4e+38;
            this.valueValidator.MaxVal = 3.4e+38;
            String unit = this.cmbUnit.Items[this.cmbUnit.SelectedIndex].ToString();
            if (!(unit == "cm")) {
                if (!(unit == "mm")) {
                    if (!(unit == "in")) {
                        if (!(unit == "pt")) {
                            if (unit == "px")
                                this.valueValidator.Precision = 0;
                        } else
                            this.valueValidator.Precision = 2;
                    } else
                        this.valueValidator.Precision = 2;
                } else
                    this.valueValidator.Precision = 1;
            } else
                this.valueValidator.Precision = 2;
        }
        /// <summary>
        /// Anchor items are stored as a one-digit code followed by the caption, as built in
        /// SetValues; this returns that digit as a string. An empty item throws on item[0].
        /// </summary>
        internal string anchorCode(string item) {
            String code = new String(item[0], 1);
            return code;
        }
        /// <summary>
        /// Returns the caption that follows the leading code character.
        /// </summary>
        internal string anchorCaption(string item) {
            String caption = item.Substring(1);
            return caption;
        }
        /// <summary>
        /// Turns a pixel offset into an absolute page pixel coordinate. Odd codes are horizontal
        /// and even codes are vertical. 1 and 2 count from the print-area left and top, 3 and 4
        /// count back from its right and bottom, 5 and 6 count from the page origin, and 7 and 8
        /// count back from the page width and height. Any other code yields 0. Example: Left 50 and
        /// offset 20 with anchor "1" gives 70; with anchor "7" and pageWidth 800 it gives 780.
        /// </summary>
        internal int toPageCoord(int offset, string anchor) {
            int position = 0;
            switch (LorlaRel.RTL.__Global.StrToInt(anchor)) {
                case 1:
                    position = this.printArea.Left + offset;
                    break;
                case 3:
                    position = this.printArea.Right - offset;
                    break;
                case 5:
                    position = offset;
                    break;
                case 7:
                    position = this.pageWidth - offset;
                    break;
                case 2:
                    position = this.printArea.Top + offset;
                    break;
                case 4:
                    position = this.printArea.Bottom - offset;
                    break;
                case 6:
                    position = offset;
                    break;
                case 8:
                    position = this.pageHeight - offset;
                    break;
            }
            return position;
        }
        /// <summary>
        /// Inverse of toPageCoord for the same code, so fromPageCoord(toPageCoord(x, a), a) returns
        /// x for codes 1 to 8. Example: position 70 with anchor "3" and printArea.Right 750 gives
        /// an offset of 680.
        /// </summary>
        internal int fromPageCoord(int position, string anchor) {
            int offset = 0;
            switch (LorlaRel.RTL.__Global.StrToInt(anchor)) {
                case 1:
                    offset = position - this.printArea.Left;
                    break;
                case 3:
                    offset = this.printArea.Right - position;
                    break;
                case 5:
                    offset = position;
                    break;
                case 7:
                    offset = this.pageWidth - position;
                    break;
                case 2:
                    offset = position - this.printArea.Top;
                    break;
                case 4:
                    offset = this.printArea.Bottom - position;
                    break;
                case 6:
                    offset = position;
                    break;
                case 8:
                    offset = this.pageHeight - position;
                    break;
            }
            return offset;
        }
        /// <summary>
        /// Calls setPrecision first so the rounding below uses the new unit's digits. The value is
        /// read in lastUnit, converted to a whole pixel count at ppi, then converted to the new
        /// unit. Detail finer than one pixel is lost before the result is rounded.
        /// </summary>
        internal void doUnitChange(object sender, System.EventArgs e) {
            this.setPrecision();
            var unit = this.cmbUnit.Items[this.cmbUnit.SelectedIndex].ToString();
            // Skips conversion before any unit has been recorded and when the same unit is
            // reselected; lastUnit is still updated below.
            if (!(this.lastUnit == "") && !(this.lastUnit == unit)) {
                int pixels = DRAROVEL_PrintUtils.ToPixels(this.valueValidator.Value, DRAROVEL_PrintUtils.TextToUnit(this.lastUnit), this.ppi);
                double value = DRAROVEL_PrintUtils.FromPixels(pixels, DRAROVEL_PrintUtils.TextToUnit(unit), this.ppi);
                this.valueValidator.Value = LorlaRel.RTL.__Global.RoundTo(value, -this.valueValidator.Precision);
                this.valueValidator.Valid();
            }
            this.lastUnit = unit;
        }
        /// <summary>
        /// Re-expresses the same physical position relative to a new anchor while keeping the unit.
        /// The value goes to twips and then to whole pixels, becomes a page coordinate through
        /// lastAnchor and an offset through the new anchor, and then returns through twips to the
        /// current unit. Example: switching "1" to "3" with print area 50..750 and offset 20 px
        /// gives position 70, then offset 680 px.
        /// </summary>
        internal void doAnchorChange(object sender, System.EventArgs e) {
            var anchor = this.anchorCode(this.cmbAnchor.Items[this.cmbAnchor.SelectedIndex].ToString());
            if (!(anchor == this.lastAnchor)) {
                double twips = DRAROVEL_PrintUtils.ToTwips(this.valueValidator.Value.ToString(), this.cmbUnit.Items[this.cmbUnit.SelectedIndex].ToString(), this.ppi);
                int pixels = (int)LorlaRel.RTL.__Global.RoundS(DRAROVEL_PrintUtils.FromTwips((int)LorlaRel.RTL.__Global.RoundS(twips), "px", this.ppi));
                int position = this.toPageCoord(pixels, this.lastAnchor);
                int offset = this.fromPageCoord(position, anchor);
                double offsetTwips = (Double)DRAROVEL_PrintUtils.ToTwips(LorlaRel.RTL.__Global.IntToStr(offset), "px", this.ppi);
                double value = DRAROVEL_PrintUtils.FromTwips((int)LorlaRel.RTL.__Global.RoundS(offsetTwips), this.cmbUnit.Items[this.cmbUnit.SelectedIndex].ToString(), this.ppi);
                Double rounded = LorlaRel.RTL.__Global.RoundTo(value, -this.valueValidator.Precision);
                this.valueValidator.Value = rounded;
                this.valueValidator.Valid();
            }
            this.lastAnchor = anchor;
        }
        /// <summary>
        /// Paints the item background over the full bounds before the -1 check, so an empty edit
        /// area is still cleared. It then draws the unit text inset one scaled pixel vertically,
        /// aligned to the far side when RightToLeft is Yes.
        /// </summary>
        internal void doUnitDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            StringFormat format = new StringFormat();
            if (this.RightToLeft == RightToLeft.Yes)
                format.Alignment = StringAlignment.Far;
            else
                format.Alignment = StringAlignment.Near;
            ComboBox comboBox = sender as ComboBox;
            e.Graphics.FillRectangle( new SolidBrush(e.BackColor), e.Bounds);
            e.Graphics.DrawRectangle( new Pen(e.BackColor), e.Bounds);
            if (e.Index == -1)
                return;
            String text = comboBox.Items[e.Index].ToString();
            Rectangle r = LorlaRel.RTL.__Global.Rect(e.Bounds.Left, e.Bounds.Top + this.ppiFix(1), e.Bounds.Right, e.Bounds.Bottom - this.ppiFix(1));
            e.Graphics.DrawString(text, e.Font, new SolidBrush(e.ForeColor), (RectangleF)r, format);
        }
        /// <summary>
        /// Draws the caption without its code digit, next to a glyph from anchorCache chosen by the
        /// code and the combo's fore colour, so AnchorCache must be set before the list paints. The
        /// text rectangle is narrowed by the glyph width plus four scaled pixels on both sides, so
        /// it fits either layout. The glyph goes on the right edge when RightToLeft is Yes and on
        /// the left edge otherwise.
        /// </summary>
        internal void doAnchorDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            StringFormat format = new StringFormat();
            if (this.RightToLeft == RightToLeft.Yes)
                format.Alignment = StringAlignment.Far;
            else
                format.Alignment = StringAlignment.Near;
            e.Graphics.FillRectangle( new SolidBrush(e.BackColor), e.Bounds);
            e.Graphics.DrawRectangle( new Pen(e.BackColor), e.Bounds);
            if (e.Index == -1)
                return;
            String text = this.cmbAnchor.Items[e.Index].ToString();
            Bitmap bitmap = this.anchorCache.GetBitmap((DRAROVEL_PrintLayoutAnchor)LorlaRel.RTL.__Global.StrToInt(this.anchorCode(text)), LorlaRel.RTL.__Global.GISColor(this.cmbAnchor.ForeColor));
            text = this.anchorCaption(text);
            Rectangle r = LorlaRel.RTL.__Global.Rect(e.Bounds.Left + this.ppiFix(1) + bitmap.Width + this.ppiFix(3), e.Bounds.Top + this.ppiFix(1), e.Bounds.Right - this.ppiFix(1) - bitmap.Width - this.ppiFix(3), e.Bounds.Bottom - this.ppiFix(1));
            e.Graphics.DrawString(text, e.Font, new SolidBrush(e.ForeColor), (RectangleF)r, format);
            if (this.RightToLeft == RightToLeft.Yes)
                e.Graphics.DrawImage( bitmap, e.Bounds.Right - this.ppiFix(1) - bitmap.Width, e.Bounds.Top + this.ppiFix(1));
            else
                e.Graphics.DrawImage( bitmap, e.Bounds.Left + this.ppiFix(1), e.Bounds.Top + this.ppiFix(1));
        }
        /// <summary>
        /// Closes the dialog only when the edit text is not shown in red and the validator accepts
        /// the value; otherwise the dialog stays open.
        /// </summary>
        protected internal override void btnOKClick(System.Object _sender, System.EventArgs _e) {
            if (this.edtValue.ForeColor != Color.Red && this.valueValidator.Valid()) {
                this.valueValidator.Value = this.valueValidator.Value;
                base.btnOKClick(_sender, _e);
            }
        }
        /// <summary>
        /// Sets a fixed client size scaled by ppiFix and resets MaxValue to 0.
        /// </summary>
        protected internal override void initForm() {
            this.Size = new Size(this.ppiFix(308), this.ppiFix(125));
            this.Name = "DRAROVEL_ControlPrintTemplatePosition";
            this.MaxValue = 0;
        }
        /// <summary>
        /// Creates the labels and editors in three columns at scaled x 8, 95 and 171 with widths
        /// 85, 74 and 114, so each label sits above its editor. The controls are placed through
        /// PlaceControl using the form's RightToLeft.
        /// </summary>
        protected internal override void initControls() {
            this.lblValue = new Label();
            this.lblUnit = new Label();
            this.lblAnchor = new Label();
            this.edtValue = new TextBox();
            this.cmbUnit = new ComboBox();
            this.cmbAnchor = new ComboBox();
            SuspendLayout();
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblAnchor);
            this.Controls.Add(this.edtValue);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.cmbAnchor);
            this.lblValue.Top = this.ppiFix(8);
            this.lblValue.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_VALUE);
            this.lblValue.Size = this.lblValue.PreferredSize;
            __Global.PlaceControl(this.RightToLeft,  null, this.lblValue, this.ppiFix(8), this.ppiFix(85));
            this.lblUnit.Top = this.ppiFix(8);
            this.lblUnit.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_UNIT);
            this.lblUnit.Size = this.lblUnit.PreferredSize;
            __Global.PlaceControl(this.RightToLeft,  null, this.lblUnit, this.ppiFix(95), this.ppiFix(74));
            this.lblAnchor.Top = this.ppiFix(8);
            this.lblAnchor.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR);
            this.lblAnchor.Size = this.lblAnchor.PreferredSize;
            __Global.PlaceControl(this.RightToLeft,  null, this.lblAnchor, this.ppiFix(171), this.ppiFix(114));
            this.edtValue.Top = this.ppiFix(24);
            __Global.PlaceControl(this.RightToLeft,  null, this.edtValue, this.ppiFix(8), this.ppiFix(85));
            // The validator wraps edtValue and is what every handler reads and writes instead of
            // the raw text.
            this.valueValidator = new DRAROVEL_ValueValidatorEditHelper(this.edtValue) as IGIS_ValueValidator;
            this.cmbUnit.Top = this.ppiFix(24);
            __Global.PlaceControl(this.RightToLeft,  null, this.cmbUnit, this.ppiFix(95), this.ppiFix(74));
            this.cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUnit.BeginUpdate();
            this.cmbUnit.Items.Add("cm");
            this.cmbUnit.Items.Add("mm");
            this.cmbUnit.Items.Add("in");
            this.cmbUnit.Items.Add("pt");
            this.cmbUnit.Items.Add("px");
            this.cmbUnit.EndUpdate();
            // The first unit is selected before doUnitChange is attached, so this initial
            // selection converts nothing.
            this.cmbUnit.SelectedIndex = 0;
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.doUnitChange);
            this.cmbUnit.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbUnit.DrawItem += new DrawItemEventHandler(this.doUnitDrawItem);
            this.cmbAnchor.Top = this.ppiFix(24);
            __Global.PlaceControl(this.RightToLeft,  null, this.cmbAnchor, this.ppiFix(171), this.ppiFix(114));
            this.cmbAnchor.DropDownStyle = ComboBoxStyle.DropDownList;
            // The anchor list stays empty here; SetValues fills it according to the anchor's axis.
            this.cmbAnchor.SelectedIndexChanged += new System.EventHandler(this.doAnchorChange);
            this.cmbAnchor.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbAnchor.DrawItem += new DrawItemEventHandler(this.doAnchorDrawItem);
            ResumeLayout(false);
            // Both are cleared after setup, so the first real conversion source comes from
            // SetValues.
            this.lastUnit = "";
            this.lastAnchor = "";
        }
        /// <summary>
        /// With no help handler, Execute(DRAROVEL_HelpEvent) hides the Help button.
        /// </summary>
        public DialogResult Execute() {
            DRAROVEL_HelpEvent _help = null;
            DialogResult result = this.Execute(_help);
            return result;
        }
        public DialogResult Execute(DRAROVEL_HelpEvent _help) {
            this.helpEvent = _help;
            this.btnHelp.Visible = this.helpEvent != null;
            DialogResult result = this.ShowDialog();
            return result;
        }
        public double GetValue() {
            double value = this.valueValidator.Value;
            return value;
        }
        /// <summary>
        /// Returns the displayed text of the selected unit, which is one of the five list entries.
        /// </summary>
        public string GetUnit() {
            string text = this.cmbUnit.Text;
            return text;
        }
        /// <summary>
        /// Parses the selected item's code digit into the anchor enum; this throws if no anchor is
        /// selected.
        /// </summary>
        public DRAROVEL_PrintLayoutAnchor GetAnchor() {
            var code = this.anchorCode(this.cmbAnchor.Items[this.cmbAnchor.SelectedIndex].ToString());
            DRAROVEL_PrintLayoutAnchor anchor = (DRAROVEL_PrintLayoutAnchor)LorlaRel.RTL.__Global.StrToInt(code);
            return anchor;
        }
        /// <summary>
        /// Loads the dialog without firing conversions: doUnitChange is detached while the unit is
        /// selected, so the incoming value is taken as already in _unit. _unit must match one of
        /// the five entries, because IndexOf returns -1 otherwise and setPrecision then indexes
        /// Items[-1].
        /// </summary>
        public void SetValues(double _value, string _unit, DRAROVEL_PrintLayoutAnchor _anchor) {
            this.cmbUnit.SelectedIndexChanged -= new System.EventHandler(this.doUnitChange);
            this.cmbUnit.SelectedIndex = this.cmbUnit.Items.IndexOf(_unit);
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.doUnitChange);
            this.setPrecision();
            this.lastUnit = _unit;
            this.cmbAnchor.BeginUpdate();
            var anchor = _anchor;
            // Odd anchors list only the horizontal codes 1, 3, 5 and 7, and even anchors list only
            // the vertical codes 2, 4, 6 and 8. A value can therefore be re-anchored only along
            // its own axis. A code outside 1 to 8 leaves the list empty, and the lookup before
            // setting lastAnchor then throws.
            switch ((int)anchor) {
                case 1:
                case 3:
                case 5:
                case 7:
                    // Each item is the code digit joined to the caption constant; anchorCode and
                    // anchorCaption split it back apart.
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(1) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_LM);
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(3) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_RM);
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(5) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_LB);
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(7) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_RB);
                    break;
                case 2:
                case 4:
                case 6:
                case 8:
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(2) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_TM);
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(4) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_BM);
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(6) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_TB);
                    this.cmbAnchor.Items.Add(LorlaRel.RTL.__Global.IntToStr(8) + LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_POSITION_ANCHOR_BB);
                    break;
            }
            this.cmbAnchor.EndUpdate();
            // doAnchorChange is detached while the matching entry is selected, so loading converts
            // nothing.
            this.cmbAnchor.SelectedIndexChanged -= new System.EventHandler(this.doAnchorChange);
            int lastIndex = this.cmbAnchor.Items.Count - 1;
            int i = 0;
            // Linear search for the first item whose code equals _anchor as a decimal string; it
            // stops at the first match.
            if (i <= lastIndex) {
                int count = lastIndex + 1;
                do {
                    if (this.anchorCode(this.cmbAnchor.Items[i].ToString()) == LorlaRel.RTL.__Global.IntToStr((int)_anchor)) {
                        this.cmbAnchor.SelectedIndex = i;
                        break;
                    }
                    ++i;
                } while (i != count);
            }
            this.cmbAnchor.SelectedIndexChanged += new System.EventHandler(this.doAnchorChange);
            // Recording the selected code here makes it the source for the next user anchor
            // change.
            this.lastAnchor = this.anchorCode(this.cmbAnchor.Items[this.cmbAnchor.SelectedIndex].ToString());
            // The value is assigned last, after Precision has been set for the chosen unit.
            this.valueValidator.Value = _value;
        }
        public int MaxValue {
            get {
                return this.maxValue;
            }
            set {
                this.maxValue = value;
            }
        }

        public int PPI {
            get {
                return this.ppi;
            }
            set {
                this.ppi = value;
            }
        }

        public Rectangle PrintArea {
            get {
                return this.printArea;
            }
            set {
                this.printArea = value;
            }
        }

        public int PageWidth {
            get {
                return this.pageWidth;
            }
            set {
                this.pageWidth = value;
            }
        }

        public int PageHeight {
            get {
                return this.pageHeight;
            }
            set {
                this.pageHeight = value;
            }
        }

        public DRAROVEL_AnchorCache AnchorCache {
            get {
                return this.anchorCache;
            }
            set {
                this.anchorCache = value;
            }
        }
        public override DRAROVEL_ModalForm.MetaClass GetMetaClass() {
            return DRAROVEL_ControlPrintPositionForm.MetaClass.Instance;
        }

        public DRAROVEL_ControlPrintPositionForm() {
        }

        public DRAROVEL_ControlPrintPositionForm(bool _sizeable)
            : base(_sizeable) {
        }
        /// <summary>
        /// Metaclass singleton that reports the form's runtime type and constructs new instances,
        /// with or without the sizeable flag. Instance is created once in the static constructor.
        /// </summary>
        public new class MetaClass : DRAROVEL_ModalForm.MetaClass {
            public static readonly DRAROVEL_ControlPrintPositionForm.MetaClass Instance;
            protected internal MetaClass() {}
            static MetaClass() {
                DRAROVEL_ControlPrintPositionForm.MetaClass.Instance = new DRAROVEL_ControlPrintPositionForm.MetaClass();
            }

            public override Type ActualType() {
                return typeof(DRAROVEL_ControlPrintPositionForm);
            }

            public override Object @new() {
                return new DRAROVEL_ControlPrintPositionForm();
            }

            public override Object @new(Boolean _sizeable) {
                return new DRAROVEL_ControlPrintPositionForm(_sizeable);
            }
        }
    }
}
