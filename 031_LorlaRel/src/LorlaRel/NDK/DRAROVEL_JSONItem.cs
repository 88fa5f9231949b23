using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Node of the AVL tree of a JSON object: a key, its hash and the value.
    /// </summary>
    public class DRAROVEL_JSONItem
    {
        internal String Name;
        internal Int32 H;
        internal DRAROVEL_JSONObject Ptr;
        internal DRAROVEL_JSONItem Left;
        internal DRAROVEL_JSONItem Right;
        internal Int32 Balance;

        public DRAROVEL_JSONItem( String _key, DRAROVEL_JSONObject _obj )
        {
            Name = _key;
            H = Hash( _key );
            Ptr = _obj;
        }

        /// <summary>
        /// Value kept by the node.
        /// </summary>
        public DRAROVEL_JSONObject Value
        {
            get { return Ptr; }
        }

        /// <summary>
        /// Hash of a key (FNV-1a over the characters), the first ordering criterion of the tree.
        /// </summary>
        internal static Int32 Hash( String _key )
        {
            unchecked
            {
                uint h = 2166136261;
                foreach ( char c in _key ?? "" )
                    h = ( h ^ c ) * 16777619;
                return (Int32)h;
            }
        }
    }
}
