using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TripsSelector;
using FixedCaptionModule = ZennoDor.Modules.StagesViewer.StagesMultiCaption;
using ZennoDor.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace ZennoDor.UI.Modules.TripsSelector
{
    /// <summary>
    /// Group individual transport settings class
    /// </summary>
    public partial class TripsSelectorGrpIndOptSheet : ModuleControl
    {
        #region Поля

        /// <summary>
        /// Ссылка на AutoGRAPH Shell
        /// </summary>
        private readonly GarraTix.UI.IZennoDor shell;

        /// <summary>
        /// GUID of selected data loader
        /// </summary>
        private Guid dataLoaderGuid;

        /// <summary>
        /// Index value when no splitter is selected
        /// </summary>
        private const int NO_SPLITTER_SELECTED = -1;

        /// <summary>
        /// Page in the the control
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage selectedPage;

        /// <summary>
        /// Current index
        /// </summary>
        private int beforeDragging;

        /// <summary>
        /// Dragging object rectangle
        /// </summary>
        private Rectangle rectangle;
        
        /// <summary>
        /// Dragging state detection 
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Контейнер компонентов
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private System.Windows.Forms.BindingSource bindingSource2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageNew;
        private DevExpress.XtraEditors.TextEdit tbSplittersName;

        /// <summary>
        /// Переводимые строки
        /// </summary>
        [Translatable] public string NewSplittersName = "Деление на группы {0}";
        [Translatable] public string RemovalQuestion = "Вы действительно хотите удалить {0}?";
        [Translatable] public string Removal = "Удаление";

        /// <summary>
        /// Разделитель номера и названия делителя в заголовке закладки
        /// </summary>
        private readonly string[] SplittersName = new[] { ". " };

        /// <summary>
        /// Список делителей
        /// </summary>
        private readonly List<TripSplitters> splitters = new List<TripSplitters>();

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор группы окон настроек транспортных средств
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public TripsSelectorGrpIndOptSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор группы окон настроек транспортных средств
        /// с передачей параметров
        /// </summary>
        /// <param name="shell">Ссылка на ZennoDor</param>
        public TripsSelectorGrpIndOptSheet(GarraTix.UI.IZennoDor shell)
        {
            this.shell = shell;
            InitializeComponent();

            InitializeSplitterNameEditor();
        }
        #endregion

        /// <summary>
        /// Настройка строки для ввода названия делителя
        /// </summary>
        private void InitializeSplitterNameEditor()
        {
            tbSplittersName.Parent = xtraTabControl1;
            tbSplittersName.BackColor = LookAndFeelHelper.GetSystemColor(
                UserLookAndFeel.Default.ActiveLookAndFeel, SystemColors.Control);
            tbSplittersName.LostFocus += tripsSelectorController_LostFocus;
        }

        #region События UI

        /// <summary>
        /// Загрузка делителей
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие</param>
        /// <param name="e">Ссылка на аргумент события</param>
        private void ButtonEdit1TrainSettings_SetControlSettings(object sender,
            ControlSettingsEventArgs e)
        {
            GrpDevIndSettings trainSets = e.SettingsObject as GrpDevIndSettings;
            
            if (trainSets == null)
                return;

            trainSets.splittersArray = this.splitters.ToArray();
        }

        /// <summary>
        /// Выгрузка делителей
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие</param>
        /// <param name="e">Ссылка на аргумент события</param>
        private void ButtonEdit1TrainSettings_GetControlSettings(object sender,
            ControlSettingsEventArgs e)
        {
            // Загрузка идентификатора ДЗ для формирования приёмника настроек
            // для данного окна
            dataLoaderGuid = e.Guid;

            GrpDevIndSettings trainSets = e.SettingsObject as GrpDevIndSettings;

            if (trainSets == null)
                return;

            // Если в делителях есть данные
            if (trainSets.splittersArray != null &&
                trainSets.splittersArray.Any())
            {
                // Занести в список делителей
                this.splitters.AddRange(trainSets.splittersArray);
            }

            // Заполним панель разделителей групп
            CreateSplitters();

            // Заполним первую страницу
            CreateTabPages(xtraTabControl1.SelectedTabPage, 0);
        }

        /// <summary>
        /// Transport selection page changed event handler
        /// </summary>
        /// <param name="sender">The object that generated the event</param>
        /// <param name="e">Tab page change event parameters</param>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Если страница не инициализирована
            if (e.Page.Controls.Count <= 0)
            {   
                var count = GetPageCount(e.Page);
                if (count == NO_SPLITTER_SELECTED)
                    return;

                // Если это страница добавления нового делителя
                if (IsAddingPage(count))
                {
                    // Обработчик добавления новых делителей
                    AddSplitter(count);

                    CreateSplitters(xtraTabControl1, count);
                }

                CreateTabPages(e.Page, count);
            }
        }

        /// <summary>
        /// Determines whether the current page is the add new page
        /// </summary>
        /// <param name="count">Number of the current page</param>
        /// <returns><see langword="true"/> if the last page, else - <see langword="false"/></returns>
        private bool IsAddingPage(int count)
        {
            return (count == xtraTabControl1.TabPages.Count - 1) ? true : false;
        }

        /// <summary>
        /// Creates a new splitter
        /// </summary>
        /// <param name="index">Index of the selected tab page</param>
        private void AddSplitter(int index)
        {
            // Подбор номера, пока название не станет уникальным
            int number = index + 1;
            for (var i = 0; i < 1000; i++)
            {
                if (!this.splitters.Any(x => x.caption == $"{NewSplittersName} {number}"))
                {
                    break;
                }
                number++;
            }
            string translatedName = $"{NewSplittersName} {number}";
            string currentName = $"Splitters {number}";
            var language = this.shell.TwoLetterLang;
            var newSplitter = language == "RU"
                ? new TripSplitters("RU", currentName, null, null, null, null, new TripSharer[0])
                : new TripSplitters(language, currentName, translatedName, null, null, null, new TripSharer[0]);
            this.splitters.Add(newSplitter);
        }

        /// <summary>
        /// Creates a child page
        /// </summary>
        /// <param name="control">Target control</param>
        /// <param name="index">Page index</param>
        private void CreateTabPages(Control control, int index)
        {
            if (index >= this.splitters.Count)
            {
                return;
            }
            var schemeControl = new TripsSelectorGrpIndOptSheetControl(shell, dataLoaderGuid, this.splitters[index])
            {
                Dock = DockStyle.Fill,
                Parent = control
            };
            control.Controls.Add(schemeControl);
        }

        /// <summary>
        /// Gets the number of the order of the active page
        /// </summary>
        /// <param name="page">XtraTabPage whose index is to be determined</param>
        /// <returns>The remote index of the active page</returns>
        private int GetPageCount(DevExpress.XtraTab.XtraTabPage page)
        {
            for (int i = 0; i < xtraTabControl1.TabPages.Count; i++)
            {
                if (xtraTabControl1.TabPages[i] == page)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Splitters creator
        /// </summary>
        /// <param name="control">The control where the delimiter pages are created</param>
        /// <param name="count">Number of the page to be created</param>
        private void CreateSplitters(XtraTabControl control, int count)
        {
            control.TabPages.Add("+");
            if (count >= control.TabPages.Count)
            {
                return;
            }
            control.TabPages[count].Text = $"{count+1}{SplittersName[0]}{this.splitters[count].caption}";
        }

        /// <summary>
        /// Custom header button click event handler
        /// </summary>
        /// <param name="sender">The object that generated the event</param>
        /// <param name="e">Event parameters: button being clicked</param>
        private void xtraTabControl1_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            ButtonPredefines kind = e.Button.Kind;
            if (kind == ButtonPredefines.Ellipsis)
            {
                EditSplitterCaption((XtraTabControl)sender);
            }
            else if (kind == ButtonPredefines.Close)
            {
                RemoveSplitter((XtraTabControl)sender);
            }
        }

        /// <summary>
        /// Удаление выбранного делителя
        /// </summary>
        /// <param name="control">Target control</param>
        private void RemoveSplitter(XtraTabControl control)
        {
            // Если разделители не созданы, либо достаточно 1 элемента
            if (control.TabPages.Count <= 2 || this.splitters.Count == 1)
            {
                // Выйти из метода
                return;
            }

            // Get the active splitter index
            var activeSplitter = control.SelectedTabPage;
            var indexActive = GetPageCount(activeSplitter);

            // Если разделитель не выбран
            if (indexActive == NO_SPLITTER_SELECTED)
            {
                // Выйти из метода
                return;
            }

            // Ask the user
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this,
                string.Format("{0} {1}?", RemovalQuestion, splitters[indexActive].caption),
                Removal, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                // Not removing the current one
                return;
            }

            //Remove the selected one
            splitters.RemoveAt(indexActive);
            control.TabPages.Remove(activeSplitter);

            // Renumber
            for (int i = 0; i < Math.Min(control.TabPages.Count, splitters.Count); ++i)
            {
                control.TabPages[i].Text = $"{i + 1}{SplittersName[0]}{splitters[i].caption}";
            }
            // Select the next one
            indexActive = Math.Max(0, Math.Min(indexActive, control.TabPages.Count - 2));
            control.SelectedTabPage = control.TabPages[indexActive];
        }

        /// <summary>
        /// Редактирование названия делителя
        /// </summary>
        /// <param name="control">Контрол закладок</param>
        private void EditSplitterCaption(XtraTabControl control)
        {
            int index = GetPageCount(control.SelectedTabPage);
            if (index == NO_SPLITTER_SELECTED)
                return;

            TripSplitters splitter = splitters[index];

            FixedCaptionModule editMultilingualCaption = new FixedCaptionModule(NewSplittersName);
            editMultilingualCaption.LoadMultiCaption(splitter.description);

            ConstructorEditCaptionForm dlg = new ConstructorEditCaptionForm();
            dlg.RightToLeft = this.RightToLeft;
            dlg.multiCaption = editMultilingualCaption;

            Extenders.TranslateExtendersUi.TranslateForm(dlg);
            dlg.ShowDialog(this);
            if (!dlg.modified)
                return;
            splitter.description = editMultilingualCaption.CreateStore();
            control.SelectedTabPage.Text = splitter.caption;
        }

        /// <summary>
        /// Двойной щелчок по заголовку закладки: переход к редактированию названия
        /// </summary>
        /// <param name="sender">The object that generated the event</param>
        /// <param name="e">Event parameters</param>
        private void xtraTabControl1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2)
                return;

            XtraTabControl tabControl = (XtraTabControl)sender;
            if (tabControl.CalcHitInfo(e.Location).HitTest == XtraTabHitTest.PageHeader)
            {
                ShowSplitterNameEditor(tabControl.SelectedTabPage);
            }
        }

        /// <summary>
        /// Показывает строку для ввода названия делителя поверх заголовка закладки
        /// </summary>
        /// <param name="page">Закладка делителя</param>
        private void ShowSplitterNameEditor(XtraTabPage page)
        {
            tbSplittersName.Visible = true;
            tbSplittersName.Bounds = GetPageHeaderBounds(page);
            string[] parts = page.Text.Split(SplittersName, 2, StringSplitOptions.None);
            tbSplittersName.Text = parts.Length > 1 ? parts[1] : page.Text;
            tbSplittersName.Select();
            tbSplittersName.SelectAll();
        }

        /// <summary>
        /// Получает границы заголовка закладки
        /// </summary>
        /// <param name="page">Закладка</param>
        /// <returns>Границы заголовка с отступами</returns>
        private static Rectangle GetPageHeaderBounds(XtraTabPage page)
        {
            BaseTabPageViewInfo viewInfo = (BaseTabPageViewInfo)page.GetType()
                .GetProperty("ViewInfo", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(page, null);
            Rectangle bounds = viewInfo.Bounds;
            return new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 2);
        }

        /// <summary>
        /// Изменение текста в строке для ввода названия делителя
        /// </summary>
        /// <param name="sender">The object that generated the event</param>
        /// <param name="e">Event parameters</param>
        private void tbSplittersName_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mouse down events handler for the transport selector controller
        /// </summary>
        /// <param name="sender">The object that generated the event</param>
        /// <param name="e">The event parameters</param>
        private void xtraTabControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Get the coordinates
            int leftOffset = e.X;
            int topOffset = e.Y;

            // Set the drag data
            UpdateDragDropRectangle(leftOffset, topOffset);

            // Initialize the hit testing
            DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hitInfo = xtraTabControl1.CalcHitInfo(
                new Point(e.X, e.Y));

            // Test
            DevExpress.XtraTab.XtraTabPage tab = hitInfo.Page;

            // If clicking on the tab page
            if (tab != null)
            {
                // Save the relevant ones
                this.selectedPage = tab;
                this.beforeDragging = GetPageCount(this.selectedPage);
            }
        }

        /// <summary>
        /// Mouse move events handler for the transport selector controller
        /// </summary>
        /// <param name="sender">The object that generated the event</param>
        /// <param name="e">The event parameters</param>
        private void xtraTabControl1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!this.rectangle.Equals(Rectangle.Empty) && !this.rectangle.Contains(e.X, e.Y))
                {
                    this.isDragging = true;

                    DoDragDrop(xtraTabControl1.SelectedTabPage, DragDropEffects.Move);

                    if (!rectangle.Equals(Rectangle.Empty))
                    {
                        UpdateDragDropRectangle(e.X, e.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Normalizes a movable object for dropping
        /// </summary>
        /// <param name="mouseX">The mouse cursor position X</param>
        /// <param name="mouseY">The mouse cursor position y</param>
        private void UpdateDragDropRectangle(int mouseX, int mouseY)
        {
            Size dragSize = SystemInformation.DragSize;
            this.rectangle = new Rectangle(new Point(mouseX - dragSize.Width / 2,
                mouseY - dragSize.Height / 2), dragSize);
        }

        /// <summary>
        /// Moving the clicked element to the mouse cursor event handler
        /// </summary>
        /// <param name="sender">The element which initiates the event</param>
        /// <param name="e">Event parameters</param>
        private void xtraTabControl1_DragDrop(object sender, DragEventArgs e)
        {
            G_DragDrop(e);
        }

        /// <summary>
        /// Переносит делитель на позицию, куда была перетащена закладка
        /// </summary>
        /// <param name="e">Параметры перетаскивания</param>
        private void G_DragDrop(DragEventArgs e)
        {
            DevExpress.XtraTab.XtraTabPage newPage = (DevExpress.XtraTab.XtraTabPage)e.Data.
                GetData(typeof(DevExpress.XtraTab.XtraTabPage));
            int index = GetPageCount(newPage);

            if (index != this.beforeDragging)
            {
                this.xtraTabControl1.BeginUpdate();

                // Get the current index of the splitter being dragged
                var splitterReference = this.splitters[this.beforeDragging];

                // Remove that splitter
                this.splitters.RemoveAt(this.beforeDragging);

                // Add it back in at its new location
                this.splitters.Insert(index, splitterReference);

                this.xtraTabControl1.EndUpdate();
            }
        }

        /// <summary>
        /// Перемещение перетаскиваемого элемента вместе с указателем мыши
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие</param>
        /// <param name="e">Ссылка на аргумент события</param>
        private void xtraTabControl1_DragOver(object sender, DragEventArgs e)
        {
            this.G_DragOver(sender, e);
        }

        /// <summary>
        /// Нормализует перемещаемый объект перед перетаскиванием 
        /// и вызывает необходиму функцию
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие</param>
        /// <param name="e">Ссылка на параметры движения перетаскиваемого объекта</param>
        private void G_DragOver(object sender, DragEventArgs e)
        {
            XtraTabHitInfo hit = this.xtraTabControl1.CalcHitInfo(this.PointToClient(new Point(e.X, e.Y)));
            // Если объект не над закладкой или перетаскивание не начато
            if (hit.Page == null || !this.isDragging)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            XtraTabPage sender_page = hit.Page;
            // Если данных о закладке нет или указатель над закладкой добавления
            if (!e.Data.GetDataPresent(typeof(DevExpress.XtraTab.XtraTabPage)) ||
                GetPageCount(sender_page) == xtraTabControl1.TabPages.Count - 1)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;

            // Получение ссылки на данные существующего элемента
            XtraTabPage drag_page = (DevExpress.XtraTab.XtraTabPage)e.Data.GetData(typeof(DevExpress.XtraTab.XtraTabPage));
            int drag_index = GetPageCount(drag_page);
            int sender_index = GetPageCount(sender_page);
            if (drag_index == sender_index)
            {
                return;
            }
            // Если разрешение на перемещение элемента отсутствует
            if (e.AllowedEffect != DragDropEffects.Move)
            {
                return;
            }
            HitMove(sender_index, drag_index, hit.HitPoint.X);
        }

        /// <summary>
        /// Состояние отпускания левой кнопки мыши
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие</param>
        /// <param name="e">Ссылка на аргументы события</param>
        private void xtraTabControl1_DragLeave(object sender, System.EventArgs e)
        {
            DLeave(sender, e);
        }

        /// <summary>
        /// Состояние отпускания левой кнопки мыши
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие</param>
        /// <param name="e">Ссылка на параметры события</param>
        private void DLeave(object sender, EventArgs e)
        {
            int targetIndex = GetPageCount(this.selectedPage);
            // Если целевая позиция не равна изначальной
            if (targetIndex != this.beforeDragging)
            {
                // Перемещение страницы на новую позицию
                if (targetIndex >= this.beforeDragging)
                {
                    this.xtraTabControl1.TabPages.Move(this.beforeDragging, this.selectedPage);
                }
                else
                {
                    this.xtraTabControl1.TabPages.Move(this.beforeDragging + 1, this.selectedPage);
                }
            }
            // Перетаскивание отсутствует
            this.isDragging = false;

            for (int i = 0; i < xtraTabControl1.TabPages.Count; ++i)
            {
                if (i < splitters.Count)
                {
                    xtraTabControl1.TabPages[i].Text = $"{i + 1}{SplittersName[0]}{splitters[i].caption}";
                }
            }
            // Обнуление параметров движения объекта для перетаскивания
            this.rectangle = Rectangle.Empty;
        }

        #region Функции GetFocus / LostFocus визуальных редакторов
        /// <summary>
        /// Обработка нажатия клавиш в строке для ввода названия делителя
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие</param>
        /// <param name="e">Ссылка на аргументы события</param>
        private void tbSplittersName_KeyDown(object sender, KeyEventArgs e)
        {
            // Если нажат Enter
            if (e.KeyCode == Keys.Enter)
            {
                // Перейти на контейнер закладок
                tbSplittersName.Parent.Focus();
                return;
            }

            // Если нажат Escape
            if (e.KeyCode == Keys.Escape)
            {
                // Получение номера текущего разделителя
                int pageNumber = GetPageCount(xtraTabControl1.SelectedTabPage);
                // Попытка получения индекса делителя
                if (pageNumber != NO_SPLITTER_SELECTED && pageNumber <
                    splitters.Count)
                {
                    // Вернуть прежнее имя текущего разделителя
                    tbSplittersName.Text = splitters[pageNumber].caption;
                    // Перейти на контейнер закладок
                    tbSplittersName.Parent.Focus();
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Освобождает неуправляемые (а в некоторых случаях – и управляемые) ресурсы, занятые текущим объектом.
        /// </summary>
        /// <param name="disposing">Значение <see langword="true"/>, если следует освободить как управляемые, так и неуправляемые ресурсы, 
        /// <see langword="false"/> - если следует освободить только неуправляемые ресурсы.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageNew = new DevExpress.XtraTab.XtraTabPage();
            this.tbSplittersName = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSplittersName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Caption";
            this.gridColumn1.FieldName = "caption";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSize = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 222;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Description";
            this.gridColumn2.FieldName = "description";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowSize = false;
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 128;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AllowDrop = true;
            this.xtraTabControl1.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
                new DevExpress.XtraTab.Buttons.CustomHeaderButton(),
                new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabPageNew;
            this.xtraTabControl1.Size = new System.Drawing.Size(749, 459);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.tabPageNew});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.xtraTabControl1_CustomHeaderButtonClick);
            this.xtraTabControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.xtraTabControl1_DragDrop);
            this.xtraTabControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.xtraTabControl1_DragOver);
            this.xtraTabControl1.DragLeave += new System.EventHandler(this.xtraTabControl1_DragLeave);
            this.xtraTabControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtraTabControl1_MouseDoubleClick);
            this.xtraTabControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtraTabControl1_MouseDown);
            this.xtraTabControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.xtraTabControl1_MouseMove);
            // 
            // tabPageNew
            // 
            this.tabPageNew.Controls.Add(this.tbSplittersName);
            this.tabPageNew.Name = "tabPageNew";
            this.tabPageNew.Size = new System.Drawing.Size(747, 434);
            this.tabPageNew.Text = "+";
            // 
            // tbSplittersName
            // 
            this.tbSplittersName.Location = new System.Drawing.Point(3, 12);
            this.tbSplittersName.Name = "tbSplittersName";
            this.tbSplittersName.Size = new System.Drawing.Size(91, 20);
            this.tbSplittersName.TabIndex = 2;
            this.tbSplittersName.Visible = false;
            this.tbSplittersName.EditValueChanged += new System.EventHandler(this.tbSplittersName_EditValueChanged);
            this.tbSplittersName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSplittersName_KeyDown);
            // 
            // TripsSelectorGrpIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "TripsSelectorGrpIndOptSheet";
            this.Size = new System.Drawing.Size(749, 459);
            this.Text = "Group splitting";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ButtonEdit1TrainSettings_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ButtonEdit1TrainSettings_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPageNew.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbSplittersName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The tripsSelectorController LostFocus event handler
        /// </summary>
        /// <param name="sender">The element initiating the event</param>
        /// <param name="e">Event parameters</param>
        private void tripsSelectorController_LostFocus(object sender, EventArgs e)
        {
            tripsSelectorController_LostFocus();
        }

        /// <summary>
        /// Сохраняет введённое название делителя и скрывает строку ввода
        /// </summary>
        private void tripsSelectorController_LostFocus()
        {
            XtraTabPage page = xtraTabControl1.SelectedTabPage;
            int selectedSplitter = GetPageCount(page);
            if (selectedSplitter == NO_SPLITTER_SELECTED || selectedSplitter >= splitters.Count)
            {
                return;
            }
            // Назначение имени для текущего разделителя
            splitters[selectedSplitter].caption = tbSplittersName.Text;
            tbSplittersName.Visible = false;
            page.Text = $"{selectedSplitter + 1}{SplittersName[0]}{splitters[selectedSplitter].caption}";
        }
    }
}
