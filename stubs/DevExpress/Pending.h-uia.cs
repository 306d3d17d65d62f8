// Stand-in for DevExpress (not served by NuGet here): the types and members that 034 calls
// and the stand-in does not hold yet (to be folded into the per-namespace files). Plain WinForms, no skins.
using System;
using System.Drawing;
using System.Linq;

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

namespace DevExpress.XtraTreeList
{
	public partial class TreeListHitInfo
	{
		/// <summary>The point the hit was looked up at.</summary>
		public System.Drawing.Point MousePoint { get; set; }
	}

	public partial class TreeListOptionsBehavior
	{
		public bool AutoNodeHeight { get; set; } = true;
	}

	public partial class CustomDrawNodeCellEventArgs
	{
		public DevExpress.Utils.Drawing.GraphicsCache Cache => Graphics == null ? null : new DevExpress.Utils.Drawing.GraphicsCache(Graphics);
	}

	public partial class TreeList
	{
		/// <summary>The row height set (the list view keeps its own).</summary>
		public int RowHeight { get; set; }

		/// <summary>Lays the rows out again.</summary>
		public void LayoutChanged() => RefreshRows();
	}
}

namespace DevExpress.XtraBars
{
	public enum BarCheckStyles { Standard, Radio }

	public partial class BarCheckItem
	{
		public BarCheckStyles CheckStyle { get; set; }
	}

	public partial class PopupMenu
	{
		/// <summary>The caption shown over the menu's items.</summary>
		public string MenuCaption
		{
			get => Text;
			set => Text = value;
		}

		public void HidePopup() => Close();
	}
}

namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static System.Windows.Forms.DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons) =>
			System.Windows.Forms.MessageBox.Show(text, caption, buttons);
	}
}
