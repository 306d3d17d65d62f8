/*
 * Builds a filter dialog for non-production reports and maps DockStyleEnum and SizeModeEnum values
 * onto Windows Forms settings, on top of DynamicReportGenerator. On the first page,
 * CreateReportForm adds a dialog page with a checked list and four buttons. It seeds the checks
 * from a caller-supplied list of strings and, when OK is clicked, writes the checked items back
 * into that same list; Cancel aborts the report. On later pages it only hides a dialog page found
 * in the second page slot. EventExecutor finds the report script handler name assigned to one
 * reflected event of a dialog control and asks the report to invoke that handler with the event
 * arguments.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using GarraTix;
using AutoGraphReports.UI;
using DevExpress.XtraGrid;
using FastReport;
using FastReport.Dialog;
using GarraTix.Classes;

namespace AutoGraphReports.UI
{
    #region DynamicReportGenerator

    public class DynamicReportGeneratorUI : DynamicReportGenerator
    {
        /// <summary>
        /// Adds no state of its own; every argument, including the optional filters, progress
        /// reporter and cancellation token, goes to the base constructor unchanged.
        /// </summary>
        public DynamicReportGeneratorUI(IZennoDor baseShellProvider, AGStyleCollection styleCollection, ExportTrackSettings exportTrackSettings,
            ReportTimeSpan currTimeSpan = default, SourceInfo sourceInfo = null, IEnumerable<Guid> GUIDArray = null, IEnumerable<Guid> gfList = null, IEnumerable<Guid> mchpList = null,
            bool loadMaps = false, SourceType sourceType = SourceType.Track, ReportProgress reportProgress = null, System.Threading.CancellationToken cancel = default)
            : base(baseShellProvider, styleCollection, exportTrackSettings, currTimeSpan, sourceInfo, GUIDArray, gfList, mchpList, loadMaps, sourceType, reportProgress, cancel)
        {
        }

        #region Protected Methods

        protected override void CreateReportForm(Report report, ReportItem reportItem, bool isFirstPage, List<string> reportCheckedList)
        {
            // Production reports get no filter dialog and their pages are left untouched.
            if (reportItem.reportType == ReportType.Production)
                return;

            // The dialog is added only when building the first page. Later calls hide a dialog
            // already sitting at index 1 so it is not shown again, and need at least two pages for
            // that check.
            if (!isFirstPage)
            {
                // only for non-production reports!
                if (report.Pages.Count > 1 && report.Pages[1] is DialogPage)
                    ((report.Pages[1]) as DialogPage).Visible = false;

                return;
            }

            // Layout at width 320: the list spans x 16 to 284, Select All and Clear All sit on the
            // top row, and OK (130 to 205) and Cancel (213 to 288) sit along the bottom at y 287.
            DialogPage filterPage = new()
            {
                Width = 320,
            };

            ButtonControl selectAllButton = null;
            ButtonControl clearAllButton = null;

            //Filter list
            CheckedListBoxControl workFilterDataMembersList = new()
            {
                Name = ResourceStrings.LookupString(17368),
                CheckOnClick = true,
                DataColumn = ResourceStrings.LookupString(17350),
                Location = new Point(16, 40),
                Size = new Size(268, 240),
                AutoFill = true,
                AutoFilter = true
            };

            workFilterDataMembersList.Sorted = true;
            // Checks are restored only after the list's data has loaded, because the items do not
            // exist before then.
            workFilterDataMembersList.DataLoaded += (s, e) =>
            {
                // A null or empty saved list means nothing was filtered yet, so every item starts
                // checked.
                if (reportCheckedList == null || reportCheckedList.Count == default)
                {
                    for (int i = 0; i < workFilterDataMembersList.CheckedListBox.Items.Count; i++)
                    {
                        workFilterDataMembersList.CheckedListBox.SetItemChecked(i, true);
                    }
                }
                else
                {
                    for (int i = 0; i < workFilterDataMembersList.CheckedListBox.Items.Count; i++)
                    {
                        // Each item is checked only if its text equals some saved entry. For
                        // example, saved ["A"] with items A and B leaves A checked and B
                        // unchecked; saved entries with no matching item are ignored.
                        workFilterDataMembersList.CheckedListBox.SetItemChecked(i, reportCheckedList.Any(x => (string)workFilterDataMembersList.CheckedListBox.Items[i] == x));
                    }
                }
            };

            filterPage.Controls.Add(workFilterDataMembersList);

            selectAllButton = new ButtonControl
            {
                Name = ResourceStrings.LookupString(17384),
                Text = str_SelectAll,
                Size = new Size(100, 23),
                Location = new Point(16, 8)
            };

            filterPage.Controls.Add(selectAllButton);

            clearAllButton = new ButtonControl
            {
                Name = ResourceStrings.LookupString(23581),
                Text = str_ClearAll,
                Size = new Size(100, 23),
                Location = new Point(124, 8)
            };

            filterPage.Controls.Add(clearAllButton);

            ButtonControl OKButton = new()
            {
                Name = ResourceStrings.LookupString(23563),
                Text = ResourceStrings.LookupString(23553),
                Size = new Size(75, 23),
                Location = new Point(130, 287),
                DialogResult = DialogResult.OK
            };

            filterPage.Controls.Add(OKButton);
            // Setting AcceptButton and CancelButton ties Enter and Escape to the same buttons
            // whose DialogResult closes the form.
            filterPage.AcceptButton = OKButton;

            ButtonControl cancelButton = new()
            {
                Name = ResourceStrings.LookupString(23569),
                Text = str_Cancel,
                Size = new Size(75, 23),
                Location = new Point(213, 287),
                DialogResult = DialogResult.Cancel
            };

            filterPage.Controls.Add(cancelButton);
            filterPage.CancelButton = cancelButton;

            filterPage.Height = 360;
            filterPage.Text = str_Filter;
            // The form is made topmost and brought to the front when shown. The handler's first
            // parameter is the sender even though it is named e.
            filterPage.Form.TopMost = true;
            filterPage.Form.Shown += (e, s) =>
            {
                if (e is Form editFilterForm)
                    editFilterForm.BringToFront();
            };

            // The page is added to the report before any handlers are attached. The lambdas
            // capture the local controls, so the order does not affect them.
            report.Pages.Add(filterPage);

            // Adding events

            selectAllButton.Click += (s, e) =>
            {
                for (int i = 0; i < workFilterDataMembersList.CheckedListBox.Items.Count; i++)
                    workFilterDataMembersList.CheckedListBox.SetItemChecked(i, true);
            };

            clearAllButton.Click += (s, e) =>
            {
                for (int i = 0; i < workFilterDataMembersList.CheckedListBox.Items.Count; i++)
                    workFilterDataMembersList.CheckedListBox.SetItemChecked(i, false);
            };

            OKButton.Click += (s, e) =>
            {
                // The caller's list is cleared and refilled in place. The same object is what
                // DataLoaded reads, so a form later built with this list restores the selection.
                reportCheckedList.Clear();
                for (int i = default; i < workFilterDataMembersList.CheckedListBox.Items.Count; i++)
                {
                    // Only fully Checked items are saved; indeterminate items are skipped.
                    if (workFilterDataMembersList.CheckedListBox.GetItemCheckState(i) == CheckState.Checked)
                        reportCheckedList.Add((string)workFilterDataMembersList.CheckedListBox.Items[i]);
                }
            };

            cancelButton.Click += (s, e) =>
            {
                // Cancel both closes the dialog through its DialogResult and aborts the whole
                // report.
                report.Abort();
            };
        }

        #endregion

        #region Private Methods

        protected override void SetDockStyle(ReportComponentBase item, DockStyleEnum dockStyle)
        {
            // Only Top, Fill, Left and Right are mapped; any other value leaves the item's Dock
            // unchanged.
            switch (dockStyle)
            {
                case DockStyleEnum.Top:
                    item.Dock = DockStyle.Top;
                    break;
                case DockStyleEnum.Fill:
                    item.Dock = DockStyle.Fill;
                    break;
                case DockStyleEnum.Left:
                    item.Dock = DockStyle.Left;
                    break;
                case DockStyleEnum.Right:
                    item.Dock = DockStyle.Right;
                    break;
            }
        }

        protected override void SetSizeMode(PictureObject item, SizeModeEnum sizeMode)
        {
            // Only CenterImage, AutoSize and Zoom are mapped; any other value leaves the picture's
            // SizeMode as it was.
            switch (sizeMode)
            {
                case SizeModeEnum.CenterImage:
                    item.SizeMode = PictureBoxSizeMode.CenterImage;
                    break;
                case SizeModeEnum.AutoSize:
                    item.SizeMode = PictureBoxSizeMode.AutoSize;
                    break;
                case SizeModeEnum.Zoom:
                    item.SizeMode = PictureBoxSizeMode.Zoom;
                    break;
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Connects one reflected event of a dialog control to the report's script. OnAction has the
    /// (object, T) shape of a standard event handler, so it can serve as the handler for events
    /// whose arguments are T.
    /// </summary>
    public class EventExecutor<T> where T : EventArgs
    {
        private readonly Report report;
        private readonly EventInfo eventInfo;
        private readonly DialogControl dialogControl;

        public EventExecutor(Report report, EventInfo eventInfo, DialogControl dialogControl)
        {
            this.report = report;
            this.eventInfo = eventInfo;
            this.dialogControl = dialogControl;
        }

        /// <summary>
        /// The handler name is worked out again on every event, so later changes to the control's
        /// handler properties take effect. An empty name is still passed to InvokeEvent.
        /// </summary>
        public void OnAction(object sender, T e)
        {
            string eventName = GetMethodName();
            report.InvokeEvent(eventName, e);
        }

        public string GetMethodName()
        {
            string eventInfoName = eventInfo.Name;

            // The switch case has already matched eventInfoName to expected, so the first
            // characters always agree and the control's handler property is returned.
            static string CheckEventOrDefault(char ch, string expected, string result, string defaultValue)
            {
                return ch == expected[0] ? result : defaultValue;
            }

            // Events shared by all dialog controls are read from the matching DialogControl
            // property. Any other event name falls through to the per-type checks below.
            switch (eventInfoName)
            {
                case "Click":
                    return CheckEventOrDefault(eventInfoName[0], "Click", dialogControl.ClickEvent, string.Empty);

                case "DoubleClick":
                    return CheckEventOrDefault(eventInfoName[0], "DoubleClick", dialogControl.DoubleClickEvent, string.Empty);

                case "Enter":
                    return CheckEventOrDefault(eventInfoName[0], "Enter", dialogControl.EnterEvent, string.Empty);

                case "KeyDown":
                    return CheckEventOrDefault(eventInfoName[0], "KeyDown", dialogControl.KeyDownEvent, string.Empty);

                case "KeyPress":
                    return CheckEventOrDefault(eventInfoName[0], "KeyPress", dialogControl.KeyPressEvent, string.Empty);

                case "KeyUp":
                    return CheckEventOrDefault(eventInfoName[0], "KeyUp", dialogControl.KeyUpEvent, string.Empty);

                case "Leave":
                    return CheckEventOrDefault(eventInfoName[0], "Leave", dialogControl.LeaveEvent, string.Empty);

                case "MouseDown":
                    return CheckEventOrDefault(eventInfoName[0], "MouseDown", dialogControl.MouseDownEvent, string.Empty);

                case "MouseEnter":
                    return CheckEventOrDefault(eventInfoName[0], "MouseEnter", dialogControl.MouseEnterEvent, string.Empty);

                case "MouseLeave":
                    return CheckEventOrDefault(eventInfoName[0], "MouseLeave", dialogControl.MouseLeaveEvent, string.Empty);

                case "MouseMove":
                    return CheckEventOrDefault(eventInfoName[0], "MouseMove", dialogControl.MouseMoveEvent, string.Empty);

                case "MouseUp":
                    return CheckEventOrDefault(eventInfoName[0], "MouseUp", dialogControl.MouseUpEvent, string.Empty);

                case "Paint":
                    return CheckEventOrDefault(eventInfoName[0], "Paint", dialogControl.PaintEvent, string.Empty);

                case "Resize":
                    return CheckEventOrDefault(eventInfoName[0], "Resize", dialogControl.ResizeEvent, string.Empty);

                case "TextChanged":
                    return CheckEventOrDefault(eventInfoName[0], "TextChanged", dialogControl.TextChangedEvent, string.Empty);
            }

            // The runtime type name of the control is compared with looked-up strings. On a match,
            // the control is cast to the type whose control-specific event property is read, and
            // any other event name yields an empty string.
            var subClass = dialogControl.GetType().Name;

            if (subClass == ResourceStrings.LookupString(23742))
                return eventInfoName == ResourceStrings.LookupString(23844)
                    ? (dialogControl as CheckBoxControl).CheckedChangedEvent
                    : string.Empty;

            if (subClass == ResourceStrings.LookupString(23758))
                return eventInfoName == ResourceStrings.LookupString(23844)
                    ? (dialogControl as RadioButtonControl).CheckedChangedEvent
                    : string.Empty;

            // This type has two supported events: one returns ItemCheckEvent and the other returns
            // SelectedIndexChangedEvent through the ListBoxBaseControl base.
            if (subClass == ResourceStrings.LookupString(23780))
                return eventInfoName == ResourceStrings.LookupString(23899)
                    ? (dialogControl as CheckedListBoxControl).ItemCheckEvent
                    : eventInfoName == ResourceStrings.LookupString(23885)
                    ? (dialogControl as ListBoxBaseControl).SelectedIndexChangedEvent
                    : string.Empty;

            if (subClass == ResourceStrings.LookupString(23801))
                return eventInfoName == ResourceStrings.LookupString(23885)
                    ? (dialogControl as ListBoxBaseControl).SelectedIndexChangedEvent
                    : string.Empty;

            if (subClass == ResourceStrings.LookupString(23774))
                return eventInfoName == ResourceStrings.LookupString(23885)
                    ? (dialogControl as ComboBoxControl).SelectedIndexChangedEvent
                    : string.Empty;

            if (subClass == ResourceStrings.LookupString(23726))
                return eventInfoName == ResourceStrings.LookupString(23930)
                    ? (dialogControl as TreeViewControl).AfterSelectEvent
                    : string.Empty;

            if (subClass == ResourceStrings.LookupString(23826))
                return eventInfoName == ResourceStrings.LookupString(23983)
                    ? (dialogControl as DateTimePickerControl).ValueChangedEvent
                    : string.Empty;

            // For this type, the event name itself is returned instead of a handler property,
            // provided it is one of four looked-up names.
            if (subClass == ResourceStrings.LookupString(23864))
                return eventInfoName == ResourceStrings.LookupString(23918)
                    || eventInfoName == ResourceStrings.LookupString(23956)
                    || eventInfoName == ResourceStrings.LookupString(23940)
                    || eventInfoName == ResourceStrings.LookupString(23992)
                    ? eventInfoName
                    : string.Empty;

            // Controls of any unlisted type, or events not covered above, resolve to an empty
            // handler name.
            return string.Empty;
        }
    }
}
