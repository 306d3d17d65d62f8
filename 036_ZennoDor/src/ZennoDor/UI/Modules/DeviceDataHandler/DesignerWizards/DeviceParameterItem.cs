/*
 * Holds a device parameter's name, unit and caption, optionally tied to a parameter group.
 */
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class DeviceParameterItem
    {
        private readonly DeviceParametersGroup? groupItem;
        private readonly string caption;

        public string Name { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// With no group the caption is returned alone; with group caption "Power" and caption
        /// "Voltage" it gives "Power.Voltage".
        /// </summary>
        public string Description => groupItem == null ? caption : $"{groupItem.caption}.{caption}";

        public DeviceParameterItem(DeviceParametersGroup? _groupItem, string caption, string name, string unit)
        {
            groupItem = _groupItem;
            this.caption = caption;
            Name = name;
            Unit = unit;
        }
    }
}
