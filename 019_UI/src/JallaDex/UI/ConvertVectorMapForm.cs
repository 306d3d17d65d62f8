/*
 * A two-tab dialog that converts vector map files on one tab and AB address-base files into .agb
 * on the other, running each conversion on its own ProgressWorker. The click handlers validate the
 * source path, ask for a target file, lock the tab's inputs, and start the worker with an argument
 * object built from the controls. DoWork reports ProgressMessage texts at percentage 0, and the
 * ProgressChanged handlers append them to that tab's list box. Map options live in the shared
 * MapConverter: Load copies them into the controls and the change handlers write them back. The
 * owner must set AppShell, MapConverter and ClassIndexNames before Load, and can use
 * IsConversionIdle and DetachWorkerEvents to check or stop running work.
 */
using GarraTix;
using GarraTix.UI.Extenders;
using JallaDex.UI.Classes;
using GeoClasses;
using Maler;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace JallaDex.UI
{
    /// <summary>
    /// Конвертирует карты в векторном формате
    /// </summary>
    public partial class ConvertVectorMapForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Для получения глобальных объектов
        /// </summary>
        internal GarraTix.UI.IZennoDor AppShell;
        /// <summary>
        /// Опции конвертирования векторных карт
        /// </summary>
        internal CheckedItemHelper MapConverter;

        /// <summary>
        /// Значение по умолчанию контрола TextEdit - ключ шифрации карты
        /// </summary>
        internal string DefaultKey = string.Empty;
        /// <summary>
        /// Проекции, доступные для выбора
        /// </summary>
        internal classIndexName[] ClassIndexNames;
        /// <summary>
        /// Культуры, представленные в данном окружении
        /// </summary>
        private CultureInfo[] cultures;
        /// <summary>
        /// Позиция окна конвертирования типа карты для открытия окна на прежнем месте
        /// </summary>
        internal Point DialogLocation = Point.Empty;
        /// <summary>
        /// Фоновая задача конвертации карт
        /// </summary>
        private ProgressWorker mapWorker;
        /// <summary>
        /// Фоновая задача конвертации AB
        /// </summary>
        private ProgressWorker abWorker;
        /// <summary>
        /// Культура по умолчанию
        /// </summary>
        internal string DefaultCultureName = "ru-RU";

        /// <summary>
        /// Dispose releases this container only when it is non-null; InitializeComponent as shown
        /// never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chbCreateGraph;
        private DevExpress.XtraEditors.LabelControl lblSaveType;
        private DevExpress.XtraEditors.RadioGroup rgSaveType;
        private DevExpress.XtraEditors.SimpleButton btnConvert;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.ListBoxControl lcMessages;
        /// <summary>
        /// Progress indicator for the maps tab; btnConvert_Click shows it when a map worker starts.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.TextEdit txtKey;
        private DevExpress.XtraEditors.LabelControl lblKey;
        /// <summary>
        /// Its text is the source map path that the convert, convert-type and TextChanged handlers
        /// all read.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit txtInMap;
        private DevExpress.XtraEditors.LabelControl lblInMap;
        private DevExpress.XtraEditors.LookUpEdit lvGraphType;
        private DevExpress.XtraEditors.CheckEdit chbStandartMap;
        private DevExpress.XtraEditors.SimpleButton btnConvertType;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabMaps;
        private DevExpress.XtraTab.XtraTabPage tabAB;
        /// <summary>
        /// ButtonEdit whose text is the AB source path; its button opens openFileDialog2 and
        /// simpleButton2_Click reads the text.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit button1;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl lblInAB;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        /// <summary>
        /// Progress indicator for the AB tab; visible from simpleButton2_Click until
        /// bw_RunWorkerCompleted hides it.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel panel1;
        private DevExpress.XtraEditors.ListBoxControl lcAB;
        private DevExpress.XtraEditors.LookUpEdit lvProjectionSys;
        private DevExpress.XtraEditors.LabelControl lblProjection;
        private DevExpress.XtraEditors.LookUpEdit lvCulturesAddrBase;
        private DevExpress.XtraEditors.LabelControl lblCulture;

        #region

        /// <summary>
        /// Текст пустого значения в списке культур адресной базы
        /// </summary>
        [Translatable]
        public string culturesAddrBaseNoData = "Не применять";
        #endregion

        #region
        /// <summary>
        /// Статус открытия карты
        /// </summary>
        [Translatable]
        public string statusOpenMap = "Открытие карты源";

        /// <summary>
        /// Статус ошибки при открытии карты
        /// </summary>
        [Translatable]
        public string statusOpenMapError = "Ошибка при открытии карты源";

        /// <summary>
        /// Статус создания графа
        /// </summary>
        [Translatable]
        public string statusCreateGraph = "Создание графа源";

        /// <summary>
        /// Статус ошибки создания графа
        /// </summary>
        [Translatable]
        public string statusCreateGraphError = "Ошибка при создании графа源";

        /// <summary>
        /// Статус сохранения карты
        /// </summary>
        [Translatable]
        public string statusSaveMap = "Сохранение карты源";

        /// <summary>
        /// Статус успешного сохранения карты
        /// </summary>
        [Translatable]
        public string statusSaveMapOK = "Сохранение карты успешно源";

        /// <summary>
        /// Статус ошибки сохранения карты
        /// </summary>
        [Translatable]
        public string statusSaveMapError = "Ошибка при сохранении源";

        /// <summary>
        /// Статус неверного ключа шифрации
        /// </summary>
        [Translatable]
        public string statusKeyError = StringTable.Lookup(24563);

        /// <summary>
        /// Фильтр диалога открытия карт
        /// </summary>
        [Translatable]
        public string filterOpenDialog = "Карта Multimap legacy源|*.gpx|Карта Multimap table-based源|*.bob";

        /// <summary>
        /// Фильтр диалога сохранения карт
        /// </summary>
        [Translatable]
        public string filterSaveDialog1 = "Авторизованные графические карты源 (*.agm)|*.agm";

        /// <summary>
        /// Фильтр диалога сохранения зашифрованных карт
        /// </summary>
        [Translatable]
        public string filterSaveDialog2 = "Зашифрованные авторизованные графические карты源 (*.agvp)|*.agvp";
        #endregion

        #region Конвертация карт формата AB
        #region

        /// <summary>
        /// Фильтр диалога открытия карт формата AB
        /// </summary>
        [Translatable]
        public string filterOpenDialogAB = "AlphaBase Standard源 (*.tab)|*.tab|AlphaBase Standard 3D源 (*.tab)|*.tab|AlphaBase & AlphaBase Transport源 (*.tab)|*.tab|AlphaBase Office源 (*.tab)|*.tab";

        /// <summary>
        /// Фильтр диалога сохранения карт
        /// </summary>
        [Translatable]
        public string filterSaveDialogAB1 = "Графические карты AlphaBase源 (*.agb)|*.agb";

        /// <summary>
        /// Успешное конвертирование
        /// </summary>
        [Translatable]
        public string statusConverAB1 = "Конвертирование формата源 (шаг 1/2)";

        /// <summary>
        /// Ошибка конвертирования
        /// </summary>
        [Translatable]
        public string statusConverAB2 = "Ошибка конвертирования源 (шаг 2/2)";
        #endregion
        #region

        /// <summary>
        /// Варианты создания графа
        /// </summary>
        [Translatable]
        public string[] statusGraph = {"Нет", "Создание полного графа" };
        #endregion
        #endregion

        #region Errors
        /// <summary>
        /// Projection is not supported
        /// </summary>
        [Translatable]
        public string ProjectionNotSupported = "Проекция не поддерживается源";
        /// <summary>
        /// Coordinate system is non-Earth
        /// </summary>
        [Translatable]
        public string CoordSysNonEarth = "Нет данных о проекции源";
        #endregion
        #region Errors
        /// <summary>
        /// Map cannot be saved
        /// </summary>
        [Translatable]
        public string MapCannotBeSaved = "Выходная карта не может быть сохранена源";
        #endregion

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public ConvertVectorMapForm()
        {
            // Builds the controls and wires their event handlers before the culture list is read.
            InitializeComponent();
            try
            {
                // Loads the full culture list once for the address-base culture lookup; it is
                // bound to the control later, in Load.
                cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            }
            catch
            {
                // On any failure the list stays null, and both Load and simpleButton2_Click check
                // for null or empty before using it.
                cultures = null;
            }
        }

        /// <summary>
        /// Обработчик события ButtonClick контрола выбора исходной карты
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void txtInMap_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The filter is set on every open so that a translated filterOpenDialog takes effect
            // even though the designer set another filter.
            openFileDialog1.Filter = filterOpenDialog;
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // Setting the text raises txtInMap_TextChanged, which enables or disables
                // btnConvertType for the new path.
                txtInMap.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Обработчик нажатия кнопки конвертирования карты
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // A conversion starts only when no map worker is running, the source file exists and
            // its lower-cased extension differs from the one looked up in the string table.
            if (mapWorker == null && File.Exists(txtInMap.Text) &&
                Path.GetExtension(txtInMap.Text).ToLower() != StringTable.Lookup(23990))
            {
                // The agm format gets filterSaveDialog1 and a ".agm" name; every other format uses
                // filterSaveDialog2 and the extension from the string table. For example, a source
                // of "city.gpx" with agm proposes "city.agm" in the source's folder.
                if (MapConverter.SaveFormat == TypeSaveMap.agm)
                {
                    saveFileDialog1.Filter = filterSaveDialog1;
                    saveFileDialog1.FileName = Path.ChangeExtension(Path.GetFileName(txtInMap.Text), ".agm");
                }
                else
                {
                    saveFileDialog1.Filter = filterSaveDialog2;
                    saveFileDialog1.FileName = Path.ChangeExtension(Path.GetFileName(txtInMap.Text), StringTable.Lookup(23996));
                }
                // The save dialog opens in the source file's folder, and FileName carries only the
                // file name.
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(txtInMap.Text);
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    // Every option control on the maps tab is disabled, so the values copied into
                    // the worker arguments cannot be changed in the UI while the run is in
                    // progress.
                    btnConvert.Enabled = false;
                    txtInMap.Enabled = false;
                    rgSaveType.Enabled = false;
                    chbCreateGraph.Enabled = false;
                    lvGraphType.Enabled = false;
                    lvProjectionSys.Enabled = false;
                    chbStandartMap.Enabled = false;
                    txtKey.Enabled = false;
                    progressPanel1.Visible = true;
                    // Messages from an earlier run are cleared, so the list shows only this run.
                    lcMessages.Items.Clear();

                    // A new worker is created for each run. While mapWorker is non-null, the guard
                    // above refuses to start another one.
                    mapWorker = new ProgressWorker();
                    mapWorker.WorkerSupportsCancellation = true;
                    mapWorker.DoWork += new DoWorkEventHandler(mapWorker_DoWork);
                    mapWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mapWorker_RunWorkerCompleted);
                    mapWorker.ProgressChanged += new ProgressChangedEventHandler(mapWorker_ProgressChanged);
                    // The options are copied into an argument object on the UI thread.
                    // EnableLabels becomes SkipGraph, EnableGrid becomes UseGraphKey, IsDirty
                    // becomes WriteMap, and the chosen target path, format, key text and
                    // projection follow.
                    mapWorker.StartWork(new ConvertMapArguments(
                        MapConverter.EnableLabels, MapConverter.EnableGrid, MapConverter.IsDirty, txtInMap.Text, saveFileDialog1.FileName,
                        MapConverter.SaveFormat, txtKey.Text, MapConverter.Projection), 0);
                }
            }
        }

        /// <summary>
        /// Обработчик события ProgressChanged
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметры прогресса</param>
        private void mapWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reports with percentage -1 are ignored. Every report made by mapWorker_DoWork uses
            // 0, so each of its messages is shown.
            if (e.ProgressPercentage != -1)
            {
                ProgressMessage message = e.UserState as ProgressMessage;
                lcMessages.Items.Add(message.Message);
                // Selecting the last item keeps the newest message in view as the list grows.
                lcMessages.SelectedIndex = lcMessages.Items.Count - 1;
            }
        }

        /// <summary>
        /// Обработчик события DoWork
        /// </summary>
        /// <param name="sender">Фоновая задача</param>
        /// <param name="e">Аргументы конвертирования</param>
        private void mapWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it talks to the UI only through ReportProgress and
            // reads options from the copied arguments.
            ProgressWorker bw = sender as ProgressWorker;
            ConvertMapArguments c = (ConvertMapArguments)e.Argument;
            bw.ReportProgress(0, new ProgressMessage(statusOpenMap));
            // The extension is lower-cased so that the comparisons below ignore case.
            string extension = Path.GetExtension(c.SourcePath).ToLower();
            // Files with the excluded extension are not opened. A resolver is built from
            // MapCannotBeSaved instead, and the code below then treats that resolver like a failed
            // load.
            ByteCodeResolver r = extension != StringTable.Lookup(23975)
                ? CheckedItemHelper.LoadMapWithProjection(c.SourcePath, c.Projection)
                : new ByteCodeResolver(null, MapCannotBeSaved, null);
            object map = r.Context;
            // A non-null Context means the map loaded; otherwise control falls through to the
            // error reporting after this block.
            if (map != null)
            {
                object graph = null;
                // SkipGraph holds the create-graph checkbox value. When it is true, a graph is
                // built with UseGraphKey as its variant, and the worker is passed so the build can
                // report progress.
                if (c.SkipGraph)
                {
                    bw.ReportProgress(0, new ProgressMessage(statusCreateGraph));
                    graph = CheckedItemHelper.CreateGraphFromMap(map, c.UseGraphKey, bw);
                    // A failed graph build is reported, but the run goes on, and the map is saved
                    // with a null graph.
                    if (graph == null)
                        bw.ReportProgress(0, new ProgressMessage(statusCreateGraphError));
                }
                // When PollProgress returns true, the method returns before any projection change
                // or save happens.
                if (bw.PollProgress())
                    return;

                // The projection and priority changes apply only to ".gpx" sources, and each one
                // only when its flag is set.
                if (extension == ".gpx")
                {
                    if (c.WriteMap)
                        MapConverter.TryChangeProjection(map, c.Projection);
                    if (c.WriteGraph)
                        CheckedItemHelper.TryChangePriority(map);
                }
                bw.ReportProgress(0, new ProgressMessage(statusSaveMap));
                bool saved = false;
                // agm saves without encryption, and agvp saves encrypted with an empty key. Any
                // other format saves encrypted with the user's key, but only if IsValidMapKey
                // accepts it.
                if (c.SaveType == TypeSaveMap.agm)
                {
                    saved = CheckedItemHelper.SaveMapToFile(c.TargetPath, map, graph, string.Empty, false);
                }
                else if (c.SaveType == TypeSaveMap.agvp)
                {
                    saved = CheckedItemHelper.SaveMapToFile(c.TargetPath, map, graph, string.Empty, true);
                }
                else if (CheckedItemHelper.IsValidMapKey(c.SaveKey))
                {
                    saved = CheckedItemHelper.SaveMapToFile(c.TargetPath, map, graph, c.SaveKey, true);
                }
                else
                {
                    // With an invalid key, nothing is saved and saved stays false, so
                    // statusKeyError is followed by statusSaveMapError.
                    bw.ReportProgress(0, new ProgressMessage(statusKeyError));
                }
                if (saved)
                {
                    bw.ReportProgress(0, new ProgressMessage(statusSaveMapOK));
                }
                else
                {
                    bw.ReportProgress(0, new ProgressMessage(statusSaveMapError));
                }
                // This return keeps the open-error reporting below from running after a loaded
                // map.
                return;
            }
            // Reached only when no map was loaded; the generic open error is always reported
            // first, followed by any detail.
            bw.ReportProgress(0, new ProgressMessage(statusOpenMapError));
            VectorMapException ex = r.Error as VectorMapException;
            if (ex != null)
            {
                // NotSupported and CoordinatesErr get a formatted message built from the file name
                // and a fixed text. Any other status falls back to the resolver's Message, if it
                // has one.
                switch (ex.OpenMapStatus)
                {
                    case OpenMapStatus.NotSupported:
                        bw.ReportProgress(0, new ProgressMessage(string.Format(StringTable.Lookup(23980), ex.FileName, ProjectionNotSupported)));
                        break;
                    case OpenMapStatus.CoordinatesErr:
                        bw.ReportProgress(0, new ProgressMessage(string.Format(StringTable.Lookup(23980), ex.FileName, CoordSysNonEarth)));
                        break;
                    default:
                        if (!string.IsNullOrEmpty(r.Message))
                            bw.ReportProgress(0, new ProgressMessage(r.Message));
                        break;
                }
                return;
            }
            // Errors that are not VectorMapException report only the resolver's Message, and
            // nothing is added when it is empty.
            if (!string.IsNullOrEmpty(r.Message))
                bw.ReportProgress(0, new ProgressMessage(r.Message));
        }

        /// <summary>
        /// Выполняется ли конвертирование
        /// </summary>
        /// <returns>true->ни одна конвертация не выполняется</returns>
        internal bool IsConversionIdle()
        {
            // Both worker fields are non-null only while a conversion of that kind is running, so
            // true means neither tab is busy.
            return mapWorker == null && abWorker == null;
        }

        /// <summary>
        /// Отписка от событий фоновых задач и их отмена
        /// </summary>
        internal void DetachWorkerEvents()
        {
            // The handlers are removed before cancelling, so completion and progress events from
            // the abandoned worker no longer reach this form's controls. Delegates built anew
            // compare equal to the ones added because they share target and method.
            if (mapWorker != null)
            {
                mapWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(mapWorker_RunWorkerCompleted);
                mapWorker.ProgressChanged -= new ProgressChangedEventHandler(mapWorker_ProgressChanged);
                mapWorker.RequestCancel();
                // Clearing the field lets IsConversionIdle report idle and lets a new map
                // conversion start right away.
                mapWorker = null;
            }
            if (abWorker != null)
            {
                abWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                abWorker.ProgressChanged -= new ProgressChangedEventHandler(bw_ProgressChanged);
                abWorker.RequestCancel();
                abWorker = null;
            }
        }

        /// <summary>
        /// Обработчик загрузки окна - установка значений контролов
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void ConvertVectorMapForm_Load(object sender, EventArgs e)
        {
            // The data source is assigned before EditValue, so the projection value can match an
            // item. The enum is stored as int, the type the lookup compares against.
            lvProjectionSys.Properties.DataSource = ClassIndexNames;
            lvProjectionSys.EditValue = (int)MapConverter.Projection;
            chbCreateGraph.Checked = MapConverter.EnableLabels;
            lvGraphType.Enabled = MapConverter.EnableLabels;
            lvGraphType.Properties.DataSource = statusGraph;
            // This mapping is the inverse of lvGraphType_EditValueChanged. EnableGrid true selects
            // statusGraph[0], and selecting index 1 later writes EnableGrid false.
            lvGraphType.EditValue = MapConverter.EnableGrid ? statusGraph[0] : statusGraph[1];
            lvCulturesAddrBase.Properties.NullText = culturesAddrBaseNoData;
            // With no cultures, the lookup is left without data and shows culturesAddrBaseNoData
            // as its empty text.
            if (cultures != null && cultures.Length != 0)
            {
                lvCulturesAddrBase.Properties.DataSource = cultures;
                try
                {
                    // Constructing DefaultCultureName can throw for an unknown name. In that case
                    // the first culture in the list is selected and the error is logged through
                    // AppShell.
                    lvCulturesAddrBase.EditValue = new CultureInfo(DefaultCultureName);
                }
                catch (Exception ex)
                {
                    this.lvCulturesAddrBase.EditValue = cultures[0];
                    this.AppShell.Logger.LogError(ex.Message);
                }
            }
            else
                lvCulturesAddrBase.Properties.DataSource = null;
            chbStandartMap.Checked = MapConverter.IsDirty;
            // Radio items are ordered to match the TypeSaveMap values, so the enum converts
            // straight to an index and back in radioGroup1_SelectedIndexChanged.
            rgSaveType.SelectedIndex = (int)MapConverter.SaveFormat;
            // The key is fetched from CheckedItemHelper only the first time and then kept in
            // DefaultKey for later openings.
            if (string.IsNullOrEmpty(DefaultKey))
                DefaultKey = CheckedItemHelper.GetMapKey();
            txtKey.Text = DefaultKey;
            // The event handler runs only when the index actually changes, so the key field's
            // enabled state is set directly here as well.
            radioGroup1_SelectedIndexChanged();
        }

        /// <summary>
        /// Обработчик изменения состояния CheckEdit - создавать граф
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void chbCreateGraph_CheckedChanged(object sender, EventArgs e)
        {
            // The graph-type choice is usable only while graph creation is checked, and the
            // checkbox value is stored as EnableLabels.
            lvGraphType.Enabled = chbCreateGraph.Checked;
            MapConverter.EnableLabels = chbCreateGraph.Checked;
        }

        /// <summary>
        /// Обработчик нажатия кнопки конвертирования типа карты
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void btnConvertType_Click(object sender, EventArgs e)
        {
            // Type conversion is offered only for an existing file whose extension
            // IsBinaryMapExtension accepts, the same test txtInMap_TextChanged uses to enable the
            // button.
            if (File.Exists(txtInMap.Text) && CheckedItemHelper.IsBinaryMapExtension(Path.GetExtension(txtInMap.Text).ToLower()))
            {
                ConvertTypeMapForm fm = new ConvertTypeMapForm();
                // The dialog is translated and given AppShell and the source path before it is
                // shown.
                this.AppShell.TranslateForm(fm);
                fm.AppShell = AppShell;
                fm.SourcePath = txtInMap.Text;
                // An empty DialogLocation means no earlier position was stored, so the dialog is
                // centred. Otherwise it reopens where it was last closed.
                if (!DialogLocation.IsEmpty)
                {
                    fm.StartPosition = FormStartPosition.Manual;
                    fm.Location = DialogLocation;
                }
                else
                    fm.StartPosition = FormStartPosition.CenterScreen;
                // The bounds are corrected against the bounds of the screen showing this form
                // before the dialog is displayed.
                fm.Bounds = fm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
                // The close handler records the position so the next opening can reuse it.
                fm.FormClosed += new FormClosedEventHandler(Form9_FormClosed);
                fm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Обработчик закрытия окна конвертирования типа карты - запоминает его позицию
        /// </summary>
        /// <param name="sender">Закрытое окно</param>
        /// <param name="e">Параметр не используется</param>
        private void Form9_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The cast holds because this handler is attached only to ConvertTypeMapForm instances
            // in btnConvertType_Click.
            DialogLocation = (sender as ConvertTypeMapForm).Location;
        }

        /// <summary>
        /// Обработчик события TextChanged
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void txtInMap_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke as well as after browsing, so the button tracks whether the
            // typed path currently exists.
            bool exist = File.Exists(txtInMap.Text);
            if (exist)
            {
                string extension = Path.GetExtension(this.txtInMap.Text).ToLower();
                btnConvertType.Enabled = CheckedItemHelper.IsBinaryMapExtension(extension);
            }
            else
            {
                btnConvertType.Enabled = false;
            }
        }

        /// <summary>
        /// Обработчик события изменения состояния RadioGroup
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen format first, because the overload below reads
            // MapConverter.SaveFormat and not the radio group.
            MapConverter.SaveFormat = (TypeSaveMap)rgSaveType.SelectedIndex;
            radioGroup1_SelectedIndexChanged();
        }

        /// <summary>
        /// Обработчик изменения проекции карты
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void lvProjectionSys_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue holds the ValueMember of the selected projection, which Load sets as an
            // int, and it is cast to MapProjection here.
            MapConverter.Projection = (MapProjection)lvProjectionSys.EditValue;
        }

        /// <summary>
        /// Обработчик изменения варианта создания графа
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void lvGraphType_EditValueChanged(object sender, EventArgs e)
        {
            // The selected row is found in statusGraph by value. Index 0 sets EnableGrid true, and
            // any other index, including -1 when nothing matches, sets it false.
            this.MapConverter.EnableGrid = Array.IndexOf<object>(statusGraph, lvGraphType.GetSelectedDataRow()) == 0;
        }

        /// <summary>
        /// Обработчик события изменения состояния CheckEdit[Использовать стандарт карты]
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void chbStandartMap_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is stored as IsDirty, which btnConvert_Click passes to the worker
            // as WriteMap.
            this.MapConverter.IsDirty = chbStandartMap.Checked;
        }

        /// <summary>
        /// Доступность поля ключа в зависимости от выбранного типа сохранения
        /// </summary>
        private void radioGroup1_SelectedIndexChanged()
        {
            // The key field is editable only for agvp_key, the one format that uses the user's key
            // when saving.
            txtKey.Enabled = MapConverter.SaveFormat == TypeSaveMap.agvp_key;
        }

        /// <summary>
        /// Обработчик события ButtonClick контрола выбора файла AB
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void button1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The filter is set from the translatable field on each open, replacing whatever the
            // dialog had before.
            openFileDialog2.Filter = filterOpenDialogAB;
            if (DialogResult.OK == openFileDialog2.ShowDialog())
            {
                button1.Text = openFileDialog2.FileName;
            }
        }

        /// <summary>
        /// Обработчик нажатия кнопки конвертирования AB
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // AB conversion requires that no AB worker is running and that the source file exists.
            // The target defaults to the source's name with ".agb" in its folder.
            if (abWorker == null && File.Exists(button1.Text))
            {
                saveFileDialog2.Filter = filterSaveDialogAB1;
                saveFileDialog2.InitialDirectory = Path.GetDirectoryName(button1.Text);
                saveFileDialog2.FileName = Path.ChangeExtension(Path.GetFileName(button1.Text), ".agb");
                if (DialogResult.OK == saveFileDialog2.ShowDialog())
                {
                    // A culture is passed only when the list was loaded; otherwise null is sent.
                    // The "as" cast also gives null when nothing is selected.
                    CultureInfo culture = cultures != null && cultures.Length != 0 ? lvCulturesAddrBase.EditValue as CultureInfo : null;
                    // Old messages are cleared and the AB inputs locked until
                    // bw_RunWorkerCompleted unlocks them.
                    lcAB.Items.Clear();
                    lvCulturesAddrBase.Enabled = false;
                    button1.Enabled = false;
                    simpleButton2.Enabled = false;
                    panel1.Visible = true;

                    abWorker = new ProgressWorker();
                    abWorker.WorkerSupportsCancellation = true;
                    abWorker.DoWork += new DoWorkEventHandler(bw_DoWork);
                    abWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                    abWorker.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
                    // Source path, chosen target and culture are captured now, so DoWork never
                    // reads the controls.
                    abWorker.StartWork(new ConvertAbArguments(button1.Text, saveFileDialog2.FileName, culture), 0);
                }
            }
        }

        /// <summary>
        /// Обработчик события ProgressChanged
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметры прогресса</param>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // As on the maps tab, -1 reports are skipped. This list is not scrolled to the newest
            // item.
            if (e.ProgressPercentage != -1)
            {
                lcAB.Items.Add((e.UserState as ProgressMessage).Message);
            }
        }

        /// <summary>
        /// Обработчик события RunWorkerCompleted
        /// </summary>
        /// <param name="sender">Параметр не используется</param>
        /// <param name="e">Параметр не используется</param>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clearing the field re-arms the guard in simpleButton2_Click and lets
            // IsConversionIdle report idle.
            abWorker = null;
            lvCulturesAddrBase.Enabled = true;
            button1.Enabled = true;
            simpleButton2.Enabled = true;
            panel1.Visible = false;
        }

        /// <summary>
        /// Обработчик события DoWork
        /// </summary>
        /// <param name="sender">Фоновая задача</param>
        /// <param name="e">Аргументы конвертирования</param>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Dispatches on the lower-cased extension: ".bob" is decrypted to a stream, ".tab" is
            // passed as a path, and anything else reports failure.
            ConvertAbArguments d = (ConvertAbArguments)e.Argument;
            ProgressWorker bw = sender as ProgressWorker;
            string vectorExtension = Path.GetExtension(d.SourcePath).ToLower();
            if (".bob" == vectorExtension)
            {
                FileStream fsOpen = null;
                try
                {
                    // The file is opened read-only while allowing other readers and writers. An
                    // open failure leaves fsOpen null, which is later reported as statusConverAB2.
                    fsOpen = new FileStream(d.SourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch
                {
                    fsOpen = null;
                }
                // Decryption runs only on an opened stream, and a null result is also reported as
                // failure.
                Stream mp = fsOpen != null ? CheckedItemHelper.DecryptMapStream(fsOpen) : null;
                if (mp != null)
                {
                    // The service receives the source file name separately because it reads from a
                    // stream here, not from a path.
                    if (AddressGeocoderService.LoadCsvStream(mp, Path.GetFileName(d.SourcePath), d.FileName, d.Culture))
                    {
                        bw.ReportProgress(0, new ProgressMessage(statusConverAB1));
                    }
                    else
                    {
                        bw.ReportProgress(0, new ProgressMessage(statusConverAB2));
                    }
                }
                else
                {
                    bw.ReportProgress(0, new ProgressMessage(statusConverAB2));
                }
                // The decrypted stream is closed first, then the file stream it was read from, on
                // both the success and failure paths.
                if (mp != null)
                {
                    mp.Close();
                    mp = null;
                }
                if (fsOpen != null)
                {
                    fsOpen.Close();
                    fsOpen = null;
                }
                return;
            }
            else if (".tab" == vectorExtension)
            {
                // A ".tab" file is handed to the service by path, and its boolean result picks the
                // message.
                if (AddressGeocoderService.LoadCsv(d.SourcePath, d.FileName, d.Culture))
                {
                    bw.ReportProgress(0, new ProgressMessage(statusConverAB1));
                }
                else
                {
                    bw.ReportProgress(0, new ProgressMessage(statusConverAB2));
                }
                return;
            }

            // Reached only for extensions other than ".bob" and ".tab".
            bw.ReportProgress(0, new ProgressMessage(statusConverAB2));
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit dispose and not during
            // finalization, and the base class is always called.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates every control, places the two tabs' controls on their pages, attaches the event
        /// handlers used above, and brackets all property setup with BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout so layout and validation happen once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.chbCreateGraph = new DevExpress.XtraEditors.CheckEdit();
            this.lblSaveType = new DevExpress.XtraEditors.LabelControl();
            this.rgSaveType = new DevExpress.XtraEditors.RadioGroup();
            this.btnConvert = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lcMessages = new DevExpress.XtraEditors.ListBoxControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.txtKey = new DevExpress.XtraEditors.TextEdit();
            this.lblKey = new DevExpress.XtraEditors.LabelControl();
            this.txtInMap = new DevExpress.XtraEditors.ButtonEdit();
            this.lblInMap = new DevExpress.XtraEditors.LabelControl();
            this.lvGraphType = new DevExpress.XtraEditors.LookUpEdit();
            this.chbStandartMap = new DevExpress.XtraEditors.CheckEdit();
            this.btnConvertType = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabMaps = new DevExpress.XtraTab.XtraTabPage();
            this.lblProjection = new DevExpress.XtraEditors.LabelControl();
            this.lvProjectionSys = new DevExpress.XtraEditors.LookUpEdit();
            this.tabAB = new DevExpress.XtraTab.XtraTabPage();
            this.lblCulture = new DevExpress.XtraEditors.LabelControl();
            this.lvCulturesAddrBase = new DevExpress.XtraEditors.LookUpEdit();
            this.panel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.lcAB = new DevExpress.XtraEditors.ListBoxControl();
            this.lblInAB = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.button1 = new DevExpress.XtraEditors.ButtonEdit();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.chbCreateGraph.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSaveType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInMap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvGraphType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbStandartMap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabMaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvProjectionSys.Properties)).BeginInit();
            this.tabAB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvCulturesAddrBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chbCreateGraph
            // 
            this.chbCreateGraph.EditValue = true;
            this.chbCreateGraph.Location = new System.Drawing.Point(4, 37);
            this.chbCreateGraph.Name = StringTable.Lookup(23930);
            this.chbCreateGraph.Properties.Caption = StringTable.Lookup(23908);
            this.chbCreateGraph.Size = new System.Drawing.Size(127, 20);
            this.chbCreateGraph.TabIndex = 2;
            this.chbCreateGraph.CheckedChanged += new System.EventHandler(this.chbCreateGraph_CheckedChanged);
            // 
            // lblSaveType
            // 
            this.lblSaveType.Location = new System.Drawing.Point(6, 85);
            this.lblSaveType.Name = StringTable.Lookup(21342);
            this.lblSaveType.Size = new System.Drawing.Size(61, 13);
            this.lblSaveType.TabIndex = 3;
            this.lblSaveType.Text = StringTable.Lookup(21322);
            // 
            // rgSaveType
            // 
            this.rgSaveType.Location = new System.Drawing.Point(6, 104);
            this.rgSaveType.Name = StringTable.Lookup(21302);
            this.rgSaveType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgSaveType.Properties.Appearance.Options.UseBackColor = true;
            this.rgSaveType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgSaveType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.Lookup(21138)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.Lookup(21113)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.Lookup(21069))});
            this.rgSaveType.Size = new System.Drawing.Size(409, 96);
            this.rgSaveType.TabIndex = 4;
            this.rgSaveType.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(6, 232);
            this.btnConvert.Name = StringTable.Lookup(21156);
            this.btnConvert.Size = new System.Drawing.Size(125, 45);
            this.btnConvert.TabIndex = 5;
            this.btnConvert.Text = StringTable.Lookup(23662);
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = StringTable.Lookup(21229);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = StringTable.Lookup(21436);
            // 
            // lcMessages
            // 
            this.lcMessages.Appearance.Options.UseTextOptions = true;
            this.lcMessages.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lcMessages.ItemAutoHeight = true;
            this.lcMessages.Location = new System.Drawing.Point(6, 283);
            this.lcMessages.Name = StringTable.Lookup(21405);
            this.lcMessages.Size = new System.Drawing.Size(409, 100);
            this.lcMessages.TabIndex = 6;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font(StringTable.Lookup(23781), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font(StringTable.Lookup(23781), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Description = StringTable.Lookup(23733);
            this.progressPanel1.Location = new System.Drawing.Point(120, 162);
            this.progressPanel1.Name = StringTable.Lookup(23723);
            this.progressPanel1.ShowCaption = false;
            this.progressPanel1.Size = new System.Drawing.Size(180, 66);
            this.progressPanel1.TabIndex = 7;
            this.progressPanel1.Visible = false;
            // 
            // txtKey
            // 
            this.txtKey.Enabled = false;
            this.txtKey.Location = new System.Drawing.Point(27, 206);
            this.txtKey.Name = StringTable.Lookup(23702);
            this.txtKey.Size = new System.Drawing.Size(388, 20);
            this.txtKey.TabIndex = 8;
            // 
            // lblKey
            // 
            this.lblKey.Location = new System.Drawing.Point(6, 209);
            this.lblKey.Name = StringTable.Lookup(21282);
            this.lblKey.Size = new System.Drawing.Size(15, 13);
            this.lblKey.TabIndex = 9;
            this.lblKey.Text = StringTable.Lookup(21285);
            // 
            // txtInMap
            // 
            this.txtInMap.Location = new System.Drawing.Point(50, 11);
            this.txtInMap.Name = StringTable.Lookup(21289);
            this.txtInMap.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtInMap.Size = new System.Drawing.Size(365, 20);
            this.txtInMap.TabIndex = 10;
            this.txtInMap.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtInMap_ButtonClick);
            this.txtInMap.TextChanged += new System.EventHandler(this.txtInMap_TextChanged);
            // 
            // lblInMap
            // 
            this.lblInMap.Location = new System.Drawing.Point(6, 14);
            this.lblInMap.Name = StringTable.Lookup(21473);
            this.lblInMap.Size = new System.Drawing.Size(24, 13);
            this.lblInMap.TabIndex = 11;
            this.lblInMap.Text = StringTable.Lookup(21485);
            // 
            // lvGraphType
            // 
            this.lvGraphType.Location = new System.Drawing.Point(137, 37);
            this.lvGraphType.Name = StringTable.Lookup(21456);
            this.lvGraphType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lvGraphType.Properties.DropDownRows = 2;
            this.lvGraphType.Properties.NullText = "";
            this.lvGraphType.Properties.PopupFormMinSize = new System.Drawing.Size(50, 0);
            this.lvGraphType.Properties.ShowFooter = false;
            this.lvGraphType.Properties.ShowHeader = false;
            this.lvGraphType.Size = new System.Drawing.Size(135, 20);
            this.lvGraphType.TabIndex = 12;
            this.lvGraphType.EditValueChanged += new System.EventHandler(this.lvGraphType_EditValueChanged);
            // 
            // chbStandartMap
            // 
            this.chbStandartMap.Location = new System.Drawing.Point(251, 62);
            this.chbStandartMap.Name = StringTable.Lookup(23638);
            this.chbStandartMap.Properties.Caption = StringTable.Lookup(23627);
            this.chbStandartMap.Size = new System.Drawing.Size(164, 20);
            this.chbStandartMap.TabIndex = 13;
            this.chbStandartMap.CheckedChanged += new System.EventHandler(this.chbStandartMap_CheckedChanged);
            // 
            // btnConvertType
            // 
            this.btnConvertType.Enabled = false;
            this.btnConvertType.Location = new System.Drawing.Point(323, 37);
            this.btnConvertType.Name = StringTable.Lookup(23818);
            this.btnConvertType.Size = new System.Drawing.Size(92, 19);
            this.btnConvertType.TabIndex = 14;
            this.btnConvertType.Text = StringTable.Lookup(23799);
            this.btnConvertType.Click += new System.EventHandler(this.btnConvertType_Click);
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = StringTable.Lookup(23801);
            this.tabControl.SelectedTabPage = this.tabMaps;
            this.tabControl.Size = new System.Drawing.Size(427, 418);
            this.tabControl.TabIndex = 15;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.tabMaps,
                this.tabAB});
            // 
            // tabMaps
            // 
            this.tabMaps.Controls.Add(this.lblProjection);
            this.tabMaps.Controls.Add(this.lvProjectionSys);
            this.tabMaps.Controls.Add(this.txtInMap);
            this.tabMaps.Controls.Add(this.progressPanel1);
            this.tabMaps.Controls.Add(this.chbStandartMap);
            this.tabMaps.Controls.Add(this.lblKey);
            this.tabMaps.Controls.Add(this.btnConvertType);
            this.tabMaps.Controls.Add(this.txtKey);
            this.tabMaps.Controls.Add(this.lblInMap);
            this.tabMaps.Controls.Add(this.lcMessages);
            this.tabMaps.Controls.Add(this.lvGraphType);
            this.tabMaps.Controls.Add(this.btnConvert);
            this.tabMaps.Controls.Add(this.chbCreateGraph);
            this.tabMaps.Controls.Add(this.lblSaveType);
            this.tabMaps.Controls.Add(this.rgSaveType);
            this.tabMaps.Name = StringTable.Lookup(21269);
            this.tabMaps.Size = new System.Drawing.Size(425, 393);
            this.tabMaps.Text = StringTable.Lookup(21263);
            // 
            // lblProjection
            // 
            this.lblProjection.Location = new System.Drawing.Point(6, 65);
            this.lblProjection.Name = StringTable.Lookup(21218);
            this.lblProjection.Size = new System.Drawing.Size(52, 13);
            this.lblProjection.TabIndex = 16;
            this.lblProjection.Text = StringTable.Lookup(21390);
            // 
            // lvProjectionSys
            // 
            this.lvProjectionSys.EditValue = 0;
            this.lvProjectionSys.Location = new System.Drawing.Point(70, 62);
            this.lvProjectionSys.Name = StringTable.Lookup(21370);
            this.lvProjectionSys.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lvProjectionSys.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(21358), StringTable.Lookup(21329))});
            this.lvProjectionSys.Properties.DisplayMember = StringTable.Lookup(21358);
            this.lvProjectionSys.Properties.DropDownRows = 3;
            this.lvProjectionSys.Properties.NullText = "";
            this.lvProjectionSys.Properties.PopupFormMinSize = new System.Drawing.Size(50, 0);
            this.lvProjectionSys.Properties.ShowFooter = false;
            this.lvProjectionSys.Properties.ShowHeader = false;
            this.lvProjectionSys.Properties.ValueMember = StringTable.Lookup(23585);
            this.lvProjectionSys.Size = new System.Drawing.Size(175, 20);
            this.lvProjectionSys.TabIndex = 15;
            this.lvProjectionSys.EditValueChanged += new System.EventHandler(this.lvProjectionSys_EditValueChanged);
            // 
            // tabAB
            // 
            this.tabAB.Controls.Add(this.lblCulture);
            this.tabAB.Controls.Add(this.lvCulturesAddrBase);
            this.tabAB.Controls.Add(this.panel1);
            this.tabAB.Controls.Add(this.lcAB);
            this.tabAB.Controls.Add(this.lblInAB);
            this.tabAB.Controls.Add(this.simpleButton2);
            this.tabAB.Controls.Add(this.button1);
            this.tabAB.Name = StringTable.Lookup(23595);
            this.tabAB.Size = new System.Drawing.Size(425, 393);
            this.tabAB.Text = StringTable.Lookup(23895);
            // 
            // lblCulture
            // 
            this.lblCulture.Location = new System.Drawing.Point(11, 40);
            this.lblCulture.Name = StringTable.Lookup(23880);
            this.lblCulture.Size = new System.Drawing.Size(57, 13);
            this.lblCulture.TabIndex = 16;
            this.lblCulture.Text = StringTable.Lookup(23871);
            // 
            // lvCulturesAddrBase
            // 
            this.lvCulturesAddrBase.Location = new System.Drawing.Point(98, 37);
            this.lvCulturesAddrBase.Name = StringTable.Lookup(23850);
            this.lvCulturesAddrBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lvCulturesAddrBase.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(23835), StringTable.Lookup(23815))});
            this.lvCulturesAddrBase.Properties.DisplayMember = StringTable.Lookup(23835);
            this.lvCulturesAddrBase.Properties.NullText = "";
            this.lvCulturesAddrBase.Properties.ShowFooter = false;
            this.lvCulturesAddrBase.Properties.ShowHeader = false;
            this.lvCulturesAddrBase.Size = new System.Drawing.Size(188, 20);
            this.lvCulturesAddrBase.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.AppearanceCaption.Font = new System.Drawing.Font(StringTable.Lookup(23781), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.panel1.AppearanceCaption.Options.UseFont = true;
            this.panel1.AppearanceDescription.Font = new System.Drawing.Font(StringTable.Lookup(23781), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.panel1.AppearanceDescription.Options.UseFont = true;
            this.panel1.Description = StringTable.Lookup(23768);
            this.panel1.Location = new System.Drawing.Point(95, 162);
            this.panel1.Name = StringTable.Lookup(23555);
            this.panel1.ShowCaption = false;
            this.panel1.Size = new System.Drawing.Size(230, 66);
            this.panel1.TabIndex = 13;
            this.panel1.Visible = false;
            // 
            // lcAB
            // 
            this.lcAB.Appearance.Options.UseTextOptions = true;
            this.lcAB.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lcAB.ItemAutoHeight = true;
            this.lcAB.Location = new System.Drawing.Point(11, 114);
            this.lcAB.Name = StringTable.Lookup(21490);
            this.lcAB.Size = new System.Drawing.Size(403, 100);
            this.lcAB.TabIndex = 14;
            // 
            // lblInAB
            // 
            this.lblInAB.Location = new System.Drawing.Point(11, 14);
            this.lblInAB.Name = StringTable.Lookup(23705);
            this.lblInAB.Size = new System.Drawing.Size(69, 13);
            this.lblInAB.TabIndex = 12;
            this.lblInAB.Text = StringTable.Lookup(23693);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(11, 63);
            this.simpleButton2.Name = StringTable.Lookup(23679);
            this.simpleButton2.Size = new System.Drawing.Size(125, 45);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = StringTable.Lookup(23662);
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(98, 11);
            this.button1.Name = StringTable.Lookup(23947);
            this.button1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.button1.Size = new System.Drawing.Size(316, 20);
            this.button1.TabIndex = 0;
            this.button1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.button1_ButtonClick);
            // 
            // ConvertVectorMapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(427, 418);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = StringTable.Lookup(21443);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = StringTable.Lookup(21430);
            this.Load += new System.EventHandler(this.ConvertVectorMapForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chbCreateGraph.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSaveType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInMap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvGraphType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbStandartMap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabMaps.ResumeLayout(false);
            this.tabMaps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvProjectionSys.Properties)).EndInit();
            this.tabAB.ResumeLayout(false);
            this.tabAB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvCulturesAddrBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Сообщение о ходе конвертации
        /// </summary>
        private class ProgressMessage
        {
            /// <summary>
            /// Сообщение о статусе
            /// </summary>
            internal string Message;
            /// <summary>
            /// Конструктор
            /// </summary>
            internal ProgressMessage(string status)
            {
                // Wraps a single status text, so ReportProgress can pass it as UserState to the
                // ProgressChanged handlers.
                Message = status;
            }
        }

        /// <summary>
        /// Входные аргументы для фонового потока конвертации карты
        /// </summary>
        private class ConvertMapArguments
        {
            /// <summary>
            /// Создавать граф
            /// </summary>
            internal bool SkipGraph;
            /// <summary>
            /// Исходная карта
            /// </summary>
            internal string SourcePath;
            /// <summary>
            /// Сохраняемая карта
            /// </summary>
            internal string TargetPath;
            /// <summary>
            /// Вариант создания графа
            /// </summary>
            internal bool UseGraphKey;
            /// <summary>
            /// Использовать стандарт карты
            /// </summary>
            internal bool WriteMap;
            /// <summary>
            /// Изменять приоритет объектов карты
            /// </summary>
            internal bool WriteGraph;
            /// <summary>
            /// Сохраняемый тип
            /// </summary>
            internal TypeSaveMap SaveType;
            /// <summary>
            /// Ключ шифрации
            /// </summary>
            internal string SaveKey;
            /// <summary>
            /// Проекция
            /// </summary>
            internal MapProjection Projection;
            /// <summary>
            /// Конструктор
            /// </summary>
            internal ConvertMapArguments(bool createGraph, bool graphKind, bool standartMap, string inMap, string outMap, TypeSaveMap saveType, string key, MapProjection projection)
            {
                // The fields are assigned by position from btnConvert_Click. For example, with the
                // create-graph box checked and the standard-map box unchecked, SkipGraph is true,
                // so a graph is built, and WriteMap is false, so the projection stays as loaded.
                SkipGraph = createGraph;
                UseGraphKey = graphKind;
                WriteMap = standartMap;
                SourcePath = inMap;
                TargetPath = outMap;
                SaveType = saveType;
                SaveKey = key;
                Projection = projection;
            }
        }

        /// <summary>
        /// Входные аргументы для фонового потока конвертации AB
        /// </summary>
        private class ConvertAbArguments
        {
            /// <summary>
            /// Файл, который требуется конвертировать
            /// </summary>
            internal string SourcePath;
            /// <summary>
            /// Результирующий файл
            /// </summary>
            internal string FileName;
            /// <summary>
            /// Культура
            /// </summary>
            internal CultureInfo Culture;
            /// <summary>
            /// Конструктор
            /// </summary>
            internal ConvertAbArguments(string inMap, string outMap, CultureInfo culture)
            {
                // SourcePath is the file chosen on the AB tab, FileName is the ".agb" target from
                // the save dialog, and Culture may be null.
                SourcePath = inMap;
                FileName = outMap;
                Culture = culture;
            }
        }
    }
}
