using ADODB;
using DAO;
using Diag = System.Diagnostics;
using IO = System.IO;
using DIS = System.Data.Common;
using Cfg = System.Configuration;
using System;
using System.Data.Sql;
using LorlaRel.NDK;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Control selecting a color ramp from a preset.
    /// </summary>
    public class DRAROVEL_PvlColorRampComboBox : DRAROVEL_PvlControl
                                           , IGIS_PvlColorRampComboBox
    {
        #region newMetaClass, MetaClass

        /// <summary>
        /// Automatically created MetaClass.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// Instance of MetaClass class.
            /// </summary>
            public static readonly MetaClass Instance;


            /// <summary>
            /// Protected constructor.
            /// </summary>
            protected internal MetaClass() : base() { }
            /// <summary>
            /// The static constructor builds the single Instance before any member of MetaClass is
            /// first used, so Instance is never null when read.
            /// </summary>
            static MetaClass()
            {
               Instance = new MetaClass();
            }

            /// <summary>
            /// Gets a type of base class.
            /// </summary>
            /// <returns></returns>
            public override Type ActualType()
            {
                // Reports the wrapper type, not the platform object created behind it.
                return typeof(DRAROVEL_PvlColorRampComboBox);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_context"></param>
            /// <returns></returns>
			public object @new( DRAROVEL_PvlContext _context )
            {
                // Only builds the wrapper; the platform object is created later in doCreate
                // through the context.
                return new DRAROVEL_PvlColorRampComboBox( _context );
            }
        } // end of class MetaClass
        #endregion MetaClass

        #region doCreate
        /// <inheritdoc/>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // Asks the platform for an object registered under the name "ColorRampComboBox"; every
            // property and method below forwards to it, so this must run before any of them.
            oPlatform = _context.oPlatform.CreateObject(
                                             this,
                                             "ColorRampComboBox"
                                            );
        }
        #endregion doCreate

        /// <summary>
        /// A hard cast: if the platform object does not implement IGIS_PvlColorRampComboBox this
        /// throws InvalidCastException, and if oPlatform is still null it yields null.
        /// </summary>
        internal new virtual IGIS_PvlColorRampComboBox okCd() { return (IGIS_PvlColorRampComboBox)oPlatform; }
        #region PlatformControl
        /// <summary>
        /// Every accessor in this class goes through here, so none of them holds state of its own;
        /// values live only in the platform control.
        /// </summary>
        internal new virtual IGIS_PvlColorRampComboBox PlatformControl
        {
            get { return okCd(); }
        }
        #endregion PlatformControl


        #region constructor

        /// <summary>
        /// Prepare a color ramp combo box.
        /// </summary>
        /// <param name="_context">
        /// context reference
        /// </param>
        public DRAROVEL_PvlColorRampComboBox(DRAROVEL_PvlContext _context) : base(_context)
        {
        }

        /// <inheritdoc/>
        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
            // Returns the shared singleton, so all instances of this control report the same
            // MetaClass object.
            return DRAROVEL_PvlColorRampComboBox.MetaClass.Instance;
        }

        #endregion constructor

        #region property Mode
        /// <inheritdoc/>
		protected internal DRAROVEL_ColorMapMode fget_Mode()
        {
            // Read straight from the platform control each time; nothing is cached here.
            return PlatformControl.fget_Mode()
                    ;
        }


        /// <inheritdoc/>
        DRAROVEL_ColorMapMode IGIS_PvlColorRampComboBox.fget_Mode()
		{
			// Explicit interface member that routes to the protected method, so the wrapper and
			// the platform object share one interface.
			return fget_Mode() ;
		}

        /// <summary>
        /// Property Mode Getter.
        /// Gives/sets the current ramp mode.
        /// </summary>
        /// <returns></returns>
		public DRAROVEL_ColorMapMode Mode
		{
			get { return fget_Mode ( ); }

            // Per the summary, a non-null ColorSchemas overrides this Mode value.
            set { fset_Mode ( value ); }

		}

        /// <inheritdoc/>
        protected internal void fset_Mode(DRAROVEL_ColorMapMode _value )
        {
            // Forwarded as is, with no range check on the enum value.
            PlatformControl.fset_Mode(
                                      _value
                                     );
        }


        /// <inheritdoc/>
        void IGIS_PvlColorRampComboBox.fset_Mode(DRAROVEL_ColorMapMode _value )
		{
			fset_Mode ( _value ) ;
		}
		#endregion   //-- fget_Mode	

        #region property Index
        /// <inheritdoc/>
		protected internal int fget_Index()
        {
            // Per the summary, a value below zero means nothing is selected.
            return PlatformControl.fget_Index()
                    ;
        }


        /// <inheritdoc/>
        int IGIS_PvlColorRampComboBox.fget_Index()
		{
			return fget_Index() ;
		}



        /// <summary>
        /// Property Index Getter. Gives/sets the index of currently selected item
        /// The color table must be loaded before.
        /// </summary>
        /// <returns>a value less than zero means "no selection"</returns>
		public int Index
		{
			get { return fget_Index ( ); }

            // The color table must already be loaded, for example by Fill, before an index is set;
            // no bounds check is made here.
            set { fset_Index ( value ); }

		}

        /// <inheritdoc/>
        protected internal void fset_Index( int _value  )
        {
            // Forwarded unchecked; whether an out-of-range index throws or clears the selection is
            // up to the platform control.
            PlatformControl.fset_Index(
                                       _value
                                      );
        }


        /// <inheritdoc/>
        void IGIS_PvlColorRampComboBox.fset_Index( int _value  )
		{
			fset_Index ( _value ) ;
		}

		#endregion   //-- fget_Index

        #region property Item

        /// <inheritdoc/>
		protected internal string fget_Item(int _idx)
        {
            // The index is passed through unchecked; valid values are 0 to ItemCount - 1.
            return PlatformControl.fget_Item(
                                           _idx
                                          );
        }


        /// <inheritdoc/>
        string IGIS_PvlColorRampComboBox.fget_Item(int _idx)
		{
			return fget_Item ( _idx ) ;
		}

        /// <summary>
        /// Property Item Getter.
        /// </summary>
        /// <returns></returns>		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public string this [int _idx]  
		{
			 get { return fget_Item ( _idx ) ;}

		}

		#endregion   //-- fget_Items

        #region property ItemCount
        /// <inheritdoc/>
		protected internal int fget_ItemCount()
        {
            // Counts the ramps currently loaded, so it is 0 until Fill has run.
            return PlatformControl.fget_ItemCount()
                    ;
        }


        /// <inheritdoc/>
        int IGIS_PvlColorRampComboBox.fget_ItemCount()
		{
			return fget_ItemCount() ;
		}

        /// <summary>
        /// Property ItemCount Getter.
        /// Gives a number of items in the color map combobox.
        /// </summary>
        /// <returns></returns>
		public int ItemCount 
		{
			get { return fget_ItemCount () ; }
		}
		#endregion   //-- fget_ItemCount

        #region property ColorSchemas
        /// <inheritdoc/>
		protected internal DRAROVEL_ColorSchema fget_ColorSchemas()
        {
            // May be null; per the summary, a non-null schema takes precedence over Mode.
            return PlatformControl.fget_ColorSchemas()
                    ;
        }


        /// <inheritdoc/>
        DRAROVEL_ColorSchema IGIS_PvlColorRampComboBox.fget_ColorSchemas()
		{
			return fget_ColorSchemas() ;
		}

        /// <summary>
        /// Property ColorSchemas Getter.
        /// Gives/sets the color schema consumed by the control. If not null,
        /// overwrites the Mode property.
        /// </summary>
        /// <returns></returns>
		public DRAROVEL_ColorSchema ColorSchemas 
		{
			get { return fget_ColorSchemas ( ); }

		    // Assigning null hands control of the ramps back to Mode.
		    set { fset_ColorSchemas ( value ) ;} 
		}

        /// <inheritdoc/>
        protected internal void fset_ColorSchemas( DRAROVEL_ColorSchema _value  )
        {
            PlatformControl.fset_ColorSchemas(
                                              _value
                                             );
        }


        /// <inheritdoc/>
        void IGIS_PvlColorRampComboBox.fset_ColorSchemas( DRAROVEL_ColorSchema _value  )
		{
			fset_ColorSchemas ( _value ) ;
		}

		#endregion   //-- fset_ColorSchemas

        #region property Reverse
        /// <inheritdoc/>
		protected internal bool fget_Reverse()
        {
            // Only flips the ramp direction; the Index selection is passed on unchanged.
            return PlatformControl.fget_Reverse()
                    ;
        }


        /// <inheritdoc/>
        bool IGIS_PvlColorRampComboBox.fget_Reverse()
		{
			return fget_Reverse() ;
		}

        /// <summary>
        /// Property Reverse Getter.
        /// Gives/sets values denoting whether the color ramp should be reversed.
        /// </summary>
        /// <returns></returns>
		public bool Reverse
		{
			get { return fget_Reverse ( ); }

		    set { fset_Reverse ( value ) ;} 
		}

        /// <inheritdoc/>
        protected internal void fset_Reverse( bool _value  )
        {
            // Forwarded as is; Value results reflect the reversal only as far as the platform
            // applies it.
            PlatformControl.fset_Reverse(
                                         _value
                                        );
        }


        /// <inheritdoc/>
        void IGIS_PvlColorRampComboBox.fset_Reverse( bool _value  )
		{
			fset_Reverse ( _value ) ;
		}

        #endregion   //-- fget_Reverse

        #region property ShowNames
        /// <inheritdoc/>
		protected internal bool fget_ShowNames()
        {
            // Read from the platform control; the wrapper keeps no copy of its own.
            return PlatformControl.fget_ShowNames()
                    ;
        }


        /// <inheritdoc/>
        bool IGIS_PvlColorRampComboBox.fget_ShowNames()
		{
			return fget_ShowNames() ;
		}

        /// <summary>
        /// Property ShowNames Getter.
        /// Gives/sets values denoting whether the color ramp names should be visible
        /// (typical cases) or not.
        /// </summary>
        /// <returns></returns>
		public bool ShowNames 
		{
			get { return fget_ShowNames ( ); }

		    set { fset_ShowNames ( value ) ;} 
		}

        /// <inheritdoc/>
        protected internal void fset_ShowNames( bool _value  )
        {
            // Only changes how items are drawn; the item list and Index are left as they are.
            PlatformControl.fset_ShowNames(
                                           _value
                                          );
        }


        /// <inheritdoc/>
        void IGIS_PvlColorRampComboBox.fset_ShowNames( bool _value  )
		{
			fset_ShowNames ( _value ) ;
		}

		#endregion   //-- fget_ShowNames
	
        #region property OnChange
        /// <inheritdoc/>
		protected internal DRAROVEL_PvlEvent fget_OnChange()
        {
            // May be null when no handler has been assigned.
            return PlatformControl.fget_OnChange()
                    ;
        }


        /// <inheritdoc/>
        DRAROVEL_PvlEvent IGIS_PvlColorRampComboBox.fget_OnChange()
		{
			return fget_OnChange() ;
		}

        /// <summary>
        /// Property OnChange Getter.
        /// Gives/sets the custom event fired when color selection is changed.
        /// </summary>
        /// <returns></returns>
		public DRAROVEL_PvlEvent OnChange 
		{
			get { return fget_OnChange ( ); }

		    set { fset_OnChange ( value ) ;} 
		}

        /// <inheritdoc/>
        protected internal void fset_OnChange(DRAROVEL_PvlEvent _value )
        {
            // Replaces any handler set before; only one handler is held at a time.
            PlatformControl.fset_OnChange(
                                          _value
                                         );
        }


        /// <inheritdoc/>
        void IGIS_PvlColorRampComboBox.fset_OnChange(DRAROVEL_PvlEvent _value )
		{
			fset_OnChange ( _value ) ;
		}
		#endregion   //-- fset_OnChange		
	
    		#region other methods

		/// <summary>
        /// Returns selected color ramp.
		/// </summary>
		/// <param name="_subClass">a subclass of a color ramp if applicable</param>
		/// <returns>color ramp</returns>
		public DRAROVEL_ColorMap[] Value( int _subClass = -1 )
		{
            // The default of -1 passes "no subclass" to the platform; an array is returned, one
            // map per color stop.
            return PlatformControl.Value( _subClass ); 
		}

		/// <summary>
		/// Fill the control with ramps.
		/// </summary>
        public void Fill()
		{
            // Loads the ramp list; Index, Item and ItemCount depend on it having run.
            PlatformControl.Fill(); 
		}

		/// <summary>
		/// Lock control updates.
		/// </summary>
        public void Lock()
		{
            // Pair every Lock with Unlock, otherwise the control stays frozen and does not redraw.
            PlatformControl.Lock(); 
		}

		/// <summary>
		/// Unlock control updates.
		/// </summary>
        public void Unlock()
		{
            PlatformControl.Unlock(); 
		}

        #endregion   //-- Other methods
    }
}
