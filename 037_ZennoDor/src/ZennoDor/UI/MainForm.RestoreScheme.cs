/*
 * Handles the restore-current-scheme command. If the current scheme was modified, the user
 * confirms with OK or Cancel. On OK, it logs a message and reloads the scheme by its GUID in
 * RestoreHardwareState mode.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, GarraTix.IProgressStatus
    {
        private async void OnRestoreCurrentSchemeClick(object sender, System.EventArgs e)
        {
            // Starts as OK so that an unmodified scheme reloads without a prompt.
            DialogResult result = DialogResult.OK;
            if (global::AppBootstrap.Settings.CurrentScheme.WasModified)
            {
                result = XtraMessageBox.Show(this,
                    ZennoDor.Classes.GlobalSettings.CommonFields.str_RestoreCurrentSchemeQuestion,
                    global::AppBootstrap.Settings.GetLocalizedApplicationName(),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }
            if (result == DialogResult.OK)
            {
                ZennoDor.Classes.GlobalSettings.LogInfo("Проверяется соответствие схемы аппаратуре");
                await global::AppBootstrap.LoadSchemeAsync(global::AppBootstrap.Settings.CurrentScheme.GUID, global::SchemeLoadMode.RestoreHardwareState, null);
            }
        }
    }
}
