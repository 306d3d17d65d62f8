/*
 * Hosts one tab per server, and each tab holds a UserManagerServer control bound to that server
 * and to the shared _panelSite. Requests that arrive before the control's window handle exists are
 * kept in _queue and become tabs when Load fires. Later requests are passed to the UI thread with
 * Invoke. Tabs are found by their "host:port" caption, so creating a panel for a server that is
 * already shown replaces its tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;

using GarraTix;
using System.Diagnostics;
namespace AlnoVik
{

    public class UserManagerPanel : ModuleControl
    {
        #region Internal Variables
        /// <summary>
        /// Holds servers that are waiting for a tab until the handle exists. OnLoad creates their
        /// tabs and then clears the list.
        /// </summary>
        internal readonly List<HostSetting> _queue = new List<HostSetting>();
        #endregion

        #region Internal Variables

        internal IZennoDor _panelSite;
        #endregion

        #region Private Variables
        private System.ComponentModel.IContainer components;

        private XtraTabControl xtraTabControl;
        #endregion

        #region Constructor
        public UserManagerPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region Internal Methods
        internal void RefreshPanels(HostSetting server)
        {
            // Only servers whose Version is NotAvailable go on to get a panel, and every other
            // version returns here.
            if (server.Version != ServerVersion.NotAvailable)
                return;
            Trace.WriteLine("Refreshing panel", "User manager");
            // Invoke needs a window handle, so until one exists the request is queued instead.
            if (IsHandleCreated)
                this.Invoke(new Action(() => this.CreatePanel(server)));
            else
                _queue.Add(server);
        }
        /// <summary>
        /// Clear all tab pages
        /// </summary>
        internal void ResetPanels()
        {
            try {
                this.xtraTabControl.BeginUpdate();
                this.xtraTabControl.TabPages.Clear();
            } finally {
                this.xtraTabControl.EndUpdate();
            }
        }
        /// <summary>
        /// Add a new tab page
        /// </summary>
        internal void CreatePanel(HostSetting server)
        {
            try {
                this.xtraTabControl.BeginUpdate();
                var tab = this.xtraTabControl.TabPages.OfType<XtraTabPage>().FirstOrDefault(t => t.Text == (server.Host + ":" + server.Port));
                // A tab with the same host:port caption is removed so that the new one replaces
                // it, and the replacement is added at the end of the tab list.
                if (tab != null) {
                    xtraTabControl.TabPages.Remove(tab);
                }
                var panel = new XtraTabPage { Text = server.Host + ":" + server.Port };
                var senderControl = new UserManagerServer {
                    Dock = DockStyle.Fill, 
                    _udpServer = server,
                    _panelSite = _panelSite
                };
                var handler = _panelSite.TranslateForm(senderControl);
                panel.Controls.Add(senderControl);
                xtraTabControl.TabPages.Add(panel);
                panel.Tag = server.ToString();
            } finally {
                // EndUpdate sits in finally so the tab control leaves update mode even if building
                // the page throws.
                this.xtraTabControl.EndUpdate();
            }
        }
        #endregion

        #region Private Methods
        private void OnLoad(Object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            if (_queue.Any())
            {
                foreach (var item in _queue) {
                    CreatePanel(item);
                }
                _queue.Clear();
            }
            foreach(XtraTabPage tab in this.xtraTabControl.TabPages.Cast<XtraTabPage>())
                tab.Controls.OfType<UserManagerServer>().First()._mustRefresh = false;
            // Removing the handler means this runs only on the first Load.
            this.Load -= OnLoad;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.xtraTabControl = new XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.Size = new System.Drawing.Size(687, 405);
            this.xtraTabControl.TabIndex = 0;
            // 
            // UserManagerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Name = "UserManagerPanel";
            this.Size = new System.Drawing.Size(687, 405);
            this.Text = "User manager";
            this.Load += new EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
