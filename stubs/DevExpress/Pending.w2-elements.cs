// Stand-in for DevExpress (not served by NuGet here), added by w2-elements for 036's element editor: a tree list's cell
// edited in place (a second click on a node's cell opens a text box over it; a spin editor's value is a decimal), its value written to the node's record
// and the tree list's validating and changed-value events raised, as the element editor names and numbers its nodes.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		private TextBox cellEditor;
		private TreeListNode editedNode;
		private TreeListColumn editedColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItem editedItem;

		private TreeListNode clickedNode;

		/// <summary>A click on a cell focuses its column; a second click on the same node's cell edits it.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left)
				return;
			var hit = CalcHitInfo(e.Location);
			if (hit.Node == null || hit.Column == null)
				return;
			FocusedColumn = hit.Column;
			if (hit.Node == clickedNode && hit.Node == FocusedNode)
				ShowEditor();
			clickedNode = hit.Node;
		}

		/// <summary>Opens the focused cell's editor, unless the tree, the column or the cell's editor is read-only.</summary>
		public void ShowEditor()
		{
			HideEditor();
			TreeListNode node = FocusedNode;
			TreeListColumn column = FocusedColumn;
			if (node == null || column == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
				return;
			var args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
			CustomNodeCellEdit?.Invoke(this, args);
			int row = GetVisibleIndexByNode(node);
			int cell = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList().IndexOf(column);
			if (args.RepositoryItem?.ReadOnly == true || row < 0 || cell < 0 || cell >= Items[row].SubItems.Count)
				return;
			var showing = new CancelEventArgs();
			ShowingEditor?.Invoke(this, showing);
			if (showing.Cancel)
				return;
			editedNode = node;
			editedColumn = column;
			editedItem = args.RepositoryItem;
			cellEditor = new TextBox { Bounds = Items[row].SubItems[cell].Bounds, Text = node.GetValue(column)?.ToString() ?? string.Empty };
			cellEditor.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
					CloseEditor();
				else if (e.KeyCode == Keys.Escape)
					HideEditor();
			};
			cellEditor.LostFocus += (s, e) => CloseEditor();
			Controls.Add(cellEditor);
			cellEditor.Focus();
			ShownEditor?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Ends the edit with its value: a valid value is written to the node's record and CellValueChanged raised.</summary>
		public void CloseEditor()
		{
			if (cellEditor == null)
				return;
			string text = cellEditor.Text;
			object value = text;
			if (editedItem is DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit)
				value = decimal.TryParse(text, out decimal number) ? number : (object)null;
			var validate = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(value);
			ValidatingEditor?.Invoke(this, validate);
			if (!validate.Valid)
			{
				cellEditor.Focus();
				return;
			}
			TreeListNode node = editedNode;
			TreeListColumn column = editedColumn;
			HideEditor();
			WriteField(node.DataRecord, column.FieldName, validate.Value);
			RefreshRows();
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, validate.Value));
		}

		/// <summary>Ends the edit and drops its value.</summary>
		public void HideEditor()
		{
			if (cellEditor == null)
				return;
			TextBox editor = cellEditor;
			cellEditor = null;
			editedNode = null;
			editedColumn = null;
			Controls.Remove(editor);
			editor.Dispose();
		}

		private static void WriteField(object record, string fieldName, object value)
		{
			PropertyDescriptor property = record == null || string.IsNullOrEmpty(fieldName) ? null : TypeDescriptor.GetProperties(record).Find(fieldName, false);
			if (property == null || property.IsReadOnly)
				return;
			Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
			property.SetValue(record, value == null ? null : Convert.ChangeType(value, type));
		}
	}
}
