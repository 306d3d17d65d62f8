/*
 * Event handlers for the main form that load schemes through AppBootstrap.OpenScheme, each picking
 * a LoadMode: importing, opening from the recent list, recovering from a backup, or forcing a
 * reload of the current scheme from its source. AppBootstrap.AppSettings.CurrentScheme is the
 * shared state they read. The handlers are async void, so an exception from an awaited OpenScheme
 * is not returned to the event's caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GarraTix;
using DevExpress.XtraEditors.DXErrorProvider;
using ZennoDor.UI.StartForm;
using DevExpress.XtraTab;
using ZennoDor.Properties;
using ZennoDor.UI.SchemeRecovery;

namespace ZennoDor.UI
{
  public partial class MainForm
  {
    private async void btnImportScheme_ItemClick(object sender, ItemClickEventArgs e)
    {
      var schemeList = ImportSchemeAsync();
      // Only an import that yields exactly one scheme id offers to open it; zero or several ids do
      // nothing further.
      if (schemeList.Count == 1)
      {
        AGScheme schemeToLoad = null;
        var schemeId = schemeList.FirstOrDefault();

        // The id is resolved against the included schemes, and the user is asked only if a match
        // is found.
        if (AppBootstrap.AppSettings.includedSchemes.FirstOrDefault(s => s.Exists(schemeId)) is AGScheme importedScheme)
        {
          schemeToLoad = importedScheme;
        }

        if (schemeToLoad != null && XtraMessageBox.Show(this, $"{str_OpenSchemeQuestion}{schemeToLoad.Name}?", str_Import, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          await AppBootstrap.OpenScheme(schemeToLoad.GUID, LoadMode.LastCopy, null);
        }
      }
    }

    private async void appBtnOpen_ItemClick(object sender, ItemClickEventArgs e)
    {
      AGScheme actSchemeForOpening = (AGScheme)e.Item.Tag;

      // Reopening the scheme that is already current uses LoadCurrentCopyOnly; any other scheme
      // loads its last copy.
      await AppBootstrap.OpenScheme(actSchemeForOpening.GUID, actSchemeForOpening == AppBootstrap.AppSettings.CurrentScheme ? LoadMode.LoadCurrentCopyOnly : LoadMode.LastCopy, null);
    }

    private async void ShowShellSettings()
    {
      await ShowShellSettingsAsync();
    }

    private async void recentSchemesSearchEdit_EditValueChanged(object sender, EventArgs e)
    {
      var editor = (ButtonEdit)sender;
      string filterText = editor.EditValue?.ToString();

      FilterRecentSchemeItems(filterText);
      // Focus is moved to the clear item and back to the editor, and the same swap runs again
      // after a 5 ms delay on the UI context. This leaves the search editor focused after the
      // recent list has been filtered.
      clearEditItem.Links[0].Focus();
      editor.Focus();

      await Task.Delay(5).ContinueWith(t =>
      {
        clearEditItem.Links[0].Focus();
        editor.Focus();
      }, TaskScheduler.FromCurrentSynchronizationContext());
    }

    private async void btnOpenSchemeRecoveryWizard_ItemClick(object sender, ItemClickEventArgs e)
    {
      string[] backupFiles = SchemeRecoveryForm.LoadFiles();

      // With no backup files the wizard is not shown at all.
      if (!backupFiles.Any())
      {
        XtraMessageBox.Show(this, str_NoBackups, str_Recovery);
        return;
      }

      using (var source = new SchemeRecoveryForm(backupFiles))
      {
        Extenders.TranslateExtendersUi.TranslateForm(source);
        if (source.ShowDialog(this) == DialogResult.OK)
        {
          // After the dialog returns OK, the current scheme is reopened from its last copy. This
          // relies on the recovery form having changed that copy.
          await AppBootstrap.OpenScheme(AppBootstrap.AppSettings.CurrentScheme.GUID, LoadMode.LastCopy, null);
        }
      }
    }
    
    private async void btnRestoreCurrentScheme_ItemClick(object sender, ItemClickEventArgs e)
    {
      var result = DialogResult.OK;
      // The confirmation is asked only for a modified scheme; otherwise result stays OK and the
      // reload goes ahead.
      if (AppBootstrap.AppSettings.CurrentScheme.WasModified)
      {
        result = XtraMessageBox.Show(this, GlobalSettings.CommonFields.str_RestoreCurrentSchemeQuestion, AppBootstrap.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
      }

      if (result != DialogResult.OK)
      {
        return;
      }

      GlobalSettings.LogInfo("Forcing reload of scheme from source", Array.Empty<object>());
      await AppBootstrap.OpenScheme(AppBootstrap.AppSettings.CurrentScheme.GUID, LoadMode.ForceSourceLoad, null);
    }
  }
}
