/*
 * Backs a toolkit icon button with a Windows Forms CheckBox drawn as a push button, so the control
 * can hold a pressed state. doCreate builds and parents the checkbox, scales its height by PPIFix
 * and hooks Click to doNativeClick. DoRedraw renders the master's current icon from IconsList into
 * a bitmap sized by IconSize and CanvasScale and puts a copy of it on the checkbox as its Image.
 * On each click doClick clears the checked state unless the master's StayPressed is set, then
 * calls onClick with the master. Pushed reads and writes Checked directly.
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
    internal class PvlIconButtonWinForms : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlIconButton
    {
        /// <summary>
        /// Callback invoked by doClick after the pressed state has been settled; a null value skips
        /// the call.
        /// </summary>
        private LorlaRel.NDK.PVL.DRAROVEL_PvlEvent                    onClick              ;
        protected internal override void doCreate(DRAROVEL_PvlContext _context )
        {
            // Appearance.Button makes the checkbox draw as a push button that stays down while
            // Checked is true, which is what Pushed and StayPressed act on. Text and Appearance
            // are set before the Height is read and scaled by PPIFix.
            nativeObject = new System.Windows.Forms.CheckBox() {
                Text = "for height calculations",
                Appearance = System.Windows.Forms.Appearance.Button
            };
            ((System.Windows.Forms.Control)((System.Windows.Forms.CheckBox)nativeObject)).Height = (int)(LorlaRel.RTL.__Global.RoundS(((System.Windows.Forms.Control)((System.Windows.Forms.CheckBox)nativeObject)).Height * _context.PPIFix));
            ((System.Windows.Forms.Control)nativeObject).Parent = _context.NativeParent as System.Windows.Forms.Control;
            ((System.Windows.Forms.Control)((System.Windows.Forms.CheckBox)nativeObject)).Click += new System.EventHandler(doNativeClick);
        }

        public override void DoRedraw (  )
        {
            // With no icon list, or a null entry at IconIndex, nothing is drawn and the Image set
            // by an earlier redraw stays on the checkbox.
            if ( ((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master).IconsList == null )
                return ;
            LorlaRel.NDK.DRAROVEL_SymbolAbstract  _symbol                            ;
            _symbol                    = ((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master).IconsList[ ((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master).IconIndex]  ;
            if ( _symbol == null )
                return                                                           ;

            LorlaRel.NDK.DRAROVEL_Bitmap _bmp                                        ;
            // The bitmap is square, with an edge of IconSize times CanvasScale after RoundS: an
            // IconSize of 16 with CanvasScale 1.5 gives 24 by 24 pixels.
            _bmp                       = new LorlaRel.NDK.DRAROVEL_Bitmap( (int)(LorlaRel.RTL.__Global.RoundS( ((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master).IconSize * context.CanvasScale )), (int)(LorlaRel.RTL.__Global.RoundS( ((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master).IconSize * context.CanvasScale )) ) ;
            LorlaRel.NDK.DRAROVEL_Color _clr                                         ;
            // A disabled button draws its glyph in the system gray text colour instead of the
            // control text colour; Enabled is also passed to DrawGlyph.
            if ( ((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master).Enabled )
                _clr                       = LorlaRel.RTL.__Global.GISColor( System.Drawing.SystemColors.ControlText ) ;
            else
                _clr                       = LorlaRel.RTL.__Global.GISColor( System.Drawing.SystemColors.GrayText )    ;

            // The glyph is drawn at the context PPI. The native bitmap is then cloned before it is
            // assigned to Image, so the checkbox holds its own Bitmap object rather than the one
            // inside _bmp.
            _bmp.DrawGlyph ( _symbol, context.PPI, _clr, ((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master).Enabled ) ;

            ((System.Windows.Forms.ButtonBase)((System.Windows.Forms.CheckBox)nativeObject)).Image = (System.Drawing.Image)( ((System.Drawing.Image)(((System.Drawing.Bitmap)(_bmp.NativeBitmap)))).Clone() as System.Drawing.Bitmap ) ;
        } 

        internal  void    doClick ( object _sender )
        {
            // A Windows Forms checkbox with AutoCheck toggles Checked before it raises Click, so
            // clearing Checked here makes a button without StayPressed spring back up after each
            // click; with StayPressed the toggled state is kept.
            if ( !((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)((LorlaRel.NDK.PVL.DRAROVEL_PvlControl)master)) ).StayPressed )
                ((System.Windows.Forms.CheckBox)nativeObject).Checked               = false                                                ;
            if ( onClick != null )
                onClick( (DRAROVEL_PvlControl)((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master) ) ;
        }

        internal  void    doNativeClick ( object sender, System.EventArgs e )
        {
            var __self = this ;
            // Handler attached to the native Click in doCreate; the Windows Forms sender and event
            // args are dropped.
            __self.doClick( (DRAROVEL_PvlControl)((LorlaRel.NDK.PVL.DRAROVEL_PvlIconButton)master) ) ;
        }

        /// <summary>
        /// Pushed mirrors the checkbox Checked state, which doClick may have cleared after a click.
        /// </summary>
        internal  bool     fget_Pushed (  )
        {
            return ((System.Windows.Forms.CheckBox)nativeObject).Checked        ;
        }

        bool     LorlaRel.NDK.PVL.IGIS_PvlIconButton.fget_Pushed (  )
        {
            return fget_Pushed(  )                           ;
        }

        /// <summary>
        /// Setting Checked from code does not raise Click, so neither doClick nor onClick runs and
        /// StayPressed is not applied.
        /// </summary>
        internal  void    fset_Pushed (  bool _value )
        {
            ((System.Windows.Forms.CheckBox)nativeObject).Checked               = _value                                               ;
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlIconButton.fset_Pushed (  bool _value )
        {
            fset_Pushed( _value ) ;
        }

        internal  DRAROVEL_PvlEvent  fget_OnClick (  )
        {
            return onClick                            ; 
        }

        LorlaRel.NDK.PVL.DRAROVEL_PvlEvent  LorlaRel.NDK.PVL.IGIS_PvlIconButton.fget_OnClick (  )
        {
            return fget_OnClick(  )                           ;
        }

        internal  void    fset_OnClick (  DRAROVEL_PvlEvent _value )
        {
            onClick                    = _value                                   ;
         }

        void    LorlaRel.NDK.PVL.IGIS_PvlIconButton.fset_OnClick (  DRAROVEL_PvlEvent _value )
        {
            fset_OnClick( _value ) ;
        }


        public override void SetFocus (  )
        {
        }

        /// <summary>
        /// Returns the shared metaclass singleton that the toolkit uses to get the type and
        /// construct wrappers.
        /// </summary>
        public override PvlNativeWinForms.MetaClass GetMetaClass (  )
        {
            return MetaClass.Instance ;
        }

        /// <inheritdoc />
        public PvlIconButtonWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }

        /// <summary>
        /// Hides the base metaclass type; the static constructor creates Instance once.
        /// </summary>
        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            /// <summary>
            /// Metaclass instance.
            /// </summary>
            public static readonly PvlIconButtonWinForms.MetaClass Instance ;
 
            /// <inheritdoc />
            protected internal MetaClass() {}

            static MetaClass()
            {
                Instance  = new PvlIconButtonWinForms.MetaClass() ;
            }

            public override Type ActualType()
            {
                return typeof( PvlIconButtonWinForms ) ;
            }
            /// <summary>
            /// Builds a new icon button wrapper for the given context.
            /// </summary>
            public override object @new(DRAROVEL_PvlContext _context)
            {
                return new PvlIconButtonWinForms(_context);
            }
        }
    }
}
#endregion ~LorlaRel_DK20_rd4
