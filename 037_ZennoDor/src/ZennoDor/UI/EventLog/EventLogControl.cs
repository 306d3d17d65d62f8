/*
 * A log viewer grid that shows either a supplied message list, entries parsed from a log file, or,
 * when nothing was bound by load time, a live list built over InMemoryTarget.Messages. File
 * parsing folds lines that are not entry headers into the preceding entry. Rows are tinted by
 * level while cells are drawn. When the row count changes, the grid follows new rows only if the
 * previous last row was on screen, which relies on renderedMessagesCount being updated after every
 * change. Double-clicking a data row raises TimeSelected with its time of day, and SetTime does
 * the reverse, selecting the first row at or after a given time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraGrid.Views.Base;
using NLog;
using NLog.Targets;

namespace ZennoDor.UI.EventLog
{
    public partial class EventLogControl:
        DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set only by the file constructor; ShowFile prefers it over the configured NLog file
        /// target.
        /// </summary>
        private readonly string? fileNameToShow;
        /// <summary>
        /// Row count seen at the previous RowCountChanged, used to test whether the former last row
        /// is still on screen; reset to -1 when the live list is attached.
        /// </summary>
        private int renderedMessagesCount;
        public event System.EventHandler<TimeSelectedEventArgs>? TimeSelected;
        /// <summary>
        /// Alpha values of 48 and 32 give translucent tints over the normal row background.
        /// </summary>
        private readonly Color colorErrMsgError = Color.FromArgb(48, Color.Red);
        private readonly Color colorErrMsgWarning = Color.FromArgb(32, Color.Red);
        private readonly Color colorErrMsgTrace = Color.Gray;
        private readonly Color colorErrMsgDebug = Color.FromArgb(32, Color.Yellow);

        public EventLogControl()
        {
            InitializeComponent();
            // Attaches the context menu whose item opens the log in Notepad.
            barManager.SetPopupContextMenu(grid, popupMenu);
        }

        public EventLogControl(string caption, IList<LogMessage> messages):
            this()
        {
            Text = caption;
            // The list is bound as given; FindRowIndexByTime searches it directly when it
            // implements IList<LogMessage>.
            grid.DataSource = messages;
        }

        public EventLogControl(string filename):
            this()
        {
            fileNameToShow = filename;
            Text = Path.GetFileName(filename);
            // ToList makes the lazy parser read the whole file now; a missing file gives an empty
            // grid.
            grid.DataSource = LoadMessagesFromFile(filename).ToList();
        }

        public void ScrollToEnd()
        {
            // Converts the last visible index into a row handle, so the current sorting and
            // filtering are respected.
            int index = view.GetVisibleRowHandle(view.RowCount - 1);
            view.MakeRowVisible(index);
        }

        public void ShowFile()
        {
            // Without a given file, renders the name of the NLog target called "file" with the
            // current time, so a date-based file name resolves to the current file; the result is
            // null when no such target exists.
            var fileName = fileNameToShow ?? LogManager.Configuration.FindTargetByName<FileTarget>("file")?.FileName.Render(new LogEventInfo
            {
                TimeStamp = DateTime.Now
            });
            if (fileName == null)
                return;
            if (File.Exists(fileName))
            {
                Process.Start("Notepad", @"""" + fileName);
            }
        }

        public void SetTime(TimeSpan time)
        {
            // The index refers to the data source, not the view; GetRowHandle maps it to a handle,
            // and a negative handle means the row cannot be shown.
            var index = FindRowIndexByTime(time);
            if (index < 0)
                return;
            var row = view.GetRowHandle(index);
            if (row < 0)
                return;
            view.FocusedRowHandle = row;
            // Clearing first leaves only the matching row selected, even though multi-select is
            // on.
            view.ClearSelection();
            view.SelectRow(row);
            view.MakeRowVisible(row);
        }

        private int FindRowIndexByTime(TimeSpan time)
        {
            var list = grid.DataSource as IList<LogMessage>;
            if (list != null)
                return FindRowIndexByTime(list, time);

            // Fallback for non-generic lists; each call copies the items into a new list.
            var collection = grid.DataSource as System.Collections.IList;
            if (collection != null)
                return FindRowIndexByTime(collection.Cast<LogMessage>().ToList(), time);

            return -1;
        }

        private static int FindRowIndexByTime(IList<LogMessage> messages, TimeSpan time)
        {
            // Linear scan that returns the first message whose time of day is at or after time,
            // ignoring the date. For entries at 10:00, 10:05 and 10:10, a time of 10:03 gives
            // index 1 and 10:20 gives -1.
            var messageIndex = 0;
            while (true)
            {
                if (messageIndex >= messages.Count)
                    return -1;
                var dateTime = messages[messageIndex].DT;
                if (dateTime.TimeOfDay >= time)
                    return messageIndex;
                messageIndex++;
            }
        }

        private void ShowLiveMessagesOnLoad(object sender, EventArgs e)
        {
            // Skips when a constructor already bound data, so only the parameterless constructor
            // shows live messages.
            if (grid.DataSource != null) 
                return;
            var messages = new SynchronizedBindingList(
                InMemoryTarget.Messages, 
                SynchronizationContext.Current);
            renderedMessagesCount = -1;
            grid.DataSource = messages;
        }

        private void ShowRowWithAppearance(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles and the focused row keep their default appearance.
            if (e.RowHandle < 0 || view.FocusedRowHandle == e.RowHandle)
                return;
            if (!(view.GetRow(e.RowHandle) is LogMessage message))
                return;
            // Fatal gets the stronger red tint, Error the lighter one, Warn a yellow tint, and
            // Debug and Trace gray text; Info and any other level stay unchanged.
            var level = message.LevelInternal;
            if (level == NLog.LogLevel.Fatal)
            {
                e.Appearance.BackColor = colorErrMsgError;
                return;
            }
            if (level == NLog.LogLevel.Error)
            {
                e.Appearance.BackColor = colorErrMsgWarning;
                return;
            }
            if (level == NLog.LogLevel.Debug)
            {
                e.Appearance.ForeColor = colorErrMsgTrace;
                return;
            }
            if (level == NLog.LogLevel.Trace)
            {
                e.Appearance.ForeColor = colorErrMsgTrace;
                return;
            }
            if (level != NLog.LogLevel.Warn)
                return;
            e.Appearance.BackColor = colorErrMsgDebug;
        }

        private void ScrollToEndIfLastRowVisible(object sender, EventArgs e)
        {
            // Checks whether the row that was last before this change is visible; only then does
            // the view jump to the new end, otherwise the user's scroll position is kept.
            var rowHandle = view.GetVisibleRowHandle(renderedMessagesCount - 1);
            if (view.IsRowVisible(rowHandle) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
                ScrollToEnd();
            // Must come after the check, so the next change compares against this count.
            renderedMessagesCount = view.RowCount;
        }

        private void CopyWithCtrlC(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != System.Windows.Forms.Keys.C || !e.Control)
                return;
            // The text copied is the second item of the pair returned for the selected rows.
            var text = view.GetSelectedRowsAsText(null);
            System.Windows.Forms.Clipboard.SetText(text.Item2, System.Windows.Forms.TextDataFormat.Text);
        }

        private void SetSelectedLogString(object sender, EventArgs e)
        {
            // Hit-testing the mouse position means only double-clicks on data rows raise
            // TimeSelected.
            var mouseArgs = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(grid, e);
            var hitInfo = view.CalcHitInfo(mouseArgs.Location);
            if (!hitInfo.InDataRow)
                return;
            if (view.GetRow(hitInfo.RowHandle) is LogMessage row)
                OnTimeSelected(row.DT.TimeOfDay);
        }

        private void ShowFileInNotepad(object sender, DevExpress.XtraBars.ItemClickEventArgs e) =>
            ShowFile();

        protected virtual void OnTimeSelected(TimeSpan time)
        {
            // Reading the event into a local first keeps the null check and the call on the same
            // delegate.
            var handler = TimeSelected;
            if (handler == null)
                return;
            handler(this, new TimeSelectedEventArgs(time));
        }

        public static IEnumerable<LogMessage> LoadMessagesFromFile(string filename)
        {
            // As an iterator, nothing is read until enumeration starts; a missing file yields no
            // messages.
            if (!File.Exists(filename))
                yield break;
            LogMessage? lastMessage = null;

            foreach(var fileLine in File.ReadLines(filename, Encoding.Default))
            {
                var logMessage = GetMessageFromString(fileLine);
                // A line that is not a header is appended to the previous message after a newline;
                // lines before the first header are dropped. A message is yielded only when the
                // next header or the end of the file arrives, because later lines may still extend
                // it.
                if (logMessage == null)
                {
                    if (lastMessage != null)
                        lastMessage.Message = lastMessage.Message + System.Environment.NewLine + fileLine;
                }
                else
                {
                    if (lastMessage != null)
                        yield return lastMessage;
                    lastMessage = logMessage;
                }
            }
            if (lastMessage != null)
                yield return lastMessage;
        }

        private static LogMessage? GetMessageFromString(string src)
        {
            // Expects "date|level|text": for example "<date>|Warn|Disk low" gives level Warn and
            // message "Disk low", and any later "|" characters stay in the message.
            var firstSeparator = src.IndexOf("|", StringComparison.InvariantCulture);
            if (firstSeparator == -1)
                return null;
            var dateText = src.Substring(0, firstSeparator);
            if (string.IsNullOrWhiteSpace(dateText))
                return null;
            // DateTime.TryParse follows the current culture, so the date format accepted depends
            // on it.
            if (!DateTime.TryParse(dateText, out var dateTime))
                return null;
            var secondSeparator = src.IndexOf("|", firstSeparator + 1, StringComparison.InvariantCulture);
            if (secondSeparator == -1)
                return null;
            var levelText = src.Substring(firstSeparator + 1, secondSeparator - firstSeparator - 1);
            if (!GetLogLevel(levelText, out var logLevel))
                return null;
            return new LogMessage(dateTime, levelText, logLevel, src.Substring(secondSeparator + 1));
        }

        private static bool GetLogLevel(string value, out LogLevel result)
        {
            // Off is only a placeholder for a false result; matching ignores case, so "INFO" and
            // "info" both give Info.
            result = LogLevel.Off;
            if ("Trace".Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                result = LogLevel.Trace;
                return true;
            }
            if ("Debug".Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                result = LogLevel.Debug;
                return true;
            }
            if ("Info".Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                result = LogLevel.Info;
                return true;
            }
            if ("Warn".Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                result = LogLevel.Warn;
                return true;
            }
            if ("Error".Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                result = LogLevel.Error;
                return true;
            }
            if ("Fatal".Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                result = LogLevel.Fatal;
                return true;
            }
            return false;
        }
    }
}
