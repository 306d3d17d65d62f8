/*
 * Builds the settings pages of installed modules and saves the permissions chosen in this
 * administrative form. CollectModuleSettings asks a module for its controls, binds each control to
 * one settings object and pairs it with that sheet's security levels as a ModuleItem.
 * TrySaveSettings reads the ModuleItem lists from the tree node tags and copies their sheet
 * permissions into the module and module-info dictionaries. It then starts loadWorker to save the
 * scheme when autosave is on and the scheme was modified. Closing is refused while loadWorker
 * runs, and once the form closes its layout and selection are stored in OptionsStore.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI;
using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;

public partial class AdministrativeForm : CustomSetupForm {
	/// <summary>
	/// Appends one ModuleItem to levels for each non-null control the module returns for this
	/// element and settings type. The settings object bound to a control and the security-level
	/// dictionary it is checked against both depend on the element and type pair.
	/// </summary>
	private void CollectModuleSettings(
		ZennoDor.UI.Classes.InstalledModule im, ref List<ModuleItem> levels,
		ElementType element, SettingsType type, object schemeSettings,
		object classSettings, object moduleDefaults, object shellDefaults,
		Guid schemeId = default)
	{
		// The result is null when the module does not implement IAutoGRAPHModule, and then nothing
		// is added.
		var moduleControls = (im.Module as GarraTix.UI.IAutoGRAPHModule)?.GetModuleControls(im.GetShellProvider(element), type, element,
			GarraTix.ModuleControlsFlags.SubscribeForEvents, schemeSettings, classSettings,
			moduleDefaults, shellDefaults);
		if (moduleControls == null) {
			return;
		}

		var cur = 0;
		var length = 0;
		object array = null;
		SortedDictionary<SettingsSheetInfo, SecurityLevel> dictionary = null;
		// For a Module element only Scheme and Class select data. Any other pair leaves array and
		// dictionary null, so controls bind to null and get only the default level.
		if (element == ElementType.Module) {
			switch (type) {
				case SettingsType.Scheme:
					array = schemeSettings;
					dictionary = im.ModuleInfo.SecurityLevels;
					break;
				case SettingsType.Class:
					array = classSettings;
					dictionary = im.SecurityLevels;
					break;
			}
		} else {
			switch (type) {
				case SettingsType.DevDefaults:
					array = moduleDefaults;
					dictionary = im.ModuleInfo.SecurityLevels;
					break;
				case SettingsType.Scheme:
					array = shellDefaults;
					dictionary = im.ModuleInfo.SecurityLevels;
					break;
				case SettingsType.Default:
					// Default reads the settings that apply to schemeId with inheritance on, and
					// checks them against the installed module's own security levels.
					array = im.ShellProvider.GetMySettings(type, element, schemeId, InheritType.Inherit);
					dictionary = im.SecurityLevels;
					break;
				case SettingsType.Class:
					array = im.Module.GetSettingsObject(im.ShellProvider, type, element);
					dictionary = im.SecurityLevels;
					break;
			}
		}

		// Holds the Descriptions count of each settings object, which decides how many settings
		// groups map to that object.
		var list = new List<int>();
		if (array is IAutoGRAPHSettings[]) {
			foreach (var autoGraphSettings in (IAutoGRAPHSettings[])array) {
				if (autoGraphSettings.Descriptions != null)
					list.Add(autoGraphSettings.Descriptions.Length);
			}
		}

		var num = 0;
		foreach (var moduleControl in moduleControls.Where(mc => mc != null)) {
			if (im.ModuleInfo.xmlElement != null)
				TranslateExtendersUi.TranslateFormContents(moduleControl,
					im.ModuleInfo.xmlElement.SelectSingleNode(moduleControl.GetType().Name) as XmlElement, false);

			// Each rise in SettingsGroupIndex counts one group. When the count reaches the current
			// object's description count, binding moves to the next object. With counts [2,1] and
			// groups 0,1,2, the controls of groups 0 and 1 bind to object 0 and group 2 binds to
			// object 1.
			if (type == SettingsType.DevDefaults || type == SettingsType.Default) {
				if (cur < moduleControl.SettingsGroupIndex) {
					if (++length >= list[num]) {
						num++;
						length = 0;
					}

					cur = moduleControl.SettingsGroupIndex;
				}
			}

			// For Scheme and Class, num never advances, so every control binds to the first
			// settings object.
			var toBrowse = (array is IAutoGRAPHSettings[] ? ((IAutoGRAPHSettings[])array)[num] : null);
			moduleControl.GetSettings(im.ShellProvider, toBrowse, element, schemeId, null);
			var uiName = moduleControl.GetType().Name;
			moduleControl.bs.DataSource = toBrowse;
			moduleControl.Dock = DockStyle.Fill;
			var sortedDictionary =
				new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
			// Keeps only the levels whose sheet is this control's type name, for the same element
			// and settings type.
			if (dictionary != null) {
				foreach (var kvp in dictionary.Where(sl =>
						sl.Key.elementType == element && sl.Key.settingsType == type &&
						sl.Key.sheetName == uiName))
					sortedDictionary.Add(kvp.Key, kvp.Value);
			}

			// A sheet with no stored level still gets one entry, keyed with an empty first field,
			// so it always carries a permission.
			if (!sortedDictionary.Any()) {
				sortedDictionary.Add(
					new SettingsSheetInfo("", element, type, uiName),
					GetDefaultSecurityLevel());
			}

			var item = new ModuleItem(sortedDictionary, moduleControl);
			levels.Add(item);
		}
	}

	/// <summary>
	/// Once rights have been changed, new sheets get ReadWrite instead of FullAccess.
	/// </summary>
	private static SecurityLevel GetDefaultSecurityLevel() {
		if (AppBootstrap.RightsChanged)
			return SecurityLevel.ReadWrite;

		return SecurityLevel.FullAccess;
	}

	private void EnsureFocusedNodeVisible(object sender, EventArgs e) {
		if (moduleTree.FocusedNode != null) {
			moduleTree.MakeNodeVisible(moduleTree.FocusedNode);
		}
	}

	private void SaveFormState()
	{
		OptionsFormStore optionsFormStore = OptionsStore;
		optionsFormStore.formState = base.WindowState;
		// When the window is maximized or minimized, RestoreBounds keeps the normal size that will
		// be restored later.
		OptionsStore.formSize = ((base.WindowState == System.Windows.Forms.FormWindowState.Normal) ? base.Size : base.RestoreBounds.Size);
		((AdministrativeFormStore)OptionsStore).roleName = currentScheme.RoleName;
		OptionsStore.selectedModuleName = null;
		OptionsStore.leftLayoutWidth = leftLayoutItem.Width;
		OptionsStore.selectedClassName = null;
		if (moduleTree.FocusedNode != null) {
			var virtualNode = (Tuple<ZennoDor.UI.Classes.InstalledModule, List<ModuleItem>>)moduleTree.FocusedNode.Tag;
			var moduleNode = virtualNode.Item1;
			OptionsStore.selectedClassName = moduleNode.ModuleInfo.TypeName;
			// Only child nodes stand for an installed module, so the module name is kept just for
			// them. A top-level node records only its class name.
			if (moduleTree.FocusedNode.ParentNode != null) {
				OptionsStore.selectedModuleName = moduleNode.Name;
			}
		}

		// The autosave choice is stored only when the form was closed with the OK button.
		if (saveOnExit) {
			AppBootstrap.OptionsViewSettings.OptionsFormStore.autosaving = autosaveCheck.Checked;
		}
	}

	private void HandleFormClosing(object sender, FormClosingEventArgs e) {
		closeOnFinish = true;
		// closeOnFinish records that a close was asked for, while the close itself is refused
		// until loadWorker is idle.
		if (loadWorker.IsBusy) {
			e.Cancel = true;
		}
	}

	private void HandleFormClosed(object sender, FormClosedEventArgs e) {
		DisposeRefreshTimer();
		SaveFormState();
	}

	private void HandleOkClick(object sender, EventArgs e) {
		TrySaveSettings();
		// Other senders only save, and the form stays open.
		if (sender == okButton) {
			saveOnExit = true;
			Close();
		}
	}

	private bool TrySaveSettings() {
		// A save asked for while the worker runs is marked as pending and reports false.
		if (loadWorker.IsBusy) {
			hasPendingSave = true;
			return false;
		}

		bool ret = false;
		if (currentScheme != null)
			SaveRoleRights(currentScheme.RoleName);
		var knownRoles = (SortedSet<LookUpItem>)schemeLookUp.DataSource;

		// Sets ret when a permission is added, or when an existing one gets a different level.
		void SetInUser(SortedDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, List<ModuleItem> levels) {
			foreach (var sls in levels)
			{
				foreach (var slskvp in sls.SheetPermissions)
					if (!securityLevels.ContainsKey(slskvp.Key))
					{
						securityLevels.Add(slskvp.Key, slskvp.Value);
						ret = true;
					}
					else if (securityLevels[slskvp.Key] != slskvp.Value)
					{
						securityLevels[slskvp.Key] = slskvp.Value;
						ret = true;
					}
			}

			while (true)
			{
				var slToRemove = securityLevels.Keys.FirstOrDefault(slkvp => levels.Any(slls => slls.SheetPermissions.ContainsKey(slkvp)));
				if (slToRemove == null)
					break;
				securityLevels.Remove(slToRemove);
				ret = true;
			}
		}

		// Top-level nodes write into the shared ModuleInfo levels, while child nodes write into
		// each installed module's own levels.
		foreach (TreeListNode node in moduleTree.Nodes) {
			var virtualNode = (Tuple<ZennoDor.UI.Classes.InstalledModule, List<ModuleItem>>)node.Tag;
			ZennoDor.UI.Classes.InstalledModule moduleNode = virtualNode.Item1;
			var moduleInfo = moduleNode.ModuleInfo;
			// Creating a missing dictionary counts as a change, even when no permission is copied
			// into it.
			if (moduleInfo.SecurityLevels == null)
			{
				moduleInfo.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
				ret = true;
			}

			SetInUser(moduleInfo.SecurityLevels, virtualNode.Item2);

			foreach (TreeListNode child in node.Nodes) {
				virtualNode = (Tuple<ZennoDor.UI.Classes.InstalledModule, List<ModuleItem>>)child.Tag;
				var curMdl = virtualNode.Item1;

				if (curMdl.SecurityLevels == null)
				{
					curMdl.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
					ret = true;
				}

				SetInUser(curMdl.SecurityLevels, virtualNode.Item2);
			}
		}

		// Any change marks rights as changed, which also switches new sheets to ReadWrite through
		// GetDefaultSecurityLevel.
		if (ret)
		{
			AppBootstrap.RightsChanged = true;
			AppBootstrap.RefreshMainFormState();
		}

		AppBootstrap.AppSettings.progressBar.Max = 0;
		AppBootstrap.AppSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;
		// Returns true only when a background save is started. Otherwise the progress bar is left
		// showing Ready.
		if (!autosaveCheck.Checked || !AppBootstrap.AppSettings.CurrentScheme.WasModified)
			return false;
		AppBootstrap.AppSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Saving;
		loadWorker.RunWorkerAsync();
		return true;
	}

	private void HandleSaveWork(object sender, DoWorkEventArgs e)
	{
		// Runs on loadWorker's thread, which is why closing and further saves are held back while
		// it is busy.
		AppBootstrap.SaveCurrentScheme(AppBootstrap.AppSettings, SchemeSaveMode.None);
	}
}
