/*
 * Enables each spin editor only while its check box is checked, and copies two correction check
 * boxes to and from the CorrectionSettings held by FltrCorrSettings. Save and load do nothing for
 * settings of any other type. Most other editors get their values through the designer's bindings
 * to bs.
 */
using System;
using System.Windows.Forms;
using GarraTix;
namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpIndOptFiltrationSheet : ModuleControl
    {
        public DeviceDataHandlerGrpIndOptFiltrationSheet()
        {
            InitializeComponent();
        }
        private void checkCorrectionParams(object sender, EventArgs e)
        {
            // Turns the two spin editors and their labels on or off together with the correction
            // parameters box.
            bool enableFlag = BoolConv.getValue(fltr_corr_params_chkBox);
            labelControl5.Enabled = enableFlag;
            fltr_so_ckBox.Enabled = enableFlag;
            labelControl6.Enabled = enableFlag;
            sefilter.Enabled = enableFlag;
        }
        private void checkEnableLimitChckBox(object sender, EventArgs e)
        {
            seoption_ckBox.Enabled = BoolConv.getValue(limopt_ckBox);
        }
        private void checkEnableLimitUpChckBox(object sender, EventArgs e)
        {
            llup.Enabled = BoolConv.getValue(limup_ckBox);
        }
        private void checkEnableFilterDelayTimeChckBox(object sender, EventArgs e)
        {
            llul.Enabled = BoolConv.getValue(lulimit_ckBox);
        }
        private void DeviceDataHandlerGrpIndOptFiltrationSheet_ControlSave(object sender, ControlSettingsEventArgs e)
        {
            FltrCorrSettings fltrCorrSettings = e.Settings as FltrCorrSettings;
            if (fltrCorrSettings == null)
                return;
            // Created here so that saving always has somewhere to store the two flags. Load leaves
            // the boxes unchanged when this is null.
            if (fltrCorrSettings.CorrSettings == null)
                fltrCorrSettings.CorrSettings = new CorrectionSettings();

            // The box named limlow_ckBox feeds UpperLimitCorrection.
            fltrCorrSettings.CorrSettings.UpperLimitCorrection = BoolConv.getValue(limlow_ckBox);
            fltrCorrSettings.CorrSettings.LimitCorrection = BoolConv.getValue(lul_so_ckBox);
        }
        private void DeviceDataHandlerGrpIndOptFiltrationSheet_ControlLoad(object sender, ControlSettingsEventArgs e)
        {
            FltrCorrSettings fltrCorrSettings = e.Settings as FltrCorrSettings;
            if (fltrCorrSettings == null)
                return;
            if (fltrCorrSettings.CorrSettings != null)
            {
                BoolConv.setValue(limlow_ckBox, fltrCorrSettings.CorrSettings.UpperLimitCorrection);
                BoolConv.setValue(lul_so_ckBox, fltrCorrSettings.CorrSettings.LimitCorrection);
            }
        }
    }
}
