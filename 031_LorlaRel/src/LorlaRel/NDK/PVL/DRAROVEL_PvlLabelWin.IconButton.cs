/*
 * Shows a clickable icon button that keeps two kinds of state. The icon list, icon index, icon
 * size and stay-pressed flag are kept in fields of this class, while the pushed state and click
 * handler live in a platform object of kind "IconButton". Setters for the three icon fields store
 * the value and then call DoRedraw, so changing them repaints the button; StayPressed only stores
 * its flag. The icon size getter fills in 16 while the field is still zero. Pushed and OnClick go
 * through PlatformControl, which casts oPlatform to IGIS_PvlIconButton on each access.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    ///   Icon Button.
    /// </summary>
    public class DRAROVEL_PvlIconButton : DRAROVEL_PvlControl,
                                      IGIS_PvlIconButton
    {

        #region private

            // for internal use

            internal DRAROVEL_PvlIconsList
                            FIconsList;

            /// <summary>
            /// Not range-checked against the icon list; any int can be stored.
            /// </summary>
            internal int    FIconIndex;

            /// <summary>
            /// Zero means not yet set: fget_IconSize replaces it with 16 on the first read.
            /// </summary>
            internal int    FIconSize;

            /// <summary>
            /// Changed only through StayPressed; writing it neither redraws the button nor reaches
            /// the platform object.
            /// </summary>
            internal bool   FStayPressed;

        #endregion private

        #region DRAROVEL_PvlControl virtual

            /// <inheritdoc from="DRAROVEL_PvlControl:doCreate" />
            protected internal override void doCreate( DRAROVEL_PvlContext _context )
            {
                // The result must implement IGIS_PvlIconButton, or Pushed and OnClick fail in the
                // cast inside okCd. The icon fields do not use the platform object.
                oPlatform = _context.oPlatform.CreateObject(
                    this,
                    "IconButton"
                );
            }

        #endregion DRAROVEL_PvlControl virtual

        #region IGIS_Control

            /// <summary>
            /// Hides the base okCd with new; through a base-typed reference, the base member runs
            /// instead.
            /// </summary>
            internal new virtual IGIS_PvlIconButton okCd()
            {
                return (IGIS_PvlIconButton)oPlatform;
            }

            /// <summary>
            ///   Platform specific control.
            /// </summary>
            internal new virtual IGIS_PvlIconButton PlatformControl
            {
                get { return okCd(); }
            }

            // property access routines

            protected internal virtual DRAROVEL_PvlIconsList fget_IconsList()
            {
                // Returns the stored list, which is null until one is assigned.
                DRAROVEL_PvlIconsList result = FIconsList;
                return result;
            }

            protected internal virtual void fset_IconsList( DRAROVEL_PvlIconsList
                          _value )
            {
                // The field is written before DoRedraw, so the redraw sees the new list.
                FIconsList = _value;
                DoRedraw();
            }

            protected internal virtual int fget_IconIndex()
            {
                int result = FIconIndex;
                return result;
            }

            protected internal virtual void fset_IconIndex( int
                           _value )
            {
                // There is no bounds check: an index beyond the list's size is stored and redrawn
                // as given.
                FIconIndex = _value;
                DoRedraw();
            }

            protected internal virtual int fget_IconSize()
            {
                // Lazy default: a stored 0 becomes 16 and is written back. For example, after
                // IconSize = 0, reading IconSize gives 16, and the field now holds 16.
                if ( FIconSize == 0 )
                    FIconSize = 16;

                int result = FIconSize;
                return result;
            }

            protected internal virtual void fset_IconSize( int
                           _value )
            {
                // Negative values are stored as given. Only 0 is replaced, and only on the next
                // read.
                FIconSize = _value;
                DoRedraw();
            }

            protected internal bool fget_Pushed(
                        )
            {
                // Pushed is read from the platform object, not from a field here.
                bool result = PlatformControl.fget_Pushed();
                return result;
            }

            bool IGIS_PvlIconButton.fget_Pushed(
                        )
            {
                return this.fget_Pushed();
            }

            protected internal void fset_Pushed( bool
                           _value )
            {
                // This setter does not call DoRedraw, unlike the icon field setters.
                PlatformControl.fset_Pushed(
                        _value
                                     );
            }

            void IGIS_PvlIconButton.fset_Pushed( bool
                        _value )
            {
                this.fset_Pushed(
                        _value
                );
            }


        #endregion IGIS_Control

        #region IGIS_PvlIconButton

            protected internal DRAROVEL_PvlEvent fget_OnClick(
                        )
            {
                DRAROVEL_PvlEvent result = PlatformControl.fget_OnClick();
                return result;
            }

            DRAROVEL_PvlEvent IGIS_PvlIconButton.fget_OnClick(
                        )
            {
                return this.fget_OnClick();
            }

            protected internal void fset_OnClick( DRAROVEL_PvlEvent
                           _value )
            {
                // The click handler is stored on the platform object; assigning hands over one
                // handler and nothing here chains it with an earlier one.
                PlatformControl.fset_OnClick(
                        _value
                                     );
            }

            void IGIS_PvlIconButton.fset_OnClick( DRAROVEL_PvlEvent
                        _value )
            {
                this.fset_OnClick(
                        _value
                );
            }

        #endregion IGIS_PvlIconButton

        #region Properties

            /// <summary>
            ///   Icons list to be displayed on a button.
            /// </summary>
            public DRAROVEL_PvlIconsList IconsList
            {
                get
                {
                    return
                        fget_IconsList();
                }
                set
                {
                    fset_IconsList(
                        value
                        );
                }
            }

            public int IconIndex
            {
                get
                {
                    return
                        fget_IconIndex();
                }
                set
                {
                    fset_IconIndex(
                        value
                        );
                }
            }

            /// <summary>
            ///   Icon size.
            /// </summary>
            public int IconSize
            {
                get
                {
                    return
                        fget_IconSize();
                }
                set
                {
                    fset_IconSize(
                        value
                        );
                }
            }

            /// <summary>
            ///   Determines if the button should stay pressed after
            ///   a click. If set to <c>true</c> a user will have to
            ///   manually reset the button.
            /// </summary>
            public bool StayPressed
            {
                // Plain field access: neither the getter nor the setter touches the platform
                // object.
                get
                {
                    return FStayPressed;
                }
                set
                {
                    FStayPressed = value;
                }
            }

            public bool Pushed
            {
                get
                {
                    return
                        fget_Pushed();
                }
                set
                {
                    fset_Pushed(
                        value
                        );
                }
            }

            public DRAROVEL_PvlEvent OnClick
            {
                get
                {
                    return
                        fget_OnClick();
                }
                set
                {
                    fset_OnClick(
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
        public DRAROVEL_PvlIconButton( DRAROVEL_PvlContext _context
                                 ) : base ( _context
                                          )
        {
        }

        #endregion constructor

        #region MetaClass

            /// <inheritdoc from="DRAROVEL_PvlControl:GetMetaClass" />
            public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
            {
                // All icon buttons share the one Instance from the static constructor.
                return DRAROVEL_PvlIconButton.MetaClass.Instance;
            }

            /// <summary>
            ///   MetaClass for DRAROVEL_PvlIconButton.
            /// </summary>
            public new class MetaClass : DRAROVEL_PvlControl.MetaClass
            {
                /// <summary>
                ///   Instance on a DRAROVEL_PvlIconButton.MetaClass.
                /// </summary>
                public static readonly DRAROVEL_PvlIconButton.MetaClass Instance;

                /// <summary>
                ///   Initializes new instance of the MetaClass.
                /// </summary>
                protected internal MetaClass()
                {
                    // nothing special here
                }

                /// <summary>
                /// Runs once, before MetaClass is first used, setting the readonly Instance.
                /// </summary>
                static MetaClass()
                {
                    // create a single instance of MetaClass
                    Instance = new DRAROVEL_PvlIconButton.MetaClass();
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:ActualType" />
                public override Type ActualType()
                {
                    // Names the wrapper type, not the platform object's.
                    return typeof(DRAROVEL_PvlIconButton);
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:new" />
                public object @new( DRAROVEL_PvlContext _context )
                {
                    // Creates a fresh icon button; its icon fields start at null, 0 and false
                    // until assigned.
                    return new DRAROVEL_PvlIconButton( _context );
                }
            }
        #endregion MetaClass
    }

}
