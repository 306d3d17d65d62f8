// Stand-in for DevExpress.XtraEditors (DevExpress is not served by NuGet here): the bread crumb editor as 012's
// explorer uses it: a tree of nodes, the selected node's path shown in a read-only box, and the history of the paths
// selected, which back, forward and up walk. Only the members the code calls; no drop-downs or painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum BreadCrumbMode
	{
		Path,
		Edit,
	}

	public partial class BreadCrumbNode
	{
		public BreadCrumbNode()
		{
			ChildNodes = new BreadCrumbNodeCollection(this);
		}

		public BreadCrumbNodeCollection ChildNodes { get; }

		public BreadCrumbNode ParentNode { get; internal set; }

		public int ImageIndex { get; set; } = -1;

		/// <summary>The name of the node in a path: its value, else its caption.</summary>
		public string GetValue() => Value?.ToString() ?? Caption;

		/// <summary>The values from the root node down to this one, joined by the editor's separator.</summary>
		public string Path => ParentNode == null ? GetValue() : ParentNode.Path + (Properties?.PathSeparator ?? "\\") + GetValue();

		internal void Attach(BreadCrumbNode parent, RepositoryItemBreadCrumbEdit properties)
		{
			ParentNode = parent;
			Properties = properties;
			foreach (var child in ChildNodes)
				child.Attach(this, properties);
		}
	}

	/// <summary>The nodes under a node (or the editor's root nodes); a node added takes its parent and the editor's settings.</summary>
	public partial class BreadCrumbNodeCollection : Collection<BreadCrumbNode>
	{
		private readonly BreadCrumbNode owner;
		private readonly RepositoryItemBreadCrumbEdit properties;

		internal BreadCrumbNodeCollection(BreadCrumbNode owner) => this.owner = owner;

		internal BreadCrumbNodeCollection(RepositoryItemBreadCrumbEdit properties) => this.properties = properties;

		protected override void InsertItem(int index, BreadCrumbNode item)
		{
			item.Attach(owner, owner?.Properties ?? properties);
			base.InsertItem(index, item);
		}
	}

	/// <summary>A path the editor has shown.</summary>
	public class BreadCrumbHistoryItem
	{
		public BreadCrumbHistoryItem(string path) => Path = path;

		public string Path { get; }
	}

	/// <summary>The paths the editor has shown, oldest first.</summary>
	public class BreadCrumbHistory : List<BreadCrumbHistoryItem>
	{
	}

	public class BreadCrumbPathChangedEventArgs : EventArgs
	{
		public BreadCrumbPathChangedEventArgs(string prevPath, string path)
		{
			PrevPath = prevPath;
			Path = path;
		}

		public string PrevPath { get; }

		public string Path { get; }
	}

	public delegate void BreadCrumbPathChangedEventHandler(object sender, BreadCrumbPathChangedEventArgs e);

	public class BreadCrumbEdit : BaseEdit
	{
		private readonly TextBox box;
		private readonly BreadCrumbHistory history = new BreadCrumbHistory();
		private int historyIndex = -1;
		private BreadCrumbNode selectedNode;

		public BreadCrumbEdit() : this(new TextBox { ReadOnly = true })
		{
		}

		private BreadCrumbEdit(TextBox box) : base(box, new RepositoryItemBreadCrumbEdit())
		{
			this.box = box;
		}

		public new RepositoryItemBreadCrumbEdit Properties => (RepositoryItemBreadCrumbEdit)RepositoryProperties;

		/// <summary>Raised to draw a node's item (the stand-in draws no list).</summary>
		public event ListBoxDrawItemEventHandler DrawItem;

		/// <summary>The node shown; selecting another records its path in the history and raises PathChanged.</summary>
		public BreadCrumbNode SelectedNode
		{
			get => selectedNode;
			set => Select(value, true);
		}

		public bool CanGoBack => historyIndex > 0;

		public bool CanGoForward => historyIndex >= 0 && historyIndex < history.Count - 1;

		public bool CanGoUp => selectedNode?.ParentNode != null;

		public void GoUp()
		{
			if (CanGoUp)
				SelectedNode = selectedNode.ParentNode;
		}

		public void GoBack()
		{
			if (CanGoBack)
				Select(FindNode(history[--historyIndex].Path), false);
		}

		public void GoForward()
		{
			if (CanGoForward)
				Select(FindNode(history[++historyIndex].Path), false);
		}

		public BreadCrumbHistory GetNavigationHistory() => history;

		public int GetNavigationHistoryCurrentItemIndex() => historyIndex;

		/// <summary>The history starts again from the node shown.</summary>
		public void ResetNavigationHistory()
		{
			history.Clear();
			historyIndex = -1;
			if (selectedNode != null)
			{
				history.Add(new BreadCrumbHistoryItem(selectedNode.Path));
				historyIndex = 0;
			}
		}

		private void Select(BreadCrumbNode node, bool record)
		{
			if (node == null || node == selectedNode)
				return;
			string prevPath = selectedNode?.Path;
			selectedNode = node;
			if (record)
			{
				if (historyIndex < history.Count - 1)
					history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
				history.Add(new BreadCrumbHistoryItem(node.Path));
				historyIndex = history.Count - 1;
			}
			box.Text = node.Path;
			Properties.RaisePathChanged(this, new BreadCrumbPathChangedEventArgs(prevPath, node.Path));
		}

		private BreadCrumbNode FindNode(string path) => FindNode(Properties.Nodes, path);

		private static BreadCrumbNode FindNode(IEnumerable<BreadCrumbNode> nodes, string path)
		{
			foreach (var node in nodes)
			{
				if (node.Path == path)
					return node;
				var found = FindNode(node.ChildNodes, path);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemBreadCrumbEdit
	{
		private BreadCrumbMode breadCrumbMode;

		public RepositoryItemBreadCrumbEdit()
		{
			Nodes = new BreadCrumbNodeCollection(this);
		}

		public BreadCrumbNodeCollection Nodes { get; }

		public object Images { get; set; }

		public int ImageIndex { get; set; } = -1;

		public int RootImageIndex { get; set; } = -1;

		public string PathSeparator { get; set; } = "\\";

		/// <summary>Showing the path or editing it as text; a change is a change of the settings.</summary>
		public BreadCrumbMode BreadCrumbMode
		{
			get => breadCrumbMode;
			set
			{
				if (breadCrumbMode == value)
					return;
				breadCrumbMode = value;
				OnPropertiesChanged();
			}
		}

		public event BreadCrumbPathChangedEventHandler PathChanged;

		internal void RaisePathChanged(object sender, BreadCrumbPathChangedEventArgs e) => PathChanged?.Invoke(sender, e);
	}
}
