using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class UpdaterForm
    {
        // The check's result (on the form's thread): the newer packages listed, or why there are none.
        private void UpdateAppsBySources(UpdateContext context)
        {
            _checkStarted = false;
            SetUpdates(context);
            layoutControlItemProgress.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(false);
            labelControlNewVersions.Text = _updateApps.Any() ? UpdatesAvailable + Environment.NewLine + GetUpdateList(_updateApps)
                : context?.Source == UpdateStatus.Failed || context?.Source == UpdateStatus.NotFound ? ConnectionFiled : UpdatesNotFound;
            layoutControlItemLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(true);
            simpleButtonInstall.Enabled = _updateApps.Any() && _updater.ActiveUpdateSource != null;
            checkEditAtStartup.Enabled = checkEditBetaVersions.Enabled = true;
            ReDraw();
        }

        // Downloads the listed packages from the source the check used; its progress and end come back through the source's events.
        private void StartInstall(UpdaterBase source)
        {
            if (source == null) { ShowDownloadResult(false, new InvalidOperationException(ConnectionFiled)); return; }
            source.PackageValidating -= UpdateDownloadProcess;
            source.PackageValidating += UpdateDownloadProcess;
            source.Completed -= DownloadFinished;
            source.Completed += DownloadFinished;
            var packages = _updateApps.ToArray();
            Task.Factory.StartNew(() => source.InstallPackages(packages), TaskCreationOptions.LongRunning);
        }

        // The download's end (on the form's thread): on success the packages are handed to the updater, else the error is shown.
        private void ShowDownloadResult(bool succeeded, Exception error)
        {
            layoutControlItemProgress.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(false);
            labelControlNewVersions.Text = UpdatesAreDowmloaded + Environment.NewLine + GetUpdateList(_updateApps);
            layoutControlItemLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(true);
            simpleButtonInstall.Enabled = checkEditAtStartup.Enabled = checkEditBetaVersions.Enabled = true;
            ReDraw();
            if (!succeeded)
            {
                XtraMessageBox.Show(LookAndFeel, str_SomeFilesDownloadedWithError + Environment.NewLine + error?.Message, str_Warning, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            Visible = false;
            ApplyUpdates();
            Close();
        }
    }
}
