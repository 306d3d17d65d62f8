/*
 * Manages the main form's dock panels and a few related actions. It opens the schema upload
 * dialog, writes a stored scheme out as a backup archive file, and serializes the dock layout to a
 * string. DisableDockPanels and EnableDockPanels are a pair that lock and unlock the form, every
 * dock panel and the wait cursor. Both marshal themselves onto the UI thread, so they can be
 * called from worker threads.
 */
using ZennoDor.Classes;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.SyncServer;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI
{
    /// <summary>
    /// Application interface.
    /// </summary>
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        private void OnUploadSchemaClick2(object sender, ItemClickEventArgs e)
        {
            using (var dlg = new UploadSchema())
            {
                // The dialog is translated before it is shown, and the using block disposes it
                // once the modal call returns.
                Extenders.TranslateExtendersUi.TranslateForm(dlg);
                dlg.ShowDialog(this);
            }
        }

        private void HideUploadButton()
        {
            itemClick = null;
            // Never hides the button entirely rather than only greying it out.
            FirstFocusButton.Visibility = BarItemVisibility.Never;
        }

        internal bool SaveSchemeToFile(Guid id, string filename)
        {
            // Load runs outside the try, so a failure to load is not logged here and propagates to
            // the caller instead of returning false.
            var result = GlobalSettings.Container.Resolve<ISchemeStorage>().Load(id);
            try
            {
                var stream = SchemeRecovery.SchemeBackup.BuildBackupArchive(result);
                // File.Create overwrites any existing file at that path; an exception while
                // writing is logged and reported as false.
                using (var fs = File.Create(filename))
                {
                    stream.CopyTo(fs);
                }
                return true;
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(string.Empty, ex);
                return false;
            }
        }

        internal void DisableDockPanels()
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so a worker-thread caller waits until the panels are
                // actually disabled.
                Invoke(new Action(DisableDockPanels));
                return;
            }
            Enabled = false;
            foreach (DockPanel p in this.dockManager.Panels)
            {
                p.Enabled = false;
            }
            UseWaitCursor = true;
        }

        internal void EnableDockPanels()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(EnableDockPanels));
                return;
            }
            Enabled = true;
            // Mono never enables the own window of the form that Application.Run runs again (Enabled reaches only its
            // controls, whose clicks then go to the disabled window): its window driver is told, as Enabled tells it elsewhere
            typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")?.GetMethod("EnableWindow", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)?.Invoke(null, new object[] { Handle, true });
            foreach (DockPanel p in this.dockManager.Panels)
            {
                p.Enabled = true;
            }
            UseWaitCursor = false;
        }

        public override string GetLayoutString()
        {
            // The layout bytes are Base64-encoded so the layout can be kept as plain text.
            return Convert.ToBase64String(StoreExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
        }

        private void ApplyFirstDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Every display text request gets the stored field, whatever the editor's value.
            e.DisplayText = firstDisplayText;
        }

        private void ApplySecondDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = cacheCaption;
        }

        public void Reset()
        {
            // A null EditValue clears the editor's value.
            clearEditItem.EditValue = null;
        }
        protected override void Dispose(bool disposing)
        {
            // The components container is null when the designer never created it, hence the
            // check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
