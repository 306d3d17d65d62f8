/*
 * A module panel with two tab pages that forwards the shell and server info to its two
 * PhotoLoaderUC instances, one for the server and one for the device. The GetControlSettings
 * handler restores the tab selection and caches the grouping and info flags in fields. The
 * SetControlSettings handler writes the tab and the loaders' current state back. Every member
 * checks for a null loader before using it.
 */
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider;

public partial class PhotoLoaderPanel : ModuleControl
{
    private IZennoDor shell;
    private IServerInfo serverInfo;
    private bool serverPanelIsGrouped;
    private bool devicePanelIsGrouped;
    private bool isInfoSelected;
    private PhotoLoaderUC serverLoader;
    private PhotoLoaderUC deviceLoader;
    private IContainer components;
    private XtraTabControl xtraTabControl1;
    private XtraTabPage xtraTabPage1;
    private XtraTabPage xtraTabPage2;

    public PhotoLoaderPanel() => InitializeComponent();

    internal IZennoDor ShellHost
    {
        // The value is kept in the field, and each loader that is currently null is skipped.
        set
        {
            shell = value;
            if (serverLoader != null)
                serverLoader.ShellService = shell;
            if (deviceLoader == null)
                return;
            deviceLoader.ShellService = shell;
        }
    }

    internal IServerInfo ServerInfo
    {
        set
        {
            serverInfo = value;
            if (serverLoader != null)
                serverLoader.serverInfo = serverInfo;
            if (deviceLoader == null)
                return;
            deviceLoader.serverInfo = serverInfo;
        }
    }

    private void PhotoLoaderPanel_GetControlSettings(
        object sender,
        ControlSettingsEventArgs e)
    {
        // Settings objects of any other type are ignored.
        if (!(e.SettingsObject is ModIndViewSettings settingsObject))
            return;
        // True selects the first tab and false the second.
        xtraTabControl1.SelectedTabPage = settingsObject.ServerPanelSelected ? xtraTabPage1 : xtraTabPage2;
        serverPanelIsGrouped = settingsObject.ServerPanelIsGrouped;
        devicePanelIsGrouped = settingsObject.DevicePanelIsGrouped;
        isInfoSelected = settingsObject.IsInfoSelected;
    }

    private void PhotoLoaderPanel_SetControlSettings(
        object sender,
        ControlSettingsEventArgs e)
    {
        if (!(e.SettingsObject is ModIndViewSettings settingsObject))
            return;
        settingsObject.ServerPanelSelected = xtraTabControl1.SelectedTabPage == xtraTabPage1;
        if (serverLoader != null)
            settingsObject.ServerPanelIsGrouped = serverLoader.isGrouped;
        // When there is no device loader, the device grouping and info flags in the settings
        // object keep their previous values.
        if (deviceLoader == null)
            return;
        settingsObject.DevicePanelIsGrouped = deviceLoader.isGrouped;
        settingsObject.IsInfoSelected = deviceLoader.IsInfoSelected;
    }

    /// <summary>
    /// Does nothing when there is no device loader.
    /// </summary>
    public void ClearRequests()
    {
        if (deviceLoader == null)
            return;
        deviceLoader.CancelPendingRequests();
    }

    protected override void Dispose(bool disposing)
    {
        // When disposing is false, the managed components are not disposed here.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the tab control with its two pages and hooks the settings and Load handlers. The
    /// panel starts hidden through DefaultVisible.
    /// </summary>
    private void InitializeComponent()
    {
        this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
        this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
        this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
        this.xtraTabControl1.SuspendLayout();
        this.SuspendLayout();
        // 
        // xtraTabControl1
        // 
        this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
        this.xtraTabControl1.Name = "xtraTabControl1";
        this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
        this.xtraTabControl1.Size = new System.Drawing.Size(446, 352);
        this.xtraTabControl1.TabIndex = 0;
        this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
        // 
        // xtraTabPage1
        // 
        this.xtraTabPage1.Name = "xtraTabPage1";
        this.xtraTabPage1.Size = new System.Drawing.Size(444, 327);
        this.xtraTabPage1.Text = "Online-#";
        // 
        // xtraTabPage2
        // 
        this.xtraTabPage2.Name = "xtraTabPage2";
        this.xtraTabPage2.Size = new System.Drawing.Size(444, 327);
        this.xtraTabPage2.Text = "Xtra-tab Page 2";
        // 
        // PhotoLoaderPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.xtraTabControl1);
        this.DefaultVisible = false;
        this.Name = "PhotoLoaderPanel";
        this.Size = new System.Drawing.Size(446, 352);
        this.Text = "Собственная информация и настройки";
        this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.PhotoLoaderPanel_SetControlSettings);
        this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.PhotoLoaderPanel_GetControlSettings);
        this.Load += new System.EventHandler(this.PhotoLoaderPanel_Load);
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
        this.xtraTabControl1.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
