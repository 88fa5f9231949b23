using System;
using System.Text;
using System.Xml.Serialization;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class describing a JSON node.
    /// </summary>
    public partial class DRAROVEL_JSONObject : DRAROVEL_ObjectDisposable
    {
        #region Fields

        /// <summary>
        /// Structure describing fileds of a field like type.
        /// </summary>
        public struct T_FObj_JSON
        {
            /// <summary>
            /// Value in case of Boolean type.
            /// </summary>
            public Boolean asBool;
            /// <summary>
            /// Value in case of Float type.
            /// </summary>
            public Double asDouble;
            /// <summary>
            /// Value in case of Integer type.
            /// </summary>
            public Int32 asInt;
            /// <summary>
            /// Value in case of Parent type.
            /// </summary>
            public DRAROVEL_JSONList asObj;
            /// <summary>
            /// Value in case of Array type.
            /// </summary>
            public DRAROVEL_JSONArray asArray;
            /// <summary>
            /// Value in case of String type.
            /// </summary>
            public String asString;
        }

        /// <summary>
        /// Kind selects which member of Payload is meaningful. The other members keep whatever they
        /// held, so readers must switch on Kind before touching Payload.
        /// </summary>
        internal DRAROVEL_JSONType Kind;
        internal T_FObj_JSON Payload;
        /// <summary>
        /// This is the same flag that InUse exposes; while it is set, Clear returns at once.
        /// </summary>
        internal bool Clearing;
        /// <summary>
        /// Builder may be null; doDestroy frees it only when it is set.
        /// </summary>
        internal StringBuilder Builder;
        #endregion


        #region Private

        /// <summary>
        /// Resolves a string path one dot-separated segment at a time, looking each segment up
        /// inside the node found for the previous one. A non-string path is read as an index and
        /// applies only to arrays. An index outside 0..Count-1, or any index on a non-array node,
        /// returns this node itself rather than null.
        /// </summary>
        internal DRAROVEL_JSONObject FindNode( Object _path )
        {
            var result = this;

            if ( _path.IsVariantString() )
            {
                var tkn = new DRAROVEL_Tokenizer();
                try
                {
                    tkn.ExecuteEx( _path.VarToString(), '.' );
                    int i = 0, iMax = tkn.Result.Count - 1;
                    for ( i = 0; i <= iMax; i++ )
                        result = __Global.JSONObjectFind( tkn.Result[i], result );
                }
                finally
                {
                    Object o = tkn;
                    // The tokenizer is freed even when a lookup throws.
                    LorlaRel.RTL.__Global.FreeObject( ref o );
                }
            }
            else
            {
                int i = _path.VarToInt32();
                if ( Kind == DRAROVEL_JSONType.Array )
                {
                    if ( ( i >= 0 ) && ( i < AsArray.Count ) )
                        result = AsArray[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same walk as FindNode but returns key and value together. The pair starts as
        /// the whole path with this node as its value. Each segment replaces the whole pair, so the
        /// result holds what the last segment's lookup gave. For an array index the key is the
        /// index as text, e.g. "2".
        /// </summary>
        internal DRAROVEL_JSONPair FindPair( Object _path )
        {
            var pair = new DRAROVEL_JSONPair();
            pair.Key = _path.VarToString();
            pair.Val = this;

            if ( _path.IsVariantString() )
            {
                var tkn = new DRAROVEL_Tokenizer();
                try
                {
                    tkn.ExecuteEx( _path.VarToString(), '.' );
                    int i = 0, iMax = tkn.Result.Count - 1;
                    for ( i = 0; i <= iMax; i++ )
                    {
                        pair = __Global.JSONObjectFindPair( tkn.Result[i], pair.Val );
                    }
                }
                finally
                {
                    Object o = tkn;
                    LorlaRel.RTL.__Global.FreeObject( ref o );
                }
            }
            else
            {
                var i = _path.VarToInt32();
                if ( Kind == DRAROVEL_JSONType.Array )
                {
                    if ( ( i >= 0 ) && ( i < AsArray.Count ) )
                    {
                        pair.Val = AsArray[i];
                        pair.Key = _path.VarToString();
                    }
                }
            }

            return pair;
        }
        #endregion

        #region Protected

        /// <summary>
        /// Create custom structures inside a class instance.
        /// </summary>
        protected internal void doCreate()
        {
            doCreate( DRAROVEL_JSONType.Object );
        }

        /// <summary>
        /// Create custom structures inside a class instance.
        /// </summary>
        /// <param name="_jt">
        /// type of JSON object to be created
        /// </param>
        protected internal void doCreate( DRAROVEL_JSONType _jt )
        {
            // Clearing starts false so a new node can always be cleared. Only Object and Array get
            // a container; scalar kinds leave asObj null, so AsObject returns null for them.
            Kind = _jt;
            Clearing = false;
            switch ( Kind )
            {
                case DRAROVEL_JSONType.Object:
                    Payload.asObj = new DRAROVEL_JSONList();
                    break;
                case DRAROVEL_JSONType.Array:
                    Payload.asArray = new DRAROVEL_JSONArray();
                    break;
                default:
                    Payload.asObj = null;
                    break;
            }
        }

        /// <see cref="LorlaRel.RTL.DRAROVEL_ObjectDisposable.doDestroy"/>
        protected internal override void doDestroy()
        {
            // Only the container that matches Kind is freed, so Kind has to stay as doCreate set
            // it. FreeObject works on the local o; assigning o back keeps the field in step with
            // whatever FreeObject leaves there.
            Object o;
            switch ( Kind )
            {
                case DRAROVEL_JSONType.Object:
                    o = Payload.asObj;
                    LorlaRel.RTL.__Global.FreeObject( ref o );
                    Payload.asObj = o as DRAROVEL_JSONList;
                    break;
                case DRAROVEL_JSONType.String:
                    Payload.asString = "";
                    break;
                case DRAROVEL_JSONType.Array:
                    o = Payload.asArray;
                    LorlaRel.RTL.__Global.FreeObject( ref o );
                    Payload.asArray = o as DRAROVEL_JSONArray;
                    break;
                default:
                    break;
            }
            if ( Builder != null )
            {
                o = Builder;
                LorlaRel.RTL.__Global.FreeObject( ref o );
                Builder = o as StringBuilder;
            }
            // The base class is destroyed last, after the payload has been released.
            base.doDestroy();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default DRAROVEL_JSONObject constructor.
        /// </summary>
        public DRAROVEL_JSONObject()
            : this( DRAROVEL_JSONType.Object )
        {
        }

        /// <summary>
        /// DRAROVEL_JSONObject constructor with custom structures initialization of given type.
        /// </summary>
        /// <param name="_jt">
        /// type of JSON object to be created
        /// </param>
        public DRAROVEL_JSONObject( DRAROVEL_JSONType _jt )
        {
            doCreate( _jt );
        }

        /// <summary>
        /// DRAROVEL_JSONObject constructor - construct new object and assign Boolean value.
        /// </summary>
        /// <param name="_bool">
        /// boolean value to be assigned
        /// </param>
        public DRAROVEL_JSONObject( Boolean _bool )
        {
            doCreate( DRAROVEL_JSONType.Boolean );
            Payload.asBool = _bool;
        }

        /// <summary>
        /// DRAROVEL_JSONObject constructor - construct new object and assign Int value.
        /// </summary>
        /// <param name="_int">
        /// integer value to be assigned
        /// </param>
        public DRAROVEL_JSONObject( Int32 _int )
        {
            doCreate( DRAROVEL_JSONType.Int );
            Payload.asInt = _int;
        }

        /// <summary>
        /// DRAROVEL_JSONObject constructor - construct new object and assign Double value.
        /// </summary>
        /// <param name="_dbl">
        /// double value to be assigned
        /// </param>
        public DRAROVEL_JSONObject( Double _dbl )
        {
            doCreate( DRAROVEL_JSONType.Double );
            Payload.asDouble = _dbl;
        }

        /// <summary>
        /// DRAROVEL_JSONObject constructor - construct new object and assign String value.
        /// </summary>
        /// <param name="_str">
        /// string value to be assigned
        /// </param>
        public DRAROVEL_JSONObject( String _str )
        {
            doCreate( DRAROVEL_JSONType.String );
            Payload.asString = _str;
        }

        #endregion

        #region Public

        /// <summary>
        /// Get Boolean value from a field. Use only if field is Boolean.
        /// </summary>
        /// <returns>
        /// Boolean value
        /// </returns>
        public Boolean AsBoolean()
        {
            // Null, Object and Array always give true. A String is true whenever it is non-empty,
            // so the text "false" gives true; only null or "" give false.
            switch ( Kind )
            {
                case DRAROVEL_JSONType.Boolean:
                    return Payload.asBool;
                case DRAROVEL_JSONType.Int:
                    return ( Payload.asInt != 0 );
                case DRAROVEL_JSONType.Double:
                    return ( Payload.asDouble != 0.0 );
                case DRAROVEL_JSONType.String:
                    return ( ( Payload.asString != null ) ? Payload.asString.Length : 0 ) != 0;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Get integer value from a field. Use only if field is integer or not empty string.
        /// </summary>
        /// <returns>
        /// integer value
        /// </returns>
        public Int32 AsInteger()
        {
            Int32 i = 0;
            Int32 v = 0;
            switch ( Kind )
            {
                case DRAROVEL_JSONType.Int:
                    return Payload.asInt;
                case DRAROVEL_JSONType.Double:
                    // Math.Round rounds halves to even by default: 2.5 gives 2 and 3.5 gives 4.
                    return (Int32)Math.Round(Payload.asDouble);
                case DRAROVEL_JSONType.Boolean:
                    return Payload.asBool ? 1 : 0;
                case DRAROVEL_JSONType.String:
                    // i receives the result code from Val. Any nonzero code counts as a failed
                    // parse and gives 0, so a failed parse cannot be told apart from the text "0".
                    LorlaRel.RTL.__Global.Val( Payload.asString, ref v, ref i );
                    if ( i == 0 )
                        return v;
                    else
                        return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Get double value from a field. Use only if field is double or not empty string.
        /// </summary>
        /// <returns>
        /// double value
        /// </returns>
        public Double AsDouble()
        {
            Int32 i = 0;
            Double d = 0 ;
            switch ( Kind )
            {
                case DRAROVEL_JSONType.Double:
                    return Payload.asDouble;
                case DRAROVEL_JSONType.Int:
                    return Payload.asInt;
                case DRAROVEL_JSONType.Boolean:
                    return Payload.asBool ? 1 : 0;
                case DRAROVEL_JSONType.String:
                    // As in AsInteger, a nonzero code from Val gives 0 rather than a partial
                    // value.
                    LorlaRel.RTL.__Global.Val( Payload.asString, ref d, ref i );
                    if ( i == 0 )
                        return d;
                    else
                        return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Get string value from a field. Either type is acceptable.
        /// </summary>
        /// <returns>
        /// string value
        /// </returns>
        public String AsString()
        {
            // Null, Object and Array give an empty string. A String node built from null returns
            // null, not "".
            switch ( Kind )
            {
                case DRAROVEL_JSONType.Int:
                    return Payload.asInt.IntToStr();
                case DRAROVEL_JSONType.Double:
                    return Payload.asDouble.DotFloatToStr();
                case DRAROVEL_JSONType.Boolean:
                    return Payload.asBool.BoolToStr( true );
                case DRAROVEL_JSONType.String:
                    return Payload.asString;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Remove all childs from current node. Can be used only on nodes of type JSONObject
        /// or JSONArray (all other allways return null).
        /// </summary>
        /// <param name="_all">
        /// if true then all childs with objects will be also removed otherwise
        /// only reference to a object will be deleted; <br />
        /// remember that json object referenced
        /// by any other object may then throw exception in case of destruction.
        /// </param>
        public void Clear( Boolean _all )
        {
            // Guards against re-entry. With _all set, clearing the children can reach this node
            // again through a shared reference, and the flag makes that inner call return at once.
            // The flag is reset in finally, so an exception does not leave the node refusing later
            // clears. Setting InUse to true also makes this call do nothing.
            if ( Clearing ) return ;
            Clearing = true;
            try
            {
                switch ( Kind )
                {
                    case DRAROVEL_JSONType.Boolean:
                        Payload.asBool = false;
                        break;
                    case DRAROVEL_JSONType.Double:
                        Payload.asDouble = 0.0;
                        break;
                    case DRAROVEL_JSONType.Int:
                        Payload.asInt = 0;
                        break;
                    case DRAROVEL_JSONType.String:
                        Payload.asString = "";
                        break;
                    case DRAROVEL_JSONType.Object:
                        Payload.asObj.Clear( _all );
                        break;
                    case DRAROVEL_JSONType.Array:
                        // _all is not passed on for arrays; only the array's own Clear runs.
                        Payload.asArray.Clear();
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                Clearing = false;
            }
        }

        /// <summary>
        /// Obtain the enumerator for this collection.<br/>
        /// Note : it can be used only on a Object or Array type of node.
        /// </summary>
        /// <returns>
        /// Enumerator.
        /// </returns>
        public DRAROVEL_JSONEnumerator GetEnumerator()
        {
            // Lets the node be used in foreach. On scalar kinds the enumerator yields nothing.
            var e = new DRAROVEL_JSONEnumerator( this ) ;
            return e ;
        }
        
        /// <summary>
        /// Parse a json string.
        /// </summary>
        /// <param name="_data">
        /// string to be parsed
        /// </param>  
        /// <returns>
        /// Parsed DRAROVEL_JSONObject object.
        /// </returns> 
        public static DRAROVEL_JSONObject ParseJSON( string _data )
        {
            var tkn = new DRAROVEL_JSONTokenizer();
            try
            {
                // The returned tree belongs to the caller. The tokenizer is freed even if Parse
                // throws.
                return tkn.Parse( _data );
            }
            finally
            {
                Object o = tkn;
                LorlaRel.RTL.__Global.FreeObject( ref o );
            }
        }
        
        /// <summary>
        /// Retrieves a value from JSON node.
        /// </summary>
        /// <typeparam name="T">
        /// type to be retrieved
        /// </typeparam>
        /// <param name="_path">
        /// path to the object to be retrieved;
        /// path element should be separated with a dot; if path is not supplied then all
        /// node value is returned
        /// </param>  
        /// <returns>
        /// Value or null if value not found.
        /// </returns>
        public T GetValue<T>( string _path )
        {
            var jso = this ;

            // A failed lookup returns default(T). That is null for reference types, but 0 or false
            // for value types, which looks the same as a stored 0 or false.
            if ( jso.TryGetValue<T>( _path, out T val ) )
                return val ;

            return default(T) ;
        }

        /// <summary>
        /// Find object based on given path.
        /// </summary>
        /// <param name="_path">
        /// path to the object to be retrieved;
        /// path element should be separated with a dot; if path is not supplied then all
        /// node value is returned
        /// </param>  
        /// <returns>
        /// Value or null if value not found.
        /// </returns>
        public DRAROVEL_JSONObject FindObject( string _path )
        {
            // The whole path is passed to JSONObjectFind as one string, without the dot splitting
            // that the indexer does.
            return __Global.JSONObjectFind( _path, this ) ;
        }

        /// <summary>
        /// Get String value from a JSON node.
        /// </summary>
        /// <returns>
        /// A String representation of a JSON node
        /// </returns>
        public String Value()
        {
            return AsString();
        }

        /// <summary>
        /// Check if current node is of the Array type.
        /// </summary>
        /// <returns>
        /// True if current node is array, false otherwise.
        /// </returns>
        public Boolean IsArray()
        {
            return ( Kind == DRAROVEL_JSONType.Array );
        }

        /// <summary>
        /// Check if current node is of the Object type.
        /// </summary>
        /// <returns>
        /// True if current node is object, false otherwise.
        /// </returns>
        public Boolean IsObject()
        {
            return ( Kind == DRAROVEL_JSONType.Object );
        }

        /// <summary>
        /// Appends the pair to the object
        /// </summary>
        /// <param name="_key">
        /// key
        /// </param>
        /// <param name="_val">
        /// new value to be assigned
        /// </param>  
        public void AddPair( string _key, DRAROVEL_JSONObject _val )
        {
            // Only valid on Object nodes; on any other kind asObj is null and this throws
            // NullReferenceException. If the key already exists, its entry keeps its place and
            // takes the new value (see DRAROVEL_JSONList.InsertItem).
            Payload.asObj.Add( _key, _val );
        }

        /// <summary>
        /// Clone JSON object.
        /// </summary>
        /// <returns>
        /// Cloned object.
        /// </returns>
        public DRAROVEL_JSONObject Clone()
        {
            DRAROVEL_JSONObject result;
            switch ( Kind )
            {
                case DRAROVEL_JSONType.Null:
                    result = new DRAROVEL_JSONObject( DRAROVEL_JSONType.Null );
                    break;
                case DRAROVEL_JSONType.Boolean:
                    result = new DRAROVEL_JSONObject( Payload.asBool );
                    break;
                case DRAROVEL_JSONType.Double:
                    result = new DRAROVEL_JSONObject( Payload.asDouble );
                    break;
                case DRAROVEL_JSONType.Int:
                    result = new DRAROVEL_JSONObject( Payload.asInt );
                    break;
                case DRAROVEL_JSONType.String:
                    result = new DRAROVEL_JSONObject( Payload.asString );
                    break;
                case DRAROVEL_JSONType.Object:
                    result = new DRAROVEL_JSONObject( DRAROVEL_JSONType.Object );
                    {
                        var iter = new DRAROVEL_JSONIterator( Payload.asObj );
                        for ( iter.First(); iter.GetIter() != null; iter.Next() )
                            result.AsObject.Add( iter.GetIter().Name, iter.GetIter().Value.Clone() );
                    }
                    break;
                case DRAROVEL_JSONType.Array:
                    result = new DRAROVEL_JSONObject( DRAROVEL_JSONType.Array );
                    {
                        int i = 0;
                        int iMax = Payload.asArray.Count - 1;
                        for (i = 0; i <= iMax; ++i)
                            result.AsArray.Add( Payload.asArray[i].Clone() );
                    }
                    break;
                default:
                    // Kinds not listed above give null rather than a node.
                    result = null;
                    break;
            }

            return result;
        }
        #endregion

        #region Properties

        /// <summary>
        /// JSON object data type.
        /// </summary>
        public DRAROVEL_JSONType DataType
        {
            get { return Kind ; }
        }

        /// <summary>
        /// Object references if type is Object.
        /// </summary>
        public DRAROVEL_JSONList AsObject
        {
            get { return Payload.asObj; }
        }

        /// <summary>
        /// Array references if type is Array.
        /// </summary>
        public DRAROVEL_JSONArray AsArray
        {
            get { return Payload.asArray; }
        }

        /// <summary>
        /// If true then current node is in use and must not be changed.
        /// </summary>
        public Boolean InUse
        {
            get
            {
                // Reads and writes the Clearing flag; while it is true, Clear does nothing.
                return Clearing;
            }
            set
            {
                Clearing = value;
            }
        }
        #endregion

        #region Indexers

        /// <summary>
        /// Find subitem based on supplied path. Path is string separated with dots or
        /// index if array.
        /// </summary>
        /// <param name="_path">
        /// path to the requested item; path is string separated with
        /// dots or if node is an array then number inside is required
        /// </param>
        /// <returns>
        /// found sub object or nil if not found
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("Objects")]
        public DRAROVEL_JSONObject this[Object _path]
        {
            // An index on a non-array node, or outside 0..Count-1, returns this node, not null.
            get { return FindNode( _path); }
        }
        #endregion

        #region IsEnable

        /// <summary>
        /// Retrieves a pair from JSON node.
        /// </summary>
        /// <param name="_path">
        /// path to the object to be retrieved;
        /// path element should be separated with a dot; if path is not supplied then all
        /// node value is returned
        /// </param>  
        /// <returns>
        /// Pair (null if pair not found).
        /// </returns>
        [System.Runtime.CompilerServices.SpecialName]
        public DRAROVEL_JSONPair get_Pairs( Object _path )
        {
            return FindPair( _path);
        }
        #endregion
    }
}
