/*
 * A WinForms user control shows the devices from an online device provider in a DevExpress grid,
 * with a rolling text log below it, and implements IDeviceLoader so loader code can push data into
 * it. Each loader entry point (the State setter, SetItems, RefreshItem and AddMessage) runs its
 * work on the UI thread through Invoke when needed. The call is skipped when the control is
 * disposing or has no handle, and any exception is swallowed. SetItems rebinds the grid and
 * rebuilds a serial-to-row-handle map, which RefreshItem then uses to repaint a single row. Custom
 * draw handlers paint progress bars, state icons and footer totals from the current dictionary,
 * and a double-click forwards the row's device ID to selector modules.
 */
using ZennoDor.Modules;
using ZennoDor.Modules.OnlineDeviceProvider;
using GarraTix.UI;
using ZennoDor;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Properties;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderServer : UserControl, IDeviceLoader
    {
        #region Fields

        /// <summary>
        /// Cap on lines kept in the log memo; once it is reached, each new line pushes out the
        /// oldest one.
        /// </summary>
        private const int maxLogItems = 500;
        /// <summary>
        /// Counts appended lines only up to maxLogItems, then stays fixed while lines rotate.
        /// </summary>
        private int logItemsCount;
        private string host;
        private int progress;
        private LoaderState __loadState;
        private DataRequester __devicesLoder;
        /// <summary>
        /// Used only by the double-click handler, so it must be assigned before a row can be
        /// double-clicked.
        /// </summary>
        internal GarraTix.IZennoDor shell;
        /// <summary>
        /// Current devices keyed by serial; SetItems assigns the caller's dictionary itself here,
        /// so footer totals read whatever that dictionary holds.
        /// </summary>
        private Dictionary<int, PDeviceItem> __devices = new Dictionary<int, PDeviceItem>();
        /// <summary>
        /// Silver at alpha 90, so the filled part of a progress cell stays translucent over the
        /// cell.
        /// </summary>
        private readonly Brush __progressColumnBackground = new SolidBrush(Color.FromArgb(90, Color.Silver));
        /// <summary>
        /// Maps a device serial to its grid row handle, so one device can be repainted without
        /// scanning the rows; it is rebuilt after every rebind.
        /// </summary>
        private readonly Dictionary<int, int> __devices_to_handles = new Dictionary<int, int>();

        #endregion
        public OnlineDeviceProviderServer()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // Binds an array snapshot, so later dictionary changes are not shown until
                // SetItems rebinds; at construction it is empty.
                this.__gridDevices.DataSource = __devices.Values.ToArray();

                Extenders.TranslateExtendersUi.TranslateForm(this);
            }
        }

        #region IDeviceLoader

        public string Host
        {
            get => host;
            set => host = value;
        }

        public int Progress
        {
            get => progress;
            set => progress = value;
        }

        /// <summary>
        /// An unknown serial yields a new placeholder item instead of null, and that item is not
        /// stored.
        /// </summary>
        PDeviceItem IDeviceLoader.this[int serial] => __devices.TryGetValue(serial, out var item) ? item : new PDeviceItem(0, null, "", 0);

        PDeviceItem[] IDeviceLoader.GetItems() => __devices.Values.ToArray();

        DataRequester IDeviceLoader.Requester { get => __devicesLoder; set => __devicesLoder = value; }

        LoaderState IDeviceLoader.State
        {
            get => __loadState;
            set
            {
                // Stored before the UI work, so the getter reports the new state even when the
                // image update is skipped or throws.
                __loadState = value;

                #region imageChange

                try
                {
                    // Before the handle exists or while disposing, Invoke cannot run, so the image
                    // change is simply dropped.
                    if (!Disposing && IsHandleCreated)
                    {
                        if (InvokeRequired)
                            Invoke(new Action<LoaderState>(updateImage), value);
                        else
                            updateImage(value);
                    }
                }
                catch
                {
                }

                #endregion
            }
        }

        /// <summary>
        /// Only LoaderState.Exception has an image; every other state sets it to null and clears
        /// any earlier icon. The image goes on the hosting XtraTabPage header if there is one,
        /// otherwise on the group caption.
        /// </summary>
        private void updateImage(LoaderState state)
        {
            //get image
            Image img = null;
            switch (state)
            {
                case LoaderState.Exception:
                    img = Resources.xdk;
                    break;
            }

            //update parent page
            if (Parent is XtraTabPage)
                (Parent as XtraTabPage).Image = img;
            else
                __groupHost.CaptionImage = img;
        }

        public bool ShowCaption
        {
            get => __groupHost.ShowCaption;
            set => __groupHost.ShowCaption = value;
        }

        private void OnlineDeviceProviderServer_Load(object sender, EventArgs e)
        {
            // Host is read once at load, so setting it afterwards does not change the caption.
            __groupHost.Text = Host;
        }

        void IDeviceLoader.RefreshItem(PDeviceItem item)
        {
            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<PDeviceItem>(__updateDevice), item);
                    else
                        __updateDevice(item);
                }
            }
            catch
            {
            }
        }

        void IDeviceLoader.SetItems(Dictionary<int, PDeviceItem> items)
        {
            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<Dictionary<int, PDeviceItem>>(__updateDevices), items);
                    else
                        __updateDevices(items);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The top visible row and the focused handle are read before the rebind and written back
        /// after it, so a full refresh keeps the user's scroll position and selection. Rows may
        /// shift if the new set differs. BeginUpdate/EndUpdate in finally keeps the grid from
        /// repainting between the null and the new source.
        /// </summary>
        private void __updateDevices(Dictionary<int, PDeviceItem> items)
        {
            int scroll = 0;
            int focus = 0;

            __devices = items;

            var arr = __devices.Values.ToArray();

            try
            {
                __gridDevices.BeginUpdate();
                //hold
                scroll = __gridView.TopRowIndex;
                focus = __gridView.FocusedRowHandle;

                __gridDevices.DataSource = null;

                __gridDevices.DataSource = arr;

                //release
                __gridView.TopRowIndex = scroll;
                __gridView.FocusedRowHandle = focus;
            }
            catch
            {
            }
            finally
            {
                __gridDevices.EndUpdate();
            }

            // The map is built from data-source index i through GetRowHandle(i), so it matches the
            // order of the array just bound.
            var locate = __devices_to_handles;
            var view = __gridView;
            lock (locate)
            {
                __devices_to_handles.Clear();

                for (int i = 0; i < arr.Length; i++)
                {
                    // If two items share a Serial, Add throws; the rest of the map is left unbuilt
                    // and the exception is swallowed in SetItems.
                    __devices_to_handles.Add(arr[i].Serial, view.GetRowHandle(i));
                }
            }
        }

        /// <summary>
        /// A null item is ignored. Off the UI thread, the call re-invokes __refreshDeviceRow, which
        /// does the same row refresh on the UI thread.
        /// </summary>
        private void __updateDevice(PDeviceItem dev)
        {
            if (dev == null)
                return;

            #region gridUpdate

            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<PDeviceItem>(__refreshDeviceRow), dev);
                    else
                    {
                        // A serial missing from the map means the device is not bound to the grid,
                        // so there is nothing to repaint.
                        if (!__devices_to_handles.TryGetValue(dev.Serial, out var handle))
                            return;

                        try
                        {
                            __gridView.BeginSort();
                            __gridView.RefreshRow(handle);
                            // Footer totals cover every device, so any single change must redraw
                            // the footer too.
                            __gridView.InvalidateFooter();
                        }
                        finally
                        {
                            // EndSort sits in finally so the grid never stays with sorting
                            // suspended, even when RefreshRow throws.
                            __gridView.EndSort();
                        }
                    }
                }
            }
            catch
            {
            }

            #endregion
        }

        private void __refreshDeviceRow(PDeviceItem dev)
        {
            if (!__devices_to_handles.TryGetValue(dev.Serial, out var handle))
                return;

            try
            {
                __gridView.BeginSort();
                __gridView.RefreshRow(handle);
                __gridView.InvalidateFooter();
            }
            finally
            {
                __gridView.EndSort();
            }
        }

        void IDeviceLoader.AddMessage(string msg, string color)
        {
            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<string, string>(__addToLogMessages), msg, color);
                    else
                        __addToLogMessages(msg, color);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A line is a timestamp formatted dd-MM-yyyy HH:mm:ss followed directly by the message,
        /// and a newline goes before every line but the first. At the cap, the text up to and
        /// including the first newline is cut off before appending. For example, at 500 lines the
        /// oldest is dropped and the count stays 500.
        /// </summary>
        private void __addToLogMessages(string msg, string color)
        {
            if (msg == null)
                return;

            var col = __memoLogger.Text.Any()
                ? Environment.NewLine
                : string.Empty;
            var text = col +
                       (DateTime.Now.ToString($"dd-MM-yyyy HH:mm:ss") + msg);

            if (logItemsCount >= maxLogItems)
            {
                __memoLogger.Text =
                    __memoLogger.Text
                        .Substring(__memoLogger.Text.IndexOf(Environment.NewLine, StringComparison.Ordinal) +
                                   Environment.NewLine.Length) + text;
            }
            else
            {
                __memoLogger.Text += text;
                logItemsCount++;
            }

            // Putting the caret at the end and scrolling to it keeps the newest line in view.
            __memoLogger.SelectionStart = __memoLogger.Text.Length;
            __memoLogger.ScrollToCaret();
        }

        #endregion

        #region GridView

        private void __gridDevices_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles are not data rows, so there is no device to draw.
            if (e.RowHandle < 0)
                return;

            var item = __gridView.GetRow(e.RowHandle) as PDeviceItem;
            if (item == null)
                return;

            try
            {
                var column = e.Column;
                if (column == __gridProgress)
                {
                    var progress = item.Percent;
                    // At 0 or 100 percent no bar is drawn. Otherwise the width is proportional: in
                    // a 65-pixel cell at 40 percent, w = 65 × 40 / 100 = 26 pixels.
                    if (progress == 0 || progress == 100)
                        return;

                    var w = (int) (e.Bounds.Width * (double) item.Percent / 100);
                    if (w == 0)
                        return;

                    e.Graphics.FillRectangle(__progressColumnBackground, e.Bounds.Left, e.Bounds.Top, w, e.Bounds.Height);
                }
                else if (e.Column == __gridErrors)
                {
                    Image img = null;
                    // Only OK, Waiting and BillingDisabled have icons; any other state leaves the
                    // cell blank. The icon is centred horizontally and aligned to the top.
                    switch ((DeviceItemState) item.State)
                    {
                        case DeviceItemState.OK:
                            img = Resources.xee;
                            break;
                        case DeviceItemState.Waiting:
                            img = Resources.wyk;
                            break;
                        case DeviceItemState.BillingDisabled:
                            img = Resources.xer;
                            break;
                    }

                    if (img != null)
                        e.Graphics.DrawImageUnscaled(img, e.Bounds.Left + (e.Bounds.Width - img.Width) / 2,
                            e.Bounds.Top);
                }
            }
            catch
            {
            }
        }

        private void __gridView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // With no devices, every footer cell is blanked, including the serial count.
            if (__devices == null || !__devices.Any())
            {
                e.Info.DisplayText = "";
                return;
            }
            try
            {
                var column = e.Column;
                if (column == __gridProgress)
                {
                    var sum = __devices.Sum(x => x.Value.Expected);
                    if (sum > 0)
                    {
                        // Overall progress is total received over total expected, so each device
                        // is weighted by its size. For example, Recv 300 of Expected 1200 gives
                        // 25.0%. An expected total of zero or below shows nothing, which avoids
                        // dividing by zero.
                        var res = __devices.Sum(x => x.Value.Recv) / (double) sum * 100;
                        e.Info.DisplayText = res.ToString("F1") + "%";
                    }
                    else
                    {
                        e.Info.DisplayText = "";
                    }
                }
                else if (e.Column == __gridDisplaySize)
                {
                    // Overrides the column's summary text with the dictionary sum of RecvTotalKB,
                    // shown with one decimal place.
                    e.Info.DisplayText = __devices.Sum(x => x.Value.RecvTotalKB).ToString("F1");
                }
            }
            catch
            {
            }
        }

        private void __gridView_DoubleClick(object sender, EventArgs e)
        {
            // Acts on the focused row, which a double-click has just set.
            var list = (__gridView.GetFocusedRow() as PDeviceItem);
            if (list == null)
                return;

            // Module GUIDs are filtered with an IDeviceSelector test. Each matching module is then
            // run through ExecuteByAnotherProvider and given the device ID with SourceType.File;
            // the callback returns null.
            var modules = shell.GetModulesGuidArray(x => x is GarraTix.IDeviceSelector).
                Select((guid) => shell.GetModuleInfo(guid));
            foreach (var item in modules)
            {
                shell.ExecuteByAnotherProvider((shell) =>
                {
                    ((IDeviceSelector) shell.module).SetCurrentGroupOrDevice((IZennoDor) shell, list.ID, GarraTix.SourceType.File);
                    return null;
                }, item.GUID);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private GroupControl __groupHost;
        private GridView __gridView;
        private DevExpress.XtraGrid.Columns.GridColumn __gridSerial;
        private DevExpress.XtraGrid.Columns.GridColumn __gridReceived;
        private DevExpress.XtraGrid.Columns.GridColumn __gridProgress;
        private DevExpress.XtraGrid.Columns.GridColumn __gridDisplaySize;
        private DevExpress.XtraGrid.Columns.GridColumn __gridErrors;
        private MemoEdit __memoLogger;
        private DevExpress.XtraGrid.GridControl __gridDevices;
        private DevExpress.XtraGrid.Columns.GridColumn __gridName;
        private DevExpress.XtraGrid.Columns.GridColumn __gridStatus;
        private SplitterControl __splitter;

        /// <summary>
        /// Layout: the group fills the control, the grid fills the group, and a splitter with a
        /// read-only memo is docked at the bottom. The grid is read-only with a footer, and
        /// Received cells equal to 0 are shown in silver. The State column has no field, so
        /// CustomDrawCell draws it entirely. The draw, double-click and load handlers are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.__gridReceived = new DevExpress.XtraGrid.Columns.GridColumn();
            this.__groupHost = new DevExpress.XtraEditors.GroupControl();
            this.__gridDevices = new DevExpress.XtraGrid.GridControl();
            this.__gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.__gridStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.__gridName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.__gridSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.__gridProgress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.__gridDisplaySize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.__gridErrors = new DevExpress.XtraGrid.Columns.GridColumn();
            this.__splitter = new DevExpress.XtraEditors.SplitterControl();
            this.__memoLogger = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.__groupHost)).BeginInit();
            this.__groupHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.__gridDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.__gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.__memoLogger.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // __gridReceived
            // 
            this.__gridReceived.AppearanceCell.Options.UseTextOptions = true;
            this.__gridReceived.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.__gridReceived.AppearanceHeader.Options.UseTextOptions = true;
            this.__gridReceived.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.__gridReceived.Caption = "Received";
            this.__gridReceived.DisplayFormat.FormatString = "N0";
            this.__gridReceived.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.__gridReceived.FieldName = "Recv";
            this.__gridReceived.Name = "__gridReceived";
            this.__gridReceived.OptionsColumn.FixedWidth = true;
            this.__gridReceived.Visible = true;
            this.__gridReceived.VisibleIndex = 1;
            this.__gridReceived.Width = 60;
            // 
            // __groupHost
            // 
            this.__groupHost.CaptionImageOptions.Padding = new System.Windows.Forms.Padding(-8, 0, 0, 0);
            this.__groupHost.Controls.Add(this.__gridDevices);
            this.__groupHost.Controls.Add(this.__splitter);
            this.__groupHost.Controls.Add(this.__memoLogger);
            this.__groupHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.__groupHost.Location = new System.Drawing.Point(0, 0);
            this.__groupHost.Name = "__groupHost";
            this.__groupHost.Size = new System.Drawing.Size(494, 373);
            this.__groupHost.TabIndex = 0;
            // 
            // __gridDevices
            // 
            this.__gridDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.__gridDevices.Location = new System.Drawing.Point(2, 23);
            this.__gridDevices.MainView = this.__gridView;
            this.__gridDevices.Name = "__gridDevices";
            this.__gridDevices.Size = new System.Drawing.Size(490, 264);
            this.__gridDevices.TabIndex = 0;
            this.__gridDevices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.__gridView});
            // 
            // __gridView
            // 
            this.__gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.__gridStatus,
            this.__gridName,
            this.__gridSerial,
            this.__gridReceived,
            this.__gridProgress,
            this.__gridDisplaySize,
            this.__gridErrors});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Silver;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.__gridReceived;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = 0;
            this.__gridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.__gridView.GridControl = this.__gridDevices;
            this.__gridView.Name = "__gridView";
            this.__gridView.OptionsBehavior.Editable = false;
            this.__gridView.OptionsBehavior.ReadOnly = true;
            this.__gridView.OptionsView.ShowDetailButtons = false;
            this.__gridView.OptionsView.ShowFooter = true;
            this.__gridView.OptionsView.ShowGroupPanel = false;
            this.__gridView.OptionsView.ShowIndicator = false;
            this.__gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.__gridDevices_CustomDrawCell);
            this.__gridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.__gridView_CustomDrawFooterCell);
            this.__gridView.DoubleClick += new System.EventHandler(this.__gridView_DoubleClick);
            // 
            // __gridStatus
            // 
            this.__gridStatus.Caption = "Status";
            this.__gridStatus.FieldName = "StatusText";
            this.__gridStatus.Name = "__gridStatus";
            this.__gridStatus.Visible = true;
            this.__gridStatus.VisibleIndex = 6;
            this.__gridStatus.Width = 98;
            // 
            // __gridName
            // 
            this.__gridName.Caption = "Name";
            this.__gridName.FieldName = "Name";
            this.__gridName.Name = "__gridName";
            this.__gridName.Visible = true;
            this.__gridName.VisibleIndex = 5;
            this.__gridName.Width = 95;
            // 
            // __gridSerial
            // 
            this.__gridSerial.Caption = "Serial";
            this.__gridSerial.FieldName = "Serial";
            this.__gridSerial.Name = "__gridSerial";
            this.__gridSerial.OptionsColumn.FixedWidth = true;
            this.__gridSerial.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            this.__gridSerial.Visible = true;
            this.__gridSerial.VisibleIndex = 0;
            this.__gridSerial.Width = 80;
            // 
            // __gridProgress
            // 
            this.__gridProgress.AppearanceCell.Options.UseTextOptions = true;
            this.__gridProgress.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.__gridProgress.AppearanceHeader.Options.UseTextOptions = true;
            this.__gridProgress.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.__gridProgress.Caption = "Progress";
            this.__gridProgress.FieldName = "Percent";
            this.__gridProgress.Name = "__gridProgress";
            this.__gridProgress.OptionsColumn.FixedWidth = true;
            this.__gridProgress.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.__gridProgress.Visible = true;
            this.__gridProgress.VisibleIndex = 2;
            this.__gridProgress.Width = 65;
            // 
            // __gridDisplaySize
            // 
            this.__gridDisplaySize.AppearanceCell.Options.UseTextOptions = true;
            this.__gridDisplaySize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.__gridDisplaySize.AppearanceHeader.Options.UseTextOptions = true;
            this.__gridDisplaySize.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.__gridDisplaySize.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.__gridDisplaySize.Caption = "Size, KB";
            this.__gridDisplaySize.DisplayFormat.FormatString = "N0";
            this.__gridDisplaySize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.__gridDisplaySize.FieldName = "RecvTotalKB";
            this.__gridDisplaySize.Name = "__gridDisplaySize";
            this.__gridDisplaySize.OptionsColumn.FixedWidth = true;
            this.__gridDisplaySize.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "RecvTotalKB", "{0:N1}")});
            this.__gridDisplaySize.Visible = true;
            this.__gridDisplaySize.VisibleIndex = 3;
            this.__gridDisplaySize.Width = 70;
            // 
            // __gridErrors
            // 
            this.__gridErrors.AppearanceCell.Options.UseTextOptions = true;
            this.__gridErrors.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.__gridErrors.Caption = "State";
            this.__gridErrors.Name = "__gridErrors";
            this.__gridErrors.OptionsColumn.FixedWidth = true;
            this.__gridErrors.Visible = true;
            this.__gridErrors.VisibleIndex = 4;
            this.__gridErrors.Width = 22;
            // 
            // __splitter
            // 
            this.__splitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.__splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.__splitter.Location = new System.Drawing.Point(2, 287);
            this.__splitter.MinExtra = 40;
            this.__splitter.MinSize = 40;
            this.__splitter.Name = "__splitter";
            this.__splitter.Size = new System.Drawing.Size(490, 10);
            this.__splitter.TabIndex = 15;
            this.__splitter.TabStop = false;
            // 
            // __memoLogger
            // 
            this.__memoLogger.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.__memoLogger.Location = new System.Drawing.Point(2, 297);
            this.__memoLogger.Name = "__memoLogger";
            this.__memoLogger.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.__memoLogger.Properties.Appearance.Options.UseFont = true;
            this.__memoLogger.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.__memoLogger.Properties.ReadOnly = true;
            this.__memoLogger.Properties.UseReadOnlyAppearance = false;
            this.__memoLogger.Size = new System.Drawing.Size(490, 74);
            this.__memoLogger.TabIndex = 1;
            // 
            // OnlineDeviceProviderServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.__groupHost);
            this.Name = "OnlineDeviceProviderServer";
            this.Size = new System.Drawing.Size(494, 373);
            this.Load += new System.EventHandler(this.OnlineDeviceProviderServer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.__groupHost)).EndInit();
            this.__groupHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.__gridDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.__gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.__memoLogger.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
