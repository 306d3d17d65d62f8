// Stand-in for DevExpress (not served by NuGet here): the types and members that 034, 041 and 047 call
// and the stand-in does not hold yet (to be folded into the per-namespace files). Plain WinForms, no skins.
using System;
using System.Drawing;
using System.Linq;

namespace DevExpress.Data
{
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	/// <summary>The change of a view's selection (a row added, removed, or the whole selection).</summary>
	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction action, int controllerRow)
		{
			Action = action;
			ControllerRow = controllerRow;
		}

		public System.ComponentModel.CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}
}

namespace DevExpress.Images
{
	/// <summary>The suite's image library: no images come with the stand-in, so each name gives a blank 16x16 image.</summary>
	public class ImageResourceCache
	{
		public static ImageResourceCache Default { get; } = new ImageResourceCache();

		public Image GetImage(string name) => new Bitmap(16, 16);
	}
}

namespace DevExpress.XtraTreeList
{
	public delegate void CalcNodeHeightEventHandler(object sender, CalcNodeHeightEventArgs e);

	/// <summary>Lets handlers give a node's row height.</summary>
	public class CalcNodeHeightEventArgs : NodeEventArgs
	{
		public CalcNodeHeightEventArgs(Nodes.TreeListNode node, int nodeHeight) : base(node)
		{
			NodeHeight = nodeHeight;
		}

		public int NodeHeight { get; set; }
	}

	public partial class TreeList
	{
		public event CalcNodeHeightEventHandler CalcNodeHeight;

		/// <summary>The height the handlers give the node's row (the default when none does).</summary>
		public int GetNodeHeight(Nodes.TreeListNode node, int defaultHeight)
		{
			var e = new CalcNodeHeightEventArgs(node, defaultHeight);
			CalcNodeHeight?.Invoke(this, e);
			return e.NodeHeight;
		}
	}
}

namespace DevExpress.XtraEditors
{
	public partial class TreeListLookUpEdit
	{
		private DevExpress.XtraEditors.Controls.CloseUpEventHandler closeUp;
		private object valueBeforePopup;

		/// <summary>Raised when the drop-down closes; a value not accepted gives way to the value before the popup.</summary>
		public event DevExpress.XtraEditors.Controls.CloseUpEventHandler CloseUp
		{
			add
			{
				if (closeUp == null && Inner is System.Windows.Forms.ComboBox box)
				{
					box.DropDown += (s, e) => valueBeforePopup = EditValue;
					box.DropDownClosed += (s, e) => OnCloseUp();
				}
				closeUp += value;
			}
			remove => closeUp -= value;
		}

		private void OnCloseUp()
		{
			var e = new DevExpress.XtraEditors.Controls.CloseUpEventArgs(EditValue, true, DevExpress.XtraEditors.Controls.PopupCloseMode.Normal);
			closeUp?.Invoke(this, e);
			if (!e.AcceptValue)
				EditValue = valueBeforePopup;
		}
	}
}
