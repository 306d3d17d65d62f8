/*
 * Builds a device's right-click menu of command entries from its stored settings and, for the
 * device common-settings page, supplies the editor form for those entries. The single-device
 * GetBarItems reads the device's settings and passes their flat item list to the first Create
 * overload, which groups the items by ParentId. The recursive overload then builds the tree from
 * the root key Guid.Empty, and the per-item overload turns each entry into a button or submenu.
 * Clicking a button calls DoCommands, which shows the device serial number and the command text in
 * a message box.
 */
namespace ZennoDor.UI.Modules.DeviceCommandSender
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GarraTix;
    using GarraTix.Extenders;
    using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
    using ZennoDor.Modules.DeviceCommandSender;
    using ZennoDor.Modules.DeviceCommandSender.Settings;
    using ZennoDor.UI.Modules.DeviceCommandSender.Controls;
    using DevExpress.XtraEditors;

    public class DeviceCommandSender
        : global::ZennoDor.Modules.DeviceCommandSender.DeviceCommandSender, IDeviceContextMenuItemProvider
    {
        /// <summary>
        /// Intentionally empty: this module ignores server log events.
        /// </summary>
        public void ServerLog(IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
            // do nothing
        }

        public ModuleControl[] GetModuleControls(
            IZennoDor baseShellProvider,
            SettingsType type,
            ElementType element,
            ModuleControlsFlags flags,
            object modComSettingsObject,
            object modIndSettingsObject,
            object grpComSettingsObject,
            object elmComSettingsObject)
        {
            if (type == SettingsType.DriversXml)
            {
                return null;
            }
            else if (type == SettingsType.ChannelsXml)
            {
                return null;
            }

            // Only the common-settings page of a device gets the editor form; driver and channel
            // pages, other setting types and other element kinds receive null.
            if (type != SettingsType.CommonSettings)
            {
                return null;
            }

            if (element != ElementType.Device)
            {
                return null;
            }
            return new ModuleControl[] { new CommandsSettingsForm() };
        }

        /// <summary>
        /// Only a plain device element gets a menu; missing nodes, merged nodes and any other node
        /// type return null, so no commands entry appears. Non-null results are wrapped in one
        /// top-level submenu captioned str_CommandsCaption.
        /// </summary>
        public AgContextBarItem[] GetBarItems(Guid elementId)
        {
            IList<AgContextBarItem> contextBarItems = null;

            // Получаем элемент из которого пришел запрос. Узнаем: узел или элемент
            var elmInfo = _shellProvider.GetElementNodeInfo(ElementType.Device, elementId);

            if (elmInfo == null)
            {
                return null;
            }

            // Если выбран составной канал, то выходим
            if (elmInfo.Type == GroupNodeType.Merged)
            {
                return null;
            }

            // Если это элемент, то получим настройки плагина
            if (elmInfo.Type == GroupNodeType.Element)
            {
                var settings = _shellProvider.GetMySettings(
                    SettingsType.CommonSettings,
                    ElementType.Device,
                    elementId,
                    InheritType.OurDefaults).To<DeviceCommandsSettings>();

                // Создаем контекст
                contextBarItems = Create(elementId, settings.ContextBarItems);
            }

            if (contextBarItems == null)
            {
                return null;
            }

            var itemsNode = new AgContextBarMenu(str_CommandsCaption, true, contextBarItems);

            return new AgContextBarItem[] { itemsNode };
        }

        /// <summary>
        /// Selecting several elements never produces command items.
        /// </summary>
        public AgContextBarItem[] GetBarItems(IList<Guid> elementPelrimex)
        {
            return null;
        }

        private IList<AgContextBarItem> Create(Guid elementId, IList<IContextBarItem> contextBarItems)
        {
            if (contextBarItems == null)
            {
                return null;
            }

            if (!contextBarItems.Any())
            {
                return null;
            }

            // Keys the items by ParentId so each menu level is a single dictionary lookup;
            // top-level items are expected to carry Guid.Empty as their parent.
            var items = contextBarItems.GroupBy(i => i.ParentId).ToDictionary(i => i.Key, i => i.ToList());

            return Create(elementId, Guid.Empty, items);
        }

        /// <summary>
        /// Returns null when no item has parentId as its parent, so an empty submenu ends up with
        /// null Items rather than an empty list. Example: menu A (parent Empty) and button B
        /// (parent A) give [A] with A.Items = [B].
        /// </summary>
        private List<AgContextBarItem> Create(Guid elementId, Guid parentId, IDictionary<Guid, List<IContextBarItem>> items)
        {
            if (!items.TryGetValue(parentId, out var targetItems))
            {
                return null;
            }

            var barItems = new List<AgContextBarItem>(targetItems.Count);

            foreach (var contextBarItem in targetItems)
            {
                var item = Create(elementId, contextBarItem);

                // Only submenus recurse, using the entry's own Id as the next parent key; children
                // attached to a button are never shown.
                var subMenu = item as AgContextBarMenu;

                if (subMenu != null)
                {
                    subMenu.Items = Create(elementId, contextBarItem.Id, items);
                }

                barItems.Add(item);
            }

            return barItems;
        }

        /// <summary>
        /// Any entry that is not a ContextBarButton becomes a submenu whose children are filled in
        /// by the caller.
        /// </summary>
        private AgContextBarItem Create(Guid elementId, IContextBarItem contextBarItem)
        {
            var button = contextBarItem as ContextBarButton;

            if (button != null)
            {
                var item = new AgContextBarButton(contextBarItem.Caption, contextBarItem.BeginGroup);

                item.Description = contextBarItem.Description;

                // The handler captures this call's elementId, caption and command text, so each
                // button runs its own commands.
                item.Click += (s, e) =>
                {
                    DoCommands(elementId, contextBarItem.Caption, button.Commands);
                };

                return item;
            }

            var menu = new AgContextBarMenu(contextBarItem.Caption, contextBarItem.BeginGroup, null);

            return menu;
        }

        /// <summary>
        /// Displays the commands instead of sending them; the caption doubles as the message box
        /// title.
        /// </summary>
        public void DoCommands(Guid deviceId, string commandName, string commands)
        {
            var deviceSerialNumber = _shellProvider.GetSerialNumber(deviceId);

            // With no serial number the text starts with a bare line break followed by the
            // commands.
            var message = deviceSerialNumber == null
                              ? string.Empty
                              : deviceSerialNumber.Value.ToString();

            XtraMessageBox.Show(message + Environment.NewLine + commands, commandName);
        }
    }
}
