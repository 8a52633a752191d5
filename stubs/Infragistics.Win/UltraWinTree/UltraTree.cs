// Stand-in for the suite's tree (Infragistics.Win.UltraWinTree: UltraTree, UltraTreeNode and their
// collections, overrides and selection event): a TreeView of keyed nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public enum SelectType
	{
		Default = 0,
		None,
		Single,
		SingleAutoDrag,
		Extended,
		ExtendedAutoDrag,
	}

	/// <summary>Settings that apply to a tree's (or a node's) nodes.</summary>
	public class Override
	{
		private Appearance nodeAppearance;

		/// <summary>The appearance of the nodes; its Image is the node's icon.</summary>
		public Appearance NodeAppearance
		{
			get { return this.nodeAppearance; }
			set
			{
				this.nodeAppearance = value;
				this.OnNodeAppearanceChanged();
			}
		}

		internal virtual void OnNodeAppearanceChanged()
		{
		}

		/// <summary>Extra space above each node, in pixels.</summary>
		public int NodeSpacingBefore { get; set; }

		public SelectType SelectionType { get; set; }
	}

	public class UltraTree : TreeView, ISupportInitialize
	{
		private readonly TreeNodesCollection nodes;
		private Override treeOverride = new Override();
		private readonly List<Image> nodeImages = new List<Image>();

		/// <summary>Raised after a node is selected.</summary>
		public new event AfterNodeSelectEventHandler AfterSelect;

		public UltraTree()
		{
			this.nodes = new TreeNodesCollection(base.Nodes);
			this.ImageList = new ImageList();
		}

		public new TreeNodesCollection Nodes
		{
			get { return this.nodes; }
		}

		/// <summary>The node that has the focus (the selected node here).</summary>
		public UltraTreeNode ActiveNode
		{
			get { return this.SelectedNode as UltraTreeNode; }
			set { this.SelectedNode = value; }
		}

		/// <summary>The selected nodes: the one selected node, if any.</summary>
		public SelectedNodesCollection SelectedNodes
		{
			get { return new SelectedNodesCollection(this.SelectedNode as UltraTreeNode); }
		}

		public Override Override
		{
			get { return this.treeOverride; }
			set { this.treeOverride = value ?? new Override(); }
		}

		public Color NodeConnectorColor
		{
			get { return this.LineColor; }
			set { this.LineColor = value; }
		}

		public Color ImageTransparentColor { get; set; }

		public new UIElementBorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; }
			set { base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		/// <summary>The key the tree's settings are saved under.</summary>
		public string SettingsKey { get; set; }

		/// <summary>The node at the point (client coordinates), or null.</summary>
		public UltraTreeNode GetNodeFromPoint(int x, int y)
		{
			return this.GetNodeAt(x, y) as UltraTreeNode;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (this.AfterSelect != null)
				this.AfterSelect(this, new SelectEventArgs(this.SelectedNodes));
		}

		// A node's icon is its override's NodeAppearance.Image, held in the tree's image list.
		internal void ApplyImage(UltraTreeNode node)
		{
			Image image = node.Override.NodeAppearance == null ? null : node.Override.NodeAppearance.Image as Image;
			if (image == null)
				return;
			// ImageList.Images cannot look an image up, so the tree keeps the images it has added.
			int index = this.nodeImages.IndexOf(image);
			if (index < 0)
			{
				this.ImageList.Images.Add(image);
				this.nodeImages.Add(image);
				index = this.ImageList.Images.Count - 1;
			}
			node.ImageIndex = node.SelectedImageIndex = index;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	public class UltraTreeNode : TreeNode
	{
		private readonly TreeNodesCollection nodes;
		private readonly NodeOverride nodeOverride;

		public UltraTreeNode()
		{
			this.nodes = new TreeNodesCollection(base.Nodes);
			this.nodeOverride = new NodeOverride(this);
		}

		public UltraTreeNode(string key, string text) : this()
		{
			this.Name = key;
			this.Text = text;
		}

		public string Key
		{
			get { return this.Name; }
			set { this.Name = value; }
		}

		public new TreeNodesCollection Nodes
		{
			get { return this.nodes; }
		}

		public new UltraTreeNode Parent
		{
			get { return base.Parent as UltraTreeNode; }
		}

		public bool HasNodes
		{
			get { return base.Nodes.Count > 0; }
		}

		public bool Expanded
		{
			get { return this.IsExpanded; }
			set
			{
				if (value)
					this.Expand();
				else
					this.Collapse();
			}
		}

		public bool Selected
		{
			get { return this.TreeView != null && this.TreeView.SelectedNode == this; }
			set
			{
				if (this.TreeView != null)
					this.TreeView.SelectedNode = value ? this : this.TreeView.SelectedNode == this ? null : this.TreeView.SelectedNode;
			}
		}

		/// <summary>The node's own settings (its NodeAppearance gives its icon).</summary>
		public Override Override
		{
			get { return this.nodeOverride; }
		}

		private sealed class NodeOverride : Override
		{
			private readonly UltraTreeNode node;

			internal NodeOverride(UltraTreeNode node)
			{
				this.node = node;
			}

			internal override void OnNodeAppearanceChanged()
			{
				UltraTree tree = this.node.TreeView as UltraTree;
				if (tree != null)
					tree.ApplyImage(this.node);
			}
		}
	}

	/// <summary>The child nodes of a tree or node.</summary>
	public class TreeNodesCollection : IEnumerable<UltraTreeNode>
	{
		private readonly TreeNodeCollection nodes;

		internal TreeNodesCollection(TreeNodeCollection nodes)
		{
			this.nodes = nodes;
		}

		public int Count
		{
			get { return this.nodes.Count; }
		}

		public UltraTreeNode this[int index]
		{
			get { return (UltraTreeNode)this.nodes[index]; }
		}

		public UltraTreeNode this[string key]
		{
			get { return this.nodes[key] as UltraTreeNode; }
		}

		public UltraTreeNode Add(string key, string text)
		{
			UltraTreeNode node = new UltraTreeNode(key, text);
			this.nodes.Add(node);
			return node;
		}

		/// <summary>Adds a node whose key is also its text.</summary>
		public UltraTreeNode Add(string key)
		{
			return this.Add(key, key);
		}

		public void Add(UltraTreeNode node)
		{
			this.nodes.Add(node);
		}

		public void Clear()
		{
			this.nodes.Clear();
		}

		public IEnumerator<UltraTreeNode> GetEnumerator()
		{
			foreach (TreeNode node in this.nodes)
				yield return (UltraTreeNode)node;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	public class SelectedNodesCollection : ReadOnlyCollection<UltraTreeNode>
	{
		internal SelectedNodesCollection(UltraTreeNode node)
			: base(node == null ? new UltraTreeNode[0] : new[] { node })
		{
		}
	}

	public class SelectEventArgs : EventArgs
	{
		public SelectEventArgs(SelectedNodesCollection newSelections)
		{
			this.NewSelections = newSelections;
		}

		/// <summary>The nodes selected now.</summary>
		public SelectedNodesCollection NewSelections { get; }
	}

	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
}
