using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Dialog options for Vector legend preview window.
    /// </summary>
    public class DRAROVEL_ControlLegendDialogOptions : TPersistent
    {
        internal int uniqueLimit;
        internal int uniqueSearchLimit;


        /// <summary>
        /// Initialize class.
        /// </summary>
        public DRAROVEL_ControlLegendDialogOptions()
        {
            // These are the defaults: up to 256 generated rows, and up to 16384 scanned unique
            // values.
            uniqueLimit = 256;
            uniqueSearchLimit = 16384;
        }

        /// <summary>
        /// Initialize class.
        /// </summary>
        /// <param name="_uniqueLimit">desired vector wizard unique limit</param>
        /// <param name="_uniqueSearchLimit">desired vector wizard unique search limit</param>
        public DRAROVEL_ControlLegendDialogOptions(int _uniqueLimit, int _uniqueSearchLimit)
        {
            // The values are stored as given, with no range check. The property setters do not
            // check them either.
            uniqueLimit = _uniqueLimit;
            uniqueSearchLimit = _uniqueSearchLimit;
        }

        /// <summary>
        /// Vector Wizard unique limit.
        /// This option affects directly the maximum number of rows which could be generated.
        /// </summary>
        public int VectorWizardUniqueLimit
        {
            get { return uniqueLimit; }
            set { uniqueLimit = value; }
        }

        /// <summary>
        /// Vector Wizard unique search limit.
        /// This option defines maximum unique values which are scaned and appear
        /// on "list possible" window.
        /// </summary>
        public int VectorWizardUniqueSearchLimit
        {
            get { return uniqueSearchLimit; }
            set { uniqueSearchLimit = value; }
        }
    }

    /// <summary>
    /// Item class to be used in GIS_ControlLegend.
    /// </summary>
    public class DRAROVEL_TreeNode
    {
        internal DRAROVEL_TreeList ownerList;
        /// <summary>
        /// This selection list is shared across the tree, and each node holds a reference to it. It
        /// is null for nodes that were never given one.
        /// </summary>
        internal TList<DRAROVEL_TreeNode> selectedNodes;
        internal DRAROVEL_TreeNode parentNode;
        internal DRAROVEL_TreeList children;
        internal bool isSelected;
        internal bool isExpanded;
        internal string nodeText;
        internal DRAROVEL_LegendItemData nodeData;

        /// <summary>
        /// This returns null when the node has no children yet. Otherwise the index goes straight
        /// to the list.
        /// </summary>
        internal DRAROVEL_TreeNode GetChildAt(int index)
        {
            if (children != null)
                return children[index];
            else
                return null;
        }

        /// <summary>
        /// This only swaps the list entry. It changes the parentNode and ownerList of neither the
        /// old node nor the new one, and it does nothing when there are no children.
        /// </summary>
        internal void SetChildAt(int index, DRAROVEL_TreeNode node)
        {
            if (children == null)
                return;

            children.RemoveAt(index);
            children.Insert(index, node);
        }

        internal int GetChildCount()
        {
            if (children != null)
                return children.Count;
            else
                return 0;
        }

        /// <summary>
        /// This requires ownerList to be set. A node made only by the constructor has none.
        /// </summary>
        internal int GetIndex()
        {
            return ownerList.IndexOf(this);
        }

        /// <summary>
        /// Root nodes, which have no parent, are at level 0, and each ancestor adds 1.
        /// </summary>
        internal int GetLevel()
        {
            DRAROVEL_TreeNode parent;
            int level = 0;
            parent = this.Parent;
            while (parent != null)
            {
                level++;
                parent = parent.Parent;
            }
            return level;
        }

        internal bool IsSelectedNode()
        {
            return isSelected;
        }

        /// <summary>
        /// The flag is updated even when there is no shared list. Only when the list exists is the
        /// node added to it or removed from it.
        /// </summary>
        internal void SetSelected(bool value)
        {
            bool wasSelected = isSelected;
            isSelected = value;
            if (selectedNodes != null)
                if (value)
                {
                    if (!wasSelected)
                        selectedNodes.Add(this);
                }
                else
                    selectedNodes.Remove(this);
        }

        /// <summary>
        /// Build in destructor.
        /// </summary>
        public virtual void Destroy()
        {
            // This frees the children list and the data object. It does not destroy the child
            // nodes themselves.
            object obj = children;
            LorlaRel.RTL.__Global.FreeObject(ref obj);
            children = (DRAROVEL_TreeList)obj;
            obj = nodeData;
            LorlaRel.RTL.__Global.FreeObject(ref obj);
            nodeData = (DRAROVEL_LegendItemData)obj;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_TreeNode()
        {
            ownerList = null;
            parentNode = null;
            children = null;
            isSelected = false;
            isExpanded = false;
            nodeText = "";
            nodeData = null;
        }

        /// <summary>
        /// Add a new child node.
        /// </summary>
        /// <returns>new item</returns>
        public DRAROVEL_TreeNode AddNode()
        {
            DRAROVEL_TreeNode new_item;

            // The children list is created without a selection list of its own. The new child
            // inherits this node's selectedNodes instead.
            if (children == null)
                children = new DRAROVEL_TreeList(null);

            new_item = new DRAROVEL_TreeNode();

            new_item.parentNode = this;
            new_item.ownerList = children;
            new_item.selectedNodes = selectedNodes;
            children.Add(new_item);
            return new_item;
        }

        /// <summary>
        /// Append existed node to the item.
        /// </summary>
        /// <param name="_node">node to be appended</param>
        /// <param name="_pos">position; -1 is last</param>
	    public void AppendNode(DRAROVEL_TreeNode _node, int _pos)
        {
            // This does not remove the node from its previous list, and it does not set
            // selectedNodes. A _pos of -1, or any position at or beyond Count, appends the node.
            if (children == null)
                children = new DRAROVEL_TreeList(null);

            _node.parentNode = this;
            _node.ownerList = children;
            if (_pos != -1 && _pos < Count)
                children.Insert(_pos, _node);
            else
                children.Add(_node);
        }

        /// <summary>
        /// Remove itam from the node.
        /// </summary>
        /// <param name="_node">node to be remove from the list</param>
        public void Remove(DRAROVEL_TreeNode _node)
        {
            // This requires at least one earlier AddNode or AppendNode, because until then
            // children is null.
            children.Remove(_node);
        }


        /// <summary>
        /// Get the item's previous sibling within the item.
        /// </summary>
        /// <returns>sibling</returns>
        public DRAROVEL_TreeNode GetPrevSibling()
        {
            // This returns null for the first node. It also returns null when the node is not in
            // its owner list, since Index is -1 in that case.
            if (Index <= 0)
                return null;
            else
                return ownerList[Index - 1];
        }

        /// <summary>
        /// Get the item's next sibling within the item.
        /// </summary>
        /// <returns>sibling</returns>
        public DRAROVEL_TreeNode GetNextSibling()
        {
            if (Index == ownerList.Count - 1)
                return null;
            else
                return ownerList[Index + 1];
        }

        /// <summary>
        /// Expand node tree.
        /// </summary>
        /// <param name="_deep">if True expand all items; default True;</param>
        public void Expand(bool _deep)
        {
            int i;

            // A shallow call marks only this node. Passing false never collapses anything.
            isExpanded = true;
            if (_deep && children != null)
                for (i = 0; i < children.Count; i++)
                    children[i].Expand(_deep);
        }

        /// <summary>
        /// Find a node in tree.
        /// </summary>
        /// <returns>node</returns>
        public DRAROVEL_TreeNode FindSelected()
        {
            // This returns the first node in the children list's selection list, or null when
            // there are no children.
            if (children == null)
                return null;
            else
                return children.Selected;
        }

        /// <summary>
        /// Returns parent node.
        /// </summary>
        public DRAROVEL_TreeNode Parent
        {
            get
            {
                return parentNode;
            }
        }

        /// <summary>
        /// Returns node at specified index.
        /// </summary>
        [IndexerName("Items")]
        public DRAROVEL_TreeNode this[int _idx]
        {
            get { return GetChildAt(_idx); }
            set { SetChildAt(_idx, value); }
        }

        /// <summary>
        /// Get count of nodes with parent node.
        /// </summary>
        public int Count
        {
            get
            {
                return GetChildCount();
            }
        }

        /// <summary>
        /// Returns item's index of node.
        /// </summary>
        public int Index
        {
            get
            {
                return GetIndex();
            }
        }

        /// <summary>
        /// Returns item's level.
        /// </summary>
        public int Level
        {
            get
            {
                return GetLevel();
            }
        }

        /// <summary>
        /// Returns item's selection flag,
        /// </summary>
        public bool Selected
        {
            get
            {
                return IsSelectedNode();
            }
            set
            {
                SetSelected(value);
            }
        }

        /// <summary>
        /// Returns item's expanded flag.
        /// </summary>
        public bool Expanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
            }
        }


        /// <summary>
        /// Item's caption
        /// </summary>
        public string Text
        {
            get
            {
                return nodeText;
            }
            set
            {
                nodeText = value;
            }
        }

        /// <summary>
        /// Associated data.
        /// </summary>
        public DRAROVEL_LegendItemData Data
        {
            get
            {
                return nodeData;
            }
            set
            {
                nodeData = value;
            }
        }
    }
}
