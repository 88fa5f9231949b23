using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Instance object for iterator.
    /// </summary>
    public class DRAROVEL_JSONIterator
    {
        #region Fields

        internal DRAROVEL_JSONList List;
        /// <summary>
        /// Directions[d] is 1 when the step into depth d+1 went right. Depth -1 means there is no
        /// current item, 0 means the root, and otherwise the current item is Stack[Depth-1]. The
        /// root is never stored, so 31 stack slots serve 32 directions.
        /// </summary>
        internal byte[] Directions;
        internal int Depth;
        internal DRAROVEL_JSONItem[] Stack;
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor - initialize new object.
        /// </summary>
        /// <param name="_list">
        /// object to be iterated;
        ///</param>
        public DRAROVEL_JSONIterator( DRAROVEL_JSONList _list )
        {
            Directions = new Byte[32];
            Stack = new DRAROVEL_JSONItem[31];
            Depth = -1;
            List = _list;
        }
        #endregion
        #region Public

        /// <summary>
        /// Set the current pointer to the element with given Key.
        ///  If Key not found go to the parent of the Key.
        /// </summary>
        /// <param name="_key">
        /// key to be searched
        /// </param>
        public void Search( String _key )
        {
            Depth = -1;
            if ( List == null )
                return ;
            DRAROVEL_JSONItem item;
            Int32 index, compare, pathcmp;
            // Must use the same ordering as DRAROVEL_JSONList.InsertItem: larger hashes go left, and
            // equal hashes are compared by name.
            var hash = DRAROVEL_JSONItem.Hash(_key);

            item = List.Root;
            index = 0;
            if ( item == null )
                return ;

            pathcmp = 0;
            do
            {
                if ( item.H < hash )
                {
                    compare = -1;
                }
                else if ( item.H > hash )
                {
                    compare = 1;
                }
                else
                {
                    compare = 0;
                }

                if ( compare == 0 )
                {
                    compare = List.CompareKeyToItem( _key, item );
                }

                if ( compare == 0 )
                {
                    Depth = index;
                    break;
                }

                if ( ( pathcmp != 0 )
                    && ( ( ( compare ^ pathcmp ) & Int32.MinValue ) == 0 ) )
                    Depth = index;

                //  add to path
                if ( compare < 0 )
                {
                    item = item.Left;
                }
                else
                {
                    item = item.Right;
                }
                if ( item == null )
                    break; // not found
                if ( compare > 0 )
                    Directions[index] = 1;
                else
                    Directions[index] = 0 ;
                Stack[index] = item;
                index ++;
            }
            while ( true );
            return ;
        }
        
        /// <summary>
        /// Set the current pointer to the first element.
        /// </summary>
        public void First()
        {
            Depth = -1;
            if ( List == null )
                return ;
            DRAROVEL_JSONItem item = List.Root;
            int i = 0;
            for ( i = 0; i <= 31; i++ )
                Directions[i] = 0;

            // Walks down to the leftmost item. The root is not pushed, so Depth counts the items
            // below it.
            while ( item != null )
            {
                if ( Depth != -1 )
                    Stack[Depth] = item;
                Depth ++;
                item = item.Left;
            }
        }
        
        /// <summary>
        /// Return the current object (JSONItem class instance) or nil if
        /// the current pointer is undefined (initial state).
        /// </summary>
        /// <returns>
        /// Object at current position.
        /// </returns>
        public DRAROVEL_JSONItem GetIter()
        {
            if ( Depth == -1 )
                return null;
            if ( ( Depth == 0 ) && ( List != null ) )
                return List.Root;
            return Stack[Depth - 1];
        }
        
        /// <summary>
        /// Make the enumeration to go to the next element. If the next element
        /// not present the current pointer goes to the undefined position (the
        /// initial state of iterator enumeration to make the next enumeration).
        /// </summary>
        public void Next()
        {
            DRAROVEL_JSONItem item;
            if ( ( Depth != -1 ) && ( List != null ) )
            {

                if ( Depth == 0 )
                {
                    // In-order successor: if there is a right subtree, step right once and then go
                    // left as far as possible.
                    item = List.Root.Right;
                }
                else
                {
                    item = Stack[Depth - 1].Right ;
                }

                if ( item != null )
                {
                    Directions[Depth] = 1;
                    Stack[Depth] = item;
                    Depth ++;
                    while ( true )
                    {
                        item = item.Left;
                        if ( item == null )
                            break;
                        Directions[Depth] = 0;
                        Stack[Depth] = item;
                        Depth ++;
                    }
                }
                else
                {
                    // Otherwise climb while the last step was to the right; the first ancestor
                    // reached from its left side is the next item. Climbing past the root sets
                    // Depth to -1, and further calls do nothing until First or Search is called.
                    do
                    {
                        if ( Depth == 0 )
                        {
                            Depth = -1;
                            break;
                        }
                        Depth --;
                    }
                    while ( Directions[Depth] == 1 );
                }
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Current item. Use to enumerate the set of elements.
        /// </summary>
        public DRAROVEL_JSONItem CurrentObj
        {
            get { return GetIter(); }
        }
        #endregion
    }
}
