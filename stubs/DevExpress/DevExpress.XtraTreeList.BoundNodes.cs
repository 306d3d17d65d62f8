// Stand-in for DevExpress.XtraTreeList (see DevExpress.XtraTreeList.cs): a bound tree's appended nodes as records of its data source.
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>A node appended to a bound tree adds a record to the data source (the given one, or a new one of the
		/// list's item type), keyed under its parent's key; an object[] gives its values column by column.</summary>
		private TreeListNode AppendRecord(IList records, object nodeData, TreeListNode parentNode)
		{
			var itemType = records.GetType().IsGenericType ? records.GetType().GetGenericArguments()[0] : null;
			object record = nodeData != null && !(nodeData is object[]) && (itemType == null || itemType.IsInstanceOfType(nodeData))
				? nodeData : itemType != null && itemType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(itemType) : null;
			var bindingList = records as IBindingList;
			if (bindingList != null)
				bindingList.ListChanged -= OnDataSourceListChanged; // the added record is this node's, not a reason to make the nodes again
			records.Add(record);
			if (bindingList != null)
				bindingList.ListChanged += OnDataSourceListChanged;
			var parentField = record == null ? null : TypeDescriptor.GetProperties(record).Find(ParentFieldName, false);
			if (parentNode != null && parentField != null && !parentField.IsReadOnly)
				parentField.SetValue(record, ReadField(parentNode.DataRecord, KeyFieldName));
			var node = new TreeListNode(records.Count - 1, this) { DataRecord = record };
			if (nodeData is object[] values)
				for (int i = 0; i < values.Length && i < Columns.Count; i++)
					node.SetValue(Columns[i], values[i]);
			(parentNode?.Nodes ?? Nodes).Add(node);
			return node;
		}

		/// <summary>The rows made again keep the focused node's row as the list's focused item, so the arrow keys go on from it
		/// (the list's focus otherwise falls back to its first row).</summary>
		private void KeepFocusedItem()
		{
			foreach (System.Windows.Forms.ListViewItem item in Items)
				if (item.Tag == focusedNode)
				{
					FocusedItem = item;
					return;
				}
		}
	}
}
