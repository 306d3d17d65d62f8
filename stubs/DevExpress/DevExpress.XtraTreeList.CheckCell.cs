// Stand-in for DevExpress.XtraTreeList (see DevExpress.XtraTreeList.cs): a click on a cell whose editor is a check edit
// toggles its value, and AutoWidth fits the columns into the tree's width (the fixed-width ones keep theirs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>A check edit's cell clicked: unless ShowingEditor cancels, its value turns to the other state, raised
		/// as CellValueChanging, written to the node's record and raised as CellValueChanged. False for any other cell.</summary>
		private bool ToggleCheckCell(TreeListNode node, TreeListColumn column)
		{
			if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
				return false;
			var args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
			CustomNodeCellEdit?.Invoke(this, args);
			if (!(args.RepositoryItem is RepositoryItemCheckEdit check) || check.ReadOnly)
				return false;
			var showing = new CancelEventArgs();
			ShowingEditor?.Invoke(this, showing);
			if (showing.Cancel)
				return true;
			object value = Equals(node.GetValue(column), check.ValueChecked) ? check.ValueUnchecked : check.ValueChecked;
			CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
			WriteField(node.DataRecord, column.FieldName, value);
			RefreshRows();
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
			return true;
		}

		/// <summary>The shown columns' widths: with AutoWidth, columns wider in all than the tree shrink to fit it.</summary>
		private List<int> FitColumnWidths(List<TreeListColumn> columns)
		{
			var widths = columns.Select(c => c.Width).ToList();
			int room = ClientSize.Width - 4;
			int fixedWidth = columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
			int free = widths.Sum() - fixedWidth;
			if (!OptionsView.AutoWidth || room <= fixedWidth || widths.Sum() <= room || free <= 0)
				return widths;
			double scale = (room - fixedWidth) / (double)free;
			for (int i = 0; i < columns.Count; i++)
				if (!columns[i].OptionsColumn.FixedWidth)
					widths[i] = Math.Max(columns[i].MinWidth, (int)(widths[i] * scale));
			return widths;
		}
	}
}
