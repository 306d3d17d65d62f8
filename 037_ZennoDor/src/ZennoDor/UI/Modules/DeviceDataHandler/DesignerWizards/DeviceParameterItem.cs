/*
 * Holds one device parameter for the designer wizards: a fixed caption and optional parent group,
 * plus editable name and unit, with a Description built from the group and item captions.
 */
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class DeviceParameterItem
    {
        /// <summary>
        /// May be null; Description then shows only the item's own caption.
        /// </summary>
        readonly DeviceParametersGroup groupItem;
        readonly string caption;
        string name;
        string unit;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }
        public string Description
        {
            get
            {
                if (groupItem == null)
                {
                    return caption;
                }

                // Group caption comes first, joined to the item caption by a string from
                // ResourceStrings.Decrypt.
                return groupItem.caption + ResourceStrings.Decrypt("", 57901) + caption;
            }
        }

        /// <summary>
        /// Group and caption are fixed here, while name and unit go through the setters and can be
        /// changed later.
        /// </summary>
        public DeviceParameterItem(DeviceParametersGroup _groupItem, string caption, string name, string unit)
        {
            groupItem = _groupItem;
            this.caption = caption;
            Name = name;
            Unit = unit;
        }
    }
}
