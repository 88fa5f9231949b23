using System;
using System.Windows.Forms;

using LorlaRel.NDK.PVL;

namespace Internal
{
    /// <summary>
    /// Base of the WinForms objects a PVL context creates by name (controls and tree nodes).
    /// nativeObject holds the WinForms object, master the portable PVL object it serves.
    /// </summary>
    internal class PvlNativeWinForms : NativeBase
    {
        public PvlNativeWinForms( DRAROVEL_PvlContext _context ) : base( _context )
        {
        }

        /// <summary>
        /// Builds the native object; controls (PvlControlWinForms) create their WinForms control here.
        /// </summary>
        protected internal virtual void doCreate( DRAROVEL_PvlContext _context )
        {
        }

        public new virtual PvlNativeWinForms.MetaClass GetMetaClass()
        {
            return PvlNativeWinForms.MetaClass.Instance ;
        }

        public new class MetaClass : NativeBase.MetaClass
        {
            public static readonly new PvlNativeWinForms.MetaClass Instance ;

            protected internal MetaClass()
            {
            }

            static MetaClass()
            {
                Instance = new PvlNativeWinForms.MetaClass() ;
            }

            public override Type ActualType()
            {
                return typeof( PvlNativeWinForms ) ;
            }

            public override object @new( DRAROVEL_PvlContext _context )
            {
                return new PvlNativeWinForms( _context ) ;
            }
        }
    }

    /// <summary>
    /// Base of the WinForms windows behind PVL forms (modal forms and wizards).
    /// </summary>
    internal class PvlFormWindowBase : Form
    {
        /// <summary>Screen PPI of the window.</summary>
        protected internal int Ppi ;
        /// <summary>PPI fix: PPI / 96.</summary>
        protected internal float PpiFix ;
        /// <summary>Nesting count of the redraw lock.</summary>
        protected internal int RedrawLockCount ;
        /// <summary>The PVL form this window serves.</summary>
        protected internal DRAROVEL_PvlGenericFormAbstract PvlForm ;
        /// <summary>The owner (parent) control.</summary>
        protected internal Control OwnerControl ;
        /// <summary>True once the window is initialized.</summary>
        protected internal bool IsInitialized ;

        public PvlFormWindowBase()
        {
            Ppi = 96 ;
            PpiFix = 1 ;
        }
    }
}
