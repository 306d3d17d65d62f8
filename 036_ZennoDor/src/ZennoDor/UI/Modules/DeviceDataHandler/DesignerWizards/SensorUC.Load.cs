using System;
using DevExpress.XtraEditors.Controls;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class SensorUC
    {
        /// <summary>The sensor's states (on, off) and the sensors of the device to choose from (as 037's twin loads them).</summary>
        private void SensorUC_Load(object sender, EventArgs e)
        {
            checkEdit1.Properties.Items.AddRange(new[] { new ImageComboBoxItem(Localization.str_On, true, 0), new ImageComboBoxItem(Localization.str_Off, false, 1) });
            paramTreeList.FocusedNodeChanged -= OnFocusedNodeChanged;
            paramTreeList.DataSource = ParamsList.GetSensorsDS(baseShellProvider, CurrParam?.ParamGuid);
            paramTreeList.FocusedNodeChanged += OnFocusedNodeChanged;
        }
    }
}
