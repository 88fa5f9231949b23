/*
 * Stores JSON name/value entries in an AVL tree ordered by item hash, with the name deciding only
 * between equal hashes, and counts them in ItemCount. Add wraps the pair in a new item for
 * InsertItem. InsertItem descends from Root recording each turn in a path array, links the item as
 * a leaf, fixes balance factors below the deepest leaning ancestor, and calls Rebalance when that
 * ancestor reaches plus or minus two. A duplicate key keeps its existing node and takes the new
 * value. Clear flattens the tree by rotations while freeing each item, and doDestroy runs it
 * before base teardown.
 */
using System;
using System.Collections.Generic ;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Dictionary of the JSON items.
    /// </summary>
    public class DRAROVEL_JSONList : DRAROVEL_ObjectDisposable 
    {

        #region Fields

        internal DRAROVEL_JSONItem Root;
        internal int ItemCount;
        #endregion
        #region Private

        /// <summary>
        /// Restores a node whose Balance is +2 (positive means right-heavy) or -2, and returns the
        /// new subtree root, which the caller must link into the parent; the ref argument is not
        /// reassigned. A child leaning the opposite way needs a double rotation through the
        /// grandchild, whose old balance sets the new balances of the two nodes placed under it.
        /// Otherwise a single rotation lifts the child.
        /// </summary>
        internal DRAROVEL_JSONItem Rebalance( ref DRAROVEL_JSONItem _item )
        {
            var item = _item;
            DRAROVEL_JSONItem child;
            if ( item.Balance > 0 )
            {
                child = item.Right;
                if ( child.Balance < 0 )
                {
                    var bgChild = child.Left;
                    child.Left = bgChild.Right;
                    item.Right = bgChild.Left;
                    bgChild.Right = child;
                    bgChild.Left = item;
                    int tmpBalance = bgChild.Balance;
                    // Example: when bgChild.Balance is +1, its taller right subtree goes under
                    // child and its shorter left subtree under item, so item ends at -1 and child
                    // at 0.
                    if ( tmpBalance == 0 )
                    {
                        item.Balance = 0;
                        child.Balance = 0;
                    }
                    else if ( tmpBalance > 0 )
                    {
                        item.Balance = -1;
                        child.Balance = 0;
                    }
                    else 
                    {
                        child.Balance = 1;
                        item.Balance = 0;
                    }
                    bgChild.Balance = 0;
                    item = bgChild;
                }
                else
                {
                    item.Right = child.Left;
                    child.Left = item;
                    if ( child.Balance == 0 )
                    {
                        child.Balance = -1;
                        item.Balance = 1;
                    }
                    else
                    {
                        child.Balance = 0;
                        item.Balance = 0;
                    }
                    item = child;
                }
            }
            else
            {
                child = item.Left;
                if ( child.Balance > 0 )
                {
                    var bgChild = child.Right;
                    child.Right = bgChild.Left;
                    item.Left = bgChild.Right;
                    bgChild.Left = child;
                    bgChild.Right = item;
                    int tmpBalance = bgChild.Balance;
                    if ( tmpBalance == 0 )
                    {
                        item.Balance = 0;
                        child.Balance = 0;
                    }
                    else if ( tmpBalance < 0 )
                    {
                        item.Balance = 1;
                        child.Balance = 0;
                    }
                    else
                    {
                        child.Balance = -1;
                        item.Balance = 0;
                    }
                    bgChild.Balance = 0;
                    item = bgChild;
                }
                else 
                {
                    item.Left = child.Right;
                    child.Right = item;
                    if ( child.Balance == 0 )
                    {
                        child.Balance = 1;
                        item.Balance = -1;
                    }
                    else
                    {
                        child.Balance = 0;
                        item.Balance = 0;
                    }
                    item = child;
                }
            }
            return item;
        }

        /// <summary>
        /// Frees one tree node and, when it holds a value, that value too. With _all true, the
        /// value's own children are cleared first; JSONObject.Clear ignores a call that arrives
        /// while that node is already clearing. The caller's variable receives whatever FreeObject
        /// leaves in it.
        /// </summary>
        internal void ReleaseItem( ref DRAROVEL_JSONItem _item, Boolean _all )
        {
            Object o;
            if ( _item.Ptr != null )
            {
                if ( _all ) // remove also objects linked to parameter value
                    _item.Value.Clear( true ) ;
                o = _item.Value;
                LorlaRel.RTL.__Global.FreeObject( ref o );
            }

            o = _item;
            LorlaRel.RTL.__Global.FreeObject( ref o );
            _item = o as DRAROVEL_JSONItem;
        }
        /// <summary>
        /// Both comparisons run only after a hash tie, so different names with equal hashes are
        /// still kept apart by CompareStr.
        /// </summary>
        internal int CompareItems( DRAROVEL_JSONItem a, DRAROVEL_JSONItem b )
        {
            return a.Name.CompareStr( b.Name ) ;
        }

        internal int CompareKeyToItem( String a, DRAROVEL_JSONItem b )
        {
            return a.CompareStr( b.Name );
        }

        internal DRAROVEL_JSONItem InsertItem( ref DRAROVEL_JSONItem _item )
        {
            DRAROVEL_JSONList THIS = this ;
            DRAROVEL_JSONItem result;
            // Counted up front; the duplicate-key branch below undoes it.
            ItemCount ++;
            _item.Right = null;
            _item.Left = null;
            _item.Balance = 0;
            var path = new Byte[32];
            int i = 31;
            for ( i = 0; i <= 31; i++ )
                path[i] = 0;
            {
                if ( Root == null )
                {
                    Root = _item;
                }
                else
                {
                    // theBalanceItem is the deepest node on the search path with a nonzero
                    // balance. It is the only node that can reach plus or minus two, since every
                    // node below it had balance 0 and can only become plus or minus one.
                    DRAROVEL_JSONItem theBalanceItem = null;
                    DRAROVEL_JSONItem parentOfTheBalanceItem = null;
                    Int32 depthOfTheBalanceItem = 0;
                    Int32 index = 0;
                    Int32 cmp;
                    DRAROVEL_JSONItem childOfItem;
                    DRAROVEL_JSONItem item = Root;
                    DRAROVEL_JSONItem parentOfItem = null;
                    DRAROVEL_JSONObject ptr;

                    do
                    {
                        if ( item.Balance != 0 )
                        {
                            theBalanceItem = item;
                            parentOfTheBalanceItem = parentOfItem;
                            depthOfTheBalanceItem = index;
                        }

                        // Hash first, Name only on a tie; this must match Search in
                        // DRAROVEL_JSONIterator, or lookups will miss entries.
                        if ( item.H != _item.H )
                        {
                            cmp = ( ( item.H < _item.H ) ? -1 : 1 ) ;
                        }
                        else
                        {
                            cmp = THIS.CompareItems( _item, item );
                        }

                        if ( cmp == 0 )
                        {
                            // Duplicate key: the existing node keeps its place and takes the new
                            // value pointer, while the previous value moves onto _item and is
                            // released with it, without clearing its children. ReleaseItem
                            // overwrites the caller's variable, so the existing node is returned.
                            result = item;
                            ptr = item.Ptr;
                            item.Ptr = _item.Ptr;
                            _item.Ptr = ptr;
                            THIS.ReleaseItem( ref _item, false );
                            ItemCount--; // no increment count
                            return result;
                        }

                        parentOfItem = item;
                        if ( cmp > 0 )
                        {
                            item = item.Right;
                            path[index] = 1;
                        }
                        else
                        {
                            item = item.Left;
                            path[index] = 0;
                        }
                        index ++;
                    }
                    while ( item != null );
                    // cmp still holds the comparison made at the last node visited, which is the
                    // new leaf's parent.
                    if ( cmp < 0 )
                    {
                        parentOfItem.Left = _item;
                    }
                    else
                    {
                        parentOfItem.Right = _item;
                    }
                    // Without a leaning ancestor every node on the path had balance 0, so the
                    // updates start from Root.
                    index = depthOfTheBalanceItem;
                    if ( theBalanceItem == null )
                    {
                        item = Root;
                    }
                    else
                    {
                        if ( path[index] == 1 )
                        {
                            cmp = 1;
                        }
                        else
                        {
                            cmp = -1;
                        }
                        index++;
                        int tmpBalance = theBalanceItem.Balance;
                        if ( cmp < 0 )
                        {
                            tmpBalance--;
                        }
                        else
                        {
                            tmpBalance++;
                        }
                        item = (
                        ( cmp < 0 ) ? theBalanceItem.Left : theBalanceItem.Right
                        );
                        // A step toward the shorter side, such as +1 to 0, absorbs the growth, so
                        // the new balance is stored and no rotation happens. Only plus or minus
                        // two keeps theBalanceItem for Rebalance.
                        if ( ( tmpBalance != -2 ) && ( tmpBalance != 2 ) )
                        {
                            theBalanceItem.Balance = tmpBalance;
                            theBalanceItem = null;
                        }
                    }
                    if ( item != null )
                    {
                        // Each node between the critical node's child and the new leaf had balance
                        // 0 and now leans toward the branch the path took.
                        while ( _item != item )
                        {
                            if ( path[index] == 1 )
                            {
                                cmp = 1;
                            }
                            else
                            {
                                cmp = -1;
                            }
                            index ++;
                            if ( cmp < 0 )
                            {
                                item.Balance = -1;
                                item = item.Left;
                            }
                            else
                            {
                                item.Balance = 1;
                                item = item.Right;
                            }
                        }
                    }
                    // Example: Root R has balance +1 and right child X. Inserting Y with a smaller
                    // hash than both gives path 1,1, and R reaches +2 while X is set to +1.
                    // Rebalance then rotates left, so X becomes Root with R and Y as balance-0
                    // children.
                    if ( theBalanceItem != null )
                    {
                        theBalanceItem = Rebalance( ref theBalanceItem );
                        if ( parentOfTheBalanceItem == null )
                        {
                            Root = theBalanceItem;
                        }
                        else
                        {
                            // The parent is one step above the rotated node, so path at depth
                            // minus one tells which of its links to replace.
                            index = ( depthOfTheBalanceItem - 1 ) ;
                            if ( path[index] == 1 )
                            {
                                cmp = 1;
                            }
                            else
                            {
                                cmp = -1;
                            }
                            if ( cmp < 0 )
                            {
                                parentOfTheBalanceItem.Left = theBalanceItem;
                            }
                            else
                            {
                                parentOfTheBalanceItem.Right = theBalanceItem;
                            }
                        }
                    }
                    result = _item;
                    return result;
                }
            }
            result = _item;
            return result;
        }

        #endregion
        #region Protected

        /// <see cref="LorlaRel.RTL.DRAROVEL_ObjectDisposable.doDestroy"/>
        protected internal override void doDestroy()
        {
            DRAROVEL_JSONList THIS = this ;
            // Entries are released with _all false, so each value is freed but its own children
            // are not cleared first.
            THIS.Clear() ;
            base.doDestroy();
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DRAROVEL_JSONList()
        {
            Root = null;
            ItemCount = 0;
        }
        #endregion
        #region Public

        /// <summary>
        /// Clear contents list of values.
        /// </summary>
        public void Clear()
        {
            DRAROVEL_JSONList THIS = this ;
            Clear( false );
        }

        /// <summary>
        /// Clear contents list of values.
        /// </summary>
        /// <param name="_all">
        /// if true then all childs with objects will be also destroyed otherwise
        /// only reference to a object will be deleted; <br />
        /// remember that json object referenced
        /// by any other object may then throw exception in case of destruction.
        /// </param>
        public void Clear( Boolean _all )
        {
            DRAROVEL_JSONList THIS = this ;
            DRAROVEL_JSONItem Item = Root;
            DRAROVEL_JSONItem nextItem;
            // A node with a left child is rotated right, turning the tree into a right-leaning
            // chain. A node with no left child is freed and the walk moves to its right. Each node
            // is freed once, with no recursion or extra stack.
            while ( Item != null )
            {
                if ( Item.Left == null )
                {
                    nextItem = Item.Right;
                    THIS.ReleaseItem( ref Item, _all );
                }
                else
                {
                    nextItem = Item.Left;
                    Item.Left = nextItem.Right;
                    nextItem.Right = Item;
                }
                Item = nextItem;
            }
            // Until this point Root still refers to the first node freed.
            Root = null;
            ItemCount = 0;
        }

        /// <summary>
        /// Add new entry to the list.
        /// </summary>
        /// <param name="_key">
        /// key
        /// </param>
        /// <param name="_obj">
        /// object
        /// </param>
        public DRAROVEL_JSONObject Add( String _key, DRAROVEL_JSONObject _obj )
        {
            DRAROVEL_JSONList THIS = this ;
            DRAROVEL_JSONItem result;
            var item = new DRAROVEL_JSONItem(_key, _obj );
           result = THIS.InsertItem( ref item );

            // In both the new-key and duplicate-key cases, result carries the Ptr the new item was
            // built with, so this returns the value just stored, or null when that Ptr is null.
            return ( result.Ptr != null ) ? result.Value : null;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Returns dictionary count.
        /// </summary>
        public int Count
        {
            // ItemCount does not change when a duplicate key replaces a value.
            get { return ItemCount; }
        }

        #endregion
    }
}
