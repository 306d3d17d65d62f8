/*
 * Final wizard page that collects output options: last-known data and coordinate times, optional
 * staleness limits with an icon for each, and CAN totals. The constructor fills both icon combos
 * from DesignerPanel.SmallImages. GetSettings reads the editors into a FinalParamsSettings, and
 * RestoreSettings writes one back. The two CheckedChanged handlers keep each limit spinner and its
 * icon combo enabled only while its checkbox is on.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class FinalParamsUC : BasicUC
    {
        /// <summary>
        /// Builds the controls only; both icon combos stay empty because no image items are added
        /// here.
        /// </summary>
        public FinalParamsUC()
        {
            InitializeComponent();
        }

        public FinalParamsUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid,
            List<ZennoDor.Modules.DeviceDataHandler.DesignerParam> ParamsList, ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression _currParam) :
            base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            var imgs = DesignerPanel.SmallImages;

            // One item per image key: the display text is the key without its extension (for
            // example "car.png" shows as "car"), the value is the full key and the image index is
            // i.
            ImageComboBoxItem[] imgItems = new ImageComboBoxItem[imgs.Images.Count];

            for (int i = 0; i < imgs.Images.Count; ++i)
                imgItems[i] = new ImageComboBoxItem(System.IO.Path.ChangeExtension(imgs.Images.Keys[i], null),
                    imgs.Images.Keys[i], i);

            // Both combos use the same image list, so item index i resolves to the same picture in
            // either one.
            ceOldDataImage.Properties.SmallImages = ceOldCoordsImage.Properties.SmallImages = DesignerPanel.SmallImages;

            ceOldDataImage.Properties.Items.AddRange(imgItems);
            ceOldCoordsImage.Properties.Items.AddRange(imgItems);
        }

        /// <summary>
        /// Wired to Load; hides the base page's bottom and right panels.
        /// </summary>
        void Init(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// Limits are read even when their checkbox is off; each spinner is bounded to 1–9999999,
        /// so the decimal-to-int cast fits; an unset icon becomes null.
        /// </summary>
        public override ZennoDor.Modules.DeviceDataHandler.BasicSettings GetSettings()
        {
            return new ZennoDor.Modules.DeviceDataHandler.FinalParamsSettings()
            {
                NeedLastDataTime = ceLastData.Checked,
                NeedLastCoordsTime = ceLastCoords.Checked,
                NeedOldData = ceOldData.Checked,
                NeedOldCoords = ceOldCoords.Checked,
                OldDataImage = (ceOldDataImage.EditValue == null) ? null : ceOldDataImage.EditValue.ToString(),
                OldDataTimeLimit = (int)(decimal)(ceOldDataLimit.EditValue),
                OldCoordsImage = (ceOldCoordsImage.EditValue == null) ? null : ceOldCoordsImage.EditValue.ToString(),
                OldCoordsTimeLimit = (int)(decimal)(ceOldCoordsLimit.EditValue),
                CANTotalDistance = ceCANDistance.Checked,
                CANTotalConsumption = ceCANFuelConsumption.Checked,
                CANMotohours = ceCANMotohours.Checked
            };
        }

        /// <summary>
        /// Settings of any other type, or null, leave the page unchanged.
        /// </summary>
        public override void RestoreSettings(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
        {
            var sett = settings as ZennoDor.Modules.DeviceDataHandler.FinalParamsSettings;

            if (sett is null)
                return;

            ceLastData.Checked = sett.NeedLastDataTime;
            ceLastCoords.Checked = sett.NeedLastCoordsTime;
            ceOldData.Checked = sett.NeedOldData;
            ceOldCoords.Checked = sett.NeedOldCoords;
            ceOldDataImage.EditValue = sett.OldDataImage;
            ceOldDataLimit.EditValue = sett.OldDataTimeLimit;
            ceOldCoordsImage.EditValue = sett.OldCoordsImage;
            ceOldCoordsLimit.EditValue = sett.OldCoordsTimeLimit;
            ceCANDistance.Checked = sett.CANTotalDistance;
            ceCANFuelConsumption.Checked = sett.CANTotalConsumption;
            ceCANMotohours.Checked = sett.CANMotohours;
            // CheckedChanged fires only when the value changes, so the handlers are called
            // directly to make the enabled state match the restored checkboxes.
            ceOldData_CheckedChanged(ceOldData, EventArgs.Empty);
            ceOldCoords_CheckedChanged(ceOldCoords, EventArgs.Empty);
        }

        void ceOldData_CheckedChanged(object sender, EventArgs e)
        {
            ceOldDataImage.Enabled = ceOldDataLimit.Enabled = ceOldData.Checked;
        }

        void ceOldCoords_CheckedChanged(object sender, EventArgs e)
        {
            ceOldCoordsImage.Enabled = ceOldCoordsLimit.Enabled = ceOldCoords.Checked;
        }
    }
}
