/*
 * Holds the settings, lookup table and event handlers used while reading an S57 file. The
 * constructor stores the path and builds the feature table. ParseS57 then creates a T_S57Reader
 * with the path and this object, runs ArFile followed by ArData, and frees the reader even on
 * failure. The helper methods answer lookups by object code against that table and raise the
 * subscribed handlers. These handlers are kept in internal delegate fields behind the public
 * events, and doDestroy frees the table.
 */
namespace LorlaRel.NDK
{
    #region S57 read only

    /** 
     * Base class for all S57 wrappers
     */
    public class DRAROVEL_FileS57  : DRAROVEL_ObjectDisposable
    {

        /// <summary>
        /// Backs UseS57Draw. Nothing else in this class reads it.
        /// </summary>
        internal bool          oCoastlineAsPolygon       ;
        /// <summary>
        /// Feature table built by fInitializeFeatures. It is typed as object, so each lookup casts
        /// it to T_S57Features.
        /// </summary>
        internal object        oFetures                  ;
        internal T_ExecNewShapeEvent hExecNewShapeEvent    ;
        internal T_ExecEndShapeEvent  hExecEndShapeEvent    ;
        internal T_ExecAddPartEvent   hExecAddPartEvent     ;
        internal T_ExecAddCoordEvent  hExecAddCoordEvent    ;
        internal T_ExecAddAttrEvent   hExecAddAttrEvent     ;
        internal T_ExecSetLayerEvent  hExecSetLayerEvent    ;
        internal DRAROVEL_BusyEvent hBusyEvent           ;
        internal string        sLayerName                ;
        internal string        sPath                     ;
        /// <summary>
        /// Set by fAddToLayerUsed when the feature's class name differs from LayerName. It is left
        /// unchanged when LayerName is empty or the code is unknown.
        /// </summary>
        internal bool          bLayerDontMatch           ;

        /// <summary>
        /// Called from the constructor, so the table exists before any lookup.
        /// </summary>
        internal void fInitializeFeatures( )
        {
            oFetures = new LorlaRel.NDK.Internal.T_S57Features() ;
        }

        /**
         * Get S57 feature information
         *  <param name="_code">
         *    object code
         *  </param>
         *  <param name="_info">
         *    feature information (output)
         *  </param>
         */
        internal bool fGetFeatureInfo(
            int                     _code     ,
            out object              _info
        )
        {
            // On a miss the method returns false with a null _info instead of throwing.
            LorlaRel.NDK.Internal.T_S57FeatureInfo info = null;
            bool ret = false;

            _info = null;

            if((oFetures as LorlaRel.NDK.Internal.T_S57Features).FeaturesInfo.TryGetValue(_code, out info))
            {
                ret = true;
                _info = info;
            }
            return ret;
        }

        /// <summary>
        /// Looks up label data by code. On a miss it returns false with _attr empty and _types a
        /// single space.
        /// </summary>
        internal bool fGetLabelInfo(
            int                     _code     ,
            out string              _attr     ,
            out char                _types     )
        {
            LorlaRel.NDK.Internal.T_S57LabelInfo info = null;
            bool ret = false;

            _attr = "";
            _types = ' ';

            if((oFetures as LorlaRel.NDK.Internal.T_S57Features).LabelsInfo.TryGetValue(_code, out info))
            {
                _attr = info.oAttribute;
                _types = info.cTypes;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Reports the object code as an attribute by raising the AddAttr handler with name OBJL,
        /// the code as text (42 becomes "42") and type character I. It does nothing when no handler
        /// is attached.
        /// </summary>
        internal void fSetBusyEvent(
           int                     _code
       )
        {
            if( hExecAddAttrEvent != null)
                hExecAddAttrEvent("OBJL", LorlaRel.RTL.__Global.IntToStr(_code), 'I');
        }

        /// <summary>
        /// A null LayerName is first replaced with an empty string. For a known code and a
        /// non-empty LayerName, both names are upper-cased and trimmed before comparing, so "
        /// coast" matches "COAST".
        /// </summary>
        internal void fAddToLayerUsed(
           int                     _code
       )
        {
            if (this.LayerName == null) this.LayerName = "";
            object oClass;
            if(fGetFeatureInfo(_code, out oClass))
            {
                if (!LorlaRel.RTL.__Global.IsStringEmpty(this.LayerName))
                {
                    this.bLayerDontMatch = LorlaRel.RTL.__Global.UpperCase(
                                        ((LorlaRel.NDK.Internal.T_S57FeatureInfo)oClass).oClassName).Trim() !=
                                LorlaRel.RTL.__Global.UpperCase(this.LayerName).Trim();
                }
            }
        }

        /// <summary>
        /// Returns the layer number stored for the code, or 999 when the code is not in the feature
        /// table.
        /// </summary>
        internal int fGetS57LayerNr(int code)
        {
            object fi;
            int lnr;

            if(fGetFeatureInfo(code, out fi))
                lnr = ((LorlaRel.NDK.Internal.T_S57FeatureInfo)fi).iS57LayerNr;
            else
                lnr = 999;

            return lnr;
        }

        /// <summary>
        /// Raises SetLayer only when both the AddAttr and SetLayer handlers are attached. An
        /// unknown code is reported with its text form as both name and description and geometry
        /// type 0, so code 42 yields ("42", "42", 0).
        /// </summary>
        internal void fSetLayerEvent(int code)
        {
            object fc;
            if((hExecAddAttrEvent != null) && (hExecSetLayerEvent != null))
            {
                if (this.fGetFeatureInfo(code, out fc))
                {
                    this.hExecSetLayerEvent(((LorlaRel.NDK.Internal.T_S57FeatureInfo)fc).oClassName, ((LorlaRel.NDK.Internal.T_S57FeatureInfo)fc).oDesc, ((LorlaRel.NDK.Internal.T_S57FeatureInfo)fc).iGeomType);
                }
                else
                {
                    this.hExecSetLayerEvent(LorlaRel.RTL.__Global.IntToStr(code), LorlaRel.RTL.__Global.IntToStr(code), 0);
                }
            }
        }

        /// <summary>
        /// Frees the feature table before the base cleanup.
        /// </summary>
        protected internal override void doDestroy( )
        { // destroy
            object OBJTemp = oFetures;
            LorlaRel.RTL.__Global.FreeObject( ref OBJTemp ); oFetures = (object)OBJTemp;
            base.doDestroy();
        }

        public DRAROVEL_FileS57(
            string _file
        )
        {
            __Global.EnsureRTLInit() ;
            this.sPath = _file; // set file path
            this.fInitializeFeatures( ); // set recogizable structures

        }

        /**
          * Runs S57 file parse algorithm.
          */
        public void ParseS57()
        {
            LorlaRel.NDK.Internal.T_S57Reader myS570;
            // The reader receives this object along with the path.
            myS570 = new LorlaRel.NDK.Internal.T_S57Reader( this.sPath, this);
            // ArFile runs before ArData. The finally block frees the reader even when either call
            // throws.
            try {
                myS570.ArFile();
                myS570.ArData() ;
            }
            finally {
                object V57 = myS570;
                LorlaRel.RTL.__Global.FreeObject( ref V57 ); myS570 = (LorlaRel.NDK.Internal.T_S57Reader)V57;
            }
        }

        #region Properties
        /**
          * Drawing method.
          */
        public bool UseS57Draw
        {
            get { return oCoastlineAsPolygon; }
            set { oCoastlineAsPolygon = value; }
        }

        /**
         * Name of a layer that data will be stored in. If empty, values will be stored in all layers.
         * Only one layer can be added at the time.
         */
        public string LayerName
        {
            // Read by fAddToLayerUsed, which replaces a null value with an empty string.
            get { return sLayerName; }
            set { sLayerName = value; }
        }
        #endregion
        #region Events

        /**
         * A busy event.
         */
        public event DRAROVEL_BusyEvent BusyEvent
        {
            // Add and remove go through Delegate.Combine and Delegate.Remove on the backing field,
            // so several handlers can be attached. Removing the last one leaves the field null,
            // which is why the helpers check for null before invoking.
            add { hBusyEvent = (DRAROVEL_BusyEvent)System.Delegate.Combine(hBusyEvent, value); }
            remove { hBusyEvent = (DRAROVEL_BusyEvent)System.Delegate.Remove(hBusyEvent, value); }
        }

        /** 
         * NewShape event. Parameters determine: name of the class and geometry type.
         */
        public event T_ExecNewShapeEvent NewShapeEvent
        {
            add   { hExecNewShapeEvent   = (T_ExecNewShapeEvent  )System.Delegate.Combine(this.hExecNewShapeEvent, value); }
            remove{ hExecNewShapeEvent   = (T_ExecNewShapeEvent  )System.Delegate.Remove (this.hExecNewShapeEvent, value); }
        }

        /** 
         * EndShape event. Invoked at the end of a shape.
         */
        public event T_ExecEndShapeEvent EndShapeEvent
        {
            add   { hExecEndShapeEvent    = (T_ExecEndShapeEvent )System.Delegate.Combine(this.hExecEndShapeEvent, value); }
            remove{ hExecEndShapeEvent    = (T_ExecEndShapeEvent )System.Delegate.Remove (this.hExecEndShapeEvent, value); }
        }

        /** 
         * AddPart event. New part of a shape is being created.
         */
        public event T_ExecAddPartEvent AddPartEvent
        {
            add   { hExecAddPartEvent     = (T_ExecAddPartEvent  )System.Delegate.Combine(this.hExecAddPartEvent, value); }
            remove{ hExecAddPartEvent     = (T_ExecAddPartEvent  )System.Delegate.Remove (this.hExecAddPartEvent, value); }
        }

        /**
         * AddCoord event. Adds new coordinates into the shape.
         */
        public event T_ExecAddCoordEvent AddCoordEvent
        {
            add   { hExecAddCoordEvent    = (T_ExecAddCoordEvent )System.Delegate.Combine(this.hExecAddCoordEvent, value); }
            remove{ hExecAddCoordEvent    = (T_ExecAddCoordEvent )System.Delegate.Remove (this.hExecAddCoordEvent, value); }
        }

        /**
         * AddAttr event. Adds new attributes value to the shape.
         */
        public event T_ExecAddAttrEvent AddAttrEvent
        {
            add   { hExecAddAttrEvent     = (T_ExecAddAttrEvent  )System.Delegate.Combine(this.hExecAddAttrEvent, value); }
            remove{ hExecAddAttrEvent     = (T_ExecAddAttrEvent  )System.Delegate.Remove (this.hExecAddAttrEvent, value); }
        }

        /** 
         * SetLayerEvent event. Shapes are set to selected layers.
         */
        public event T_ExecSetLayerEvent SetLayerEvent
        {
            add   { hExecSetLayerEvent    = (T_ExecSetLayerEvent )System.Delegate.Combine(this.hExecSetLayerEvent, value); }
            remove{ hExecSetLayerEvent    = (T_ExecSetLayerEvent )System.Delegate.Remove (this.hExecSetLayerEvent, value); }
        }
        #endregion
    }
    #endregion
}
