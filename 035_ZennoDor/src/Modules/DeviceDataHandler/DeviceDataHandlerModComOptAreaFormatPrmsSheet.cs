/*
 * Edits two ModComSettings values: whether the image file format is chosen automatically and which
 * format to use. ControlShown copies the stored values into the check box and lookup, and
 * ControlSettingsChanging copies them back; both return early for settings of any other type. The
 * lookup lists the three formats of the field array, and the check box handler enables the label
 * and lookup only while the box is checked.
 */
using System;
using System.Windows.Forms;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComOptAreaFormatPrmsSheet : ModuleControl
    {
        #region Поля
        /// <summary>
        /// Each item pairs an ImageFileFormat with a caption; the lookup displays
        /// ImageFileFormatAsText and stores ImageFileFormatAsValue as its EditValue.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] areaImageFileFormatLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(ImageFileFormat.BMP, ""),
            new LookUpEditItem(ImageFileFormat.GIF, ""),
            new LookUpEditItem(ImageFileFormat.PNG, "")
        };
        #endregion

        #region Конструкторы
        public DeviceDataHandlerModComOptAreaFormatPrmsSheet()
        {
            InitializeComponent();

            // The field initializer has already run here, so the array exists when it is attached
            // as the data source.
            imageFileFormatImageComboBoxEdit.Properties.DataSource = areaImageFileFormatLookUpEditItems;

            // Sizing the drop-down to the array length (three rows) shows every format without a
            // scrollbar.
            imageFileFormatImageComboBoxEdit.Properties.DropDownRows = areaImageFileFormatLookUpEditItems.Length;
        }
        #endregion

        #region Инструментарий
        private void autoSelectCheckEdit_CheckedChanged(object a, EventArgs e)
        {
            // The chained assignment gives label and lookup the same Enabled state; it also fires
            // when ControlShown sets Checked, so restored settings get the matching state.
            labelControl1.Enabled = imageFileFormatImageComboBoxEdit.Enabled = autoSelectCheckEdit.Checked;
        }

        private void DeviceDataHandlerModComOptAreaFormatPrmsSheet_ControlSettingsChanging(object a, ControlSettingsEventArgs e)
        {
            ModComSettings value = e.ControlSettings as ModComSettings;

            if (value == null)
                return;

            value.OptAreaFormatPrmsSheetAutoSelectEnabled= autoSelectCheckEdit.Checked;
            // The cast unboxes the selected item's ImageFileFormatAsValue.
            value.OptAreaFormatPrmsSheetImageFileFormatValue = (ImageFileFormat)imageFileFormatImageComboBoxEdit.EditValue;        
        }

        private void DeviceDataHandlerModComOptAreaFormatPrmsSheet_ControlShown(object a, ControlSettingsEventArgs e)
        {
            ModComSettings value = e.ControlSettings as ModComSettings;

            if (value == null)
                return;

            autoSelectCheckEdit.Checked = value.OptAreaFormatPrmsSheetAutoSelectEnabled;            
            imageFileFormatImageComboBoxEdit.EditValue = value.OptAreaFormatPrmsSheetImageFileFormatValue;
        }
        #endregion
        
    }
}
