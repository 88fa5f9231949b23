using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Persistency manager for NativeForms
    /// </summary>
    public class DRAROVEL_PersistentForm
    {

        /// <summary>
        /// Multi-Instance object construction
        /// </summary>
        /// <returns>
        /// object
        /// </returns>
        public static DRAROVEL_PersistentForm Instance(
        )
        {
            // Created lazily on first use and shared process-wide through a global field; the item
            // list is made alongside so helpers can register at once.
            if ( __Global.oPersistentForm == null ) {
                __Global.oPersistentForm = new DRAROVEL_PersistentForm();
                __Global.oPersistentForm.oItems = new TList<DRAROVEL_PersistentFormHelper>();
            }
            return __Global.oPersistentForm;
        }

        /// <summary>
        /// Left null unless a host assigns it; LoadState then does nothing.
        /// </summary>
        internal DRAROVEL_PersistentFormLoadEvent oLoadEvent;

        /// <summary>
        ///   Load event - should return last known state for selected key
        /// </summary>
        public DRAROVEL_PersistentFormLoadEvent LoadEvent {
            get { return oLoadEvent; }
            set { oLoadEvent = value; }
        }

        /// <summary>
        /// Save event - should save state for selected key
        /// </summary>
        internal DRAROVEL_PersistentFormSaveEvent oSaveEvent;

        /// <summary>
        /// Every helper adds itself here in its constructor and is never removed, so the list keeps
        /// each helper alive for the life of the shared instance.
        /// </summary>
        internal TList<DRAROVEL_PersistentFormHelper> oItems ;
    }

    /// <summary>
    /// Abstract persistency mechanism for a single form
    /// </summary>
    public abstract class DRAROVEL_PersistentFormHelper
        : IGIS_PersistentForm
    {

        /// <summary>
        /// Get value key
        /// </summary>
        internal string oKey;

        /// <summary>
        /// Create instance
        /// </summary>
        /// <param name="_key">
        /// key
        /// </param>
        public DRAROVEL_PersistentFormHelper(
            string _key
        )
        {
            // Registration happens during construction, before any derived constructor body runs,
            // so the list can hold a helper not yet fully built.
            oKey = _key ;
            DRAROVEL_PersistentForm.Instance().oItems.Add( this );
        }

        /// <summary>
        ///  Load state
        /// </summary>
        public void LoadState()
        {
            // An empty key switches persistence off for this form.
            if ( PeristencyKey == "" )
                return;
            if ( DRAROVEL_PersistentForm.Instance().LoadEvent != null )
                State = DRAROVEL_PersistentForm.Instance().LoadEvent( PeristencyKey );
        }

        internal string itemKey()
        {
            string result = PeristencyKey;
            return result;
        }

        /// <summary>
        /// Reading State calls the derived fget_State, so this value always reflects the form's
        /// current state.
        /// </summary>
        internal string itemValue()
        {
            string result = State;
            return result;
        }

        /// <summary>
        /// Get value key
        /// </summary>
        public string PeristencyKey {
            get { return oKey; }
        }

        /// <summary>
        /// Get/set persistable state
        /// </summary>
        public string State {
            get { return fget_State(); }
            set { fset_State( value ); }
        }

        /// <summary>
        /// Get state
        /// </summary>
        /// <returns>
        /// state
        /// </returns>
        protected internal abstract string fget_State();
        /// <summary>
        /// Set state
        /// </summary>
        /// <param name="_value">
        /// state
        /// </param>
        protected internal abstract void fset_State(
            string _value
        );

        ///<inheritdoc/>
        string IGIS_PersistentForm.itemKey()
        {
            return this.itemKey();
        }

        ///<inheritdoc/>
        string IGIS_PersistentForm.itemValue()
        {
            return this.itemValue();
        }
        
        ///<inheritdoc/>
        public virtual MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Class MetaClass.
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            /// The Instance static object of MetaClass.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Initializes a new instance of MetaClass.
            /// </summary>
            protected internal MetaClass(
            )
            {
            }

            /// <summary>
            /// Return type.
            /// </summary>
            /// <return>Class type</return>
            public virtual Type ActualType()
            {
                return typeof(DRAROVEL_PersistentFormHelper);
            }

            /// <summary>
            /// Converts to type.
            /// </summary>
            public static implicit operator Type(MetaClass aInst) {
                return aInst.ActualType();
            }

            /// <summary>
            /// Creates an instance.
            /// </summary>
            /// <param name="_key">key</param>
            public virtual object @new(string _key )
            {
                // The base helper is abstract; derived metaclasses must override this to build a
                // concrete helper.
                throw new Exception( "abstract method" );
            }
        }

    }


        
    /// <summary>
    /// EventArgs used by ComboBoxHelper.
    /// </summary>
    public class DRAROVEL_ComboBoxHelperValueEventArgs
        : System.EventArgs
    {
        internal string oValue;

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="_value">
        /// Event value.
        /// </param>
        public DRAROVEL_ComboBoxHelperValueEventArgs(
            string _value
        )
        {
            oValue = _value;
        }

        /// <summary>
        /// Get value helper.
        /// </summary>
        public string Value {
            get { return oValue; }
        }

    }

    /// <summary>
    /// EventArgs used by ComboBoxHelper.
    /// </summary>
    public class DRAROVEL_ComboBoxHelperCustomEventArgs
        : System.EventArgs
    {
        internal string oValue;

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="_value">
        /// Event value.
        /// </param>
        public DRAROVEL_ComboBoxHelperCustomEventArgs(
            string _value
        )
        {
            oValue = _value;
        }

        /// <summary>
        /// Get value helper.
        /// </summary>
        public string Value {
            get { return oValue; }
        }

    }
                

    /// <summary>
    /// EventArgs used by GetBitmap event.
    /// </summary>
    public class DRAROVEL_ComboBoxHelperGetBitmapEventArgs
        : EventArgs
    {
        internal string oValue;
        internal System.Drawing.Color oForecolor;
        internal System.Drawing.Font oFont;
        internal int oWidth;
        internal int oHeight;

        /// <summary>
        /// Create instance.
        /// </summary>
        public DRAROVEL_ComboBoxHelperGetBitmapEventArgs(
            string _value,
            System.Drawing.Color _forecolor,
            System.Drawing.Font _font,
            int _width,
            int _height
        )
        {
            oValue = _value;
            oForecolor = _forecolor;
            oFont = _font;
            oWidth = _width;
            oHeight = _height;
        }

        /// <summary>
        /// Get value helper.
        /// </summary>
        public string Value {
            get { return oValue; }
        }

        /// <summary>
        /// Get font helper.
        /// </summary>
        public System.Drawing.Font Font {
            get { return oFont; }
        }

        /// <summary>
        /// Get forecolor helper.
        /// </summary>
        public System.Drawing.Color ForeColor {
            get { return oForecolor; }
        }
                        
        /// <summary>
        /// Get width helper.
        /// </summary>
        public int Width {
            get { return oWidth; }
        }
        
        /// <summary>
        /// Get height helper.
        /// </summary>
        public int Height {
            get { return oHeight; }
        }
    }

    /// <summary>
    /// EventArgs used by Render event.
    /// </summary>
    public class DRAROVEL_ComboBoxHelperRenderEventArgs
        : EventArgs
    {
            /// <summary>
            /// Control, Graphics and Font are stored as given, so their lifetime is the caller's;
            /// handlers should use them only within the event.
            /// </summary>
            internal System.Windows.Forms.ComboBox oControl;
            internal System.Drawing.Graphics oGraphics;
            internal System.Drawing.Color oBackcolor;
            internal System.Drawing.Color oForecolor;
            internal System.Drawing.Font oFont;
            internal System.Drawing.Rectangle oBounds;
            internal System.Windows.Forms.DrawItemState oState;
            internal char   oClass;
            internal string oCaption;
            internal string oValue;

        /// <summary>
        /// Create instance.
        /// </summary>
        public DRAROVEL_ComboBoxHelperRenderEventArgs(
            System.Windows.Forms.ComboBox _control,
            System.Drawing.Graphics _graphics,
            System.Drawing.Color _backcolor,
            System.Drawing.Color _forecolor,
            System.Drawing.Font _font,
            System.Drawing.Rectangle _bounds,
            System.Windows.Forms.DrawItemState _state,
            char _class,
            string _caption,
            string _value
        )
        {
            oControl = _control;
            oGraphics = _graphics;
            oBackcolor = _backcolor ;
            oForecolor = _forecolor ;
            oFont      = _font ;
            oBounds    = _bounds ;
            oState     = _state ;
            // The cast changes nothing here since _class is already a char.
            oClass     = (char)_class  ;
            oCaption   = _caption ;
            oValue     = _value  ;
        }
                
        /// <summary>
        /// Get control helper.
        /// </summary>
        public System.Windows.Forms.ComboBox Control {
            get { return oControl; }
        }

        /// <summary>
        /// Get graphics helper.
        /// </summary>
        public System.Drawing.Graphics Graphics {
            get { return oGraphics; }
        }
                        
        /// <summary>
        /// Get backcolor helper.
        /// </summary>
        public System.Drawing.Color BackColor {
            get { return oBackcolor; }
        }

        /// <summary>
        /// Get forecolor helper.
        /// </summary>
        public System.Drawing.Color ForeColor {
            get { return oForecolor; }
        }
                        
        /// <summary>
        /// Get font helper.
        /// </summary>
        public System.Drawing.Font Font {
            get { return oFont; }
        }
                        
        /// <summary>
        /// Get bounds helper.
        /// </summary>
        public System.Drawing.Rectangle Bounds {
            get { return oBounds; }
        }
                        
        /// <summary>
        /// Get state helper.
        /// </summary>
        public System.Windows.Forms.DrawItemState State {
            get { return oState; }
        }
                        
        /// <summary>
        ///  Get class helper.
        /// </summary>
        public char ClassEx {
            get { return oClass; }
        }
                        
        /// <summary>
        /// Get caption helper.
        /// </summary>
        public string Caption {
            get { return oCaption; }
        }
                        
        /// <summary>
        /// Get value helper.
        /// </summary>
        public string Value {
            get { return oValue; }
        }
    }

    
}
