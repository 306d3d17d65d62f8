using System;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, GarraTix.IProgressStatus
    {
        internal void ShowBusyState()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(ShowBusyState));
                return;
            }

            this.Enabled = false;

			foreach (DevExpress.XtraBars.Docking.DockPanel dockPanel in dockManager.Panels)
			{
                dockPanel.Enabled = false;
			}

            this.UseWaitCursor = true;
        }

        internal void ClearBusyState()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(ClearBusyState));
                return;
            }

            this.Enabled = true;

            foreach (DevExpress.XtraBars.Docking.DockPanel dockPanel in dockManager.Panels)
            {
                dockPanel.Enabled = true;
            }

            this.UseWaitCursor = false;
        }

		public override string GetLayoutString()
		{
			return Convert.ToBase64String(ModuleStoreExtensions.SaveDockLayout(this.dockManager, this.tabbedView).ToArray());
		}

        private void ApplyFirstDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = this.firstDisplayText;
        }

        private void ApplySecondDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = this.cacheCaption;
        }

		public void Reset()
		{
            clearEditItem.EditValue = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (this.crf != null))
            {
                this.crf.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
