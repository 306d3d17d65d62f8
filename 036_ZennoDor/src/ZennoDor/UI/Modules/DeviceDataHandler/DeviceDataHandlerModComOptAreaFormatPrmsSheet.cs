/*
 * Shows whether maps of imported areas should be created and in which image format, and keeps
 * these choices in step with a ModComSettings object. The constructor fills the format drop-down
 * from the item array, and the check box turns the format controls on or off. GetControlSettings
 * copies the settings into the controls, and SetControlSettings copies them back; both do nothing
 * if the settings object is not a ModComSettings.
 */
using ZennoDor.Modules.DeviceDataHandler;
using System;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComOptAreaFormatPrmsSheet : GarraTix.ModuleControl
    {
        public DeviceDataHandlerModComOptAreaFormatPrmsSheet()
        {
            InitializeComponent();

            // DropDownRows equals the item count, so all three formats show without scrolling.
            areaImageFileFormatLookUpEdit.Properties.DropDownRows = areaImageFileFormatLookUpEditItems.Length;
            areaImageFileFormatLookUpEdit.Properties.DataSource = areaImageFileFormatLookUpEditItems;
        }

        /// <summary>
        /// The designer binds ValueMember to Key, which holds the ImageFileFormat, and
        /// DisplayMember to Value, the text that is shown.
        /// </summary>
        [GarraTix.Translatable]
        public GarraTix.LookUpEditItem[] areaImageFileFormatLookUpEditItems = new GarraTix.LookUpEditItem[]
        {
            new GarraTix.LookUpEditItem(ImageFileFormat.PNG, "IMPORTED_IMAGE_FORMAT_PNG"),
            new GarraTix.LookUpEditItem(ImageFileFormat.JPEG, "IMPORTED_IMAGE_FORMAT_JPEG"),
            new GarraTix.LookUpEditItem(ImageFileFormat.ImageFile, "IMPORTED_IMAGE_FORMAT_IMGFILE")
        };

        private void createImageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The label and drop-down start disabled in the designer, so they only become enabled
            // once this handler sees the box checked.
            areaImageFileFormatLabel.Enabled = areaImageFileFormatLookUpEdit.Enabled = createImageCheckBox.Checked;
        }

        private void DeviceDataHandlerModComOptAreaFormatPrmsSheet_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModComSettings mcPrms = e.SettingsObject as ModComSettings;
            if (mcPrms == null)
                return;
            // Setting Checked raises CheckedChanged, which also updates whether the format
            // controls are enabled.
            createImageCheckBox.Checked = mcPrms.createAreaMaps;
            areaImageFileFormatLookUpEdit.EditValue = mcPrms.areaImageFileFormat;
        }

        private void DeviceDataHandlerModComOptAreaFormatPrmsSheet_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModComSettings mcPrms = e.SettingsObject as ModComSettings;
            if (mcPrms == null)
                return;
            mcPrms.createAreaMaps = createImageCheckBox.Checked;
            mcPrms.areaImageFileFormat = (ImageFileFormat)areaImageFileFormatLookUpEdit.EditValue;
        }
    }
}
