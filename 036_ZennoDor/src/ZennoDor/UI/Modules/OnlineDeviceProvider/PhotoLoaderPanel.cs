/*
 * Hosts two photo loader controls, one in server mode and one in local device mode, each on its
 * own tab page, and creates them in the Load handler. The shell and server-info setters store
 * their values and push them into any control that already exists, so they can run before or after
 * Load. The settings handlers copy the selected tab, the grouping flags and the info flag between
 * a ModIndViewSettings object and the panel.
 */
using System;
using System.Windows.Forms;

using ZennoDor.Modules.OnlineDeviceProvider;
using DataLoader;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.XtraTab;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  public partial class PhotoLoaderPanel : ModuleControl
  {
    private IZennoDor mainForm;
    internal IZennoDor ShellInterface { set { mainForm = value; if (photoLoaderUC != null) photoLoaderUC.Shell = mainForm; if (photoLoaderUC_Device != null) photoLoaderUC_Device.Shell = mainForm; } }

    private IServerInfo mainServerInfo;
    internal IServerInfo ServerInfoProvider { set { mainServerInfo = value; if (photoLoaderUC != null) photoLoaderUC.ServerInfo = mainServerInfo; if (photoLoaderUC_Device != null) photoLoaderUC_Device.ServerInfo = mainServerInfo; } }

    private bool ServerPanelIsGrouped = false;
    private bool DevicePanelIsGrouped = false;
    private bool IsInfoSelected = false;

    private PhotoLoaderUC photoLoaderUC;
    private PhotoLoaderUC photoLoaderUC_Device;

    public PhotoLoaderPanel()
    {
      InitializeComponent();
    }

    private void PhotoLoaderPanel_Load(object sender, EventArgs e)
    {
      photoLoaderUC = new PhotoLoaderUC(LoadMode2.Server) { Shell = mainForm, ServerInfo = mainServerInfo, isGrouped = ServerPanelIsGrouped };
      photoLoaderUC.Dock = DockStyle.Fill;
      // ShellInterface must have been set before Load, because TranslateForm is called on mainForm
      // directly.
      mainForm.TranslateForm(photoLoaderUC);
      tabServer.Controls.Add(photoLoaderUC);

      photoLoaderUC_Device = new PhotoLoaderUC(LoadMode2.Local) { Shell = mainForm, ServerInfo = mainServerInfo, isGrouped = DevicePanelIsGrouped, IsInfoSelected = IsInfoSelected };
      photoLoaderUC_Device.Dock = DockStyle.Fill;

      mainForm.TranslateForm(photoLoaderUC_Device);

      tabDevice.Controls.Add(photoLoaderUC_Device);
    }

    private void phoLoaderPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
      if (!(e.SettingsObject is ModIndViewSettings settObj))
        return;

      // The tab choice applies at once. The grouping and info flags are only stored in fields, and
      // Load reads them when it creates the controls. So they reach the controls only if this
      // handler runs before Load.
      xtraTabControl1.SelectedTabPage = settObj.ServerPanelSelected ? tabServer : tabDevice;
      ServerPanelIsGrouped = settObj.ServerPanelIsGrouped;
      DevicePanelIsGrouped = settObj.DevicePanelIsGrouped;
      IsInfoSelected = settObj.IsInfoSelected;
    }

    private void phoLoaderPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
      if (!(e.SettingsObject is ModIndViewSettings settObj))
        return;

      settObj.ServerPanelSelected = (xtraTabControl1.SelectedTabPage == tabServer);

      // A control that has not been created yet leaves its value in settObj unchanged, so the
      // values loaded earlier are written back as they were.
      if (photoLoaderUC != null)
        settObj.ServerPanelIsGrouped = photoLoaderUC.isGrouped;
      if (photoLoaderUC_Device != null)      
      settObj.DevicePanelIsGrouped = photoLoaderUC_Device.isGrouped;
      if (photoLoaderUC_Device != null)      
        settObj.IsInfoSelected = photoLoaderUC_Device.IsInfoSelected;

    }
    
    public void ClearRequests()
    {
      // Only the device-tab control has its pending requests cancelled. Before Load, this does
      // nothing.
      if (photoLoaderUC_Device != null)
        photoLoaderUC_Device.CancelPendingRequests();
    }

  }
}
