/*
 * Shows time-based charts for the parameters checked in a parameter tree, using DevExpress bars
 * and charts. Checking tree nodes asks the tree for graph data, clamps the ordinate values and
 * adds series through xDateTimeRuler; unchecking removes those series by name. RefreshChart
 * rebuilds every series from the checked names. It then applies the viewer's current range and
 * navigates only when the viewed group, device or source has changed since the last call. Panel
 * state is saved and restored through the settings events, and a Ctrl+right-click menu sends the
 * selected time range to other modules.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxdeLin.UI
{
    /// <summary>
    /// Панель просмотра графиков
    /// </summary>
    public partial class ChartsViewerPanel : ModuleControl
    {
        /// <summary>
        /// Ordinate bounds applied in CreateSeries: a value of 2.5e7 is stored as 1.0e6, and -3e6
        /// is stored as -1.0e6.
        /// </summary>
        const double CSMAX = 1.0e6;
        const double CSMIN = -1.0e6;

        /// <summary>
        /// Shell that is handed to the parameter tree and used for the full-screen toggle and for
        /// finding other modules by interface.
        /// </summary>
        readonly GarraTix.UI.IZennoDor zennoDor;
        /// <summary>
        /// Every series is created, removed, coloured and ranged through this controller, so chart
        /// state lives here rather than in chartControl directly.
        /// </summary>
        readonly ChartDiagramController xDateTimeRuler;
        // Guid группы или устройства
        Guid currentRequestGUID = Guid.Empty;
        // Источник
        SourceInfo currentSourceInfo; 

        /// <summary>
        /// Last group id chosen in the tree; the update button pushes it to device selectors.
        /// </summary>
        internal Guid ParamsTreeGuid => paramsTreeView.LastGroupId;

        /// <summary>
        /// Устарело! Вместо данного конструктора использовать перегрузку с обязательными параметрами.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public ChartsViewerPanel() => InitializeComponent();
        #region Public methods
        [Translatable] public string str_TypeDiscrete = "Step (noninterpolable)";
        [Translatable] public string str_TypeLinear = "Interpolable";
        /// <summary>
        /// The format and the two stage templates are passed to the ruler once, in the Load
        /// handler.
        /// </summary>
        [Translatable] public string str_DateTimeFormat = "ddd, MMM d yyyy HH:mm:ss";
        [Translatable] public string str_StageDuration = "Stage duration {0}";
        [Translatable] public string str_OffsetInStage = "Offset in stage {0}";
        /// <summary>
        /// Selects the date first and redraws afterwards, so the redraw already shows the new
        /// selection.
        /// </summary>
        internal void ApplyStartTime(DateTime aUDTime)
        {
            xDateTimeRuler.SelectDate(aUDTime);
            xDateTimeRuler.RefreshChart();
        }
        /// <summary>
        /// Moves only the end of the range and does not redraw by itself.
        /// </summary>
        internal void ApplyTimeOffset(DateTime aDateTime)
        {
            xDateTimeRuler.SetRangeEnd(aDateTime);
        } 
        #endregion
        #region CN
        /// <summary>
        /// Панель была загружена
        /// </summary>
        void ChartsViewerPanel_OnLoad(object sender, EventArgs e)
        {
            // In the designer the handler returns before the tree or chart is touched.
            if (this.DesignMode) return;
            // Unsubscribes so that the setup below runs at most once per instance.
            this.Load -= ChartsViewerPanel_OnLoad;

            paramsTreeView.Shell = zennoDor;
            paramsTreeView.ShowCheckBoxes = true;
            #region Настраем поддержку стилей
            // A look-and-feel change re-colours the tree, reattaches the shell and reapplies the
            // palette (see Chart_StyleChanged).
            this.chartControl.LookAndFeel.StyleChanged += new EventHandler(Chart_StyleChanged);
            #endregion
            #region Настраиваем временные шкалы
            xDateTimeRuler.ConfigureLabels(str_DateTimeFormat, str_StageDuration, str_OffsetInStage);
            #endregion
        }
        /// <summary>
        /// Сохраняет настройки
        /// </summary>
        private void CPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored.
            if (!(e.SettingsObject is ChartViewerSettings settings)) return;

            // сохраняем Информацию о видимости параметров
            settings.arrayVisibilityInfo = paramsTreeView.VisibilitySettings.GetVisibilitySettingStore();
            // Only this flag is stored, because the load handler restores the linear button as its
            // inverse. The two buttons share GroupIndex 1.
            settings.DependFDist = ckeBoxDependFDist.Down;
            settings.EnableFavorites = this.barCheckItemFavorites.Checked;
            settings.SplitterPosition = this.splitContainerControl.SplitterPosition;
            settings.Collapsed = this.splitContainerControl.Collapsed;
            // The checked names are saved as favorites, and SetFavorites feeds them back to the
            // tree on load.
            settings.Favorites = this.paramsTreeView.GetCheckedNames();
        }
        /// <summary>
        /// Загружает настройки
        /// </summary>
        private void CPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored.
            if (!(e.SettingsObject is ChartViewerSettings settings)) return;

            // загружаем Информацию о видимости параметров
            paramsTreeView.VisibilitySettings.SetVisibilitySettingStore(settings.arrayVisibilityInfo);

            // Если есть информация о позиции, то восстанавливаем её
            if (settings.SplitterPosition > -1)
                this.splitContainerControl.SplitterPosition = settings.SplitterPosition;

            // The splitter position is restored only when it is not negative, while the collapsed
            // state is always applied.
            this.splitContainerControl.Collapsed = settings.Collapsed;

            // The favorite names are restored before the favorites toggle is set.
            paramsTreeView.SetFavorites(settings.Favorites);
            this.barCheckItemFavorites.Checked = settings.EnableFavorites;
            // Both grouped buttons are set from one flag, so exactly one of them ends up pressed.
            ckeBoxAbscissLinear.Down = !settings.DependFDist;
            ckeBoxDependFDist.Down = settings.DependFDist;
        }
        /// <summary>
        /// Обработка изменения состояния выбора параметров дерева параметров
        /// </summary>
        private void TreeView_CheckStateChanged(string[] aSelected, bool aIsChecked)
        {
            // The linear button selects Linear; otherwise the pressed button is DependFDist and
            // the type is Null.
            AbscissType ast;
            if (ckeBoxAbscissLinear.Down) ast = AbscissType.Linear; else ast = AbscissType.Null;

            // Newly checked names are added with the current abscissa type, and unchecked names
            // are removed by series name.
            if (aIsChecked) UpdateSeriesListFromTreeList(aSelected, ast);
            else UpdateSeriesListFromTreeList(aSelected);

            // The diagram is reinitialised after every add or remove, and the chart stays enabled
            // only while at least one series remains.
            xDateTimeRuler.InitializeDiagram();
            UpdateChartColors();
            chartControl.Enabled = chartControl.Series.Any();
        }
        /// <summary>
        /// Удаление серий графиков
        /// </summary>
        /// <param name="aSelected">Выбранные</param>
        private void UpdateSeriesListFromTreeList(string[] aSelected)
        {
            // The removals are batched between BeginInit and EndInit. The finally block makes sure
            // EndInit runs even if RemoveSeries throws.
            chartControl.BeginInit();
            try
            {
                foreach (var name in aSelected)
                    xDateTimeRuler.RemoveSeries(name);
            }
            finally
            {
                chartControl.EndInit();
            }
        }
        /// <summary>
        /// Перестраивает все графики по отмеченным параметрам
        /// </summary>
        internal void RefreshChart(GarraTix.IZennoDor aZennoDor)
        {
            // The chart is disabled and cleared before the rebuild. An early return leaves it
            // empty and disabled, and skips the range and navigation steps.
            chartControl.Enabled = false;
            xDateTimeRuler.ClearAllSeries();
            var abscissType = ckeBoxAbscissLinear.Down ? AbscissType.Linear : AbscissType.Null;
            paramsTreeView.Shell = zennoDor;
            var checkedNames = paramsTreeView.GetCheckedNodeNames();
            // Nothing is checked: no series, no range update.
            if (!checkedNames.Any()) return;
            // Returns here when no checked name produced a new series.
            if (!UpdateSeriesListFromTreeList(checkedNames, abscissType)) return;

            var viewer = (IViewerProvider)aZennoDor.Viewer;
            // The selected range comes from the viewer's current and zero times.
            xDateTimeRuler.SetSelectedRange(viewer.GetCurrentUDT(), viewer.GetZeroUDT());
            UpdateChartColors();
            // Navigation happens only when the viewed group, device or source changed (see
            // IsNewRequest).
            AnimateViewer(aZennoDor);
            chartControl.Enabled = chartControl.Series.Any();
        }
        
        /// <summary>
        /// Returns true when at least one new series was added. It returns false for empty input,
        /// and when every name is already charted or yields no data. Example: names {A, B, C} with
        /// A already on the chart and no data for C adds only B and returns true.
        /// </summary>
        private bool UpdateSeriesListFromTreeList(string[] aSelected, AbscissType aAbscissType)
        {
            if (!aSelected.Any()) return false;
            chartControl.BeginInit();
            try
            {
                // CreateSeries returns null for duplicates and for names without data, so those
                // are filtered out before AddRange.
                var series = aSelected.Select(t => CreateSeries(t, aAbscissType)).Where(s => s != null).ToArray();
                if(series.Any()) chartControl.Series.AddRange(series);
                return series.Any();
            }
            finally
            {
                chartControl.EndInit();
            }
        }
        /// <summary>
        /// Returns null when a series with this name already exists, when the tree returns nothing,
        /// or when the graph part is null. As side effects it clamps the ordinate in place and
        /// stores this graph's time zone and graph as the latest.
        /// </summary>
        private Series CreateSeries(string aSeriesName, AbscissType aAbscissType)
        {
            var ser = chartControl.GetSeriesByName(aSeriesName);
            if (ser != null) return null;

            // Запрашиваем данные из панели
            var cwp = paramsTreeView.GetGraphData(aSeriesName, aAbscissType, true);
            if (cwp == null) return null;
            // The tree's result is split into the parameter and its graph arrays.
            var (p, ga) = cwp;
            if (ga == null) return null;

            #region Ограничения графика по Y
            // Only double[] ordinates are clamped, each value limited to CSMIN..CSMAX in place;
            // ordinates of other types pass through unchanged.
            if (ga.ordinate is double[] arOrdinate)
                for (var i = 0; i < arOrdinate.Length; i += 1)
                    arOrdinate[i] = arOrdinate[i] < CSMIN ? CSMIN : arOrdinate[i] > CSMAX ? CSMAX : arOrdinate[i];
            #endregion

            // Each created series overwrites the display time zone, so after a batch the last
            // series' zone applies.
            xDateTimeRuler.DisplayTimeZone = ga.timeZoneInfo;
            lastGraph = ga;

            return xDateTimeRuler.CreateSeries(p, ga);
        }
        #endregion
        /// <summary>
        /// The chart is rebuilt only when the click leaves this button pressed.
        /// </summary>
        private void ckeBoxAbscissLinear_ItemClick(object sender, ItemClickEventArgs e)
        {
            var needClear = ((BarBaseButtonItem)e.Item).Down;
            if (needClear)
                RefreshChart(zennoDor);
        }
        /// <summary>
        /// The chart is rebuilt only when the click leaves this button pressed.
        /// </summary>
        private void ckeBoxDependFDist_ItemClick(object sender, ItemClickEventArgs e)
        {
            var needClear = ((BarBaseButtonItem)e.Item).Down;
            if (needClear)
                RefreshChart(zennoDor);
        }
        private void UpdateChartColors()
        {
            xDateTimeRuler.ApplyPaletteColors();
        }
        /// <summary>
        /// The viewer's current group or device GUID and source info are compared with those stored
        /// from the last navigation. When the request is unchanged and the position can be
        /// restored, the current view is kept.
        /// </summary>
        private void AnimateViewer(GarraTix.IZennoDor aZennoDor)
        {
            var viewer = (IViewerProvider)aZennoDor.Viewer;
            var ofs = viewer.GetCurrentDSGroupOrDevice(out var si);
            var newRequest = IsNewRequest(ofs, si);
            if (!newRequest) return;

            #region Перемещение времени
            xDateTimeRuler.NavigateToPosition(viewer.GetStartPosition());
            #endregion

            #region Установка параметров для последующего запроса
            // These values are stored after navigating, so the next refresh compares against this
            // request.
            currentRequestGUID = ofs;
            currentSourceInfo = si;
            #endregion
        }
        /// <summary>
        /// Новый запрос?
        /// </summary>
        /// <param name="aOfs"></param>
        /// <param name="aSi"></param>
        /// <returns></returns>
        private bool IsNewRequest(Guid aOfs, SourceInfo aSi)
        {
            // сравниваем GUID'ы
            if (currentRequestGUID != aOfs) return true;

            // With no stored source (for example on first use), the request counts as new even
            // when the GUIDs match, since both start as Guid.Empty.
            if (currentSourceInfo == null) return true;

            // The same GUID with a compatible source keeps the position, and anything else forces
            // navigation.
            return !SourceInfo.CanRestorePosition(currentSourceInfo, aSi);
        }
        internal void ResetChartData()
        {
            // Returns quietly when no ruler exists.
            if (xDateTimeRuler == null) return;

            xDateTimeRuler.ClearCachedRange();
        }
        /// <summary>
        /// Назначает оболочку дереву параметров и обновляет его
        /// </summary>
        /// <param name="aZennoDor"></param>
        /// <param name="aAdditionalPanel"></param>
        internal void AttachTreeShell(GarraTix.IZennoDor aZennoDor, bool aAdditionalPanel)
        {
            // The shell is set before refreshing, because RefreshCharts works on the tree's
            // current shell.
            paramsTreeView.Shell = aZennoDor;

            // Favorites are reapplied only when the tree reports that the refresh succeeded.
            if (paramsTreeView.RefreshCharts(aAdditionalPanel))
                paramsTreeView.SetFavorites(barCheckItemFavorites.Checked, null);
        }
        private void Chart_StyleChanged(object sender, EventArgs e)
        {
            paramsTreeView.InitColors();
            AttachTreeShell(zennoDor, true);
            UpdateChartColors();
        }
        /// <summary>
        /// The middle button toggles full screen and passes the grandparent control's Text, which
        /// may be null, as the caption.
        /// </summary>
        private void ChartControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Middle) return;
            zennoDor.MaximizeActiveDocumentCaption =
                this.Parent?.Parent?.Text;
            zennoDor.FullScreen = !zennoDor.FullScreen;
        }
        private void ChartControl_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The menu opens only on a right click while Control is the only modifier held;
            // Ctrl+Shift does not open it.
            if (e.Button != MouseButtons.Right || Control.ModifierKeys != Keys.Control) return;
            popupMenuActivePanel.ShowPopup(Control.MousePosition);
        }
        #region Панель инструментов
        /// <summary>
        /// Turning favorites on hides the expand-all button, and turning them off shows it again.
        /// </summary>
        private void barCheckItem1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            var needClear = ((BarCheckItem)e.Item).Checked;
            paramsTreeView.SetFavorites(needClear, null);
            barButtonExtFilter.Visibility = needClear ? BarItemVisibility.Never : BarItemVisibility.Always;
        }
        /// <summary>
        /// Назначение диапазона для графиков
        /// </summary>
        private void barButtonItemUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both selection ends must exist. They are converted from UTC to the display zone and
            // ordered so the span starts first. Example: a start of 12:00 UTC and an end of 10:00
            // UTC give the span 10:00..12:00 in local time.
            var timeE = xDateTimeRuler.GetSelectedStart();
            if (!timeE.HasValue) return;
            var timeB = xDateTimeRuler.GetSelectedEnd();
            if (!timeB.HasValue) return;
            var ts = TimeZoneInfo.ConvertTimeFromUtc(timeE.Value, xDateTimeRuler.DisplayTimeZone);
            var tsf = TimeZoneInfo.ConvertTimeFromUtc(timeB.Value, xDateTimeRuler.DisplayTimeZone);
            var rts = ts > tsf ? new ReportTimeSpan(tsf, ts) : new ReportTimeSpan(ts, tsf);
            // The span is sent to every module that implements ITimeSpanSelector, each through its
            // own provider.
            var filterguids = zennoDor.GetModulesGuidArray(o => o is GarraTix.ITimeSpanSelector);
            for (var i = 0; i < filterguids.Length; i+=1)
                zennoDor.ExecuteByAnotherProvider(gst => {
                    ((GarraTix.UI.ITimeSpanSelector)gst.module).SetTimeSpan((GarraTix.UI.IZennoDor)gst, rts);
                    return null;
                }, filterguids[i]);
            // Then every device selector is told to select the tree's last group with source type
            // FDIST.
            filterguids = zennoDor.GetModulesGuidArray(o => o is GarraTix.IDeviceSelector);
            var i1 = 0;
            if (i1 < filterguids.Length)
            {
                do
                {
                    zennoDor.ExecuteByAnotherProvider(getter => {
                        ((GarraTix.UI.IDeviceSelector)getter.module).SetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)getter, this.ParamsTreeGuid, SourceType.FDIST);
                        return null;
                    }, filterguids[i1]);
                    i1 += 1;
                } while (i1 < filterguids.Length);
            }
        }
        private void barButtonExtFilter_ItemClick(object sender, ItemClickEventArgs e) => paramsTreeView.ToggleExpandAll();
        /// <summary>
        /// Posting the editor commits the typed text, so the bar item's buffered EditValueChanged
        /// fires, 500 ms after the last change.
        /// </summary>
        private void repositoryItemButtonEdit1_EditValueChanged(object sender, EventArgs e) => barManager.ActiveEditItemLink.PostEditor();
        /// <summary>
        /// The delete button clears the filter text, which in turn resets the tree search.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e) => barButtonEditItem1.EditValue = string.Empty;
        /// <summary>
        /// A null edit value is passed to the tree as an empty search string.
        /// </summary>
        private void repositoryItemButtonEdit1_EditValueChanged_1(object sender, EventArgs e) => paramsTreeView.SetSearchText(barButtonEditItem1.EditValue?.ToString() ?? string.Empty);
        private void barButtonItemUncheckAllPrm_ItemClick(object sender, ItemClickEventArgs e) => paramsTreeView.UncheckAll();
        #endregion
        #region Ресурсы
        /// <summary>
        /// Disposing the components container also disposes the tooltip controller, bar manager,
        /// popup menus and image collection created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #region Code
        /// <summary>
        /// Builds a split layout: the chart sits in Panel1, and Panel2, which is fixed and
        /// collapsible, holds the tree under a standalone toolbar. The method wires every handler.
        /// Each BeginInit and SuspendLayout near the start is matched by an EndInit and
        /// ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            #region Resources
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartsViewerPanel));
            #endregion            
            components = new System.ComponentModel.Container(); 
            splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            chartControl = new DevExpress.XtraCharts.ChartControl();
            toolTipController = new DevExpress.Utils.ToolTipController(components);
            paramsTreeView = new ParamsTreeList();
            barDockControlTreeView = new DevExpress.XtraBars.StandaloneBarDockControl();
            barManager = new DevExpress.XtraBars.BarManager(components);
            popupMenuTreeView = new DevExpress.XtraBars.PopupMenu(components);
            barButtonItemUncheckAllPrm = new DevExpress.XtraBars.BarButtonItem();
            bar = new DevExpress.XtraBars.Bar();
            ckeBoxAbscissLinear = new DevExpress.XtraBars.BarButtonItem();
            ckeBoxDependFDist = new DevExpress.XtraBars.BarButtonItem();
            barButtonExtFilter = new DevExpress.XtraBars.BarButtonItem();
            barCheckItemFavorites = new DevExpress.XtraBars.BarCheckItem();
            barButtonEditItem1 = new DevExpress.XtraBars.BarEditItem();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barButtonItemUpdate = new DevExpress.XtraBars.BarButtonItem();
            imageCollection = new DevExpress.Utils.ImageCollection(components);
            popupMenuActivePanel = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl.Panel1)).BeginInit();
            splitContainerControl.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl.Panel2)).BeginInit();
            splitContainerControl.Panel2.SuspendLayout();
            splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuTreeView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuActivePanel).BeginInit();
            SuspendLayout();
            // 
            // splitContainerControl
            // 
            splitContainerControl.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            splitContainerControl.Location = new System.Drawing.Point(0, 0);
            splitContainerControl.Name = "splitContainerControl";
            // 
            // splitContainerControl.Panel1
            // 
            splitContainerControl.Panel1.Controls.Add(chartControl);
            splitContainerControl.Panel1.Text = "Panel1";
            // 
            // splitContainerControl.Panel2
            // 
            splitContainerControl.Panel2.Controls.Add(paramsTreeView);
            splitContainerControl.Panel2.Controls.Add(barDockControlTreeView);
            splitContainerControl.Panel2.Text = "Panel2";
            splitContainerControl.Size = new System.Drawing.Size(1274, 587);
            splitContainerControl.SplitterPosition = 300;
            splitContainerControl.TabIndex = 0;
            // 
            // chartControl
            // 
            chartControl.AutoLayout = false;
            chartControl.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            chartControl.CacheToMemory = true;
            chartControl.CrosshairOptions.HighlightPoints = false;
            chartControl.CrosshairOptions.ShowCrosshairLabels = false;
            chartControl.CrosshairOptions.ShowGroupHeaders = false;
            chartControl.CrosshairOptions.ShowOnlyInFocusedPane = false;
            chartControl.Cursor = System.Windows.Forms.Cursors.Hand;
            chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            chartControl.Legend.Name = "Legend";
            chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            chartControl.Location = new System.Drawing.Point(0, 0);
            chartControl.Name = "chartControl";
            chartControl.Size = new System.Drawing.Size(964, 587);
            chartControl.TabIndex = 0;
            chartControl.ToolTipController = toolTipController;
            chartControl.ToolTipOptions.ShowForPoints = false;
            chartControl.MouseClick += new System.Windows.Forms.MouseEventHandler(ChartControl_MouseClick);
            chartControl.MouseDown += new System.Windows.Forms.MouseEventHandler(ChartControl_MouseDown);
            // 
            // toolTipController
            // 
            toolTipController.AllowHtmlText = true;
            toolTipController.AutoPopDelay = 10000;
            toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // paramsTreeView
            // 
            paramsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            paramsTreeView.Location = new System.Drawing.Point(0, 24);
            paramsTreeView.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            paramsTreeView.Name = "paramsTreeView";
            barManager.SetPopupContextMenu(paramsTreeView, popupMenuTreeView);
            paramsTreeView.Size = new System.Drawing.Size(300, 563);
            paramsTreeView.TabIndex = 1;
            // 
            // barDockControlTreeView
            // 
            barDockControlTreeView.AutoSize = true;
            barDockControlTreeView.CausesValidation = false;
            barDockControlTreeView.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTreeView.Location = new System.Drawing.Point(0, 0);
            barDockControlTreeView.Manager = barManager;
            barDockControlTreeView.Name = "barDockControlTreeView";
            barDockControlTreeView.Size = new System.Drawing.Size(300, 24);
            barDockControlTreeView.Text = "barDockControlTreeView";
            // 
            // barManager
            // 
            barManager.AllowCustomization = false;
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.AllowShowToolbarsPopup = false;
            barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.DockControls.Add(barDockControlTreeView);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ckeBoxAbscissLinear, ckeBoxDependFDist, barCheckItemFavorites, barButtonItemUpdate, barButtonExtFilter, barButtonEditItem1, barButtonItemUncheckAllPrm });
            barManager.MaxItemId = 15;
            barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEdit1 });
            // 
            // popupMenuTreeView
            // 
            popupMenuTreeView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItemUncheckAllPrm) });
            popupMenuTreeView.Manager = barManager;
            popupMenuTreeView.Name = "popupMenuTreeView";
            // 
            // barButtonItemUncheckAllPrm
            // 
            barButtonItemUncheckAllPrm.Caption = "Снять выбор";
            barButtonItemUncheckAllPrm.Id = 14;
            barButtonItemUncheckAllPrm.Name = "barButtonItemUncheckAllPrm";
            barButtonItemUncheckAllPrm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemUncheckAllPrm_ItemClick);
            // 
            // bar
            // 
            bar.BarName = "toolStripBar";
            bar.DockCol = 0;
            bar.DockRow = 0;
            bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(ckeBoxAbscissLinear), new DevExpress.XtraBars.LinkPersistInfo(ckeBoxDependFDist), new DevExpress.XtraBars.LinkPersistInfo(barButtonExtFilter), new DevExpress.XtraBars.LinkPersistInfo(barCheckItemFavorites), new DevExpress.XtraBars.LinkPersistInfo(barButtonEditItem1, true) });
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.DisableCustomization = true;
            bar.OptionsBar.DrawDragBorder = false;
            bar.OptionsBar.UseWholeRow = true;
            bar.StandaloneBarDockControl = barDockControlTreeView;
            bar.Text = "toolStripBar";
            // 
            // ckeBoxAbscissLinear
            // 
            ckeBoxAbscissLinear.ButtonStyle = BarButtonStyle.Check;
            ckeBoxAbscissLinear.Caption = "Обновить";
            ckeBoxAbscissLinear.Down = true;
            ckeBoxAbscissLinear.GroupIndex = 1;
            ckeBoxAbscissLinear.Id = 1;
            ckeBoxAbscissLinear.Name = "ckeBoxAbscissLinear";
            ckeBoxAbscissLinear.ItemClick += new ItemClickEventHandler(ckeBoxAbscissLinear_ItemClick);
            // 
            // ckeBoxDependFDist
            // 
            ckeBoxDependFDist.ButtonStyle = BarButtonStyle.Check;
            ckeBoxDependFDist.Caption = "Обратная координатная ось";
            ckeBoxDependFDist.GroupIndex = 1;
            ckeBoxDependFDist.Id = 2;
            ckeBoxDependFDist.Name = "ckeBoxDependFDist";
            ckeBoxDependFDist.ItemClick += new ItemClickEventHandler(ckeBoxDependFDist_ItemClick);
            // 
            // barButtonExtFilter
            // 
            barButtonExtFilter.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            barButtonExtFilter.Hint = "Установить фильтры";
            barButtonExtFilter.Id = 11;
            barButtonExtFilter.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonExtFilter.ImageOptions.SvgImage")));
            barButtonExtFilter.Name = "barButtonExtFilter";
            barButtonExtFilter.ItemClick += new ItemClickEventHandler(barButtonExtFilter_ItemClick);
            // 
            // barCheckItemFavorites
            // 
            barCheckItemFavorites.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            barCheckItemFavorites.Hint = "Панель для выбора устройств (блоков) для графиков Flow/Dist";
            barCheckItemFavorites.Id = 8;
            barCheckItemFavorites.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("abscissaLinearCheckItem.ImageOptions.Image")));
            barCheckItemFavorites.Name = "barCheckItemFavorites";
            barCheckItemFavorites.CheckedChanged += new ItemClickEventHandler(barCheckItem1_CheckedChanged);
            // 
            // barButtonEditItem1
            // 
            barButtonEditItem1.AutoFillWidth = true;
            barButtonEditItem1.Caption = "Фильтр дерева";
            barButtonEditItem1.Edit = repositoryItemButtonEdit1;
            barButtonEditItem1.Id = 13;
            barButtonEditItem1.Name = "barButtonEditItem1";
            barButtonEditItem1.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            barButtonEditItem1.EditValueChanged += new EventHandler(repositoryItemButtonEdit1_EditValueChanged_1);
            // 
            // repositoryItemButtonEdit1
            // 
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
            repositoryItemButtonEdit1.EditValueChangedDelay = 500;
            repositoryItemButtonEdit1.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            repositoryItemButtonEdit1.ButtonClick += new ButtonPressedEventHandler(repositoryItemButtonEdit1_ButtonClick);
            repositoryItemButtonEdit1.EditValueChanged += new EventHandler(repositoryItemButtonEdit1_EditValueChanged);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(1274, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 587);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(1274, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 587);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1274, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 587);
            // 
            // barButtonItemUpdate
            // 
            barButtonItemUpdate.Caption = "Обновить панель";
            barButtonItemUpdate.Id = 10;
            barButtonItemUpdate.Name = "barButtonItemUpdate";
            barButtonItemUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemUpdate_ItemClick);
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon01, "AutoGrauf2", typeof(IxdeLin.UI.Properties.Resources), 0);
            imageCollection.Images.SetKeyName(0, "AutoGrauf2");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon02, "Advantages", typeof(IxdeLin.UI.Properties.Resources), 1);
            imageCollection.Images.SetKeyName(1, "Advantages");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon04, "График Flow, dist", typeof(IxdeLin.UI.Properties.Resources), 2);
            imageCollection.Images.SetKeyName(2, "График Flow, dist");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon05, "График Flow/Dist", typeof(IxdeLin.UI.Properties.Resources), 3);
            imageCollection.Images.SetKeyName(3, "График Flow/Dist");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon09, "Режим прокрутки времени (Вкл)", typeof(IxdeLin.UI.Properties.Resources), 4);
            imageCollection.Images.SetKeyName(4, "Режим прокрутки времени (Вкл)");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon11, "Конечная дата", typeof(IxdeLin.UI.Properties.Resources), 5);
            imageCollection.Images.SetKeyName(5, "Конечная дата");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon06, "Дата", typeof(IxdeLin.UI.Properties.Resources), 6);
            imageCollection.Images.SetKeyName(6, "Дата");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon10, "Обновить группу параметров", typeof(IxdeLin.UI.Properties.Resources), 7);
            imageCollection.Images.SetKeyName(7, "Обновить группу параметров");
            imageCollection.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon12, "Детали показа", typeof(IxdeLin.UI.Properties.Resources), 8);
            imageCollection.Images.SetKeyName(8, "Детали показа");
            // 
            // popupMenuActivePanel
            // 
            popupMenuActivePanel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItemUpdate) });
            popupMenuActivePanel.Manager = barManager;
            popupMenuActivePanel.Name = "popupMenuActivePanel"; 
            // 
            // ChartsViewerPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(splitContainerControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ChartsViewerPanel";
            ShowInFullScreen = true;
            Size = new System.Drawing.Size(1274, 587);
            Text = "Графики";
            SetControlSettings += new ControlSettingsEventHandler(CPanel_GetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(CPanel_SetControlSettings);
            Load += new EventHandler(ChartsViewerPanel_OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl.Panel1)).EndInit();
            splitContainerControl.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl.Panel2)).EndInit();
            splitContainerControl.Panel2.ResumeLayout(false);
            splitContainerControl.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl)).EndInit();
            splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chartControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuTreeView).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuActivePanel).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #region Variables
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.Utils.ToolTipController toolTipController;
        /// <summary>
        /// chartControl для рисования графиков
        /// </summary>
        private DevExpress.XtraCharts.ChartControl chartControl;
        private DevExpress.XtraBars.StandaloneBarDockControl barDockControlTreeView;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// This button and ckeBoxDependFDist share GroupIndex 1, so pressing one releases the
        /// other.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem ckeBoxAbscissLinear;
        private DevExpress.XtraBars.BarButtonItem ckeBoxDependFDist;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.Utils.ImageCollection imageCollection;
        /// <summary>
        /// Source of checked names, graph data, favorites and the search filter.
        /// </summary>
        private ParamsTreeList paramsTreeView;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFavorites;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUpdate;
        private DevExpress.XtraBars.PopupMenu popupMenuTreeView;
        private DevExpress.XtraBars.BarButtonItem barButtonExtFilter;
        private DevExpress.XtraBars.BarEditItem barButtonEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        /// <summary>
        /// Opened by Ctrl+right-click on the chart; it holds only the update button.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenuActivePanel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUncheckAllPrm;
        #endregion
        #endregion
    }
}
