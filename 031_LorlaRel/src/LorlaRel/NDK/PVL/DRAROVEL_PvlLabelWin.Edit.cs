/*
 * Provides a single-line text entry control whose text, selection range, selected text and click,
 * change and key handlers are all held by a platform object of kind "Edit". doCreate fetches that
 * object from the context into oPlatform, and initControl runs the base setup and then empties the
 * text. From then on, each routine casts oPlatform to IGIS_PvlEdit and forwards one call. Public
 * properties use the protected internal fget_/fset_ routines, and the explicit IGIS_PvlEdit
 * members call back into those same routines. Unlike the combo box routines, these are not
 * virtual, so a subclass cannot change them by overriding.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    ///  Edit.
    ///  <para>
    ///  A box in which a user can enter or edit text.
    ///  </para>
    /// </summary>
    public class DRAROVEL_PvlEdit : DRAROVEL_PvlControl,
                                IGIS_PvlEdit
    {

        #region DRAROVEL_PvlContext virtual

            /// <inheritdoc from="DRAROVEL_PvlControl:doCreate" />
            protected internal override void doCreate( DRAROVEL_PvlContext _context )
            {
                // The result must implement IGIS_PvlEdit, or each later access fails in the cast
                // inside okCd.
                oPlatform = _context.oPlatform.CreateObject(
                    this,
                    "Edit"
                );
            }

            /// <inheritdoc from="DRAROVEL_PvlControl:initControl" />
            protected internal override void initControl()
            {
                // o only aliases this; the assignment below uses the public Text setter.
                var o = this;

                // Base setup runs first here; the label sets its caption before its base call, but
                // this control clears its text after it.
                base.initControl();

                // Setting Text to an empty string means the control starts empty. The call
                // forwards to the platform object, so oPlatform must already be assigned, or the
                // call throws NullReferenceException.
                o.Text = "";
            }

        #endregion DRAROVEL_PvlContext virtual

        #region private

            /// <summary>
            /// Declared new so that, within this class, PlatformControl yields the IGIS_PvlEdit
            /// view; a base-typed reference still reaches the base member.
            /// </summary>
            internal new virtual IGIS_PvlEdit okCd()
            {
                // An object lacking IGIS_PvlEdit throws InvalidCastException on every access. A
                // null oPlatform casts to null and fails at the first member call.
                return (IGIS_PvlEdit)oPlatform;
            }

            /// <summary>
            ///   Platform specific control.
            /// </summary>
            internal new virtual IGIS_PvlEdit PlatformControl
            {
                get { return okCd(); }
            }


            // property access routines

            protected internal string fget_Text(
                        )
            {
                // Returns the platform object's current text; nothing is cached in this class.
                string result = PlatformControl.fget_Text();
                return result;
            }

            /// <summary>
            /// Reachable only through an IGIS_PvlEdit reference. It forwards to the non-virtual
            /// routine, so interface and property callers share one path.
            /// </summary>
            string IGIS_PvlEdit.fget_Text(
                        )
            {
                return this.fget_Text();
            }

            protected internal void fset_Text( string
                           _value )
            {
                // Null is passed on as is; no check happens here.
                PlatformControl.fset_Text(
                        _value
                                         );
            }

            void IGIS_PvlEdit.fset_Text( string
                        _value )
            {
                this.fset_Text(
                        _value
                );
            }

            protected internal int fget_SelectionStart(
                        )
            {
                // Start and length come from two separate platform calls; this class does not read
                // them as one pair.
                int result = PlatformControl.fget_SelectionStart();
                return result;
            }

            int IGIS_PvlEdit.fget_SelectionStart(
                        )
            {
                return this.fget_SelectionStart();
            }

            protected internal void fset_SelectionStart( int
                           _value )
            {
                // There is no check against the text length. With text "abc", a start of 5 is
                // still forwarded as 5.
                PlatformControl.fset_SelectionStart(
                        _value
                                            );
            }

            void IGIS_PvlEdit.fset_SelectionStart( int
                        _value )
            {
                this.fset_SelectionStart(
                        _value
                );
            }

            protected internal int fget_SelectionLength(
                        )
            {
                int result = PlatformControl.fget_SelectionLength();
                return result;
            }

            int IGIS_PvlEdit.fget_SelectionLength(
                        )
            {
                return this.fget_SelectionLength();
            }

            protected internal void fset_SelectionLength( int
                           _value )
            {
                // Length is forwarded on its own; setting it leaves the start value to the
                // platform object.
                PlatformControl.fset_SelectionLength(
                        _value
                                            );
            }

            void IGIS_PvlEdit.fset_SelectionLength( int
                        _value )
            {
                this.fset_SelectionLength(
                        _value
                );
            }

            protected internal string fget_SelectedText(
                        )
            {
                // Selected text comes only from the platform object, and there is no setter to
                // replace it.
                string result = PlatformControl.fget_SelectedText();
                return result;
            }

            string IGIS_PvlEdit.fget_SelectedText(
                        )
            {
                return this.fget_SelectedText();
            }

            protected internal DRAROVEL_PvlEvent fget_OnChange(
                        )
            {
                // Handlers are stored on the platform object, not here; this returns what that
                // object holds.
                DRAROVEL_PvlEvent result = PlatformControl.fget_OnChange();
                return result;
            }

            DRAROVEL_PvlEvent IGIS_PvlEdit.fget_OnChange(
                        )
            {
                return this.fget_OnChange();
            }

            protected internal void fset_OnChange( DRAROVEL_PvlEvent
                           _value )
            {
                // Assignment hands a single handler to the platform object; nothing here combines
                // it with one set earlier.
                PlatformControl.fset_OnChange(
                        _value
                                              );
            }

            void IGIS_PvlEdit.fset_OnChange( DRAROVEL_PvlEvent
                        _value )
            {
                this.fset_OnChange(
                        _value
                );
            }

            protected internal DRAROVEL_PvlEvent fget_OnClick(
                        )
            {
                // The click handler is a separate value from the change handler; both are kept on
                // the platform object.
                DRAROVEL_PvlEvent result = PlatformControl.fget_OnClick();
                return result;
            }

            DRAROVEL_PvlEvent IGIS_PvlEdit.fget_OnClick(
                        )
            {
                return this.fget_OnClick();
            }

            protected internal void fset_OnClick( DRAROVEL_PvlEvent
                           _value )
            {
                PlatformControl.fset_OnClick(
                        _value
                                             );
            }

            void IGIS_PvlEdit.fset_OnClick( DRAROVEL_PvlEvent
                        _value )
            {
                this.fset_OnClick(
                        _value
                );
            }

            protected internal DRAROVEL_PvlKeyEvent fget_OnKeyDown(
                        )
            {
                // Key-down and key-press handlers use different delegate types,
                // DRAROVEL_PvlKeyEvent and DRAROVEL_PvlKeyPressEvent, so one cannot be assigned in
                // place of the other.
                DRAROVEL_PvlKeyEvent result = PlatformControl.fget_OnKeyDown();
                return result;
            }

            DRAROVEL_PvlKeyEvent IGIS_PvlEdit.fget_OnKeyDown(
                        )
            {
                return this.fget_OnKeyDown();
            }

            protected internal void fset_OnKeyDown( DRAROVEL_PvlKeyEvent
                           _value )
            {
                PlatformControl.fset_OnKeyDown(
                        _value
                                               );
            }

            void IGIS_PvlEdit.fset_OnKeyDown( DRAROVEL_PvlKeyEvent
                        _value )
            {
                this.fset_OnKeyDown(
                        _value
                );
            }

            protected internal DRAROVEL_PvlKeyPressEvent fget_OnKeyPress(
                        )
            {
                DRAROVEL_PvlKeyPressEvent result = PlatformControl.fget_OnKeyPress();
                return result;
            }

            DRAROVEL_PvlKeyPressEvent IGIS_PvlEdit.fget_OnKeyPress(
                        )
            {
                return this.fget_OnKeyPress();
            }

            protected internal void fset_OnKeyPress( DRAROVEL_PvlKeyPressEvent
                           _value )
            {
                // Forwarded unchanged, like the other handler setters; this class adds no
                // filtering of keys.
                PlatformControl.fset_OnKeyPress(
                        _value
                                                );
            }

            void IGIS_PvlEdit.fset_OnKeyPress( DRAROVEL_PvlKeyPressEvent
                        _value )
            {
                this.fset_OnKeyPress(
                        _value
                );
            }

        #endregion private

        #region methods

            /// <summary>
            ///  Set font specific for alarm purposes.
            /// </summary>
            public void SetFontAlarm()
            {
                // The font choice is left to the platform object. This class records no flag
                // saying which font is active, so callers must track it if they need to know.
                PlatformControl.SetFontAlarm(
                                            );
            }

            /// <summary>
            ///  Set font specific for standard purposes.
            /// </summary>
            public void SetFontDefault()
            {
                // Counterpart of SetFontAlarm. Neither call checks which font is current, so
                // repeating either one forwards it again.
                PlatformControl.SetFontDefault(
                                              );
            }

        #endregion methods

        #region Properties

            /// <summary>
            ///  Content of the edit.
            /// </summary>
            public string Text
            {
                // Get and set route through fget_Text/fset_Text, so the empty text set by
                // initControl is what a first read returns, unless the platform object changed it.
                get
                {
                    return
                        fget_Text();
                }
                set
                {
                    fset_Text(
                        value
                        );
                }
            }

            /// <summary>
            ///  Position of the start of the selection.
            /// </summary>
            public int SelectionStart
            {
                get
                {
                    return
                        fget_SelectionStart();
                }
                set
                {
                    fset_SelectionStart(
                        value
                        );
                }
            }

            /// <summary>
            ///  Length of the current selection.
            /// </summary>
            public int SelectionLength
            {
                get
                {
                    return
                        fget_SelectionLength();
                }
                set
                {
                    fset_SelectionLength(
                        value
                        );
                }
            }

            /// <summary>
            ///  Return selection text.
            /// </summary>
            public string SelectedText
            {
                // Read-only: there is no fset_SelectedText, so the selection's content cannot be
                // replaced through this class.
                get
                {
                    return
                        fget_SelectedText();
                }
            }

            /// <summary>
            ///  Event triggered on content change.
            /// </summary>
            public DRAROVEL_PvlEvent OnChange
            {
                get
                {
                    return
                        fget_OnChange();
                }
                set
                {
                    fset_OnChange(
                        value
                        );
                }
            }

            /// <summary>
            ///  Event triggered on mouse click.
            /// </summary>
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

            /// <summary>
            ///  Event triggered when key goes down.
            /// </summary>
            public DRAROVEL_PvlKeyEvent OnKeyDown
            {
                get
                {
                    return
                        fget_OnKeyDown();
                }
                set
                {
                    fset_OnKeyDown(
                        value
                        );
                }
            }

            /// <summary>
            ///  Event triggered when key is pressed.
            /// </summary>
            public DRAROVEL_PvlKeyPressEvent OnKeyPress
            {
                get
                {
                    return
                        fget_OnKeyPress();
                }
                set
                {
                    fset_OnKeyPress(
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
        public DRAROVEL_PvlEdit( DRAROVEL_PvlContext _context
                           ) : base ( _context
                                    )
        {
        }

        #endregion constructor

        #region MetaClass

            /// <inheritdoc from="DRAROVEL_PvlControl:GetMetaClass" />
            public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
            {
                // Every edit returns the same Instance created in the static constructor.
                return DRAROVEL_PvlEdit.MetaClass.Instance;
            }

            /// <summary>
            ///   MetaClass for DRAROVEL_PvlEdit.
            /// </summary>
            public new class MetaClass : DRAROVEL_PvlControl.MetaClass
            {
                /// <summary>
                ///   Instance on a DRAROVEL_PvlEdit.MetaClass.
                /// </summary>
                public static readonly DRAROVEL_PvlEdit.MetaClass Instance;

                /// <summary>
                ///   Initializes new instance of the MetaClass.
                /// </summary>
                protected internal MetaClass()
                {
                    // nothing special here
                }

                /// <summary>
                /// Runs once, before MetaClass is first used, filling the readonly Instance.
                /// </summary>
                static MetaClass()
                {
                    // create a single instance of MetaClass
                    Instance = new DRAROVEL_PvlEdit.MetaClass();
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:ActualType" />
                public override Type ActualType()
                {
                    // Reports the wrapper type rather than the platform object's type.
                    return typeof(DRAROVEL_PvlEdit);
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:new" />
                public object @new( DRAROVEL_PvlContext _context )
                {
                    // Creates a fresh edit for the given context through the public constructor.
                    return new DRAROVEL_PvlEdit( _context );
                }
            }
        #endregion MetaClass
    }

}
