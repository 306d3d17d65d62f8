using System;
using System.IO;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using System.Threading;
using System.Timers;

namespace AutoGraphReports.UI
{
    /// <summary>
    /// Класс для модуля отчетов для AutoGRAPH
    /// </summary>
    public class Reporter : AutoGraphReports.Reporter, GarraTix.UI.IAutoGRAPHModule, IBarItems, ITripsSelectorComputing, GarraTix.UI.IViewer, GarraTix.UI.IReporter
    {
        /// <summary>
        /// Событие в случае изменения панелей на ленточном меню
        /// </summary>
        public event EventHandler BarItemsChanged;
        private AGBarButton modulesBarButton;
        private System.Timers.Timer ReportsTasks;
        private SheduledTasksList SheduledTasksList;

        /// <summary>
        /// Copies this module's localized strings into static fields of the scheduling classes,
        /// which have no access to the module's resources; must run before any task is processed or
        /// its messages are built.
        /// </summary>
        private void ShedulesTranslate()
        {
            SheduleTask.str_NotDefined = str_NotDefined;
            SheduleTask.str_FailedToGenerateReports = str_FailedToGenerateReports;
            SheduleTask.str_SendMailError = str_SendMailError;
            SheduledReport.str_ReportNotFound = str_ReportNotFound;
            SheduledReport.str_Arbitrary = str_Arbitrary;
            SheduledReport.str_ErrorText = str_ErrorText;
            SheduledReport.str_ErrorTextBySystem = str_ErrorTextBySystem;
            SheduleTask.str_NextTimeCalculationError = str_NextTimeCalculationError;
            SheduleTask.str_TaskNameNotDefined = str_TaskNameNotDefined;
            SheduledReport.str_ExportError = str_ExportError;
            SheduledReport.str_Format = str_Format;
            SheduledReport.str_ListOfTransportNotSet = str_ListOfTransportNotSet;
            SheduledReport.str_ReportPeriodError = str_ReportPeriodError;
            SheduledReport.str_CurrentWeek = str_CurrentWeek;
            SheduledReport.str_CurrentMonth = str_CurrentMonth;
            SheduleTask.str_ReportsListNotDefined = str_ReportsListNotDefined;
            SheduleTask.str_Mo = str_Mo;
            SheduledReport.str_From = str_From;
            SheduledReport.str_To = str_To;
            SheduleTask.str_SheduledReportsByTask = str_SheduledReportsByTask;
            SheduleTask.str_ErrorInTask = str_ErrorInTask;
            SheduledReport.str_DevicesNotFound = str_DevicesNotFound;
            SheduledReport.str_FailedToLoadTemplate = str_FailedToLoadTemplate;
            SheduleTask.str_ByDayOfTheWeek = str_ByDayOfTheWeek;
            SheduleTask.str_ByDaysOfTheMonth = str_ByDaysOfTheMonth;
            SheduleTask.str_Sa = str_Sa;
            SheduleTask.str_Su = str_Su;
            SheduledReport.str_PreviousDay = str_PreviousDay;
            SheduledReport.str_PreviousWeek = str_PreviousWeek;
            SheduleTask.str_Tu = str_Tu;
            SheduleTask.str_We = str_We;
            SheduleTask.str_SMTPConnectionError = str_SMTPConnectionError;
            SheduleTask.str_SheduledReports = str_SheduledReports;
            SheduledReport.str_PreviousMonth = str_PreviousMonth;
            SheduledReport.str_ReportNotSet = str_ReportNotSet;
            SheduledReport.str_Min = str_Min;
            SheduledReport.str_CurrentDay = str_CurrentDay;
            SheduleTask.str_TaskTimeNotDefined = str_TaskTimeNotDefined;
            SheduleTask.str_TaskPeriodNotDefined = str_TaskPeriodNotDefined;
            SheduleTask.str_Last = str_Last;
            SheduleTask.str_ErrorDuringTaskExecution = str_ErrorDuringTaskExecution;
            SheduleTask.str_Periodicity = str_Periodicity;
            SheduleTask.str_Days = str_Days;
            SheduleTask.str_Th = str_Th;
            SheduleTask.str_Fr = str_Fr;
            SheduledReport.str_Task = str_Task;
        }

        /// <summary>
        /// Метод загрузки модуля
        /// </summary>
        /// <param name="shellProvider">Основа приложения</param>
        public override void Initialize(GarraTix.IZennoDor shellProvider)
        {
            // Base initialization runs first so the localized strings exist before they are
            // copied.
            base.Initialize(shellProvider);
            ShedulesTranslate();
        }

        #region AGReportsSelector

        /// <summary>
        /// Метод обработчик события - запуска вычисления в модуле
        /// </summary>
        void ITripsSelectorComputing.StartComputing(GarraTix.UI.IZennoDor shellProvider, Guid senderGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
        {
            // Index 1 is the quick-report panel created in GetModuleControls; the type check skips
            // the call when that slot holds something else.
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels != null && myPanels[1] is OperativeReportPanel)
                ((OperativeReportPanel)myPanels[1]).SetReportSource(senderGuid, sourceInfo, reportTimeSpan);
        }

        /// <summary>
        /// Метод обработчик события - освобождения ресурсов 
        /// </summary>
        void ITripsSelectorComputing.ClearData(GarraTix.UI.IZennoDor shellProvider)
        {
            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            if (myPanels != null && myPanels[1] is OperativeReportPanel)
                ((OperativeReportPanel)myPanels[1]).ClearReportSource();
        }
        #endregion

        #region IBarItems Members
        /// <summary>
        /// Метод получения панелей модуля на ленточном меню 
        /// </summary>
        public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex) 
        {
            // A new button is created on each call, and ModulesBarButton keeps only the latest;
            // its click shows panel 0.
            modulesBarButton = new AGBarButton(str_Reports, Properties.Resources.GroupReports, new System.Drawing.Size(32, 32), true, true, false);
            modulesBarButton.ItemClick += this.ShowReportsControlPanels;
            return new AGBarButton[] {modulesBarButton};
        }

        private void ShowReportsControlPanels(object sender, AGBarEventArgs e)
        {
            // Panel 0 is shown only when it is the reports panel.
            if (((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels()[0] is ReporterPanel)
                e.ShellProvider.SetPanelVisibility(0, true);
        }
        #endregion IBarItems Members

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid) { }

        /// <summary>
        /// Метод получения кода окна настроек для панели модуля 
        /// </summary>
        /// <param name="baseShellProvider">Метод основы приложения модуля</param>
        /// <param name="type">Тип настроек для вывода</param>
        /// <param name="element">Тип элемента для настроек для вывода</param>
        /// <param name="flags">Флаг принадлежности создаваемой панели управления</param>
        /// <param name="modComSettingsObject">Общие настройки модуля</param>
        /// <param name="modIndSettingsObject">Индивидуальные настройки модуля</param>
        /// <param name="grpComSettingsObject">Только для глобальной настройки - общие настройки группы или null</param>
        /// <param name="devComSettingsObject">Только для глобальной или групповой настройки - общие настройки устройства или null</param>
        /// <returns>Код формы окна настроек для панели модуля</returns>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject,
        object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.Tab:
                    // The two tabs are wired so a template change in either panel reloads the
                    // report in the other, and report list changes refresh the quick-report panel.
                    ReporterPanel reporterPanel = new ReporterPanel(); //вкладка "Отчеты"
                    reporterPanel.Shell = baseShellProvider;
                    reporterPanel.ReportTemplateWasChanged += ReportTemplateWasChanged;
                    // The quick-report panel starts hidden.
                    OperativeReportPanel operativeReportPanel = new OperativeReportPanel() //вкладка "Справка"
                    {
                        shell = baseShellProvider,
                        DefaultVisible = false
                    };
                    reporterPanel.OperativeReportsListWasChanged += OperativeReportsListWasChanged;
                    operativeReportPanel.ReportTemplateWasChanged += ReportTemplateWasChanged;
                    return new ModuleControl[] { reporterPanel, operativeReportPanel  };

                case SettingsType.CommonSettings: // the options window's request for a module's pages (ModuleCommonSettings, Calculation, is where the panels read the settings)
                    if (element==ElementType.Module)
                    {
                        return new ModuleControl[]
                        {
                            new UCSettings(), //вкладка "Общие настройки"
                            new UCDyncSettings(), //вкладка "Настройки"
                            new UCStylesSelector() {ZennoDor = baseShellProvider }, //вкладка "Стили"
                            new UCExportTrackSettings() {Shell = baseShellProvider }, //вкладка "Треки в вых. файлы"
                            new SheduledTasksForm() {shell = baseShellProvider}, //вкладка "Задачи по расписанию"
                            new UCOperativeReportsSettings(), //вкладка "Справка"
                            new UCSourceVisibilitySettings()  //вкладка "Видимость"
                        };
                    }
                    break;
            }
            // Other settings types, or module common settings for a non-module element, produce no
            // controls.
            return null;
        }

        private void OperativeReportsListWasChanged()
        {
            foreach (ModuleControl module in ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels())
                if (module is OperativeReportPanel)
                    ((OperativeReportPanel)module).RefreshReportsList(0);
        }

        private void ReportTemplateWasChanged(ModuleControl sender, string reportFullName)
        {
            // The exact type is compared, so a subclass of either panel triggers neither branch.
            if (sender.GetType() == typeof(ReporterPanel))
            {
                foreach (ModuleControl module in ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels())
                {
                    if (module is OperativeReportPanel)
                        ((OperativeReportPanel)module).ReloadReport(reportFullName);
                }
            }
                
            if (sender.GetType() == typeof(OperativeReportPanel))
            {
                foreach (ModuleControl module in ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels())
                {
                    if (module is ReporterPanel)
                        ((ReporterPanel)module).ReloadReport(reportFullName);
                }
            }
        }

        /// <summary>
        /// Метод вызывается после окончания изменения настроек
        /// </summary>
        /// <param name="shellProvider">Основа приложения</param>
        /// <param name="types">Список измененных типов настроек</param>
        /// <param name="element">Элемент, для которого произошло изменение настроек</param>
        /// <param name="previousSettings">Предыдущие значения измененных настроек</param>
        /// <param name="senderGuid">GUID элемента, который вызвал данное изменение. Или Empty, если изменения произошли из вне</param>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            ModuleControl[] myPanels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (element == ElementType.Module && types.HasFlag(SettingsType.ModuleCommonSettings))
            {
                // Only the first settings object returned is used; a result of another type leaves
                // all steps below skipped.
                ModComSettings modComSettings = shellProvider.GetMySettings(SettingsType.ModuleCommonSettings, ElementType.Module, new Guid(), InheritType.Inherit)[0] as ModComSettings;
                if (modComSettings != null)
                {
                    // The user template path is resolved against the user data folder, so a
                    // relative setting becomes absolute.
                    this.UserTemplatePath = shellProvider.GetAbsoluteFileName(shellProvider.UserDataFolder, modComSettings.UserTemplatesPath, true);
                    // A failure to create the folder is swallowed so the rest of the settings
                    // still apply; the path is then used as-is.
                    try
                    {
                        if (!Directory.Exists(this.UserTemplatePath))
                        {
                            Directory.CreateDirectory(this.UserTemplatePath);
                        }
                    }
                    catch
                    {
                    }
                    // Built-in templates live under the modules folder in a subfolder named by the
                    // two-letter UI language.
                    this.BasicTemplatePath = Path.Combine(shellProvider.ModulesFolder, "Reports", "Templates", shellProvider.TwoLetterLang);
                    // Localized texts are copied into ReportsList before ReFillReportsList, which
                    // may use them while building group and report names.
                    ReportsList.str_ReportAlreadyExists = ReporterPanel.str_ReportAlreadyExists;
                    ReportsList.str_GroupAlreadyExists = ReporterPanel.str_GroupAlreadyExists;
                    ReportsList.str_DynamicGroup = ReporterPanel.str_DynamicGroup;
                    ReportsList.str_DynamicTripReport = ReporterPanel.str_DynamicTripReport;
                    ReportsList.str_DynamicTabularReport = ReporterPanel.str_DynamicTabularReport;
                    ReportsList.str_DynamicFinalReport = ReporterPanel.str_DynamicFinalReport;
                    ReportsList.ReFillReportsList(BasicTemplatePath, UserTemplatePath);
                    // Static page settings, styles and export settings are set before the open
                    // panel is updated, so panels created later also pick them up.
                    ReporterPanel.ApplyPageSettings(modComSettings);
                    ReporterPanel.reportStyles = GetSelectedStyle(modComSettings);
                    ReporterPanel.exportSettings = modComSettings.ExportTrackSettings;
                    if (myPanels != null)
                    {
                        // Panel order follows GetModuleControls for SettingsType.Tab: index 0 is
                        // the reports panel, index 1 the quick-report panel.
                        if (myPanels[0] is ReporterPanel)
                        {
                            ((ReporterPanel)myPanels[0]).ApplySelectedStyle(modComSettings);
                            ((ReporterPanel)myPanels[0]).ApplyExportTrackSettings(modComSettings);
                            ((ReporterPanel)myPanels[0]).ApplySourceVisibility(modComSettings, ((ReporterPanel)myPanels[0]).SelectedSourceType);
                        }
                        if (myPanels[1] is OperativeReportPanel)
                            ((OperativeReportPanel)myPanels[1]).SetBarSettings(modComSettings);
                    }          
                    // When the scheduler is disabled, any timer started by an earlier change is
                    // stopped and dropped.
                    if (!modComSettings.EnableSheduler && ReportsTasks != null)
                    {
                        ReportsTasks.Stop();
                        ReportsTasks = null;
                    }
                    if (modComSettings.EnableSheduler)
                    {
                        // The task list is rebuilt from settings on every common-settings change,
                        // so edits to scheduled tasks take effect here.
                        SheduledTasksList = new SheduledTasksList(modComSettings.SheduledTasksList);
                        SheduledTasksList.baseShellProvider = shellProvider;
                        // Any timer from an earlier settings change is stopped before a new one is
                        // made, so only the newest task list is processed; the old timer object is
                        // not detached or disposed here.
                        if (ReportsTasks != null)
                            ReportsTasks.Stop();
                        // With no tasks no timer is created, and the previous one, stopped just
                        // above, stays stopped.
                        if (SheduledTasksList != null && SheduledTasksList.TasksList.Count > 0)
                        {
                            // Next run times are computed once before the timer starts, so the
                            // first tick already has times to compare against.
                            SheduledTasksList.CalculateAllSheduledTime();
                            ReportsTasks = new System.Timers.Timer();
                            ReportsTasks.Elapsed += new System.Timers.ElapsedEventHandler(this.ReportsTasksEvent);
                            // Interval is in milliseconds: the task list is checked every 3
                            // seconds.
                            ReportsTasks.Interval = 3000;
                            ReportsTasks.Start();
                        }
                    }
                }
            }
            // Color scheme changes, and per-device module or device settings, alter parameter
            // tables, so those are rebuilt.
            if (element == ElementType.Module && types.HasFlag(SettingsType.ColorScheme) ||
                element == ElementType.Device && (types.HasFlag(SettingsType.ModuleIndSett) || types.HasFlag(SettingsType.DeviceCommonSettings)))
            {
                if (myPanels != null)
                {
                    if (myPanels[0] is ReporterPanel)
                        ((ReporterPanel)myPanels[0]).RefreshAllParametersDataTables();
                }
            }
            // Group setting changes reload the current report rather than only its parameter
            // tables.
            if (element == ElementType.Group && (types.HasFlag(SettingsType.ModuleIndSett) || types.HasFlag(SettingsType.DeviceCommonSettings)))
            {
                if (myPanels != null)
                {
                    if (myPanels[0] is ReporterPanel)
                        ((ReporterPanel)myPanels[0]).LoadReport();
                }
            }
        }

        private void ReportsTasksEvent(object sender, EventArgs e)
        {
            // The timer is stopped while Process runs so that a slow pass cannot overlap the next
            // 3-second tick; Start re-arms it only after the pass returns. If Process throws,
            // Start is skipped and the timer stays stopped.
            System.Timers.Timer timer = (System.Timers.Timer)sender;
            timer.Stop();
            this.SheduledTasksList.Process();
            if (timer == ReportsTasks)
                timer.Start();
        }

        /// <summary>
        /// Метод вызывается при закрытии модуля
        /// </summary>
        /// <param name="shellProvider">Основа приложения</param>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            ModuleControl[] myPanels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            ((ReporterPanel)myPanels[0]).MainAppWantClose();
            ReportsList.OnChangeReportsList -= ((ReporterPanel)myPanels[0]).tlReportsListRefresh;
            // The timer is stopped so no scheduled pass starts after the module closes.
            if (ReportsTasks != null)
                ReportsTasks.Stop();
        }
        #region Доступ к внутренним функциям

        /// <summary>
        /// Получение списка отчетов пользователя
        /// </summary>
        /// <returns></returns>
        public string GetUserTemplatePath()
        {
            return UserTemplatePath;
        }

        /// <summary>
        /// Получение списка отчетов по умолчанию
        /// </summary>
        /// <returns></returns>
        public string GetBasicTemplatePath()
        {
            return BasicTemplatePath;
        }

        /// <summary>
        /// Принудительная перезагрузка содержимого списка отчетов
        /// </summary>
        public void TemplateDirectoryReload()
        {
            string userTemplatePath = BasicTemplatePath;
            // The arguments are passed to ReFillReportsList in basic-then-user order, the same
            // order FireChanges uses; the local names are swapped relative to what they hold, so
            // renaming them to match would reverse the call.
            string basicTemplatePath = UserTemplatePath;
            ReportsList.ReFillReportsList(userTemplatePath, basicTemplatePath);
            // A null panel array is treated as empty.
            foreach (ModuleControl module in ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels() ?? new ModuleControl[0] )
                if (module is ReporterPanel)
                    ((ReporterPanel)module).tlReportsListRefresh(0);
        }

        /// <summary>
        /// Метод обработчик события нажатия кнопки "Нулевая точка" в Группе/Устройстве на вкладке "Группы/Устройства"
        /// </summary>
        /// <param name="shellProvider">Метод основы приложения модуля</param>
        /// <param name="zeroId">ID выбранного объекта отображения. GEOFENCE_FOLDER_ID/GEOFENCE_ID для геозон, именной ID или GROUP_FOLDER_ID для группы, DEVICE_FOLDER_ID, GROUP_FOLDER_ID/DEVICE_ID для устройства.</param>
        /// <param name="timeStart">Начало временного диапазона данных</param>
        /// <param name="positionType">Позиция нулевой точки</param>
        /// <param name="isGPS">Рассчитывать пробег по GPS координатам. Для подсятчета пробега - координаты движения трека. Для остальных объектов - пересечение объектом трека</param>
        /// <param name="isSensor">Рассчитывать пробег по датчику пройденного расстояния. Для подсятчета пробега - датчик CAN из свойств устройства. Для остальных объектов - расчет скорости по значениям датчика пройденного расстояния</param>
        /// <param name="timeSpanType">Тип временного диапазона, для которого расчитаны нулевые точки</param>
        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int zeroId, DateTime timeStart, PositionType positionType, bool isGPS, bool isSensor, ReportTimeSpanAndType timeSpanType) { }

        /// <summary>
        /// Метод обработчик события нажатия кнопки "Текущая точка" в Группе/Устройстве на вкладке "Группы/Устройства"
        /// </summary>
        /// <param name="shellProvider">Метод основы приложения модуля</param>
        /// <param name="currentId">ID выбранного объекта отображения. GEOFENCE_FOLDER_ID/GEOFENCE_ID для геозон, именной ID или GROUP_FOLDER_ID для группы, DEVICE_FOLDER_ID, GROUP_FOLDER_ID/DEVICE_ID для устройства</param>
        /// <param name="timeFinish">Конец временного диапазона данных</param>
        /// <param name="positionType">Позиция текущей точки</param>
        /// <param name="isGPS">Рассчитывать пробег по GPS координатам. Для подсятчета пробега - координаты движения трека. Для остальных объектов - пересечение объектом трека</param>
        /// <param name="isSensor">Рассчитывать пробег по датчику пройденного расстояния. Для подсятчета пробега - датчик CAN из свойств устройства. Для остальных объектов - расчет скорости по значениям датчика пройденного расстояния</param>
        /// <param name="timeSpanType">Тип временного диапазона, для которого расчитаны текущие точки</param>
        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int currentId, DateTime timeFinish, PositionType positionType, bool isGPS, bool isSensor, ReportTimeSpanAndType timeSpanType) { }

        /// <summary>
        /// Возвращает GUID текущего выбранного устройства или группы на вкладке "Группы/Устройства" основной формы программы
        /// </summary>
        /// <param name="shellProvider">Метод основы приложения модуля</param>
        /// <returns>Если у группы/устройства нет свойства GUID, то возвращается Guid.Empty</returns>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider) { return Guid.Empty; }

        /// <summary>
        /// Возвращает GUID текущего выбранного устройства или группы на вкладке "Геозоны" основной формы программы
        /// </summary>
        /// <param name="shellProvider">Метод основы приложения модуля</param>
        /// <returns>Если у группы/устройства нет свойства GUID, то возвращается Guid.Empty</returns>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider) { return Guid.Empty; }

        /// <summary>
        /// An empty GUID and the four built-in GUIDs map to fixed color pairs; any other GUID is
        /// looked up among user styles, and if none matches, the first built-in style is used.
        /// </summary>
        public static AGStyleCollection GetSelectedStyle(ModComSettings modComSettings)
        {
            if (modComSettings.selectedStyleGuid == Guid.Empty)
                return CreateStyleCollection(Guid.Parse("f06b7fef-c94b-4b89-a7f9-8fe16af1dcb6"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));
            switch (modComSettings.selectedStyleGuid.ToString())
            {
                case "f06b7fef-c94b-4b89-a7f9-8fe16af1dcb6":
                    return CreateStyleCollection(Guid.Parse("f06b7fef-c94b-4b89-a7f9-8fe16af1dcb6"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));
                case "1884cffc-d7e5-44ff-a8f4-9af793f9423d":
                    return CreateStyleCollection(Guid.Parse("1884cffc-d7e5-44ff-a8f4-9af793f9423d"), Color.Black, Color.FromKnownColor(KnownColor.DarkGray));
                case "8c60a68c-ac7a-4011-8da1-6ee0c80c6da5":
                    return CreateStyleCollection(Guid.Parse("8c60a68c-ac7a-4011-8da1-6ee0c80c6da5"), Color.Red, Color.IndianRed);
                case "5616cdbd-90b5-4ed1-9a28-4edb77a6e69e":
                    return CreateStyleCollection(Guid.Parse("5616cdbd-90b5-4ed1-9a28-4edb77a6e69e"), Color.Green, Color.LimeGreen);
                default:
                    return modComSettings.StyleCollections.FirstOrDefault(style => style.Guid == modComSettings.selectedStyleGuid)
                        ?? CreateStyleCollection(Guid.Parse("f06b7fef-c94b-4b89-a7f9-8fe16af1dcb6"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));
            }
        }
        #endregion
    }
}
