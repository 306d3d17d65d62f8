/*
 * Drives the element tree's context menu, the close guard, button enabling and module tab
 * switching, and copies and pastes element subtrees and option settings through the clipboard.
 * Copying element settings first saves the focused node's settings, then stores an exchange item
 * for each selected top-level node. Pasting reads those items back and checks that their element
 * type matches. It then turns them into new nodes under the focused group, registering each in
 * nodesById and elementNodes before re-sorting and re-filtering the tree. Copying options stores
 * the focused option together with the type names of the controls on the module tabs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using BrariNo;
using System.Linq;
using USBDevices;
using Microsoft.Win32;
using ZennoDor.Modules.SerialNumberSelector;
using DevExpress.XtraTab;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	public partial class ElementsForm : CustomSetupForm
	{
		#region Buttons

		private void ShowElementsContextMenu(object sender, MouseEventArgs e)
		{
			TreeList tree = (TreeList)sender;
			// Only right-clicks are handled, and only while the tree is in its regular state.
			if (e.Button == MouseButtons.Right && tree.State == TreeListState.Regular)
			{
				TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
				switch (hitInfo.HitInfoType)
				{
					case HitInfoType.Cell:
					case HitInfoType.Column:
					case HitInfoType.Row:
					case HitInfoType.Empty:
						// Focus moves to the clicked node so menu commands act on it; on an empty
						// area the hit node is null, which clears focus.
						tree.FocusedNode = hitInfo.Node;
						ContextMenu2.ShowPopup(tree.PointToScreen(e.Location));
						break;
				}
			}
		}

		private void OnFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ElementTreeViewNode selectedElement = GetElementNode(elementTree.FocusedNode);
			OptionsTreeViewNode selectedOption = GetOptionsNode(optionsTree.FocusedNode);
			bool HasSelectedOption = MatchesSelectedElement(selectedElement, selectedOption);
			// If the focused option does not belong to the focused element, the close is cancelled
			// and PopupPending is set instead.
			if (HasSelectedOption == false)
			{
				PopupPending = true;
				e.Cancel = true;
				return;
			}

			PopupPending = false;
			UpdateButtonStates();
		}

		private void UpdateButtonStates()
		{
			ElementTreeViewNode selectedElement = GetElementNode(elementTree.FocusedNode);
			OptionsTreeViewNode selectedOption = GetOptionsNode(optionsTree.FocusedNode);
			bool HasSelectedOption = MatchesSelectedElement(selectedElement, selectedOption);
			// Both focused nodes must exist and be visible, and options of Type 0 never enable
			// these buttons.
			bool enable =
				HasSelectedOption &&
				elementTree.FocusedNode != null &&
				elementTree.FocusedNode.Visible &&
				optionsTree.FocusedNode != null &&
				optionsTree.FocusedNode.Visible &&
				selectedOption.Type != 0;

			copyButton.Enabled = enable && (selectedOption.Use == true || selectedOption.ElementSettings != null);
			// Paste depends only on whether options data is on the clipboard, not on the current
			// selection.
			pasteButton.Enabled = Clipboard.ContainsData(optionsExchangeItemsKey);

			// Expand-all needs a non-group element that has children and an option with more than
			// element settings.
			expandAllButton.Enabled =
				enable &&
				selectedOption.hasElementSettingsOnly == false &&
				selectedElement.Type != GroupNodeType.Group &&
				elementTree.FocusedNode.HasChildren == true;
		}

		private void OnTabPageChanging(object sender, TabPageChangingEventArgs e)
		{
			if (e.PrevPage != null)
			{
				if (e.PrevPage.Tag != null)
				{
					// The page tag is cast to ControlSettingsPair, so any other tag type throws
					// here.
					var module = ((ControlSettingsPair)e.PrevPage.Tag).Control;
					if (module != null)
					{
						module.OnDeactivate();
					}
				}
			}
		}

		private void OnOptionsTabChanged(object sender, TabPageChangedEventArgs e)
		{
			if (optionsTree.FocusedNode != null)
			{
				// Stores the chosen tab index on the focused option node before the tab is loaded.
				optionsNodes[optionsTree.FocusedNode.Id].TabIndex = moduleTabs.SelectedTabPageIndex;
			}
			LoadSettingsIntoTab();
		}
		#endregion

		#region Copy / Paste

		private void OnCopyItemClick(object sender, ItemClickEventArgs e)
		{
			CopySelectedElements();
		}

		private void OnCopyAndCloseClick(object sender, ItemClickEventArgs e)
		{
			CopySelectedElements();
			// After copying, the form is closed through the proxy button's click handler.
			ProxyButton.PerformClick();
		}

		private void CopySelectedElements()
		{
			// Pending edits are saved into the focused node first so the copied data is current.
			SaveNodeSettings(elementTree.FocusedNode, false, false);
			CopyPaste<ElementExchangeItem[]>.Copy(CollectSelectedExchangeItems().ToArray(), elementExchangeItemsKey);
		}

		private ElementExchangeItem[] CollectSelectedExchangeItems()
		{
			List<ElementExchangeItem> nodes = new List<ElementExchangeItem>();
			foreach (TreeListNode node in elementTree.Selection)
			{
				ElementTreeViewNode record = (ElementTreeViewNode)elementTree.GetDataRecordByNode(node);
				// A node is skipped when its parent is also selected, so selecting group G and its
				// child C yields one item, for G only.
				if
				(
					node.ParentNode == null ||
					elementTree.Selection
						.OfType<TreeListNode>()
						.FirstOrDefault(n => node.ParentNode.Equals(n)) == null
				)
				{
					nodes.Add(new ElementExchangeItem
					(
						record,
						SelectedElementType,
						nodesById
					));
				}
			}
			return nodes.ToArray();
		}

		private void OnPasteItemClick(object sender, ItemClickEventArgs e)
		{
			var items = CopyPaste<ElementExchangeItem[]>.Paste(elementExchangeItemsKey);
			PasteElements(items, RootItemOffset: 0, ChildItemOffset: 0, ChildGroupOffset: 0, handlerPrms: null, backgroundWorkerWithToken: null);
		}

		private void PasteElements(ElementExchangeItem[] items, int RootItemOffset, int ChildItemOffset, int ChildGroupOffset, HandlerThreadPrms handlerPrms, BackgroundWorkerWithToken backgroundWorkerWithToken)
		{
			if (items == null || items.Length == 0)
			{
				return;
			}
			elementTree.Invoke(new Action(() => elementTree.ClearSelection()));
			// Only the first item's type is checked, and the focused tree's type must match it.
			if (items[0].ElementType != SelectedElementType)
			{
				GlobalSettings.LogWarn($@"Elements of type {items[0].ElementType} can not be attached to node of type {SelectedElementType}");
				XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			var parent = (ElementTreeViewNode)elementTree.GetDataRecordByNode(elementTree.FocusedNode);
			if (parent == null) return;
			// A focused group receives the pasted nodes; for a focused element they go to that
			// element's parent.
			var parentID = parent.Type == GroupNodeType.Group ? parent.ID : parent.ParentID;
			try
			{
				var newPelriMex = new List<Guid>();
				// EndSort sits in a finally block so sorting and filtering resume even when
				// building the nodes throws.
				elementTree.BeginSort();
				try
				{
					var nodes = items
						.SelectMany(n => EnumerateElementNodes(parentID, n, null))
						.ToArray();
					foreach (var node in nodes)
					{
						// The indexer overwrites any entry that already has the same ID instead of
						// throwing.
						nodesById[node.ID] = node;
						newPelriMex.Add(node.ID);
						treeList_SetImageAndState(node);
						elementNodes.Add(node);
					}
				}
				finally
				{
					elementTree.EndSort();
					elementTree.FilterNodes();
					ApplyTreeFilter(elementTree);
				}
				// Selection is reset only when at least one node was created.
				if (newPelriMex.Any())
				{
					elementTree.Invoke(new Action(() =>
					{
						elementTree.ClearSelection();
						elementTree.SetFocusedNode(elementTree.FocusedNode);
					}));
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(str_CantPaste, ex);
				XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private static int? GetSerialNumber(ElementTreeViewNode node)
		{
			var module = AppBootstrap.AppSettings.serialNumberSelectorModule;
			// Returns null when the selector module is absent, the node is not an Element, no
			// settings exist for the module, or conversion gives null.
			if (module != null && node.Type == GroupNodeType.Element)
			{
				if (node.ElmComSettings.Settings.TryGetValue(module.ModuleInfo, out IAutoGRAPHSettings[] settings))
				{
					DevComSettings devSettings = SettingsExtenders.To<DevComSettings>(settings);
					if (devSettings != null)
					{
						return devSettings.serialNumber;
					}
				}
			}
			return null;
		}

		#endregion

		#region Settings

		private void CopyOptions(object sender, ItemClickEventArgs e)
		{
			SaveNodeSettings(elementTree.FocusedNode, false, false);
			OptionsExchangeItem item = new OptionsExchangeItem(GetOptionsNode(optionsTree.FocusedNode));
			// Tabs whose Tag is not a ControlSettingsPair are skipped, so only module-backed tabs
			// are recorded.
			item.OptionTabs = moduleTabs.TabPages.Select(n => n.Tag as ControlSettingsPair).Where(n => n != null).Select(n => n.Control.GetType().Name).ToArray();
			CopyPaste<OptionsExchangeItem>.Copy(item, optionsExchangeItemsKey);
		}

		#endregion

	}
}
