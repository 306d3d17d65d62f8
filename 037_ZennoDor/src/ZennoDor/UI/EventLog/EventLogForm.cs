/*
 * Shows the program log in a tabbed document view and adds file commands to the tab context menu.
 * When the form is shown, it scrolls its log control to the end. When the menu opens, a
 * show-in-folder item is added only if a document tab was hit, and an open-file item is always
 * added. Both go ahead of the built-in items, and the first built-in item then starts a new group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using BrariNo;

namespace ZennoDor.UI.EventLog
{
    public class TimeSelectedEventArgs : EventArgs
    {
        private readonly TimeSpan time;
        public TimeSpan Time => time;

        public TimeSelectedEventArgs(TimeSpan time)
        {
            this.time = time;
        }
    }

    public partial class EventLogForm : XtraForm
    {
        private EventLogControl eventLogControl;

        [Translatable]
        public string str_ProgramLog = "Журнал программы";
        [Translatable]
        public string str_ShowFileInFolder = "Показать файл в папке";
        [Translatable]
        public string str_OpenFile = "Открыть файл";

        public EventLogForm()
        {
            InitializeComponent();
        }

        private void EventLogForm_Shown(object sender, EventArgs e)
        {
            eventLogControl.ScrollToEnd();
        }

        private void documentView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // cnt is also the insert position, so the added items keep their order at the top of
            // the menu.
            int cnt = 0;
            var menus = new List<DXMenuItem>();
            var targetDocument = e.HitInfo.Document;
            if (targetDocument != null)
            {
                CommandMenuItem showf = new CommandMenuItem(str_ShowFileInFolder);
                showf.Click += ItemShowFile_Click;
                menus.Add(showf);
            }

            CommandMenuItem openf = new CommandMenuItem(str_OpenFile);
            openf.Click += ItemOpenFile_Click;
            menus.Add(openf);

            while (cnt < menus.Count)
            {
                e.Menu.Items.Insert(cnt, menus[cnt]);
                cnt++;
            }

            // menus.Count is the index of the first item that was in the menu before the
            // insertions: index 1 when one item was added, index 2 when two were. BeginGroup sets
            // a separator between it and the added items.
            var item = e.Menu.Items[menus.Count];

            if (item != null)
            {
                item.BeginGroup = true;
            }
        }

        private void ItemShowFile_Click(object sender, EventArgs e)
        {
            // Uses the active tab, which may not be the one that was right-clicked. Does nothing
            // if no tab is active or its control is not an EventLogControl.
            var document = documentView.Documents.FirstOrDefault(d => d.IsActive)?.Control as EventLogControl;
            if (document == null)
                return;

            document.ShowFile();
        }

        private void ItemtScrollToDate_Click(object sender, TimeSelectedEventArgs e)
        {
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created container, which owns the document manager, view and
            // group.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
