using System;
using System.Globalization;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_JSONObject
    {
        /// <summary>
        /// Retrieves a value from the node at the dotted path, converted to T.
        /// </summary>
        /// <returns>
        /// False if the path leads nowhere or the value does not convert.
        /// </returns>
        public Boolean TryGetValue<T>( string _path, out T _value )
        {
            _value = default(T);
            DRAROVEL_JSONObject node = String.IsNullOrEmpty( _path ) ? this : FindNode( _path );
            if ( ( node == null ) || ( node.Kind == DRAROVEL_JSONType.Null ) )
                return false;

            Object val;
            if ( typeof(T) == typeof(DRAROVEL_JSONObject) || typeof(T) == typeof(Object) ) val = node;
            else if ( typeof(T) == typeof(String) ) val = node.AsString();
            else if ( typeof(T) == typeof(Int32) ) val = node.AsInteger();
            else if ( typeof(T) == typeof(Double) ) val = node.AsDouble();
            else if ( typeof(T) == typeof(Boolean) ) val = node.AsBoolean();
            else
            {
                try
                {
                    val = Convert.ChangeType( node.AsString(), typeof(T), CultureInfo.InvariantCulture );
                }
                catch ( Exception e ) when ( e is FormatException || e is InvalidCastException || e is OverflowException )
                {
                    return false;
                }
            }
            _value = (T)val;
            return true;
        }
    }
}
