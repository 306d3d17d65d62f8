using System;
using System.Linq;
using GarraTix;
using GarraTix.Classes.Properties;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public sealed partial class PropertiesRegistry
    {
        /// <summary>
        /// A property of the registry's menu: opens the group property editor for the element (or group) chosen now among
        /// the elements of the item's kind (the device, geofence, driver or implement of the active selectors), with the
        /// property's first type; no element chosen opens it for none.
        /// </summary>
        private void OnPropertyItemClick(object sender, AGBarEventArgs e)
        {
            if (!((sender as AGBarItem)?.Tag is Tuple<PropertyRegistrySettings, ElementType> pair))
                return;
            var property = new RegistryProperty(pair.Item1.PropertyName) { type = pair.Item1.PropertyTypes.FirstOrDefault() };
            var settings = AppBootstrap.AppSettings;
            Guid guid = Guid.Empty;
            switch (pair.Item2)
            {
                case ElementType.Device: guid = settings.GetCurrentDeviceOrGroupGuid(); break;
                case ElementType.GeoFence: guid = settings.GetCurrentObjectGuid(); break;
                case ElementType.Driver: guid = settings.GetCurrentDriverGuid(); break;
                case ElementType.Implement: guid = settings.GetCurrentImplementGuid(); break;
            }
            ((GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider)(e.ShellProvider ?? _baseShellProvider).PropertiesRegistry)
                .ShowGroupPropertyEditor(pair.Item2, guid, property, false, false);
        }
    }
}
