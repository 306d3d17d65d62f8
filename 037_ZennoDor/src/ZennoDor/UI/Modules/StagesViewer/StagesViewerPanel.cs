using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerPanel : ModuleControl
    {
#if ZENNODOR037 // 037's members of this panel: the program builds 036's (StagesViewerPanel*.cs)
        internal GarraTix.UI.IZennoDor zennoDor;
        internal Guid activeSchemeId;
        internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> fixedBandInfos;
        private List<PresetItem> presets;
        internal ColumnsEditForm columnsEditForm;
        private readonly List<string> statusParamNames = new List<string>();
        private readonly List<string> groupNames = new List<string>();
        private readonly List<string> statusParamAliases = new List<string>();
        private IContainer components;
        private XtraTabControl tabControl;
        private ImageCollection imageCollection;
        private BarManager barManager;
        private Bar userBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private bool rememberSelectedTab = true;
        private int lastSelectedTabIndex = -1;

        /// <summary>
        /// Список настроек для управления списками колонок для вывода
        /// </summary>
        internal List<PresetItem> Presets
        {
            get
            {
                return this.presets;
            }
            set
            {
                this.presets = value;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public StagesViewerPanel()
        {
            this.InitializeComponent();
        }

        internal void ResetStageControls()
        {
            foreach (StageTabState state in this.tabControl.TabPages.Select(x => x.Tag as StageTabState).Where(x => x != null))
            {
                if (state.ViewerControl != null)
                {
                    state.ViewerControl.DisposeAgaObject();
                }
            }
        }

        private IEnumerable<StageTabState> GetTabStates()
        {
            XtraTabPageCollection tabPages = this.tabControl.TabPages;
            return tabPages.Select(e => { return e.Tag as StageTabState; }).WhereNotNull();
        }

        private IEnumerable<StagesViewerControl> GetStageControls()
        {
            return GetTabStates().Select(e => { return e.ViewerControl; }).WhereNotNull();
        }

        internal void RefreshAllStages()
        {
            foreach (StagesViewerControl control in this.GetStageControls())
            {
                control.StopRefreshTimer();
            }
        }

        internal void UpdateStages(int id, DateTime time, bool flag)
        {
            foreach (StagesViewerControl control in this.GetStageControls())
            {
                control.FocusRowByTime(id, time, flag);
            }
        }

        internal void SetShell(GarraTix.IZennoDor shell)
        {
            foreach (StagesViewerControl control in this.GetStageControls())
            {
                control.AttachShell(shell);
            }
        }

        internal void RefreshFirstStage()
        {
            foreach (StagesViewerControl current in this.GetStageControls())
            {
                current.RemoveStaleElements();
                return;
            }
        }

        internal void LoadStageTabs(GarraTix.IZennoDor shell, List<ParamTabStages> tabs, PositionType posType, bool countPrm, Guid key, bool fillOnActivate)
        {
            if (this.activeSchemeId != key)
            {
                fillOnActivate = true;
            }
            this.activeSchemeId = key;
            this.rememberSelectedTab = false;
            XtraTabPageCollection tabPages = this.tabControl.TabPages;
            while (tabPages.Count > tabs.Count)
            {
                tabPages.RemoveAt(tabs.Count);
                this.RemoveLastTabBarItem();
            }
            while (tabPages.Count < tabs.Count)
            {
                XtraTabPage xtraTabPage = new XtraTabPage();
                StageTabState state = new StageTabState(new ItemViewSettings());
                xtraTabPage.Tag = state;
                this.tabControl.TabPages.Add(xtraTabPage);
                this.AddTabBarItem();
            }
            this.LoadParameterNames(shell);
            bool[] array = this.GetTabVisibility(tabs);
            LinksInfo linksPersistInfo = this.userBar.LinksPersistInfo;
            for (int i = 0; i < tabs.Count; i++)
            {
                XtraTabPage xtraTabPage2 = tabPages[i];
                ParamTabStages paramTabStages = tabs[i];
                xtraTabPage2.Text = paramTabStages.caption;
                xtraTabPage2.ImageIndex = ((AppBootstrap.MainWindow.CachedImages != null) ? AppBootstrap.MainWindow.CachedImages.Images.Keys.IndexOf(paramTabStages.imageName) : -1);
                LinkPersistInfo linkPersistInfo = linksPersistInfo[i];
                BarCheckItem barCheckItem = linkPersistInfo.Item as BarCheckItem;
                linkPersistInfo.Link.BeginGroup = true;
                barCheckItem.ImageIndex = xtraTabPage2.ImageIndex;
                barCheckItem.Tag = i;
                barCheckItem.Caption = xtraTabPage2.Text;
                barCheckItem.Visibility = (array[i] ? BarItemVisibility.Always : BarItemVisibility.Never);
                StageTabState state2 = xtraTabPage2.Tag as StageTabState;
                if (state2.ViewerControl != null)
                {
                    state2.ViewerControl.CurrentGroupOrDeviceId = this.activeSchemeId;
                    state2.ViewerControl.LoadViewerData(shell, paramTabStages, posType, countPrm, fillOnActivate);
                }
                else
                {
                    state2.Tab = paramTabStages;
                    state2.Position = posType;
                }
            }
            if (array.Count((bool x) => x) == 0)
            {
                this.tabControl.SelectedPageChanged -= this.OnSelectedPageChanged;
                foreach (XtraTabPage xtraTabPage3 in tabPages)
                {
                    xtraTabPage3.PageVisible = false;
                }
                this.tabControl.SelectedPageChanged += this.OnSelectedPageChanged;
                this.userBar.Visible = false;
            }
            else
            {
                if (this.tabControl.SelectedTabPageIndex != -1 && this.tabControl.SelectedTabPageIndex < array.Length && !array[this.tabControl.SelectedTabPageIndex])
                {
                    this.tabControl.SelectedTabPageIndex = array.FirstIndex((bool x) => x);
                }
                for (int i = 0; i < array.Length; i++)
                {
                    tabPages[i].PageVisible = array[i];
                }
                this.userBar.Visible = (tabs.Count > 1);
            }
            if (this.lastSelectedTabIndex > -1)
            {
                if (this.lastSelectedTabIndex >= tabPages.Count)
                {
                    this.lastSelectedTabIndex = -1;
                }
                else if (tabPages[this.lastSelectedTabIndex].PageVisible)
                {
                    this.tabControl.SelectedTabPageIndex = this.lastSelectedTabIndex;
                }
            }
            this.SyncBarSelection();
            this.rememberSelectedTab = true;
        }

        private bool[] GetTabVisibility(List<ParamTabStages> tabs)
        {
            bool[] array = new bool[tabs.Count];
            for (int i = 0; i < tabs.Count; i++)
            {
                ParamTabStages paramTabStages = tabs[i];
                switch (paramTabStages.filter)
                {
                    case ParametersFilter.I:
                        array[i] = MatchesFilter(paramTabStages, this.groupNames);
                        break;
                    case ParametersFilter.II:
                        array[i] = MatchesFilter(paramTabStages, this.statusParamNames);
                        break;
                    case ParametersFilter.III:
                        array[i] = MatchesFilter(paramTabStages, this.statusParamAliases);
                        break;
                    default:
                        array[i] = true;
                        break;
                }
            }
            return array;
        }

        /// <summary>
        /// Определить, нужно ли выводить данный тип параметров
        /// </summary>
        /// <param name="paramTabStages">Настройки маски или в явном виде</param>
        /// <param name="list">Список имен</param>
        /// <returns>True если тип параметров подходит для вывода</returns>
        private static bool MatchesFilter(ParamTabStages paramTabStages, List<string> list)
        {
            if (paramTabStages.IsMask)
            {
                MaskFinder maskFinder = new MaskFinder(paramTabStages.filterName);
                return list.Any((string x) => maskFinder.FindMask(x));
            }
            return list.Contains(paramTabStages.filterName);
        }

        private BarCheckItem AddTabBarItem()
        {
            BarCheckItem barCheckItem = new BarCheckItem(this.barManager);
            barCheckItem.GroupIndex = 1;
            barCheckItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.userBar.AddItem(barCheckItem);
            barCheckItem.ItemClick += this.OnBarItemClick;
            return barCheckItem;
        }

        private void SyncBarSelection()
        {
            int selectedTabPageIndex = this.tabControl.SelectedTabPageIndex;
            LinksInfo linksPersistInfo = this.userBar.LinksPersistInfo;
            for (int i = 0; i < linksPersistInfo.Count; i++)
            {
                BarCheckItem barCheckItem = linksPersistInfo[i].Item as BarCheckItem;
                if ((int)barCheckItem.Tag == selectedTabPageIndex)
                {
                    barCheckItem.Checked = true;
                    break;
                }
            }
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if ((viewSettings != null))
            {
                XtraTabPageCollection tabPages = this.tabControl.TabPages;
                viewSettings.arrayItemViewSettings = new ItemViewSettings[tabPages.Count];
                for (int i = 0; i < tabPages.Count; i++)
                {
                    StageTabState state = tabPages[i].Tag as StageTabState;
                    if (state.ViewerControl != null)
                    {
                        viewSettings.arrayItemViewSettings[i] = new ItemViewSettings();
                        state.ViewerControl.SaveViewSettings(viewSettings.arrayItemViewSettings[i]);
                    }
                    else
                    {
                        viewSettings.arrayItemViewSettings[i] = new ItemViewSettings(state.ItemSettings);
                    }
                    viewSettings.arrayItemViewSettings[i].stagesName = tabPages[i].Text;
                    viewSettings.arrayItemViewSettings[i].imageIndex = tabPages[i].ImageIndex;
                }
                viewSettings.selectedTabPageIndex = this.tabControl.SelectedTabPageIndex;
                viewSettings.columnsEditFormLeft = this.columnsEditForm.Left;
                viewSettings.columnsEditFormTop = this.columnsEditForm.Top;
                viewSettings.columnsEditFormWidth = this.columnsEditForm.Width;
                viewSettings.columnsEditFormHeight = this.columnsEditForm.Height;
            }
            this.columnsEditForm.Owner = null;
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if ((viewSettings != null))
            {
                ItemViewSettings[] arrayItemViewSettings = viewSettings.arrayItemViewSettings;
                if ((arrayItemViewSettings != null))
                {
                    XtraTabPageCollection tabPages = this.tabControl.TabPages;
                    tabPages.Clear();
                    this.userBar.Visible = arrayItemViewSettings.Length > 1;
                    int num = 0;
                    while (num < arrayItemViewSettings.Length)
                    {
                        XtraTabPage xtraTabPage = new XtraTabPage();
                        xtraTabPage.Text = arrayItemViewSettings[num].stagesName;
                        StageTabState state = new StageTabState(arrayItemViewSettings[num]);
                        xtraTabPage.Tag = state;
                        xtraTabPage.ImageIndex = arrayItemViewSettings[num].imageIndex;
                        this.tabControl.TabPages.Add(xtraTabPage);
                        BarCheckItem barCheckItem = this.AddTabBarItem();
                        barCheckItem.Tag = num;
                        barCheckItem.Caption = arrayItemViewSettings[num].stagesName;
                        barCheckItem.ImageIndex = xtraTabPage.ImageIndex;
                        num++;
                    }
                }
                this.tabControl.SelectedTabPageIndex = viewSettings.selectedTabPageIndex;
                if (this.columnsEditForm == null)
                {
                    this.columnsEditForm = new ColumnsEditForm
                    {
                        baseShellProvider = e.ShellProvider
                    };
                    e.ShellProvider.TranslateForm(this.columnsEditForm);
                    this.columnsEditForm.Owner = AppBootstrap.MainWindow;
                }
                if (viewSettings.columnsEditFormWidth != 0)
                {
                    this.columnsEditForm.Left = viewSettings.columnsEditFormLeft;
                    this.columnsEditForm.Width = viewSettings.columnsEditFormWidth;
                    this.columnsEditForm.Height = viewSettings.columnsEditFormHeight;
                    this.columnsEditForm.Top = viewSettings.columnsEditFormTop;
                    this.columnsEditForm.Tag = true;
                }
                this.columnsEditForm.Bounds = this.columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
                this.SyncBarSelection();
            }
        }

        /// <summary>
        /// Обработка переключения между вкладками
        /// </summary>
        private void OnSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            XtraTabPage prevPage = e.PrevPage;
            if (prevPage != null)
            {
                StagesViewerControl stagesViewerControl = prevPage.Controls.OfType<StagesViewerControl>().FirstOrDefault();
                if (stagesViewerControl != null)
                {
                    stagesViewerControl.ClearEditFormEvents();
                }
            }
            XtraTabPage page = e.Page;
            if ((page == null))
            {
                return;
            }
            if (this.rememberSelectedTab)
            {
                this.lastSelectedTabIndex = this.tabControl.TabPages.IndexOf(page);
            }
            StageTabState state = page.Tag as StageTabState;
            if ((state.ViewerControl == null))
            {
                StagesViewerControl stagesViewerControl2 = this.CreateStageControl(state);
                if (state.Tab != null)
                {
                    stagesViewerControl2.LoadViewerData(this.zennoDor, state.Tab, state.Position, true, true);
                }
                page.Controls.Add(stagesViewerControl2);
                return;
            }
            StagesViewerControl viewerControl = state.ViewerControl;
            viewerControl.ClearEditFormEvents();
            viewerControl.RefreshEditForm();
            viewerControl.LoadViewerData(this.zennoDor, null, state.Position, true, true);
        }

        /// <summary>
        /// Создать новый view control
        /// </summary>
        /// <returns>Результат</returns>
        private StagesViewerControl CreateStageControl(StageTabState state)
        {
            StagesViewerControl stagesViewerControl = new StagesViewerControl
            {
                ZennoDor = this.zennoDor
            };
            this.zennoDor.TranslateForm(stagesViewerControl);
            stagesViewerControl.Dock = DockStyle.Fill;
            if ((state.ItemSettings == null))
            {
                state.ItemSettings = new ItemViewSettings();
            }
            if ((this.columnsEditForm == null))
            {
                this.columnsEditForm = new ColumnsEditForm
                {
                    baseShellProvider = this.zennoDor
                };
                this.zennoDor.TranslateForm(this.columnsEditForm);
                this.columnsEditForm.Owner = AppBootstrap.MainWindow;
            }
            stagesViewerControl.CurrentGroupOrDeviceId = this.activeSchemeId;
            stagesViewerControl.columnsEditForm = this.columnsEditForm;
            stagesViewerControl.BandsByElement = this.fixedBandInfos;
            stagesViewerControl.Presets = this.Presets;
            stagesViewerControl.ApplyViewSettings(state.ItemSettings);
            stagesViewerControl.RefreshEditForm();
            state.ViewerControl = stagesViewerControl;
            return stagesViewerControl;
        }

        /// <summary>
        /// Устанавливает изображения в контрол
        /// </summary>
        private void OnPanelLoad(object sender, EventArgs e)
        {
            ImageCollection cachedImages = AppBootstrap.MainWindow.CachedImages;
            if ((cachedImages != null))
            {
                this.tabControl.Images = AppBootstrap.MainWindow.CachedImages;
                this.barManager.Images = AppBootstrap.MainWindow.CachedImages;
            }
            base.Load -= this.OnPanelLoad;
        }

        /// <summary>
        /// Загрузка списка параметров
        /// </summary>
        private void LoadParameterNames(GarraTix.IZennoDor shell)
        {
            this.statusParamNames.Clear();
            this.groupNames.Clear();
            this.statusParamAliases.Clear();
            DevPrmsGroupInfo[] devPrmsGroupInfoArray = ((IViewerProvider)shell.Viewer).GetDevPrmsGroupInfoArray(DevPrmsType.Parameters, ImagesSize.Large);
            if (devPrmsGroupInfoArray != null)
            {
                DevPrmsGroupInfo[] array = devPrmsGroupInfoArray;
                for (int i = 0; i < array.Length; i++)
                {
                    DevPrmsGroupInfo devPrmsGroupInfo = array[i];
                    DevPrmInfo devPrmInfo = devPrmsGroupInfo as DevPrmInfo;
                    if (devPrmInfo != null)
                    {
                        if (devPrmInfo.hasStatuses)
                        {
                            this.statusParamNames.Add(devPrmInfo.name);
                            if (!string.IsNullOrWhiteSpace(devPrmInfo.alias))
                            {
                                this.statusParamAliases.Add(devPrmInfo.alias);
                            }
                        }
                    }
                    else
                    {
                        this.groupNames.Add(devPrmsGroupInfo.name);
                        foreach (DevPrmInfo current in devPrmsGroupInfo.devPrmInfoArray.Where(x => x.hasStatuses))
                        {
                            this.statusParamNames.Add(current.name);
                            if (!string.IsNullOrWhiteSpace(current.alias))
                            {
                                this.statusParamAliases.Add(current.alias);
                            }
                        }
                    }
                }
            }
        }

        private void OnBarItemClick(object sender, ItemClickEventArgs e)
        {
            int num = (int)((e.Item as BarCheckItem).Tag);
            this.tabControl.SelectedTabPageIndex = num;
        }

        /// <summary>
        /// Скрыть окно выбора колонок
        /// </summary>
        public void HideEditForm()
        {
            this.columnsEditForm.Close();
        }

        /// <summary>
        /// Очистка используемых ресурсов 
        /// </summary>
        /// <param name="disposing">истина, если управляемый ресурс должен быть удален, иначе -
        /// ложь</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте содержимое данного метода при помощи
        /// редактора кода
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(StagesViewerPanel));
            this.tabControl = new XtraTabControl();
            this.imageCollection = new ImageCollection(this.components);
            this.barManager = new BarManager(this.components);
            this.userBar = new Bar();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((ISupportInitialize)this.tabControl).BeginInit();
            ((ISupportInitialize)this.imageCollection).BeginInit();
            ((ISupportInitialize)this.barManager).BeginInit();
            base.SuspendLayout();
            this.tabControl.BorderStyle = BorderStyles.NoBorder;
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 20);
            this.tabControl.Name = "xtraTabControl1";
            this.tabControl.ShowTabHeader = DefaultBoolean.False;
            this.tabControl.Size = new Size(600, 144);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedPageChanged += this.OnSelectedPageChanged;
            this.imageCollection.ImageStream = (ImageCollectionStreamer)componentResourceManager.GetObject("imageCollection1.ImageStream");
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[]
			{
				this.userBar
			});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 1;
            this.userBar.BarName = "UserBar";
            this.userBar.DockCol = 0;
            this.userBar.DockRow = 0;
            this.userBar.DockStyle = BarDockStyle.Top;
            this.userBar.OptionsBar.AllowQuickCustomization = false;
            this.userBar.OptionsBar.DrawDragBorder = false;
            this.userBar.OptionsBar.MultiLine = true;
            this.userBar.OptionsBar.UseWholeRow = true;
            this.userBar.Text = "UserBar";
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(600, 20);
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 164);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(600, 0);
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 20);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 144);
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(600, 20);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 144);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.tabControl);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.Name = "StagesViewerPanel";
            base.Size = new Size(600, 164);
            base.SetControlSettings += this.OnSetControlSettings;
            base.GetControlSettings += this.OnGetControlSettings;
            base.Load += this.OnPanelLoad;
            ((ISupportInitialize)this.tabControl).EndInit();
            ((ISupportInitialize)this.imageCollection).EndInit();
            ((ISupportInitialize)this.barManager).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
#endif

        private sealed class StageTabState
        {
            internal StagesViewerControl ViewerControl;
            internal ItemViewSettings ItemSettings;
            internal ParamTabStages Tab;
            internal PositionType Position;

            internal StageTabState()
            {
            }

            internal StageTabState(ItemViewSettings itemSettings)
            {
                this.ItemSettings = itemSettings;
            }
        }
    }
}
