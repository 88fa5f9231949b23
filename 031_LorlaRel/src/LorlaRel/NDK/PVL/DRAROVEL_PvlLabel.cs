/*
 * Wraps a label object made by the platform layer behind properties for caption, focus target,
 * font and alignment. When the control is created, doCreate asks the context's platform object for
 * an object of kind "Label" and keeps it in oPlatform. Every getter and setter after that casts
 * oPlatform to IGIS_PvlLabel and forwards one call, so this class stores none of these values
 * itself. Public properties call the internal fget_/fset_ routines, and the explicit IGIS_PvlLabel
 * members route back to those same routines, so both entry points behave alike. A shared MetaClass
 * singleton reports the type and builds new instances.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Declares no fields of its own; each property value read or written here comes from, or goes
    /// to, the platform object held in oPlatform.
    /// </summary>
    public class DRAROVEL_PvlLabel : DRAROVEL_PvlControl,
                                 IGIS_PvlLabel
    {
        #region DRAROVEL_PvlControl virtual

            /// <inheritdoc from="DRAROVEL_PvlControl:doCreate" />
            protected internal override void doCreate( DRAROVEL_PvlContext _context )
            {
                // The kind string "Label" is passed along with this wrapper. The returned object
                // must implement IGIS_PvlLabel, or every later property access fails in the cast
                // inside okCd.
                oPlatform = _context.oPlatform.CreateObject(
                    this,
                    "Label"
                );
            }

            /// <inheritdoc from="DRAROVEL_PvlControl:initControl" />
            protected internal override void initControl()
            {
                // o is only an alias for this; the assignment below goes through the public
                // Caption setter.
                var o = this;

                // The default caption is the class name written as a literal, so renaming the
                // class leaves this text unchanged. The setter forwards straight to the platform
                // object, so oPlatform must already be set when initControl runs; if it is null,
                // the cast yields null and the call throws NullReferenceException.
                o.Caption = "DRAROVEL_PvlLabel";

                // Base initialization runs after the caption is set here, whereas Edit and Memo
                // call the base first and clear their text afterwards.
                base.initControl();
            }

        #endregion DRAROVEL_PvlControl virtual

        #region IGIS_PvlLabel

            /// <summary>
            /// Declared new, so it hides the base member of the same name. Code holding this object
            /// as a DRAROVEL_PvlLabel gets the IGIS_PvlLabel view, while code holding it as the
            /// base type reaches the base version instead.
            /// </summary>
            internal new virtual IGIS_PvlLabel okCd()
            {
                // This is a direct cast. An object that lacks IGIS_PvlLabel raises
                // InvalidCastException on each call, and a null oPlatform yields null, which fails
                // at the first member call.
                return (IGIS_PvlLabel)oPlatform;
            }

            /// <summary>
            ///   Platform specific control.
            /// </summary>
            internal new virtual IGIS_PvlLabel PlatformControl
            {
                // Casts again on every access rather than caching, so a replaced oPlatform takes
                // effect at once.
                get { return okCd(); }
            }

            // property access routines

            internal string fget_Caption()
            {
                // Returns the platform object's caption unchanged. Nothing is cached, so two reads
                // can differ if the platform side changed in between.
                string result = PlatformControl.fget_Caption();
                return result;
            }

            /// <summary>
            /// Explicit interface members can be reached only through an IGIS_PvlLabel reference.
            /// Each one calls the matching internal routine, so interface callers and the public
            /// properties share one code path.
            /// </summary>
            string IGIS_PvlLabel.fget_Caption()
            {
                return this.fget_Caption();
            }

            internal void fset_Caption( string
                           _value )
            {
                // There is no null or empty check here; the value is handed over as is.
                PlatformControl.fset_Caption  ( _value );
            }

            void IGIS_PvlLabel.fset_Caption( string
                        _value )
            {
                this.fset_Caption(
                        _value
                );
            }

            internal DRAROVEL_PvlControl fget_FocusControl()
            {
                // The focus target is whatever control the platform object returns; this class
                // keeps no reference of its own.
                DRAROVEL_PvlControl result = PlatformControl.fget_FocusControl();
                return result;
            }

            DRAROVEL_PvlControl IGIS_PvlLabel.fget_FocusControl()
            {
                return this.fget_FocusControl();
            }

            internal void fset_FocusControl( DRAROVEL_PvlControl
                           _value )
            {
                PlatformControl.fset_FocusControl  ( _value );
            }

            void IGIS_PvlLabel.fset_FocusControl( DRAROVEL_PvlControl
                        _value )
            {
                this.fset_FocusControl(
                        _value
                );
            }

            internal int fget_FontSize()
            {
                // No range check on font size exists in this class, so zero or negative values
                // reach the platform object unchanged.
                int result = PlatformControl.fget_FontSize();
                return result;
            }

            int IGIS_PvlLabel.fget_FontSize()
            {
                return this.fget_FontSize();
            }

            internal void fset_FontSize( int
                           _value )
            {
                PlatformControl.fset_FontSize  ( _value );
            }

            void IGIS_PvlLabel.fset_FontSize( int
                        _value )
            {
                this.fset_FontSize(
                        _value
                );
            }

            internal DRAROVEL_FontStyle fget_FontStyle()
            {
                DRAROVEL_FontStyle result = PlatformControl.fget_FontStyle();
                return result;
            }

            DRAROVEL_FontStyle IGIS_PvlLabel.fget_FontStyle()
            {
                return this.fget_FontStyle();
            }

            internal void fset_FontStyle( DRAROVEL_FontStyle
                           _value )
            {
                PlatformControl.fset_FontStyle  ( _value );
            }

            void IGIS_PvlLabel.fset_FontStyle( DRAROVEL_FontStyle
                        _value )
            {
                this.fset_FontStyle(
                        _value
                );
            }

            internal string fget_FontFamily()
            {
                string result = PlatformControl.fget_FontFamily();
                return result;
            }

            string IGIS_PvlLabel.fget_FontFamily()
            {
                return this.fget_FontFamily();
            }

            internal void fset_FontFamily( string
                           _value )
            {
                PlatformControl.fset_FontFamily  ( _value );
            }

            void IGIS_PvlLabel.fset_FontFamily( string
                        _value )
            {
                this.fset_FontFamily(
                        _value
                );
            }

            internal DRAROVEL_PvlLabelTextAlignment fget_Alignment()
            {
                // Alignment is read from the platform object each time; no copy is kept here.
                DRAROVEL_PvlLabelTextAlignment result = PlatformControl.fget_Alignment();
                return result;
            }

            DRAROVEL_PvlLabelTextAlignment IGIS_PvlLabel.fget_Alignment()
            {
                return this.fget_Alignment();
            }

            internal void fset_Alignment( DRAROVEL_PvlLabelTextAlignment
                           _value )
            {
                PlatformControl.fset_Alignment  ( _value );
            }

            void IGIS_PvlLabel.fset_Alignment( DRAROVEL_PvlLabelTextAlignment
                        _value )
            {
                this.fset_Alignment(
                        _value
                );
            }

        #endregion IGIS_PvlLabel

        #region Properties

            // property setters and getters

            public string Caption
            {
                // Both get and set go through fget_Caption/fset_Caption rather than
                // PlatformControl directly, so one change to those routines covers this property
                // and the interface together.
                get
                {
                    return
                        fget_Caption();
                }
                set
                {
                    fset_Caption(
                        value
                        );
                }
            }

            public DRAROVEL_PvlControl FocusControl
            {
                get
                {
                    return
                        fget_FocusControl();
                }
                // Null is passed on to fset_FocusControl unchanged; nothing here checks it.
                set
                {
                    fset_FocusControl(
                        value
                        );
                }
            }

            public DRAROVEL_PvlLabelTextAlignment Alignment
            {
                get
                {
                    return
                        fget_Alignment();
                }
                set
                {
                    fset_Alignment(
                        value
                        );
                }
            }

            public DRAROVEL_FontStyle FontStyle
            {
                get
                {
                    return
                        fget_FontStyle();
                }
                set
                {
                    fset_FontStyle(
                        value
                        );
                }
            }

            public int FontSize
            {
                get
                {
                    return
                        fget_FontSize();
                }
                set
                {
                    fset_FontSize(
                        value
                        );
                }
            }

            public string FontFamily
            {
                get
                {
                    return
                        fget_FontFamily();
                }
                set
                {
                    fset_FontFamily(
                        value
                        );
                }
            }

        #endregion Properties

        #region constructor

        /// <summary>
        /// Create new object.
        /// </summary>
        /// <param name="_context">
        ///   parent context
        /// </param>
        public DRAROVEL_PvlLabel( DRAROVEL_PvlContext _context
                            ) : base ( _context
                                     )
        {
        }

        #endregion constructor

        #region MetaClass

            /// <inheritdoc from="DRAROVEL_PvlControl:GetMetaClass" />
            public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
            {
                // Every label returns the same Instance object, created once in the static
                // constructor.
                return DRAROVEL_PvlLabel.MetaClass.Instance;
            }

            /// <summary>
            ///   MetaClass for DRAROVEL_PvlLabel.
            /// </summary>
            public new class MetaClass : DRAROVEL_PvlControl.MetaClass
            {
                /// <summary>
                ///   Instance on a DRAROVEL_PvlLabel.MetaClass.
                /// </summary>
                public static readonly DRAROVEL_PvlLabel.MetaClass Instance;

                /// <summary>
                ///   Initializes new instance of the MetaClass.
                /// </summary>
                protected internal MetaClass()
                {
                    // nothing special here
                }

                /// <summary>
                /// Runs once, before MetaClass is first used, so Instance is set before
                /// GetMetaClass can return it; readonly keeps it from being replaced later.
                /// </summary>
                static MetaClass()
                {
                    // create a single instance of MetaClass
                    Instance = new DRAROVEL_PvlLabel.MetaClass();
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:ActualType" />
                public override Type ActualType()
                {
                    // Reports the wrapper type, not the platform object's type.
                    return typeof(DRAROVEL_PvlLabel);
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:new" />
                public object @new( DRAROVEL_PvlContext _context )
                {
                    // Builds a fresh label for the given context through the public constructor,
                    // which hands the context to the base constructor.
                    return new DRAROVEL_PvlLabel( _context );
                }
            }
        #endregion MetaClass

    }
}
