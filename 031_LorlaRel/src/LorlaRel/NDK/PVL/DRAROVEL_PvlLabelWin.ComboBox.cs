/*
 * Presents a dropdown list whose items, selection, text, sort flag, visible row count, user data
 * pointer and change handler are all held by a platform object of kind "ComboBox". doCreate gets
 * that object from the context and stores it in oPlatform. On each access, PlatformControl casts
 * it to IGIS_PvlComboBox, and every fget_/fset_ routine and list method forwards one call to it.
 * The public properties and the explicit interface members both go through the protected internal
 * virtual routines, so a subclass that overrides a routine changes both paths at once. Item lists
 * can be filled in bulk between BeginUpdate and EndUpdate.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    ///  ComboBox.
    ///  <para>
    ///  Dropdown list.
    ///  </para>
    /// </summary>
    public class DRAROVEL_PvlComboBox : DRAROVEL_PvlControl,
                                    IGIS_PvlComboBox
    {

        #region DRAROVEL_PvlContext virtual

            /// <inheritdoc from="DRAROVEL_PvlControl:doCreate" />
            protected internal override void doCreate( DRAROVEL_PvlContext _context )
            {
                // The returned object must implement IGIS_PvlComboBox; otherwise each later access
                // throws in the cast inside okCd.
                oPlatform = _context.oPlatform.CreateObject(
                    this,
                    "ComboBox"
                );
            }

        #endregion DRAROVEL_PvlContext virtual

        #region IGIS_PvlComboBox

            /// <summary>
            /// Hides the base okCd with new. Calls made through a DRAROVEL_PvlControl reference
            /// still reach the base member, not this one.
            /// </summary>
            internal new virtual IGIS_PvlComboBox okCd()
            {
                // A null oPlatform casts to null, so the failure shows up as a
                // NullReferenceException at the first forwarded call rather than here.
                return (IGIS_PvlComboBox)oPlatform;
            }

            /// <summary>
            ///   Platform specific control.
            /// </summary>
            internal new virtual IGIS_PvlComboBox PlatformControl
            {
                // Evaluated on each access, so no stale reference is held if oPlatform changes.
                get { return okCd(); }
            }

            // property access routines

            protected internal virtual int fget_ItemsCount(
                        )
            {
                // The count comes straight from the platform object. This class keeps no item list
                // of its own, so it knows nothing of ItemsAdd or ItemsClear beyond what the
                // platform object reports.
                int result = PlatformControl.fget_ItemsCount();
                return result;
            }

            int IGIS_PvlComboBox.fget_ItemsCount(
                        )
            {
                // Calls through this, so virtual dispatch applies: a subclass override of
                // fget_ItemsCount also answers interface callers.
                return this.fget_ItemsCount();
            }

            protected internal virtual string fget_Item( int _idx
                         )
            {
                // Indices are zero based, so with three items the last one is 2. No bounds check
                // happens here, and values such as -1 or 3 are passed on unchanged.
                string result = PlatformControl.fget_Item(
                        _idx
                                             );
                return result;
            }

            string IGIS_PvlComboBox.fget_Item( int _idx
                        )
            {
                // Forwards to the virtual routine, so an override in a subclass also serves
                // IGIS_PvlComboBox callers.
                return this.fget_Item(
                        _idx
                );
            }

            protected internal virtual int fget_ItemIndex(
                        )
            {
                // No selection state is kept here; the value is whatever the platform object
                // reports.
                int result = PlatformControl.fget_ItemIndex();
                return result;
            }

            int IGIS_PvlComboBox.fget_ItemIndex(
                        )
            {
                return this.fget_ItemIndex();
            }

            protected internal virtual void fset_ItemIndex( int
                           _value )
            {
                // The new index goes to the platform object without any range check in this class.
                PlatformControl.fset_ItemIndex(
                        _value
                                              );
            }

            void IGIS_PvlComboBox.fset_ItemIndex( int
                        _value )
            {
                this.fset_ItemIndex(
                        _value
                );
            }

            protected internal virtual string fget_Text(
                        )
            {
                // Text and ItemIndex are read in separate calls to the platform object; this class
                // does not keep them in step.
                string result = PlatformControl.fget_Text();
                return result;
            }

            string IGIS_PvlComboBox.fget_Text(
                        )
            {
                return this.fget_Text();
            }

            protected internal virtual void fset_Text( string
                           _value )
            {
                PlatformControl.fset_Text(
                        _value
                                         );
            }

            void IGIS_PvlComboBox.fset_Text( string
                        _value )
            {
                this.fset_Text(
                        _value
                );
            }

            protected internal virtual System.IntPtr fget_Tag(
                        )
            {
                // Tag is an opaque pointer-sized value stored on the platform object; this class
                // never reads or frees what it points to.
                System.IntPtr result = PlatformControl.fget_Tag();
                return result;
            }

            System.IntPtr IGIS_PvlComboBox.fget_Tag(
                        )
            {
                return this.fget_Tag();
            }

            protected internal virtual void fset_Tag( System.IntPtr
                           _value )
            {
                PlatformControl.fset_Tag(
                        _value
                                        );
            }

            void IGIS_PvlComboBox.fset_Tag( System.IntPtr
                        _value )
            {
                this.fset_Tag(
                        _value
                );
            }

            protected internal virtual bool fget_Sorted(
                        )
            {
                // Sorted is a flag on the platform object; because no copy of the items exists
                // here, nothing in this class is reordered when it changes.
                bool result = PlatformControl.fget_Sorted();
                return result;
            }

            bool IGIS_PvlComboBox.fget_Sorted(
                        )
            {
                return this.fget_Sorted();
            }

            protected internal virtual void fset_Sorted( bool
                           _value )
            {
                PlatformControl.fset_Sorted(
                        _value
                                           );
            }

            void IGIS_PvlComboBox.fset_Sorted( bool
                        _value )
            {
                this.fset_Sorted(
                        _value
                );
            }

            protected internal virtual int fget_DropDownCount(
                        )
            {
                // Any int is passed through, including zero or negative values.
                int result = PlatformControl.fget_DropDownCount();
                return result;
            }

            int IGIS_PvlComboBox.fget_DropDownCount(
                        )
            {
                return this.fget_DropDownCount();
            }

            protected internal virtual void fset_DropDownCount( int
                           _value )
            {
                PlatformControl.fset_DropDownCount(
                        _value
                                                  );
            }

            void IGIS_PvlComboBox.fset_DropDownCount( int
                        _value )
            {
                this.fset_DropDownCount(
                        _value
                );
            }

            protected internal virtual DRAROVEL_PvlEvent fget_OnChange(
                        )
            {
                // The handler is held by the platform object; this getter returns whatever that
                // object holds.
                DRAROVEL_PvlEvent result = PlatformControl.fget_OnChange();
                return result;
            }

            DRAROVEL_PvlEvent IGIS_PvlComboBox.fget_OnChange(
                        )
            {
                return this.fget_OnChange();
            }

            protected internal virtual void fset_OnChange( DRAROVEL_PvlEvent
                           _value )
            {
                // Assignment hands a single handler value to the platform object; nothing here
                // chains it with the previous one.
                PlatformControl.fset_OnChange(
                        _value
                                              );
            }

            void IGIS_PvlComboBox.fset_OnChange( DRAROVEL_PvlEvent
                        _value )
            {
                this.fset_OnChange(
                        _value
                );
            }

        #endregion IGIS_PvlComboBox

        #region methods

            /// <summary>
            ///  You should call BeginUpdate when making edits in
            ///  the bulk and call EndUpdate when you are done.
            /// <para>
            ///  It will help with the performance and also reduce
            ///  flicker.
            /// </para>
            /// </summary>
            public virtual void BeginUpdate()
            {
                // Each call is forwarded once. No nesting counter is kept here, so pairing
                // BeginUpdate with EndUpdate is up to the caller.
                PlatformControl.BeginUpdate();
            }

            /// <summary>
            ///  EndUpdate.
            ///  Resume redrawing.
            /// </summary>
            public virtual void EndUpdate()
            {
                PlatformControl.EndUpdate();
            }

            /// <summary>
            ///  Clear items list.
            /// </summary>
            public virtual void ItemsClear()
            {
                // Clears the platform object's list. ItemsCount read afterwards comes from that
                // object.
                PlatformControl.ItemsClear();
            }

            /// <summary>
            ///  Add an item to the end of the list.
            /// </summary>
            /// <param name="_item">
            ///  item to add
            /// </param>
            public virtual void ItemsAdd(string _item)
            {
                // There is no null or duplicate check: the same string added twice is forwarded
                // twice.
                PlatformControl.ItemsAdd(_item);
            }

            /// <summary>
            ///   Locate an item in the list.
            /// </summary>
            /// <param name="_item">
            ///  item to find
            /// </param>
            /// <returns>
            ///  index of found item or -1
            /// </returns>
            public virtual int IndexOf(string _item)
            {
                // The search runs in the platform object; with duplicate entries, that object
                // decides which index is returned.
                int result = PlatformControl.IndexOf(_item);
                return result;
            }

        #endregion methods

        #region Properties

            /// <summary>
            ///   Items count.
            /// </summary>
            public int ItemsCount
            {
                // This property is read-only; items change only through ItemsAdd and ItemsClear.
                get
                {
                     return
                        fget_ItemsCount();
                }
            }

            /// <summary>
            ///   Items access.
            /// </summary>
            /// <param name="_idx">
            ///  zero based index of an element
            /// </param>
            public string this [ int _idx ]
            {
                get
                {
                    // The indexer has no setter, so an existing item cannot be replaced through
                    // it; clear the list and add the items again instead.
                    return
                        fget_Item(
                        _idx
                        );
                }
            }

            /// <summary>
            ///  Currently selected index.
            /// </summary>
            public int ItemIndex
            {
                get
                {
                    return
                        fget_ItemIndex();
                }
                set
                {
                    fset_ItemIndex(
                        value
                        );
                }
            }

            /// <summary>
            ///  Currently selected text.
            /// </summary>
            public string Text
            {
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
            ///  User data pointer.
            /// </summary>
            public System.IntPtr Tag
            {
                get
                {
                    return
                        fget_Tag();
                }
                set
                {
                    fset_Tag(
                        value
                        );
                }
            }

            /// <summary>
            ///  If true, will sort or autosort items.
            /// </summary>
            public bool Sorted
            {
                get
                {
                    return
                        fget_Sorted();
                }
                set
                {
                    fset_Sorted(
                        value
                        );
                }
            }

            /// <summary>
            ///  Max number of items to be displayed.
            /// </summary>
            public int DropDownCount
            {
                get
                {
                    return
                        fget_DropDownCount();
                }
                set
                {
                    fset_DropDownCount(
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

        #endregion Properties

        #region constructor

        /// <summary>
        /// Create new object.
        /// </summary>
        /// <param name="_context">
        ///   parent context
        /// </param>
        public DRAROVEL_PvlComboBox( DRAROVEL_PvlContext _context
                               ) : base ( _context
                                        )
        {
        }

        #endregion constructor

        #region MetaClass

            /// <inheritdoc from="DRAROVEL_PvlControl:GetMetaClass" />
            public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
            {
                // All combo boxes share the single Instance made in the static constructor.
                return DRAROVEL_PvlComboBox.MetaClass.Instance;
            }

            /// <summary>
            ///   MetaClass for DRAROVEL_PvlComboBox.
            /// </summary>
            public new class MetaClass : DRAROVEL_PvlControl.MetaClass
            {
                /// <summary>
                ///   Instance on a DRAROVEL_PvlComboBox.MetaClass.
                /// </summary>
                public static readonly DRAROVEL_PvlComboBox.MetaClass Instance;

                /// <summary>
                ///   Initializes new instance of the MetaClass.
                /// </summary>
                protected internal MetaClass()
                {
                    // nothing special here
                }

                /// <summary>
                /// Runs once, before MetaClass is first used, so Instance is ready when
                /// GetMetaClass reads it.
                /// </summary>
                static MetaClass()
                {
                    // create a single instance of MetaClass
                    Instance = new DRAROVEL_PvlComboBox.MetaClass();
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:ActualType" />
                public override Type ActualType()
                {
                    // Names the wrapper type, not the platform object's.
                    return typeof(DRAROVEL_PvlComboBox);
                }

                /// <inheritdoc from="DRAROVEL_PvlControl.MetaClass:new" />
                public object @new( DRAROVEL_PvlContext _context )
                {
                    // Creates a fresh combo box bound to the given context through the public
                    // constructor.
                    return new DRAROVEL_PvlComboBox( _context );
                }
            }
        #endregion MetaClass
    }

}
