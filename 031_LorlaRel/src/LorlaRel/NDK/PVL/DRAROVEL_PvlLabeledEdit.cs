/*
 * Pairs a label with an edit control on a single platform panel. doCreate obtains the panel from
 * the context's platform, creates the label and the edit, and adds them to the panel. Place puts
 * the edit directly under the label at the same inset width and, for a height of 0, grows the
 * panel to hold both. The enabled state set through fset_Enabled reaches the edit. A MetaClass
 * singleton gives the type and a factory taking a context.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Panel for label and edit.
    /// </summary>
    public class DRAROVEL_PvlLabeledEdit
        : DRAROVEL_PvlControl, IGIS_PvlControl
    {
        #region internal fields
        /// <summary>
        /// Null until doCreate assigns them. Place and fset_Enabled dereference these fields, so
        /// they depend on doCreate having run.
        /// </summary>
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlLabel oLabel;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlEdit oEdit;
        /// <summary>
        /// Set with an as-cast. It is null when the platform object lacks IGIS_PvlPanel, and then
        /// AddComponent would throw.
        /// </summary>
        internal LorlaRel.NDK.PVL.IGIS_PvlPanel oPanel;
        #endregion

        #region MetaClass
        public new class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// Built by the static constructor and returned by GetMetaClass.
            /// </summary>
            public static readonly DRAROVEL_PvlLabeledEdit.MetaClass Instance;
            protected internal MetaClass()
            {
            }
            static MetaClass()
            {
                Instance = new DRAROVEL_PvlLabeledEdit.MetaClass();
            }
            override public Type ActualType()
            {
                return typeof(DRAROVEL_PvlLabeledEdit);
            }
            public object @new(DRAROVEL_PvlContext _context)
            {
                return new DRAROVEL_PvlLabeledEdit(_context);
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
        /// Editor.
        /// </summary>
        /// <returns>
        /// Edit
        /// </returns>
        public DRAROVEL_PvlEdit Edit
        {
            get
            {
                return oEdit;
            }
            // Assigning here does not touch the panel. The edit added in doCreate stays on it,
            // while layout and enabling move to the new object.
            set
            {
                oEdit = value;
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
            DRAROVEL_PvlLabeledEdit self = this ;
            base.Place(_width, _height, _xsibling, _xdistance, _ysibling, _ydistance);

            // Width 300 with HMargin 10 gives each child 280, offset 10 from the left edge. The
            // label is placed VMargin from the top.
            oLabel.Place(self.Width - (2 * self.Context.HMargin), 0, null, self.Context.HMargin, null
                       , self.Context.VMargin);
            // The edit takes the label as its vertical sibling at distance 0.
            oEdit.Place(self.Width - (2 * self.Context.HMargin), 0, null, self.Context.HMargin, oLabel
                       , 0);
            if (_height == 0)
            {
                // Computed after both children are placed. With HMargin 10, edit 21, HSpace 5 and
                // label 13, the height is 20+21+5+13 = 59.
                self.Height = self.Context.HMargin * 2 + oEdit.Height + self.Context.HSpace + oLabel.Height;
            }
        }

        #endregion

        #region protected

        /// <inheritdoc/>
        protected internal override void doCreate(
            LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
        )
        {
            oPlatform = _context.Platform.CreateObject(this, "Panel");
            oPanel = oPlatform as LorlaRel.NDK.PVL.IGIS_PvlPanel;
            // The children are built from the _context argument rather than from self.Context.
            oLabel = new DRAROVEL_PvlLabel(_context);
            oEdit = new DRAROVEL_PvlEdit(_context);

            // The label is added first, then the edit.
            oPanel.AddComponent(oLabel);
            oPanel.AddComponent(oEdit);
        }

        /// <inheritdoc/>
        protected internal override void fset_Enabled(
            bool _value
        )
        {
            base.fset_Enabled(_value);
            // Only the edit receives the new state from this method.
            oEdit.Enabled = _value;
        }

        #endregion


        #region .ctor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_context">
        /// context object
        /// </param>
        public DRAROVEL_PvlLabeledEdit(
            DRAROVEL_PvlContext _context
        )
            : base(_context)
        {
        }
        #endregion

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
            return DRAROVEL_PvlLabeledEdit.MetaClass.Instance;
        }
    } // class DRAROVEL_PvlLabeledEdit
} // namespace LorlaRel.NDK.PVL
