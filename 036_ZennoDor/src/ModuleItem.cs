/*
 * Pairs a module control with a sorted map from settings sheet to security level; DisplayName and
 * Description are not set by the constructor and stay null until assigned.
 */
using System.Collections.Generic;
using GarraTix.Classes;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ZennoDor;

internal sealed partial class ModuleItem
{
	public SortedDictionary<SettingsSheetInfo, SecurityLevel> SheetPermissions;

	public ModuleControl Module;

	public string DisplayName;

	public string Description;

	public ModuleItem(SortedDictionary<SettingsSheetInfo, SecurityLevel> sheetPermissions, ModuleControl module)
	{
		// The dictionary reference is stored as given, so later edits by the caller show through
		// here.
		SheetPermissions = sheetPermissions;
		Module = module;
	}
}
