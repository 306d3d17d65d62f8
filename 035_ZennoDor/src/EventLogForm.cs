using NLog;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NLog.Targets;

namespace ZennoDor
{
	partial class EventLogForm
	{
		private void EventLogForm_Load(object sender, EventArgs e)
		{
			// The grid binds the shared message list directly, so it only sees additions when the
			// timer calls RefreshDataSource.
			c_EventLogGridControl.DataSource = InMemoryTarget.Messages;
			c_TimerRefreshLog.Enabled = true;
		}

		private void EventLogForm_Activated(object sender, EventArgs e)
		{
			c_EventLogGridView.FocusedRowHandle = c_EventLogGridView.GetRowHandle(c_EventLogGridView.DataRowCount - 1);
			c_EventLogGridView.MakeRowVisible(c_EventLogGridView.FocusedRowHandle);
			c_EventLogGridView.SelectRow(c_EventLogGridView.FocusedRowHandle);
		}

		private void c_EventLogView_RowCellStyle(object sender, RowCellCustomDrawEventArgs e)
		{
			// Negative handles are group or filter rows, and the focused row keeps its selection
			// colours instead of a severity tint.
			if (e.RowHandle < 0 || c_EventLogGridView.FocusedRowHandle == e.RowHandle) return;

			LogMessage logMessage = c_EventLogGridView.GetRow(e.RowHandle) as LogMessage;
			if (logMessage == null) return;

			if (logMessage.LevelInternal == LogLevel.Fatal)
			{
				// Fatal gets a stronger tint than Error (alpha 48 against 32) over the same base
				// colour.
				e.Appearance.BackColor = Color.FromArgb(48, Theme._mango);
			}
			else if (logMessage.LevelInternal == LogLevel.Error)
			{
				e.Appearance.BackColor = Color.FromArgb(32, Theme._mango);
			}
			else if (logMessage.LevelInternal == LogLevel.Debug)
			{
				e.Appearance.ForeColor = Theme._lightSilver;
			}
			else if (logMessage.LevelInternal == LogLevel.Trace)
			{
				e.Appearance.ForeColor = Theme._lightSilver;
			}
			else if (logMessage.LevelInternal == LogLevel.Warn)
			{
				e.Appearance.BackColor = Color.FromArgb(32, Theme._smokeyWhite);
			}
		}

		private void c_TimerRefreshLog_Tick(object sender, EventArgs e)
		{
			List<LogMessage> messages = c_EventLogGridControl.DataSource as List<LogMessage>;
			int gm = messages == null ? 0 : messages.Count;
			// Only a change in count triggers a refresh; an edit that keeps the count the same is
			// not shown until the next addition.
			if (c_MessageCount != gm)
			{
				c_MessageCount = gm;
				c_EventLogGridControl.RefreshDataSource();
				// With an empty list DataRowCount is 0, so this asks for the handle of row -1.
				c_EventLogGridView.FocusedRowHandle = c_EventLogGridView.GetRowHandle(c_EventLogGridView.DataRowCount - 1);
				c_EventLogGridView.MakeRowVisible(c_EventLogGridView.FocusedRowHandle);
				c_EventLogGridView.SelectRow(c_EventLogGridView.FocusedRowHandle);
			}
		}

		private void c_EventLogGridView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.C)
			{
				if (e.Control && c_EventLogGridView.GetFocusedRow() != null)
					Clipboard.SetText(c_EventLogGridView.GetFocusedRow().ToString(), TextDataFormat.Text);
			}
		}

        private void c_EventLogOpenLogFileButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The target is looked up by the name UIHelper.GetLogPath returns; without such a file
            // target the click does nothing.
            FileTarget target = LogManager.Configuration.FindTargetByName(UIHelper.GetLogPath()) as FileTarget;
            if (target == null)
                return;

            // Rendering the file name with the current time resolves date-based layouts to today's
            // file.
            var logEventInfo = new LogEventInfo { TimeStamp = DateTime.Now };
            string fileName = target.FileName.Render(logEventInfo);

            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start("explorer.exe", "/select, " + fileName);
            }
        }
	}
}
