// Stand-in for DevExpress (not served by NuGet here), added by h-mods for 036's built-in modules: the popup gallery
// editor's drop-down (Popup raised when its list opens; the drop-down form holds a control with the editor's gallery),
// the gallery's checked item and its initialization (ISupportInitialize, nothing to do), and a gallery item scrolled into view (nothing to scroll: the list shows them all). The behaviour manager (nothing attached). The tree list helpers namespace (imported only). The tree list: all its nodes, a drawn row, selecting several nodes, and a drag's target and place. The printing links namespace (imported only); the drawing of an editor's buttons.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;

namespace DevExpress.XtraBars.Ribbon
{
	public partial class BaseGallery : System.ComponentModel.ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>The first checked item (null when none is).</summary>
		public GalleryItem GetCheckedItem() => GetAllItems().FirstOrDefault(i => i.Checked);
	}

	public partial class GalleryItem
	{
		public void MakeVisible()
		{
		}
	}
}

namespace DevExpress.XtraEditors
{
	public partial class PopupGalleryEdit
	{
		private PopupGalleryForm popupForm;

		/// <summary>Raised when the drop-down list opens.</summary>
		public event EventHandler Popup
		{
			add => ((ComboBox)Inner).DropDown += value;
			remove => ((ComboBox)Inner).DropDown -= value;
		}

		/// <summary>The drop-down form, which holds the gallery control of this editor.</summary>
		public PopupBaseForm GetPopupEditForm() => popupForm ??= new PopupGalleryForm(this);
	}

	/// <summary>The control of a popup gallery editor's drop-down: it shows the editor's gallery.</summary>
	public class PopupGalleryEditControl : Control
	{
		public PopupGalleryEditControl(PopupGalleryEditGallery gallery) => Gallery = gallery;

		public PopupGalleryEditGallery Gallery { get; }
	}
}

namespace DevExpress.XtraEditors.Popup
{
	public class PopupGalleryForm : PopupBaseForm
	{
		public PopupGalleryForm(PopupGalleryEdit ownerEdit) : base(null)
		{
			Controls.Add(new PopupGalleryEditControl(ownerEdit.Properties.Gallery) { Dock = DockStyle.Fill });
		}
	}
}

namespace DevExpress.Utils.Behaviors
{
	/// <summary>The manager of a form's attached behaviours; none are attached here, so it keeps nothing.</summary>
	public class BehaviorManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		public BehaviorManager()
		{
		}

		public BehaviorManager(System.ComponentModel.IContainer container) => container?.Add(this);

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

namespace DevExpress.XtraTreeList.Utils
{
	/// <summary>The tree list's helpers (named by the code's usings only).</summary>
	public static class TreeListUtils
	{
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class CustomDrawRowEventArgs
	{
		/// <summary>The row being drawn (its node).</summary>
		public RowInfo RowInfo => new RowInfo(Node);

		/// <summary>Draws the row as the tree would (the list draws its rows itself here).</summary>
		public void DefaultDraw()
		{
		}
	}

	/// <summary>A drawn row of the tree list.</summary>
	public class RowInfo
	{
		public RowInfo(Nodes.TreeListNode node) => Node = node;

		public Nodes.TreeListNode Node { get; }

		/// <summary>Whether the row's node is selected.</summary>
		public bool Selected => Node.Selected;
	}

	public partial class TreeListSelection
	{
		public void Add(System.Collections.Generic.IEnumerable<Nodes.TreeListNode> nodes)
		{
			foreach (var node in nodes)
				Add(node);
		}
	}

	/// <summary>Where a dragged node would go: before, after or into the node under the mouse.</summary>
	public enum DragInsertPosition
	{
		None,
		AsChild,
		Before,
		After
	}

	/// <summary>A drag over the tree: the node under the mouse and where the dragged node would go.</summary>
	public class DXDragEventArgs : System.EventArgs
	{
		public DXDragEventArgs(Nodes.TreeListNode targetNode, DragInsertPosition position)
		{
			TargetNode = targetNode;
			DragInsertPosition = position;
		}

		public Nodes.TreeListNode TargetNode { get; }

		public DragInsertPosition DragInsertPosition { get; }
	}

	public partial class TreeList
	{
		/// <summary>The node under the mouse of the drag and the place the dragged node would take there (into it, in
		/// the middle of its row; before or after it, near the row's top or bottom).</summary>
		public DXDragEventArgs GetDXDragEventArgs(System.Windows.Forms.DragEventArgs e)
		{
			var point = PointToClient(new System.Drawing.Point(e.X, e.Y));
			var item = GetItemAt(point.X, point.Y);
			var node = item?.Tag as Nodes.TreeListNode;
			if (node == null)
				return new DXDragEventArgs(null, DragInsertPosition.None);
			int offset = point.Y - item.Bounds.Top, height = System.Math.Max(1, item.Bounds.Height);
			var position = offset < height / 4 ? DragInsertPosition.Before : offset > height * 3 / 4 ? DragInsertPosition.After : DragInsertPosition.AsChild;
			return new DXDragEventArgs(node, position);
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	public partial class TreeListNodesIterator
	{
		/// <summary>Every node of the tree, each before its children.</summary>
		public System.Collections.Generic.IEnumerable<TreeListNode> All => Walk(treeList.Nodes);

		private static System.Collections.Generic.IEnumerable<TreeListNode> Walk(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				yield return node;
				foreach (var child in Walk(node.Nodes))
					yield return child;
			}
		}
	}
}

namespace DevExpress.XtraPrintingLinks
{
	/// <summary>A link that prints several links one after another (named by the code's usings only).</summary>
	public class CompositeLink
	{
	}
}

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The drawing of an editor's button: the button drawn (hiding it leaves it out).</summary>
	public class CustomDrawButtonEventArgs : System.EventArgs
	{
		public CustomDrawButtonEventArgs(EditorButton button) => Info = new EditorButtonObjectInfoArgs(button);

		public EditorButtonObjectInfoArgs Info { get; }

		public bool Handled { get; set; }
	}

	/// <summary>What is known of a button being drawn.</summary>
	public class EditorButtonObjectInfoArgs
	{
		public EditorButtonObjectInfoArgs(EditorButton button) => Button = button;

		public EditorButton Button { get; }
	}

	public delegate void CustomDrawButtonEventHandler(object sender, CustomDrawButtonEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemButtonEdit
	{
		/// <summary>Raised when an editor of this item is clicked.</summary>
		public event System.EventHandler Click;

		/// <summary>Raised for each button before the editor shows its buttons (a button made invisible is not shown).</summary>
		public event DevExpress.XtraEditors.Controls.CustomDrawButtonEventHandler CustomDrawButton;

		/// <summary>Asks the handlers of CustomDrawButton about each button.</summary>
		public void RaiseCustomDrawButtons()
		{
			foreach (DevExpress.XtraEditors.Controls.EditorButton button in Buttons)
				CustomDrawButton?.Invoke(this, new DevExpress.XtraEditors.Controls.CustomDrawButtonEventArgs(button));
		}
	}
}
