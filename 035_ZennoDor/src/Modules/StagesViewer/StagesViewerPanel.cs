/***************************************************************************************************
 * \file Controls/StagesViewer/StagesViewerPanel.cs
 *
 * \brief Панель вывода данных о формировании этапов задачи.
 **************************************************************************************************/

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.Modules.StagesViewer;

namespace ZennoDor.UI.Modules.StagesViewer
{
    /// <summary>
    /// Панель вывода данных о формировании этапов задачи.
    /// </summary>
    public partial class StagesViewerPanel : ModuleControl
    {
#if ZENNODOR035 // 035's members of this panel (an older twin): the program builds 036's (StagesViewerPanel*.cs)
        /// <summary>
        /// Интерфейс управляющего модуля.
        /// </summary>
        internal IZennoDor workspaceModel;
        /// <summary>
        /// ИД потока, для которого построена последняя статистика.
        /// </summary>
        internal Guid selectedStreamId;
        /// <summary>
        /// Закреплённые полосы по потокам.
        /// </summary>
        internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> fixedBands;
        /// <summary>
        /// Окно дополнительных параметров выбора поездок.
        /// </summary>
        internal ColumnsEditForm tripSelectionParameters;

        private IContainer components;
        private XtraTabControl stagesTabParams;
        private ImageCollection tabImages;
        private BarManager tabsbarFunctionManager;
        private Bar tabsBarList;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        /// <summary>
        /// Перечень параметров для фильтрации.
        /// </summary>
        private readonly List<string> parameterNames = new List<string>();
        /// <summary>
        /// Перечень групп параметров для фильтрации.
        /// </summary>
        private readonly List<string> paramsGroupNames = new List<string>();
        /// <summary>
        /// Перечень псевдонимов параметров для фильтрации.
        /// </summary>
        private readonly List<string> aliasNames = new List<string>();
        /// <summary>
        /// Выбор нового события изменения вкладки. Если false, то производится разбор старого события, 
        /// в противном случает - нового.
        /// </summary>
        private bool newTabEvent = true;
        /// <summary>
        /// Индекс вкладки, выбранной пользователем.
        /// </summary>
        private int tabSelectedForMenu = -1;

        public StagesViewerPanel()
        {
            // Инициализация
            InitializeComponent();
            // Локализация элементов управления
            Localizer.Localize(this);
        }

#endif
        private sealed class TabPageItemExt
        {
            // ==============================
            // Поля
            // ==============================

            /// <summary>
            /// Панель вывода этапов.
            /// </summary>
            internal StagesViewerControl stagesControl;
            /// <summary>
            /// Параметры настройки панели отображения.
            /// </summary>
            internal ItemViewSettings panelSettings;
            /// <summary>
            /// Информация о группе этапов.
            /// </summary>
            internal ParamTabStages stages;
            /// <summary>
            /// Параметры позиционирования.
            /// </summary>
            internal GarraTix.PositionType position;

            // ==============================
            // Конструкторы
            // ==============================

            internal TabPageItemExt()
            {
            }

            internal TabPageItemExt(ItemViewSettings settings)
            {
                panelSettings = settings;
            }
        }

#if ZENNODOR035
        /// <summary>
        /// Перечень пресетов настроек вывода вкладок.
        /// </summary>
        internal List<PresetItem> bandsPresetsList { get; set; }

        internal void CheckAutoViewStagesPanel(IZennoDor ashell)
        {
        }

        /// <summary>
        /// Выполнить обновление вывода всех вкладок количества выводимых строк таблицы.
        /// </summary>
        internal void UpdateViewRecordCount()
        {
            // Assumes every page carries a TabPageItemExt in Tag; all pages created here and in
            // LoadViewSettings get one, and a page added any other way would throw a
            // NullReferenceException here and in the loops below.
            var tabs = stagesTabParams.TabPages;
            for (int i = 0; i < tabs.Count; i++)
            {
                var ext = stagesTabParams.TabPages[i].Tag as TabPageItemExt;
                if (ext.stagesControl != null)
                {
                    ext.stagesControl.UpdateViewRecordCount();
                }
            }
        }

        internal void CalculateFunctionalTotals()
        {
            var tabs = stagesTabParams.TabPages;
            for (int i = 0; i < tabs.Count; i++)
            {
                var ext = stagesTabParams.TabPages[i].Tag as TabPageItemExt;
                if (ext.stagesControl != null)
                {
                    ext.stagesControl.CalculateFunctionalTotals();
                }
            }
        }

        internal void UpdateViewData(int deviceId, DateTime time, bool online)
        {
            var tabs = stagesTabParams.TabPages;
            for (int i = 0; i < tabs.Count; i++)
            {
                var ext = stagesTabParams.TabPages[i].Tag as TabPageItemExt;
                if (ext.stagesControl != null)
                {
                    ext.stagesControl.UpdateViewData(deviceId, time, online);
                }
            }
        }

        internal void SetWorkspaceModel(IZennoDor zennoDor)
        {
            var tabs = stagesTabParams.TabPages;
            for (int i = 0; i < tabs.Count; i++)
            {
                var ext = stagesTabParams.TabPages[i].Tag as TabPageItemExt;
                if (ext.stagesControl != null)
                {
                    ext.stagesControl.SetWorkspaceModel(zennoDor);
                }
            }
        }

        /// <summary>
        /// Only the first page whose control has been created is asked to show the trip map; later
        /// pages are not touched even if they also have a control.
        /// </summary>
        internal void ShowCurrentTripMap()
        {
            var tabs = stagesTabParams.TabPages;
            for (int i = 0; i < tabs.Count; i++)
            {
                var ext = stagesTabParams.TabPages[i].Tag as TabPageItemExt;
                if (ext.stagesControl != null)
                {
                    ext.stagesControl.ShowCurrentTripMap();
                    return;
                }
            }
        }

        /// <summary>
        /// Обновить данные панели вывода этапов.
        /// </summary>
        /// <param name="ashell">Интерфейс управляющего модуля.</param>
        /// <param name="tabs">Информация о выводимых этапов моделей.</param>
        /// <param name="position">Параметры позиционирования.</param>
        /// <param name="lockUI">Блокировать ли доступ к элементам управления.</param>
        /// <param name="streamId">Д потока, для которого происходит вывод данных.</param>
        /// <param name="changedSource">Обновление источника отображение из-за смены параметров вывода.</param>
        internal void UpdateStagesPanel(IZennoDor ashell, List<ParamTabStages> tabs, 
                                        PositionType position, bool lockUI, Guid streamId, 
                                        bool changedSource)
        {
            // A change of stream forces a full source refresh even when the caller passed
            // changedSource false, so per-tab controls never keep data built for the previous
            // stream.
            if (selectedStreamId != streamId)
            {
                changedSource = true;
            }

            // Заполнение выбранного ранее потока сообщений
            selectedStreamId = streamId;
            // Производится смена вкладок и обработка событий переключения
            newTabEvent = false;
            // ================================
            // Создание необходимого количества вкладок
            // ================================
            XtraTabPageCollection pages = stagesTabParams.TabPages;
            // 1. Если количество вкладок в группе больше, чем количество моделей, удаляются лишние вкладки
            while (pages.Count > tabs.Count)
            {
                // Удаление последней вкладки
                pages.RemoveAt(tabs.Count);
                // Обновление панели вывода вкладок
                UpdateBarsList();
            }
            // 2. Если количество вкладок в группе меньше, чем количество моделей, создаются недостающие вкладки
            while (pages.Count < tabs.Count)
            {
                // Создание новой вкладки
                var newTab = new XtraTabPage();
                // Сохранение панели настройки в таг вкладки
                var tag = new TabPageItemExt(new ItemViewSettings());
                newTab.Tag = tag;
                // Сохранение вкладки в перечне коллекции вкладкок панели просмотра
                stagesTabParams.TabPages.Add(newTab);
                // Создание новой кнопки
                var newCheckItem = AddNewBarItem();
            }
            // 3) Установка новых названий
            // 3.1. Обновление перечней параметров
            FragmentController(ashell);
            // 3.2. Создание перечня вкладок для обработки
            bool[] finalyFilterItems = new bool[pages.Count];
            // The loop indexes bars[i] in step with pages[i], which relies on there being exactly
            // one button per page; the add and remove loops above keep the two counts equal.
            int showedTabCount = 0;
            var bars = tabsBarList.ItemLinks;
            for (int i = 0; i < pages.Count; i++)
            {
                // Обновление данных о вкладке
                var item = bars[i].Item as BarCheckItem;
                bars[i].Item.Enabled = true;
                pages[i].Text = tabs[i].Name;
                item.Caption = tabs[i].Name;
                // The image index is resolved by key in the main form's collection; a missing key
                // gives -1, which means no image.
                pages[i].ImageIndex = Program.MainForm.TabImages != null
                    ? Program.MainForm.TabImages.Images.Keys.IndexOf(tabs[i].ImageKey)
                    : -1;
                item.LargeImageIndex = pages[i].ImageIndex;
                // The button Tag holds the page index as an int; SelectTabStagesView and
                // UpdateCheckBarsList cast it back without checks.
                item.Tag = i;
                // Обновление вкладки по фильтру
                ParametersFilter pFilter = tabs[i].Filter;
                // Фильтрация групп параметров
                if (pFilter == ParametersFilter.Group)
                {
                    // Вывод группы параметров по маске имени
                    if (tabs[i].UsingNameMask)
                    {
                        // Признак совпадения
                        bool groupCoincidence = false;
                        // Поиск маски
                        var paramMask = new MaskFinder(tabs[i].Mask);
                        // Перебор групп параметров
                        for (int j = 0; j < paramsGroupNames.Count; j++)
                        {
                            // Проверка попадания в маску
                            if (paramMask.IsMatch(paramsGroupNames[j]))
                            {
                                // Группа параметров попала в маску и выводится
                                groupCoincidence = true;
                                break;
                            }
                        }
                        finalyFilterItems[i] = groupCoincidence;
                    }
                    // Вывод группы параметров по ее имени
                    else
                    {
                        finalyFilterItems[i] = paramsGroupNames.Contains(tabs[i].Mask);
                    }
                }
                // Фильтрация параметров
                else if (pFilter == ParametersFilter.Parameter)
                {
                    // Вывод параметров по маске имени
                    if (tabs[i].UsingNameMask)
                    {
                        // Признак совпадения
                        bool paramCoincidence = false;
                        // Поиск маски
                        var paramMask = new MaskFinder(tabs[i].Mask);
                        // Перебор параметров
                        for (int j = 0; j < parameterNames.Count; j++)
                        {
                            // Проверка попадания в маску
                            if (paramMask.IsMatch(parameterNames[j]))
                            {
                                // Параметр попал в маску и выводится
                                paramCoincidence = true;
                                break;
                            }
                        }
                        finalyFilterItems[i] = paramCoincidence;
                    }
                    // Вывод параметра по его имени
                    else
                    {
                        finalyFilterItems[i] = parameterNames.Contains(tabs[i].Mask);
                    }
                }
                // Фильтрация  псевдонимов параметров
                else if (pFilter == ParametersFilter.Alias)
                {
                    // Вывод псевдонимов по маске имени
                    if (tabs[i].UsingNameMask)
                    {
                        // Признак совпадения
                        bool aliasCoincidence = false;
                        // Поиск маски
                        var paramMask = new MaskFinder(tabs[i].Mask);
                        // Перебор псевдонимов
                        for (int j = 0; j < aliasNames.Count; j++)
                        {
                            // Проверка попадания в маску
                            if (paramMask.IsMatch(aliasNames[j]))
                            {
                                // Псевдоним попал в маску и выводится
                                aliasCoincidence = true;
                                break;
                            }
                        }
                        finalyFilterItems[i] = aliasCoincidence;
                    }
                    // Вывод псевдонима по его имени
                    else
                    {
                        finalyFilterItems[i] = aliasNames.Contains(tabs[i].Mask);
                    }
                }
                // Вывод без фильтрации
                else
                {
                    finalyFilterItems[i] = true;
                }
                // Скрытие
                if (finalyFilterItems[i])
                {
                    item.Visibility = BarItemVisibility.Always;
                    showedTabCount++;
                }
                else
                {
                    item.Visibility = BarItemVisibility.Never;
                }
                // Pages whose control has not been created yet only keep the latest stages and
                // position; NewTabEventHandler applies them when the page is first opened.
                var ext = stagesTabParams.TabPages[i].Tag as TabPageItemExt;
                if (ext.stagesControl != null)
                {
                    ext.stagesControl.streamId = selectedStreamId;
                    ext.stagesControl.UpdateStagesPanel(ashell, tabs[i], position, lockUI, changedSource);
                }
                else
                {
                    ext.stages = tabs[i];
                    ext.position = position;
                }
            }
            // With no visible tab, the handler is detached while pages are hidden because hiding
            // the selected page makes the tab control select another page, which would otherwise
            // create or refresh a stages control for a page the user cannot see.
            if (showedTabCount == 0)
            {
                // Видимых вкладок нет, все вкладки скрываются без обработки переключения
                stagesTabParams.SelectedPageChanged -= new TabPageChangedEventHandler(NewTabEventHandler);
                for (int i = 0; i < finalyFilterItems.Length; i++)
                {
                    pages[i].PageVisible = false;
                }
                stagesTabParams.SelectedPageChanged += new TabPageChangedEventHandler(NewTabEventHandler);
                // The button bar and skin switching here are the reverse of LoadViewSettings: this
                // branch uses Skin with the default look, while a visible set uses Flat. Keep both
                // in step if the styling rule changes.
                tabsBarList.Visible = false;
                stagesTabParams.LookAndFeel.Style = LookAndFeelStyle.Skin;
                stagesTabParams.LookAndFeel.UseDefaultLookAndFeel = true;
            }
            else
            {
                // Если выбранная вкладка скрывается, выбирается первая видимая
                int selectedIndex = stagesTabParams.SelectedTabPageIndex;
                // The selection is moved before pages are hidden so the control does not choose a
                // replacement on its own. The bounds check guards against a selected index left
                // over from a longer page list.
                if (selectedIndex != -1 && selectedIndex < finalyFilterItems.Length && !finalyFilterItems[selectedIndex])
                {
                    for (int i = 0; i < finalyFilterItems.Length; i++)
                    {
                        if (finalyFilterItems[i])
                        {
                            stagesTabParams.SelectedTabPageIndex = i;
                            break;
                        }
                    }
                }
                // Установка видимости вкладок вывода этапов
                for (int i = 0; i < finalyFilterItems.Length; i++)
                {
                    pages[i].PageVisible = finalyFilterItems[i];
                }
                // The bar is shown only when more than one tab exists in total, hidden ones
                // included. For example, 3 tabs with 1 visible still shows the bar, with two
                // buttons set to Never.
                tabsBarList.Visible = tabs.Count > 1;
                stagesTabParams.LookAndFeel.Style = LookAndFeelStyle.Flat;
                stagesTabParams.LookAndFeel.UseDefaultLookAndFeel = false;
            }
            // Определение вкладки, которую нужно показать
            if (tabSelectedForMenu > -1)
            {
                // Уже что-то показали
                if (tabSelectedForMenu < pages.Count)
                {
                    // Выбранная вкладка всё ещё входит в перечень вкладок и видима
                    if (pages[tabSelectedForMenu].PageVisible)
                    {
                        // Выделение разворачиваемой вкладки в верхней панели
                        stagesTabParams.SelectedTabPageIndex = tabSelectedForMenu;
                    }
                }
                else
                {
                    tabSelectedForMenu = -1;
                }
            }
            // Устанавливается такая вкладка, которую нужно показать
            UpdateCheckBarsList();
            // Обработка событий переключения восстанавливается
            newTabEvent = true;
        }

        /// <summary>
        /// Добавление новой кнопки
        /// </summary>
        /// <returns>Реквизиты выбора кнопки.</returns>
        private BarCheckItem AddNewBarItem()
        {
            // GroupIndex 1 makes the check buttons mutually exclusive, so checking one in
            // UpdateCheckBarsList clears the others.
            var newItem = new BarCheckItem(tabsbarFunctionManager);
            newItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            newItem.GroupIndex = 1;
            newItem.ItemClick += new ItemClickEventHandler(SelectTabStagesView);
            var barLink = tabsBarList.AddItem(newItem);
            return newItem;
        }

        /// <summary>
        /// Обновить панель вывода вкладок вывода информации об этапах.
        /// </summary>
        private void UpdateBarsList()
        {
            // Удаление первой кнопки перечня
            var links = tabsBarList.ItemLinks;
            // Removes the button from the manager's items, which also drops its link from the bar,
            // so ItemLinks shrinks by one on every call. Does nothing on an empty bar.
            if (links.Count > 0)
            {
                var firstBarItem = links[0].Item as BarCheckItem;
                firstBarItem.ItemClick -= new ItemClickEventHandler(SelectTabStagesView);
                // Удаление её из менеджера панелей
                tabsbarFunctionManager.Items.Remove(firstBarItem);
            }
        }

        /// <summary>
        /// Обновить верхнюю панель доступных вкладкок меню.
        /// </summary>
        private void UpdateCheckBarsList()
        {
            // Выделение той вкладки, которая открывается
            int index = stagesTabParams.SelectedTabPageIndex;
            var links = tabsBarList.ItemLinks;
            for (int i = 0; i < links.Count; i++)
            {
                BarCheckItem item = links[i].Item as BarCheckItem;
                // Unboxing the Tag throws if a button was created without one; both creators set
                // it as an int. No button is checked when the selected index is -1.
                if ((int)item.Tag == index)
                {
                    item.Checked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Сохранить настройки вывода панели.
        /// </summary>
        /// <param name="x">Объект.</param>
        /// <param name="e">Реквизиты события.</param>
        private void SaveViewSettings(object x, GarraTix.ControlSettingsEventArgs e)
        {
            // Получение объекта настроек
            ViewSettings data = e.Data as ViewSettings;
            if (data != null)
            {
                // Заполнение настроек вкладок
                var pages = stagesTabParams.TabPages;
                // One entry per page, hidden ones included, so the restore rebuilds the same
                // number of tabs in the same order. Pages never opened save their stored settings
                // unchanged.
                ItemViewSettings[] itemSettings = new ItemViewSettings[pages.Count];
                data.ItemViews = itemSettings;
                for (int i = 0; i < pages.Count; i++)
                {
                    var ext = stagesTabParams.TabPages[i].Tag as TabPageItemExt;
                    if (ext.stagesControl != null)
                    {
                        itemSettings[i] = new ItemViewSettings();
                        ext.stagesControl.CreateItemViewSettings(itemSettings[i]);
                    }
                    else
                    {
                        itemSettings[i] = new ItemViewSettings(ext.panelSettings);
                    }
                    itemSettings[i].TabName = pages[i].Text;
                    itemSettings[i].ImageIndex = pages[i].ImageIndex;
                }
                data.selectedView = stagesTabParams.SelectedTabPageIndex;
                data.offsetWindow = tripSelectionParameters.OffsetWindow;
                data.endTimeWindow = tripSelectionParameters.EndTimeWindow;
                data.recordCount = tripSelectionParameters.DisplayTripsCount;
                data.tripMode = tripSelectionParameters.TripsLoadingMode;
            }
            // Detaching the owner assumes tripSelectionParameters already exists; it is created
            // only in LoadViewSettings or when a tab is first opened, so saving before either
            // would throw.
            tripSelectionParameters.Owner = null;
        }

        /// <summary>
        /// Загрузить настройки вывода панели.
        /// </summary>
        /// <param name="x">Объект.</param>
        /// <param name="e">Реквизиты события.</param>
        private void LoadViewSettings(object x, GarraTix.ControlSettingsEventArgs e)
        {
            // Получение объекта настроек
            ViewSettings data = e.Data as ViewSettings;
            if (data != null)
            {
                // Восстановление вкладок
                if (data.ItemViews != null)
                {
                    // Restoring rebuilds every page and button from saved data. Clearing pages
                    // does not remove the existing bar buttons, so buttons are only appended here.
                    stagesTabParams.TabPages.Clear();
                    var items = data.ItemViews;
                    if (items.Length > 1)
                    {
                        tabsBarList.Visible = true;
                        stagesTabParams.LookAndFeel.Style = LookAndFeelStyle.Skin;
                        stagesTabParams.LookAndFeel.UseDefaultLookAndFeel = true;
                    }
                    else
                    {
                        tabsBarList.Visible = false;
                        stagesTabParams.LookAndFeel.Style = LookAndFeelStyle.Flat;
                        stagesTabParams.LookAndFeel.UseDefaultLookAndFeel = false;
                    }
                    for (int i = 0; i < items.Length; i++)
                    {
                        var page = new XtraTabPage();
                        page.Text = items[i].TabName;
                        page.ImageIndex = items[i].ImageIndex;
                        var ext = new TabPageItemExt(items[i]);
                        page.Tag = ext;
                        var newCheckItem = AddNewBarItem();
                        newCheckItem.Tag = i;
                        newCheckItem.Caption = items[i].TabName;
                        newCheckItem.LargeImageIndex = page.ImageIndex;
                        stagesTabParams.TabPages.Add(page);
                    }
                }
                // Applied after the pages are added so the index refers to the restored set. -1
                // means no selection.
                stagesTabParams.SelectedTabPageIndex = data.selectedView;
                // Обновление данных окна отбора поездок
                if (tripSelectionParameters == null)
                {
                    var editForm = new ColumnsEditForm();
                    editForm.workspaceModel = e.Shell;
                    tripSelectionParameters = editForm;
                    e.Shell.RegisterControl(tripSelectionParameters);
                    tripSelectionParameters.Owner = Program.MainForm;
                }
                // A record count of zero is taken to mean no trip selection settings were saved,
                // so the form keeps its own values; Tag true marks that values were restored.
                if (data.recordCount != 0)
                {
                    tripSelectionParameters.OffsetWindow = data.offsetWindow;
                    tripSelectionParameters.EndTimeWindow = data.endTimeWindow;
                    tripSelectionParameters.DisplayTripsCount = data.recordCount;
                    tripSelectionParameters.TripsLoadingMode = data.tripMode;
                    tripSelectionParameters.Tag = true;
                }
                // Moves the saved window location back onto the screen that contains this panel.
                tripSelectionParameters.Bounds = FormsHelper.CorrectBounds(tripSelectionParameters.Bounds,
                    BoundsSpecified.Location, Screen.FromControl(this));
                UpdateCheckBarsList();
            }
        }

        /// <summary>
        /// Обработка смены выбранной вкладки.
        /// </summary>
        /// <param name="sender">Объект.</param>
        /// <param name="e">Реквизиты события.</param>
        private void NewTabEventHandler(object sender, TabPageChangedEventArgs e)
        {
            // Деактивация панели предыдущей вкладки
            if (e.PrevPage != null)
            {
                // The old page's control is found among its child controls rather than through the
                // Tag, so a page that was never opened has nothing to deactivate.
                StagesViewerControl prevControl = e.PrevPage.Controls.OfType<StagesViewerControl>().FirstOrDefault();
                if (prevControl != null)
                {
                    prevControl.DeactivateView();
                }
            }
            XtraTabPage page = e.Page;
            if (page != null)
            {
                var pages = stagesTabParams.TabPages;
                // Only a user-driven change, made while UpdateStagesPanel is not running, is
                // remembered as the tab to restore.
                if (newTabEvent)
                {
                    tabSelectedForMenu = pages.IndexOf(page);
                }
                var ext = page.Tag as TabPageItemExt;
                // Stages controls are created lazily on the first visit to a page. The trip
                // selection form is created once and shared by all tabs; its creation duplicates
                // the code in LoadViewSettings.
                if (ext.stagesControl == null)
                {
                    // Создание панели вывода этапов для вкладки
                    var newControl = new StagesViewerControl();
                    newControl.workspaceModel = workspaceModel;
                    StagesViewerControl stagesControl = newControl;
                    workspaceModel.RegisterControl(stagesControl);
                    stagesControl.Dock = DockStyle.Fill;
                    if (ext.panelSettings == null)
                    {
                        ext.panelSettings = new ItemViewSettings();
                    }
                    if (tripSelectionParameters == null)
                    {
                        var editForm = new ColumnsEditForm();
                        editForm.workspaceModel = workspaceModel;
                        tripSelectionParameters = editForm;
                        workspaceModel.RegisterControl(tripSelectionParameters);
                        tripSelectionParameters.Owner = Program.MainForm;
                    }
                    stagesControl.streamId = selectedStreamId;
                    stagesControl.tripsSelector = tripSelectionParameters;
                    stagesControl.fixedBands = fixedBands;
                    stagesControl.bandsPresets = bandsPresetsList;
                    stagesControl.ApplyItemViewSettings(ext.panelSettings);
                    stagesControl.ActivateView();
                    if (ext.stages != null)
                    {
                        // Forces a full refresh with the stages kept in the Tag. It runs before
                        // the control is added to the page, and pages never filled by
                        // UpdateStagesPanel stay empty.
                        stagesControl.UpdateStagesPanel(workspaceModel, ext.stages, ext.position, true, true);
                    }
                    ext.stagesControl = stagesControl;
                    page.Controls.Add(stagesControl);
                    return;
                }
                StagesViewerControl existingControl = ext.stagesControl;
                // Revisiting a page restarts the view and refreshes it with null stages, leaving
                // the control to reuse the data it already has.
                existingControl.DeactivateView();
                existingControl.ActivateView();
                existingControl.UpdateStagesPanel(workspaceModel, null, ext.position, true, true);
            }
        }

        /// <summary>
        /// Установка изображений вкладок при загрузке панели.
        /// </summary>
        /// <param name="sender">Объект.</param>
        /// <param name="e">Реквизиты события.</param>
        private void OnPanelLoad(object sender, EventArgs e)
        {
            if (Program.MainForm.TabImages != null)
            {
                stagesTabParams.Images = Program.MainForm.TabImages;
                tabsbarFunctionManager.Images = Program.MainForm.TabImages;
            }
            // Runs once: the handler detaches itself so images are assigned only on the first
            // load.
            Load -= new EventHandler(OnPanelLoad);
        }

        /// <summary>
        /// Rebuilds the name lists used by the tab filters from the output parameters of the
        /// current stream. Only visible parameters count, and empty aliases are skipped. Group
        /// names are added whether or not any of the group's parameters are visible, so a group
        /// filter can match a group with nothing shown. Duplicates are kept, which is harmless
        /// because the lists are only searched.
        /// </summary>
        void FragmentController(IZennoDor ashell)
        {
            // Обнуление перечней параметров
            this.parameterNames.Clear();
            this.paramsGroupNames.Clear();
            this.aliasNames.Clear();
            // Получение перечня параметров потока
            DevPrmsGroupInfo[] prmList = ashell.ParametersRepository.GetStreamParameters(DevPrmsType.Output,
                ImagesSize.Size16);
            if (prmList != null)
            {
                // Перебор найденных групп параметров
                foreach (var param in prmList)
                {
                    // Группа параметров является параметром
                    if (param is DevPrmInfo)
                    {
                        var prmInfo = (DevPrmInfo)param;
                        if (prmInfo.IsVisible)
                        {
                            // Добавление параметров в перечни
                            this.parameterNames.Add(prmInfo.name);
                            if (!string.IsNullOrEmpty(prmInfo.alias))
                            {
                                this.aliasNames.Add(prmInfo.alias);
                            }
                        }
                    }
                    else
                    {
                        // Добавление группы параметров в перечни
                        paramsGroupNames.Add(param.name);
                        var devParam = param.devPrmInfoArray.Where(prm => prm.IsVisible);
                        foreach (var prm in devParam)
                        {
                            // Добавление параметров в перечни
                            this.parameterNames.Add(prm.name);
                            if (!string.IsNullOrEmpty(prm.alias))
                            {
                                this.aliasNames.Add(prm.alias);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Выбор вкладки вывода данных об этапах по нажатию кнопки.
        /// </summary>
        /// <param name="sender">Объект.</param>
        /// <param name="e">Реквизиты кнопки.</param>
        void SelectTabStagesView(object sender, ItemClickEventArgs e)
        {
            // Selecting a page raises SelectedPageChanged, so a button click goes through
            // NewTabEventHandler like a direct page change.
            int index = (int)(((BarCheckItem)e.Item).Tag);
            stagesTabParams.SelectedTabPageIndex = index;
        }

        /// <summary>
        /// Спрятать окно дополнительных параметров выбора поездок.
        /// </summary>
        public void HideEditForm()
        {
            // Throws if the form has not been created yet; see the creation points in
            // LoadViewSettings and NewTabEventHandler.
            tripSelectionParameters.Hide();
        }

        /// <summary>
        /// Освободить занятые компонентом ресурсы.
        /// </summary>
        /// <param name="disposing">true, если управляемый и неуправляемый 
        /// ресурсы должны быть освобождены, в противном случае - false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StagesViewerPanel));
            this.stagesTabParams = new DevExpress.XtraTab.XtraTabControl();
            this.tabImages = new DevExpress.Utils.ImageCollection(this.components);
            this.tabsbarFunctionManager = new DevExpress.XtraBars.BarManager(this.components);
            this.tabsBarList = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagesTabParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabsbarFunctionManager)).BeginInit();
            this.SuspendLayout();
            // 
            // stagesTabParams
            // 
            this.stagesTabParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.stagesTabParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stagesTabParams.Location = new System.Drawing.Point(0, 29);
            this.stagesTabParams.Name = "stagesTabParams";
            this.stagesTabParams.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.stagesTabParams.Size = new System.Drawing.Size(600, 135);
            this.stagesTabParams.TabIndex = 0;
            this.stagesTabParams.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.NewTabEventHandler);
            // 
            // tabImages
            // 
            this.tabImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("tabImages.ImageStream")));
            // 
            // tabsbarFunctionManager
            // 
            this.tabsbarFunctionManager.AllowCustomization = false;
            this.tabsbarFunctionManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tabsBarList});
            this.tabsbarFunctionManager.DockControls.Add(this.barDockControlTop);
            this.tabsbarFunctionManager.DockControls.Add(this.barDockControlBottom);
            this.tabsbarFunctionManager.DockControls.Add(this.barDockControlLeft);
            this.tabsbarFunctionManager.DockControls.Add(this.barDockControlRight);
            this.tabsbarFunctionManager.Form = this;
            this.tabsbarFunctionManager.MaxItemId = 1;
            // 
            // tabsBarList
            // 
            this.tabsBarList.BarName = "Tabs";
            this.tabsBarList.DockCol = 0;
            this.tabsBarList.DockRow = 0;
            this.tabsBarList.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tabsBarList.OptionsBar.AllowQuickCustomization = false;
            this.tabsBarList.OptionsBar.DrawDragBorder = false;
            this.tabsBarList.OptionsBar.MultiLine = true;
            this.tabsBarList.OptionsBar.UseWholeRow = true;
            this.tabsBarList.Text = "Tabs";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(600, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 164);
            this.barDockControlBottom.Size = new System.Drawing.Size(600, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 135);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(600, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 135);
            // 
            // StagesViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stagesTabParams);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StagesViewerPanel";
            this.Size = new System.Drawing.Size(600, 164);
            this.Text = "Этапы";
            this.SaveSettings += new GarraTix.ControlSettingsEventHandler(this.SaveViewSettings);
            this.LoadSettings += new GarraTix.ControlSettingsEventHandler(this.LoadViewSettings);
            this.Load += new System.EventHandler(this.OnPanelLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagesTabParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabsbarFunctionManager)).EndInit();
            this.ResumeLayout(false);
        }
#endif
    }
}
