/*
 * Supplies this module's settings form and the context-bar commands menu for single-channel
 * elements. GetBarItems reads the element's module settings, groups the configured bar items by
 * parent id, and builds a menu tree from the items whose parent is Guid.Empty, wrapped in one
 * commands menu. DoCommands shows the device's serial number and the command text in a message
 * box.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.DeviceCommandSender.Settings;
using ZennoDor.UI.Modules.DeviceCommandSender.Controls;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static ZennoDor.Modules.DeviceCommandSender.Settings.DeviceCommandsSettings;

namespace ZennoDor.UI.Modules.DeviceCommandSender
{
    public partial class DeviceCommandSender
        : global::ZennoDor.Modules.DeviceCommandSender.DeviceCommandSender, IDeviceContextMenuItemProvider
    {
        public void ServerLog(IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
            
        }

        public ModuleControl[] GetModuleControls(IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.Computer)
                return null;

            // Only module-level settings of a single-channel element get a form; every other
            // combination returns null.
            switch (type)
            {
                case SettingsType.Module when element == ElementType.SingleChannel:
                    return new ModuleControl[] { new CommandsSettingsForm() };

                default:
                    return null;
            }
        }
		public AgContextBarItem[] GetBarItems(Guid elementId)
		{
			// A missing element or a node that is not a single-channel element yields null, so no
			// commands menu is shown.
			var el = _shellProvider.GetElementNodeInfo(ElementType.SingleChannel, elementId);

			if (el == null)
				return null;

			if (el.Type != GroupNodeType.SingleChannelElement)
				return null;

			var commandsSettings =
				_shellProvider.GetMySettings(SettingsType.Module, ElementType.SingleChannel, elementId,
					InheritType.DoNotUse)
					.To<DeviceCommandsSettings>();

			var commands = AddActionItems(elementId, commandsSettings.ContextBarItems);

			// Null here means no items are configured or none sits at the root, so no empty menu
			// is built.
			if (commands == null)
				return null;

			var commandsMenu = new AgContextBarMenu(str_CommandsCaption, true, commands);
			return new[] { commandsMenu };
		}

		public AgContextBarItem[] GetBarItems(IList<Guid> elementPelrimex)
		{
			return null;
		}

		private IList<AgContextBarItem> AddActionItems(Guid elementId, IList<IContextBarItem> items)
		{

			if (items == null || !items.Any())
				return null;

			// For example, A with parent Empty and B with parent A give {Empty: [A], A: [B]}, so A
			// becomes the root and B its child.
			var itemsToParentDictionary = items.GroupBy(item => item.ParentId).ToDictionary(el => el.Key, el => el.ToList());
			return AddActionItems(elementId, Guid.Empty, itemsToParentDictionary);
		}

		/// <returns>Пункты, будуть добавленны в группу parentId</returns>/
		private List<AgContextBarItem> AddActionItems(Guid elementId, Guid parentId, IDictionary<Guid, List<IContextBarItem>> itemsToParentDictionary)
		{
			// A parent with no children yields null, so a menu without children gets null Items;
			// items whose parent is never reached are dropped.
			if (!itemsToParentDictionary.TryGetValue(parentId, out var items))
				return null;

			var result = new List<AgContextBarItem>(items.Count);
			foreach (var item in items)
			{
				var newItem = CreateActionItem(elementId, item);
				// Only menu items take children; children of a non-menu item are skipped.
				if (newItem is AgContextBarMenu menu)
					menu.Items = AddActionItems(elementId, item.Id, itemsToParentDictionary);

				result.Add(newItem);
			}
			return result;
		}
		public void DoCommands(Guid deviceId, string commandName, string commands)
		{
			// A device without a serial number shows an empty first line.
			var serialNumber = _shellProvider.GetSerialNumber(deviceId)?.ToString() ?? String.Empty;
			XtraMessageBox.Show(serialNumber + Environment.NewLine + commands, commandName);
		}
	}
}
