/*
 * Hosts a WinForms TreeView and forwards its click and selection-change events to handlers set
 * through the platform tree interface. doCreate attaches the TreeView to the context's native
 * parent and subscribes to both events. CreateRoot builds a single platform root node on first
 * use. Selection is read by following the Tag that each native node carries back to its platform
 * node. The root is freed before the base class destroys the control.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;

using LorlaRel.NDK;

using LorlaRel.RTL;

#pragma warning disable 1591
#pragma warning disable 1573
namespace Internal
{
	internal class TreeWin : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlTree
	{
		/// <summary>
		/// Set through fset_OnClick; while it is null, clicks notify no one.
		/// </summary>
		protected LorlaRel.NDK.PVL.DRAROVEL_PvlEvent onClick;
		/// <summary>
		/// Set through fset_OnSelectChange; it is called from doAfterSelect and from fset_Selected
		/// when the selection is cleared.
		/// </summary>
		protected LorlaRel.NDK.PVL.DRAROVEL_PvlEvent onSelectChange;
		/// <summary>
		/// Null until CreateRoot runs, and released in doDestroy.
		/// </summary>
		private LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode root;
		protected internal override void doCreate(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
		{
			nativeObject = new  TreeView();
			(nativeObject as TreeView).Parent = _context.NativeParent as System.Windows.Forms.Control;
			(nativeObject as TreeView).Click += new  System.EventHandler(doTreeClick);
			(nativeObject as TreeView).AfterSelect += new System.Windows.Forms.TreeViewEventHandler(doAfterSelect);
			(nativeObject as TreeView).HideSelection = false;
		}
		protected internal override void doDestroy()
		{
			// FreeObject takes a ref object, so the root is copied into a local and the result is
			// cast back into the field.
			System.Object obj = root;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			this.root = (LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode) obj;
			base.doDestroy( );
		}
		protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode fget_Root ()
		{
			LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode result = root;
			return result;
		}
		LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode LorlaRel.NDK.PVL.IGIS_PvlTree. fget_Root() {
			 return this.fget_Root( ); }
		protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode fget_Selected ()
		{
			LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode result;
			// Tag holds the platform node set by TreeNodeWin.doCreateNode; with nothing selected,
			// the result is null.
			if ((object)(nativeObject as TreeView).SelectedNode != null)
				result = (LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode)(nativeObject as TreeView).SelectedNode.Tag;
			else
				result = null;
			return result;
		}
		LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode LorlaRel.NDK.PVL.IGIS_PvlTree. fget_Selected() {
			 return this.fget_Selected( ); }
		protected internal void fset_Selected (LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode value)
		{
			(nativeObject as TreeView).Focus();
			(nativeObject as TreeView).SelectedNode = value != null ? value.NativeControl as TreeNode : null;
			// Only a null value calls the handler directly. A selection that changes to a node is
			// reported through the AfterSelect event wired in doCreate.
			if ((value==null) && (onSelectChange != null))
				onSelectChange(this);
		}
		void LorlaRel.NDK.PVL.IGIS_PvlTree. fset_Selected (LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode value){
            this.fset_Selected( value);}

		protected internal void fset_OnClick (LorlaRel.NDK.PVL.DRAROVEL_PvlEvent value)
		{
			this.onClick = value;
		}
		void LorlaRel.NDK.PVL.IGIS_PvlTree. fset_OnClick (LorlaRel.NDK.PVL.DRAROVEL_PvlEvent value){
            this.fset_OnClick( value);}

		protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent fget_OnClick ()
		{
			LorlaRel.NDK.PVL.DRAROVEL_PvlEvent result = onClick;
			return result;
		}
		LorlaRel.NDK.PVL.DRAROVEL_PvlEvent LorlaRel.NDK.PVL.IGIS_PvlTree. fget_OnClick() {
			 return this.fget_OnClick( ); }
		protected internal void fset_OnSelectChange (LorlaRel.NDK.PVL.DRAROVEL_PvlEvent value)
		{
			this.onSelectChange = value;
		}
		void LorlaRel.NDK.PVL.IGIS_PvlTree. fset_OnSelectChange (LorlaRel.NDK.PVL.DRAROVEL_PvlEvent value){
            this.fset_OnSelectChange( value);}

		protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent fget_OnSelectChange ()
		{
			LorlaRel.NDK.PVL.DRAROVEL_PvlEvent result = onSelectChange;
			return result;
		}
		LorlaRel.NDK.PVL.DRAROVEL_PvlEvent LorlaRel.NDK.PVL.IGIS_PvlTree. fget_OnSelectChange() {
			 return this.fget_OnSelectChange( ); }
		public  void CreateRoot()
		{
			if (this.root == null) {
				// Only the first call creates the root. It is built around master cast to the
				// platform tree and gets a fixed caption.
				root = new  LorlaRel.NDK.PVL.DRAROVEL_PvlTreeNode ((object)this.master as LorlaRel.NDK.PVL.DRAROVEL_PvlTree);
				root.Caption = "ROOT";
			}
		}
		public  void doClick(System.Object sender)
		{
			if (onClick != null)
				onClick(this.master);
		}
		public  void doTreeClick(System.Object sender,System.EventArgs e)
		{
			TreeWin self=this;
			{
				// The native sender is ignored; doClick is always given master.
				self.doClick(self.master);
			}
		}
		public  void doAfterSelect(System.Object sender,System.Windows.Forms.TreeViewEventArgs e)
		{
			if (onSelectChange != null)
				onSelectChange(this);
		}
		public override  void SetFocus( )
		{
			base.SetFocus();
		}
		public override PvlNativeWinForms.MetaClass GetMetaClass(){
			return TreeWin.MetaClass.Instance;
		}
		public TreeWin( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base( _context){
			global::dz.M7xdy9o0nyDgeRAAAy();
			global::Internal.gSk.t6mT();
		}
		new public class MetaClass : PvlControlWinForms.MetaClass{
			public static readonly TreeWin.MetaClass Instance;
			protected internal MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
			}
			static MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
				global::Internal.TreeWin.MetaClass.Instance = new MetaClass();
			}
			public override  System.Type ActualType() {
				return typeof(TreeWin);
			}
			public override  object @new(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) {
				return new TreeWin(_context);
			}
		}
	}
}
