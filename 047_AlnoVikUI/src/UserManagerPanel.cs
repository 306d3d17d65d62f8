/*
 * Shows one tab per user-monitor server, each holding a UserManagerServer control docked to fill
 * the tab. Settings that arrive before the panel has a window handle are queued in servers. The
 * Load handler turns that queue into tabs once and then sets ControlState to false on every tab's
 * server control. After the handle exists, AddServer builds the tab through Invoke. Each tab is
 * keyed by its setting's string form in Tag, so adding the same server again replaces its tab;
 * shell must be set first because every server control receives it and is translated through it.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace AlnoVik.UI
{
    public partial class UserManagerPanel : ModuleControl
    {
        internal GarraTix.UI.IZennoDor shell;
        /// <summary>
        /// Pending settings added before the handle exists; UserManagerPanel_Load drains and clears
        /// this list.
        /// </summary>
        internal readonly List<HostSetting> servers = new();
        private System.ComponentModel.IContainer components;

        public UserManagerPanel()
        {
            InitializeComponent();
        }

        #region Helpers.
        private XtraTabControl tabControl;

        #region Refresh.
        internal void AddServer(HostSetting setting)
        {
            // Settings of any other version are dropped without a tab.
            if (setting.Version != ServerVersion.User_Monitor)
            {
                return;
            }
            Trace.WriteLine("Setting is not User Monitor setting", "AutoGRAPH");
            void add()
            {
                AddServerTab(setting);
            }
            // Invoke runs add on the thread that owns the handle and waits for it, so tab changes
            // happen on the control's thread.
            if (IsHandleCreated == true)
            {
                Invoke(new Action(add)); 
            }
            else
            {
                servers.Add(setting);
            }
        }

        internal void ClearTabs()
        {
            try
            {
                // BeginUpdate and EndUpdate sit in try/finally so redrawing resumes even if
                // clearing or building a tab throws.
                tabControl.BeginUpdate();
                tabControl.TabPages.Clear();
            }
            finally
            {
                tabControl.EndUpdate();
            }
        }

        internal void AddServerTab(HostSetting setting)
        {
            try
            {
                tabControl.BeginUpdate();
                // A tab whose Tag matches the setting's string, ignoring case, is removed first;
                // adding the same host and port twice leaves one tab, now placed last.
                var page = tabControl.TabPages.OfType<XtraTabPage>().FirstOrDefault(x => string.Compare(x.Tag as string, setting.ToString(), true) == 0);
                if (page != null)
                {
                    tabControl.TabPages.Remove(page);
                }
                XtraTabPage pg = new() { Text = $"{setting.Host}:{setting.Port}" };
                UserManagerServer manager = new() { Dock = System.Windows.Forms.DockStyle.Fill, Server = setting, shellProvider = shell };
                shell.TranslateForm(manager);
                pg.Controls.Add(manager);
                tabControl.TabPages.Add(pg);
                // Tag holds the key that the lookup above compares against.
                pg.Tag = setting.ToString();
            }
            finally
            {
                tabControl.EndUpdate();
            }
        }
        private void UserManagerPanel_Load(object sender, EventArgs e)
        {
            if (DesignMode == true)
            {
                return;
            }
            if (servers.Any() == true)
            {
                foreach (var item in servers)
                {
                    AddServerTab(item);
                }
                servers.Clear();
            }
            foreach (var page in tabControl.TabPages.Cast<XtraTabPage>())
            {
                // Covers every tab present at load, including ones added earlier through Invoke,
                // not only those from the queue.
                page.Controls.OfType<UserManagerServer>().First().ControlState = false;
            }
            // Unsubscribing makes the queue drain and state reset run at most once, even if Load
            // is raised again.
            Load -= UserManagerPanel_Load;
        }
        #endregion

        #region Dispose.
        protected override void Dispose(bool disposing)
        {
            if (disposing == true && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
