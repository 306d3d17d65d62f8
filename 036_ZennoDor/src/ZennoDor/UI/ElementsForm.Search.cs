/*
 * Filters the options tree against the search box and the focused element, and debounces the
 * search so tab pages are rebuilt only after typing pauses. FilterOptionsTree refreshes the
 * security maps and pushes the focused element's settings into every option node. It then asks
 * IsOptionVisible about each node, which also records the first visible match. The timer tick
 * rebuilds the tab pages for the focused element and option, then either updates the buttons or
 * opens a pending context menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraWaitForm;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	public partial class ElementsForm : CustomSetupForm
	{
		/// <summary>
		/// Returns the tree node of the first visible match, but only when the search has at least
		/// one term; otherwise it returns null.
		/// </summary>
		private TreeListNode FilterOptionsTree(bool isForceEnable = true)
		{
			TreeListNode focusedNode = elementTree.FocusedNode;
			// A focused node that is hidden counts as no selection.
			if (focusedNode != null && !focusedNode.Visible)
			{
				focusedNode = null;
			}
			ElementTreeViewNode elementNode = GetElementNode(focusedNode);
			RoleSecurityInfo = AppBootstrap.AppSettings.getRoles();
			// Local elements take their security map from the element node; every other element
			// type uses the role map.
			if (SelectedElementType == ElementType.Local)
			{
				ServerSecurityInfo = BuildSecurityInfoMap(elementNode);
			}
			else
			{
				ServerSecurityInfo = RoleSecurityInfo;
			}
			HasFullAccess = administration.IsFullAccess(ServerSecurityInfo);
			OptionsTreeViewNode optionsTreeViewNode = null;
			// Consecutive options with the same module and type reuse the Settings and
			// ElementSettings of the option before them. This only works if optionsNodes keeps
			// such options next to each other.
			foreach (OptionsTreeViewNode current in optionsNodes)
			{
				if (optionsTreeViewNode != null && current.iModule == optionsTreeViewNode.iModule && current.Type == optionsTreeViewNode.Type)
				{
					current.setSettings(nodesById, elementNode, true);
					current.Settings = optionsTreeViewNode.Settings;
					current.ElementSettings = optionsTreeViewNode.ElementSettings;
				}
				else
				{
					current.setSettings(nodesById, elementNode, false);
				}
				optionsTreeViewNode = current;
			}
			InstalledModule installedModule = groupLookUp.EditValue as InstalledModule;
			// Ё and ё are folded to Е and е, so either spelling matches. The text is then split
			// into terms, and empty pieces are dropped.
			string[] array = (from p in searchEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е')
				.Split(SearchSeparators, StringSplitOptions.RemoveEmptyEntries)
			where p.Length > 0
			select p).ToArray();
			OptionsTreeViewNode optionsTreeViewNode2 = null;
			optionsTree.BeginUpdate();
			foreach (TreeListNode node in optionsTree.Nodes)
			{
				OptionsTreeViewNode optionsTreeViewNode3 = GetOptionsNode(node);
				// Nodes whose Type is nonzero are judged on their own. A Type-zero node acts as a
				// group and is visible only if at least one child is visible.
				if (optionsTreeViewNode3.Type != 0)
				{
					node.Visible = IsOptionVisible(optionsTreeViewNode3, installedModule, array, ref optionsTreeViewNode2);
					continue;
				}
				bool flag = false;
				foreach (TreeListNode node2 in node.Nodes)
				{
					bool flag2 = IsOptionVisible(GetOptionsNode(node2), installedModule, array, ref optionsTreeViewNode2);
					if (flag2)
					{
						flag = true;
					}
					node2.Visible = flag2;
				}
				node.Visible = flag;
			}
			optionsTree.EndUpdate();
			// Passing false skips the repaint and the property refill.
			if (isForceEnable)
			{
				optionsTree.Refresh();
				FillPropertyNode(false, false);
			}
			if (array.Any() && optionsTreeViewNode2 != null)
			{
				return optionsTree.FindNodeByKeyID(optionsTreeViewNode2.ID);
			}
			return null;
		}

		/// <summary>
		/// An option must match the terms by text or keywords and must not be obsolete. It must
		/// also have the settings its kind requires, then pass the module and access checks for
		/// device and loader types. Other types pass once they have settings.
		/// </summary>
		private bool IsOptionVisible(OptionsTreeViewNode option, InstalledModule current, string[] filter, ref OptionsTreeViewNode suitableMatchNode)
		{
			bool flag = option.Text.ComplexTextSearching(filter);
			if (flag || option.Keywords.ComplexTextSearching(filter))
			{
				bool isObsolete = false;
				if (option.Settings != null && option.SettingsArrayIndex < option.Settings.Length && (option.Settings[option.SettingsArrayIndex] is IAutoGRAPHSettingsObsolete))
				{
					isObsolete = true;
				}
				bool flag2 = !isObsolete && (option.hasElementSettingsOnly ? (option.ElementSettings != null) : (option.Settings != null || option.ElementSettings != null));
				if (flag2)
				{
					ICollection<string> keys = ServerSecurityInfo.Keys;
					InstalledModule installedModule = option.iModule as InstalledModule;
					SortedDictionary<SettingsSheetInfo, SecurityLevel> levels = installedModule?.GetSecurityLevels(option.Type);
					SettingsType type = option.Type;
					switch (type)
					{
					case SettingsType.DeviceFirmware:
					case SettingsType.DeviceGeneral:
						// Device options match the selected group by module info, while loader
						// options below need the very same module object.
						flag2 = current == null || option.iModule.ModuleInfo == current.ModuleInfo;
						if (flag2)
						{
							flag2 = HasFullAccess || levels.CheckVisibility(keys, SelectedElementType, SettingsType.DeviceFirmware, SettingsType.DeviceGeneral);
						}
						break;
					case SettingsType.LoaderSupport:
					case SettingsType.LoaderGeneral:
						flag2 = current == null || option.iModule == current;
						if (flag2)
						{
							flag2 = HasFullAccess || levels.CheckVisibility(keys, SelectedElementType, SettingsType.LoaderSupport, SettingsType.LoaderGeneral);
						}
						break;
					}
				}
				// Only the first visible option is recorded, so later matches do not move the
				// focus target.
				if (flag2 && suitableMatchNode == null)
				{
					suitableMatchNode = option;
				}
				return flag2;
			}
			return false;
		}

		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			bool flag = GetElementNode(elementTree.FocusedNode) != null;
			CopyItem.Enabled = (DeleteItem.Enabled = flag);
			// Paste additionally requires clipboard data in the form's own format.
			PasteItem.Enabled = flag && Clipboard.ContainsData(ResourceStrings.DecryptString("", 60945));
		}

		/// <summary>
		/// Each call restarts the 300 ms countdown, so the tick fires 300 ms after the last call.
		/// </summary>
		private void RestartSearchTimer()
		{
			if (SearchTimer == null)
			{
				SearchTimer = new Timer();
				SearchTimer.Tick += OnSearchTimerTick;
				SearchTimer.Interval = 300;
			}
			SearchTimer.Stop();
			SearchTimer.Start();
		}

		/// <summary>
		/// Drops the timer, so the next restart builds a fresh one.
		/// </summary>
		internal void StopSearchTimer()
		{
			if (SearchTimer == null)
			{
				return;
			}
			SearchTimer.Stop();
			SearchTimer.Tick -= OnSearchTimerTick;
			SearchTimer = null;
		}

		private void OnSearchTimerTick(object sender, EventArgs e)
		{
			// Stopping first makes each restart produce a single tick.
			StopSearchTimer();
			// With no focused element, or one with a negative Id, the tab pages are built without
			// an element or option.
			if (elementTree.FocusedNode == null || elementTree.FocusedNode.Id < 0)
			{
				BuildTabPages(null, null, CurrentSourceObject, CurrentTargetObject, ServerSecurityInfo);
				LoadingPanel.Visible = false;
				return;
			}
			ElementTreeViewNode elementNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
			OptionsTreeViewNode optionNode = ((optionsTree.FocusedNode != null && optionsTree.FocusedNode.Visible) ? (optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode) : null);
			BuildTabPages(elementNode, optionNode, CurrentSourceObject, CurrentTargetObject, ServerSecurityInfo);
			FocusedElementNode = elementNode;
			FocusedOptionsNode = optionNode;
			LoadingPanel.Visible = false;
			if (!PopupPending)
			{
				UpdateButtonStates();
				return;
			}
			PopupPending = false;
			Rectangle recentBounds = optionsTree.ViewInfo.RowsInfo[optionsTree.FocusedNode].Cells[0].Bounds;
			// The menu opens a quarter into the first cell. For example, a cell 200 by 20 at (10,
			// 40) gives the point (60, 45) before conversion to screen coordinates.
			Point point = optionsTree.PointToScreen(new Point(recentBounds.Left + (recentBounds.Size.Width >> 2), recentBounds.Top + (recentBounds.Size.Height >> 2)));
			ContextMenu2.ShowPopup(point);
		}
	}
}
