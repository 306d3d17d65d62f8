/*
 * Installs the module focused in the module tree and refreshes the constructor UI around it, and
 * runs scheme work while the main window and this form are marked busy. InstallModuleAsync keeps
 * failures in one dictionary keyed by module, which it passes to the installer and also adds to
 * when change notifications throw, then reports every entry in a single message box.
 * ApplySchemeAsync and ApplySettings pair BeginOperation and EnterBusyState with EndOperation and
 * ExitBusyState in finally blocks, so the busy state is released even when the awaited work
 * throws.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Classes.Backup;
using ZennoDor.Classes.Modules;
using ZennoDor.Classes.Server_protocol;
using ZennoDor.Extenders;
using ZennoDor.Resources;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Classes.Modules;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static ZennoDor.Classes.GlobalSettings;

#nullable enable
namespace ZennoDor.UI
{
  public partial class ConstructorForm : XtraForm
  {
    private async Task InstallModuleAsync()
    {
      System.Collections.Generic.Dictionary<InstalledModule, string> exList = new System.Collections.Generic.Dictionary<InstalledModule, string>();
      this.globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
      // Requires a focused tree node whose Tag is a ModuleClassInfo; the same object later
      // supplies the node to re-icon and the name to log.
      ModuleClassInfo tempModuleClass = (ModuleClassInfo) this.moduleTree.FocusedNode.Tag;
      InstalledModule source = await this.moduleInstaller.installModuleAsync((ZennoDor.Classes.GlobalSettings) this.globalSettings, tempModuleClass, exList);
      // A null result ends the method before any grid, tree or scheme refresh.
      if (source == null)
        return;
      if (AppBootstrap.MainWindow.ActiveEditor != null)
        AppBootstrap.MainWindow.CloseActiveEditor();
      try
      {
        if (source.LinkedModules != null)
        {
          // Null entries are skipped, and linked modules are notified before the installed module
          // itself; each gets four Constructor notifications followed by one Calculator
          // notification.
          foreach (InstalledModule installedModule in ((IEnumerable<InstalledModule>) source.LinkedModules).Where<InstalledModule>((System.Func<InstalledModule, bool>) (linkedModule => linkedModule != null)))
          {
            installedModule.FireChanges(SettingsType.Constructor, ElementType.Table);
            installedModule.FireChanges(SettingsType.Constructor, ElementType.Node);
            installedModule.FireChanges(SettingsType.Constructor, ElementType.Wire);
            installedModule.FireChanges(SettingsType.Constructor, ElementType.Connector);
            installedModule.FireChanges(SettingsType.Calculator, ElementType.Calculator);
          }
        }
        source.FireChanges(SettingsType.Constructor, ElementType.Table);
        source.FireChanges(SettingsType.Constructor, ElementType.Node);
        source.FireChanges(SettingsType.Constructor, ElementType.Wire);
        source.FireChanges(SettingsType.Constructor, ElementType.Connector);
        source.FireChanges(SettingsType.Calculator, ElementType.Calculator);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogFatal("Error raised while installing ", ex, (InstalledModule) source);
        exList.Add((InstalledModule) source, ex.getExMessage());
      }
      DevExpress.XtraTreeList.Nodes.TreeListNode node = tempModuleClass.node;
      // Both image indexes are set to 2; the block is skipped when the node is null or already
      // shows image 2.
      if (node != null && node.ImageIndex != 2)
      {
        DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = node;
        byte index1;
        node.SelectImageIndex = (int) (byte) (index1 = (byte) 2);
        int index2 = (int) index1;
        treeListNode.ImageIndex = index2;
      }
      this.BindLookUpEditors();
      this.moduleGrid.RefreshDataSource();
      // Focuses and selects the last data row; with an empty grid the handle becomes -1.
      this.moduleGridView.FocusedRowHandle = this.moduleGridView.DataRowCount - 1;
      this.moduleGridView.ClearSelection();
      this.moduleGridView.SelectRow(this.moduleGridView.FocusedRowHandle);
      this.moduleGridView.FocusedColumn = this.nameColumn2;
      AppBootstrap.ApplySchemeChanges();
      this.FireModuleChanges(null, SettingsType.Constructor);
      this.globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
      // Logs success only when neither the installer nor the notification step recorded an
      // exception.
      if (exList.Count <= 0)
      {
        GlobalSettings.LogInfo("Installed " + tempModuleClass.ModuleName);
      }
      else
      {
        string text = GlobalSettings.CommonFields.str_ThereAreExceptions;
        foreach (KeyValuePair<InstalledModule, string> ex in exList)
          text = text + Environment.NewLine + ((MultiCaption) ex.Key).Caption + "(" + ex.Value;
        int num = (int) XtraMessageBox.Show(text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      // The wizard is awaited only when ShowWizardAfterAdd is on, and the tree is invalidated
      // after it finishes.
      if (this.ConstructorSettings.ShowWizardAfterAdd)
        await this.GetCaptionAsync();
      this.moduleTree.InvalidateNodes();
    }

    private async Task ApplySchemeAsync(Action modifyAction)
    {
      try
      {
        AppBootstrap.MainWindow.BeginOperation();
        this.EnterBusyState();
        // The action runs inside ModifySchemeAsync, so the busy state covers it.
        await this.globalSettings.ModifySchemeAsync(modifyAction);
      }
      finally
      {
        AppBootstrap.MainWindow.EndOperation();
        this.ExitBusyState();
      }
    }

    /// <summary>
    /// Being async void, this cannot be awaited, and it returns to its caller at the first
    /// incomplete await.
    /// </summary>
    private async void ApplySettings()
    {
      try
      {
        AppBootstrap.MainWindow.BeginOperation();
        this.EnterBusyState();
        await this.LoadSchemeAsync();
      }
      finally
      {
        AppBootstrap.MainWindow.EndOperation();
        this.ExitBusyState();
      }
    }
  }
}
