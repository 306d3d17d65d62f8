/*
 * Shows a set of stage viewers as tab pages with hidden headers, switched through check items on
 * the bar. LoadStages matches the page count to the given stage list, sets captions and images on
 * both pages and bar items, computes which stages are visible from the filter lists, and either
 * hands parameters to existing viewers or stores them on the page tag. A StagesViewerControl is
 * built only when its page is first selected, and all viewers share one ColumnsEditForm. The
 * settings handlers save and restore per-page view settings, the selected page and the edit form
 * bounds, while cycl and navigateIndex keep the user's last page across reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using ZennoDor.Extenders;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerPanel : ModuleControl
    {
        /// <summary>
        /// Per-page state kept in XtraTabPage.Tag. viewer stays null until the page is first
        /// selected; until then stageParams and position hold the pending parameters, and settings
        /// holds the view settings the viewer will load.
        /// </summary>
        private sealed class StageTabData
        {
            public StagesViewerControl viewer;
            public ItemViewSettings settings;
            public ParamTabStages stageParams;
            public PositionType position;

            public StageTabData()
            {
            }

            public StageTabData(ItemViewSettings settings)
            {
                this.settings = settings;
            }
        }

        #region properties

        /// <summary>
        /// Shell used when viewers are created or re-parameterised on page selection.
        /// </summary>
        internal GarraTix.UI.IZennoDor shell;
        /// <summary>
        /// Id of the group or device last passed to LoadStages; a change forces
        /// isNeedSetInitWorkframeRange and is handed to each viewer.
        /// </summary>
        internal Guid currentGroupId;
        /// <summary>
        /// Band info cache passed to every viewer built by NewControl.
        /// </summary>
        internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> bandInfosByGroup;
        private List<PresetItem> _columnPresets;

        internal List<PresetItem> PresetItems
        {
            get { return this._columnPresets; }
            set { this._columnPresets = value; }
        }

        //форма для выбора столбцов
        internal ColumnsEditForm columnsEditForm;
        #endregion
        #region field

        /// <summary>
        /// Names checked by SortArrayBoyMask for ByName filters; tabStagesByGUID serves ByGUID and
        /// tabStagesByFilter serves ByParameter.
        /// </summary>
        readonly List<string> tabStagesByBounds = new List<string>();
        readonly List<string> tabStagesByGUID = new List<string>();
        readonly List<string> tabStagesByFilter = new List<string>();
        /// <summary>
        /// While false, SelectedPageChanged does not record navigateIndex, so selection changes
        /// made during LoadStages are not taken as user navigation.
        /// </summary>
        private bool cycl = true;
        /// <summary>
        /// Index of the last page the user selected, or -1; LoadStages reselects it after a reload
        /// if that page is still visible.
        /// </summary>
        private int navigateIndex = -1;

        #endregion

        #region ctors

        public StagesViewerPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region methods

        /// <summary>
        /// Calls ReleaseAga2Object on the viewer of every page that has one; pages never opened
        /// have no viewer and are passed over by the null check.
        /// </summary>
        internal void ReleaseTabControls()
        {
            foreach (StageTabData item in xtraTabControlStagesPanel.TabPages.Select(x => x.Tag as StageTabData))
                item.viewer?.ReleaseAga2Object();
        }

        /// <summary>
        /// Tags of all pages that carry StageTabData, with null tags dropped.
        /// </summary>
        private IEnumerable<StageTabData> GetTags()
            => xtraTabControlStagesPanel.TabPages.Select(x => x.Tag as StageTabData).WhereNotNull();

        /// <summary>
        /// Viewers of pages that have been opened at least once, in tab order.
        /// </summary>
        private IEnumerable<StagesViewerControl> GetControls()
            => GetTags().Select(x => x.viewer).WhereNotNull();

        /// <summary>
        /// Calls DisposeRefreshTimer on every created viewer.
        /// </summary>
        internal void SaveAllStages()
        {
            foreach (StagesViewerControl control in GetControls())
                control.DisposeRefreshTimer();
        }

        /// <summary>
        /// Forwards the index, date and mode to FocusStageAtDate on each created viewer; pages not
        /// yet opened are not affected.
        /// </summary>
        internal void RefreshAllStages(int index, DateTime dateE, bool dateTime_mode)
        {
            foreach (StagesViewerControl control in GetControls())
                control.FocusStageAtDate(index, dateE, dateTime_mode);
        }

        internal void SetShellForAllStages(GarraTix.IZennoDor baseShell)
        {
            foreach (StagesViewerControl control in GetControls())
                control.ConnectShell(baseShell);
        }


        /// <summary>
        /// Only the first created viewer in tab order gets ClearMemoryData, since the loop breaks
        /// after one pass; with no viewers nothing happens.
        /// </summary>
        internal void ActivateFirstStage()
        {
            foreach (StagesViewerControl control in GetControls())
            {
                control.ClearMemoryData();
                break;
            }
        }


        /// <summary>
        /// Rebuilds the panel for a new stage list. The parameter cycl is passed to viewers, while
        /// this.cycl is the field that guards navigateIndex.
        /// </summary>
        internal void LoadStages(
            GarraTix.IZennoDor shell,
            List<ParamTabStages> stagesInfo,
            PositionType type,
            bool cycl,
            Guid currentLogGuid,
            bool isNeedSetInitWorkframeRange)
        {
            // A different group id forces the initial workframe range to be set, whatever the
            // caller passed.
            if (currentGroupId != currentLogGuid)
            {
                isNeedSetInitWorkframeRange = true;
            }
            currentGroupId = currentLogGuid;

            // Turned off so page selection changes made below leave navigateIndex alone; turned
            // back on at the end.
            this.cycl = false;

            var tabPages = xtraTabControlStagesPanel.TabPages;
            // Trims extra pages from the end: with 5 pages and 3 stages, RemoveAt(3) runs twice,
            // removing the old pages 3 and 4, and each pass also removes one bar menu item.
            while (tabPages.Count > stagesInfo.Count)
            {
                tabPages.RemoveAt(stagesInfo.Count);
                ClearInfoTripsInMenu();
            }

            // New pages get empty view settings and no viewer; the viewer is built on first
            // selection.
            while (tabPages.Count < stagesInfo.Count)
            {
                xtraTabControlStagesPanel.TabPages.Add(
                    new XtraTabPage
                        {
                            Tag = new StageTabData(new ItemViewSettings())
                        });
                AddInfoTripInMenu();
            }

            ApplyShell(shell);

            // Visibility flag for each stage, same length and order as stagesInfo.
            var arrayBoyMask = SortArrayBoyMask(stagesInfo);

            int numIndx = 0;
            for (; numIndx < stagesInfo.Count; numIndx++)
            {
                var page = tabPages[numIndx];
                page.Text = stagesInfo[numIndx].caption;
                // The image index is the position of the stage image name among the main window
                // image keys, or -1 when that collection is null; the Load handler gives the tab
                // control and bar that same collection.
                page.ImageIndex = AppBootstrap.MainWindow.imageCollection != null ? AppBootstrap.MainWindow.imageCollection.Images.Keys.IndexOf(stagesInfo[numIndx].imageName) : -1;

                // Relies on barStages having a link whose item is a BarCheckItem at every stage
                // index, kept in step with the page count by the add and remove loops above.
                BarCheckItem barItem = (barStages.LinksPersistInfo[numIndx].Item as BarCheckItem);
                barStages.LinksPersistInfo[numIndx].Link.BeginGroup = true;
                barItem.ImageIndex = page.ImageIndex;
                // The tab index stored here is read back by barItem_ItemClick to select the page.
                barItem.Tag = numIndx;
                barItem.Caption = page.Text;

                barItem.Visibility = arrayBoyMask[numIndx] 
                                           ? BarItemVisibility.Always
                                           : BarItemVisibility.Never;

                // Pages that already have a viewer are updated at once; others keep the parameters
                // until SelectedPageChanged builds their viewer.
                StageTabData info = ((StageTabData)page.Tag);
                if (info.viewer != null)
                {
                    info.viewer.CurrentGroupOrDevice = currentGroupId;
                    info.viewer.ApplyParameters(shell, stagesInfo[numIndx], type, cycl, isNeedSetInitWorkframeRange);
                }
                else
                {
                    info.stageParams = stagesInfo[numIndx];
                    info.position = type;
                }
            }

            // When no stage passes its filter, every page is hidden with the selection handler
            // detached, so hiding pages neither builds viewers nor records navigation, and the bar
            // is hidden too.
            if (arrayBoyMask.Count(b => b) == 0)
            {
                xtraTabControlStagesPanel.SelectedPageChanged -= xtraTabControlStagesPanel_SelectedPageChanged;
                foreach (XtraTabPage page in tabPages)
                    page.PageVisible = false;
                xtraTabControlStagesPanel.SelectedPageChanged += xtraTabControlStagesPanel_SelectedPageChanged;
                barStages.Visible = false;
            }
            else
            {
                // If the current page is about to be hidden, selection moves to the first visible
                // stage before visibility is applied; the mask has at least one true flag in this
                // branch.
                if (xtraTabControlStagesPanel.SelectedTabPageIndex != -1
                    && xtraTabControlStagesPanel.SelectedTabPageIndex < arrayBoyMask.Length)
                {
                    if (!arrayBoyMask[xtraTabControlStagesPanel.SelectedTabPageIndex])
                    {
                        xtraTabControlStagesPanel.SelectedTabPageIndex = arrayBoyMask.FirstIndex(b => b);
                    }
                }

                for (numIndx = 0; numIndx < arrayBoyMask.Length; numIndx++)
                {
                    tabPages[numIndx].PageVisible = arrayBoyMask[numIndx];
                }
                // The bar is shown only when there is more than one stage to switch between.
                barStages.Visible = stagesInfo.Count > 1;
            }
            // Restores the user's last page if it still exists and is visible; an index past the
            // new page count is dropped.
            if (navigateIndex > -1)
            {
                if (navigateIndex < tabPages.Count)
                {
                    if (tabPages[navigateIndex].PageVisible)
                        xtraTabControlStagesPanel.SelectedTabPageIndex = navigateIndex;
                }
                else
                {
                    navigateIndex = -1;
                }
            }

            ActivateShowColumForm();
            this.cycl = true;
        }

        /// <summary>
        /// Builds one flag per stage: ByGUID, ByName and ByParameter filters are checked against
        /// their own name list, any other filter is always visible. For filters Other, ByGUID and
        /// ByName the result is true followed by the two list checks.
        /// </summary>
        private bool[] SortArrayBoyMask(List<ParamTabStages> stagesInfo)
        {
            bool[] boymask = new bool[stagesInfo.Count];
            for (int numIndx = 0; numIndx < stagesInfo.Count; numIndx++)
            {
                var info = stagesInfo[numIndx];
                switch (info.filter)
                {
                    case ParametersFilter.ByGUID:
                        boymask[numIndx] = EqualsWithMask(info, tabStagesByGUID);
                        break;
                    case ParametersFilter.ByName:
                        boymask[numIndx] = EqualsWithMask(info, tabStagesByBounds);
                        break;
                    case ParametersFilter.ByParameter:
                        boymask[numIndx] = EqualsWithMask(info, tabStagesByFilter);
                        break;
                    case ParametersFilter.Other:
                    default:
                        boymask[numIndx] = true;
                        break;
                }
            }
            return boymask;
        }

        /// <summary>
        /// With IsMask the filter name is used as a MaskFinder pattern tested against each list
        /// entry; otherwise it must match an entry exactly. An empty list gives false in both
        /// cases.
        /// </summary>
        private static bool EqualsWithMask(ParamTabStages info, List<string> sameStages)
        {
            if (info.IsMask)
            {
                MaskFinder finder = new MaskFinder(info.filterName);
                return sameStages.Any(name => finder.FindMask(name));
            }
            else
            {
                return sameStages.Contains(info.filterName);
            }
        }

        /// <summary>
        /// Removes the item behind the first bar link and unhooks its click handler; does nothing
        /// when the bar has no links. Captions and tags of the remaining links are rewritten by
        /// index in LoadStages.
        /// </summary>
        private void ClearInfoTripsInMenu()
        {
            if (barStages.LinksPersistInfo.Count <= 0)
                return;

            LinkPersistInfo bil = barStages.LinksPersistInfo[0];

            var item = ((BarCheckItem)bil.Item);
            item.ItemClick -= barItem_ItemClick;
            barManagerControl.Items.Remove(item);
        }
        /// <summary>
        /// Saves one ItemViewSettings per page in tab order: a page with a viewer lets it write
        /// into a fresh object, a page without one copies its stored settings. Caption and image
        /// always come from the page itself. Expects columnsEditForm to exist, since its bounds are
        /// read here.
        /// </summary>
        private void xtraTabControlStagesPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settObj = e.SettingsObject;

            if (settObj is ViewSettings settings)
            {
                settings.arrayItemViewSettings = new ItemViewSettings[xtraTabControlStagesPanel.TabPages.Count];

                int numIndx = 0;
                for (; numIndx < xtraTabControlStagesPanel.TabPages.Count; numIndx++)
                {
                    var page = xtraTabControlStagesPanel.TabPages[numIndx];
                    var stageTabData = ((StageTabData)page.Tag);
                    if (stageTabData.viewer != null)
                    {
                        settings.arrayItemViewSettings[numIndx] = new ItemViewSettings();
                        stageTabData.viewer.SaveViewSettings(settings.arrayItemViewSettings[numIndx]);
                    }
                    else
                    {
                        settings.arrayItemViewSettings[numIndx] = new ItemViewSettings(stageTabData.settings);
                    }

                    settings.arrayItemViewSettings[numIndx].stagesName = page.Text;
                    settings.arrayItemViewSettings[numIndx].imageIndex = xtraTabControlStagesPanel.TabPages[numIndx].ImageIndex;
                }

                settings.selectedTabPageIndex = xtraTabControlStagesPanel.SelectedTabPageIndex;
                settings.columnsEditFormWidth = columnsEditForm.Width;
                settings.columnsEditFormLeft = columnsEditForm.Left;
                settings.columnsEditFormTop = columnsEditForm.Top;
                settings.columnsEditFormHeight = columnsEditForm.Height;
            }
            // The edit form is detached from its owner even when the settings object is not a
            // ViewSettings.
            columnsEditForm.Owner = null;
        }

        /// <summary>
        /// Rebuilds all pages from saved settings, with a bar menu item for each, then restores the
        /// selected page and the edit form bounds. Viewers are not built here; each page keeps its
        /// saved settings for NewControl.
        /// </summary>
        private void xtraTabControlStagesPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ViewSettings settings))
                return;

            var arraySet = settings.arrayItemViewSettings;
            //Если не было сохранения настроек
            if (arraySet != null)
            {
                xtraTabControlStagesPanel.TabPages.Clear();
                barStages.Visible = arraySet.Length > 1;

                StageTabData infoTag;

                for (int numIndx = 0; numIndx < arraySet.Length; numIndx++)
                {
                    XtraTabPage page = new XtraTabPage();

                    page.Text = arraySet[numIndx].stagesName;
                    page.ImageIndex = arraySet[numIndx].imageIndex;
                    infoTag = new StageTabData(arraySet[numIndx]);

                    page.Tag = infoTag;
                    xtraTabControlStagesPanel.TabPages.Add(page);

                    BarCheckItem menuItem = AddInfoTripInMenu();
                    menuItem.Tag = numIndx;
                    menuItem.Caption = arraySet[numIndx].stagesName;
                    menuItem.ImageIndex = page.ImageIndex;
                }
            }

            xtraTabControlStagesPanel.SelectedTabPageIndex = settings.selectedTabPageIndex;

            // Creates the shared columns edit form if no viewer has done so yet, translated
            // through the shell provider and owned by the main window.
            if (columnsEditForm == null)
            {
                columnsEditForm = new ColumnsEditForm
                {
                    baseShellProvider = e.ShellProvider
                };
                e.ShellProvider.TranslateForm(columnsEditForm);
                columnsEditForm.Owner = AppBootstrap.MainWindow;
            }

            // A zero saved width means no bounds were stored, so the form keeps its current
            // bounds; Tag is set to true only when saved bounds were applied.
            if (settings.columnsEditFormWidth != 0)
            {
                columnsEditForm.Left = settings.columnsEditFormLeft;
                columnsEditForm.Top = settings.columnsEditFormTop;
                columnsEditForm.Width = settings.columnsEditFormWidth;
                columnsEditForm.Height = settings.columnsEditFormHeight;
                columnsEditForm.Tag = true;
            }
            // The location is passed through getCorrectedBounds against the bounds of the screen
            // that shows this panel.
            columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
            ActivateShowColumForm();
        }

        /// <summary>
        /// Detaches the edit form events of the viewer on the page being left, then either builds
        /// the viewer of the new page with its pending parameters or refreshes the existing one and
        /// reapplies with null parameters.
        /// </summary>
        private void xtraTabControlStagesPanel_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.PrevPage != null)
            {
                var prevCtrl = e.PrevPage.Controls.OfType<StagesViewerControl>().FirstOrDefault();
                prevCtrl?.ClearEditFormEvents();
            }

            var curPage = e.Page;
            if (curPage == null)
                return;

            // Only selections outside LoadStages are remembered as the page to restore.
            if (cycl)
                navigateIndex = xtraTabControlStagesPanel.TabPages.IndexOf(curPage);
            var tag = (StageTabData)curPage.Tag;
            if (tag.viewer == null)
            {
                StagesViewerControl newControl = NewControl(tag);
                if (tag.stageParams != null)
                    newControl.ApplyParameters(shell, tag.stageParams, tag.position, true, true);
                curPage.Controls.Add(newControl);
            }
            else
            {
                var control = tag.viewer;
                control.ClearEditFormEvents();
                control.RefreshEditForm();
                control.ApplyParameters(shell, null, tag.position, true, true);
            }
        }

        /// <summary>
        /// Builds a viewer filling the page, gives it the shared edit form, band cache, presets and
        /// current group id, loads the page settings and stores it in tag.viewer so later
        /// selections take the refresh path. The edit form is created here once and reused by every
        /// later viewer.
        /// </summary>
        private StagesViewerControl NewControl(StageTabData tag)
        {
            StagesViewerControl newControl = new StagesViewerControl
            {
                Shell = shell
            };

            shell.TranslateForm(newControl);
            newControl.Dock = DockStyle.Fill;

            if (tag.settings == null)
            {
                tag.settings = new ItemViewSettings();
            }

            if (columnsEditForm == null)
            {
                columnsEditForm = new ColumnsEditForm
                {
                    baseShellProvider = shell
                };
                shell.TranslateForm(columnsEditForm);
                columnsEditForm.Owner = AppBootstrap.MainWindow;
            }

            newControl.CurrentGroupOrDevice = currentGroupId;
            newControl.ColumnsEditor = columnsEditForm;
            newControl.BandInfoCache = bandInfosByGroup;
            newControl.Presets = PresetItems;
            newControl.LoadViewSettings(tag.settings);
            newControl.RefreshEditForm();
            tag.viewer = newControl;

            return newControl;
        }

        /// <summary>
        /// Выбор страницы из меню и открытия нужного трипа
        /// </summary>
        private void barItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tag holds the tab index set in LoadStages or in the settings restore.
            int choiceIndexTrip = (int)(((BarCheckItem)e.Item).Tag);
            xtraTabControlStagesPanel.SelectedTabPageIndex = choiceIndexTrip;
        }

        /// <summary>
        /// убивает форму селектора столбцов
        /// </summary>

        public void HideEditForm()
        {
            // Requires columnsEditForm to have been created by NewControl or by the settings
            // restore.
            columnsEditForm.Close();
        }

        /// <summary>
        /// Gives the tab control and the bar the main window image collection, so the indices
        /// computed in LoadStages point into it, then unsubscribes so this runs once.
        /// </summary>
        private void StagesViewerPanel_Load(object sender, EventArgs e)
        {
            if (AppBootstrap.MainWindow.imageCollection != null)
            {
                xtraTabControlStagesPanel.Images = AppBootstrap.MainWindow.imageCollection;
                barManagerControl.Images = AppBootstrap.MainWindow.imageCollection;
            }
            Load -= StagesViewerPanel_Load;
        }
        #endregion
    }
}
