/*
 * Builds a panel holding a label over an editable combo box. doCreate takes a "Panel" object from
 * the context's platform, creates the label and the combo, and adds them to it in that order.
 * Place stretches both to the panel width minus margins, stacks the combo under the label, and
 * computes the panel height from the children when asked for height 0. Enabling is forwarded to
 * the combo box. The nested MetaClass exposes one shared instance that reports the type and builds
 * controls from a context.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Panel for label and combo box with possibilities of editing.
    /// </summary>
    public class DRAROVEL_PvlLabeledEditCombo
        : DRAROVEL_PvlControl, IGIS_PvlControl
    {
        #region internal fields
        /// <summary>
        /// These fields are assigned only in doCreate. Place and fset_Enabled call into them, so
        /// calling either before creation would fail.
        /// </summary>
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlLabel oLabel;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlComboEdit oComboBox;
        /// <summary>
        /// The panel is obtained through an as-cast and is null if the platform object is not an
        /// IGIS_PvlPanel.
        /// </summary>
        internal LorlaRel.NDK.PVL.IGIS_PvlPanel oPanel;
        #endregion

        #region MetaClass
        public new class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// The single shared instance is created in the static constructor and handed out by
            /// GetMetaClass.
            /// </summary>
            public static readonly DRAROVEL_PvlLabeledEditCombo.MetaClass Instance;
            protected internal MetaClass()
            {
            }
            static MetaClass()
            {
                Instance = new DRAROVEL_PvlLabeledEditCombo.MetaClass();
            }
            override public Type ActualType()
            {
                return typeof(DRAROVEL_PvlLabeledEditCombo);
            }
            public object @new(DRAROVEL_PvlContext _context)
            {
                return new DRAROVEL_PvlLabeledEditCombo(_context);
            }
        }
        #endregion

        #region Property

        /// <summary>
        /// Label.
        /// </summary>
        /// <returns>
        /// Label
        /// </returns>
        public DRAROVEL_PvlLabel Label
        {
            get
            {
                return oLabel;
            }
            set
            {
                oLabel = value;
            }
        }

        /// <summary>
        /// Combo editor.
        /// </summary>
        /// <returns>
        /// ComboBox
        /// </returns>
        public DRAROVEL_PvlComboEdit ComboBox
        {
            get
            {
                return oComboBox;
            }
            // The setter only swaps the field. The combo added to the panel in doCreate remains
            // there, but Place and fset_Enabled then use the replacement.
            set
            {
                oComboBox = value;
            }
        }
        #endregion

        #region Public routines

        /// <inheritdoc/>
        public override void Place(
            int _width,
            int _height,
            DRAROVEL_PvlControl _xsibling,
            int _xdistance,
            DRAROVEL_PvlControl _ysibling,
            int _ydistance
        )
        {
            DRAROVEL_PvlLabeledEditCombo self = this ;
            base.Place(_width, _height, _xsibling, _xdistance, _ysibling, _ydistance);

            // Both children are inset by HMargin on each side. With Width 240 and HMargin 6, each
            // is 228 wide at x offset 6, and the label is VMargin from the top.
            oLabel.Place(self.Width - (2 * self.Context.HMargin), 0, null, self.Context.HMargin, null
                       , self.Context.VMargin);
            // Placing the combo against the label at distance 0 keeps it directly under the label.
            oComboBox.Place(self.Width - (2 * self.Context.HMargin), 0, null, self.Context.HMargin, oLabel
                       , 0);
            // Height is derived only when 0 was requested, after the children are placed. With
            // HMargin 6, combo 24, HSpace 3 and label 16, the height is 12+24+3+16 = 55.
            if (_height == 0)
            {
                self.Height = self.Context.HMargin * 2 + oComboBox.Height + self.Context.HSpace + oLabel.Height;
            }
        }


        #endregion

        #region protected

        /// <inheritdoc/>
        protected internal override void doCreate(
            LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
        )
        {
            DRAROVEL_PvlLabeledEditCombo self = this ;
            oPlatform = _context.Platform.CreateObject(this, "Panel");
            oPanel = oPlatform as LorlaRel.NDK.PVL.IGIS_PvlPanel;
            oLabel = new DRAROVEL_PvlLabel(self.Context);
            // The children use self.Context, the context held by this control.
            oComboBox = new DRAROVEL_PvlComboEdit(self.Context);

            // Added label first, then combo.
            oPanel.AddComponent(oLabel);
            oPanel.AddComponent(oComboBox);
        }

        /// <inheritdoc/>
        protected internal override void fset_Enabled(
            bool _value
        )
        {
            base.fset_Enabled(_value);
            // The combo follows the enabled state; the label is not changed here.
            oComboBox.Enabled = _value;
        }

        #endregion


        #region .ctor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_context">
        /// context object
        /// </param>
        public DRAROVEL_PvlLabeledEditCombo(
            DRAROVEL_PvlContext _context
        )
            : base(_context)
        {
        }
        #endregion

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
            return DRAROVEL_PvlLabeledEditCombo.MetaClass.Instance;
        }
    } // class DRAROVEL_PvlLabeledEditCombo
} // namespace LorlaRel.NDK.PVL
