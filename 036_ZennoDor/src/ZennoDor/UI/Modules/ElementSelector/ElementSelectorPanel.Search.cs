/*
 * Implements the element tree's text search, footer summary and custom node icons.
 * FindMatchingNode either filters the tree through the recursive MarkMatchingNodes or restores
 * every node. It also sets foundCount, which DrawFooterText reads to choose between a "found"
 * summary and details of the focused node. OnFindItemClick steps through nodes with FindNextNode
 * or FindPreviousNode until one matches or the walk comes back to where it started. Each node's
 * foundIndex is written during filtering and read by the footer, so filtering must run before the
 * footer is painted.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace ZennoDor.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
		private void DrawFooterText(object sender, CustomDrawFooterCellEventArgs e) {
			string text = string.Empty;
			// A negative foundCount means no filter is active, so the footer describes the focused
			// node instead of search results.
			if (foundCount < 0) {
				TreeList treeList = (TreeList)sender;
				TreeListNode focusedNode = treeList.FocusedNode;
				// Returning here leaves e.Text unset, so the footer keeps its default text.
				if (focusedNode == null) {
					return;
				}

				ElementTreeListNode elementTreeListNode = (ElementTreeListNode)treeList.GetDataRecordByNode(focusedNode);
				if (elementTreeListNode.Type == GroupNodeType.Group) {
					// counts is indexed by the numeric GroupNodeType value, so child types must
					// have values 0 to 2. checkedCount counts Element children whose state image
					// index is 2.
					int[] counts = new int[3];
					int checkedCount = 0;
					foreach (TreeListNode childNode in focusedNode.Nodes) {
						ElementTreeListNode childRecord = (ElementTreeListNode)treeList.GetDataRecordByNode(childNode);
						counts[(int)childRecord.Type]++;
						if (childRecord.Type == GroupNodeType.Element && childNode.StateImageIndex == 2) {
							checkedCount++;
						}
					}

					// For example, 2 subgroups and 5 elements, 3 of them checked, give
					// "<str_Groups> 2, <scopeName> 3 <str_of> 5".
					if (counts[0] > 0) {
						text = string.Format("{0} {1}", str_Groups, counts[0]);
					}

					if (counts[1] > 0) {
						if (!string.IsNullOrWhiteSpace(text)) {
							text += ", ";
						}

						text += string.Format("{0} {1} {2} {3}", scopeName, checkedCount, str_of, counts[1]);
					}
				}
				else {
					switch (elementType) {
						case ElementType.TestMethod: {
								// Sub-elements show their parent's Number and SerialNo.
								if (elementTreeListNode.Type == GroupNodeType.SubElement) {
									elementTreeListNode = (ElementTreeListNode)treeList.GetDataRecordByNode(focusedNode.ParentNode);
								}

								// Number is shown only while its column is hidden, so the value
								// never appears twice on screen.
								if (!NumberColumn.Visible && !string.IsNullOrWhiteSpace(elementTreeListNode.Number)) {
									text = string.Format("{0} {1}", NumberColumn.Caption, elementTreeListNode.Number);
								}

								if (!string.IsNullOrWhiteSpace(text)) {
									text += ", ";
								}

								if (!SerialNoColumn.Visible && elementTreeListNode.SerialNo.HasValue) {
									text += string.Format("{0}: {1}", SerialNoColumn.Caption, elementTreeListNode.SerialNo);
								}

								break;
							}
						case ElementType.Device:
						case ElementType.Chain:
						case ElementType.AUTOSAMPLER:
							// Identifier is shown only while its column is hidden.
							if (!IdentificatorColumn.Visible && !string.IsNullOrWhiteSpace(elementTreeListNode.Identifier)) {
								text = string.Format("{0} {1}", IdentificatorColumn.Caption, elementTreeListNode.Identifier);
							}
							break;
					}
				}
			}
			else {
				text = string.Format("{0} {1}", str_Found, foundCount);
				TreeListNode focusedNode2 = ((TreeList)sender).FocusedNode;
				if (focusedNode2 == null) {
					return;
				}

				ElementTreeListNode elementTreeListNode2 = (ElementTreeListNode)((TreeList)sender).GetDataRecordByNode(focusedNode2);
				if (elementTreeListNode2 == null) {
					return;
				}

				// foundIndex is 0 for nodes that did not match, so the position is added only when
				// the focused node is a match.
				if (elementTreeListNode2.foundIndex > 0) {
					text += string.Format(", {0} {1}", str_curr, elementTreeListNode2.foundIndex);
				}
			}

			e.Text = text;
		}


		private void DrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e) {
			ElementTreeListNode elementTreeListNode = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;
			// e.Handled stays false for sub-elements and unbound nodes, so the tree draws their
			// images itself.
			if ((elementTreeListNode == null) || (elementTreeListNode.Type == GroupNodeType.SubElement)) {
				return;
			}

			e.Handled = true;
			ImageCollection imageCollection = (ImageCollection)ElementTree.SelectImageList;
			if (imageCollection != null) {
				// Image priority: statusImage first, then the image at ImageIndex, then image 0
				// for nodes with a non-empty GUID, otherwise no image.
				Image image = elementTreeListNode.statusImage ?? ((elementTreeListNode.ImageIndex >= 0) ? imageCollection.Images[elementTreeListNode.ImageIndex] : (elementTreeListNode.GUID == Guid.Empty) ? null : imageCollection.Images[0]);
				switch (elementTreeListNode.Type) {
					case GroupNodeType.Group: {
							Image background = imageCollection.Images["ag-preview.png"];
							// Each Image is locked while drawn, which serializes this drawing with
							// any other code that locks the same instance.
							lock (background) {
								e.Graphics.DrawImage(background, e.SelectImageLocation);
							}

							if (image != null) {
								lock (image) {
									// The tinted icon is inset over the background, scaled to a
									// 32px base. A 32px image gives scale 1: it is drawn at offset
									// (3,5) with size 26x26.
									float scale = image.Width / 32f;
									// colorImageAttributes is shared, so the hue matrix must be
									// set just before each DrawImage call that uses it.
									colorImageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeListNode.hue));
									e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 3f * scale), (int)(e.SelectImageLocation.Y + 5f * scale), (int)(image.Width - 6f * scale), (int)(image.Height - 6f * scale)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, colorImageAttributes);
								}
							}

							break;
						}
					case GroupNodeType.Element:
						if (image != null) {
							lock (image) {
								colorImageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeListNode.hue));
								e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, colorImageAttributes);
							}
						}

						break;
				}
			}

			// State images are drawn for every non-sub-element node, whether or not a select image
			// was drawn.
			ImageCollection stateImages = (ImageCollection)ElementTree.StateImageList;
			if (stateImages != null) {
				Image stateImage = (e.StateImageIndex < 0) ? null : stateImages.Images[e.StateImageIndex];
				if (stateImage != null) {
					e.Graphics.DrawImage(stateImage, e.StateImageLocation);
				}
			}
		}

		private void PostSearchEditor(object sender, EventArgs e) {
			// Commits the text being typed so that searchEditItem.EditValue holds the current
			// value.
			barManager.ActiveEditItemLink.PostEditor();
		}

		private void OnFindPreviousClick(object sender, ItemClickEventArgs e) {
			// Recomputes the filter. Focus stays on the current node if it is still visible,
			// otherwise it moves to the first visible node.
			ElementTree.FocusedNode = FindMatchingNode(ElementTree.FocusedNode);
			ElementTree.MakeNodeVisible(ElementTree.FocusedNode);
		}

		private void OnClearSearchPressed(object sender, ButtonPressedEventArgs e) {
			searchEditItem.EditValue = null;
		}

		private void OnFindNextClick(object sender, EventArgs e) {
			ElementTree.FocusedNode = FindMatchingNode(ElementTree.FocusedNode);
			ElementTree.MakeNodeVisible(ElementTree.FocusedNode);
		}

		private TreeListNode FindMatchingNode(TreeListNode baseNode) {
			TreeListNode firstNode = ElementTree.Nodes.FirstNode;
			if (firstNode == null) {
				// An empty tree has nothing to filter, so the node passed in is returned
				// unchanged.
				return baseNode;
			}

			string searchText = searchEditItem.EditValue as string;
			bool hasSearchText = !string.IsNullOrEmpty(searchText);
			addItem.Enabled = hasSearchText;
			findNextItem.Enabled = hasSearchText;
			// BeginUpdate and EndUpdate wrap all visibility and expansion changes so the tree
			// repaints once.
			ElementTree.BeginUpdate();
			if (hasSearchText && contextBar.Visible && filterCheckItem.Checked) {
				foundCount = 0;
				// The BeforeExpand handler is detached while MarkMatchingNodes expands groups, so
				// those expansions do not trigger it.
				ElementTree.BeforeExpand -= OnBeforeExpand;
				// index is shared by reference across all top-level nodes, so match numbers run 1,
				// 2, 3, ... through the whole tree.
				int index = 0;
				foreach (TreeListNode node in ElementTree.Nodes) {
					foundCount += MarkMatchingNodes(ElementTree, node, searchText, ref index);
				}

				ElementTree.BeforeExpand += OnBeforeExpand;
			}
			else {
				// -1 switches the footer back to describing the focused node.
				foundCount = -1;
				TreeListNode currentNode = firstNode;
				// The walk ends only when FindNextNode comes back to firstNode, so FindNextNode
				// must cycle through every node and wrap around.
				do {
					currentNode = FindNextNode(currentNode);
					currentNode.Visible = true;
					ElementTreeListNode elementTreeListNode = (ElementTreeListNode)ElementTree.GetDataRecordByNode(currentNode);
					elementTreeListNode.foundIndex = 0;
					if (elementTreeListNode.Type == GroupNodeType.Element) {
						foreach (TreeListNode childNode in currentNode.Nodes) {
							childNode.Visible = true;
						}
					}
				}
				while (currentNode != firstNode);
			}

			ElementTree.EndUpdate();
			TreeListNode resultNode = baseNode;
			// The first visible node is used when the base node is missing or hidden by the
			// filter.
			if (resultNode == null || !resultNode.Visible) {
				resultNode = ElementTree.GetNodeByVisibleIndex(0);
			}

			return resultNode;
		}

		/// <summary>
		/// Returns the number of matches in this subtree and hides the node when that number is 0.
		/// Matches are numbered depth first, a group before its children. For example, if group G
		/// and child E1 match but E2 does not, G gets 1, E1 gets 2, G returns 2 and E2 is hidden.
		/// </summary>
		private int MarkMatchingNodes(TreeList treeList, TreeListNode node, string searchText, ref int index) {
			int count = 0;
			ElementTreeListNode elementTreeListNode = (ElementTreeListNode)treeList.GetDataRecordByNode(node);
			switch (elementTreeListNode.Type) {
				case GroupNodeType.Element:
					if (NodeMatchesText(treeList, node, searchText)) {
						count++;
						elementTreeListNode.foundIndex = ++index;
						// An element's sub-elements follow its own match result, since they are
						// never tested themselves.
						foreach (TreeListNode childNode in node.Nodes) {
							childNode.Visible = true;
						}
					}
					else {
						elementTreeListNode.foundIndex = 0;
						foreach (TreeListNode childNode in node.Nodes) {
							childNode.Visible = false;
						}
					}

					break;
				case GroupNodeType.SubElement:
					// Sub-element visibility is set by their parent element, so they return here
					// before node.Visible is touched.
					return 0;
				case GroupNodeType.Group: {
						if (NodeMatchesText(treeList, node, searchText)) {
							count++;
							elementTreeListNode.foundIndex = ++index;
						}
						else {
							elementTreeListNode.foundIndex = 0;
						}

						int childCount = 0;
						foreach (TreeListNode childNode in node.Nodes) {
							childCount += MarkMatchingNodes(treeList, childNode, searchText, ref index);
						}

						// A group is auto-expanded only when a descendant matched. Its key is
						// added to collectedGroups.
						if (childCount > 0 && !node.Expanded) {
							node.Expanded = true;
							collectedGroups.Add(new NodeKey(elementTreeListNode));
						}

						count += childCount;
						break;
					}
			}

			node.Visible = count > 0;
			return count;
		}

		private void OnFindItemClick(object sender, ItemClickEventArgs e) {
			bool forward = e.Item == findNextItem;
			TreeListNode startNode = ElementTree.FocusedNode;
			ElementTreeListNode elementTreeListNode = (ElementTreeListNode)ElementTree.GetDataRecordByNode(startNode);
			// Starting from a sub-element, the search first moves one node away so it begins from
			// an adjacent node.
			if (elementTreeListNode.Type == GroupNodeType.SubElement) {
				startNode = forward ? FindNextNode(startNode) : FindPreviousNode(startNode);
			}

			string searchText = searchEditItem.EditValue as string;
			if (string.IsNullOrEmpty(searchText)) {
				return;
			}

			bool found = false;
			TreeListNode currentNode = startNode;
			// The walk wraps around the tree. The start node is tested last, just before the loop
			// ends.
			do {
				currentNode = forward ? FindNextNode(currentNode) : FindPreviousNode(currentNode);
				if (NodeMatchesText(ElementTree, currentNode, searchText)) {
					found = true;
					break;
				}
			}
			while (currentNode != startNode);

			if (found) {
				ElementTree.FocusedNode = currentNode;
				return;
			}

			// A warning is shown only when the full cycle finds no match; focus is left unchanged.
			XtraMessageBox.Show(str_ElementsNotFoundWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
