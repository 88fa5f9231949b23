/*
 * Shows an owner-drawn, drop-down-only WinForms combo box for choosing a size, where each item
 * stores encoded parameter text. Fill, FillAggregation or FillRealWorldUnits clears the list, adds
 * preset SIZE entries, and then adds trailing action entries ("RENDERER", "CUSTOM", "FIELD"),
 * counting the trailing entries in a69x. A selection change calls DoValueChanged, which calls
 * okLD. When fget_Value returns "CUSTOM" or "FIELD", okLD opens a modal dialog, turns a confirmed
 * result into a new item and inserts and selects it just above the trailing entries. fset_Value
 * inserts an item in the same way from text it is given. DoDrawItem splits each stored item on '|'
 * and paints text chosen by the item's type letter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;


using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace Internal
{
    /// <summary>
    /// The ComboBox held in nativeObject is built in doCreate. a69x counts the entries at the end
    /// of the list that new items must stay above, and every Fill method resets it.
    /// </summary>
    class PvlSizeComboBox : Internal.B4y, LorlaRel.NDK.PVL.IGIS_PvlSizeComboBox
    {
        /// <inheritdoc/>
        protected internal override void doCreate(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
        {
            // DropDownList blocks typed text, so every value comes from an item. OwnerDrawFixed
            // makes DoDrawItem paint every row at the single ItemHeight set through fset_Height.
            // MaxDropDownItems limits the open list to five visible rows before it scrolls.
            nativeObject = new ComboBox();
            (nativeObject as ComboBox).IntegralHeight = false;
            (nativeObject as ComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
            (nativeObject as ComboBox).DrawMode = DrawMode.OwnerDrawFixed;
            (nativeObject as ComboBox).MaxDropDownItems = 5;
            (nativeObject as ComboBox).DrawItem += new DrawItemEventHandler(DoDrawItem);
            (nativeObject as ComboBox).SelectedValueChanged += new EventHandler(DoValueChanged);
            (nativeObject as System.Windows.Forms.Control).Parent = _context.NativeParent as System.Windows.Forms.Control;
        }

        /// <inheritdoc/>
        protected internal override void okLD(object _sender)
        {
            // res is set only inside the Execute callbacks below and is read after Execute
            // returns. If no dialog runs, or the dialog ends without OK, res stays null.
            string res = null;
            string type = null;
            string name = null;
            string para = null;

            // fget_Value is compared with the plain action texts "FIELD" and "CUSTOM" that the
            // Fill methods pass as item parameters.
            if (fget_Value() == "FIELD")
            {
                LorlaRel.NDK.PVL.DRAROVEL_ControlFieldFactor frmf = new LorlaRel.NDK.PVL.DRAROVEL_ControlFieldFactor(this.context.NativeParent);

                // This check runs before any dialog is shown. With no field list (null or empty
                // T69M) the method throws an EGIS_Exception that carries a resource message, and
                // it inserts nothing.
                if ((T69M is null) || (T69M.Count == 0))
                    throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_ERR_FIELDFACTOR_NOFIELDS), "", 0);
                frmf.FillFields(T69M);

                // Only size-type units are offered for the factor, so the text built from the
                // result pairs a field with a size unit.
                frmf.FillUnits(LorlaRel.NDK.PVL.DRAROVEL_FieldFactorUnitsType.Size);
                frmf.Execute((LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult _modal_result) =>
                {
                    // Cancelling or closing the dialog another way returns here and leaves res
                    // null.
                    if (_modal_result != LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK) return;
                    // The chosen field name, factor text and unit text are combined into one
                    // parameter string, which SplitParamAsText takes apart below.
                    res = LorlaRel.NDK.__Global.ConstructNumberAsText(frmf.cmbFields.Text, frmf.spnFactor.Text, frmf.cmbUnits.Text);
                });
            }
            else
            if (fget_Value() == "CUSTOM")
            {
                LorlaRel.NDK.PVL.DRAROVEL_ControlSizeForm frms = new LorlaRel.NDK.PVL.DRAROVEL_ControlSizeForm(this.context.NativeParent);
                frms.FillUnits(false);
                frms.Execute((LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult _modal_result) =>
                {
                    if (_modal_result != LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK) return;

                    // The prefix depends on isRotation. For example, factor "12" with unit "pt"
                    // gives "SIZE:12 pt", or "ANGLE:12 pt" when isRotation is set.
                    if (frms.isRotation)
                        res = "ANGLE:" + frms.spnFactor.Text + " " + frms.cmbUnits.Text;
                    else
                        res = "SIZE:" + frms.spnFactor.Text + " " + frms.cmbUnits.Text;
                });
            }

            // type is the first part of res and decides the item letter. name is the second part
            // and becomes the item's display text.
            LorlaRel.NDK.__Global.SplitParamAsText(res, ref type, ref name, ref para);
            // Letter 's' or 'f' with Lru, or 'r' with Top, is what DoDrawItem later reads back to
            // pick its text. For any other type, res becomes empty and nothing is inserted.
            if (type == "SIZE")
                res = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Lru, name, res);
            else if (type == "RENDERER")
                res = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 'r', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top, name, res);
            else if (type == "FIELD")
                res = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 'f', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Lru, name, res);
            else
                res = "";

            // Inserting at Count - a69x keeps the trailing entries last. Example: 6 presets plus
            // CUSTOM and FIELD give Count 8 and a69x 2, so the item goes in at 6. Count becomes 9,
            // and SelectedIndex 9 - 1 - 2 = 6 selects the new item.
            if (!LorlaRel.RTL.__Global.IsStringEmpty(res))
            {
                (nativeObject as ComboBox).Items.Insert((nativeObject as ComboBox).Items.Count - a69x, res);
                (nativeObject as ComboBox).SelectedIndex = (nativeObject as ComboBox).Items.Count - 1 - a69x;
            }

            // The base okLD runs only after any new item has been inserted and selected.
            base.okLD(_sender);
        }

        /// <summary>
        ///   Value change event.
        /// </summary>
        protected internal void DoValueChanged(object _sender, System.EventArgs _e)
        {
            // This forwards to okLD with master as the sender, not with the control that raised
            // the event.
            okLD(master);
        }

        /// <summary>
        ///   Control draw item event.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity", Justification = "*")]
        protected internal void DoDrawItem(object _sender, System.Windows.Forms.DrawItemEventArgs _e)
        {
            string[] spl;
            string t, p;
            string s, ss, rest;
            StringFormat format;
            string nam = null;
            string par = null;
            string ftr = null;

            // WinForms can raise DrawItem with Index -1 when there is no item to draw. Returning
            // early avoids indexing Items with it.
            if (_e.Index == -1) return;

            // Each stored item must have at least three '|'-separated fields. t is the first field
            // without its first character, and it is compared below with the letters passed to
            // PrepareComboBoxItem.
            spl = (nativeObject as ComboBox).Items[_e.Index].ToString().Split('|');
            t = spl[0].Substring(1);
            p = spl[1];
            rest = spl[2];

            format = new StringFormat();
            // The text aligns to the far edge when the control is right-to-left, and to the near
            // edge otherwise.
            if ((nativeObject as ComboBox).RightToLeft == RightToLeft.Yes)
                format.Alignment = StringAlignment.Far;
            else
                format.Alignment = StringAlignment.Near;

            Graphics g = _e.Graphics;
            // The row is cleared with the state's BackColor first, so selection highlighting shows
            // behind the text.
            g.FillRectangle(new SolidBrush(_e.BackColor), _e.Bounds);

            // p is the stored parameter text. It is split into name, parameter and third part,
            // which the 'f' and default cases display.
            LorlaRel.NDK.__Global.SplitParamAsText(p, ref nam, ref par, ref ftr);

            // Field items show "parameter * third part", so par "POP" and ftr "2" draw "POP * 2".
            // Renderer 'r' and action 'C' items show p unchanged.
            if (t == new string('f', 1))
                s = par + " * " + ftr;
            else if (t == new string('r', 1))
                s = p;
            else if (t == new string('C', 1))
                s = p;
            else
            {
                // For size items and any other letter, the parameter part is shown when present,
                // and the whole of p otherwise.
                if (!LorlaRel.RTL.__Global.IsStringEmpty(par))
                    s = par;
                else
                    s = p;
            }

            // The text is inset 2 px on each side and 1 px top and bottom. Bounds (0, 0, 100, 16)
            // give the rectangle (2, 1, 96, 14).
            g.DrawString(s,
                _e.Font,
                new SolidBrush(_e.ForeColor),
                new RectangleF(_e.Bounds.Left + 2, _e.Bounds.Top + 1, _e.Bounds.Width - 4, _e.Bounds.Height - 2),
                format);
        }

        /// <inheritdoc/>
        protected internal override void fset_Value(string _value)
        {
            string modetype = null;
            string param1 = null;
            string param2 = null;
            string sItem;

            try
            {
                // Splitting and item building sit inside the try, so any exception from them
                // leaves sItem empty and nothing is added.
                LorlaRel.NDK.__Global.SplitParamAsText(_value, ref modetype, ref param1, ref param2);
                // The type-to-letter mapping matches okLD, and param1 becomes the display text.
                // Other types, such as "ANGLE", produce no item.
                if (modetype == "RENDERER")
                    sItem = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 'r', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top, param1, _value);
                else if (modetype == "FIELD")
                    sItem = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 'f', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Lru, param1, _value);
                else if (modetype == "SIZE")
                    sItem = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Lru, param1, _value);
                else
                    sItem = "";
            }
            #pragma warning disable RTL1501
            catch (Exception)
            {
                // A failure is swallowed here. The list and its selection stay as they were.
                sItem = "";
            }
            #pragma warning restore

            // Same placement rule as okLD: the item goes in just above the a69x trailing entries
            // and is selected. Each call adds another item, even for a value already listed, and
            // the base okLD is not called here.
            if (!LorlaRel.RTL.__Global.IsStringEmpty(sItem))
            {
                (nativeObject as ComboBox).Items.Insert((nativeObject as ComboBox).Items.Count - a69x, sItem);
                (nativeObject as ComboBox).SelectedIndex = (nativeObject as ComboBox).Items.Count - 1 - a69x;
            }
        }

        /// <inheritdoc/>
        protected internal override void fset_Height(
            int _value
        )
        {

            // The base setter runs for every value. ItemHeight is set only for positive values,
            // because ComboBox.ItemHeight rejects values below one.
            base.fset_Height(_value);

            if (_value <= 0) return;
            (nativeObject as ComboBox).ItemHeight = _value;
        }

        /// <summary>
        ///   Fills control 
        /// </summary>
        public void Fill(bool showPixels, bool showTenth, bool byField, bool byRenderer)
        {
            (nativeObject as ComboBox).Items.Clear();
            // a69x restarts at zero because Clear removed the trailing entries it counted.
            a69x = 0;
            (nativeObject as ComboBox).BeginUpdate();
            // showPixels takes priority over showTenth. When neither is set, the list starts at "0
            // pt".
            if (showPixels)
            {
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "8 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "8pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "10 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "10pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "12 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "12pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "16 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "16pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "24 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "24pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "32 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "32pt", "")));
            }
            else if (showTenth)
            {
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "HAIR", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "HAIR", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "1 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "1pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "2 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "2pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "4 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "4pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "6 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "6pt", "")));
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "10 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "10pt", "")));

            }
            else
            {
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                    "0 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "0pt", "")));

                // After Clear and the single add above, Count is 1 here, so the 1 pt to 5 pt
                // entries are added.
                if ((nativeObject as ComboBox).Items.Count == 1)
                {
                    (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                        "1 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "1pt", "")));
                    (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                        "2 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "2pt", "")));
                    (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                        "3 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "3pt", "")));
                    (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                        "4 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "4pt", "")));
                    (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                        "5 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "5pt", "")));
                }
            }

            // Trailing entries follow the presets in the order RENDERER, CUSTOM, FIELD, and each
            // one adds to a69x. Example: showPixels with byRenderer and byField gives 6 presets
            // and 3 trailing entries, so a69x is 3.
            if (byRenderer)
            {
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 'r', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Bottom,
                    LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYRENDERER, "RENDERER"));
                a69x++;
            }

            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(true, 'C', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Bottom,
                LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM"));
            // CUSTOM is added on every call, so a69x is at least 1 after Fill.
            a69x++;

            if (byField)
            {
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(true, 'C', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Bottom,
                    LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...", "FIELD"));
                a69x++;
            }

            (nativeObject as ComboBox).SelectedIndex = 0;
            (nativeObject as ComboBox).EndUpdate();
        }

        /// <summary>
        ///   Fills control for aggregation box 
        /// </summary>
        public void FillAggregation()
        {

            (nativeObject as ComboBox).Items.Clear();
            // The aggregation presets store their SIZE parameter with a space, such as "20 pt",
            // while Fill stores "8pt".
            a69x = 0;
            (nativeObject as ComboBox).BeginUpdate();
            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                "20 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "20 pt", "")));
            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                "40 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "40 pt", "")));
            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                "60 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "60 pt", "")));
            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                "80 pt", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "80 pt", "")));
            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(true, 'C', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Bottom,
                LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM"));
            // CUSTOM is the only trailing entry here, so a69x ends at 1 and inserted items go just
            // before it.
            a69x++;

            (nativeObject as ComboBox).SelectedIndex = 0;
            (nativeObject as ComboBox).EndUpdate();
        }

        /// <summary>
        ///   Fills control real world units
        /// </summary>
        public void FillRealWorldUnits(bool byField)
        {
            (nativeObject as ComboBox).Items.Clear();
            // The metre list has a single "0 m" preset before its trailing entries.
            a69x = 0;
            (nativeObject as ComboBox).BeginUpdate();

            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(false, 's', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Top,
                "0 m", LorlaRel.NDK.__Global.ConstructParamAsText("SIZE", "0m", "")));

            (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(true, 'C', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Bottom,
                LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM"));
            a69x++;

            // With byField, a69x ends at 2, since both CUSTOM and FIELD must stay after any
            // inserted item.
            if (byField)
            {
                (nativeObject as ComboBox).Items.Add(LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem(true, 'C', LorlaRel.NDK.PVL.DRAROVEL_PvlComboBoxHelperPosition.Bottom,
                    LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...", "FIELD"));
                a69x++;
            }

            (nativeObject as ComboBox).SelectedIndex = 0;
            (nativeObject as ComboBox).EndUpdate();
        }

        /// <inheritdoc/>
        public override void SetFocus()
        {
            (nativeObject as ComboBox).Focus();
        }
        /// <inheritdoc/>
        public override Internal.PvlNativeWinForms.MetaClass GetMetaClass()
        {
            // Every instance returns the same shared MetaClass object.
            return Internal.PvlSizeComboBox.MetaClass.Instance;
        }

        /// <inheritdoc/>
        public new class MetaClass : Internal.B4y.MetaClass
        {
            /// <inheritdoc/>
            public static readonly PvlSizeComboBox.MetaClass Instance = new PvlSizeComboBox.MetaClass();
            /// <inheritdoc/>
            protected internal MetaClass() : base() { }

            /// <inheritdoc/>
            public override System.Type ActualType()
            {
                // ActualType reports the concrete control type that @new builds.
                return typeof(PvlSizeComboBox);
            }

            /// <inheritdoc/>
            public override object @new(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
            {
                // Each call builds a new control for the given context, and that control's
                // doCreate then sets up its ComboBox.
                return new PvlSizeComboBox(_context);
            }
        }

        /// <inheritdoc/>
        public PvlSizeComboBox(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base(_context)
        {
        }
    }
}
