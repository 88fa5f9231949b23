/*
 * Provides a multi-line text box whose cursor position, text, selection, word wrap setting and
 * change, click and key handlers are held by a platform object of kind "Memo". doCreate fetches
 * that object from the context into oPlatform, and initControl runs the base setup before emptying
 * the text. Each fget_/fset_ routine and each method casts oPlatform to IGIS_PvlMemo and forwards
 * one call, so this class stores no text or position itself. Beyond the members the Edit control
 * has, it adds CursorPos, WordWrap, Clear, AppendText and AppendLine. Public properties and
 * explicit interface members share the same non-virtual routines.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    ///  Memo.
    ///  <para>
    ///  A box in which a user can enter or edit multiple lines of text.
    ///  </para>
    /// </summary>
    public class DRAROVEL_PvlMemo : DRAROVEL_PvlControl,
                                IGIS_PvlMemo
    {

        #region DRAROVEL_PvlContext virtual

            /// <inheritdoc from="DRAROVEL_PvlControl:doCreate" />
            protected internal override void doCreate( DRAROVEL_PvlContext _context )
            {
                // The returned object must implement IGIS_PvlMemo, or every later access fails in
                // the cast inside okCd.
                oPlatform = _context.oPlatform.CreateObject(
                    this,
                    "Memo"
                );
            }

            /// <inheritdoc from="DRAROVEL_PvlControl:initControl" />
            protected internal override void initControl()
            {
                // o only aliases this; the assignment below goes through the public Text setter.
                var o = this;

                // As in the edit control, base setup comes first and the text is cleared only
                // afterwards.
                base.initControl();

                // Empties the memo through the platform object, so oPlatform must already be
                // assigned; otherwise the cast yields null and the call throws
                // NullReferenceException.
                o.Text = "";
            }

        #endregion DRAROVEL_PvlContext virtual

        #region private

            /// <summary>
            /// Declared new: within this class, PlatformControl yields the IGIS_PvlMemo view, while
            /// a base-typed reference reaches the base member.
            /// </summary>
            internal new virtual IGIS_PvlMemo okCd()
            {
                // If the platform object lacks IGIS_PvlMemo, every access throws
                // InvalidCastException.
                return (IGIS_PvlMemo)oPlatform;
            }

            /// <summary>
            ///   Platform specific control.
            /// </summary>
            internal new virtual IGIS_PvlMemo PlatformControl
            {
                // Evaluated on each access; nothing is cached.
                get { return okCd(); }
            }

            // property access routines

            protected internal System.Drawing. Point fget_CursorPos(
                        )
            {
                // Point is a value type, so the caller gets a copy. Changing its X or Y does not
                // move the cursor until the point is assigned back through CursorPos.
                System.Drawing. Point result = PlatformControl.fget_CursorPos();
                return result;
            }

            System.Drawing. Point IGIS_PvlMemo.fget_CursorPos(
                        )
            {
                return this.fget_CursorPos();
            }

            protected internal void fset_CursorPos( System.Drawing. Point
                           _value )
            {
                // The whole point goes over in one call; no clamping against the text happens
                // here.
                PlatformControl.fset_CursorPos(
                        _value
                                            );
            }

            void IGIS_PvlMemo.fset_CursorPos( System.Drawing. Point
                        _value )
            {
                this.fset_CursorPos(
                        _value
                );
            }

            protected internal string fget_Text(
                        )
            {
                // Text is read live from the platform object; after AppendText or AppendLine, this
                // getter is how to see the combined content.
                string result = PlatformControl.fget_Text();
                return result;
            }

            string IGIS_PvlMemo.fget_Text(
                        )
            {
                return this.fget_Text();
            }

            protected internal void fset_Text( string
                           _value )
            {
                // Replaces the whole content; AppendText and AppendLine add to the end without a
                // read-and-rewrite of the full text by the caller.
                PlatformControl.fset_Text(
                        _value
                                         );
            }

            void IGIS_PvlMemo.fset_Text( string
                        _value )
            {
                this.fset_Text(
                        _value
                );
            }

            protected internal int fget_SelectionStart(
                        )
            {
                // Start and length are fetched in separate calls; this class does not read them as
                // one pair.
                int result = PlatformControl.fget_SelectionStart();
                return result;
            }

            int IGIS_PvlMemo.fget_SelectionStart(
                        )
            {
                return this.fget_SelectionStart();
            }

            protected internal void fset_SelectionStart( int
                           _value )
            {
                // There is no check against the text length here; the value is forwarded
                // unchanged.
                PlatformControl.fset_SelectionStart(
                        _value
                                            );
            }

            void IGIS_PvlMemo.fset_SelectionStart( int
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

            int IGIS_PvlMemo.fget_SelectionLength(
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

            void IGIS_PvlMemo.fset_SelectionLength( int
                        _value )
            {
                this.fset_SelectionLength(
                        _value
                );
            }

            protected internal string fget_SelectedText(
                        )
            {
                // There is no setter, so the selected content cannot be replaced through this
                // class.
                string result = PlatformControl.fget_SelectedText();
                return result;
            }

            string IGIS_PvlMemo.fget_SelectedText(
                        )
            {
                return this.fget_SelectedText();
            }

            protected internal bool fget_WordWrap(
                        )
            {
                // This class keeps no copy of the word wrap flag, so each read returns the
                // platform object's value.
                bool result = PlatformControl.fget_WordWrap();
                return result;
            }

            bool IGIS_PvlMemo.fget_WordWrap(
                        )
            {
                return this.fget_WordWrap();
            }

            protected internal void fset_WordWrap( bool
                           _value )
            {
                // Only the flag is forwarded; this class does not touch the text content.
                PlatformControl.fset_WordWrap(
                        _value
                                              );
            }

            void IGIS_PvlMemo.fset_WordWrap( bool
                        _value )
            {
                this.fset_WordWrap(
                        _value
                );
            }

            protected internal DRAROVEL_PvlEvent fget_OnChange(
                        )
            {
                // Handlers live on the platform object; this returns what that object currently
                // holds.
                DRAROVEL_PvlEvent result = PlatformControl.fget_OnChange();
                return result;
            }

            DRAROVEL_PvlEvent IGIS_PvlMemo.fget_OnChange(
                        )
            {
                return this.fget_OnChange();
            }

            protected internal void fset_OnChange( DRAROVEL_PvlEvent
                           _value )
            {
                // Assigning passes one handler, and nothing here chains it with an earlier one.
                PlatformControl.fset_OnChange(
                        _value
                                              );
            }

            void IGIS_PvlMemo.fset_OnChange( DRAROVEL_PvlEvent
                        _value )
            {
                this.fset_OnChange(
                        _value
                );
            }

            protected internal DRAROVEL_PvlEvent fget_OnClick(
                        )
            {
                // Click and change handlers are separate values on the platform object.
                DRAROVEL_PvlEvent result = PlatformControl.fget_OnClick();
                return result;
            }

            DRAROVEL_PvlEvent IGIS_PvlMemo.fget_OnClick(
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

            void IGIS_PvlMemo.fset_OnClick( DRAROVEL_PvlEvent
                        _value )
            {
                this.fset_OnClick(
                        _value
                );
            }

            protected internal DRAROVEL_PvlKeyEvent fget_OnKeyDown(
                        )
            {
                // Key-down and key-press handlers have different delegate types, so one cannot
                // stand in for the other.
                DRAROVEL_PvlKeyEvent result = PlatformControl.fget_OnKeyDown();
                return result;
            }

            DRAROVEL_PvlKeyEvent IGIS_PvlMemo.fget_OnKeyDown(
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

            void IGIS_PvlMemo.fset_OnKeyDown( DRAROVEL_PvlKeyEvent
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

            DRAROVEL_PvlKeyPressEvent IGIS_PvlMemo.fget_OnKeyPress(
                        )
            {
                return this.fget_OnKeyPress();
            }

            protected internal void fset_OnKeyPress( DRAROVEL_PvlKeyPressEvent
                           _value )
            {
                // Forwarded unchanged, like the other handler setters; this class does no key
                // filtering.
                PlatformControl.fset_OnKeyPress(
                        _value
                                                );
            }

            void IGIS_PvlMemo.fset_OnKeyPress( DRAROVEL_PvlKeyPressEvent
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
                // No flag records which font is active; callers that need to know must track it
                // themselves.
                PlatformControl.SetFontAlarm(
                                            );
            }

            /// <summary>
            ///  Set font specific for standard purposes.
            /// </summary>
            public void SetFontDefault()
            {
                // Counterpart of SetFontAlarm; repeating either call forwards it again.
                PlatformControl.SetFontDefault(
                                              );
            }

            /// <summary>
            ///  Clear content.
            /// </summary>
            public void Clear()
            {
                // Content is emptied on the platform side; Text read afterwards comes from there.
                PlatformControl.Clear(
                                     );
            }

            /// <summary>
            ///  Append text.
            /// </summary>
            /// <param name="_value">
            ///  text to append
            /// </param>
            public void AppendText( string _value
                                   )
            {
                // The string is forwarded unchanged, with no null or empty check; the platform
                // object joins it to the existing content.
                PlatformControl.AppendText(
                                          _value
                                          );
            }


            /// <summary>
            ///  Append line.
            /// </summary>
            /// <param name="_value">
            ///  line to append
            /// </param>
            public void AppendLine( string _value
                                   )
            {
                // Differs from AppendText only in which platform method is called; the line
                // handling is done by the platform object.
                PlatformControl.AppendLine(
                                          _value
                                          );
            }

        #endregion methods

        #region Properties

            /// <summary>
            ///  Position of the cursor.
            /// </summary>
            public System.Drawing.Point CursorPos
            {
                // Returns a copy of the Point; to move the cursor, build a new Point and assign it
                // here.
                get
                {
                    return
                        fget_CursorPos();
                }
                set
                {
                    fset_CursorPos(
                        value
                        );
                }
            }

            /// <summary>
            ///  Content of the memo.
            /// </summary>
            public string Text
            {
                // Set to an empty string by initControl, then read and written through the
                // platform object.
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
                get
                {
                    return
                        fget_SelectedText();
                }
            }

            /// <summary>
            ///  If wordwrap enabled.
            /// </summary>
            public bool WordWrap
            {
                get
                {
                    return
                        fget_WordWrap();
                }
                set
                {
                    fset_WordWrap(
                        value
                        );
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
        public DRAROVEL_PvlMemo( DRAROVEL_PvlContext _context
                           ) : base ( _context
                                    )
        {
        }

        #endregion constructor

        #region MetaClass

            /// <inheritdoc from="DRAROVEL_PvlControl:GetMetaClass" />
            public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
            {
                // Every memo returns the same Instance, built once in the static constructor.
                return DRAROVEL_PvlMemo.MetaClass.Instance;
            }

            /// <summary>
            ///   MetaClass for DRAROVEL_PvlMemo.
            /// </summary>
            public new class MetaClass : DRAROVEL_PvlControl.MetaClass
            {
                /// <summary>
                ///   Instance on a DRAROVEL_PvlMemo.MetaClass.
                /// </summary>
                public static readonly DRAROVEL_PvlMemo.MetaClass Instance;

                /// <summary>
                ///   Initializes new instance of the MetaClass.
                /// </summary>
                protected internal MetaClass()
                {
                    // nothing special here
                }

                /// <summary>
                /// Runs once, before MetaClass is first used, so the readonly Instance is set
                /// before GetMetaClass reads it.
                /// </summary>
                static MetaClass()
                {
                    // create a single instance of MetaClass
                    Instance = new DRAROVEL_PvlMemo.MetaClass();
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:ActualType" />
                public override Type ActualType()
                {
                    // Reports the wrapper type, not the platform object's.
                    return typeof(DRAROVEL_PvlMemo);
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:new" />
                public object @new( DRAROVEL_PvlContext _context )
                {
                    // Creates a fresh memo bound to the given context through the public
                    // constructor.
                    return new DRAROVEL_PvlMemo( _context );
                }
            }
        #endregion MetaClass
    }

}
