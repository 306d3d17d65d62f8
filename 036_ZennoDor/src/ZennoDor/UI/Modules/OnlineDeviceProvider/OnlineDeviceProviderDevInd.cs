/*
 * Edits the password of a DevIndSettings object: GetControlSettings copies it into a text box the
 * designer caps at 8 characters, and SetControlSettings writes the box's text back. For any other
 * settings object, the box is cleared and disabled.
 */
using System;
using ZennoDor.Modules.OnlineDeviceProvider;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderDevInd : GarraTix.ModuleControl
    {
        public OnlineDeviceProviderDevInd()
        {
            InitializeComponent();
        }

        private void OnlineDeviceProviderDevInd_Load(object sender, EventArgs e)
        {
            if (DesignMode) { return; }
        }

        private void OnlineDeviceProviderDevInd_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            // Clearing as well as disabling keeps an earlier object's password from staying
            // visible when an unsupported object is shown.
            if ((e.SettingsObject is DevIndSettings dvis) == false)
            {
                password.Text = "";
                password.Enabled = false;

                return;
            }

            password.Text = dvis.password;
            password.Enabled = true;
        }

        private void OnlineDeviceProviderDevInd_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            if ((e.SettingsObject is DevIndSettings settings) == false) { return; }

            settings.password = password.Text;
        }
    }
}
