// Stand-in for DevExpress.XtraTreeList (see DevExpress.XtraTreeList.cs): where the tree or a column shows its editors'
// buttons always (or for the focused row; by default for the focused cell), the focused node's cells whose editor (the column's, or CustomNodeCellEdit's) is a button editor show its
// buttons at their right (a spin editor's after its first); a press raises the editor's ButtonPressed and ButtonClick.
// The buttons take no focus (as an editor's buttons): a press leaves the focus where it is, so nothing lists the rows under it.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		private readonly List<Button> cellButtons = new List<Button>();

		internal void ShowCellButtons()
		{
			foreach (var shown in cellButtons)
			{
				Controls.Remove(shown);
				shown.Dispose();
			}
			cellButtons.Clear();
			var node = FocusedNode;
			int row = node == null ? -1 : GetVisibleIndexByNode(node);
			if (row < 0 || row >= Items.Count)
				return;
			var columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
			for (int cell = 0; cell < columns.Count && cell < Items[row].SubItems.Count; cell++)
			{
				var mode = columns[cell].ShowButtonMode != ShowButtonModeEnum.Default ? columns[cell].ShowButtonMode : ShowButtonMode;
				if (mode != ShowButtonModeEnum.ShowAlways && mode != ShowButtonModeEnum.ShowForFocusedRow
					&& !(columns[cell] == FocusedColumn && (mode == ShowButtonModeEnum.Default || mode == ShowButtonModeEnum.ShowForFocusedCell)))
					continue;
				var args = new GetCustomNodeCellEditEventArgs(node, columns[cell], columns[cell].ColumnEdit);
				CustomNodeCellEdit?.Invoke(this, args);
				if (!(args.RepositoryItem is RepositoryItemButtonEdit item))
					continue;
				var bounds = Items[row].SubItems[cell].Bounds;
				int right = bounds.Right;
				// a spin editor's first button is its up/down pair, drawn by no button here
				foreach (var button in item.Buttons.Skip(item is RepositoryItemSpinEdit ? 1 : 0).Where(b => b.Visible).Reverse())
				{
					var shown = new CellButton { Bounds = new Rectangle(right -= 20, bounds.Top, 20, bounds.Height), Tag = button, FlatStyle = FlatStyle.Flat, Padding = Padding.Empty,
						Text = !string.IsNullOrEmpty(button.Caption) ? button.Caption : button.Kind == ButtonPredefines.Plus ? "+" : button.Kind == ButtonPredefines.Minus ? "-"
							: button.Kind == ButtonPredefines.Delete ? "x" : button.Kind == ButtonPredefines.Ellipsis ? "..." : button.Kind.ToString() };
					// raised after the click: its handlers may list the rows again, which takes these buttons away
					shown.Click += (s, e) => BeginInvoke((MethodInvoker)(() => item.RaiseButtonClick(this, new ButtonPressedEventArgs(button))));
					cellButtons.Add(shown);
					Controls.Add(shown);
				}
			}
		}

		private sealed class CellButton : Button
		{
			public CellButton() => SetStyle(ControlStyles.Selectable, false);
		}
	}
}
