/*
 * Walks the children of one JSON node and exposes them through IEnumerator: the values of an
 * Object node through a tree iterator, or the elements of an Array node by index. Reset positions
 * on the first child and sets IsPending, so the first MoveNext only consumes that flag and later
 * calls advance. For Object nodes each step caches the value in Iterator.val and Current reads it
 * back. For Array nodes Current reads Items at Index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Enumerator for array and object based DRAROVEL_JSONObject objects.
    /// </summary>
    public class DRAROVEL_JSONEnumerator : IEnumerator<Object>
    {
        #region Fields

        internal DRAROVEL_JSONIter Iterator;
        /// <summary>
        /// True when Reset found a first element that MoveNext has not yet reported.
        /// </summary>
        internal Boolean IsPending;
        internal DRAROVEL_JSONObject Owner;
        internal DRAROVEL_JSONArray Items;
        internal int Index;
        #endregion
        #region Private

        internal Object ReadCurrent()
        {
            return GetCurrent();
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        ///  <param name="_obj">
        /// jsonObject reference
        ///</param>
        public DRAROVEL_JSONEnumerator( DRAROVEL_JSONObject _obj )
        {
            Owner = _obj;
            Reset();
        }
        #endregion
        #region Public

        /// <summary>
        /// Release the iterator.
        /// </summary>
        public void Dispose()
        {
            __Global.JSONObjectFindClose(ref Iterator);
        }
        
        /// <summary>
        /// Reset enumerator to initial position.
        /// </summary>
        public void Reset()
        {
            // A node that is neither Object nor Array sets nothing here, so IsPending stays false
            // and MoveNext returns false at once.
            if ( Owner.Kind == DRAROVEL_JSONType.Object )
            {
                Iterator.Iter = new DRAROVEL_JSONIterator( Owner.AsObject );
                Iterator.Iter.First();
                // For an empty object, First leaves the iterator at depth -1, so GetIter returns
                // null and the enumeration yields nothing.
                DRAROVEL_JSONItem tmp = Iterator.Iter.GetIter();
                if ( tmp != null )
                {
                    Iterator.key = tmp.Name;
                    Iterator.val = tmp.Value;
                    IsPending = true;
                }
                else
                    IsPending = false;
            }
            else if ( Owner.Kind == DRAROVEL_JSONType.Array )
            {
                Items = Owner.AsArray;
                // Index starts at 0 in both branches. With Count 2, successive MoveNext calls
                // return true (pending), true (Index 1), then false (Index 2).
                if ( Items.Count > 0 )
                {
                    Index = 0;
                    IsPending = true;
                }
                else
                {
                    Index = 0;
                    IsPending = false;
                }
            }
        }

        /// <summary>
        /// Advance to next element in the collection.
        /// </summary>
        /// <returns>
        /// true, if not the eof; false otherwise
        /// </returns>
        public Boolean MoveNext()
        {
            DRAROVEL_JSONItem tmp;
            if ( IsPending == true )
            {
                Boolean result = true;
                IsPending = false;
                return result;
            }

            if ( Owner.Kind == DRAROVEL_JSONType.Object )
            {
                // When the tree walk ends GetIter returns null, but key and val keep the last
                // element, so Current still returns that value.
                Iterator.Iter.Next();
                tmp = Iterator.Iter.GetIter();
                if ( tmp != null )
                {
                    Iterator.key = tmp.Name;
                    Iterator.val = tmp.Value;
                    return true;
                }
                return false;
            }
            else if ( Owner.Kind == DRAROVEL_JSONType.Array )
            {
                Index++;
                return Index < Items.Count;
            }
            return false;
        }
        
        /// <summary>
        /// Get the current element in collection.
        /// </summary>
        /// <returns>
        /// Current element.
        /// </returns>
        public DRAROVEL_JSONObject GetCurrent()
        {
            if ( Owner.Kind == DRAROVEL_JSONType.Object )
                return Iterator.val;
            else if ( Owner.Kind == DRAROVEL_JSONType.Array )
                return Items[Index];
            return null;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Current element.
        /// </summary>
        public Object Current
        {
            get { return ReadCurrent(); }
        }
        #endregion
    }
}
