/*
 * Backs a toolkit button with a Windows Forms Button and passes its clicks back to the toolkit.
 * doCreate builds the native button, scales its default height by the context's PPIFix, parents it
 * to the context's native parent and subscribes doNativeClick to Click. A native click goes from
 * doNativeClick to doClick, which invokes the stored onClick callback with the master button as
 * its argument. Caption reads and writes the native Text. Each explicit interface member forwards
 * to the internal accessor of the same name, and MetaClass lets the toolkit create this wrapper
 * from a context.
 */
using System;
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
    internal class PvlButtonWinForms : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlButton
    {
        /// <summary>
        /// Callback assigned through fset_OnClick; while it is null, doClick does nothing on a
        /// click.
        /// </summary>
        private LorlaRel.NDK.PVL.DRAROVEL_PvlEvent                   onClick      ;
        protected internal override void doCreate(DRAROVEL_PvlContext _context )
        {
            // Every other member casts nativeObject to Button, so this has to run before any
            // accessor is used. The height is the button's default height times PPIFix, passed
            // through RoundS and cast to int: a default of 23 with PPIFix 1.5 gives 34.5 before
            // rounding.
            nativeObject = new System.Windows.Forms.Button() ;
            ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Height = (int)(LorlaRel.RTL.__Global.RoundS(((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Height * _context.PPIFix));
            ((System.Windows.Forms.Control)nativeObject).Parent = _context.NativeParent as System.Windows.Forms.Control;
            ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Click += new System.EventHandler(doNativeClick);
        }

        internal  void    doClick ( object _sender )
        {
            // The _sender argument is not used; the callback always receives master cast to the
            // toolkit button type.
            if ( onClick != null )
                onClick( (DRAROVEL_PvlControl)((LorlaRel.NDK.PVL.DRAROVEL_PvlButton)master) ) ;
        }

        internal  void    doNativeClick ( object sender, System.EventArgs e )
        {
            var __self = this ;
            // Handler attached to the native Click in doCreate; the Windows Forms sender and event
            // args are dropped here.
            __self.doClick( (DRAROVEL_PvlControl)((LorlaRel.NDK.PVL.DRAROVEL_PvlButton)master) ) ;
        }

        internal  string     fget_Caption (  )
        {
            return ((System.Windows.Forms.ButtonBase)((System.Windows.Forms.Button)nativeObject)).Text        ;
        }

        string     LorlaRel.NDK.PVL.IGIS_PvlButton.fget_Caption (  )
        {
            return fget_Caption(  )                           ;
        }

        internal  void    fset_Caption (  string _value )
        {
            ((System.Windows.Forms.ButtonBase)((System.Windows.Forms.Button)nativeObject)).Text = _value     ;
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlButton.fset_Caption (  string _value )
        {
            fset_Caption( _value ) ;
        }

        internal  bool     fget_Default (  )
        {
            var res                           = false                            ;
            return res                     ;
        }

        bool     LorlaRel.NDK.PVL.IGIS_PvlButton.fget_Default (  )
        {
            return fget_Default(  )                           ;
        }

        internal  void    fset_Default (  bool _value )
        {
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlButton.fset_Default (  bool _value )
        {
            fset_Default( _value ) ;
        }

        internal  DRAROVEL_PvlEvent  fget_OnClick (  )
        {
            return onClick                            ; 
        }

        LorlaRel.NDK.PVL.DRAROVEL_PvlEvent  LorlaRel.NDK.PVL.IGIS_PvlButton.fget_OnClick (  )
        {
            return fget_OnClick(  )                           ;
        }

        internal  void    fset_OnClick (  DRAROVEL_PvlEvent _value )
        {
            onClick                    = _value                                   ;
         }

        void    LorlaRel.NDK.PVL.IGIS_PvlButton.fset_OnClick (  DRAROVEL_PvlEvent _value )
        {
            fset_OnClick( _value ) ;
        }


        /// <summary>
        /// Moves keyboard focus to the native button.
        /// </summary>
        public override void SetFocus (  )
        {
            ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Focus();
        }

        public override PvlNativeWinForms.MetaClass GetMetaClass (  )
        {
            return MetaClass.Instance ;
        }

        /// <inheritdoc />
        public PvlButtonWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }
 
        /// <summary>
        /// The new modifier hides the base metaclass type; the static constructor creates Instance
        /// once, on first use of the type.
        /// </summary>
        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            /// <summary>
            /// Metaclass instance.
            /// </summary>
            public static readonly PvlButtonWinForms.MetaClass Instance ;
 
            /// <inheritdoc />
            protected internal MetaClass() {}

            static MetaClass()
            {
                Instance  = new PvlButtonWinForms.MetaClass() ;
            }

            public override Type ActualType()
            {
                return typeof( PvlButtonWinForms ) ;
            }
            /// <summary>
            /// Builds a new wrapper for the given context, passing the context to the base
            /// constructor.
            /// </summary>
            public override object @new(DRAROVEL_PvlContext _context)
            {
                return new PvlButtonWinForms(_context);
            }
        }
    }
}

#endregion ~LorlaRel_DK20_rd4
