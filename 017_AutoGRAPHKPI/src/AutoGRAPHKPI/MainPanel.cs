/*
 * A module panel that fills three parameter bars from a shell and computes report data for the
 * selected device or group on a background thread. BindShell stores the shell, loads the bars from
 * the first speed and first NKD parameter sets, and may start an update at once. StartUpdate
 * signals any running worker, installs a new ManualResetEvent and starts a thread. That thread
 * gathers elements, splits the report period into days and loads trip data for each element, using
 * Invoke for every UI step. The event is the one shared stop signal: StopUpdate sets it, and the
 * worker polls it and finally clears the field.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using GarraTix;

using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHKPI
{
    public partial class MainPanel : ModuleControl
    {
        /// <summary>
        /// Set by BindShell and read by the worker thread; it stays null until BindShell runs.
        /// </summary>
        internal IZennoDor Shell;

        /// <summary>
        /// Stop signal of the newest worker, or null when none is registered.
        /// </summary>
        private ManualResetEvent workingComputation;

        /// <summary>
        /// Owns the bar manager, so disposing it releases the toolbar items.
        /// </summary>
        private IContainer components;
        private BarManager barManager;
        private Bar barTools;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonUpdate;
        private ParameterBarElements parameterBarLX;
        private ParameterBarElements parameterBarFP;
        private BarStaticItem barStaticStatus;
        private ParameterBarElementsDT parametersBarDT;
        private BarEditItem barEditProgress;
        private RepositoryItemProgressBar repositoryItemProgressBar;
        private LookUpEdit lookUpEditView;
        private SplitContainerControl splitContainerMain;
        private SplitContainerControl splitContainerTop;
        private BarButtonItem barButtonStop;
        /// <summary>
        /// When checked, BindShell starts an update itself and the Update button is disabled.
        /// </summary>
        private BarCheckItem togglePeriodicalCalculations;

        public string str_Waiting = "Çàãðóçêà...";
        public string str_Updating = "Ïîäñ÷åò ìåòðèê...";
        public string str_Ready = "Ãîòîâî";

        public MainPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Первичная инициализация, в том числе заполнение компонентов
        /// информацией из плагинов.
        /// </summary>
        internal void BindShell(IZennoDor shell)
        {
            // Assigned before the early returns, so updates can use the shell even if the bars
            // stay empty.
            this.Shell = shell;
            
            // Создадим маркеры для выбора выводимых параметров:
            var speedPrmsDict = shell.GetDeviceDataHandlersDevPrmInfo(
                    shell.Viewer.GetCurrentTSGroupOrDevice(),
                    DevPrmsType.Speed,
                    ImagesSize.Px24);

            // On a null result the method returns, the bars stay empty and no update starts, even
            // with the toggle checked.
            if (speedPrmsDict == null)
                return;

            var nkdPrmsDict = shell.GetDeviceDataHandlersDevPrmInfo(
                    shell.Viewer.GetCurrentTSGroupOrDevice(),
                    DevPrmsType.NKD,
                    ImagesSize.Px24);

            if (nkdPrmsDict == null)
                return;

            // Only the first entry of each dictionary is used; First throws on an empty one.
            parameterBarFP.LoadParameterGroups(speedPrmsDict.First().Value, nkdPrmsDict.First().Value);

            parameterBarLX.LoadParameterGroups(speedPrmsDict.First().Value, nkdPrmsDict.First().Value);
            // Set after loading, and only on this one bar.
            parameterBarLX.scaleFactor = 1.0;

            parametersBarDT.LoadParameterGroups(speedPrmsDict.First().Value, nkdPrmsDict.First().Value);

            if (togglePeriodicalCalculations.Checked)
                StartUpdate(shell);
        }


        internal void StopUpdate()
        {
            // With no worker registered this does nothing.
            if (workingComputation != null)
            {
                // The worker notices the signal through its GetReportInfo callback or its check
                // after each element; this call does not wait for it.
                var ok = workingComputation.Set();

                // Даем Worker-потоку возможность выйти из цикла:
                Thread.Sleep(0);
            }
        }

        internal void StartUpdate(IZennoDor shell)
        {
            // Any running worker is signalled before a new event replaces the field. The old
            // worker keeps its own copy of its event, so it still sees its stop signal.
            StopUpdate();

            // Создаем объект, с помощью которого будем соообщать потоку 
            // о необходимости прерваться:
            workingComputation = new ManualResetEvent(false);

            // Сбрасываем сигнал прерывания:
            var ok2 = workingComputation.Reset();

            // Запускаем отдельный поток для формирования
            // графика в фоновом режиме:
            var stopEvent = workingComputation;
            // The lambda captures the local, not the field. IsBackground lets the process exit
            // while the thread still runs.
            var processingThread = new Thread(() => RestartCalculationsInternal(stopEvent))
            {
                IsBackground = true,
            };
            // Start returns at once; every later UI change comes from the worker through Invoke.
            processingThread.Start();
        }

        /// <summary>
        /// Steps run in order: resolve modules, pick elements, show waiting, build days, load each
        /// element, then show results.
        /// </summary>
        private void RestartCalculationsInternal(ManualResetEvent stopEvent)
        {
            // Any exception ends the run with no further UI call; the finally still runs.
            try
            {
                var state = new ReportWorkState();
                state.Owner = this;

                // The device node tree, searched below for the current selection.
                var nodes = Shell.GetElementNodes(ElementType.Device, Guid.Empty, true);

                // Each lookup takes the first module of that interface; if none exists, First
                // throws into the catch.
                var tripsSelector = Shell.GetModuleInfo(Shell.GetModulesGuidArray(m => m is ITripsSelector).First());
                var deviceSelector = Shell.GetModuleInfo(Shell.GetModulesGuidArray(m => m is IDeviceSelector).First());
                var devicesDataBase = Shell.GetModuleInfo(Shell.GetModulesGuidArray(m => m is IDeviceDataBase).First());
                var periodSelector = Shell.GetModuleInfo(Shell.GetModulesGuidArray(m => m is ITimeSpanSelector).First());

                state.Elements = new List<GroupOrElementInfo>();
                state.CurrentGroupOrDevice = Shell.Viewer.GetCurrentTSGroupOrDevice();

                // Nothing is selected, so the method returns before any Invoke and the UI is left
                // as it was.
                if (state.CurrentGroupOrDevice == Guid.Empty)
                    return;

                // Throws into the catch if no node matches the current selection.
                var current = nodes.First(state.IsCurrentElement);
                // A single element is used as is; a group contributes all elements from its
                // Flatten result.
                if (current.Type == GroupNodeType.Element)
                    state.Elements.Add(current);
                else
                    state.Elements.AddRange(current.Flatten(null).Select(x => x));

                // Invoke blocks this thread until the UI thread has run the call.
                Invoke(new Action(state.ShowWaiting));

                state.ReportSpan = (periodSelector.module as ITimeSpanSelector).GetTimeSpan(periodSelector.shellProvider);

                // Days are whole 24-hour steps, so the last one can pass the end. Example: start
                // 1st 00:00, end 2nd 12:00 gives [1st, 2nd] and [2nd, 3rd]. If the end is not
                // after the start, the list stays empty.
                state.TimeSpans = new List<ImplementTimeSpan>();
                {
                    var date = state.ReportSpan.startDateTime;
                    while (date < state.ReportSpan.endDateTime)
                    {
                        state.TimeSpans.Add(new ImplementTimeSpan(date, date.AddDays(1)));
                        // Each next day starts where the previous one ends. Example: a start of
                        // 00:00 gives [00:00, next day 00:00], then [next day 00:00, following
                        // day 00:00]. The loop stops once the start is no longer before the report end.
                        date = date.AddDays(1);
                    }
                }

                // One source description, tied to the device database module, is shared by all
                // elements.
                var source = new SourceInfo()
                {
                    sourceType = SourceType.Original,
                    dataBaseGuid = devicesDataBase.GUID,
                };

                state.ResultsByElement = new ConcurrentDictionary<GroupOrElementInfo, DataArrays>();
                state.ProgressValue = 0;

                // Elements load one after another on this thread.
                foreach (var element in state.Elements)
                {
                    // Загружаем данные по всем проездам за все дни тех устройств и участков,
                    // по которым нужно выполнить рассчеты.
                    var data = new DataArrays();
                    // The WaitOne(0) callback lets the load poll for a stop request. SpanSelector
                    // is bound to GetTimeSpans on the first element and reused after that.
                    tripsSelector.shellProvider.TripsSelector.GetReportInfo(
                            deviceSelector.GUID,
                            element.GUID,
                            null,
                            true,
                            data,
                            source,
                            state.ReportSpan,
                            -1,
                            null,
                            state.SpanSelector ?? (state.SpanSelector = state.GetTimeSpans),
                            ImagesSize.Px24,
                            ImagesSize.Px24,
                            null,
                            () => stopEvent.WaitOne(0),
                            null,
                            null,
                            null, null, false, null, false
                        );

                    // Checked after each load, so a stop shows the stopped state and no results.
                    if (stopEvent.WaitOne(0))
                    {
                        // The delegate is created once and cached on the state.
                        Invoke(state.OnStopped ?? (state.OnStopped = new Action(state.ShowStopped)));
                        return;
                    }

                    // Runs once for each element whose load finished without a stop.
                    Invoke(state.ProgressUpdater ?? (state.ProgressUpdater = new Action(state.UpdateProgress)));

                    // Data with no tabular part is dropped; TryAdd simply returns false for an
                    // element already present.
                    if (data.tabular != null)
                        state.ResultsByElement.TryAdd(element, data);
                }

                // Reached only when every element loaded with no stop request.
                Invoke(new Action(state.ShowResults));
            }
            catch
            {
            }
            finally
            {
                // The event is cleared on every exit path, including the early return for an empty
                // selection, the stop path and any swallowed exception, unless a newer worker has
                // already replaced it. After this, StopUpdate does nothing until the next StartUpdate.
                Interlocked.CompareExchange(ref workingComputation, null, stopEvent);
            }
        }

        /// <summary>
        /// The designer skips this; at run time the palette list is filled from a temporary
        /// ChartControl.
        /// </summary>
        private void MainPanel_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            lookUpEditView.Properties.DataSource = new ChartControl().GetPaletteNames();
        }

        /// <summary>
        /// Runs before the new value is committed and sends it to all three bars; a non-string
        /// value arrives as null.
        /// </summary>
        private void lookUpEditView_Properties_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var newValue = e.NewValue as string;

            parameterBarFP.SetPalette(newValue);
            parameterBarLX.SetPalette(newValue);
            parametersBarDT.SetPalette(newValue);
        }

        private void barButtonStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            StopUpdate();
        }

        private void togglePeriodicalCalculations_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // This only enables or disables the button; it neither starts nor stops a worker.
            barButtonUpdate.Enabled = !togglePeriodicalCalculations.Checked;
        }

        /// <summary>
        /// If BindShell has not run, Shell is null and the worker's first use of it throws into its
        /// empty catch.
        /// </summary>
        private void barButtonUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            StartUpdate(Shell);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top toolbar, then a vertical split whose top half splits FP and LX side by
        /// side, with DT below. It also wires the event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lookUpEditView = new LookUpEdit();
            barManager = new BarManager(components);
            barTools = new Bar();
            barButtonUpdate = new BarButtonItem();
            barEditProgress = new BarEditItem();
            repositoryItemProgressBar = new RepositoryItemProgressBar();
            barStaticStatus = new BarStaticItem();
            barButtonStop = new BarButtonItem();
            togglePeriodicalCalculations = new BarCheckItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            parametersBarDT = new ParameterBarElementsDT();
            parameterBarLX = new ParameterBarElements();
            parameterBarFP = new ParameterBarElements();
            splitContainerMain = new SplitContainerControl();
            splitContainerTop = new SplitContainerControl();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)lookUpEditView.Properties).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)repositoryItemProgressBar).BeginInit();
            ((ISupportInitialize)splitContainerMain).BeginInit();
            splitContainerMain.SuspendLayout();
            ((ISupportInitialize)splitContainerTop).BeginInit();
            splitContainerTop.SuspendLayout();
            SuspendLayout();
            // 
            // lookUpEditView
            // 
            lookUpEditView.Location = new Point(81, 3);
            lookUpEditView.MenuManager = barManager;
            lookUpEditView.Name = StringResources.cr(1);
            lookUpEditView.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lookUpEditView.Size = new Size(296, 20);
            lookUpEditView.TabIndex = 12;
            lookUpEditView.EditValueChanging += new ChangingEventHandler(lookUpEditView_Properties_EditValueChanging);
            // 
            // barManager
            // 
            barManager.Bars.AddRange(new Bar[] { barTools });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] {
                barButtonUpdate,
                barStaticStatus,
                barEditProgress,
                barButtonStop,
                togglePeriodicalCalculations});
            barManager.MaxItemId = 5;
            barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemProgressBar });
            // 
            // barTools
            // 
            barTools.BarName = StringResources.cr(14);
            barTools.DockCol = 0;
            barTools.DockRow = 0;
            barTools.DockStyle = BarDockStyle.Top;
            barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonUpdate),
                new LinkPersistInfo(barEditProgress),
                new LinkPersistInfo(barStaticStatus),
                new LinkPersistInfo(barButtonStop),
                new LinkPersistInfo(togglePeriodicalCalculations, true)});
            barTools.OptionsBar.AllowQuickCustomization = false;
            barTools.OptionsBar.DisableClose = true;
            barTools.OptionsBar.DisableCustomization = true;
            barTools.OptionsBar.DrawDragBorder = false;
            barTools.OptionsBar.UseWholeRow = true;
            barTools.Text = StringResources.cr(14);
            // 
            // barButtonUpdate
            // 
            barButtonUpdate.Caption = StringResources.cr(25);
            barButtonUpdate.Id = 0;
            barButtonUpdate.Name = StringResources.cr(44);
            barButtonUpdate.ItemClick += new ItemClickEventHandler(barButtonUpdate_ItemClick);
            // 
            // barEditProgress
            // 
            barEditProgress.Alignment = BarItemLinkAlignment.Right;
            barEditProgress.Caption = StringResources.cr(59);
            barEditProgress.Edit = repositoryItemProgressBar;
            barEditProgress.Id = 2;
            barEditProgress.Name = StringResources.cr(76);
            barEditProgress.Visibility = BarItemVisibility.Never;
            barEditProgress.Width = 117;
            // 
            // repositoryItemProgressBar
            // 
            repositoryItemProgressBar.Name = StringResources.cr(99);
            // 
            // barStaticStatus
            // 
            barStaticStatus.Alignment = BarItemLinkAlignment.Right;
            barStaticStatus.Caption = StringResources.cr(124);
            barStaticStatus.Id = 1;
            barStaticStatus.Name = StringResources.cr(135);
            barStaticStatus.TextAlignment = StringAlignment.Near;
            // 
            // barButtonStop
            // 
            barButtonStop.Alignment = BarItemLinkAlignment.Right;
            barButtonStop.Caption = StringResources.cr(152);
            barButtonStop.Id = 3;
            barButtonStop.Name = StringResources.cr(165);
            barButtonStop.Visibility = BarItemVisibility.Never;
            barButtonStop.ItemClick += new ItemClickEventHandler(barButtonStop_ItemClick);
            // 
            // togglePeriodicalCalculations
            // 
            togglePeriodicalCalculations.Alignment = BarItemLinkAlignment.Right;
            togglePeriodicalCalculations.Caption = StringResources.cr(184);
            togglePeriodicalCalculations.Id = 4;
            togglePeriodicalCalculations.Name = StringResources.cr(193);
            togglePeriodicalCalculations.CheckedChanged += new ItemClickEventHandler(togglePeriodicalCalculations_CheckedChanged);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(1158, 29);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 685);
            barDockControlBottom.Size = new Size(1158, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 29);
            barDockControlLeft.Size = new Size(0, 656);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(1158, 29);
            barDockControlRight.Size = new Size(0, 656);
            // 
            // parametersBarDT
            // 
            parametersBarDT.Caption = StringResources.cr(216);
            parametersBarDT.Dock = DockStyle.Fill;
            parametersBarDT.Location = new Point(0, 0);
            parametersBarDT.Name = StringResources.cr(249);
            parametersBarDT.Size = new Size(1158, 307);
            parametersBarDT.TabIndex = 11;
            // 
            // parameterBarLX
            // 
            parameterBarLX.Caption = StringResources.cr(268);
            parameterBarLX.Dock = DockStyle.Fill;
            parameterBarLX.Location = new Point(0, 0);
            parameterBarLX.Name = StringResources.cr(285);
            parameterBarLX.Size = new Size(564, 344);
            parameterBarLX.TabIndex = 6;
            // 
            // parameterBarFP
            // 
            parameterBarFP.Caption = StringResources.cr(308);
            parameterBarFP.Dock = DockStyle.Fill;
            parameterBarFP.Location = new Point(0, 0);
            parameterBarFP.Name = StringResources.cr(333);
            parameterBarFP.Size = new Size(589, 344);
            parameterBarFP.TabIndex = 4;
            // 
            // splitContainerMain
            // 
            splitContainerMain.Dock = DockStyle.Fill;
            splitContainerMain.Horizontal = false;
            splitContainerMain.Location = new Point(0, 29);
            splitContainerMain.Name = StringResources.cr(352);
            splitContainerMain.Panel1.Controls.Add(splitContainerTop);
            splitContainerMain.Panel1.Text = StringResources.cr(397);
            splitContainerMain.Panel2.Controls.Add(parametersBarDT);
            splitContainerMain.Panel2.Text = StringResources.cr(410);
            splitContainerMain.Size = new Size(1158, 656);
            splitContainerMain.SplitterPosition = 344;
            splitContainerMain.TabIndex = 13;
            splitContainerMain.Text = StringResources.cr(352);
            // 
            // splitContainerTop
            // 
            splitContainerTop.Dock = DockStyle.Fill;
            splitContainerTop.Location = new Point(0, 0);
            splitContainerTop.Name = StringResources.cr(423);
            splitContainerTop.Panel1.Controls.Add(parameterBarFP);
            splitContainerTop.Panel1.Text = StringResources.cr(397);
            splitContainerTop.Panel2.Controls.Add(parameterBarLX);
            splitContainerTop.Panel2.Text = StringResources.cr(410);
            splitContainerTop.Size = new Size(1158, 344);
            splitContainerTop.SplitterPosition = 589;
            splitContainerTop.TabIndex = 14;
            splitContainerTop.Text = StringResources.cr(423);
            // 
            // MainPanel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainerMain);
            Controls.Add(lookUpEditView);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = StringResources.cr(468);
            Size = new Size(1158, 685);
            Text = StringResources.cr(487);
            Load += new EventHandler(MainPanel_Load);
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)lookUpEditView.Properties).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)repositoryItemProgressBar).EndInit();
            ((ISupportInitialize)splitContainerMain).EndInit();
            splitContainerMain.ResumeLayout(false);
            ((ISupportInitialize)splitContainerTop).EndInit();
            splitContainerTop.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Reports whether the current event is signalled. It reads the field at call
        /// time, so it depends on the field not yet being null.
        /// </summary>
        private bool CancellationRequested()
        {
            return workingComputation.WaitOne(0);
        }

        private sealed partial class ReportWorkState
        {
            public Guid CurrentGroupOrDevice;
            public List<GroupOrElementInfo> Elements;
            /// <summary>
            /// Built from the report span before any element is loaded.
            /// </summary>
            public List<ImplementTimeSpan> TimeSpans;
            public int ProgressValue;
            /// <summary>
            /// Holds results only for elements whose load returned tabular data.
            /// </summary>
            public ConcurrentDictionary<GroupOrElementInfo, DataArrays> ResultsByElement;
            public ReportTimeSpan ReportSpan;
            public MainPanel Owner;
            /// <summary>
            /// Bound on first use and reused for every element in the run.
            /// </summary>
            public Func<HandlerArrays, ImplementTimeSpan[]> SpanSelector;
            public Action OnStopped;
            /// <summary>
            /// Cached, like OnStopped, so each element reuses one delegate.
            /// </summary>
            public Action ProgressUpdater;
        }
    }
}
