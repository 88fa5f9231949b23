using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Tree list special object class to be used in GIS_ControlLegend.
    /// </summary>
    public class DRAROVEL_TreeList : TList<DRAROVEL_TreeNode>
    {
        /// <summary>
        /// This is the shared list of selected nodes, in the order they were selected. Nodes keep
        /// it up to date when their Selected flag changes.
        /// </summary>
        internal TList<DRAROVEL_TreeNode> selectedNodes;

        internal DRAROVEL_TreeNode GetFirstSelected()
        {
            if (selectedNodes.Count == 0)
                return null;
            else
                return selectedNodes[0];
        }

        /// <summary>
        /// Exclusive selection: every other node is deselected first. Passing null just clears the
        /// selection.
        /// </summary>
        internal void SetSelectedNode(DRAROVEL_TreeNode node)
        {
            ClearSelection();
            if (node != null)
                node.Selected = true;
        }

        internal void ClearSelection()
        {
            int i;

            // This loop walks backwards because setting Selected to false removes the node from
            // this same list. A forward loop would skip entries.
            for (i = selectedNodes.Count - 1; i >= 0; i--)
                selectedNodes[i].Selected = false;
        }

        /// <summary>
        /// Initialize class.
        /// </summary>
        /// <param name="_slctd">shared list of selected nodes</param>
        public DRAROVEL_TreeList(TList<DRAROVEL_TreeNode> _slctd)
        {
            selectedNodes = _slctd;
        }

        /// <summary>
        /// Build in destructor.
        /// </summary>
        public virtual void Destroy()
        {
            int i;
            DRAROVEL_TreeNode item;

            // Each node is freed, but the list entries themselves are not removed.
            for (i = 0; i < Count; i++)
            {
                item = this[i];
                object obj = item;
                LorlaRel.RTL.__Global.FreeObject(ref obj);
                item = (DRAROVEL_TreeNode)obj;
            }
        }

        /// <summary>
        /// Add new child with name _name
        /// </summary>
        /// <param name="_node">parent tree node; can be null</param>
        /// <param name="_name">item caption</param>
        /// <returns>new node</returns>
        public DRAROVEL_TreeNode AddChild(DRAROVEL_TreeNode _node, string _name)
        {
            DRAROVEL_TreeNode new_item;

            // A child node comes from the parent's AddNode and takes the parent's selection list.
            // A root node is added here and takes this list's selection list.
            if (_node != null)
                new_item = _node.AddNode();
            else
            {
                new_item = new DRAROVEL_TreeNode();
                new_item.parentNode = null;
                new_item.ownerList = this;
                new_item.selectedNodes = selectedNodes;
                base.Add(new_item);
            }

            new_item.Text = _name;
            return new_item;
        }

        /// <summary>
        /// Append existed node as root node.
        /// </summary>
        /// <param name="_node">node to be appended</param>
	    public void AppendChild(DRAROVEL_TreeNode _node)
        {
            // The node becomes a root node of this list. Its selectedNodes reference is left
            // unchanged.
            base.Add(_node);
            _node.ownerList = this;
            _node.parentNode = null;
        }

        /// <summary>
        /// Start update items.
        /// </summary>
        public void BeginUpdate()
        {

        }

        /// <summary>
        /// End update items.
        /// </summary>
        public void EndUpdate()
        {

        }

        /// <summary>
        /// Returns first selected node.
        /// </summary>
        public DRAROVEL_TreeNode Selected
        {
            get
            {
                return GetFirstSelected();
            }
            set
            {
                SetSelectedNode(value);
            }
        }
    }

}
