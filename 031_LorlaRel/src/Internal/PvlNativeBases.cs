using System;
using System.Windows.Forms;

using LorlaRel.NDK.PVL;

namespace Internal
{
    /// <summary>
    /// Base of the WinForms objects a PVL context creates by name (controls and tree nodes).
    /// nativeObject holds the WinForms object, master the portable PVL object it serves.
    /// </summary>
    internal class R4T : NativeBase
    {
        public R4T( DRAROVEL_PvlContext _context ) : base( _context )
        {
        }

        /// <summary>
        /// Builds the native object; controls (w4Z) create their WinForms control here.
        /// </summary>
        protected internal virtual void doCreate( DRAROVEL_PvlContext _context )
        {
        }

        public new virtual R4T.MetaClass GetMetaClass()
        {
            return R4T.MetaClass.Instance ;
        }

        public new class MetaClass : NativeBase.MetaClass
        {
            public static readonly new R4T.MetaClass Instance ;

            protected internal MetaClass()
            {
            }

            static MetaClass()
            {
                Instance = new R4T.MetaClass() ;
            }

            public override Type ActualType()
            {
                return typeof( R4T ) ;
            }

            public override object @new( DRAROVEL_PvlContext _context )
            {
                return new R4T( _context ) ;
            }
        }
    }

    /// <summary>
    /// Base of the WinForms windows behind PVL forms (modal forms and wizards).
    /// </summary>
    internal class U4I : Form
    {
        /// <summary>Screen PPI of the window.</summary>
        protected internal int O6u4 ;
        /// <summary>PPI fix: PPI / 96.</summary>
        protected internal float d6uK ;
        /// <summary>Nesting count of the redraw lock.</summary>
        protected internal int k6u0 ;
        /// <summary>The PVL form this window serves.</summary>
        protected internal DRAROVEL_PvlGenericFormAbstract M6u5 ;
        /// <summary>The owner (parent) control.</summary>
        protected internal Control H6uh ;
        /// <summary>True once the window is initialized.</summary>
        protected internal bool T6ug ;

        public U4I()
        {
            O6u4 = 96 ;
            d6uK = 1 ;
        }
    }
}
