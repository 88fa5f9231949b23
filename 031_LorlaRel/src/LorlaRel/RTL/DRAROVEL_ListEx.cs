/*
 * Provides list containers with index-returning helpers over System.Collections.Generic.List.
 * TListEx stores untyped objects in an internal List<object> and exposes Count, Capacity and an
 * Items indexer through small getter and setter methods. TObjectListEx adds an ownership flag:
 * when it is set, Clear and Dispose dispose each contained IDisposable item. TObjectList<T>
 * derives from List<T> directly and hides several base members to add the same ownership and
 * helpers. Both list kinds sort by wrapping a TListSortCompare in T_listSortCompareWrapper.
 * TCriticalSection wraps Monitor locking on its own instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;

#region -> ns.pas
namespace LorlaRel.RTL
{
    #region -> TListEx
    public class TListEx : IEnumerable
    {
        /// <summary>
        /// Backing store, created in the constructor and used directly by every member, including
        /// the TObjectListEx overrides.
        /// </summary>
        protected internal List<object> FList;

        internal int getCapacity
        (
        )
        {
            int Result = default(int);
            #region -> ns
            Result = FList.Capacity;
            #endregion -> ns
            return Result;
        }

        internal void setCapacity
        (
            int _value /* was: const Value */
        )
        {
            #region -> ns
            // The assignment is skipped when unchanged; List.Capacity throws
            // ArgumentOutOfRangeException if the value is below the current Count.
            if (FList.Capacity != _value)
                FList.Capacity = _value;
            #endregion -> ns
        }

        internal int getCount
        (
        )
        {
            int Result = default(int);
            #region -> ns
            Result = FList.Count;
            #endregion -> ns
            return Result;
        }

        internal object getItems
        (
            int _index
        )
        {
            object Result = default(object);
            #region -> ns
            // An out-of-range index surfaces as ArgumentOutOfRangeException from List.
            Result = FList[_index];
            #endregion -> ns
            return Result;
        }

        internal void setItems
        (
            int _index,
            object _value
        )
        {
            #region -> ns
            FList[_index] = _value;
            #endregion -> ns
        }

        public TListEx()
        {
            FList = new List<object>();
        }

        public IEnumerator GetEnumerator
        (
        )
        {
            IEnumerator Result = default(IEnumerator);
            // Returns the backing list's enumerator, so adding or removing items during a foreach
            // throws InvalidOperationException.
            Result = FList.GetEnumerator() as IEnumerator;
            return Result;
        }

        public virtual void Clear
        (
        )
        {
            FList.Clear();
        }

        public void Assign
        (
            TListEx _list
        )
        {
            // Clearing happens first, so passing this same list leaves it empty: after Clear,
            // _list.Count is 0, lastIndex is -1 and the loop never runs.
            FList.Clear();
            int lastIndex = _list.Count - 1;
            #region -> ns.for
            for (
            int I = 0                ; I <= lastIndex; I++                )
            #endregion
            {
                // Copies references only; the same objects end up in both lists.
                FList.Add(_list[I]);
            }
        }

        public int Add
        (
            object _item
        )
        {
            int Result = default(int);
            #region -> ns
            FList.Add(_item);
            // The new item's index is the count minus one; for example, adding to a list of 3
            // items returns 3.
            Result = Count - 1;
            #endregion -> ns
            return Result;
        }

        public void Insert
        (
            int _index,
            object _item
        )
        {
            FList.Insert(_index, _item);
        }

        public int IndexOf
        (
            object _item
        )
        {
            int Result = default(int);
            Result = FList.IndexOf(_item);
            return Result;
        }

        public void Exchange
        (
            int _index1,
            int _index2
        )
        {
            // Swaps two slots in place; equal indices leave the list unchanged.
            object tmp = FList[_index1];
            FList[_index1] = FList[_index2];
            FList[_index2] = tmp;
        }

        public void Move
        (
            int _from,
            int _to
        )
        {
            object tmp = FList[_from];
            // Removal shifts later items down before inserting, so _to refers to the shortened
            // list. For example, Move(0,2) on [A,B,C,D] gives [B,C,D] and then [B,C,A,D].
            FList.RemoveAt(_from);
            FList.Insert(_to, tmp);
        }

        public void Sort
        (
            TListSortCompare _compare
        )
        {
            #region -> ns
            // Lists of 0 or 1 items are never sorted. A null comparer falls back to List's default
            // comparer, which throws InvalidOperationException if the items cannot be compared.
            if (Count > 1)
            {
                if (_compare != null)
                    FList.Sort(new T_listSortCompareWrapper<Object>
                (_compare));
                else
                    FList.Sort();
            }
            #endregion -> ns
        }

        public void Delete
        (
            int _index
        )
        {
            FList.RemoveAt(_index);
        }

        public int Remove
        (
            object _item
        )
        {
            int Result = default(int);
            // Uses Equals, so only the first matching item is removed; the result is its former
            // index, or -1 with nothing removed.
            Result = FList.IndexOf(_item);
            if (Result > -1)
                FList.RemoveAt(Result);
            return Result;
        }

        public object Last
        (
        )
        {
            object Result = default(object);
            #region -> ns
            // An empty list returns null instead of throwing.
            if (Count > 0)
                Result = FList[FList.Count - 1];
            else
                Result = null;
            #endregion -> ns
            return Result;
        }
        /// <summary>
        ///   Allocated space for a list.
        /// </summary>
        public int Capacity
        {
            get
            {
                return this.getCapacity
                     ();
            }
            set
            {
                this.setCapacity
                      (value);
            }
        }

        /// <summary>
        ///   Number of elements on list.
        /// </summary>
        public int Count
        {
            get
            {
                return this.getCount
                     ();
            }
        }

        /// <summary>
        ///   Indexed access to list elements.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public object this[int _index]
        {
            get
            {
                return this.getItems
                     (_index);
            }
            set
            {
                this.setItems
                      (_index, value);
            }
        }
    }

    #endregion
    #region -> TObjectListEx
    public class TObjectListEx : TListEx, IDisposable
    {
        /// <summary>
        /// When true, Clear and Dispose dispose IDisposable items. Delete and Remove, inherited
        /// from TListEx, only drop the reference.
        /// </summary>
        internal bool FOwnsObjects;

        public TObjectListEx()
        {
            FOwnsObjects = false;
        }

        public TObjectListEx
        (
            bool _ownsobjects
        )
        {
            FOwnsObjects = _ownsobjects;
        }

        /// <summary>
        /// A non-owning list keeps its items after Dispose; only an owning list is cleared.
        /// </summary>
        protected internal virtual void Dispose
        (
        )
        {
            #region -> ns
            if (FOwnsObjects)
                Clear();
            #endregion -> ns
        }

        void IDisposable.Dispose()
        {
            // Forwards to the virtual Dispose so that using-statements reach subclass overrides.
            this.Dispose();
        }

        public override void Clear
        (
        )
        {
            #region -> ns
            // Items are disposed in list order before the list is emptied; items that are not
            // IDisposable are simply dropped. If an item's Dispose throws, FList.Clear is not
            // reached and the list keeps all its entries.
            if (FOwnsObjects && FList != null)
            {
                foreach (Object item in FList)
                {
                    IDisposable o = item as IDisposable;
                    if (o != null)
                        o.Dispose();
                    o = null;
                }
            }
            FList.Clear();
            #endregion -> ns
        }
        /// <summary>
        ///   if true the list will be the owner of the objects stored in the list and will call
        ///   Destroy each time element will be deleted.
        /// </summary>
        public bool OwnsObjects
        {
            get
            {
                return FOwnsObjects;
            }
            set
            {
                FOwnsObjects = value;
            }
        }
    }

    #endregion
    #region -> TObjectList{T}
    /// <summary>
    /// Derives from List&lt;T&gt; and hides Count, the indexer, Add, Insert, Clear, Remove and Sort
    /// with new members. Calls made through a List&lt;T&gt; or interface reference reach the base
    /// versions, which skips ownership disposal in Clear.
    /// </summary>
    public class TObjectList<T> : List<T>, IDisposable
    {
        internal bool FOwnsObjects;
        internal int getCount
        (
        )
        {
            int Result = default(int);
            #region -> ns
            Result = base.Count;
            #endregion -> ns
            return Result;
        }

        internal T getItems
        (
            int _index
        )
        {
            T Result = default(T);
            #region -> ns
            Result = base[_index];
            #endregion -> ns
            return Result;
        }

        internal void setItems
        (
            int _index,
            T _item
        )
        {
            #region -> ns
            base[_index]= _item;
            #endregion -> ns
        }

        protected internal virtual void Dispose
        ()
        {
            #region -> ns
            if (FOwnsObjects)
                Clear();
            #endregion -> ns
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        public TObjectList()
        {
            FOwnsObjects = false;
        }

        public TObjectList
        (
            bool _ownsobjects
        )
        {
            FOwnsObjects = _ownsobjects;
        }

        public void Assign
        (
            TObjectList<T> _list
        )
        {
            Clear();
            int lastIndex = _list.Count - 1;
            #region -> ns.for
            for (
            int I = 0                ; I <= lastIndex; I++                )
            #endregion
            {
                // Resolves to the hiding Add below, which calls base.Add.
                Add(_list[I]);
            }
        }

        public int Add
        (
            T _item
        )
        {
            int Result = default(int);
            #region -> ns
            base.Add(_item);
            // As in TListEx, the appended item's index is Count minus one.
            Result = Count - 1;
            #endregion -> ns
            return Result;
        }

        public void Insert
        (
            int _index,
            T _item
        )
        {
            base.Insert(_index, _item);
        }

        public void Clear
        (
        )
        {
            #region -> ns
            if (FOwnsObjects && this != null)
            {
                // An owning list disposes each IDisposable element, value-type elements included,
                // then empties itself through base.Clear.
                foreach (T item in this)
                {
                    IDisposable o = item as IDisposable;
                    if (o != null)
                        o.Dispose();
                    o = null;
                }
            }
            base.Clear();
            #endregion -> ns
        }

        public void Delete
        (
            int _index
        )
        {
            // RemoveAt is List's own method, so no disposal happens here even when OwnsObjects is
            // true.
            RemoveAt(_index);
        }

        public void Exchange
        (
            int _index1,
            int _index2
        )
        {
            #region -> ns
            T tmp = base[_index1];
            base[_index1]= base[_index2];
            base[_index2]= tmp;
            #endregion -> ns
        }

        public T Last
        (
        )
        {
            T Result = default(T);
            #region -> ns
            // For an empty list this yields default(T): null for reference types and zero for
            // value types.
            if (Count > 0)
                Result = base[Count - 1];
            else
                Result = default(T);
            #endregion -> ns
            return Result;
        }

        public void Move
        (
            int _from,
            int _to
        )
        {
            #region -> ns
            T tmp = base[_from];
            RemoveAt(_from);
            // This call binds to the hiding Insert, which forwards to base.Insert; the index
            // meaning is the same as in TListEx.Move.
            Insert(_to, tmp);
            #endregion -> ns
        }

        public int Remove
        (
            T _item
        )
        {
            int Result = default(int);
            #region -> ns
            Result = -1;
            // A null item returns -1 without searching. A boxed value type is never null, so value
            // items always reach the search.
            if (((Object)(_item)) == null)
                return Result;
            // IndexOf uses EqualityComparer<T>.Default; only the first match is removed, and its
            // former index is returned.
            Result = IndexOf(_item);
            if (Result >= 0)
                RemoveAt(Result);
            #endregion -> ns
            return Result;
        }

        public void Sort
        (
            TListSortCompare _compare
        )
        {
            #region -> ns
            if (Count > 1)
            {
                // Same rule as TListEx.Sort: fewer than two items skips sorting, and a null
                // comparer uses the default comparer of T.
                if (_compare != null)
                    base.Sort(new T_listSortCompareWrapper<T>
                    (_compare));
                else
                    base.Sort();
            }
            #endregion -> ns
        }
        /// <summary>
        ///   Number of elements on list.
        /// </summary>
        public new int Count
        {
            get
            {
                return this.getCount
                     ();
            }
        }

        /// <summary>
        ///   if true the list will be the owner of the objects stored in the list and will call
        ///   Destroy each time element will be deleted.
        /// </summary>
        public bool OwnsObjects
        {
            get
            {
                return FOwnsObjects;
            }
            set
            {
                FOwnsObjects = value;
            }
        }

        /// <summary>
        ///   Indexed access to list elements.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new T this[int _index]
        {
            get
            {
                return this.getItems
                     (_index);
            }
            set
            {
                this.setItems
                      (_index, value);
            }
        }
    }

    #endregion
    #region -> TCriticalSection
    public class TCriticalSection
    {
        public void Enter()
        {
            // Locks on this instance. The lock is reentrant on the same thread, so each Enter
            // needs a matching Leave on that thread.
            System.Threading.Monitor.Enter(this);
        }

        public void Leave
        (
        )
        {
            // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            // the lock.
            System.Threading.Monitor.Exit(this);
        }
    }

    #endregion
}
#endregion -> ns.pas
