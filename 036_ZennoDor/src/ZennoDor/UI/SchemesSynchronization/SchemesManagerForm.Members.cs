using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Controls;

namespace ZennoDor.UI.SchemesSynchronization
{
    // The list's loading and the logon handlers that the form's designer and workers name
    public partial class SchemesManagerForm
    {
        private void SchemesManagerForm_Load(object sender, EventArgs e)
        {
            updateColors(LookAndFeel);
            EnableControls(false);
        }

        private void SchemesManagerForm_Shown(object sender, EventArgs e)
        {
            if (schemeCommunicator != null)
                startLoadingList();
        }

        private void authControl1_Authenticated(object sender, AuthenticatedEventArgs e)
        {
            schemeSyncCommunicator = e.DataLoader;
            schemeCommunicator = schemeSyncCommunicator.GetSchemeLoader();
            if (InvokeRequired)
                BeginInvoke(new Action(startLoadingList));
            else
                startLoadingList();
        }

        private void startLoadingList()
        {
            if (loadingSchemeList)
                return;
            loadingSchemeList = true;
            EnableControls(false);
            var bw = new BackgroundWorkerWithToken { WorkerReportsProgress = true };
            bw.DoWork += loadList_DoWork;
            bw.ProgressChanged += startingBackgroundWork_ProgressChanged;
            bw.RunWorkerCompleted += loadList_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        private void syncUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) => sync_DoWork(sender, e);

        /// <summary>
        /// Reads the server's schemes into the list, one synchronizer a scheme; reload keeps the focused scheme focused
        /// </summary>
        private void updateSchemesList(bool reload)
        {
            var focused = reload && !InvokeRequired ? GetSelectedSynchronizer(gridView.FocusedRowHandle)?.SchemeGuid : null;
            var list = new List<SchemesSynchronizerForForm>();
            if (schemeCommunicator != null)
            {
                var settings = (ZennoDor.Classes.GlobalSettings)AppBootstrap.AppSettings;
                var storage = GlobalSettings.Container.Resolve<ISchemeItemsStorage>();
                list.AddRange(schemeCommunicator.GetSchemeList(null).Schemes
                    .Select(scheme => new SchemesSynchronizerForForm(scheme, settings, storage, schemeCommunicator)));
            }
            schemesSynchronizers = list;
            Action show = () =>
            {
                loadList();
                if (focused != null)
                    gridView.FocusedRowHandle = Math.Max(0, list.FindIndex(s => s.SchemeGuid == focused));
            };
            if (InvokeRequired)
                Invoke(show);
            else
                show();
        }
    }
}
