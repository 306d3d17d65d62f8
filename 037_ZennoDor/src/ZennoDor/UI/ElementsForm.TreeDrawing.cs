/*
 * Event handlers for the element tree on this form. Focus changes, collapsing a branch that holds
 * the focused node, and the right-click menu all require ApplyNodeSettings to succeed for the
 * currently focused node first. Other handlers pick a cell editor by node type, send cell edits to
 * naming, registry-property or serial-number updates, and sort nodes by type before column values.
 * The remaining handlers paint range markers in the index column from the anchor, focused and
 * visible node indices, tinted node icons, and a selection summary in the footer.
 */
using GarraTix;
using GarraTix.Extenders;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ZennoDor.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		private void OnTreeMouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e)
		{
			global::DevExpress.XtraTreeList.TreeList treeList = (global::DevExpress.XtraTreeList.TreeList)sender;
			// Only right clicks on a tree in its regular state open the menu.
			if (e.Button != MouseButtons.Right || treeList.State != TreeListState.Regular)
			{
				return;
			}
			TreeListHitInfo treeListHitInfo = treeList.CalcHitInfo(e.Location);
			// The menu opens only over these hit areas or empty space; clicks anywhere else are
			// ignored.
			if (treeListHitInfo.HitInfoType != (HitInfoType)12 && treeListHitInfo.HitInfoType != (HitInfoType)13 && treeListHitInfo.HitInfoType != (HitInfoType)15 && treeListHitInfo.HitInfoType != HitInfoType.Empty)
			{
				return;
			}
			// If the focused node's pending settings cannot be applied, no menu is shown and focus
			// stays where it is.
			if (!ApplyNodeSettings(elementTree.FocusedNode, false, false))
			{
				return;
			}
			// Right-clicking an unselected node moves focus to it, while clicking inside the
			// current selection keeps that selection for the menu.
			if (treeListHitInfo.Node != null && !treeListHitInfo.Node.Selected)
			{
				treeList.FocusedNode = treeListHitInfo.Node;
			}
			NodeContextMenu.ShowPopup(treeList.PointToScreen(e.Location));
		}

		private void OnGetCustomNodeCellEdit(object sender, global::DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
		{
			// Only these three columns get a per-node editor; every other column keeps its
			// configured editor.
			if (e.Column != DescriptionColumn && e.Column != StatusColumn && e.Column != SerialNoColumn)
			{
				return;
			}
			ElementTreeViewNode elementTreeViewNode = GetElementNode(e.Node);
			global::DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem;
			// Nodes that are not devices, including those with no element record, get
			// DefaultEditor. Devices get NameEditor for description and status. In the serial
			// column they get SerialNoEditor only when IsNodeAllowed is false and a serial is
			// already set, and GroupSerialEditor otherwise.
			if (elementTreeViewNode == null || elementTreeViewNode.Type != GroupNodeType.Element_Device)
			{
				repositoryItem = DefaultEditor;
			}
			else if (e.Column != SerialNoColumn)
			{
				repositoryItem = NameEditor;
			}
			else if (!IsNodeAllowed(elementTreeViewNode) && elementTreeViewNode.SerialNo.HasValue)
			{
				repositoryItem = SerialNoEditor;
			}
			else
			{
				repositoryItem = GroupSerialEditor;
			}
			e.RepositoryItem = repositoryItem;
		}

		private void OnCustomDrawNodeCell(object sender, global::DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
		{
			global::DevExpress.XtraTreeList.TreeList treeList = (global::DevExpress.XtraTreeList.TreeList)sender;
			// Without a focused node and an anchor there is no range to mark.
			if (e.Node == null || treeList.FocusedNode == null || AnchorNode == null)
			{
				return;
			}
			if (e.Column != IndexColumn)
			{
				return;
			}
			int index = elementTree.GetVisibleIndexByNode(e.Node);
			int focusedIndex = elementTree.GetVisibleIndexByNode(treeList.FocusedNode);
			int anchorIndex = elementTree.GetVisibleIndexByNode(AnchorNode);
			Image image = null;
			// Marks the range by visible index. For example, with anchor 2 and focus 5, row 2 gets
			// FocusedNodeImage, rows 3 and 4 get MiddleNodeImage and row 5 gets LastNodeImage.
			// When anchor and focus are the same row, that row gets DefaultNodeImage. If the
			// anchor is below the focus, only the two end rows get markers.
			if (anchorIndex == index && index == focusedIndex)
			{
				image = DefaultNodeImage;
			}
			else if (anchorIndex == index)
			{
				image = FocusedNodeImage;
			}
			else if (anchorIndex < index && index < focusedIndex)
			{
				image = MiddleNodeImage;
			}
			else if (index == focusedIndex)
			{
				image = LastNodeImage;
			}
			if (image == null)
			{
				return;
			}
			// The shared image is locked while it is drawn, so only one draw uses it at a time.
			lock (image)
			{
				Rectangle bounds = e.Bounds;
				// Centres the image horizontally and copies a cell-high slice from its vertical
				// middle. For example, a 16-pixel image in a 12-pixel cell is read from y=2.
				e.Graphics.DrawImage(image, new Rectangle(bounds.Left + (bounds.Width - image.Width) / 2, bounds.Top, image.Width, bounds.Height), new Rectangle(0, (image.Height - bounds.Height) / 2, image.Width, bounds.Height), GraphicsUnit.Pixel);
			}
		}

		private void OnCustomDrawFooterCell(object sender, global::DevExpress.XtraTreeList.CustomDrawFooterCellEventArgs e)
		{
			global::DevExpress.XtraTreeList.TreeList treeList = (global::DevExpress.XtraTreeList.TreeList)sender;
			// The integer value of each selected record's Type indexes this array, so it must fall
			// in 0..2; only slots 0 and 1 appear in the footer.
			int[] array = new int[3];
			foreach (TreeListNode item in treeList.Selection)
			{
				ElementTreeViewNode obj = (ElementTreeViewNode)treeList.GetDataRecordByNode(item);
				array[(int)obj.Type]++;
			}
			string text = string.Empty;
			if (array[0] > 0)
			{
				text = string.Format(ResourceStrings.Decrypt("", 63383), str_Groups, array[0]);
			}
			if (array[1] > 0)
			{
				if (!string.IsNullOrWhiteSpace(text))
				{
					// The separator is added only when group text already precedes it.
					text += ResourceStrings.Decrypt("", 58887);
				}
				text += string.Format(ResourceStrings.Decrypt("", 63383), DevicesCaption, array[1]);
			}
			e.Text = text;
		}

		private void OnRefreshClick(object sender, global::DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RefreshButton.PerformClick();
		}

		private void OnCellValueChanged(object sender, global::DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			global::DevExpress.XtraTreeList.Columns.TreeListColumn column = e.Column;
			if (column == nameColumn)
			{
				ChangeDragNodesAndSelectedNodes(true, false);
			}
			else if (column == DescriptionColumn)
			{
				SetRegistryProperty(ResourceStrings.Decrypt("", 60068), e.Value, e.Node);
			}
			else if (column == StatusColumn)
			{
				SetRegistryProperty(ResourceStrings.Decrypt("", 63335), e.Value, e.Node);
			}
			else if (column == SerialNoColumn)
			{
				int? num = null;
				// Only a decimal is treated as a serial. Any other value becomes null and is
				// applied without the permission check.
				if (e.Value is decimal)
				{
					// decimal.ToInt32 truncates toward zero and throws when the value is outside
					// the int range.
					num = decimal.ToInt32((decimal)e.Value);
				}
				if (!num.HasValue || administration.CanEditDevice(num.Value))
				{
					ApplySerialNumber(num, e.Node);
				}
				else
				{
					// When editing is not permitted, the node's serial and the cell value are
					// reset to GetSerialNumber's result, and the row is repainted, which undoes
					// the edit.
					ElementTreeViewNode elementTreeViewNode = GetElementNode(e.Node);
					int? serialNo = GetSerialNumber(elementTreeViewNode);
					elementTreeViewNode.SerialNo = serialNo;
					e.Value = serialNo;
					elementTree.RefreshNode(e.Node);
				}
			}
		}

		private void OnBeforeFocusNode(object sender, global::DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
		{
			// Vetoes the focus change when the current node's settings fail to apply.
			e.CanFocus = ApplyNodeSettings(elementTree.FocusedNode, false, false);
		}

		private void OnBeforeCollapse(object sender, global::DevExpress.XtraTreeList.BeforeCollapseEventArgs e)
		{
			// The check runs only when the branch being collapsed contains the focused node.
			if (elementTree.FocusedNode.HasAsParent(e.Node))
			{
				e.CanCollapse = ApplyNodeSettings(elementTree.FocusedNode, false, false);
			}
		}

		private void OnCompareNodeValues(object sender, global::DevExpress.XtraTreeList.CompareNodeValuesEventArgs e)
		{
			global::DevExpress.XtraTreeList.TreeList tree = (global::DevExpress.XtraTreeList.TreeList)sender;
			ElementTreeViewNode dataRecordByNode = (ElementTreeViewNode)tree.GetDataRecordByNode(e.Node1);
			ElementTreeViewNode dataRecordByNode2 = (ElementTreeViewNode)tree.GetDataRecordByNode(e.Node2);
			// Nodes of different types are never mixed. The type difference is negated for
			// descending order, while the column comparisons below are not.
			int num = dataRecordByNode.Type.CompareTo(dataRecordByNode2.Type);
			if (num != 0)
			{
				if (e.SortOrder == SortOrder.Descending)
				{
					num = -num;
				}
			}
			else
			{
				// CompareNodes is indexed by the column's AbsoluteIndex. Ties are broken by the
				// remaining comparers in array order, skipping the sort column, and the result is
				// 0 only when all of them tie.
				num = ElementTreeViewNode.CompareNodes[e.Column.AbsoluteIndex](dataRecordByNode, dataRecordByNode2);
				if (num == 0)
				{
					for (int num3 = 0; num3 < ElementTreeViewNode.CompareNodes.Length; num3++)
					{
						if (num3 == e.Column.AbsoluteIndex)
						{
							continue;
						}
						num = ElementTreeViewNode.CompareNodes[num3](dataRecordByNode, dataRecordByNode2);
						if (num != 0)
						{
							break;
						}
					}
				}
			}
			e.Result = num;
		}

		private void OnCustomDrawNodeImages(object sender, global::DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
		{
			if (!IsImageDrawingEnabled)
			{
				return;
			}
			ElementTreeViewNode elementTreeViewNode = ((global::DevExpress.XtraTreeList.TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeViewNode;
			// Element_Other and non-element records keep the default drawing, because Handled is
			// set only after this check.
			if (elementTreeViewNode == null || elementTreeViewNode.Type == GroupNodeType.Element_Other)
			{
				return;
			}
			e.Handled = true;
			ImageCollection imageCollection = (ImageCollection)elementTree.SelectImageList;
			if (imageCollection != null)
			{
				// A negative index means no image.
				Image image = ((e.SelectImageIndex < 0) ? null : imageCollection.Images[e.SelectImageIndex]);
				GroupNodeType type = elementTreeViewNode.Type;
				if (type == GroupNodeType.Element_Group)
				{
					// A group draws this image at 16x16 and then overlays its own tinted image,
					// inset by half-scale offsets. The inset truncates to X+1 and Y+2, with a size
					// of 13x13.
					Image image2 = imageCollection.Images[ResourceStrings.Decrypt("", 62223)];
					if (image2 != null)
					{
						lock (image2)
						{
							e.Graphics.DrawImage(image2, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, image2.Width, image2.Height, GraphicsUnit.Pixel);
							if (image != null)
							{
								lock (image)
								{
									float scale = 0.5f;
									// ImageTintAttributes is shared and is reset to this node's
									// hue before every tinted draw.
									ImageTintAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeViewNode.hue));
									e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 3f * scale), (int)(e.SelectImageLocation.Y + 5f * scale), (int)(16f - 6f * scale), (int)(16f - 6f * scale)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ImageTintAttributes);
								}
							}
						}
					}
				}
				else if (type == GroupNodeType.Element_Device)
				{
					if (image != null)
					{
						lock (image)
						{
							ImageTintAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeViewNode.hue));
							e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ImageTintAttributes);
						}
					}
				}
			}
			// The state image is drawn at its own location at natural size, after the select
			// image, because default drawing was suppressed above.
			imageCollection = (ImageCollection)elementTree.StateImageList;
			if (imageCollection == null)
			{
				return;
			}
			Image image5 = ((e.StateImageIndex < 0) ? null : imageCollection.Images[e.StateImageIndex]);
			if (image5 == null)
			{
				return;
			}
			lock (image5)
			{
				e.Graphics.DrawImage(image5, e.StateImageLocation);
			}
		}

		private void OnCustomDrawColumnHeader(object sender, global::DevExpress.XtraTreeList.CustomDrawColumnHeaderEventArgs e)
		{
		}
	}
}
