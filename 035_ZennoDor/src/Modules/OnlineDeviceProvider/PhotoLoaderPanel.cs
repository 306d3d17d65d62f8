/*
 * Hosts two photo loader controls on tabs, one in download mode and one in device mode. Shell and
 * server info set before Load are kept in fields and handed to each child when Load creates it; if
 * set later, they are passed straight to the children that already exist. Two settings events move
 * view options in both directions: PhotoLoader_Properties reads saved settings into the selected
 * tab and into fields, and PhotoLoader_INIT writes the current tab and child options back. The
 * children are only built in Load, so folder and close-request options reach them only if they
 * arrive before Load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using ZennoDor;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
    public class PhotoLoaderPanel : ModuleControl
    {
        #region

        /// <summary>
        /// Kept here so Load can hand them to the children it creates.
        /// </summary>
        private IZennoDor Shell;
        private IServerInfo ServerInfo;
        private bool ShowInDownload;
        private bool ShowInDevice;
        private bool CloseRequestOnTabChange;

        #endregion

        public PhotoLoaderPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the device-mode child's requests are cleared, and nothing happens before Load has
        /// created it.
        /// </summary>
        public void ClearRequests()
        {
            if (ucDevicePhotoLoader != null)
                ucDevicePhotoLoader.ClearRequests();
        }

        #region IModule Members

        #region Managed properties

        internal GarraTix.IZennoDor IAGShell
        {
            // Also updates any child that already exists, so the shell reaches the children
            // whether it is set before or after Load.
            set
            {
                Shell = value;
                if (ucDownloadPhotoLoader != null)
                    ucDownloadPhotoLoader.Shell = Shell;
                if (ucDevicePhotoLoader != null)
                    ucDevicePhotoLoader.Shell = Shell;
            }
        }

        internal GarraTix.IServerInfo IServerInfo
        {
            set
            {
                ServerInfo = value;
                if (ucDownloadPhotoLoader != null)
                    ucDownloadPhotoLoader.ServerInfo = ServerInfo;
                if (ucDevicePhotoLoader != null)
                    ucDevicePhotoLoader.ServerInfo = ServerInfo;
            }
        }

        #endregion

        #region Event handlers

        private XtraTabPage pageDownloads;
        private XtraTabPage pageDevice;

        private void PhotoLoader_Load(object sender, EventArgs e)
        {
            // Each child gets its shell, server info and folder option before it is docked and
            // added to its tab page.
            PhotoLoaderUC ucDownloadPhotoLoader = new PhotoLoaderUC(PhotoLoaderUC.Mode.Download);
            ucDownloadPhotoLoader.Shell = Shell;
            ucDownloadPhotoLoader.ServerInfo = ServerInfo;
            ucDownloadPhotoLoader.ShowFolders = ShowInDownload;
            this.ucDownloadPhotoLoader = ucDownloadPhotoLoader;
            ucDownloadPhotoLoader.Dock = DockStyle.Fill;
            ModuleControl moduleControl = Program.ControlHost.CreateModuleControl(Shell, ucDownloadPhotoLoader);
            pageDownloads.Controls.Add(ucDownloadPhotoLoader);

            PhotoLoaderUC ucDevicePhotoLoader = new PhotoLoaderUC(PhotoLoaderUC.Mode.Device);
            ucDevicePhotoLoader.Shell = Shell;
            ucDevicePhotoLoader.ServerInfo = ServerInfo;
            ucDevicePhotoLoader.ShowFolders = ShowInDevice;
            ucDevicePhotoLoader.CloseRequestOnTabChange = CloseRequestOnTabChange;
            this.ucDevicePhotoLoader = ucDevicePhotoLoader;
            ucDevicePhotoLoader.Dock = DockStyle.Fill;
            ModuleControl moduleControl2 = Program.ControlHost.CreateModuleControl(Shell, ucDevicePhotoLoader);
            pageDevice.Controls.Add(ucDevicePhotoLoader);
        }

        private void PhotoLoader_Properties(object sender, ControlSettingsEventArgs e)
        {
            // If the settings for this event are not ModIndViewSettings, nothing is applied.
            ModIndViewSettings vs = SettingsProvider.Instance.Get(e) as ModIndViewSettings;
            if (vs == null)
                return;
            // IsMainTab true selects the Downloads tab, false selects the Device tab.
            tabControl1.SelectedTabPage = vs.IsMainTab ? pageDownloads : pageDevice;
            ShowInDownload = vs.OpenDownloadTreeBranch;
            ShowInDevice = vs.OpenDeviceTreeBranch;
            // Stored only in fields, so children already created by Load keep their earlier
            // values.
            CloseRequestOnTabChange = vs.CloseRequestOnTabChange;
        }

        private void PhotoLoader_INIT(object sender, ControlSettingsEventArgs e)
        {
            ModIndViewSettings vs = SettingsProvider.Instance.Get(e) as ModIndViewSettings;
            if (vs == null)
                return;
            // Mirrors PhotoLoader_Properties: the current tab is saved as IsMainTab, and options
            // are read back from the children.
            vs.IsMainTab = tabControl1.SelectedTabPage == pageDownloads;
            // Before Load has run there are no children, and these settings keep their previous
            // values.
            if (ucDownloadPhotoLoader != null)
                vs.OpenDownloadTreeBranch = ucDownloadPhotoLoader.ShowFolders;
            if (ucDevicePhotoLoader != null)
                vs.OpenDeviceTreeBranch = ucDevicePhotoLoader.ShowFolders;
            if (ucDevicePhotoLoader != null)
                vs.CloseRequestOnTabChange = ucDevicePhotoLoader.CloseRequestOnTabChange;
        }

        #endregion

        #endregion

        #region Visual designer stuff
        private IContainer components = null;

        private XtraTabControl tabControl1;

        private PhotoLoaderUC ucDownloadPhotoLoader;
        private PhotoLoaderUC ucDevicePhotoLoader;

        /// <summary>
        /// Disposes the designer component container and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    (components as IDisposable).Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.pageDownloads = new DevExpress.XtraTab.XtraTabPage();
            this.pageDevice = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.pageDownloads;
            this.tabControl1.Size = new System.Drawing.Size(446, 352);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageDownloads,
            this.pageDevice});
            // 
            // pageDownloads
            // 
            this.pageDownloads.Name = "pageDownloads";
            this.pageDownloads.Size = new System.Drawing.Size(440, 324);
            this.pageDownloads.Text = "Загрузки";
            // 
            // pageDevice
            // 
            this.pageDevice.Name = "pageDevice";
            this.pageDevice.Size = new System.Drawing.Size(440, 324);
            this.pageDevice.Text = "Устройство";
            // 
            // PhotoLoaderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.LockResizing = false;
            this.Name = "PhotoLoaderPanel";
            this.Size = new System.Drawing.Size(446, 352);
            this.Text = "Загрузка фотографий";
            this.IAGShellValueChanged += new GarraTix.ControlSettingsEventHandler(this.PhotoLoader_INIT);
            this.ControlSettingsValueChanged += new GarraTix.ControlSettingsEventHandler(this.PhotoLoader_Properties);
            this.Load += new System.EventHandler(this.PhotoLoader_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
