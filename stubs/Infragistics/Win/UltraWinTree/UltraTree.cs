// Stand-in for Infragistics WinForms tree: UltraTree as a WinForms TreeView whose node texts a draw filter may paint.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public class UltraTree : TreeView
	{
		private IUIElementDrawFilter _drawFilter;

		public UltraTree()
		{
			DrawNode += OnDrawNode;
		}

		/// <summary>Asked before each node's text is painted; null paints every node as usual.</summary>
		public IUIElementDrawFilter DrawFilter
		{
			get => _drawFilter;
			set
			{
				_drawFilter = value;
				DrawMode = value == null ? TreeViewDrawMode.Normal : TreeViewDrawMode.OwnerDrawText;
			}
		}

		/// <summary>The selected node.</summary>
		public UltraTreeNode ActiveNode => SelectedNode as UltraTreeNode;

		private void OnDrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			e.DrawDefault = true;
			if (_drawFilter == null || !(e.Node is UltraTreeNode node))
				return;
			var drawParams = new UIElementDrawParams(new NodeTextUIElement(node), e.Graphics, e.Bounds);
			DrawPhase phases = _drawFilter.GetPhasesToFilter(ref drawParams);
			if (phases != DrawPhase.None && _drawFilter.DrawElement(DrawPhase.BeforeDrawElement, ref drawParams))
				e.DrawDefault = false;
		}
	}

	/// <summary>A tree node known by its key.</summary>
	public class UltraTreeNode : TreeNode
	{
		public UltraTreeNode(string key, string text) : base(text)
		{
			Name = key;
		}

		public string Key => Name;

		/// <summary>Whether the node is the tree's selected node.</summary>
		public bool IsActive => TreeView != null && TreeView.SelectedNode == this;
	}

	/// <summary>The area of a node the user clicks to select it.</summary>
	public class NodeSelectableAreaUIElement : UIElement
	{
		private readonly UltraTreeNode _node;

		public NodeSelectableAreaUIElement(UltraTreeNode node) : base(node.Key)
		{
			_node = node;
		}

		public override object GetContext() => _node;
	}

	/// <summary>A node's text.</summary>
	public class NodeTextUIElement : UIElement
	{
		private readonly UltraTreeNode _node;

		public NodeTextUIElement(UltraTreeNode node) : base(node.Key)
		{
			_node = node;
		}

		public override object GetContext() => _node;
	}
}
