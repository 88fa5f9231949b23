/*
 * Modal dialog that lets the user choose a font style through four check boxes for Bold, Italic,
 * Underline and StrikeOut. initForm sizes and titles the form, and initControls builds the check
 * boxes in a two-by-two grid. Callers read or set the combined flags through FontStyle, which goes
 * through getFontStyle and setFontStyle and so depends on the check boxes already existing.
 * Execute shows the dialog modally, and the help button is visible only when a help event is
 * supplied. MetaClass is a singleton factory that GetMetaClass returns and whose @new overloads
 * mirror the two constructors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms {

    #region DRAROVEL_ControlFontStyleForm

    /// <summary>
    ///   Font Style selection dialog.
    /// </summary>
    public class DRAROVEL_ControlFontStyleForm : DRAROVEL_ModalForm
    {
        #region MetaClass

        /// <summary>
        /// Factory and type descriptor, so code holding only the meta object can learn the concrete
        /// type and create instances.
        /// </summary>
        public new class MetaClass : DRAROVEL_ModalForm.MetaClass
        {
            protected internal MetaClass()
                : base()
            {}

            /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof( DRAROVEL_ControlFontStyleForm );
            }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_ControlFontStyleForm( );
            }

            /// <inheritdoc/>
            public override object @new( bool _sizeable )
            {
                return new DRAROVEL_ControlFontStyleForm( _sizeable );
            }


            /// <summary>
            /// Singleton instance of the  meta object.
            /// </summary>
            public static readonly DRAROVEL_ControlFontStyleForm.MetaClass Instance;

            /// <summary>
            /// The static constructor creates the single shared Instance once, before the class is
            /// first used.
            /// </summary>
            static MetaClass()
            {
                Instance = new DRAROVEL_ControlFontStyleForm.MetaClass();
            }
        }
        #endregion

        internal CheckBox chkBold ;
        
         internal CheckBox chkUnderline ;

         internal CheckBox chkItalic ;

         internal CheckBox chkStrikeOut ;



        #region FontStyle

        /// <summary>
        /// Starts from the empty flag set and ORs in one flag for each checked box, so checking
        /// Bold and Underline yields Bold | Underline.
        /// </summary>
        internal DRAROVEL_FontStyle getFontStyle()
        {
            var result = default(DRAROVEL_FontStyle);

            if (chkBold.Checked)
                result |= DRAROVEL_FontStyle.Bold;
            if (chkItalic.Checked)
                result |= DRAROVEL_FontStyle.Italic;
            if (chkUnderline.Checked)
                result |= DRAROVEL_FontStyle.Underline;
            if (chkStrikeOut.Checked)
                result |= DRAROVEL_FontStyle.StrikeOut;

            return result;
        }



        /// <summary>
        /// Assigns all four boxes, so flags missing from _value clear their boxes; for example,
        /// Bold | Italic checks Bold and Italic and unchecks Underline and StrikeOut.
        /// </summary>
        internal void setFontStyle(DRAROVEL_FontStyle _value)
        {
            chkBold.Checked = ((_value & DRAROVEL_FontStyle.Bold) != 0);
            chkItalic.Checked = ((_value & DRAROVEL_FontStyle.Italic) != 0);
            chkUnderline.Checked = ((_value & DRAROVEL_FontStyle.Underline) != 0);
            chkStrikeOut.Checked = ((_value & DRAROVEL_FontStyle.StrikeOut) != 0);
        }
        #endregion

        #region initForm

        protected internal override void initForm()
        {
            var me = this;

            // Width and height pass through ppiFix so the dialog keeps its proportions with the
            // checkbox positions, which use the same scaling.
            this.Size = new Size(me.ppiFix(307), me.ppiFix(127));
            this.Name = "DRAROVEL_ControlPrintTemplateFontStyle";
            Text = NDK.__Global._rsrc( NDK.__Global.GIS_RS_TPL_DESIGNER_FONTSTYLE );
        }
        #endregion

        #region initControls

        /// <summary>
        /// The check boxes are created here, and getFontStyle and setFontStyle dereference them, so
        /// they must not run before this method.
        /// </summary>
        protected internal override void initControls()
        {
            var me = this;
            chkBold = new CheckBox();
            chkUnderline = new CheckBox();
            chkItalic = new CheckBox();
            chkStrikeOut = new CheckBox();

            // Layout is suspended while the boxes are added and positioned, and
            // ResumeLayout(false) then skips an immediate layout pass because every position is
            // set explicitly below.
            this.SuspendLayout();
            this.Controls.Add(chkBold);
            this.Controls.Add(chkUnderline);
            this.Controls.Add(chkItalic);
            this.Controls.Add(chkStrikeOut);
            // num is the top of the current row, num2 is the horizontal offset of the first column
            // and num3 is that of the second column, each scaled by ppiFix.
            var num = me.ppiFix(12);
            var num2 = me.ppiFix(16);

            var num3 = me.ppiFix(136);

            
            chkBold.Top = num;
            chkBold.Text = NDK.__Global._rsrc(NDK.__Global.GIS_RS_LEGEND_DLGFONT_CHKBOLD);
            // Each box is sized to its preferred size after its localized text is set, so its
            // width passed to PlaceControl fits the text.
            chkBold.Size = chkBold.PreferredSize;
            // PlaceControl receives the form's RightToLeft setting together with the column offset
            // and the control width, so horizontal placement is delegated there rather than set
            // with Left.
            __Global.PlaceControl(this.RightToLeft, null, chkBold, num2, chkBold.Width);

            chkUnderline.Top = num;
            chkUnderline.Text = NDK.__Global._rsrc(NDK.__Global.GIS_RS_LEGEND_DLGFONT_CHKUNDERLINE);
            chkUnderline.Size = chkUnderline.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, chkUnderline, num3, chkUnderline.Width);

            // The second row starts below the first by the height of chkBold plus a scaled gap of
            // 4. If ppiFix returned its input and chkBold were 17 high, the row would start at 12
            // + 17 + 4 = 33.
            num = num + chkBold.Height + me.ppiFix(4);
            chkItalic.Top = num;
            chkItalic.Text = NDK.__Global._rsrc(NDK.__Global.GIS_RS_LEGEND_DLGFONT_CHKITALIC);
            chkItalic.Size = chkItalic.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, chkItalic, num2, chkItalic.Width);

            chkStrikeOut.Top = num;
            chkStrikeOut.Text = NDK.__Global._rsrc(NDK.__Global.GIS_RS_LEGEND_DLGFONT_STRIKEOUT);
            chkStrikeOut.Size = chkStrikeOut.PreferredSize;
            __Global.PlaceControl(this.RightToLeft, null, chkStrikeOut, num3, chkStrikeOut.Width);
          
            this.ResumeLayout(false);
        }
        #endregion

        #region Execute

        /// <summary>
        /// Open font style dialog. Accepts the result.
        /// </summary>
        /// <returns>
        /// Dialog result.
        /// </returns>
        public DialogResult Execute( )
        {
            var me = this;
            DRAROVEL_HelpEvent empty = null;
            // Passing null makes the overload below hide the help button.
            DialogResult result = (DialogResult)me.Execute(empty);
            return result;
        }

        /// <summary>
        /// Open font style dialog. Accepts the result.
        /// </summary>
        /// <param name="_help">
        /// help event
        /// </param>
        /// <returns>
        /// Dialog result.
        /// </returns>
        public DialogResult Execute( DRAROVEL_HelpEvent _help)
        {
            helpEvent = _help;
            // helpEvent is stored before the dialog opens, and the help button is shown only when
            // a handler was given.
            btnHelp.Visible = helpEvent!=null;
            return ShowDialog();
        }
        #endregion

        #region FontStyle

        /** <summary>
        /// Font style
        /// </summary>
        */
        public DRAROVEL_FontStyle FontStyle
        {
            get {
                    var me = this;
                    return me.getFontStyle();
                }
            set {
                    var me = this;
                    me.setFontStyle(value);
                }
        }

        
        #endregion

        #region GetMetaClass
        /// <inheritdoc/>
        public override DRAROVEL_ModalForm.MetaClass GetMetaClass()
        {
            return DRAROVEL_ControlFontStyleForm.MetaClass.Instance;

        }
        #endregion
        #region Constructor

        /// <summary>
        /// Create a dialog object.
        /// </summary>
        public DRAROVEL_ControlFontStyleForm()
            : base()
        {
        }

        /// <summary>
        /// Create a dialog object.
        /// </summary>
        /// <param name="_sizeable">
        /// if true then form will be sizeable
        /// </param>
        public DRAROVEL_ControlFontStyleForm( bool _sizeable)
            : base(_sizeable)
        {
        }
        #endregion
    }


    #endregion


} // namespace WinForms
