/*
 * Draws link icons in the module grid, locks and unlocks the form while it is busy, and handles
 * skin colour, cell editors and disposal. RecalculateModuleLinks reads the focused grid row and
 * checks each visible installed module for a manual or automatic link to or from the focused
 * module. It then sets icon fields on each module and refreshes the grid so the icons show.
 * EnterBusyState and ExitBusyState share the isEditingLocked flag and both end by calling
 * UpdateButtonStates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZennoDor.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI;

public partial class ConstructorForm : XtraForm
{
	/// <summary>
	/// Position is taken from the focused row's data source index and used to index
	/// globalSettings.installedModules, so the two orders are expected to match.
	/// </summary>
	private void RecalculateModuleLinks()
	{
		InstalledModule installedModule;
		if (moduleGridView.FocusedRowHandle < 0)
		{
			installedModule = null;
		}
		else
		{
			installedModule = (InstalledModule)moduleGridView.GetRow(moduleGridView.FocusedRowHandle);
		}
		InstalledModule installedModule2 = installedModule;
		// With no focused row, every module gets the neutral icon at index 0 in both columns.
		if (installedModule2 == null)
		{
			foreach (InstalledModule installedModule5 in globalSettings.installedModules)
			{
				installedModule5._LinkedBy = linkedByIcons[0];
				installedModule5._LinkTo = linkToPlainIcons[0];
			}
			moduleGridView.RefreshData();
			return;
		}
		List<InstalledModule> list = Enumerable.ToList(Enumerable.Cast<InstalledModule>(globalSettings.installedModules));
		int num = moduleGridView.GetDataSourceRowIndex(moduleGridView.FocusedRowHandle);
		int i = 0;
		int num2 = 0;
		int num8 = 0;
		// Rows above the focus are scanned downward. After the first linked row, num2 or num8
		// stays 1, so later rows between that row and the focus get index 1, which draws a line
		// running through them.
		for (; i < num; i++)
		{
			InstalledModule t = list[i];
			if (!IsVisibleModule(t))
			{
				continue;
			}
			if ((t.LinkedModules != null && Enumerable.Any(t.LinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)) || (t.AutoLinkedModules != null && Enumerable.Any(t.AutoLinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)))
			{
				t._LinkedBy = linkedByAutoIcons[num2];
				num2 = 1;
			}
			else
			{
				t._LinkedBy = linkedByIcons[num2];
			}
			if ((installedModule2.LinkedModules != null && Enumerable.Any(installedModule2.LinkedModules, (InstalledModule a) => a.ModuleInfo.Id == t.ModuleInfo.Id)) || (installedModule2.AutoLinkedModules != null && Enumerable.Any(installedModule2.AutoLinkedModules, (InstalledModule a) => a.ModuleInfo.Id == t.ModuleInfo.Id)))
			{
				t._LinkTo = linkToFirstIcons[num8];
				num8 = 1;
			}
			else
			{
				t._LinkTo = linkToPlainIcons[num8];
			}
		}
		int num3 = 0;
		int num4 = 0;
		// Rows below the focus are scanned from the bottom up. Once the lowest linked row is
		// found, rows above it toward the focus get index 1.
		for (int num5 = list.Count - 1; num5 > num; num5--)
		{
			InstalledModule installedModule3 = list[num5];
			if (!IsVisibleModule(installedModule3))
			{
				continue;
			}
			if ((installedModule3.LinkedModules != null && Enumerable.Any(installedModule3.LinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)) || (installedModule3.AutoLinkedModules != null && Enumerable.Any(installedModule3.AutoLinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)))
			{
				installedModule3._LinkedBy = linkedByRootIcons[num3];
				num3 = 1;
			}
			else
			{
				installedModule3._LinkedBy = linkedByIcons[num3];
			}
			if ((installedModule2.LinkedModules != null && Enumerable.Any(installedModule2.LinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule3.ModuleInfo.Id)) || (installedModule2.AutoLinkedModules != null && Enumerable.Any(installedModule2.AutoLinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule3.ModuleInfo.Id)))
			{
				installedModule3._LinkTo = linkToSecondIcons[num4];
				num4 = 1;
			}
			else
			{
				installedModule3._LinkTo = linkToPlainIcons[num4];
			}
		}
		// Sets bit flags for the focused row: 1 for any linker above, 2 for a self-link, 4 for any
		// linker below. For example, linkers above and below with no self-link give 1+4=5, which
		// selects linkToCountIcons[5].
		int num6 = 0;
		if (num2 == 1)
		{
			num6++;
		}
		if ((installedModule2.LinkedModules != null && Enumerable.Any(installedModule2.LinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)) || (installedModule2.AutoLinkedModules != null && Enumerable.Any(installedModule2.AutoLinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)))
		{
			num6 += 2;
		}
		if (num3 == 1)
		{
			num6 += 4;
		}
		list[num]._LinkedBy = linkToCountIcons[num6];
		// Uses the same three bits for outgoing links and picks from linkToIcons.
		int num7 = 0;
		if (num8 == 1)
		{
			num7++;
		}
		if ((installedModule2.LinkedModules != null && Enumerable.Any(installedModule2.LinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)) || (installedModule2.AutoLinkedModules != null && Enumerable.Any(installedModule2.AutoLinkedModules, (InstalledModule a) => a.ModuleInfo.Id == installedModule2.ModuleInfo.Id)))
		{
			num7 += 2;
		}
		if (num4 == 1)
		{
			num7 += 4;
		}
		list[num]._LinkTo = linkToIcons[num7];
		moduleGridView.RefreshData();
	}

	private void UpdateSkinColor(UserLookAndFeel bli)
	{
		Color color = CommonSkins.GetSkin(bli).Colors[CommonColors.Control];
		// An alpha of 153 out of 255 gives the skin's control colour at about 60% opacity.
		controlBackColor = Color.FromArgb(153, color);
	}

	internal void EnterBusyState()
	{
		// Calls from other threads are sent to the UI thread through Invoke, and the method runs
		// again there.
		if (base.InvokeRequired)
		{
			Invoke(new Action(EnterBusyState));
			return;
		}
		isEditingLocked = true;
		schemeLookUp.Enabled = false;
		actionButton.Enabled = false;
		base.UseWaitCursor = true;
		UpdateButtonStates();
	}

	internal void ExitBusyState()
	{
		if (base.InvokeRequired)
		{
			Invoke(new Action(ExitBusyState));
			return;
		}
		isEditingLocked = false;
		schemeLookUp.Enabled = true;
		// Restores the button to its saved buttonEnabledState instead of always enabling it.
		actionButton.Enabled = buttonEnabledState;
		base.UseWaitCursor = false;
		UpdateButtonStates();
	}

	private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
	{
		// Only grid row handle 0 in the two link columns uses the special linkCellEditor.
		if (e.RowHandle == 0 && (e.Column == linkedByColumn || e.Column == linkToColumn))
		{
			e.RepositoryItem = linkCellEditor;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
