using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// The module's common view sheet (beside 035's common sheet): how the panel lays out its servers' views, the
    /// common settings' <see cref="ModComSettings.viewMode"/> (side by side in one page, or a tab a server).
    /// </summary>
    public class OnlineDeviceProviderModComOptViewSheet : ModuleControl
    {
        [Translatable]
        public string str_MultipleTabs = "All servers side by side";
        [Translatable]
        public string str_OneTab = "A tab for each server";

        private RadioGroup radioViewMode;

        public OnlineDeviceProviderModComOptViewSheet()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            radioViewMode = new RadioGroup();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            SuspendLayout();
            radioViewMode.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem((int)ViewMode.MultipleTabs, str_MultipleTabs),
                new RadioGroupItem((int)ViewMode.OneTab, str_OneTab)
            });
            radioViewMode.DataBindings.Add(new Binding("EditValue", bs, nameof(ModComSettings.viewMode), true));
            radioViewMode.Dock = DockStyle.Top;
            radioViewMode.Name = "radioViewMode";
            radioViewMode.Size = new System.Drawing.Size(360, 60);
            Controls.Add(radioViewMode);
            Name = "OnlineDeviceProviderModComOptViewSheet";
            Size = new System.Drawing.Size(360, 206);
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ResumeLayout(false);
        }
    }
}
