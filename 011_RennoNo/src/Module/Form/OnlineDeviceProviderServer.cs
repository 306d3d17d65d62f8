/*
 * Shows the devices of an online server in a read-only grid with a progress bar per row and a
 * total in the footer, and below a movable splitter a log capped at 2000 entries. Callers on any
 * thread push data through Initialize, SetItems, AddLog and the name, role and version properties,
 * which move work onto the UI thread with Invoke or BeginInvoke. Initialize, SetItems and AddLog
 * return quietly while the handle is missing or the control is disposing. SetItems rebuilds both
 * the bound list and a dictionary keyed by serial, which the indexer, the footer and the log
 * double-click read. Double-clicking a device row, or a log row for a loaded file, passes the
 * device Guid to each module the shell provider reports as a device selector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.Properties;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ServerProtocol;

namespace RennoNo.Module.Form
{
    /// <summary>
    /// Представляет GUI-реализацию провайдера для получения данных с устройств, подсоединённых к серверу или к интернет-шлюзу.
    /// </summary>
    public class OnlineDeviceProviderServer : UserControl, IOnlineDeviceProviderServer
    {
        /// <summary>
        /// Upper bound on retained log rows; AddLog drops the oldest rows once the count goes above
        /// it.
        /// </summary>
        private const int MaxLogMessagesCount = 2000;
        /// <summary>
        /// Evaluates to 60 and is passed to the colour mixer in gridView_RowCellStyle when fading
        /// rows of obsolete devices.
        /// </summary>
        private const int mixingPercent = 100 - 40;

        /// <summary>
        /// Провайдер управляющего экрана, отвечающего за группу экранов этого менеджера загрузки.
        /// </summary>
        public IZennoDor ShellProvider;

        /// <summary>
        /// Alpha 48 of 255 keeps the tint faint, so the cell text stays readable on error rows;
        /// warningColor below uses the same alpha.
        /// </summary>
        private static readonly Color errorColor = Color.FromArgb(48, Color.Red);
        private static readonly Color warningColor = Color.FromArgb(48, Color.Yellow);
        /// <summary>
        /// Items for the log's level lookup; OnlineDeviceProviderServer_Load binds them to
        /// lueMessageLevel as its data source.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] str_MessageLevels = new LookUpEditItem[]
        {
            new LookUpEditItem(MessageLevel.Information, A.g.kd(19328)),
            new LookUpEditItem(MessageLevel.Warning, A.g.kd(746)),
            new LookUpEditItem(MessageLevel.Error, A.g.kd(19351)),
        };
        /// <summary>
        /// Caption of the disabled billing state added to riMessageLevel by FillBillingStates.
        /// </summary>
        [Translatable]
        public string str_DisabledByBillingSystem = A.g.kd(19362);
        [Translatable]
        public string str_Enabled = A.g.kd(19415);
        /// <summary>
        /// Semi-transparent brush for the filled share of the progress bar that
        /// _GridView1_CustomDrawCell paints.
        /// </summary>
        private readonly Brush doneBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));
        /// <summary>
        /// Bound to gridControl. gridView_CustomColumnDisplayText indexes it by list-source row
        /// index, so it must stay the same instance as the grid's DataSource.
        /// </summary>
        private BindingList<PDeviceItem> list;
        /// <summary>
        /// Data source of gcLog, set in the constructor; AddLog appends to it and trims it, and
        /// ClearLog empties it.
        /// </summary>
        private readonly BindingList<MainLogMessageEventArgsBase> logMessages = new BindingList<MainLogMessageEventArgsBase>();
        /// <summary>
        /// Built from list by SetItems and keyed by PDeviceItem.Serial; stays null until the first
        /// successful SetItems, which the indexer, GetItems and the footer code allow for.
        /// </summary>
        private Dictionary<int, PDeviceItem> deviceItemsById;
        private LoaderState inProgress;
        private string displayname;
        private string role;
        private Version serverVersion;
        private bool displayRole;
        private bool displayServerVersion;
        /// <summary>
        /// These three flags are true while user-driven changes should be forwarded as events.
        /// SetColumnsPositions, SetColumnWidth and SplitterPosition clear them while they apply
        /// values, so their own changes are not echoed back to subscribers.
        /// </summary>
        bool ignoreColumnPositionChanged = true;
        bool ignoreColumnWidthChanged = true;
        bool ignoreSplitterMoved = true;
        /// <summary>
        /// Backing delegates for the custom event accessors below; the On* methods copy them to a
        /// local before invoking.
        /// </summary>
        private EventHandler splitterMoved;
        private EventHandler<ColumnPositionChangedEventArgs> columnPositionChanged;
        private EventHandler<ColumnWidthChangedEventsArgs> columnWidthChanged;
        private DevExpress.XtraTab.XtraTabPage parentTabPage;
        private string host;
        private string userRights;
        private int progress;
        private IOnlineInfoProgress onlineInfoProgress;

        /// <summary>
        /// Создаёт новый экземпляр класса.
        /// </summary>
        public OnlineDeviceProviderServer()
        {
            // Must run first: every control referenced below is created here.
            InitializeComponent();
            // In the designer none of the runtime setup below is applied.
            if (DesignMode) return;

            // Hides the reset button's layout item, so config_Button_ResetClick runs only if this
            // item is made visible again.
            config_LayoutControlItem_Reset.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            gcLog.DataSource = logMessages;
            var warning = collectionImages.Images.Add(Resources.Warning);
        }

        /// <summary>
        /// Событие, посылаемое при перемещеннии разделителя панелей управления и таблиц
        /// </summary>
        public event EventHandler SplitterMoved
        {
            // Lock-free subscribe: the loop combines the handler into a snapshot and publishes it
            // with CompareExchange. If another thread replaced the field in the meantime, the
            // snapshot no longer matches and the loop retries, so no concurrent subscription is
            // lost.
            add
            {
                EventHandler prev, current;
                do
                {
                    prev = splitterMoved;
                    current = (EventHandler)Delegate.Combine(prev, value);
                }
                while (prev != System.Threading.Interlocked.CompareExchange(ref splitterMoved, current, prev));
            }
            // Same retry loop as add, with Delegate.Remove in place of Combine.
            remove
            {
                EventHandler prev, current;
                do
                {
                    prev = splitterMoved;
                    current = (EventHandler)Delegate.Remove(prev, value);
                }
                while (prev != System.Threading.Interlocked.CompareExchange(ref splitterMoved, current, prev));
            }
        }

        /// <summary>
        /// Событие, посылаемое при смене позиций столбцов в таблице.
        /// </summary>
        public event EventHandler<ColumnPositionChangedEventArgs> ColumnsPositionsChanged
        {
            // Same lock-free retry pattern as SplitterMoved.
            add
            {
                EventHandler<ColumnPositionChangedEventArgs> prev, current;
                do
                {
                    prev = columnPositionChanged;
                    current = (EventHandler<ColumnPositionChangedEventArgs>)Delegate.Combine(prev, value);
                }
                while (prev != System.Threading.Interlocked.CompareExchange(ref columnPositionChanged, current, prev));
            }
            remove
            {
                EventHandler<ColumnPositionChangedEventArgs> prev, current;
                do
                {
                    prev = columnPositionChanged;
                    current = (EventHandler<ColumnPositionChangedEventArgs>)Delegate.Remove(prev, value);
                }
                while (prev != System.Threading.Interlocked.CompareExchange(ref columnPositionChanged, current, prev));
            }
        }

        /// <summary>
        /// Событие, посылаемое при изменении ширины столбца в таблице.
        /// </summary>
        public event EventHandler<ColumnWidthChangedEventsArgs> ColumnWidthChanged
        {
            // Same lock-free retry pattern as SplitterMoved.
            add
            {
                EventHandler<ColumnWidthChangedEventsArgs> prev, current;
                do
                {
                    prev = columnWidthChanged;
                    current = (EventHandler<ColumnWidthChangedEventsArgs>)Delegate.Combine(prev, value);
                }
                while (prev != System.Threading.Interlocked.CompareExchange(ref columnWidthChanged, current, prev));
            }
            remove
            {
                EventHandler<ColumnWidthChangedEventsArgs> prev, current;
                do
                {
                    prev = columnWidthChanged;
                    current = (EventHandler<ColumnWidthChangedEventsArgs>)Delegate.Remove(prev, value);
                }
                while (prev != System.Threading.Interlocked.CompareExchange(ref columnWidthChanged, current, prev));
            }
        }

        /// <summary>
        /// Расстояние от границы панелей до верхнего края.
        /// </summary>
        public int SplitterPosition
        {
            get { return config_Splitter.SplitterPosition; }
            set
            {
                // Clearing the flag makes control_SplitterMoved skip any SplitterMoved raised by
                // this assignment, so restoring a saved position is not reported back as a user
                // move.
                ignoreSplitterMoved = false;
                config_Splitter.SplitterPosition = value;
                ignoreSplitterMoved = true;
            }
        }

        /// <summary>
        /// Название, отведённое для провайдера данных. Транслируется на стороне сервера.
        /// </summary>
        public string DisplayName
        {
            get { return displayname; }
            set
            {
                // The field is stored before marshalling, so the queued ApplyDisplayName reads
                // whatever value is current when it runs. Two quick sets both end up showing the
                // later value.
                displayname = value;
                // BeginInvoke does not wait, so the caption may update after the setter has
                // returned.
                if (InvokeRequired)
                    BeginInvoke(new Action(() => { ApplyDisplayName(); }));
                else
                    ApplyDisplayName();
            }
        }

        /// <summary>
        /// Вкладка в наборе TabControl, в котором расположен, если расположен.
        /// </summary>
        public DevExpress.XtraTab.XtraTabPage ParentTabPage
        {
            get { return parentTabPage; }
            set
            {
                parentTabPage = value;
            }
        }

        /// <summary>
        /// Хост сервера AutoGRAPH, с которым установлено соединения (или попытка соединения).
        /// </summary>
        public string Host
        {
            get { return host; }
            set
            {
                // Stored only; this control does not display it.
                host = value;
            }
        }

        /// <summary>
        /// Роль, или идентификатор пользователя, выполнившего вход без пароля.
        /// </summary>
        public string Role
        {
            get { return role; }
            set
            {
                role = value;
                // ApplyRole also depends on displayRole, so DisplayRole's setter calls it as well.
                if (InvokeRequired)
                    BeginInvoke(new Action(() => { ApplyRole(); }));
                else
                    ApplyRole();
            }
        }

        /// <summary>
        /// Версия сервера.
        /// </summary>
        public Version ServerVersion
        {
            get { return serverVersion; }
            set
            {
                serverVersion = value;
                // ApplyServerVersion also depends on displayServerVersion, so
                // DisplayServerVersion's setter calls it as well.
                if (InvokeRequired)
                    BeginInvoke(new Action(() => { ApplyServerVersion(); }));
                else
                    ApplyServerVersion();
            }
        }

        /// <summary>
        /// Отображать роль?
        /// </summary>
        public bool DisplayRole
        {
            get { return displayRole; }
            set
            {
                displayRole = value;
                if (InvokeRequired)
                    BeginInvoke(new Action(() => { ApplyRole(); }));
                else
                    ApplyRole();
            }
        }

        /// <summary>
        /// Отображать ли версию сервера?
        /// </summary>
        public bool DisplayServerVersion
        {
            get { return displayServerVersion; }
            set
            {
                displayServerVersion = value;
                if (InvokeRequired)
                    BeginInvoke(new Action(() => { ApplyServerVersion(); }));
                else
                    ApplyServerVersion();
            }
        }

        /// <summary>
        /// Текущие права доступа.
        /// </summary>
        public string UserRights
        {
            get { return userRights; }
            // Read only by config_Button_ResetClick, which appends it to the message it shows.
            set { userRights = value; }
        }

        /// <summary>
        /// Процент загрузки.
        /// </summary>
        public int Progress
        {
            get { return progress; }
            // Stored only; this control draws progress from PDeviceItem.Percent, not from this
            // value.
            set { progress = value; }
        }

        /// <summary>
        /// Включает или отключает отображения заголовка GroupControl'a.
        /// </summary>
        public bool ShowCaption
        {
            get { return config_GroupControl.ShowCaption; }
            set { config_GroupControl.ShowCaption = value; }
        }

        /// <summary>
        /// Панель, виртуализирующая информацию о сервере и его текущей работе в собственном управляющем экране.
        /// </summary>
        public IOnlineInfoProgress ParentPanel
        {
            // InProgress tests this value against XtraTabPage to decide where the loading image
            // goes.
            get { return onlineInfoProgress; }
            set { onlineInfoProgress = value; }
        }

        /// <summary>
        /// Информация об устройстве с указанным серийным номером.
        /// </summary>
        /// <param name="serial">Серийный номер устройства.</param>
        /// <returns></returns>
        public PDeviceItem this[int serial]
        {
            get
            {
                PDeviceItem device = null;
                // Copies the reference to a local, so a SetItems that replaces the dictionary
                // between the null check and the lookup cannot cause a null dereference. Returns
                // null when there are no items yet or the serial is unknown.
                var d = deviceItemsById;
                if (d != null) d.TryGetValue(serial, out device);
                return device;
            }
        }

        /// <summary>
        /// Текущее состояние загрузителя.
        /// </summary>
        public LoaderState InProgress
        {
            get { return inProgress; }
            set
            {
                // Stored before the handle checks, so the getter reports the new state even when
                // nothing can be drawn yet.
                inProgress = value;
                try
                {
                    if (Disposing || !IsHandleCreated)
                        return;
                    // Invoke waits for the UI thread. SetInProgress assigns the property again
                    // there, and that second pass takes the else branch.
                    if (InvokeRequired)
                        Invoke(new Action<LoaderState>(SetInProgress), value);
                    else
                    {
                        // Only Loading shows an image; every other state sets null, which removes
                        // an image shown before.
                        Image img = null;
                        if (value == LoaderState.Loading)
                            img = Resources.LoadingSmall;
                        // When ParentPanel is a tab page, the image goes on the tab; otherwise it
                        // goes on this control's own group caption.
                        var parent1 = ParentPanel as DevExpress.XtraTab.XtraTabPage;
                        if (parent1 != null)
                            parent1.Image = img;
                        else
                            config_GroupControl.CaptionImage = img;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Adds the billing states to riMessageLevel: Enabled with image index -1 (no image) and
        /// DisabledByBillingSystem with image 0 of collectionImages.
        /// </summary>
        private void FillBillingStates()
        {
            riMessageLevel.Items.Add(str_Enabled, BillingState.Enabled, -1);
            var disabled = riMessageLevel.Items.Add(str_DisabledByBillingSystem, BillingState.DisabledByBillingSystem, 0);
        }

        /// <summary>
        /// Инициализирует провайдера и связанные с ним элементы дизайна.
        /// </summary>
        /// <param name="displayName">Отображаемое в элементах дизайна имя.</param>
        /// <param name="deviceItems">Информация об устройствах, подключенных к серверу.</param>
        /// <param name="role">Роль, или идентификатор пользователя, выполнившего вход без пароля.</param>
        /// <param name="serverVersion">Версия сервера.</param>
        /// <param name="userRights">Текущие права доступа.</param>
        public void Initialize(string displayName, IEnumerable<PDeviceItem> deviceItems, string role, Version serverVersion, string userRights)
        {
            // Unlike the property setters, this drops the whole call while no handle exists, so
            // values passed before the control is shown are lost.
            if (Disposing || !IsHandleCreated)
                return;
            // Posts all five assignments as one delegate, so they run in this order on the UI
            // thread. The setters inside it then take their direct branches.
            if (InvokeRequired)
                BeginInvoke(new Action(() =>
                {
                    this.DisplayName = displayName;
                    this.SetItems(deviceItems);
                    this.Role = role;
                    this.ServerVersion = serverVersion;
                    this.UserRights = userRights;
                }));
            else
            {
                this.DisplayName = displayName;
                this.SetItems(deviceItems);
                this.Role = role;
                this.ServerVersion = serverVersion;
                this.UserRights = userRights;
            }
        }

        /// <summary>
        /// Упаковывает информацию об устройствах онлайн-сервера в массив элементов.
        /// </summary>
        /// <returns>Массив элементов; пустой, если информации об устройствах нет.</returns>
        public PDeviceItem[] GetItems()
        {
            // Returns a fresh array each time; it is empty before the first SetItems, and its
            // order follows the dictionary, not the grid.
            return deviceItemsById?.Values.ToArray() ?? new PDeviceItem[0];
        }

        /// <summary>
        /// Синхронизирует информацию об устройствах онлайн-сервера.
        /// </summary>
        /// <param name="items">Информация об устройствах, подключенных к серверу.</param>
        public void SetItems(IEnumerable<PDeviceItem> items)
        {
            try
            {
                // Calls made before the handle exists are dropped, not queued.
                if (Disposing || !IsHandleCreated)
                    return;
                if (InvokeRequired)
                    BeginInvoke(new Action(() => { SetItems(items); }));
                else
                {
                    // A null items throws here, and the outer catch swallows it.
                    list = new BindingList<PDeviceItem>(items.ToList());
                    // A duplicate Serial makes ToDictionary throw. The outer catch swallows it,
                    // leaving list replaced while the dictionary and the grid keep their previous
                    // contents.
                    this.deviceItemsById = list.ToDictionary(x => x.Serial);
                    foreach (var item in list)
                        item.SynchronizeInvoke = this;
                    try
                    {
                        gridControl.BeginUpdate();
                        // The scroll position and focused row are saved before rebinding and
                        // restored after it. They are restored as handles, so after a change in
                        // rows they may point at a different device.
                        var topRowIndex = gridView.TopRowIndex;
                        var focusedRowHandle = gridView.FocusedRowHandle;
                        // Setting null first forces the grid to rebind even when the new list is
                        // set the same way as the old one.
                        gridControl.DataSource = null;
                        gridControl.DataSource = list;
                        gridView.TopRowIndex = topRowIndex;
                        gridView.FocusedRowHandle = focusedRowHandle;
                    }
                    catch { }
                    finally { gridControl.EndUpdate(); }
                }
            }
            catch { }
        }

        /// <summary>
        /// добавляет информацию о событии в лог.
        /// </summary>
        /// <param name="message"></param>
        public void AddLog(MainLogMessageEventArgsBase message)
        {
            // A null message is ignored before any thread check.
            if (message == null)
                return;
            try
            {
                if (Disposing || !IsHandleCreated)
                    return;
                if (InvokeRequired)
                {
                    // Runs synchronously, so the caller waits until the row is in the grid.
                    Invoke(new Action(() => { AddLog(message); }));
                    return;
                }

                logMessages.Add(message);
                // Auto-follow: the row at Count-2 was the last one before this Add. If focus sat
                // on it, focus moves to the new last row; a user who has moved focus elsewhere
                // stays put.
                if (gridViewLog.FocusedRowHandle == gridViewLog.GetRowHandle(logMessages.Count - 2))
                    gridViewLog.FocusedRowHandle = gridViewLog.GetRowHandle(logMessages.Count - 1);
                // Trims from the front, the oldest entry. For example, the 2001st message removes
                // one row and brings the count back to 2000.
                while (logMessages.Count > MaxLogMessagesCount)
                    logMessages.RemoveAt(0);
            }
            catch { }
        }

        /// <summary>
        /// Очищает лог.
        /// </summary>
        public void ClearLog()
        {
            // Unlike AddLog, this has no thread marshalling or handle check, so it must be called
            // on the UI thread.
            logMessages.Clear();
        }

        /// <summary>
        /// Устанавливает позиции и размеры столбцов в grid'е.
        /// </summary>
        public void SetColumnsPositions(Dictionary<string, int> columnsPositions)
        {
            // Columns are matched by Name; columns whose name is not in the dictionary keep their
            // current VisibleIndex, and keys that match no column are ignored.
            if (columnsPositions == null) return;
            ignoreColumnPositionChanged = false;
            foreach (GridColumn col in this.gridView.Columns)
            {
                int position;
                if (columnsPositions.TryGetValue(col.Name, out position))
                    col.VisibleIndex = position;
            }
            ignoreColumnPositionChanged = true;
        }

        /// <summary>
        /// Устанавливает ширину столбца с указанным именем.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="width"></param>
        public void SetColumnWidth(string columnName, int width)
        {
            // Only the first column with a matching Name is resized; an unknown name changes
            // nothing.
            ignoreColumnWidthChanged = false;
            foreach (GridColumn col in this.gridView.Columns)
                if (col.Name == columnName)
                {
                    col.Width = width;
                    break;
                }
            ignoreColumnWidthChanged = true;
        }

        /// <summary>
        /// Requires ShellProvider to be set. The callback calls SelectDevice on each matching
        /// module and returns null as its result.
        /// </summary>
        private void ShowDevice(Guid deviceGuid)
        {
            foreach (var module in ShellProvider.GetModulesGuidArray(m => m is IDeviceSelector))
                ShellProvider.ExecuteByAnotherProvider(m => { ((IDeviceSelector)m.module).SelectDevice(deviceGuid); return null; }, module);
        }

        private void OnlineDeviceProviderServer_Load(object sender, EventArgs e)
        {
            // Repeats what ApplyDisplayName does, for a name assigned before the group control
            // existed.
            config_GroupControl.Text = DisplayName;
            FillBillingStates();
            this.lueMessageLevel.DataSource = this.str_MessageLevels;
        }

        private void config_Button_ResetClick(object sender, EventArgs e)
        {
            // The dialog result is not used; the box only shows the text followed by the current
            // rights on a new line.
            DialogResult result = XtraMessageBox.Show(this, A.g.kd(17434) + Environment.NewLine + userRights);

        }

        void control_DoubleClick(object sender, EventArgs e)
        {
            // Uses the focused row, not the row under the cursor, so a double-click on a header or
            // an empty area acts on the focused device.
            var control = gridView.GetFocusedRow() as PDeviceItem;
            if (control != null)
                ShowDevice(control.Guid);
        }

        void control_SplitterMoved(object sender, EventArgs e)
        {
            // Forwards only splitter moves made while SplitterPosition is not being set from code.
            if (ignoreSplitterMoved)
                OnSplitterMoved();
        }

        void _GridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles are group and special rows, which have no device behind them.
            if (e.RowHandle < 0) return;

            if (e.Column != this.grid_colSize)
                return;

            var item = this.gridView.GetRow(e.RowHandle) as PDeviceItem;
            if (item == null)
                return;
            try
            {
                // No bar is drawn at 0 or 100, so finished and untouched rows show plain text.
                if (item.Percent == 0 || item.Percent == 100) 
                    return;

                // Bar width is a share of the cell width. For example, an 87 px cell at Percent 40
                // gives (int)(34.8) = 34 px; at Percent 1 the width truncates to 0, and the method
                // returns without drawing.
                var w = (int)(e.Bounds.Width * item.Percent / 100.0);
                if (w == 0)
                    return;

                e.Graphics.FillRectangle(doneBrush, e.Bounds.Left, e.Bounds.Top, w, e.Bounds.Height);
            }
            catch { }
        }

        void _GridView1_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // With no devices, the size footer is blanked instead of showing a total.
            if (deviceItemsById == null || !deviceItemsById.Any())
            {
                e.Info.DisplayText = "";
                return;
            }
            try
            {
                if (e.Column == this.grid_colSize)
                {
                    // Overall progress is weighted by bytes, not an average of row percentages.
                    // For example, Expected 100 and 300 with Received 50 and 50 give 100/400*100 =
                    // 25.
                    int expectedTotal = deviceItemsById.Sum(x => x.Value.Expected);
                    if (expectedTotal > 0)
                    {
                        var percent = (double)deviceItemsById.Sum(x => x.Value.Received) / expectedTotal * 100.0;
                        e.Info.DisplayText = percent.ToString(A.g.kd(17459)) + A.g.kd(17464);
                    }
                    else
                        e.Info.DisplayText = 100.ToString(A.g.kd(17459)) + A.g.kd(17464);
                }
            }
            catch { }
        }

        private void _GridView1_ColumnPositionChanged(object sender, EventArgs e)
        {
            // Sends the whole map of column name to VisibleIndex, the same shape
            // SetColumnsPositions accepts, so a saved map can be replayed.
            if (ignoreColumnPositionChanged)
                OnColumnPositionChanged(new ColumnPositionChangedEventArgs(
                    this.gridView.Columns.ToDictionary(x => x.Name, y => y.VisibleIndex)));
        }

        private void _GridView1_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            // Reports only the resized column's name and width, matching SetColumnWidth's
            // parameters.
            if (ignoreColumnWidthChanged)
                OnColumnWidthChanged(new ColumnWidthChangedEventsArgs(e.Column.Name, e.Column.Width));
        }

        private void gridViewLog_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0) 
                return;

            var gridView = sender as GridView;
            // Selected rows keep the selection colours, so the tint does not hide them.
            if (gridView.IsRowSelected(e.RowHandle)) 
                return;

            var message = this.gridViewLog.GetRow(e.RowHandle) as MainLogMessageEventArgsBase;
            if (message == null)
                return;

            // Information rows keep the default background.
            if (message.Level == MessageLevel.Error)
            {
                e.Appearance.BackColor = errorColor;
            }
            else if (message.Level == MessageLevel.Warning)
            {
                e.Appearance.BackColor = warningColor;
            }
        }

        private void gridViewLog_DoubleClick(object sender, EventArgs e)
        {
            // Assumes the DoubleClick arguments are DXMouseEventArgs, so the cursor location can
            // be read.
            var mouseEventArgs = (e as DXMouseEventArgs);
            // Only log entries of type FileLoadedLogMessageEventArgs lead to a device; other rows
            // end the handler here.
            var message = (sender as GridView).GetRowByPoint(mouseEventArgs.Location) as FileLoadedLogMessageEventArgs;
            if (message == null)
                return;
            PDeviceItem device = null;
            // A serial not found among the current devices does nothing.
            if (!deviceItemsById.TryGetValue(message.DeviceSerialNumber, out device))
                return;

            ShowDevice(device.Guid);
            // Marks the click handled, so the grid does not run its own double-click handling as
            // well.
            mouseEventArgs.Handled = true;
        }

        #region Overrides

        /// <summary>
        /// Вызывает событие, посылаемое при перемещеннии разделителя панелей управления и таблиц
        /// </summary>
        protected virtual void OnSplitterMoved()
        {
            // The handler is copied to a local, so an unsubscribe on another thread between the
            // check and the call cannot make it null.
            var handler = splitterMoved;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Вызывает событие, посылаемое при смене позиций столбцов в таблице.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnColumnPositionChanged(ColumnPositionChangedEventArgs e)
        {
            var handler = columnPositionChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Вызывает событие, посылаемое при изменении ширины столбца в таблице.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnColumnWidthChanged(ColumnWidthChangedEventsArgs e)
        {
            var handler = columnWidthChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion // Overrides

        private void ApplyDisplayName()
        {
            // The tab text is kept in sync with the group caption when the control sits inside a
            // tab.
            config_GroupControl.Text = displayname;
            if (ParentTabPage != null)
                ParentTabPage.Text = displayname;
        }

        private void ApplyRole()
        {
            config_Label_Role.Text = role;
            // The role row is shown only when the role has non-whitespace text and DisplayRole is
            // set.
            this.config_LayoutControlItem_Role.Visibility = !string.IsNullOrWhiteSpace(role) && displayRole 
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always 
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void ApplyServerVersion()
        {
            config_Label_ServerVersion.Text = serverVersion?.ToString();
            var layoutControlIte = config_LayoutControlItem_ServerVersion;
            var emptyItem = config_Empty_Version;
            // Hidden when there is no version or display is turned off. The empty spacer next to
            // the version label gets the same visibility, so the two are always shown or hidden
            // together.
            var visibility0 = serverVersion == null || !displayServerVersion ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            var visibility1 = visibility0;
            
            emptyItem.Visibility = visibility0;
            layoutControlIte.Visibility = visibility1;
        }

        /// <summary>
        /// Чистит ресурсы, используемые элементом.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, including collectionImages, before base disposal.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineDeviceProviderServer));
            this.gridColumnPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.config_GroupControl = new DevExpress.XtraEditors.GroupControl();
            this.config_Splitter = new DevExpress.XtraEditors.SplitContainerControl();
            this.config_LayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.config_Button_Reset = new DevExpress.XtraEditors.SimpleButton();
            this.config_Label_ServerVersion = new DevExpress.XtraEditors.LabelControl();
            this.config_Label_Role = new DevExpress.XtraEditors.LabelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grid_colShellMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riMessageLevel = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.collectionImages = new DevExpress.Utils.ImageCollection(this.components);
            this.grid_colProcessedFiles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grid_colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grid_colDeveceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grid_colReceived = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grid_colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWarning = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDonePercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.config_LayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.config_LayoutControlItem_GridControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.config_LayoutControlItem_Role = new DevExpress.XtraLayout.LayoutControlItem();
            this.config_LayoutControlItem_ServerVersion = new DevExpress.XtraLayout.LayoutControlItem();
            this.config_Empty_Version = new DevExpress.XtraLayout.EmptySpaceItem();
            this.config_LayoutControlItem_Reset = new DevExpress.XtraLayout.LayoutControlItem();
            this.gcLog = new DevExpress.XtraGrid.GridControl();
            this.gridViewLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lueMessageLevel = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colMessageLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.config_GroupControl)).BeginInit();
            this.config_GroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.config_Splitter)).BeginInit();
            this.config_Splitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControl)).BeginInit();
            this.config_LayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riMessageLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_Role)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_ServerVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_Empty_Version)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_Reset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMessageLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riMemoEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumnPercent
            // 
            this.gridColumnPercent.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnPercent.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnPercent.Caption = A.g.kd(17469);
            this.gridColumnPercent.DisplayFormat.FormatString = A.g.kd(17494);
            this.gridColumnPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnPercent.FieldName = A.g.kd(17499);
            this.gridColumnPercent.Name = A.g.kd(17524);
            this.gridColumnPercent.OptionsColumn.AllowFocus = false;
            this.gridColumnPercent.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnPercent.Width = 70;
            // 
            // config_GroupControl
            // 
            this.config_GroupControl.CaptionImageOptions.Padding = new System.Windows.Forms.Padding(-8, 0, 0, 0);
            this.config_GroupControl.Controls.Add(this.config_Splitter);
            this.config_GroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.config_GroupControl.Location = new System.Drawing.Point(0, 0);
            this.config_GroupControl.Name = A.g.kd(17563);
            this.config_GroupControl.Size = new System.Drawing.Size(416, 332);
            this.config_GroupControl.TabIndex = 0;
            // 
            // config_Splitter
            // 
            this.config_Splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.config_Splitter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.config_Splitter.Horizontal = false;
            this.config_Splitter.Location = new System.Drawing.Point(2, 20);
            this.config_Splitter.Name = A.g.kd(17588);
            this.config_Splitter.Panel1.Controls.Add(this.config_LayoutControl);
            this.config_Splitter.Panel2.Controls.Add(this.gcLog);
            this.config_Splitter.Size = new System.Drawing.Size(412, 310);
            this.config_Splitter.SplitterPosition = 169;
            this.config_Splitter.TabIndex = 4;
            this.config_Splitter.SplitterMoved += new System.EventHandler(this.control_SplitterMoved);
            // 
            // config_LayoutControl
            // 
            this.config_LayoutControl.AllowCustomization = false;
            this.config_LayoutControl.Controls.Add(this.config_Button_Reset);
            this.config_LayoutControl.Controls.Add(this.config_Label_ServerVersion);
            this.config_LayoutControl.Controls.Add(this.config_Label_Role);
            this.config_LayoutControl.Controls.Add(this.gridControl);
            this.config_LayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.config_LayoutControl.Location = new System.Drawing.Point(0, 0);
            this.config_LayoutControl.Name = A.g.kd(17631);
            this.config_LayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(952, 563, 685, 500);
            this.config_LayoutControl.Root = this.config_LayoutControlGroup;
            this.config_LayoutControl.Size = new System.Drawing.Size(412, 169);
            this.config_LayoutControl.TabIndex = 1;
            this.config_LayoutControl.Text = A.g.kd(3684);
            // 
            // config_Button_Reset
            // 
            this.config_Button_Reset.Location = new System.Drawing.Point(394, 2);
            this.config_Button_Reset.Name = A.g.kd(17666);
            this.config_Button_Reset.Size = new System.Drawing.Size(16, 13);
            this.config_Button_Reset.StyleController = this.config_LayoutControl;
            this.config_Button_Reset.TabIndex = 6;
            this.config_Button_Reset.Click += new System.EventHandler(this.config_Button_ResetClick);
            // 
            // config_Label_ServerVersion
            // 
            this.config_Label_ServerVersion.Location = new System.Drawing.Point(390, 2);
            this.config_Label_ServerVersion.Name = A.g.kd(17695);
            this.config_Label_ServerVersion.Size = new System.Drawing.Size(0, 13);
            this.config_Label_ServerVersion.StyleController = this.config_LayoutControl;
            this.config_Label_ServerVersion.TabIndex = 5;
            // 
            // config_Label_Role
            // 
            this.config_Label_Role.Location = new System.Drawing.Point(32, 2);
            this.config_Label_Role.Name = A.g.kd(17748);
            this.config_Label_Role.Size = new System.Drawing.Size(276, 13);
            this.config_Label_Role.StyleController = this.config_LayoutControl;
            this.config_Label_Role.TabIndex = 5;
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Location = new System.Drawing.Point(0, 17);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(0);
            this.gridControl.Name = A.g.kd(17783);
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riMessageLevel});
            this.gridControl.Size = new System.Drawing.Size(412, 152);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grid_colShellMessage,
            this.grid_colProcessedFiles,
            this.grid_colTotal,
            this.grid_colDeveceName,
            this.grid_colReceived,
            this.grid_colSize,
            this.gridColumnWarning,
            this.gridColumnSerialNumber,
            this.gridColumnPercent,
            this.gridColumnDonePercent});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Silver;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.gridColumnPercent;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = 0;
            this.gridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = A.g.kd(17822);
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this._GridView1_CustomDrawCell);
            this.gridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this._GridView1_CustomDrawFooterCell);
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this._GridView1_ColumnWidthChanged);
            this.gridView.ColumnPositionChanged += new System.EventHandler(this._GridView1_ColumnPositionChanged);
            this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView_CustomColumnDisplayText);
            this.gridView.DoubleClick += new System.EventHandler(this.control_DoubleClick);
            // 
            // grid_colShellMessage
            // 
            this.grid_colShellMessage.AppearanceCell.Options.UseTextOptions = true;
            this.grid_colShellMessage.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.grid_colShellMessage.Caption = A.g.kd(3684);
            this.grid_colShellMessage.ColumnEdit = this.riMessageLevel;
            this.grid_colShellMessage.FieldName = A.g.kd(7982);
            this.grid_colShellMessage.ImageOptions.Image = global::RennoNo.Properties.Resources.Warning;
            this.grid_colShellMessage.MaxWidth = 100;
            this.grid_colShellMessage.Name = A.g.kd(15075);
            this.grid_colShellMessage.OptionsColumn.AllowFocus = false;
            this.grid_colShellMessage.OptionsColumn.AllowMove = false;
            this.grid_colShellMessage.OptionsColumn.AllowShowHide = false;
            this.grid_colShellMessage.OptionsColumn.FixedWidth = true;
            this.grid_colShellMessage.Visible = true;
            this.grid_colShellMessage.VisibleIndex = 0;
            this.grid_colShellMessage.Width = 20;
            // 
            // riMessageLevel
            // 
            this.riMessageLevel.AutoHeight = false;
            this.riMessageLevel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riMessageLevel.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.riMessageLevel.Name = A.g.kd(17855);
            this.riMessageLevel.SmallImages = this.collectionImages;
            // 
            // collectionImages
            // 
            this.collectionImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(A.g.kd(17922))));
            // 
            // grid_colProcessedFiles
            // 
            this.grid_colProcessedFiles.Caption = A.g.kd(17989);
            this.grid_colProcessedFiles.DisplayFormat.FormatString = A.g.kd(18002);
            this.grid_colProcessedFiles.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.grid_colProcessedFiles.FieldName = A.g.kd(17989);
            this.grid_colProcessedFiles.Name = A.g.kd(18007);
            this.grid_colProcessedFiles.OptionsColumn.AllowFocus = false;
            this.grid_colProcessedFiles.OptionsColumn.FixedWidth = true;
            this.grid_colProcessedFiles.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            this.grid_colProcessedFiles.Visible = true;
            this.grid_colProcessedFiles.VisibleIndex = 1;
            this.grid_colProcessedFiles.Width = 68;
            // 
            // grid_colTotal
            // 
            this.grid_colTotal.Caption = A.g.kd(7807);
            this.grid_colTotal.FieldName = A.g.kd(7807);
            this.grid_colTotal.Name = A.g.kd(15044);
            this.grid_colTotal.OptionsColumn.AllowFocus = false;
            this.grid_colTotal.Visible = true;
            this.grid_colTotal.VisibleIndex = 2;
            this.grid_colTotal.Width = 60;
            // 
            // grid_colDeveceName
            // 
            this.grid_colDeveceName.Caption = A.g.kd(18054);
            this.grid_colDeveceName.FieldName = A.g.kd(7788);
            this.grid_colDeveceName.Name = A.g.kd(18067);
            this.grid_colDeveceName.OptionsColumn.AllowFocus = false;
            this.grid_colDeveceName.Visible = true;
            this.grid_colDeveceName.VisibleIndex = 3;
            // 
            // grid_colReceived
            // 
            this.grid_colReceived.Caption = A.g.kd(624);
            this.grid_colReceived.FieldName = A.g.kd(7816);
            this.grid_colReceived.Name = A.g.kd(18108);
            this.grid_colReceived.OptionsColumn.AllowFocus = false;
            this.grid_colReceived.Visible = true;
            this.grid_colReceived.VisibleIndex = 4;
            this.grid_colReceived.Width = 72;
            // 
            // grid_colSize
            // 
            this.grid_colSize.AppearanceCell.Options.UseTextOptions = true;
            this.grid_colSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grid_colSize.AppearanceHeader.Options.UseTextOptions = true;
            this.grid_colSize.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.grid_colSize.Caption = A.g.kd(18149);
            this.grid_colSize.DisplayFormat.FormatString = A.g.kd(18168);
            this.grid_colSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.grid_colSize.FieldName = A.g.kd(7835);
            this.grid_colSize.Name = A.g.kd(18189);
            this.grid_colSize.OptionsColumn.AllowFocus = false;
            this.grid_colSize.OptionsColumn.FixedWidth = true;
            this.grid_colSize.Visible = true;
            this.grid_colSize.VisibleIndex = 5;
            this.grid_colSize.Width = 87;
            // 
            // gridColumnWarning
            // 
            this.gridColumnWarning.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnWarning.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnWarning.Caption = A.g.kd(18236);
            this.gridColumnWarning.DisplayFormat.FormatString = A.g.kd(18271);
            this.gridColumnWarning.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnWarning.Name = A.g.kd(18298);
            this.gridColumnWarning.OptionsColumn.AllowFocus = false;
            this.gridColumnWarning.Visible = true;
            this.gridColumnWarning.VisibleIndex = 6;
            this.gridColumnWarning.Width = 49;
            // 
            // gridColumnSerialNumber
            // 
            this.gridColumnSerialNumber.Caption = A.g.kd(18345);
            this.gridColumnSerialNumber.DisplayFormat.FormatString = A.g.kd(18271);
            this.gridColumnSerialNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnSerialNumber.FieldName = A.g.kd(7885);
            this.gridColumnSerialNumber.Name = A.g.kd(18370);
            this.gridColumnSerialNumber.OptionsColumn.AllowFocus = false;
            this.gridColumnSerialNumber.Visible = true;
            this.gridColumnSerialNumber.VisibleIndex = 7;
            this.gridColumnSerialNumber.Width = 54;
            // 
            // gridColumnDonePercent
            // 
            this.gridColumnDonePercent.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnDonePercent.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnDonePercent.Caption = A.g.kd(18417);
            this.gridColumnDonePercent.DisplayFormat.FormatString = A.g.kd(17494);
            this.gridColumnDonePercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDonePercent.FieldName = A.g.kd(18436);
            this.gridColumnDonePercent.Name = A.g.kd(18471);
            this.gridColumnDonePercent.OptionsColumn.AllowFocus = false;
            this.gridColumnDonePercent.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnDonePercent.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, A.g.kd(18436), A.g.kd(18520))});
            this.gridColumnDonePercent.Visible = true;
            this.gridColumnDonePercent.VisibleIndex = 8;
            this.gridColumnDonePercent.Width = 70;
            // 
            // config_LayoutControlGroup
            // 
            this.config_LayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.config_LayoutControlGroup.GroupBordersVisible = false;
            this.config_LayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.config_LayoutControlItem_GridControl,
            this.config_LayoutControlItem_Role,
            this.config_LayoutControlItem_ServerVersion,
            this.config_Empty_Version,
            this.config_LayoutControlItem_Reset});
            this.config_LayoutControlGroup.Name = A.g.kd(13860);
            this.config_LayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.config_LayoutControlGroup.Size = new System.Drawing.Size(412, 169);
            this.config_LayoutControlGroup.TextVisible = false;
            // 
            // config_LayoutControlItem_GridControl
            // 
            this.config_LayoutControlItem_GridControl.Control = this.gridControl;
            this.config_LayoutControlItem_GridControl.Location = new System.Drawing.Point(0, 17);
            this.config_LayoutControlItem_GridControl.Name = A.g.kd(13930);
            this.config_LayoutControlItem_GridControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.config_LayoutControlItem_GridControl.Size = new System.Drawing.Size(412, 152);
            this.config_LayoutControlItem_GridControl.Text = A.g.kd(3684);
            this.config_LayoutControlItem_GridControl.TextSize = new System.Drawing.Size(0, 0);
            this.config_LayoutControlItem_GridControl.TextVisible = false;
            // 
            // config_LayoutControlItem_Role
            // 
            this.config_LayoutControlItem_Role.Control = this.config_Label_Role;
            this.config_LayoutControlItem_Role.Location = new System.Drawing.Point(0, 0);
            this.config_LayoutControlItem_Role.Name = A.g.kd(18533);
            this.config_LayoutControlItem_Role.Size = new System.Drawing.Size(310, 17);
            this.config_LayoutControlItem_Role.Text = A.g.kd(18578);
            this.config_LayoutControlItem_Role.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.config_LayoutControlItem_Role.TextSize = new System.Drawing.Size(25, 13);
            this.config_LayoutControlItem_Role.TextToControlDistance = 5;
            // 
            // config_LayoutControlItem_ServerVersion
            // 
            this.config_LayoutControlItem_ServerVersion.Control = this.config_Label_ServerVersion;
            this.config_LayoutControlItem_ServerVersion.Location = new System.Drawing.Point(311, 0);
            this.config_LayoutControlItem_ServerVersion.Name = A.g.kd(18589);
            this.config_LayoutControlItem_ServerVersion.Size = new System.Drawing.Size(81, 17);
            this.config_LayoutControlItem_ServerVersion.Text = A.g.kd(18652);
            this.config_LayoutControlItem_ServerVersion.TextSize = new System.Drawing.Size(74, 13);
            // 
            // config_Empty_Version
            // 
            this.config_Empty_Version.AllowHotTrack = false;
            this.config_Empty_Version.Location = new System.Drawing.Point(310, 0);
            this.config_Empty_Version.MinSize = new System.Drawing.Size(1, 1);
            this.config_Empty_Version.Name = A.g.kd(18683);
            this.config_Empty_Version.Size = new System.Drawing.Size(1, 17);
            this.config_Empty_Version.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.config_Empty_Version.Text = A.g.kd(3684);
            this.config_Empty_Version.TextSize = new System.Drawing.Size(0, 0);
            // 
            // config_LayoutControlItem_Reset
            // 
            this.config_LayoutControlItem_Reset.Control = this.config_Button_Reset;
            this.config_LayoutControlItem_Reset.Location = new System.Drawing.Point(392, 0);
            this.config_LayoutControlItem_Reset.MaxSize = new System.Drawing.Size(20, 17);
            this.config_LayoutControlItem_Reset.MinSize = new System.Drawing.Size(1, 1);
            this.config_LayoutControlItem_Reset.Name = A.g.kd(18748);
            this.config_LayoutControlItem_Reset.Size = new System.Drawing.Size(20, 17);
            this.config_LayoutControlItem_Reset.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.config_LayoutControlItem_Reset.Text = A.g.kd(3684);
            this.config_LayoutControlItem_Reset.TextSize = new System.Drawing.Size(0, 0);
            this.config_LayoutControlItem_Reset.TextVisible = false;
            // 
            // gcLog
            // 
            this.gcLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcLog.Location = new System.Drawing.Point(0, 0);
            this.gcLog.MainView = this.gridViewLog;
            this.gcLog.Name = A.g.kd(18805);
            this.gcLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lueMessageLevel,
            this.riMemoEdit});
            this.gcLog.Size = new System.Drawing.Size(412, 136);
            this.gcLog.TabIndex = 2;
            this.gcLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLog});
            // 
            // gridViewLog
            // 
            this.gridViewLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTime,
            this.colMessage,
            this.colMessageLevel,
            this.colTimeStamp});
            this.gridViewLog.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridViewLog.GridControl = this.gcLog;
            this.gridViewLog.Name = A.g.kd(18836);
            this.gridViewLog.OptionsBehavior.ReadOnly = true;
            this.gridViewLog.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewLog.OptionsCustomization.AllowGroup = false;
            this.gridViewLog.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewLog.OptionsSelection.MultiSelect = true;
            this.gridViewLog.OptionsView.RowAutoHeight = true;
            this.gridViewLog.OptionsView.ShowGroupPanel = false;
            this.gridViewLog.OptionsView.ShowIndicator = false;
            this.gridViewLog.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLog.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTime, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewLog.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewLog_CustomDrawCell);
            this.gridViewLog.DoubleClick += new System.EventHandler(this.gridViewLog_DoubleClick);
            // 
            // colTime
            // 
            this.colTime.AppearanceCell.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colTime.AppearanceCell.Options.UseFont = true;
            this.colTime.AppearanceHeader.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colTime.AppearanceHeader.Options.UseFont = true;
            this.colTime.Caption = A.g.kd(18874);
            this.colTime.DisplayFormat.FormatString = A.g.kd(18883);
            this.colTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTime.FieldName = A.g.kd(18900);
            this.colTime.MaxWidth = 60;
            this.colTime.MinWidth = 50;
            this.colTime.Name = A.g.kd(18917);
            this.colTime.OptionsColumn.AllowEdit = false;
            this.colTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTime.OptionsColumn.AllowSize = false;
            this.colTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTime.OptionsColumn.FixedWidth = true;
            this.colTime.Visible = true;
            this.colTime.VisibleIndex = 0;
            this.colTime.Width = 60;
            // 
            // colMessage
            // 
            this.colMessage.AppearanceCell.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colMessage.AppearanceCell.Options.UseFont = true;
            this.colMessage.AppearanceHeader.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colMessage.AppearanceHeader.Options.UseFont = true;
            this.colMessage.Caption = A.g.kd(18956);
            this.colMessage.ColumnEdit = this.lueMessageLevel;
            this.colMessage.FieldName = A.g.kd(18956);
            this.colMessage.MaxWidth = 60;
            this.colMessage.Name = A.g.kd(18967);
            this.colMessage.OptionsColumn.AllowEdit = false;
            this.colMessage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colMessage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colMessage.Width = 42;
            // 
            // lueMessageLevel
            // 
            this.lueMessageLevel.AutoHeight = false;
            this.lueMessageLevel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueMessageLevel.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(A.g.kd(19000), A.g.kd(3684))});
            this.lueMessageLevel.DisplayMember = A.g.kd(19000);
            this.lueMessageLevel.Name = A.g.kd(19015);
            this.lueMessageLevel.ShowFooter = false;
            this.lueMessageLevel.ShowHeader = false;
            this.lueMessageLevel.ValueMember = A.g.kd(19076);
            // 
            // colMessageLevel
            // 
            this.colMessageLevel.AppearanceCell.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colMessageLevel.AppearanceCell.Options.UseFont = true;
            this.colMessageLevel.AppearanceHeader.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colMessageLevel.AppearanceHeader.Options.UseFont = true;
            this.colMessageLevel.Caption = A.g.kd(19087);
            this.colMessageLevel.FieldName = A.g.kd(19106);
            this.colMessageLevel.MaxWidth = 60;
            this.colMessageLevel.MinWidth = 30;
            this.colMessageLevel.Name = A.g.kd(19123);
            this.colMessageLevel.OptionsColumn.AllowEdit = false;
            this.colMessageLevel.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colMessageLevel.OptionsColumn.AllowSize = false;
            this.colMessageLevel.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colMessageLevel.OptionsColumn.FixedWidth = true;
            this.colMessageLevel.Visible = true;
            this.colMessageLevel.VisibleIndex = 1;
            this.colMessageLevel.Width = 60;
            // 
            // colTimeStamp
            // 
            this.colTimeStamp.AppearanceCell.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colTimeStamp.AppearanceCell.Options.UseFont = true;
            this.colTimeStamp.AppearanceHeader.Font = new System.Drawing.Font(A.g.kd(18861), 6.5F);
            this.colTimeStamp.AppearanceHeader.Options.UseFont = true;
            this.colTimeStamp.Caption = A.g.kd(19162);
            this.colTimeStamp.ColumnEdit = this.riMemoEdit;
            this.colTimeStamp.FieldName = A.g.kd(19162);
            this.colTimeStamp.Name = A.g.kd(19177);
            this.colTimeStamp.OptionsColumn.AllowEdit = false;
            this.colTimeStamp.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTimeStamp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTimeStamp.Visible = true;
            this.colTimeStamp.VisibleIndex = 2;
            this.colTimeStamp.Width = 290;
            // 
            // riMemoEdit
            // 
            this.riMemoEdit.Name = A.g.kd(19214);
            // 
            // OnlineDeviceProviderServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.config_GroupControl);
            this.Name = A.g.kd(19275);
            this.Size = new System.Drawing.Size(416, 332);
            this.Load += new System.EventHandler(this.OnlineDeviceProviderServer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.config_GroupControl)).EndInit();
            this.config_GroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.config_Splitter)).EndInit();
            this.config_Splitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControl)).EndInit();
            this.config_LayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riMessageLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_Role)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_ServerVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_Empty_Version)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.config_LayoutControlItem_Reset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMessageLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riMemoEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl config_GroupControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn grid_colProcessedFiles;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPercent;
        /// <summary>
        /// The column on which the row progress bar is painted and the byte-weighted percentage is
        /// shown in the footer.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn grid_colSize;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDonePercent;
        private DevExpress.XtraGrid.Columns.GridColumn grid_colShellMessage;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Columns.GridColumn grid_colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn grid_colReceived;
        private DevExpress.XtraGrid.GridControl gcLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLog;
        private DevExpress.XtraGrid.Columns.GridColumn colTime;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colMessageLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeStamp;
        private DevExpress.XtraEditors.SplitContainerControl config_Splitter;
        /// <summary>
        /// Has no FieldName; gridView_CustomColumnDisplayText supplies its text.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWarning;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSerialNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueMessageLevel;
        private DevExpress.Utils.ImageCollection collectionImages;
        /// <summary>
        /// Holds the billing state items added by FillBillingStates and is the editor of the first
        /// device column.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riMessageLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit riMemoEdit;
        private DevExpress.XtraLayout.LayoutControl config_LayoutControl;
        private DevExpress.XtraEditors.LabelControl config_Label_ServerVersion;
        private DevExpress.XtraEditors.LabelControl config_Label_Role;
        private DevExpress.XtraLayout.LayoutControlGroup config_LayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem config_LayoutControlItem_GridControl;
        private DevExpress.XtraLayout.LayoutControlItem config_LayoutControlItem_Role;
        private DevExpress.XtraLayout.LayoutControlItem config_LayoutControlItem_ServerVersion;
        private DevExpress.XtraLayout.EmptySpaceItem config_Empty_Version;
        private DevExpress.XtraGrid.Columns.GridColumn grid_colDeveceName;
        private DevExpress.XtraEditors.SimpleButton config_Button_Reset;
        private DevExpress.XtraLayout.LayoutControlItem config_LayoutControlItem_Reset;

        /// <summary>
        /// Target for Invoke in the InProgress setter; assigning the property re-enters it on the
        /// UI thread.
        /// </summary>
        private void SetInProgress(LoaderState inProgress)
        {
            InProgress = inProgress;
        }

        private void gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Indexes list directly, which holds because list is the grid's data source; negative
            // indexes belong to rows without data.
            if (e.ListSourceRowIndex < 0) return;

            var item = this.list[e.ListSourceRowIndex];
            if (item == null)
                return;

            if (e.Column == this.gridColumnWarning)
                e.DisplayText = e.Column.DisplayFormat.GetDisplayText(item.SizeOnClient + item.Received);
        }

        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) return;

            var item = this.gridView.GetRow(e.RowHandle) as PDeviceItem;
            // Obsolete devices get their text colour blended toward the cell background, using
            // mixingPercent (60), so they look faded.
            if (item.IsObsolete)
            {
                e.Appearance.ForeColor = GarraTix.Extenders.ColorExtenders.mixedColor(e.Appearance.ForeColor, e.Appearance.BackColor, mixingPercent);
            }
        }
    }
}
