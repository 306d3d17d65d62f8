namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    // the designer part of 037's BasicMainSettingsUC (linked in): the base of the main settings panels holds no controls
    public partial class BasicMainSettingsUC
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
