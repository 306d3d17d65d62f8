/*
 * Hosts the main window layout as two nested DevExpress layout controls. classicLayoutControl
 * holds the groups list, period selector, trips list, device properties, entries panel and a
 * centre area; layoutControl1 holds the map and tab panels inside that centre area. Each movable
 * block is one content control that is reparented between two host panels, while the matching
 * layout items and splitters are switched between Always and Never. tabControlWidth and
 * mapPanelHeight keep the size of whichever map arrangement is hidden, so a later swap can put
 * that size back. SaveState and RestoreState move all of this through a ClassicControlStore.
 * RestoreState first replays button clicks to reach the saved arrangement, and only then applies
 * the sizes.
 */
using System;
using System.Windows.Forms;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI
{
    /// <summary>
    /// Классическое окно управления
    /// </summary>
    public partial class ClassicControl : UserControl
    {
        #region Properties
        /// <summary>
        /// Подсказка кнопки положения панели карт, когда карта расположена сверху
        /// </summary>
        [Translatable]
        public string str_mpRight = ResourceStrings.Decrypt("", 57945);
        /// <summary>
        /// Подсказка кнопки положения панели карт, когда карта расположена справа
        /// </summary>
        [Translatable]
        public string str_mpAbove = ResourceStrings.Decrypt("", 62899);
        #endregion

        #region Fields
        /// <summary>
        /// Запомненная ширина панели вкладок
        /// </summary>
        private int tabControlWidth = -1;
        /// <summary>
        /// Запомненная высота панели карт, расположенной сверху
        /// </summary>
        private int mapPanelHeight = -1;
        #endregion

        #region Construct
        /// <summary>
        /// Конструктор
        /// </summary>
        public ClassicControl()
        {
            // Must run before the subscription below, because it creates mapControl.
            InitializeComponent();

            // The map control's own position button triggers the top/right swap that is
            // implemented here.
            mapControl.positionButton.ItemClick += PositionButtonOnItemClick;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Перенос панели карт сверху вправо и обратно
        /// </summary>
        /// <param name="sender">кем вызван</param>
        /// <param name="e">аргументы</param>
        private void PositionButtonOnItemClick(object sender, ItemClickEventArgs e)
        {
            // mapItem.Visible being true means the map is currently on top, so this branch moves
            // it to the right. The designer starts mapItem at Never, so the first click takes the
            // other branch and moves the map to the top.
            if (mapItem.Visible)
            {
                // Remembers the top height so that moving back restores it.
                mapPanelHeight = mapItem.Height;
                // Batches the visibility changes, so the layout is recalculated once, at
                // EndUpdate.
                layoutControl1.BeginUpdate();
                // Switches the button image and hint to the pair used while the map sits on the
                // right.
                mapControl.positionButton.ImageIndex = 19;
                mapControl.positionButton.Hint = str_mpAbove;
                mapItem.Visibility = LayoutVisibility.Never;
                mapTopSplitterItem.Visibility = LayoutVisibility.Never;
                // There is only one mapControl instance; it moves into the right host and leaves
                // mapTopPanel empty.
                mapControl.Parent = mapRightPanel;
                mapHostItem.Visibility = LayoutVisibility.Always;
                mapRightSplitterItem.Visibility = LayoutVisibility.Always;
                layoutControl1.EndUpdate();
                // -1 means no width has been remembered yet, so the default layout width is kept.
                // The width is set after EndUpdate so that it applies to the now-visible
                // arrangement.
                if (tabControlWidth >= 0)
                {
                    tabControlLayoutControlItem1.Width = tabControlWidth;
                }
                return;
            }

            // Mirror branch. It remembers the tab panel width used beside the right-hand map
            // before the map moves to the top.
            tabControlWidth = tabControlLayoutControlItem1.Width;
            layoutControl1.BeginUpdate();
            mapControl.positionButton.ImageIndex = 20;
            mapControl.positionButton.Hint = str_mpRight;
            mapHostItem.Visibility = LayoutVisibility.Never;
            mapRightSplitterItem.Visibility = LayoutVisibility.Never;
            mapControl.Parent = mapTopPanel;
            mapItem.Visibility = LayoutVisibility.Always;
            mapTopSplitterItem.Visibility = LayoutVisibility.Always;
            layoutControl1.EndUpdate();
            // Same -1 rule as above, applied to the top map height.
            if (mapPanelHeight >= 0)
            {
                mapItem.Height = mapPanelHeight;
            }
        }

        /// <summary>
        /// Свернуть список групп в левую панель
        /// </summary>
        /// <param name="sender">кем вызван</param>
        /// <param name="e">аргументы</param>
        private void GroupsListCollapseOnItemClick(object sender, ItemClickEventArgs e)
        {
            // Reads the width before the item is hidden, so the left panel opens at the same
            // width. Both layout controls are locked outer first and released inner first.
            var width = groupsListControlItem.Width;
            classicLayoutControl.BeginUpdate();
            layoutControl1.BeginUpdate();
            groupsListControlItem.Visibility = LayoutVisibility.Never;
            groupsListSplitterItem.Visibility = LayoutVisibility.Never;
            // Only the content panel moves; leftPanel's own bar supplies the expand button.
            groupsListControlPanel.Parent = leftPanel;
            leftPanelLayoutControlItem.Visibility = LayoutVisibility.Always;
            leftPanelSplitterItem.Visibility = LayoutVisibility.Always;
            layoutControl1.EndUpdate();
            classicLayoutControl.EndUpdate();
            // Set after both EndUpdate calls, once leftPanelLayoutControlItem is visible.
            leftPanelLayoutControlItem.Width = width;
        }

        /// <summary>
        /// Вернуть список групп из левой панели на место
        /// </summary>
        /// <param name="sender">кем вызван</param>
        /// <param name="e">аргументы</param>
        private void GroupsListExpandOnItemClick(object sender, ItemClickEventArgs e)
        {
            // Mirror of the collapse handler. It carries the left panel width back to the groups
            // list item.
            var width = leftPanelLayoutControlItem.Width;
            classicLayoutControl.BeginUpdate();
            layoutControl1.BeginUpdate();
            leftPanelLayoutControlItem.Visibility = LayoutVisibility.Never;
            leftPanelSplitterItem.Visibility = LayoutVisibility.Never;
            groupsListControlPanel.Parent = groupsListPanel;
            groupsListControlItem.Visibility = LayoutVisibility.Always;
            groupsListSplitterItem.Visibility = LayoutVisibility.Always;
            layoutControl1.EndUpdate();
            classicLayoutControl.EndUpdate();
            groupsListControlItem.Width = width;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Сохранить состояние окна
        /// </summary>
        /// <param name="store">хранилище состояния</param>
        internal void SaveState(ClassicControlStore store)
        {
            // Полноэкранный режим
            store.isFullScreen = AppBootstrap.MainWindow.FullScreen;

            // In full-screen mode the orientation and remembered-size steps are skipped, so those
            // store fields are not written by this call.
            if (!store.isFullScreen)
            {
                // Refreshes the remembered size only for the visible map arrangement. The hidden
                // one keeps the value captured at its last swap.
                if (mapItem.Visible)
                {
                    mapPanelHeight = mapItem.Height;
                }
                else
                {
                    tabControlWidth = tabControlLayoutControlItem1.Width;
                }
                // Расположение панели карт
                store.mapControlOrientation = mapItem.Visible
                    ? ControlOrientation.Horisontal
                    : ControlOrientation.Vertical;
                // Расположение индикаторов относительно панели карт
                store.indControlOrientation = mapControl.belowCheckItem.Checked
                    ? ControlOrientation.Horisontal
                    : ControlOrientation.Vertical;

                // The same remember-if-visible pattern, applied to mpHeight and indWidth inside
                // mapControl.
                if (mapControl.ihControlItem.Visible)
                    mapControl.mpHeight = mapControl.mControlItem.Height;

                if (mapControl.ivControlItem.Visible)
                    mapControl.indWidth = mapControl.ivControlItem.Width;
            }

            // Расположение списка групп
            store.groupListOrientation = groupsListControlItem.Visible
                ? ControlOrientation.Horisontal
                : ControlOrientation.Vertical;

            // Visibility is read from the check state of the map control's toggle buttons.
            store.indicatorsControlVisible =
                mapControl.showIndicatorsButton.Checked;
            store.graphControlVisible =
                mapControl.showChartsButton.Checked;
            store.entriesListVisible = entriesLayoutControlItem.Visible;
            store.devicePropsVisible = devicePropsLayoutControlItem.Visible;

            // Ширина списка групп
            store.groupListWidth = groupsListControlItem.Visible
                ? groupsListControlItem.Width
                : leftPanelLayoutControlItem.Width;

            // tabControlWidth and mapPanelHeight come from the remembered fields, so they can
            // still be -1 if that arrangement was never measured.
            store.tripsListWidth = tripsListLayoutControlItem.Width;
            store.tripsListHeight = tripsListLayoutControlItem.Height;
            store.tabControlWidth = tabControlWidth;
            store.centrControlHeight = centrLayoutControlItem.Height;
            store.mpControlHeight = mapPanelHeight;
            store.mapControlHeight = mapControl.mapControlItem.Height;
            store.ivControlWidth = mapControl.indWidth;
            store.mControlHeight = mapControl.mpHeight;

            // Текущая страница свойств устройства
            var links = devicePropsBar.LinksPersistInfo;
            // Stores the Tag of the first checked BarCheckItem. hideDevicePropsButton is a
            // BarButtonItem, so the type test skips it. If nothing is checked, devicePropsPage is
            // left unchanged.
            for (var i = 0; i < links.Count; i++)
            {
                if (!(links[i].Item is BarCheckItem checkItem) || !checkItem.Checked) continue;
                store.devicePropsPage = links[i].Item.Tag as string;
                break;
            }

            // Текущая вкладка
            links = tabControlBar.LinksPersistInfo;
            // return acts like break here, because the tab page is the last value saved.
            for (var i = 0; i < links.Count; i++)
            {
                if (!(links[i].Item is BarCheckItem checkItem) || !checkItem.Checked) continue;
                store.tabControlPage = links[i].Item.Tag as string;
                return;
            }
        }

        /// <summary>
        /// Восстановить состояние окна
        /// </summary>
        /// <param name="store">хранилище состояния</param>
        internal void RestoreState(ClassicControlStore store)
        {
            // A null store leaves the designer layout untouched.
            if (store == null) return;

            // Расположение списка групп
            if (store.groupListOrientation !=
                (groupsListControlItem.Visible
                ? ControlOrientation.Horisontal
                : ControlOrientation.Vertical))
            {
                // PerformClick runs the same ItemClick handlers as a user click, so the
                // collapse/expand path and its width copying are reused. Horisontal means the
                // groups list sits in the upper row.
                if (store.groupListOrientation == ControlOrientation.Horisontal)
                    groupsListOptionsButton.PerformClick();
                else if (store.groupListOrientation == ControlOrientation.Vertical)
                    classicOptionsButton.PerformClick();
            }

            // Расположение панели карт
            if (store.mapControlOrientation !=
                (mapItem.Visible
                ? ControlOrientation.Horisontal
                : ControlOrientation.Vertical))
                mapControl.positionButton.PerformClick();

            // Расположение индикаторов относительно панели карт
            if (store.indControlOrientation !=
                (mapControl.belowCheckItem.Checked
                ? ControlOrientation.Horisontal
                : ControlOrientation.Vertical))
                mapControl.leftCheckItem.PerformClick();

            // Clicks the show or hide button, whichever reaches the saved state.
            if (store.devicePropsVisible != devicePropsLayoutControlItem.Visible)
                (store.devicePropsVisible ? showDevicePropsButton : hideDevicePropsButton).PerformClick();

            if (store.indicatorsControlVisible !=
                mapControl.showIndicatorsButton.Checked)
                mapControl.showIndicatorsButton.PerformClick();

            if (store.graphControlVisible != mapControl.showChartsButton.Checked)
                mapControl.showChartsButton.PerformClick();

            // elVisChanged toggles, so it is called only when the current and saved states differ.
            if (store.entriesListVisible != entriesLayoutControlItem.Visible)
                elVisChanged();

            // Размеры панелей
            groupsListControlItem.Width = store.groupListWidth;
            // Both group-list items get the saved width, so the size is right whichever item is
            // visible now or after a later toggle.
            leftPanelLayoutControlItem.Width = store.groupListWidth;
            tripsListLayoutControlItem.Width = store.tripsListWidth;
            tripsListLayoutControlItem.Height = store.tripsListHeight;
            tabControlLayoutControlItem1.Width = store.tabControlWidth;
            centrLayoutControlItem.Height = store.centrControlHeight;
            mapItem.Height = store.mpControlHeight;
            mapControl.mapControlItem.Height = store.mapControlHeight;
            mapControl.ivControlItem.Width = store.ivControlWidth;
            mapControl.mControlItem.Height = store.mControlHeight;

            // Текущая страница свойств устройства
            var links = devicePropsBar.LinksPersistInfo;
            for (var i = 0; i < links.Count; i++)
            {
                // Matches the saved Tag case-insensitively. Setting Checked raises CheckedChanged,
                // which the designer wires to OnChangeSelectedDevicePage, so the matching panel is
                // shown. With no match, the current page stays.
                if (links[i].Item is BarCheckItem checkItem
                    && string.Compare(store.devicePropsPage, links[i].Item.Tag as string, true) == 0)
                {
                    checkItem.Checked = true;
                    break;
                }
            }

            // Текущая вкладка
            links = tabControlBar.LinksPersistInfo;
            for (var i = 0; i < links.Count; i++)
            {
                if (links[i].Item is BarCheckItem checkItem
                    && string.Compare(store.tabControlPage, links[i].Item.Tag as string, true) == 0)
                {
                    checkItem.Checked = true;
                    break;
                }
            }

            // The remembered fields are reloaded last, so the next swap or SaveState uses the
            // saved sizes. Stored -1 values keep meaning "nothing remembered".
            tabControlWidth = store.tabControlWidth;
            mapPanelHeight = store.mpControlHeight;
            mapControl.mpHeight = store.mControlHeight;
            mapControl.indWidth = store.ivControlWidth;
        }

        /// <summary>
        /// Показать или скрыть панель записей
        /// </summary>
        public void elVisChanged()
        {
            // Flips between Never and Always. The designer starts at Never, so the first call
            // shows the panel; the splitter always follows the panel.
            var visibility = entriesLayoutControlItem.Visibility == LayoutVisibility.Never
                ? LayoutVisibility.Always
                : LayoutVisibility.Never;
            entriesSplitterItem.Visibility = visibility;
            entriesLayoutControlItem.Visibility = visibility;
        }

        /// <summary>
        /// Перевод ресурсов при загрузке
        /// </summary>
        /// <param name="sender">кем вызван</param>
        /// <param name="e">аргументы</param>
        private void TranslateResources(object sender, EventArgs e)
        {
            // Runs on Load and passes only mapControl to TranslateForm.
            TranslateExtendersUi.TranslateForm(mapControl);
        }

        /// <summary>
        /// Получить тип области окна, в которой размещен элемент
        /// </summary>
        /// <param name="control">Элемент</param>
        /// <returns>Тип области</returns>
        internal ControlType GetControlType(ModuleControl control)
        {
            // Control.Contains checks descendants at any depth, and the first host that matches
            // wins. groupsListControlPanel is tested itself rather than its host, so a control
            // still reports GroupsList while the list is collapsed into leftPanel. A control found
            // in no area gives None.
            if (groupsListControlPanel.Contains(control)) return ControlType.GroupsList;
            if (timeSpanSelectorPanel.Contains(control)) return ControlType.TimeSpanSelector;
            if (tripsListPanel.Contains(control)) return ControlType.TripsList;
            if (reporterPanel.Contains(control)) return ControlType.DPRepoter;
            if (devicePanel.Contains(control)) return ControlType.DPCard;
            if (stagesControlPanel.Contains(control)) return ControlType.TCStages;
            if (logsControlPanel.Contains(control)) return ControlType.TCReceiving;
            if (statisticControlPanel.Contains(control)) return ControlType.TCOther;
            if (mapControl.iPanel.Contains(control)) return ControlType.MPIndicators;
            if (mapControl.mPanel.Contains(control)) return ControlType.MPMap;
            if (mapControl.graphPanel.Contains(control)) return ControlType.MPGraphs;
            if (mapControl.playerPanel.Contains(control)) return ControlType.MPPlayer;
            if (bottomPanelEntries.Contains(control)) return ControlType.EntriesList;
            return ControlType.None;
        }

        /// <summary>
        /// Обработчик выбора вкладки
        /// </summary>
        /// <param name="sender">кем вызван</param>
        /// <param name="e">аргументы</param>
        private void OnChangeSelectedTab(object sender, ItemClickEventArgs e)
        {
            // e.Item identifies the check item that raised CheckedChanged. Its panel is made
            // visible and the other two panels are hidden; the three tab panels fill the same
            // area.
            var item = e.Item;
            if (item == classicStagesCheckItem)
            {
                stagesControlPanel.Visible = true;
                logsControlPanel.Visible = false;
                statisticControlPanel.Visible = false;
            }
            else if (item == classicLogsCheckItem)
            {
                logsControlPanel.Visible = true;
                stagesControlPanel.Visible = false;
                statisticControlPanel.Visible = false;
            }
            else if (item == classicStatsCheckItem)
            {
                statisticControlPanel.Visible = true;
                stagesControlPanel.Visible = false;
                logsControlPanel.Visible = false;
            }
        }

        /// <summary>
        /// Обработчик выбора страницы свойств устройства
        /// </summary>
        /// <param name="sender">кем вызван</param>
        /// <param name="e">аргументы</param>
        private void OnChangeSelectedDevicePage(object sender, ItemClickEventArgs e)
        {
            // Same pattern for the two device pages, which share the area below devicePropsBar.
            var item = e.Item;
            if (item == deviceReporterCheckItem)
            {
                reporterPanel.Visible = true;
                devicePanel.Visible = false;
            }
            else if (item == deviceCardCheckItem)
            {
                devicePanel.Visible = true;
                reporterPanel.Visible = false;
            }
        }
        #endregion
    }
}
