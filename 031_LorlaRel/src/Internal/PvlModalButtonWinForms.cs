/*
 * Backs a toolkit modal button with a Windows Forms Button that is built and wired the same way as
 * PvlButtonWinForms: its height is scaled by PPIFix, it is parented to the context's native
 * parent, and Click is routed through doNativeClick and doClick to onClick. The button members are
 * implemented explicitly for IGIS_PvlButton and forward to protected internal accessors of the
 * same name. GetNativeParent and SetNativeParent read and change the native Parent, so the button
 * can be moved under another Windows Forms control after it has been created.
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
    internal class PvlModalButtonWinForms : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlModalButton
    {
        /// <summary>
        /// Callback for clicks; while it is null, doClick does nothing.
        /// </summary>
        private LorlaRel.NDK.PVL.DRAROVEL_PvlEvent onClick                     ;
        protected internal override void doCreate(DRAROVEL_PvlContext _context )
        {
            // Every other member casts nativeObject to Button, so this has to run first. The
            // height is the default height times PPIFix, passed through RoundS: a default of 23
            // with PPIFix 2.0 gives 46.
            nativeObject = new System.Windows.Forms.Button() ;
            ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Height = (int)(LorlaRel.RTL.__Global.RoundS(((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Height * _context.PPIFix));
            ((System.Windows.Forms.Control)nativeObject).Parent = _context.NativeParent as System.Windows.Forms.Control;
            ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Click += new System.EventHandler(doNativeClick);
        }

        /// <summary>
        /// The callback receives the toolkit modal button (master).
        /// </summary>
        internal  void    doClick ( object _sender )
        {
            // The _sender argument is ignored.
            if ( onClick != null )
                onClick( (DRAROVEL_PvlControl)((LorlaRel.NDK.PVL.DRAROVEL_PvlModalButton)master) ) ;
        }

        /// <summary>
        /// Handler attached to the native Click in doCreate; the Windows Forms sender and event
        /// args are dropped.
        /// </summary>
        internal  void    doNativeClick ( object sender, System.EventArgs e )
        {
            var __self = this ;
            __self.doClick( (DRAROVEL_PvlControl)((LorlaRel.NDK.PVL.DRAROVEL_PvlModalButton)master) ) ;
        }

        /// <summary>
        /// The caption is stored only in the native Text.
        /// </summary>
        protected internal string     fget_Caption (  )
        {
            return ((System.Windows.Forms.ButtonBase)((System.Windows.Forms.Button)nativeObject)).Text        ;
        }

        /// <summary>
        /// Explicit IGIS_PvlButton member; it only forwards to the protected internal accessor.
        /// </summary>
        string     LorlaRel.NDK.PVL.IGIS_PvlButton.fget_Caption (  )
        {
            return fget_Caption(  )                           ;
        }

        protected internal void    fset_Caption (  string _value )
        {
            ((System.Windows.Forms.ButtonBase)((System.Windows.Forms.Button)nativeObject)).Text = _value     ;
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlButton.fset_Caption (  string _value )
        {
            fset_Caption( _value ) ;
        }

        protected internal bool     fget_Default (  )
        {
            var res                           = false                            ;
            return res                     ;
        }

        bool     LorlaRel.NDK.PVL.IGIS_PvlButton.fget_Default (  )
        {
            return fget_Default(  )                           ;
        }

        protected internal void    fset_Default (  bool _value )
        {
        }

        void    LorlaRel.NDK.PVL.IGIS_PvlButton.fset_Default (  bool _value )
        {
            fset_Default( _value ) ;
        }

        protected internal DRAROVEL_PvlEvent  fget_OnClick (  )
        {
            return onClick                            ; 
        }

        LorlaRel.NDK.PVL.DRAROVEL_PvlEvent  LorlaRel.NDK.PVL.IGIS_PvlButton.fget_OnClick (  )
        {
            return fget_OnClick(  )                           ;
        }

        protected internal void    fset_OnClick (  DRAROVEL_PvlEvent _value )
        {
            onClick                    = _value                                   ;
         }

        void    LorlaRel.NDK.PVL.IGIS_PvlButton.fset_OnClick (  DRAROVEL_PvlEvent _value )
        {
            fset_OnClick( _value ) ;
        }

        /// <summary>
        /// Returns the native Parent as an object, which is null while the button has no parent.
        /// </summary>
        protected internal object GetNativeParent() 
        {
            return ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Parent ;
        }

        /// <summary>
        /// Because of the as cast, an argument that is null or not a Windows Forms Control sets
        /// Parent to null, which removes the button from its current parent.
        /// </summary>
        protected internal void SetNativeParent( object _p ) 
        {
            ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Parent = _p as System.Windows.Forms.Control ;
        }

        /// <summary>
        /// Gives keyboard focus to the native button.
        /// </summary>
        public override void SetFocus (  )
        {
            ((System.Windows.Forms.Control)((System.Windows.Forms.Button)nativeObject)).Focus();
        }

        /// <summary>
        /// Returns the shared metaclass singleton used to get the type and construct modal button
        /// wrappers.
        /// </summary>
        public override PvlNativeWinForms.MetaClass GetMetaClass (  )
        {
            return MetaClass.Instance ;
        }

        /// <inheritdoc />
        public PvlModalButtonWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }
 
        /// <summary>
        /// Hides the base metaclass type; the static constructor creates Instance once.
        /// </summary>
        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            /// <summary>
            /// Metaclass instance.
            /// </summary>
            public static readonly PvlModalButtonWinForms.MetaClass Instance ;
 
            /// <inheritdoc />
            protected internal MetaClass() {}

            static MetaClass()
            {
                Instance  = new PvlModalButtonWinForms.MetaClass() ;
            }

            public override Type ActualType()
            {
                return typeof( PvlModalButtonWinForms ) ;
            }
            /// <summary>
            /// Builds a new modal button wrapper for the given context.
            /// </summary>
            public override object @new(DRAROVEL_PvlContext _context)
            {
                return new PvlModalButtonWinForms(_context);
            }
        }
    }
}

#endregion ~LorlaRel_DK20_rd4
