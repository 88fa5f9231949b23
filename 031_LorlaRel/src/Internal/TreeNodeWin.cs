/*
 * Links a platform tree node to a WinForms TreeNode and performs child operations on behalf of a
 * parent node. The caption is kept in a field and copied to the native node when one exists, so a
 * node can be given a caption before it is attached. doCreateNode builds the native TreeNode and
 * inserts it under this node or directly in the TreeView. It then stores the native node in the
 * platform node and sets a Tag back to it, which is how the tree maps a selected native node to
 * its platform node.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;

using LorlaRel.NDK;

using LorlaRel.RTL;

#pragma warning disable 1591
#pragma warning disable 1573
namespace Internal
{
	/// <summary>
	/// Tree node. nativeObject holds the native TreeNode, or null for a node with no native counterpart;
	/// for a root that null makes children go straight into the TreeView.
	/// </summary>
	internal class TreeNodeWin : PvlNativeWinForms, LorlaRel.NDK.PVL.IGIS_PvlTreeNode
	{
		private bool nodeFlag;
		/// <summary>
		/// Holds the caption whether or not a native node is attached.
		/// </summary>
		private string caption;
		public TreeNodeWin( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base( _context){
			global::dz.M7xdy9o0nyDgeRAAAy();
			global::Internal.gSk.t6mT();
			nativeObject= null ;
		}
		protected internal override void doDestroy()
		{
			base.doDestroy( );
		}
		protected internal string fget_Caption ()
		{
			string result = caption;
			return result;
		}
		string LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fget_Caption() {
			 return this.fget_Caption( ); }
		protected internal void fset_Caption (string value)
		{
			caption = value;
			if (nativeObject != null )
				(nativeObject as TreeNode).Text = value;
		}
		void LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fset_Caption (string value){
            this.fset_Caption( value);}

		protected internal object fget_NativeControl ()
		{
			object result = nativeObject;
			return result;
		}
		object LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fget_NativeControl() {
			 return this.fget_NativeControl( ); }
		/// <summary>
		/// Replacing the native node does not copy the stored caption into the new one.
		/// </summary>
		protected internal void fset_NativeControl (object value)
		{
			nativeObject = value;
		}
		void LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fset_NativeControl (object value){
            this.fset_NativeControl( value);}

		protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode fget_Parent ()
		{
			LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode result = null;
			return result;
		}
		LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fget_Parent() {
			 return this.fget_Parent( ); }
		protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode fget_Node (int index)
		{
			LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode result = null;
			return result;
		}
		LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fget_Node(int index) {
			 return this.fget_Node( index); }
		/// <summary>
		/// Runs on the parent. The child is appended when index is at or past its last slot,
		/// computed as the native child count, which does not yet include the child. With 3 children
		/// including the new one, index 2 appends and index 1 inserts.
		/// </summary>
		public  void doCreateNode(LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode node,string nodeCaption,int index)
		{
			System.Windows.Forms.TreeView tree=node.TreeControl.NativeControl as TreeView;
			System.Windows.Forms.TreeNode treeNode=new  System.Windows.Forms.TreeNode();
			// The text comes from node.Caption; the nodeCaption argument is not read.
			treeNode.Text = node.Caption;
			if (index >= (nativeObject != null ? (nativeObject as TreeNode).Nodes.Count : tree.Nodes.Count)) {
			  if (nativeObject != null)
				(nativeObject as TreeNode).Nodes.Add(treeNode);
			  else
				tree.Nodes.Add(treeNode);
			}
			else {
			  if (nativeObject != null)
				(nativeObject as TreeNode).Nodes.Insert(index, treeNode);
			  else
				tree.Nodes.Insert(index, treeNode);
			}
			
			 // The Tag back-reference lets TreeWin.fget_Selected turn the TreeView's SelectedNode
			 // into this platform node.
			 node.NativeControl = treeNode;
			 (node.NativeControl as TreeNode).Tag = node;
		}
		public  void doRemoveNode(LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode node)
		{
			 (node.NativeControl as TreeNode).Remove();
		}
		public  void doDeleteNode(LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode node){
			// Deleting goes through the same native removal as doRemoveNode.
			this.doRemoveNode(node);
		}
		public  void doMoveNode(LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode node,LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode parent,int index)
		{
			System.Windows.Forms.TreeView tree=node.TreeControl.NativeControl as TreeView;
			System.Windows.Forms.TreeNode treeNode=node.NativeControl as TreeNode;
			// Unlike doCreateNode, the append test uses the platform parent's Count. With a Count
			// of 2, an index of 2 or more appends and an index of 0 or 1 inserts. A parent whose
			// native control is null places the node at the TreeView's top level.
			if (index >= parent.Count) {
			  if (parent.NativeControl != null)
				(parent.NativeControl as TreeNode).Nodes.Add(treeNode);
			  else
				tree.Nodes.Add(treeNode);
			}
			else {
			  if ((parent.NativeControl as TreeNode) != null)
				(parent.NativeControl as TreeNode).Nodes.Insert(index, treeNode);
			  else
				tree.Nodes.Insert(index, treeNode);
			}

		}
		protected internal bool fget_Expanded ()
		{
			// Needs an attached native node; with nativeObject null this throws.
			bool result = (nativeObject as TreeNode).IsExpanded;
			return result;
		}
		bool LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fget_Expanded() {
			 return this.fget_Expanded( ); }
		protected internal void fset_Expanded (bool value)
		{
			// Like the getter, this needs an attached native node.
			if (value)
				(nativeObject as TreeNode).Expand();
			else
				(nativeObject as TreeNode).Collapse();
		}
		void LorlaRel.NDK.PVL.IGIS_PvlTreeNode. fset_Expanded (bool value){
            this.fset_Expanded( value);}

		public override PvlNativeWinForms.MetaClass GetMetaClass(){
			return TreeNodeWin.MetaClass.Instance;
		}
		new public class MetaClass : PvlNativeWinForms.MetaClass{
			public static readonly TreeNodeWin.MetaClass Instance;
			protected internal MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
			}
			static MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
				global::Internal.TreeNodeWin.MetaClass.Instance = new MetaClass();
			}
			public override  System.Type ActualType() {
				return typeof(TreeNodeWin);
			}
			public override  object @new(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) {
				return new TreeNodeWin(_context);
			}
		}
	}
}
