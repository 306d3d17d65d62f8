/*
 * Computes field-processing results for the devices and geofences selected in the shell over a
 * chosen period, and lists them in a grid. The Calculate button checks the period and deletes the
 * previous run's temp files. It then starts calculationWorker, whose handler appends each
 * ProcessedField from FieldsProcessing.FieldsComputing to processedFields, the grid's data source,
 * and writes that field's image and map-binding text to tempFolder. lastOpenedFieldName links a
 * set of temp files to geofences loaded on map modules, so cleanup skips that name and map removal
 * clears it. View settings save the period, source, divider and splitter proportions, and
 * PanelResize applies the proportions once after loading. A right-click menu on the grid exports
 * it through a printing link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using AutoGRAPHFieldsProcessing.UI.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;

namespace AutoGRAPHFieldsProcessing.UI
{
    /// <summary>
    /// Класс панели модуля обработки полей
    /// </summary>
    public partial class FieldsProcessingPanel : ModuleControl
    {
        #region Public fields

        /// <summary>
        /// Сообщение о нехватке памяти
        /// </summary>
        [Translatable]
        public string OutOfMemory = "Обработка превысила допустимый объем памяти.\nВыберите участки сужающие период или поля более узкие в границах геозоны.";

        /// <summary>
        /// Возможные режимы разделения массива точек трека на части
        /// </summary>
        [Translatable]
        public LookUpEditItem[] Dividers =
        {
            new LookUpEditItem(ElementType.Re, "Ремонты"),
            new LookUpEditItem(ElementType.Dg, "Двигатель"),
            new LookUpEditItem(ElementType.Wr, "Работа")
        };

        /// <summary>
        /// Основной заголовок отчета
        /// </summary>
        [Translatable]
        public string StrReportHeader = "ИНФОРМАЦИЯ О ВЫПОЛНЕННОЙ РАБОТЕ";

        /// <summary>
        /// Период не задан.
        /// </summary>
        [Translatable]
        public string StrPeriodNotSpecified = "Период не задан";

        /// <summary>
        /// Дата и время в поле "Период" указаны неправильно.
        /// </summary>
        [Translatable]
        public string StrPeriodIncorrectly = "Дата и время \"Период\" указаны некорректно";

        /// <summary>
        /// Агрегат не определен.
        /// </summary>
        [Translatable]
        public string StrImplementNotDefined = "Агрегат не определен";

        /// <summary>
        /// Устройства не выбраны.
        /// </summary>
        [Translatable]
        public string StrDevicesNotSelected = "Устройства не выбраны";

        /// <summary>
        /// В заданных ограничениях треков не обнаружено.
        /// </summary>
        [Translatable]
        public string StrTrackPointsNotFound = "В заданных ограничениях треков не обнаружено";

        /// <summary>
        /// Геозоны не выбраны.
        /// </summary>
        [Translatable]
        public string StrGeoFencesNotSelected = "Геозоны не выбраны";

        /// <summary>
        /// Низший
        /// </summary>
        [Translatable]
        public string StrLowest = "Низший";

        /// <summary>
        /// Обычный
        /// </summary>
        [Translatable]
        public string StrNormal = "Обычный";

        /// <summary>
        /// Выше обычного
        /// </summary>
        [Translatable]
        public string StrAboveNormal = "Выше обычного";

        /// <summary>
        /// Высший
        /// </summary>
        [Translatable]
        public string StrHighest = "Высший";

        /// <summary>
        /// Подготовка треков. Устройств: {0}, всего треков: {1}, треков в границе дат: {2}, сводных треков: {3}
        /// </summary>
        [Translatable]
        public string StrTrackPreparation = "Подготовка треков. Устройств: {0}, всего треков: {1}, треков в границе дат: {2}, сводных треков: {3}";

        /// <summary>
        /// Обработка полей. Geofence: {0}, всего: {1:F2}га, {2:F2}% попали в трек, {3:F2}% вне трека
        /// </summary>
        [Translatable]
        public string StrCalculation = "Обработка полей. Geofence: {0}, всего: {1:F2}га, {2:F2}% попали в трек, {3:F2}% вне трека";

        /// <summary>
        /// Ошибка выполнения задачи
        /// </summary>
        [Translatable]
        public string StrExecutionError = "Ошибка выполнения задачи";

        /// <summary>
        /// Задача успешно выполнена
        /// </summary>
        [Translatable]
        public string StrComplete = "Задача успешно выполнена";

        /// <summary>
        /// Для создания отчета выберите поле в таблице результатов по двойному щелчку на нужной строке.
        /// Уточните размеры элементов расположенных над таблицей и нажмите кнопку “Получить данные”.
        /// </summary>
        [Translatable]
        public string StrReport =
            "Для создания отчета выберите поле в таблице результатов по двойному щелчку на нужной строке. "
            + "Уточните размеры элементов расположенных над таблицей и нажмите кнопку “Получить данные”.";

        /// <summary>
        /// Зав. № {0}, №{1}
        /// </summary>
        [Translatable]
        public string StrSerial = "Зав. № {0}, №{1}";

        /// <summary>
        /// Модель: {0}
        /// </summary>
        [Translatable]
        public string StrModel = "Модель: {0}";

        /// <summary>
        /// Регистрационный: {0}
        /// </summary>
        [Translatable]
        public string StrRegNumber = "Регистрационный: {0}";

        /// <summary>
        /// Водители: 
        /// </summary>
        [Translatable]
        public string StrDrivers = "Водители: ";

        /// <summary>
        /// Период: 
        /// </summary>
        [Translatable]
        public string StrPeriod = "Период: ";

        /// <summary>
        /// Агрегат: 
        /// </summary>
        [Translatable]
        public string StrImplements = "Агрегат: ";

        /// <summary>
        /// Название: 
        /// </summary>
        [Translatable]
        public string StrName = "Название: ";

        /// <summary>
        /// № ГК: 
        /// </summary>
        [Translatable]
        public string StrId = "№ ГК: ";

        /// <summary>
        /// Продолжительность работы
        /// </summary>
        [Translatable]
        public string StrDuration = "Продолжительность работы";

        /// <summary>
        /// Поле:
        /// </summary>
        [Translatable]
        public string StrFieldName = "Поле:";

        /// <summary>
        /// м
        /// </summary>
        [Translatable]
        public string StrM = "м";

        /// <summary>
        /// м2
        /// </summary>
        [Translatable]
        public string StrSqM = "м2";

        /// <summary>
        /// га
        /// </summary>
        [Translatable]
        public string StrHa = "га";

        /// <summary>
        /// мин
        /// </summary>
        [Translatable]
        public string StrMin = "мин";

        /// <summary>
        /// км
        /// </summary>
        [Translatable]
        public string StrKm = "км";

        /// <summary>
        /// км/ч
        /// </summary>
        [Translatable]
        public string StrKmH = "км/ч";

        /// <summary>
        /// л
        /// </summary>
        [Translatable]
        public string StrLiters = "л";

        /// <summary>
        /// Площадь участка:
        /// </summary>
        [Translatable]
        public string StrTotalSquare = "Площадь участка:";

        /// <summary>
        /// Охват поля:
        /// </summary>
        [Translatable]
        public string StrCompleteSquare = "Охват поля:";

        /// <summary>
        /// Повторная обработка:
        /// </summary>
        [Translatable]
        public string StrOverSquare = "Повторная обработка:";

        /// <summary>
        /// Необработанная площадь:
        /// </summary>
        [Translatable]
        public string StrIncompleteSquare = "Необработанная площадь:";

        /// <summary>
        /// Наибольшая скорость:
        /// </summary>
        [Translatable]
        public string StrOverCntrMax = "Наибольшая скорость:";

        /// <summary>
        /// Страница
        /// </summary>
        [Translatable]
        public string StrPage = "Страница ";

        /// <summary>
        /// из
        /// </summary>
        [Translatable]
        public string StrOf = " из ";

        /// <summary>
        /// Доступные варианты источников обработки
        /// </summary>
        private readonly SourceType[] sourceType = {SourceType.Outside, SourceType.InOut};

        #endregion
        #region Protected fields

        /// <summary>
        /// Host shell from the constructor. It supplies the common and user data folders, the
        /// selected devices and geofences, the logger, the properties registry and access to other
        /// modules. When the constructor receives null, tempFolder is left unset as well.
        /// </summary>
        private readonly GarraTix.IZennoDor shell;

        /// <summary>
        /// Общие настройки: папки с изображениями
        /// </summary>
        private readonly ModIndSettings moduleSettings;

        /// <summary>
        /// Список файлов обработанных полей
        /// </summary>
        private readonly List<ProcessedField> processedFields = new List<ProcessedField>();

        /// <summary>
        /// Папка с временными файлами результатов обработки
        /// </summary>
        private readonly string tempFolder;

        /// <summary>
        /// Доля ширины списка устройств
        /// </summary>
        private double widthFactor;

        /// <summary>
        /// Доля высоты списка устройств
        /// </summary>
        private double heightFactor;

        /// <summary>
        /// Имя файла с загруженными на карту геозонами
        /// </summary>
        private string lastOpenedFieldName;

        /// <summary>
        /// Признак загруженных настроек вида, которые нужно применить к размерам элементов
        /// </summary>
        private bool settingsLoaded;

        #endregion
        #region Controls

        /// <summary>
        /// Container released in Dispose; barManager and popupMenu1 are created with it.
        /// </summary>
        private IContainer components;
        private SimpleButton cmdCalculate;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem cmdCalculateItem;
        private ProgressBarControl progressBar;
        private LayoutControlItem progressBarItem;
        private SimpleButton cmdCancel;
        private LayoutControlItem cmdCancelItem;
        private BarStaticItem barStaticItem;
        /// <summary>
        /// Device list that shares the left column with geoFenceSelector; its layout item's size is
        /// what the saved width and height factors describe.
        /// </summary>
        private DeviceSelectorControl deviceSelector;
        private LayoutControlItem deviceSelectorItem;
        private GridControl grid;
        private GridView gridView;
        private LayoutControlItem gridItem;
        private GeoFenceSelectorControl geoFenceSelector;
        private LayoutControlItem geoFenceSelectorItem;
        private GridColumn gridColumn1;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn3;
        private SplitterItem splitterItem1;
        private SplitterItem splitterItem2;
        private GridColumn gridColumn7;
        private GridColumn gridColumn12;
        private BarManager barManager;
        private Bar toolBar;
        /// <summary>
        /// Period start editor. Its EditValue is cast straight to DateTime by the worker, the text
        /// report and the print header, so PeriodControlsVerify has to pass before those run.
        /// </summary>
        private BarEditItem bde_peDateFrom;
        private RepositoryItemDateEdit repositoryDateFrom;
        private BarEditItem bde_peDateTo;
        private RepositoryItemDateEdit repositoryDateTo;
        /// <summary>
        /// Lookup bound to Dividers. Its EditValue is cast to ElementType, which picks how the
        /// track is split and which parts go into the saved file names.
        /// </summary>
        private BarEditItem dividerItem;
        private RepositoryItemLookUpEdit mrlDivider;
        /// <summary>
        /// Lookup bound to the sourceType array; PanelLoad sets SourceType.Outside when nothing was
        /// restored.
        /// </summary>
        private BarEditItem sourceItem;
        private RepositoryItemLookUpEdit mrlSource;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem cmdSettings;
        /// <summary>
        /// Context menu shown on right-click over the grid; it holds barButtonItem1 and the
        /// barSubItem1 submenu of export items.
        /// </summary>
        private PopupMenu popupMenu1;
        private BarButtonItem barButtonItem1;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        /// <summary>
        /// Background worker with progress and cancellation enabled. DoWork runs
        /// CalculationThreadWork, progress goes to WorkerProgressChanged, and completion goes to
        /// CalculationWorkerCompleted.
        /// </summary>
        private BackgroundWorkerWithToken calculationWorker;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        /// <summary>
        /// Memo editor with word wrap turned off, shared by gridColumn3 and gridColumn7 so that
        /// multi-line text grows the row height.
        /// </summary>
        private RepositoryItemMemoEdit repositoryMemo;
        private GridColumn gridColumn2;
        private GridColumn gridColumn4;

        #endregion
        #region Public constructors

        /// <summary>
        /// Marked obsolete with error: true, so any call from code fails to compile. It only builds
        /// the controls and leaves shell, moduleSettings and tempFolder unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", error: true)]
        public FieldsProcessingPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Создает панель инструментов для вычисления рабочих полей
        /// </summary>
        public FieldsProcessingPanel(GarraTix.IZennoDor shellProvider, ModIndSettings moduleSettings)
        {
            // Controls must exist before the data sources below are assigned to them.
            this.InitializeComponent();
            this.InitializeControls();

            this.shell = shellProvider;
            this.moduleSettings = moduleSettings;
            // The grid is bound to the same list the worker appends to, so RefreshDataSource is
            // enough to show new rows without rebinding.
            this.grid.DataSource = this.processedFields;
            this.mrlSource.DataSource = this.sourceType;
            this.mrlDivider.DataSource = this.Dividers;

            // tempFolder is computed only when a shell is given; every temp-file path below is
            // built from it.
            if (shellProvider != null)
            {
                this.tempFolder = Path.Combine(
                    shellProvider.CommonDataFolder,
                    StringLookup.GetString(22746));
            }
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Copies only the two image settings into the instance held since construction, without
        /// replacing the readonly reference, so any other holder of that instance sees the new
        /// values.
        /// </summary>
        internal void ApplySettings(ModIndSettings moduleSettings)
        {
            this.moduleSettings.SaveImages = moduleSettings.SaveImages;
            this.moduleSettings.ImagesFolderPath = moduleSettings.ImagesFolderPath;
        }

        /// <summary>
        /// Удаляет временные файлы обработанных полей, кроме открытого на карте
        /// </summary>
        internal void RemoveStaleFiles()
        {
            // A blank FilesName means SaveCalcParams never named the field (invalid characters or
            // an exception), so it has no files to delete. The field loaded on a map is kept so
            // the map's image stays on disk.
            foreach (ProcessedField processedField in this.processedFields)
            {
                if (string.IsNullOrWhiteSpace(processedField.FilesName))
                {
                    continue;
                }

                if (processedField.FilesName == this.lastOpenedFieldName)
                {
                    continue;
                }

                this.RemoveTempFile(processedField.FilesName);
            }
        }

        #endregion
        #region Private methods

        private void CalculateClick(object sender, EventArgs e)
        {
            if (!this.PeriodControlsVerify())
            {
                return;
            }

            // Must run before Clear below, because it walks the previous run's list. The opened
            // field's files and map geofences are removed only after the other files are gone.
            this.RemoveStaleFiles();

            if (!string.IsNullOrWhiteSpace(this.lastOpenedFieldName))
            {
                this.RemoveTempFile(this.lastOpenedFieldName);
                this.RemoveGeofencesFromMaps();
            }

            this.processedFields.Clear();
            // Refreshes the grid so it shows the emptied list before the worker starts adding
            // rows.
            this.grid.RefreshDataSource();
            this.calculationWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Fails with a status message when either end is empty, or when the start is later than
        /// the end; equal dates pass. For example, a start of 10:00 and an end of 09:00 on the same
        /// day is rejected.
        /// </summary>
        private bool PeriodControlsVerify()
        {
            if (this.bde_peDateFrom.EditValue == null ||
                this.bde_peDateTo.EditValue == null)
            {
                this.SetStatusText(this.StrPeriodNotSpecified);

                return false;
            }

            DateTime? dtFrom = this.bde_peDateFrom.EditValue as DateTime?;
            DateTime? dtTo = this.bde_peDateTo.EditValue as DateTime?;

            if (dtFrom > dtTo)
            {
                this.SetStatusText(this.StrPeriodIncorrectly);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Сбрасывает индикатор выполнения
        /// </summary>
        private void ResetProgress() =>
            this.progressBar.Invoke(new Action(() => { this.progressBar.EditValue = 0; }));

        /// <summary>
        /// Устанавливает положение индикатора выполнения
        /// </summary>
        /// <param name="position">Положение индикатора</param>
        private void SetProgressPosition(int position) =>
            this.progressBar.Invoke(new Action(() =>
            {
                // Invoke runs this on the control's thread, since progress can arrive from the
                // calculation. Update repaints at once rather than waiting for the message loop.
                this.progressBar.Position = position;
                this.progressBar.Update();
            }));

        /// <summary>
        /// Only requests cancellation. CalculationThreadWork passes worker.CancellationToken into
        /// FieldsComputing, which is where the request is observed.
        /// </summary>
        private void CancelClick(object sender, EventArgs e)
        {
            this.calculationWorker.CancelAsync();
        }

        /// <summary>
        /// Применяет сохраненные настройки вида к элементам панели
        /// </summary>
        private void LoadViewSettings(object sender, ControlSettingsEventArgs e)
        {
            // Restores the editors and splitter factors and sets settingsLoaded, so the next
            // PanelResize applies the factors instead of overwriting them.
            ViewSettings settings = (ViewSettings)e.SettingsObject;

            this.bde_peDateFrom.EditValue = settings.DateTimeFrom;
            this.bde_peDateTo.EditValue = settings.DateTimeTo;
            this.dividerItem.EditValue = settings.Divider;
            this.sourceItem.EditValue = settings.SourceType;
            this.widthFactor = settings.WidthFactor;
            this.heightFactor = settings.HeightFactor;
            this.lastOpenedFieldName = settings.LastOpenedFieldName;
            this.settingsLoaded = true;
        }

        /// <summary>
        /// Сохраняет состояние элементов панели в настройки вида
        /// </summary>
        private void SaveViewSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings settings = (ViewSettings)e.SettingsObject;

            // The date editors may be empty, so null is stored for them. The divider and source
            // casts below rely on PanelLoad having filled those editors.
            settings.DateTimeFrom = this.bde_peDateFrom.EditValue == null
                ? null
                : (DateTime)this.bde_peDateFrom.EditValue;
            settings.DateTimeTo = this.bde_peDateTo.EditValue == null
                ? null
                : (DateTime)this.bde_peDateTo.EditValue;
            settings.Divider = (ElementType)this.dividerItem.EditValue;
            settings.SourceType = (SourceType)this.sourceItem.EditValue;

            // Stores the device list's share of the width and height. For example, widths of 327
            // and 864 give 327 / 1191 ≈ 0.275; the int width is promoted to double by the
            // division.
            double totalWidth = this.deviceSelectorItem.Width + this.gridItem.Width;
            settings.WidthFactor = this.deviceSelectorItem.Width / totalWidth;

            double totalHeight = this.deviceSelectorItem.Height + this.geoFenceSelectorItem.Height;
            settings.HeightFactor = this.deviceSelectorItem.Height / totalHeight;

            settings.LastOpenedFieldName = this.lastOpenedFieldName;
        }

        /// <summary>
        /// Fills only the editors that restored settings left empty; the default period runs from
        /// one year ago to now.
        /// </summary>
        private void PanelLoad(object sender, EventArgs e)
        {
            if (this.sourceItem.EditValue == null)
            {
                this.sourceItem.EditValue = SourceType.Outside;
            }

            if (this.dividerItem.EditValue == null)
            {
                this.dividerItem.EditValue = ElementType.Wr;
            }

            DateTime now = DateTime.Now;

            if (this.bde_peDateFrom.EditValue == null)
            {
                this.bde_peDateFrom.EditValue = now.AddYears(-1);
            }

            if (this.bde_peDateTo.EditValue == null)
            {
                this.bde_peDateTo.EditValue = now;
            }

            // Unsubscribes itself so the defaults are applied only on the first Load.
            this.Load -= this.PanelLoad;
        }

        /// <summary>
        /// Runs in two modes. Right after settings are loaded, it sizes the device list from the
        /// saved factors once. Otherwise it records the current proportions so that a later save
        /// keeps them.
        /// </summary>
        private void PanelResize(object sender, EventArgs e)
        {
            double totalWidth = this.deviceSelectorItem.Width + this.gridItem.Width;
            double totalHeight = this.deviceSelectorItem.Height + this.geoFenceSelectorItem.Height;

            if (this.settingsLoaded)
            {
                // A zero factor means no proportion was saved, so the defaults 0.3 of the width
                // and 0.5 of the height are used.
                if (this.widthFactor.Equals(0d))
                {
                    this.widthFactor = 0.3;
                }

                if (this.heightFactor.Equals(0d))
                {
                    this.heightFactor = 0.5;
                }

                // Convert.ToInt32 rounds half to even. For example, 1191 × 0.3 = 357.3 gives 357,
                // and 585 × 0.5 = 292.5 gives 292.
                int width = Convert.ToInt32(totalWidth * this.widthFactor);
                int height = Convert.ToInt32(totalHeight * this.heightFactor);

                this.deviceSelectorItem.Width = width;
                this.deviceSelectorItem.Height = height;
                // Clearing the flag makes the restore one-shot; later resizes fall through to
                // recording proportions.
                this.settingsLoaded = false;

                return;
            }

            this.widthFactor = this.deviceSelectorItem.Width / totalWidth;
            this.heightFactor = this.deviceSelectorItem.Height / totalHeight;
        }

        /// <summary>
        /// Переключает доступность кнопок расчета и отмены
        /// </summary>
        /// <param name="enabled">Доступность кнопки расчета</param>
        private void SwitchButtons(bool enabled) =>
            this.Invoke(new Action(() =>
            {
                // Only one of Calculate and Cancel is enabled at a time. Invoke lets the worker
                // call this from its own thread.
                this.cmdCalculate.Enabled = enabled;
                this.cmdCancel.Enabled = !enabled;
            }));

        /// <summary>
        /// Deletes the two temp files that share a field's base name, each with its own looked-up
        /// suffix. Any exception, such as a missing temp folder, is swallowed so that cleanup of
        /// other fields continues.
        /// </summary>
        private void RemoveTempFile(string filesName)
        {
            try
            {
                string fileName = $"{filesName}";
                string fileFullName = Path.Combine(
                    this.tempFolder,
                    fileName);

                File.Delete(fileFullName + StringLookup.GetString(22743));
                File.Delete(fileFullName + StringLookup.GetString(22736));
            }
            catch (Exception)
            {
                // ignored
            }
            
        }

        /// <summary>
        /// Reads the selection and the editors, then streams computed fields into the grid as
        /// FieldsComputing yields them. The early returns happen before SwitchButtons(false), so
        /// the buttons are left as they were.
        /// </summary>
        private void CalculationThreadWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerWithToken worker = (BackgroundWorkerWithToken)sender;

            Guid[] devices = this.shell.Viewer.GetSelectedDSDevices(false).ToArray();

            if (!devices.Any())
            {
                this.SetStatusText(this.StrDevicesNotSelected);
                return;
            }

            Guid[] geoFences = this.shell.Viewer.GetSelectedGeoFences(false).ToArray();

            if (!geoFences.Any())
            {
                this.SetStatusText(this.StrGeoFencesNotSelected);
                return;
            }

            // The casts are safe here only because CalculateClick verified both dates before
            // starting the worker.
            ReportTimeSpan period = new ReportTimeSpan(
                (DateTime)this.bde_peDateFrom.EditValue,
                (DateTime)this.bde_peDateTo.EditValue);
            SourceType source = (SourceType)this.sourceItem.EditValue;
            ElementType divider = (ElementType)this.dividerItem.EditValue;

            // Disables Calculate and enables Cancel, zeroes the progress bar and clears the status
            // text before the long computation starts.
            this.SwitchButtons(false);
            this.ResetProgress();
            this.SetStatusText(null);

            FieldsProcessing processing = new FieldsProcessing(this.shell);

            // Fields are handled one at a time as the enumeration produces them. Cancellation and
            // progress reach the computation through the token and the ReportProgress delegate.
            foreach (ProcessedField field in processing.FieldsComputing(
                geoFences,
                devices,
                period,
                source,
                divider,
                1,
                true,
                worker.CancellationToken,
                new ReportProgress(worker.ReportProgress)))
            {
                // Hands the translated metre unit to the field.
                field.StrM = this.StrM;
                // The list and grid are touched only through a synchronous Invoke, so the grid
                // never reads the list while it is being changed.
                this.Invoke(new Action(() =>
                {
                    this.processedFields.Add(field);
                    this.grid.RefreshDataSource();
                }));

                // A failure to name or save one field is ignored so the loop continues; that field
                // stays in the grid, possibly without files.
                try
                {
                    this.SaveCalcParams(field, divider);
                }
                catch
                {
                }
            }

            // After the enumeration ends, FieldsProcessing reports whether memory ran out, and a
            // message box is shown on the UI thread.
            if (processing.CheckOutOfMemory())
            {
                this.ShowOutOfMemory();
            }

            // Sets the bar to full whatever percentages the computation reported.
            worker.ReportProgress(100);
        }

        private void WorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.SetProgressPosition(e.ProgressPercentage);
        }

        /// <summary>
        /// Выводит сообщение о невозможности создать карту
        /// </summary>
        private void ShowOutOfMemory() => this.Invoke(new Action(() =>
        {
            // The message box is owned by the panel and uses the panel's Text as its caption.
            XtraMessageBox.Show(this, this.OutOfMemory, this.Text);
        }));

        /// <summary>
        /// Убирает с карты модуля загруженный файл геозон
        /// </summary>
        /// <param name="moduleShell">Оболочка модуля карты</param>
        /// <returns></returns>
        private object RemoveGeofencesFromMap(GarraTix.IZennoDor moduleShell)
        {
            // Called once per map module through ExecuteByAnotherProvider, which passes that
            // module's shell; the module is cast to the map interface to delete the local map
            // file. It returns null because the delegate has to return an object.
            GarraTix.UI.ISignalModuleMap mapProv = (GarraTix.UI.ISignalModuleMap)moduleShell.module;

            // Nothing has been loaded on a map, so there is nothing to delete.
            if (string.IsNullOrWhiteSpace(this.lastOpenedFieldName))
            {
                return null;
            }

            // Удаляет карту
            mapProv.DeleteLocalMap(
                (GarraTix.UI.IZennoDor)moduleShell,
                Path.Combine(this.tempFolder, this.lastOpenedFieldName + StringLookup.GetString(20257)));

            // Очищает поле с именем загруженного файла
            this.lastOpenedFieldName = null;

            return null;
        }

        /// <summary>
        /// Shows the first row's field when the run produced any, then resets the progress bar and
        /// re-enables Calculate.
        /// </summary>
        private void CalculationWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            bool hasItems = this.processedFields.Any();

            if (hasItems)
            {
                this.ShowField(0);
            }

            this.ResetProgress();
            this.SwitchButtons(true);

            // Forces a collection, waits for finalizers, then collects again so that objects
            // released by those finalizers, such as large field images, are freed after the run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Задает имя файлов обработанного поля и сохраняет его изображение, отчет и файл привязки карты
        /// </summary>
        private void SaveCalcParams(ProcessedField field, ElementType divider)
        {
            // The base name combines a formatted current timestamp with the geofence name; later
            // steps may append device and implement names.
            string name = string.Format(
                StringLookup.GetString(22765),
                DateTime.Now.ToString(StringLookup.GetString(22757)),
                field.GeofenceName);

            // A name with characters not allowed in file names is logged and skipped. FilesName
            // stays unset, so RemoveStaleFiles ignores this field.
            char[] invalidChars = Path.GetInvalidFileNameChars().ToArray();

            if (name.Where(x => invalidChars.Contains(x)).ToArray().Any())
            {
                this.shell.Logger.LogError(StringLookup.GetString(22772) + name);
                return;
            }

            // Re leaves the base name as is. Dg appends the first device's name, and Wr also
            // appends that device's first implement name, giving for example
            // base_Device_Implement.
            if (divider != ElementType.Re)
            {
                DeviceImplements implement = field.DevicesImplements.FirstOrDefault();

                if (implement != null)
                {
                    name += ("_" + implement.DeviceName);

                    if (divider == ElementType.Wr)
                    {
                        ImplementTrackPoints td = implement.Implements
                           .FirstOrDefault();

                        if (td != null)
                        {
                            name += ("_" + td.Name);
                        }
                    }
                }
            }

            // The name is set before the image check, so a field with no image still has a
            // FilesName but no files on disk.
            field.FilesName = name;

            if (field.FieldImage == null)
            {
                return;
            }

            // When enabled in settings, a copy of the image and the text report from Make go to
            // the user's images folder. The folder path is resolved against UserDataFolder and
            // created if missing.
            if (this.moduleSettings.SaveImages)
            {
                string folderPath = this.shell.GetAbsoluteFileName(
                    this.shell.UserDataFolder,
                    this.moduleSettings.ImagesFolderPath,
                    true);

                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                field.FieldImage.Save(
                    Path.Combine(folderPath, $"{name}.png"),
                    ImageFormat.Png);

                File.WriteAllText(
                    Path.Combine(
                        folderPath,
                        $"{name}.pgfld"),
                    this.Make(field));
            }

            // The temp copy is always written. Its image path is embedded in the binding text,
            // which is written as .kml using code page 1251 (Windows Cyrillic).
            if (!Directory.Exists(this.tempFolder))
            {
                Directory.CreateDirectory(this.tempFolder);
            }

            string fileName = Path.Combine(
                this.tempFolder,
                $"{name}.png");

            field.FieldImage.Save(fileName, ImageFormat.Png);

            File.WriteAllText(
                Path.Combine(
                    this.tempFolder,
                    $"{name}.kml"),
                GetMapFile(field.BindingPoints, name, field.FieldImage.Width, field.FieldImage.Height, fileName),
                Encoding.GetEncoding(1251));
        }

        /// <summary>
        /// Создает текст файла привязки изображения поля к карте
        /// </summary>
        /// <param name="bPs">Привязочные точки</param>
        /// <param name="fileName">Имя файла</param>
        /// <param name="width">Ширина изображения</param>
        /// <param name="height">Высота изображения</param>
        /// <param name="full_image_path">Полный путь к изображению</param>
        /// <returns>Текст файла привязки</returns>
        private static string GetMapFile(
            IList<BindingPoint> bPs,
            string fileName,
            int width,
            int height,
            string full_image_path)
        {
            // Builds the binding text line by line from looked-up templates. Indexes 0 to 3 of bPs
            // are read, so at least four binding points are required.
            string result = string.Concat(StringLookup.GetString(22709), Environment.NewLine);
            result = string.Concat(result, fileName, Environment.NewLine);
            result = string.Concat(result, full_image_path, Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22797), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22814), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(23033), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22895), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22882), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22924), Environment.NewLine);

            for (int i = 0; i < 30; i++)
            {
                if (i < 4)
                {
                    result += string.Format(
                        string.Concat(StringLookup.GetString(22839), Environment.NewLine),
                        i + 1,
                        bPs[i].X,
                        bPs[i].Y,
                        CreateDate(bPs[i].Lat),
                        bPs[i].LatType,
                        CreateDate(bPs[i].Lng),
                        bPs[i].LngType);
                }
                else if (i < 9)
                {
                    result += string.Format(
                        string.Concat(StringLookup.GetString(22098), Environment.NewLine),
                        i + 1);
                }
                else
                {
                    result += string.Format(
                        string.Concat(StringLookup.GetString(22017), Environment.NewLine),
                        i + 1);
                }
            }

            result = string.Concat(result, StringLookup.GetString(22064), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22231), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22352), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22162), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22360), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22318), Environment.NewLine);

            // Lists the four points' pixel coordinates again under their numbers.
            for (int i = 0; i < 4; i++)
            {
                result += string.Format(
                    string.Concat(StringLookup.GetString(22272), Environment.NewLine),
                    i + 1,
                    bPs[i].X,
                    bPs[i].Y);
            }

            // A fixed culture keeps the decimal separator in the coordinates independent of the
            // user's locale.
            CultureInfo culture = new CultureInfo(StringLookup.GetString(22325));

            for (int i = 0; i < 4; i++)
            {
                // Writes longitude before latitude, each rounded to six decimal places.
                result += string.Format(
                    string.Concat(StringLookup.GetString(22311), Environment.NewLine),
                    i + 1,
                    Math.Round(bPs[i].Lng, 6).ToString(culture),
                    Math.Round(bPs[i].Lat, 6).ToString(culture));
            }

            result = string.Concat(result, StringLookup.GetString(22479), Environment.NewLine);
            result = string.Concat(result, StringLookup.GetString(22524), Environment.NewLine);
            // Ends with the image width and height in pixels.
            result += string.Format(
                string.Concat(StringLookup.GetString(22465), Environment.NewLine),
                width,
                height);

            return result;
        }

        /// <summary>
        /// Переводит координату в градусах в запись из целых градусов и минут
        /// </summary>
        /// <param name="v">Градусы</param>
        /// <returns>Градусы и минуты</returns>
        private static string CreateDate(double v)
        {
            // Minutes come from the absolute value, while degrees keep the sign through
            // truncation. For example, −55.75 gives min = 60 × 55.75 − 60 × 55 = 45 and deg = −55.
            double abs = Math.Abs(v);

            // Получаем оставшиеся минуты
            double min = 60d * abs - 60 * (int)abs;

            // Целое количество градусов
            int deg = (int)v;

            return string.Concat(
                deg.ToString(),
                StringLookup.GetString(22402),
                min.ToString(StringLookup.GetString(22401), new CultureInfo(StringLookup.GetString(22422))));
        }

        /// <summary>
        /// Создает текстовый отчет по обработанному полю
        /// </summary>
        private string Make(ProcessedField field)
        {
            // The report starts with the instruction text and the current time, followed by the
            // period from the two date editors.
            string fieldResult = string.Format(StringLookup.GetString(22416), this.StrReport, DateTime.Now);
            fieldResult += Environment.NewLine;
            fieldResult += string.Format(
                StringLookup.GetString(22438),
                this.StrPeriod,
                (DateTime)this.bde_peDateFrom.EditValue,
                (DateTime)this.bde_peDateTo.EditValue);
            fieldResult += Environment.NewLine;
            fieldResult += Environment.NewLine;

            DeviceImplements[] impls = field.DevicesImplements;

            // Writes one block per device: serial, model, registration number, time spent in the
            // geofence, then one line per implement with its name and id.
            for (int i = 0; i < impls.Length; i++)
            {
                DeviceImplements td = impls[i];
                fieldResult += string.Format(StringLookup.GetString(21568), this.StrSerial, td.DeviceSerialNo);
                fieldResult += Environment.NewLine;
                fieldResult += string.Format(StringLookup.GetString(22453), this.StrModel, td.DeviceName);
                fieldResult += Environment.NewLine;
                fieldResult += string.Format(StringLookup.GetString(22453), this.StrRegNumber, td.DeviceRegNumber);
                fieldResult += Environment.NewLine;
                fieldResult += string.Format(StringLookup.GetString(21588), this.StrDuration, td.GeoFenceTime.startDateTime, td.GeoFenceTime.endDateTime);
                fieldResult += Environment.NewLine;
                fieldResult += string.Format(StringLookup.GetString(21595), this.StrImplements);
                fieldResult += Environment.NewLine;

                ImplementTrackPoints[] implements = td.Implements;

                for (int j = 0; j < implements.Length; j++)
                {
                    ImplementTrackPoints bPs = implements[j];
                    fieldResult += string.Format(StringLookup.GetString(21578), bPs.Name, bPs.Id);
                    fieldResult += Environment.NewLine;
                }

                fieldResult += Environment.NewLine;
            }

            fieldResult += string.Format(StringLookup.GetString(22453), this.StrFieldName, field.GeofenceName);
            fieldResult += Environment.NewLine;

            // Areas are stored in square metres and converted to hectares; for example, 25000 m² ×
            // 0.0001 = 2.5 ha.
            double totalHa = field.TotalSquare * 0.0001;
            double OverHa = field.OverSquare * 0.0001;
            double IncompleteHa = field.IncomplSquare * 0.0001;
            double ComplHa = field.ComplSquare * 0.0001;

            fieldResult += string.Format(
                StringLookup.GetString(21607),
                this.StrTotalSquare,
                field.TotalSquare,
                this.StrSqM,
                totalHa,
                this.StrHa);
            fieldResult += Environment.NewLine;
            // The last argument is the share of the total area. For example, 20000 / 25000 gives
            // 0.8, and the looked-up template decides how it is shown.
            fieldResult += string.Format(
                StringLookup.GetString(21513),
                this.StrCompleteSquare,
                field.ComplSquare,
                this.StrSqM,
                ComplHa,
                this.StrHa,
                field.ComplSquare / field.TotalSquare);
            fieldResult += Environment.NewLine;
            fieldResult += string.Format(
                StringLookup.GetString(21513),
                this.StrOverSquare,
                field.OverSquare,
                this.StrSqM,
                OverHa,
                this.StrHa,
                field.OverSquare / field.TotalSquare);
            fieldResult += Environment.NewLine;
            fieldResult += string.Format(
                StringLookup.GetString(21513),
                this.StrIncompleteSquare,
                field.IncomplSquare,
                this.StrSqM,
                IncompleteHa,
                this.StrHa,
                field.IncomplSquare / field.TotalSquare);
            fieldResult += Environment.NewLine;
            fieldResult += string.Format(StringLookup.GetString(22453), this.StrOverCntrMax, field.OverCntrMax);

            return fieldResult;
        }

        /// <summary>
        /// Открывает редактор настроек папки изображений
        /// </summary>
        private void SetModuleSettings(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the shell's group property editor for a single folder-type property, targeting
            // the device group or device that is current in the viewer.
            RegistryProperty dt = new RegistryProperty(StringLookup.GetString(21537))
            {
                type = PropType.Folder // Тип свойства - папка
            };

            ((GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider)this.shell.PropertiesRegistry).ShowGroupPropertyEditor(
                ElementType.Dg,
                this.shell.Viewer.GetCurrentDSGroupOrDevice(),
                dt,
                false,
                false);
        }

        /// <summary>
        /// Subscribed on the grid control, so right-clicks anywhere on it open the menu. The client
        /// point is converted to screen coordinates for ShowPopup.
        /// </summary>
        private void GridViewMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            this.popupMenu1.ShowPopup(this.grid.PointToScreen(e.Location));
        }

        /// <summary>
        /// Убирает загруженные геозоны со всех модулей карт
        /// </summary>
        private void RemoveGeofencesFromMaps()
        {
            // Finds every module implementing the map interface and runs RemoveGeofencesFromMap in
            // each one's context.
            Guid[] moduleGuids = this.shell.GetModulesGuidArray(module => module is GarraTix.UI.ISignalModuleMap);

            foreach (Guid moduleGuid in moduleGuids)
            {
                this.shell.ExecuteByAnotherProvider(
                    this.RemoveGeofencesFromMap,
                    moduleGuid);
            }
        }

        /// <summary>
        /// EventArgs has no position, so the current mouse position is converted to grid
        /// coordinates and hit-tested; clicks outside rows, such as on headers or the footer, are
        /// ignored.
        /// </summary>
        private void GridViewDoubleClick(object sender, EventArgs e)
        {
            GridView grd = (GridView)sender;
            Point pt = grd.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo hit = grd.CalcHitInfo(pt);
            if (!hit.InRow && !hit.InRowCell)
            {
                return;
            }

            this.ShowField(hit.RowHandle);
        }

        /// <summary>
        /// Создает отчет по таблице результатов и экспортирует его в файл заданного формата.
        /// </summary>
        private void ShowReport(Extension type)
        {
            // Prints the grid component scaled to one page wide, with the panel's header and
            // footer handlers. The result is exported to a file in the temp folder named from the
            // current time.
            PrintingSystem printer = new PrintingSystem();
            printer.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink link = new PrintableComponentLink(printer)
            {
                Component = this.grid,
            };

            FormatPrintOut(link);

            // The handlers must be attached before CreateDocument, which raises the margin-area
            // events.
            link.CreateMarginalHeaderArea +=
                new CreateAreaEventHandler(this.CreateMarginalHeaderArea);
            link.CreateMarginalFooterArea +=
                new CreateAreaEventHandler(this.CreateMarginalFooterArea);

            link.CreateDocument();

            // Export failures are swallowed, so a failed export gives no message.
            try
            {
                string temp_name = string.Format(
                       StringLookup.GetString(21730),
                       Path.GetTempPath(),
                       DateTime.Now);

                GarraTix.PrintableComponentLinkExtenders.Export(
                    link,
                    type,
                    temp_name,
                    this);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Landscape A4 with narrow side margins and taller top and bottom margins, which leave
        /// room for the header and footer.
        /// </summary>
        private static void FormatPrintOut(LinkBase link)
        {
            link.Landscape = true;
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
            link.Margins = new Margins(
                left: 5,
                right: 5,
                top: 70,
                bottom: 40);
        }

        private void CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            // The header text joins StrReportHeader with the period dates, so the date editors
            // must hold values when exporting.
            string templateString = string.Format(
                StringLookup.GetString(21643),
                this.StrReportHeader,
                (DateTime)this.bde_peDateFrom.EditValue,
                (DateTime)this.bde_peDateTo.EditValue);

            string defSubstitution = templateString;

            if (sender is PrintableComponentLink link)
            {
                GarraTix.PrintableComponentLinkExtenders.SetMarginalHeaderArea(
                    link,
                    e,
                    defSubstitution,
                    null);
            }
        }

        private void CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            if (sender is PrintableComponentLink link)
            {
                // The footer text puts StrPage and StrOf between two looked-up strings before it
                // is passed to SetMarginalFooterArea.
                string defSubstitution = this.StrPage + StringLookup.GetString(21654) + this.StrOf + StringLookup.GetString(21648);

                GarraTix.PrintableComponentLinkExtenders.SetMarginalFooterArea(
                    link,
                    e,
                    defSubstitution);
            }
        }

        /// <summary>
        /// Each export handler only picks the Extension passed to ShowReport.
        /// </summary>
        private void ExportXlsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Xls);
        }

        private void ExportXlsxClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Xlsx);
        }

        private void ExportMhtClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Mht);
        }

        private void ExportCsvClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Csv);
        }

        private void ExportRtfClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Rtf);
        }

        private void ExportHtmlClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Html);
        }

        private void ExportPdfClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Pdf);
        }

        private void ExportTxtClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowReport(Extension.Txt);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container, and with it the bar manager and popup menu, before the base
            // class disposes the control tree.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. It also wires the panel's Load, Resize and settings
        /// events: SetControlSettings goes to SaveViewSettings and GetControlSettings to
        /// LoadViewSettings. The worker's DoWork, ProgressChanged and RunWorkerCompleted handlers
        /// are attached here as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.repositoryMemo = new RepositoryItemMemoEdit();
            this.cmdCalculate = new SimpleButton();
            this.layoutControl = new LayoutControl();
            this.geoFenceSelector = new GeoFenceSelectorControl();
            this.grid = new GridControl();
            this.gridView = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.gridColumn5 = new GridColumn();
            this.gridColumn6 = new GridColumn();
            this.gridColumn7 = new GridColumn();
            this.gridColumn8 = new GridColumn();
            this.gridColumn9 = new GridColumn();
            this.gridColumn10 = new GridColumn();
            this.gridColumn11 = new GridColumn();
            this.gridColumn12 = new GridColumn();
            this.deviceSelector = new DeviceSelectorControl();
            this.cmdCancel = new SimpleButton();
            this.progressBar = new ProgressBarControl();
            this.layoutControlGroup = new LayoutControlGroup();
            this.deviceSelectorItem = new LayoutControlItem();
            this.gridItem = new LayoutControlItem();
            this.geoFenceSelectorItem = new LayoutControlItem();
            this.splitterItem1 = new SplitterItem();
            this.splitterItem2 = new SplitterItem();
            this.progressBarItem = new LayoutControlItem();
            this.cmdCalculateItem = new LayoutControlItem();
            this.cmdCancelItem = new LayoutControlItem();
            this.barStaticItem = new BarStaticItem();
            this.barManager = new BarManager(this.components);
            this.toolBar = new Bar();
            this.cmdSettings = new BarButtonItem();
            this.bde_peDateFrom = new BarEditItem();
            this.repositoryDateFrom = new RepositoryItemDateEdit();
            this.bde_peDateTo = new BarEditItem();
            this.repositoryDateTo = new RepositoryItemDateEdit();
            this.sourceItem = new BarEditItem();
            this.mrlSource = new RepositoryItemLookUpEdit();
            this.dividerItem = new BarEditItem();
            this.mrlDivider = new RepositoryItemLookUpEdit();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barButtonItem1 = new BarButtonItem();
            this.barSubItem1 = new BarSubItem();
            this.barButtonItem2 = new BarButtonItem();
            this.barButtonItem3 = new BarButtonItem();
            this.barButtonItem4 = new BarButtonItem();
            this.barButtonItem5 = new BarButtonItem();
            this.barButtonItem6 = new BarButtonItem();
            this.barButtonItem7 = new BarButtonItem();
            this.barButtonItem8 = new BarButtonItem();
            this.barButtonItem9 = new BarButtonItem();
            this.barButtonItem10 = new BarButtonItem();
            this.popupMenu1 = new PopupMenu(this.components);
            this.calculationWorker = new BackgroundWorkerWithToken();
            ((ISupportInitialize)this.repositoryMemo).BeginInit();
            ((ISupportInitialize)this.layoutControl).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)this.grid).BeginInit();
            ((ISupportInitialize)this.gridView).BeginInit();
            ((ISupportInitialize)this.progressBar.Properties).BeginInit();
            ((ISupportInitialize)this.layoutControlGroup).BeginInit();
            ((ISupportInitialize)this.deviceSelectorItem).BeginInit();
            ((ISupportInitialize)this.gridItem).BeginInit();
            ((ISupportInitialize)this.geoFenceSelectorItem).BeginInit();
            ((ISupportInitialize)this.splitterItem1).BeginInit();
            ((ISupportInitialize)this.splitterItem2).BeginInit();
            ((ISupportInitialize)this.progressBarItem).BeginInit();
            ((ISupportInitialize)this.cmdCalculateItem).BeginInit();
            ((ISupportInitialize)this.cmdCancelItem).BeginInit();
            ((ISupportInitialize)this.barManager).BeginInit();
            ((ISupportInitialize)this.repositoryDateFrom).BeginInit();
            ((ISupportInitialize)this.repositoryDateFrom.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)this.repositoryDateTo).BeginInit();
            ((ISupportInitialize)this.repositoryDateTo.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)this.mrlSource).BeginInit();
            ((ISupportInitialize)this.mrlDivider).BeginInit();
            ((ISupportInitialize)this.popupMenu1).BeginInit();
            this.SuspendLayout();
            //
            // repositoryMemo
            //
            this.repositoryMemo.Name = StringLookup.GetString(20003);
            this.repositoryMemo.WordWrap = false;
            //
            // cmdCalculate
            //
            this.cmdCalculate.Location = new Point(339, 571);
            this.cmdCalculate.MinimumSize = new Size(70, 22);
            this.cmdCalculate.Name = StringLookup.GetString(20170);
            this.cmdCalculate.Size = new Size(70, 22);
            this.cmdCalculate.StyleController = this.layoutControl;
            this.cmdCalculate.TabIndex = 0;
            this.cmdCalculate.Text = StringLookup.GetString(20178);
            this.cmdCalculate.Click += this.CalculateClick;
            //
            // layoutControl
            //
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.geoFenceSelector);
            this.layoutControl.Controls.Add(this.grid);
            this.layoutControl.Controls.Add(this.deviceSelector);
            this.layoutControl.Controls.Add(this.cmdCancel);
            this.layoutControl.Controls.Add(this.progressBar);
            this.layoutControl.Controls.Add(this.cmdCalculate);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 24);
            this.layoutControl.Name = StringLookup.GetString(20204);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1142, 250, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new Size(1201, 595);
            this.layoutControl.TabIndex = 1;
            //
            // geoFenceSelector
            //
            this.geoFenceSelector.Location = new Point(2, 303);
            this.geoFenceSelector.Name = StringLookup.GetString(21916);
            this.geoFenceSelector.Size = new Size(323, 290);
            this.geoFenceSelector.TabIndex = 16;
            this.geoFenceSelector.ViewOptions.Identifier = true;
            //
            // grid
            //
            this.grid.Location = new Point(339, 2);
            this.grid.MainView = this.gridView;
            this.grid.Name = StringLookup.GetString(21924);
            this.grid.Size = new Size(860, 565);
            this.grid.TabIndex = 15;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            this.grid.MouseUp += this.GridViewMouseUp;
            //
            // gridView
            //
            this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView.Appearance.Row.Options.UseTextOptions = true;
            this.gridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridView.Columns.AddRange(new GridColumn[]
            {
                this.gridColumn1,
                this.gridColumn2,
                this.gridColumn3,
                this.gridColumn4,
                this.gridColumn5,
                this.gridColumn6,
                this.gridColumn7,
                this.gridColumn8,
                this.gridColumn9,
                this.gridColumn10,
                this.gridColumn11,
                this.gridColumn12
            });
            this.gridView.GridControl = this.grid;
            this.gridView.Name = StringLookup.GetString(20779);
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.DoubleClick += this.GridViewDoubleClick;
            //
            // gridColumn1
            //
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumn1.Caption = StringLookup.GetString(20795);
            this.gridColumn1.FieldName = StringLookup.GetString(20789);
            this.gridColumn1.Name = StringLookup.GetString(20934);
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 66;
            //
            // gridColumn2
            //
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumn2.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.Caption = StringLookup.GetString(20945);
            this.gridColumn2.FieldName = StringLookup.GetString(20152);
            this.gridColumn2.Name = StringLookup.GetString(20301);
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            //
            // gridColumn3
            //
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn3.Caption = StringLookup.GetString(20315);
            this.gridColumn3.ColumnEdit = this.repositoryMemo;
            this.gridColumn3.FieldName = StringLookup.GetString(20307);
            this.gridColumn3.Name = StringLookup.GetString(20326);
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            //
            // gridColumn4
            //
            this.gridColumn4.Caption = StringLookup.GetString(20341);
            this.gridColumn4.FieldName = StringLookup.GetString(20233);
            this.gridColumn4.Name = StringLookup.GetString(20255);
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 65;
            //
            // gridColumn5
            //
            this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn5.Caption = StringLookup.GetString(20264);
            this.gridColumn5.DisplayFormat.FormatString = StringLookup.GetString(20882);
            this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn5.FieldName = StringLookup.GetString(20897);
            this.gridColumn5.Name = StringLookup.GetString(20919);
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 88;
            //
            // gridColumn6
            //
            this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn6.Caption = StringLookup.GetString(20032);
            this.gridColumn6.DisplayFormat.FormatString = StringLookup.GetString(20882);
            this.gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn6.FieldName = StringLookup.GetString(20054);
            this.gridColumn6.Name = StringLookup.GetString(20078);
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 88;
            //
            // gridColumn7
            //
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn7.Caption = StringLookup.GetString(20093);
            this.gridColumn7.ColumnEdit = this.repositoryMemo;
            this.gridColumn7.FieldName = StringLookup.GetString(20572);
            this.gridColumn7.Name = StringLookup.GetString(20590);
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            this.gridColumn7.Width = 78;
            //
            // gridColumn8
            //
            this.gridColumn8.Caption = StringLookup.GetString(20599);
            this.gridColumn8.DisplayFormat.FormatString = StringLookup.GetString(21201);
            this.gridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn8.FieldName = StringLookup.GetString(20491);
            this.gridColumn8.Name = StringLookup.GetString(20504);
            this.gridColumn8.Summary.AddRange(new GridSummaryItem[]
            {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, StringLookup.GetString(20491), StringLookup.GetString(21201))
            });
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 7;
            this.gridColumn8.Width = 59;
            //
            // gridColumn9
            //
            this.gridColumn9.Caption = StringLookup.GetString(20521);
            this.gridColumn9.FieldName = StringLookup.GetString(20537);
            this.gridColumn9.Name = StringLookup.GetString(20702);
            this.gridColumn9.Summary.AddRange(new GridSummaryItem[]
            {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, StringLookup.GetString(20714), StringLookup.GetString(21201))
            });
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 8;
            this.gridColumn9.Width = 59;
            //
            // gridColumn10
            //
            this.gridColumn10.Caption = StringLookup.GetString(21015);
            this.gridColumn10.FieldName = StringLookup.GetString(21033);
            this.gridColumn10.Name = StringLookup.GetString(21041);
            this.gridColumn10.Summary.AddRange(new GridSummaryItem[]
            {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, StringLookup.GetString(21185), StringLookup.GetString(21201))
            });
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 9;
            this.gridColumn10.Width = 59;
            //
            // gridColumn11
            //
            this.gridColumn11.Caption = StringLookup.GetString(21227);
            this.gridColumn11.FieldName = StringLookup.GetString(21216);
            this.gridColumn11.Name = StringLookup.GetString(21236);
            this.gridColumn11.Summary.AddRange(new GridSummaryItem[]
            {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Max, StringLookup.GetString(21216), StringLookup.GetString(21151))
            });
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 10;
            this.gridColumn11.Width = 66;
            //
            // gridColumn12
            //
            this.gridColumn12.Caption = StringLookup.GetString(21147);
            this.gridColumn12.FieldName = StringLookup.GetString(21161);
            this.gridColumn12.Name = StringLookup.GetString(21324);
            this.gridColumn12.Summary.AddRange(new GridSummaryItem[]
            {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, StringLookup.GetString(21334), StringLookup.GetString(21201))
            });
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 11;
            this.gridColumn12.Width = 85;
            //
            // deviceSelector
            //
            this.deviceSelector.Location = new Point(2, 2);
            this.deviceSelector.Name = StringLookup.GetString(20843);
            this.deviceSelector.Size = new Size(323, 287);
            this.deviceSelector.TabIndex = 14;
            this.deviceSelector.ViewOptions.InaccessibleDevices = true;
            deviceSelector.ViewOptions.Number = true;
            this.deviceSelector.ViewOptions.SerialNo = true;
            //
            // cmdCancel
            //
            this.cmdCancel.Enabled = false;
            this.cmdCancel.Location = new Point(413, 571);
            this.cmdCancel.MinimumSize = new Size(70, 22);
            this.cmdCancel.Name = StringLookup.GetString(20853);
            this.cmdCancel.Size = new Size(70, 22);
            this.cmdCancel.StyleController = this.layoutControl;
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = StringLookup.GetString(20739);
            this.cmdCancel.Click += this.CancelClick;
            //
            // progressBar
            //
            this.progressBar.Location = new Point(487, 571);
            this.progressBar.Name = StringLookup.GetString(20764);
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Properties.Step = 1;
            this.progressBar.Size = new Size(712, 18);
            this.progressBar.StyleController = this.layoutControl;
            this.progressBar.TabIndex = 5;
            //
            // layoutControlGroup
            //
            this.layoutControlGroup.CustomizationFormText = StringLookup.GetString(21807);
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[]
            {
                this.deviceSelectorItem,
                this.gridItem,
                this.geoFenceSelectorItem,
                this.splitterItem1,
                this.splitterItem2,
                this.progressBarItem,
                this.cmdCalculateItem,
                this.cmdCancelItem
            });
            this.layoutControlGroup.Name = StringLookup.GetString(21807);
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new Size(1201, 595);
            this.layoutControlGroup.TextVisible = false;
            //
            // deviceSelectorItem
            //
            this.deviceSelectorItem.Control = this.deviceSelector;
            this.deviceSelectorItem.CustomizationFormText = StringLookup.GetString(21800);
            this.deviceSelectorItem.Location = new Point(0, 0);
            this.deviceSelectorItem.Name = StringLookup.GetString(21800);
            this.deviceSelectorItem.Size = new Size(327, 291);
            this.deviceSelectorItem.TextSize = new Size(0, 0);
            this.deviceSelectorItem.TextVisible = false;
            //
            // gridItem
            //
            this.gridItem.Control = this.grid;
            this.gridItem.CustomizationFormText = StringLookup.GetString(21815);
            this.gridItem.Location = new Point(337, 0);
            this.gridItem.Name = StringLookup.GetString(21815);
            this.gridItem.Size = new Size(864, 569);
            this.gridItem.TextSize = new Size(0, 0);
            this.gridItem.TextVisible = false;
            //
            // geoFenceSelectorItem
            //
            this.geoFenceSelectorItem.Control = this.geoFenceSelector;
            this.geoFenceSelectorItem.CustomizationFormText = StringLookup.GetString(20083);
            this.geoFenceSelectorItem.Location = new Point(0, 301);
            this.geoFenceSelectorItem.Name = StringLookup.GetString(20083);
            this.geoFenceSelectorItem.Size = new Size(327, 294);
            this.geoFenceSelectorItem.TextSize = new Size(0, 0);
            this.geoFenceSelectorItem.TextVisible = false;
            //
            // splitterItem1
            //
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = StringLookup.GetString(19999);
            this.splitterItem1.Location = new Point(327, 0);
            this.splitterItem1.Name = StringLookup.GetString(19999);
            this.splitterItem1.Size = new Size(10, 595);
            //
            // splitterItem2
            //
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = StringLookup.GetString(19985);
            this.splitterItem2.Location = new Point(0, 291);
            this.splitterItem2.Name = StringLookup.GetString(19985);
            this.splitterItem2.Size = new Size(327, 10);
            //
            // progressBarItem
            //
            this.progressBarItem.Control = this.progressBar;
            this.progressBarItem.CustomizationFormText = StringLookup.GetString(20731);
            this.progressBarItem.Location = new Point(485, 569);
            this.progressBarItem.MaxSize = new Size(0, 22);
            this.progressBarItem.MinSize = new Size(166, 22);
            this.progressBarItem.Name = StringLookup.GetString(20611);
            this.progressBarItem.Size = new Size(716, 26);
            this.progressBarItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.progressBarItem.Text = StringLookup.GetString(20654);
            this.progressBarItem.TextSize = new Size(0, 0);
            this.progressBarItem.TextVisible = false;
            //
            // cmdCalculateItem
            //
            this.cmdCalculateItem.Control = this.cmdCalculate;
            this.cmdCalculateItem.CustomizationFormText = StringLookup.GetString(20644);
            this.cmdCalculateItem.Location = new Point(337, 569);
            this.cmdCalculateItem.MaxSize = new Size(74, 26);
            this.cmdCalculateItem.MinSize = new Size(74, 26);
            this.cmdCalculateItem.Name = StringLookup.GetString(20644);
            this.cmdCalculateItem.Size = new Size(74, 26);
            this.cmdCalculateItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.cmdCalculateItem.TextSize = new Size(0, 0);
            this.cmdCalculateItem.TextVisible = false;
            //
            // cmdCancelItem
            //
            this.cmdCancelItem.Control = this.cmdCancel;
            this.cmdCancelItem.CustomizationFormText = StringLookup.GetString(21113);
            this.cmdCancelItem.Location = new Point(411, 569);
            this.cmdCancelItem.MaxSize = new Size(74, 26);
            this.cmdCancelItem.MinSize = new Size(74, 26);
            this.cmdCancelItem.Name = StringLookup.GetString(21113);
            this.cmdCancelItem.Size = new Size(74, 26);
            this.cmdCancelItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.cmdCancelItem.TextSize = new Size(0, 0);
            this.cmdCancelItem.TextVisible = false;
            //
            // barStaticItem
            //
            this.barStaticItem.Name = StringLookup.GetString(20996);
            //
            // barManager
            //
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[] { this.toolBar });
            this.barManager.CloseButtonAffectAllTabs = false;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[]
            {
                this.bde_peDateFrom,
                this.bde_peDateTo,
                this.dividerItem,
                this.sourceItem,
                this.cmdSettings,
                this.barButtonItem1,
                this.barSubItem1,
                this.barButtonItem2,
                this.barButtonItem3,
                this.barButtonItem4,
                this.barButtonItem5,
                this.barButtonItem6,
                this.barButtonItem7,
                this.barButtonItem8,
                this.barButtonItem9,
                this.barButtonItem10
            });
            this.barManager.MaxItemId = 17;
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[]
            {
                this.repositoryDateFrom,
                this.repositoryDateTo,
                this.mrlDivider,
                this.mrlSource
            });
            //
            // toolBar
            //
            this.toolBar.BarName = StringLookup.GetString(20888);
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.cmdSettings, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(this.bde_peDateFrom),
                new LinkPersistInfo(this.bde_peDateTo),
                new LinkPersistInfo(this.sourceItem, true),
                new LinkPersistInfo(this.dividerItem, true)
            });
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DrawBorder = false;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = StringLookup.GetString(20888);
            //
            // cmdSettings
            //
            this.cmdSettings.Border = BorderStyles.Default;
            this.cmdSettings.Caption = StringLookup.GetString(20988);
            this.cmdSettings.Id = 5;
            this.cmdSettings.ImageOptions.SvgImage = Resources.ThemeImage;
            this.cmdSettings.ImageOptions.SvgImageSize = new Size(16, 16);
            this.cmdSettings.Name = StringLookup.GetString(20979);
            this.cmdSettings.ItemClick += this.SetModuleSettings;
            //
            // bde_peDateFrom
            //
            this.bde_peDateFrom.Caption = StringLookup.GetString(20964);
            this.bde_peDateFrom.Edit = this.repositoryDateFrom;
            this.bde_peDateFrom.EditWidth = 140;
            this.bde_peDateFrom.Id = 0;
            this.bde_peDateFrom.Name = StringLookup.GetString(21349);
            this.bde_peDateFrom.PaintStyle = BarItemPaintStyle.Caption;
            //
            // repositoryDateFrom
            //
            this.repositoryDateFrom.AutoHeight = false;
            this.repositoryDateFrom.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryDateFrom.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryDateFrom.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryDateFrom.Mask.EditMask = StringLookup.GetString(21677);
            this.repositoryDateFrom.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryDateFrom.Name = StringLookup.GetString(21262);
            //
            // bde_peDateTo
            //
            this.bde_peDateTo.Caption = StringLookup.GetString(21294);
            this.bde_peDateTo.Edit = this.repositoryDateTo;
            this.bde_peDateTo.EditWidth = 140;
            this.bde_peDateTo.Id = 1;
            this.bde_peDateTo.Name = StringLookup.GetString(21292);
            this.bde_peDateTo.PaintStyle = BarItemPaintStyle.Caption;
            //
            // repositoryDateTo
            //
            this.repositoryDateTo.AutoHeight = false;
            this.repositoryDateTo.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryDateTo.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryDateTo.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryDateTo.Mask.EditMask = StringLookup.GetString(21677);
            this.repositoryDateTo.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryDateTo.Name = StringLookup.GetString(21689);
            //
            // sourceItem
            //
            this.sourceItem.Caption = StringLookup.GetString(21851);
            this.sourceItem.Edit = this.mrlSource;
            this.sourceItem.EditWidth = 88;
            this.sourceItem.Id = 4;
            this.sourceItem.Name = StringLookup.GetString(21868);
            this.sourceItem.PaintStyle = BarItemPaintStyle.Caption;
            //
            // mrlSource
            //
            this.mrlSource.AutoHeight = false;
            this.mrlSource.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.mrlSource.DropDownRows = 2;
            this.mrlSource.Name = StringLookup.GetString(21883);
            this.mrlSource.NullText = "";
            this.mrlSource.PopupFormMinSize = new Size(20, 20);
            this.mrlSource.ShowFooter = false;
            this.mrlSource.ShowHeader = false;
            //
            // dividerItem
            //
            this.dividerItem.Caption = StringLookup.GetString(21787);
            this.dividerItem.Edit = this.mrlDivider;
            this.dividerItem.EditWidth = 147;
            this.dividerItem.Id = 3;
            this.dividerItem.Name = StringLookup.GetString(20223);
            this.dividerItem.PaintStyle = BarItemPaintStyle.Caption;
            //
            // mrlDivider
            //
            this.mrlDivider.AutoHeight = false;
            this.mrlDivider.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.mrlDivider.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo(StringLookup.GetString(20104), StringLookup.GetString(20104))
            });
            this.mrlDivider.DisplayMember = StringLookup.GetString(20104);
            this.mrlDivider.DropDownRows = 3;
            this.mrlDivider.Name = StringLookup.GetString(20096);
            this.mrlDivider.NullText = "";
            this.mrlDivider.PopupFormMinSize = new Size(20, 20);
            this.mrlDivider.ShowFooter = false;
            this.mrlDivider.ShowHeader = false;
            this.mrlDivider.ValueMember = StringLookup.GetString(20158);
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(1201, 24);
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 619);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(1201, 0);
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 595);
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(1201, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 595);
            //
            // barButtonItem1
            //
            this.barButtonItem1.Caption = StringLookup.GetString(21955);
            this.barButtonItem1.Id = 6;
            this.barButtonItem1.Name = StringLookup.GetString(21981);
            //
            // barSubItem1
            //
            this.barSubItem1.Caption = StringLookup.GetString(21993);
            this.barSubItem1.Id = 7;
            this.barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.barButtonItem2),
                new LinkPersistInfo(this.barButtonItem3),
                new LinkPersistInfo(this.barButtonItem4),
                new LinkPersistInfo(this.barButtonItem5),
                new LinkPersistInfo(this.barButtonItem6),
                new LinkPersistInfo(this.barButtonItem7),
                new LinkPersistInfo(this.barButtonItem8),
                new LinkPersistInfo(this.barButtonItem9),
                new LinkPersistInfo(this.barButtonItem10)
            });
            this.barSubItem1.Name = StringLookup.GetString(21984);
            //
            // barButtonItem2
            //
            this.barButtonItem2.Caption = StringLookup.GetString(22004);
            this.barButtonItem2.Id = 8;
            this.barButtonItem2.Name = StringLookup.GetString(21307);
            this.barButtonItem2.Visibility = BarItemVisibility.Never;
            //
            // barButtonItem3
            //
            this.barButtonItem3.Caption = StringLookup.GetString(21447);
            this.barButtonItem3.Id = 9;
            this.barButtonItem3.Name = StringLookup.GetString(21441);
            //
            // barButtonItem4
            //
            this.barButtonItem4.Caption = StringLookup.GetString(21484);
            this.barButtonItem4.Id = 10;
            this.barButtonItem4.Name = StringLookup.GetString(21480);
            //
            // barButtonItem5
            //
            this.barButtonItem5.Caption = StringLookup.GetString(21494);
            this.barButtonItem5.Id = 11;
            this.barButtonItem5.Name = StringLookup.GetString(21490);
            //
            // barButtonItem6
            //
            this.barButtonItem6.Caption = StringLookup.GetString(21376);
            this.barButtonItem6.Id = 12;
            this.barButtonItem6.Name = StringLookup.GetString(21404);
            //
            // barButtonItem7
            //
            this.barButtonItem7.Caption = StringLookup.GetString(21418);
            this.barButtonItem7.Id = 13;
            this.barButtonItem7.Name = StringLookup.GetString(21415);
            //
            // barButtonItem8
            //
            this.barButtonItem8.Caption = StringLookup.GetString(21426);
            this.barButtonItem8.Id = 14;
            this.barButtonItem8.Name = StringLookup.GetString(20558);
            //
            // barButtonItem9
            //
            this.barButtonItem9.Caption = StringLookup.GetString(21939);
            this.barButtonItem9.Id = 15;
            this.barButtonItem9.Name = StringLookup.GetString(21071);
            //
            // barButtonItem10
            //
            this.barButtonItem10.Caption = StringLookup.GetString(21085);
            this.barButtonItem10.Id = 16;
            this.barButtonItem10.Name = StringLookup.GetString(21081);
            this.barButtonItem10.Visibility = BarItemVisibility.Never;
            //
            // popupMenu1
            //
            this.popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.barButtonItem1),
                new LinkPersistInfo(this.barSubItem1)
            });
            this.popupMenu1.Manager = this.barManager;
            this.popupMenu1.Name = StringLookup.GetString(21095);
            //
            // calculationWorker
            //
            this.calculationWorker.WorkerReportsProgress = true;
            this.calculationWorker.WorkerSupportsCancellation = true;
            this.calculationWorker.DoWork += this.CalculationThreadWork;
            this.calculationWorker.ProgressChanged += this.WorkerProgressChanged;
            this.calculationWorker.RunWorkerCompleted += this.CalculationWorkerCompleted;
            //
            // FieldsProcessingPanel
            //
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringLookup.GetString(20659);
            this.Size = new Size(1201, 619);
            this.Text = StringLookup.GetString(20829);
            this.SetControlSettings += this.SaveViewSettings;
            this.GetControlSettings += this.LoadViewSettings;
            this.Load += this.PanelLoad;
            this.Resize += this.PanelResize;
            ((ISupportInitialize)this.repositoryMemo).EndInit();
            ((ISupportInitialize)this.layoutControl).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)this.grid).EndInit();
            ((ISupportInitialize)this.gridView).EndInit();
            ((ISupportInitialize)this.progressBar.Properties).EndInit();
            ((ISupportInitialize)this.layoutControlGroup).EndInit();
            ((ISupportInitialize)this.deviceSelectorItem).EndInit();
            ((ISupportInitialize)this.gridItem).EndInit();
            ((ISupportInitialize)this.geoFenceSelectorItem).EndInit();
            ((ISupportInitialize)this.splitterItem1).EndInit();
            ((ISupportInitialize)this.splitterItem2).EndInit();
            ((ISupportInitialize)this.progressBarItem).EndInit();
            ((ISupportInitialize)this.cmdCalculateItem).EndInit();
            ((ISupportInitialize)this.cmdCancelItem).EndInit();
            ((ISupportInitialize)this.barManager).EndInit();
            ((ISupportInitialize)this.repositoryDateFrom.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)this.repositoryDateFrom).EndInit();
            ((ISupportInitialize)this.repositoryDateTo.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)this.repositoryDateTo).EndInit();
            ((ISupportInitialize)this.mrlSource).EndInit();
            ((ISupportInitialize)this.mrlDivider).EndInit();
            ((ISupportInitialize)this.popupMenu1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
