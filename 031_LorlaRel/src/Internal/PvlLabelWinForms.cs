/*
 * Maps toolkit label properties onto the native label, converting between the toolkit's font style
 * and alignment enums and their System.Drawing counterparts. The font size, style and family
 * setters each build a new Font from the new value plus the two current values they leave alone,
 * so setting them one after another adds up. FocusControl stores another toolkit control and
 * focuses that control's native counterpart at the moment it is assigned. Alignment handles only
 * the three middle-row text alignments, and doCreate starts the label at MiddleLeft.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;

using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using LorlaRel.NDK.PVL;
using LorlaRel.RTL;

#pragma warning disable 1591

#region ~LorlaRel_DK20_rd4

namespace Internal
{
    /// <summary>
    /// Windows Forms label behind the toolkit label. Every member casts nativeObject to Label, so
    /// doCreate must have run before any property is read or set.
    /// </summary>
    internal class PvlLabelWinForms : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlLabel
    {
        /// <summary>
        /// Toolkit control linked to this label; it is reset to null in doCreate and focused
        /// whenever a non-null value is assigned.
        /// </summary>
        private LorlaRel.NDK.PVL.DRAROVEL_PvlControl        focusControl                 ;

        protected internal override void doCreate(DRAROVEL_PvlContext _context )
        {
            // Parent is set in the object initializer, before padding, margin and alignment
            // change. Only the left padding and left margin are set to zero; top, right and bottom
            // keep their current values, so the text starts at the label's left edge.
            nativeObject = new System.Windows.Forms.Label()
            {
                Parent = _context.NativeParent as System.Windows.Forms.Control
            };
            ((System.Windows.Forms.Label)nativeObject).Padding = new System.Windows.Forms.Padding(0, ((System.Windows.Forms.Label)nativeObject).Padding.Top, ((System.Windows.Forms.Label)nativeObject).Padding.Right, ((System.Windows.Forms.Label)nativeObject).Padding.Bottom);
            ((System.Windows.Forms.Label)nativeObject).Margin = new System.Windows.Forms.Padding(0, ((System.Windows.Forms.Label)nativeObject).Margin.Top, ((System.Windows.Forms.Label)nativeObject).Margin.Right, ((System.Windows.Forms.Label)nativeObject).Margin.Bottom);
            ((System.Windows.Forms.Label)nativeObject).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Each doCreate resets the link, so a newly created native label starts with no focus
            // target.
            focusControl                = null                                       ;

        }

        internal  string     fget_Caption (  )
        {
            return ( ((System.Windows.Forms.Label)nativeObject).Text )           ;
        }

        string     LorlaRel.NDK.PVL.IGIS_PvlLabel.fget_Caption (  )
        {
            return fget_Caption(  )                           ;
        }

        internal  void    fset_Caption (  string _value )
        {
            ((System.Windows.Forms.Label)nativeObject).Text                      = _value                                     ;
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlLabel.fset_Caption (  string _value )
        {
            fset_Caption( _value ) ;
        }

        internal DRAROVEL_PvlControl fget_FocusControl (  )
        {
            return focusControl                       ;
        }

        LorlaRel.NDK.PVL.DRAROVEL_PvlControl LorlaRel.NDK.PVL.IGIS_PvlLabel.fget_FocusControl (  )
        {
            return fget_FocusControl(  )                           ;
        }

        /// <summary>
        /// The target is focused right away on assignment, not when the label is later activated;
        /// null only clears the link. NativeControl is cast to a Windows Forms Control, so the
        /// target has to be backed by one.
        /// </summary>
        internal  void   fset_FocusControl (  DRAROVEL_PvlControl _value )
        {
            focusControl               = _value                              ;
            if ( focusControl != null )
                ((System.Windows.Forms.Control)((System.Windows.Forms.Control)focusControl.NativeControl)).Focus();
        }

        void   LorlaRel.NDK.PVL.IGIS_PvlLabel.fset_FocusControl (  LorlaRel.NDK.PVL.DRAROVEL_PvlControl _value )
        {
            fset_FocusControl( _value ) ;
        }

        internal  int    fget_FontSize (  )
        {
            // Font.Size is a float, so the value goes through RoundS and is cast to int: a size of
            // 8.25 comes back as a whole number and the fraction is lost.
            return (int)(LorlaRel.RTL.__Global.RoundS(((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Size))        ;
        }

        int    LorlaRel.NDK.PVL.IGIS_PvlLabel.fget_FontSize (  )
        {
            return fget_FontSize(  )                           ;
        }

        /// <summary>
        /// Replaces the Font with a new one that keeps the current name and style and takes the
        /// given size; this Font constructor measures the size in points.
        /// </summary>
        internal void    fset_FontSize (  int _value )
        { 
            ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font                    = new System.Drawing.Font(((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Name, (float)_value, ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Style) ;
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlLabel.fset_FontSize (  int _value )
        {
            fset_FontSize( _value ) ;
        }

        /// <summary>
        /// Tests the System.Drawing FontStyle bits 1, 2, 4 and 8 (Bold, Italic, Underline,
        /// Strikeout) one by one and ORs the matching toolkit flag into result: a native style of 5
        /// yields Bold | Underline.
        /// </summary>
        internal DRAROVEL_FontStyle fget_FontStyle (  )
        {
            LorlaRel.NDK.DRAROVEL_FontStyle result                                   ;
            // result starts at the zero value, so a Regular font returns an empty set of toolkit
            // flags.
            DRAROVEL_FontStyle tmp = (DRAROVEL_FontStyle)0                               ;

            result                     = tmp                                     ;
            if ( ( 1 & (int)(((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Style) ) != 0 )
            {
                tmp                    = DRAROVEL_FontStyle.Bold                     ;
                result = result | tmp                                            ;
            }

            if ( ( 2 & (int)(((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Style) ) != 0 )
            {
                tmp                    = DRAROVEL_FontStyle.Italic                   ;
                result = result | tmp                                            ;
            }

            if ( ( 4 & (int)(((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Style) ) != 0 )
            {
                tmp                    = DRAROVEL_FontStyle.Underline                ;
                result = result | tmp                                            ;
            }

            if ( ( 8 & (int)(((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Style) ) != 0 )
            {
                tmp                    = DRAROVEL_FontStyle.StrikeOut                ;
                result = result | tmp                                            ;
            }

            return result                                                        ;
        }

        LorlaRel.NDK.DRAROVEL_FontStyle LorlaRel.NDK.PVL.IGIS_PvlLabel.fget_FontStyle (  )
        {
            return fget_FontStyle(  )                           ;
        }

        /// <summary>
        /// Unlike the getter, this tests the toolkit value by its raw bits 1, 2, 4 and 8 rather
        /// than by its named flags. The native bits are distinct, so adding them equals OR-ing
        /// them: bits 1 and 4 give 0 + 1 + 4 = 5, which is Bold | Underline. The new Font keeps the
        /// current name and size.
        /// </summary>
        internal  void    fset_FontStyle (  DRAROVEL_FontStyle _value )
        {
            System.Drawing.FontStyle i = System.Drawing.FontStyle.Regular        ;

            if ( ( 1 & (int)_value ) != 0 )
                i                      = i + (int)System.Drawing.FontStyle.Bold      ;
            if ( ( 2 & (int)_value ) != 0 )
                i                      = i + (int)System.Drawing.FontStyle.Italic    ;
            if ( ( 4 & (int)_value ) != 0 )
                i                      = i + (int)System.Drawing.FontStyle.Underline ;
            if ( ( 8 & (int)_value ) != 0 )
                i                      = i + (int)System.Drawing.FontStyle.Strikeout ;

            ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font                    = new System.Drawing.Font(((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Name, ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Size, i) ;
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlLabel.fset_FontStyle (  DRAROVEL_FontStyle _value )
        {
            fset_FontStyle( _value ) ;
        }

        /// <summary>
        /// Returns the Name of the native label's current Font.
        /// </summary>
        internal  string fget_FontFamily (  )
        {
            return ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Name                        ;
        }

        string    LorlaRel.NDK.PVL.IGIS_PvlLabel.fget_FontFamily (  )
        {
            return fget_FontFamily(  )                           ;
        }

        /// <summary>
        /// Replaces the Font with one of the given family, keeping the current size and style.
        /// </summary>
        internal  void    fset_FontFamily (  string _value )
        {
            ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font                    = new System.Drawing.Font(_value, ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Size, ((System.Windows.Forms.Control)((System.Windows.Forms.Label)nativeObject)).Font.Style) ;
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlLabel.fset_FontFamily (  string _value )
        {
            fset_FontFamily( _value ) ;
        }

        /// <summary>
        /// Only MiddleCenter, MiddleLeft and MiddleRight are recognised. Any other
        /// ContentAlignment, such as TopLeft, leaves _result at the enum's default value.
        /// </summary>
        internal DRAROVEL_PvlLabelTextAlignment fget_Alignment (  )
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlLabelTextAlignment _result  = default( DRAROVEL_PvlLabelTextAlignment )      ;

            if ( ((System.Windows.Forms.Label)nativeObject).TextAlign == ContentAlignment.MiddleCenter )
                _result                = DRAROVEL_PvlLabelTextAlignment.Center       ;
            else
                if ( ((System.Windows.Forms.Label)nativeObject).TextAlign == ContentAlignment.MiddleLeft )
                    _result            = DRAROVEL_PvlLabelTextAlignment.Left         ;
                else
                    if ( ((System.Windows.Forms.Label)nativeObject).TextAlign == ContentAlignment.MiddleRight )
                        _result        = DRAROVEL_PvlLabelTextAlignment.Right        ;

            return _result                                                       ;
        }

        LorlaRel.NDK.PVL.DRAROVEL_PvlLabelTextAlignment LorlaRel.NDK.PVL.IGIS_PvlLabel.fget_Alignment (  )
        {
            return fget_Alignment(  )                           ;
        }

        /// <summary>
        /// A toolkit value other than Center, Right or Left leaves TextAlign as it is.
        /// </summary>
        internal  void    fset_Alignment (  DRAROVEL_PvlLabelTextAlignment _value )
        {
            if ( _value == DRAROVEL_PvlLabelTextAlignment.Center )
                    ((System.Windows.Forms.Label)nativeObject).TextAlign        = ContentAlignment.MiddleCenter           ;
                else
                    if ( _value == DRAROVEL_PvlLabelTextAlignment.Right )
                        ((System.Windows.Forms.Label)nativeObject).TextAlign    = ContentAlignment.MiddleRight            ;
                    else
                        if ( _value == DRAROVEL_PvlLabelTextAlignment.Left )
                            ((System.Windows.Forms.Label)nativeObject).TextAlign = ContentAlignment.MiddleLeft            ;

        }

        void    LorlaRel.NDK.PVL.IGIS_PvlLabel.fset_Alignment (  DRAROVEL_PvlLabelTextAlignment _value )
        {
            fset_Alignment( _value ) ;
        }

        public override void SetFocus (  )
        {
        }

        /// <summary>
        /// Returns the shared metaclass singleton used to get the type and construct label
        /// wrappers.
        /// </summary>
        public override PvlNativeWinForms.MetaClass GetMetaClass (  )
        {
            return MetaClass.Instance ;
        }

        /// <inheritdoc />
        public PvlLabelWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }
 
        /// <summary>
        /// Hides the base metaclass type; the static constructor creates Instance once.
        /// </summary>
        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            /// <summary>
            /// Metaclass instance.
            /// </summary>
            public static readonly PvlLabelWinForms.MetaClass Instance ;
 
            /// <inheritdoc />
            protected internal MetaClass() {}

            static MetaClass()
            {
                Instance  = new PvlLabelWinForms.MetaClass() ;
            }

            public override Type ActualType()
            {
                return typeof( PvlLabelWinForms ) ;
            }
            /// <summary>
            /// Builds a new label wrapper for the given context.
            /// </summary>
            public override object @new(DRAROVEL_PvlContext _context)
            {
                return new PvlLabelWinForms(_context);
            }
        }
    }
}

#endregion ~LorlaRel_DK20_rd4
