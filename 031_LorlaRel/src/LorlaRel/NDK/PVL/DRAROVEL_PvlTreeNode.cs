namespace LorlaRel.NDK.PVL
{
	using System;

	using LorlaRel.RTL;

	/// <summary>
	/// Platform version of TreeNode.
	/// </summary> 
	public class DRAROVEL_PvlTreeNode : DRAROVEL_PvlBase, IGIS_PvlTreeNode
	{
		/// <summary>
		/// The node the platform creates; every caption, expansion and native-control call is
		/// forwarded to it.
		/// </summary>
		protected internal IGIS_PvlBase      oPlatform;
		protected internal DRAROVEL_PvlTree      oTreeControl;
		protected internal TList<DRAROVEL_PvlTreeNode> lstNodes;
		protected internal DRAROVEL_PvlTreeNode oParent;

		/// <summary>
		/// Contructor.
		/// </summary>
		/// <param name="_parent">
		/// parent node
		/// </param>
		public DRAROVEL_PvlTreeNode(
			DRAROVEL_PvlTreeNode _parent
		)
		{
			oParent      = _parent;
			lstNodes     = new TList<DRAROVEL_PvlTreeNode>();
			// Needs a parent already attached to a tree with a context; a null parent or tree
			// throws here.
			oPlatform    = _parent.TreeControl.Context.oPlatform.CreateObject(this, "TreeNode");
			oTreeControl = _parent.TreeControl;
		}

		/// <summary>
		/// Contructor.
		/// </summary>
		/// <param name="_parent">
		/// TreeControl
		/// </param>
		public DRAROVEL_PvlTreeNode(
			DRAROVEL_PvlTree _parent
		)
		{
			oParent      = null;
			lstNodes     = new TList<DRAROVEL_PvlTreeNode>();
			// Root constructor: the platform node is created with the tree as its owner and has no
			// parent.
			oPlatform    = _parent.oContext.oPlatform.CreateObject(_parent, "TreeNode");
			oTreeControl = _parent;
		}

        /// <inheritdoc/>
		protected internal override void doDestroy()
		{
			// Children are freed before the list, then the platform node is freed last.
			Clear() ;
            object obj = lstNodes;
            LorlaRel.RTL.__Global.FreeObject( ref obj );
            lstNodes = (TList<DRAROVEL_PvlTreeNode>)obj;
            obj = oPlatform;
            LorlaRel.RTL.__Global.FreeObject( ref obj );
            oPlatform = null;
			base.doDestroy();
		}

		internal IGIS_PvlTreeNode GetInstance()
		{
			IGIS_PvlTreeNode oInstance;
			// Casts the platform object to the node interface; it throws if the platform returns
			// another type.
			oInstance = (IGIS_PvlTreeNode)(object)oPlatform;
			return oInstance;
		}

		IGIS_PvlTreeNode PlatformInstance { get { return GetInstance() ; } }

        /// <summary>
        /// Caption.
        /// </summary>
        protected internal String fget_Caption()
		{
			return PlatformInstance.fget_Caption();
		}
        string IGIS_PvlTreeNode.fget_Caption() { return fget_Caption() ; }
		/// <summary>
		/// Caption.
		/// </summary>
		protected internal void fset_Caption( String _value )
		{
			PlatformInstance.fset_Caption( _value )  ;
		}
        void IGIS_PvlTreeNode.fset_Caption( string _value ) {  fset_Caption( _value ) ; }
        /// <summary>
        /// Expanded.
        /// </summary>
        protected internal bool fget_Expanded()
        {
            return PlatformInstance.fget_Expanded();
        }
        bool IGIS_PvlTreeNode.fget_Expanded() { return fget_Expanded() ; }
        /// <summary>
        /// Expanded.
        /// </summary>
        protected internal void fset_Expanded( bool _value )
        {
            PlatformInstance.fset_Expanded( _value )  ;
        }
        void IGIS_PvlTreeNode.fset_Expanded( bool _value ) {  fset_Expanded( _value ) ; }         
        /// <summary>
        /// NativeControl.
        /// </summary>
        protected internal Object fget_NativeControl()
        {
            return PlatformInstance.fget_NativeControl();
        }
        Object IGIS_PvlTreeNode.fget_NativeControl() { return fget_NativeControl() ; }
        /// <summary>
        /// NativeControl.
        /// </summary>
        protected internal void fset_NativeControl( Object _value )
        {
            PlatformInstance.fset_NativeControl( _value )  ;
        }        
        void IGIS_PvlTreeNode.fset_NativeControl( Object _value ) {  fset_NativeControl( _value ) ; }        
        /// <summary>
		/// Parent.
		/// </summary>
		protected internal DRAROVEL_PvlTreeNode fget_Parent()
		{
			return oParent;
		}
        DRAROVEL_PvlTreeNode IGIS_PvlTreeNode.fget_Parent() { return fget_Parent() ; }
        /// <summary>
        /// Count.
        /// </summary>
        protected internal int fget_Count()
        {
            return lstNodes.Count;
        }

        /// <summary>
        /// Node.
        /// </summary>
        /// <param name="_index">
        /// node index
        /// </param>
        protected internal DRAROVEL_PvlTreeNode fget_Node(
            int _index
        )
        {
            // An out-of-range index returns null instead of throwing.
            if ((0 > _index) || (_index >= lstNodes.Count))
                return null;
            else
                return lstNodes[_index];
        }
        DRAROVEL_PvlTreeNode IGIS_PvlTreeNode.fget_Node(int _index) { return fget_Node(_index); }

        /// <inheritdoc/>
        public void Clear()
		{
			// The null check guards only the loop; Clear calls lstNodes.Clear afterwards either
			// way.
			if (null != lstNodes)
				foreach (DRAROVEL_PvlTreeNode oNode in lstNodes)
                    LorlaRel.RTL.__Global.FreeObjectNotNil(oNode);
            lstNodes.Clear();
		}

		/// <summary>
		/// Create a new node.
		/// </summary>
		/// <param name="_caption">
		/// node caption
		/// </param>
		/// <returns>
		/// created node
		/// </returns>
		public DRAROVEL_PvlTreeNode CreateNode(
			string _caption
		)
		{
			return CreateNode(_caption, Count);
		}

		/// <summary>
		/// Create a new node.
		/// </summary>
		/// <param name="_caption">
		/// node caption
		/// </param>
		/// <param name="_index">
		/// node index
		/// </param>
		/// <returns>
		/// created node
		/// </returns>
		public DRAROVEL_PvlTreeNode CreateNode(
			string _caption,
			int    _index
		)
		{
			// The node is created against the tree root and reparented by doCreateNode, so its
			// parent becomes this node.
			var oNode = new DRAROVEL_PvlTreeNode(TreeControl);
			// The index goes to the platform node and to lstNodes, so list order follows the index.
			doCreateNode(oNode, _caption, _index);
			// The caption is set again after creation, once through the forwarded node.
			oNode.Caption = _caption;

			return oNode;
		}

        /// <summary>
        /// Remove object node from tree.
        /// It may be re-added to the tree
        /// </summary>
        public void RemoveNode()
        {
            // Passes this node to the helper, which removes it from its parent's list.
            doRemoveNode(this);
        }

        /// <summary>
        /// Delete object node.
        /// </summary>
        public void DeleteNode()
        {
            doDeleteNode(this);
        }

		/// <summary>
		/// Moves node to a new location.
		/// </summary>
		/// <param name="_newParent">
		/// node new parent
		/// </param>
		/// <param name="_index">
		/// node new index
		/// </param>
		public void MoveNode
					(
						DRAROVEL_PvlTreeNode _newParent,
						int              _index
					)
		{
			doMoveNode
					(
						this,
						_newParent,
						_index
					) ;
		}

		/// <summary>
		/// Moves node to a new location.
		/// </summary>
		/// <param name="_newParent">
		/// node new parent
		/// </param>
		public virtual void MoveNode
					(
						DRAROVEL_PvlTreeNode _newParent
					)
		{
			// Appends as the last child of the new parent.
			doMoveNode
					(
						this,
						_newParent,
						_newParent.Count
					);
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="_node">
		/// node to be created
		/// </param>
		/// <param name="_caption">
		/// node caption
		/// </param>
		/// <param name="_index">
		/// node index
		/// </param>
		public void doCreateNode(
			DRAROVEL_PvlTreeNode _node,
			string           _caption,
			int              _index
		)
		{
			_node.oParent       = this;
			_node.oTreeControl  = oTreeControl;

			if ((0 <= _index) && (_index < lstNodes.Count))
				lstNodes.Insert (_index, _node);
			else
				lstNodes.Add    (_node);
			// The list is updated before the platform call, so the platform node already sees the
			// child in its parent's list.
			GetInstance().doCreateNode(_node, _caption, _index);
		}

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="_node">
        /// node to be removed
        /// </param>
        public void doRemoveNode(
                    DRAROVEL_PvlTreeNode _node
                )
        {
            // Needs a parent; called on a root node, Parent is null and this throws.
            if( Parent.lstNodes.Contains( _node ) ) // it's possible to be held by orphan in ASP.NET (page refresh)
                Parent.lstNodes.Remove(_node);
            GetInstance().doRemoveNode(_node);
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="_node">
        /// node to be deleted
        /// </param>
        public void doDeleteNode(
                    DRAROVEL_PvlTreeNode _node
                )
        {
            if ( Parent.lstNodes.Contains( _node ) ) // it's possible to be held by orphan in ASP.NET (page refresh)
                Parent.lstNodes.Remove(_node);
            GetInstance().doDeleteNode(_node);
        }

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="_node">
		/// node to be moved
		/// </param>
		/// <param name="_newParent">
		/// node new parent
		/// </param>
		/// <param name="_index">
		/// node index
		/// </param>
		public void doMoveNode(
			DRAROVEL_PvlTreeNode _node,
			DRAROVEL_PvlTreeNode _newParent,
			int              _index
		)
		{
			// Detaches this node, not _node; the code assumes they are the same, as the public
			// MoveNode calls make them.
			RemoveNode() ;

			oParent = _newParent;
			_node.oTreeControl = oTreeControl;

			if ((0 <= _index) && (_index < Parent.lstNodes.Count))
				Parent.lstNodes.Insert( _index, _node );
			else
				Parent.lstNodes.Add( _node );
			// The given index goes to the platform, so the moved node lands at that position.
			GetInstance().doMoveNode(_node, _newParent, _index);
		}

        /// <inheritdoc/>
		public String Caption
		{
            get {return fget_Caption();}
			set {fset_Caption(value);}
		}
		/// <inheritdoc/>
		public DRAROVEL_PvlTreeNode Parent
		{
			get 
            {
				return fget_Parent();
			}
		}
        /// <summary>
        /// Expanded.
        /// </summary>
        public bool Expanded
        {
            get { return fget_Expanded(); }
            set { fset_Expanded(value); }
        }     
        /// <summary>
        /// NativeControl.
        /// </summary>
        public Object NativeControl
        {
            get {return fget_NativeControl();}
            set {fset_NativeControl(value);}
        }
        /// <inheritdoc/>
        public DRAROVEL_PvlTree TreeControl { get { return oTreeControl ; } }
        /// <summary>
		/// Child count.
		/// </summary>
		public int Count
		{
			get { return fget_Count(); }
		}

        /// <summary>
        /// Node.
        /// </summary>
        /// <param name="_index">
        /// node index
        /// </param>
        [System.Runtime.CompilerServices.IndexerName("Node")]
        public DRAROVEL_PvlTreeNode this[int _index]
        {
            get { return fget_Node(_index); }
        }

    }
}
