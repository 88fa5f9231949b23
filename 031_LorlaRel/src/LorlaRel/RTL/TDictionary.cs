using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections;
using System.Diagnostics.CodeAnalysis ;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.Versioning;

#pragma warning disable 0162

#if NETFRAMEWORK&&!NET40
#pragma warning disable CS0419 // Ambiguous reference in cref attribute
#else // NET
#pragma warning disable CS1584 // XML comment has syntactically incorrect cref
#pragma warning disable CS1658 // is overloaded with multiple arguments
#endif

namespace LorlaRel.RTL
{
    public class TDictionary<TKey,TValue> : Dictionary<TKey, TValue>
    {
        public void AddOrSetValue( TKey key, TValue value )
        {
            {
                if ( ContainsKey( key  ) )
                    this[key] = value ;
                else
                    Add( key, value ) ;
            }
        }

        public TDictionary( SerializationInfo info,  StreamingContext context )
                                       : base( info, context ) { }

        public TDictionary( int capacity, IEqualityComparer<TKey> comparer )
                                       : base( capacity, comparer ) { }

        public TDictionary( int capacity )
                                       : base( capacity ) { }

        public TDictionary( IEqualityComparer<TKey> comparer )
                                       : base( comparer ) { }

        public TDictionary( IEnumerable<KeyValuePair<TKey, TValue>> collection, IEqualityComparer<TKey> comparer )
                                       : base( comparer ) { foreach ( var kv in collection ) Add( kv.Key, kv.Value ) ; }

        public TDictionary( IEnumerable<KeyValuePair<TKey, TValue>> collection )
                                       : this( collection, null ) { }

        public TDictionary( IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer )
                                       : base( dictionary, comparer ) { }

        public TDictionary( IDictionary<TKey, TValue> dictionary )
                                       : base( dictionary ) { }

        public TDictionary()
                  {
                  }
    }

    public class TList<T> : List<T>
    {
        public TList( int capacity )
                                       : base( capacity ) { }

        public TList( IEnumerable<T> collection )
                                       : base( collection ) { }

        public TList()
                                       { }
    }

    public class TStack<T> : Stack<T>
    {
        public TStack( int capacity )
                                       : base( capacity ) { }

        public TStack( IEnumerable<T> collection )
                                       : base( collection ) { }

        public TStack()
                                       { }
    }

    public class TQueue<T> : Queue<T>
    {
        public TQueue( int capacity )
                                       : base( capacity ) { }

        public TQueue( IEnumerable<T> collection )
                                       : base( collection ) { }

        public TQueue()
                                       { }
    }
}
