/*
 * A dialog for choosing a server connection and picking which files to synchronize from four
 * check-box file lists, with a sync button and a progress bar. On load it translates an options
 * sheet, fills the host list from saved connections plus two defaults built from HostSetting, and
 * disables every group and the sync button. Check-box clicks in the lists lead to
 * UpdateSyncButtonState, which keeps syncing enabled while at least one relevant item is checked.
 * SetBusyState switches all groups together on the UI thread, and closing the form cancels pending
 * work through the shared cancelSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        #region Константы

        private const string schemaDownloadPath = "Api/SchemaDownload";
        private const string zipExtension = ".zip";

        #endregion

        #region Поля класса

        /// <summary>
        /// Null until an operation creates it; HandleFormClosing cancels it only when it is set.
        /// </summary>
        private CancellationTokenSource  cancelSource;
        private ServerInfo               serverInfo;
        private IDataLoader              dataLoader;
        private RecentStorage            recentStorage;
        private InstalledModule          installedModule;
        private IZennoDor          zennoDor;
        private bool                     localMode;
        private DateTime                 lastSyncTime;
        /// <summary>
        /// Created unsignaled, so a wait on it blocks until something sets it.
        /// </summary>
        private readonly ManualResetEvent completedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Fixed to code page 866 rather than the system default, so text handled with it does not
        /// depend on the machine's locale.
        /// </summary>
        private readonly Encoding        archiveEncoding = Encoding.GetEncoding(866);
        /// <summary>
        /// The same list instance becomes the server lookup's data source in HandleFormLoad, so
        /// items added here are the ones the lookup is bound to.
        /// </summary>
        private readonly List<UserItem>  userItems = new List<UserItem>();
        private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();

        #endregion

        #region Элементы формы

        private IContainer components;
        private SimpleButton syncButton;
        private SimpleButton cancelButton;
        private FileList downloadCandidates;
        private FileList moduleFiles;
        private ImageCollection imageCollection;
        private FileList mapFiles;
        private ProgressBarControl progressBar;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private TabbedControlGroup tabbedGroup;
        private LayoutControlGroup mapsGroup;
        private LayoutControlItem progressItem;
        private LayoutControlGroup moduleGroup;
        private LayoutControlItem moduleItem;
        private LayoutControlGroup optionsLayoutGroup;
        private LayoutControlItem schemeItem;
        private LabelControl statusLabel;
        private LayoutControlGroup fileGroup;
        private FileList deleteCandidates;
        private LayoutControlItem pageFilesItem;
        private TreeListLookUpEdit serverLookUp;
        private TreeList serverTreeList;
        private CheckEdit overwriteCheck;
        private DropDownButton optionsButton;
        private SpinEdit PortEdit;
        private TextEdit PasswordEdit;
        private MRUEdit HostEdit;
        private MRUEdit LoginEdit;
        private LayoutControlItem hostItem;
        private LayoutControlItem portItem;
        private LayoutControlItem loginItem;
        private LayoutControlItem passwordItem;
        private LayoutControlItem recentHostItem;
        private LayoutControlItem recentLoginItem;
        private LayoutControlItem overwriteItem;
        private EmptySpaceItem spacerItem;
        private CheckEdit SavePasswordCheck;
        private LayoutControlItem autoOpenItem;

        #endregion

        #region Переводимые свойства

        /// <summary>
        /// Strings containing {0} are composite-format templates, and str_CantDeleteFile takes two
        /// arguments ({0} and {1}), so a translation has to keep the same placeholders.
        /// </summary>
        [Translatable]
        public string str_FileLoading = "Загрузка файла: {0}";

        [Translatable]
        public string str_FileUnpacking = "Распаковка файла: {0}";

        [Translatable]
        public string str_NotFound = "Не найден";

        [Translatable]
        public string str_FileLoaded = "Файл успешно загружен: {0}";

        [Translatable]
        public string str_FileDeletedSuccess = "Файл успешно удален: {0}";

        [Translatable]
        public string str_FileDeletedError = "Не удалось удалить файл, возможно используются другим процессом: {0}";

        [Translatable]
        public string str_SchemeSaveError = "Ошибка сохранения модели: {0}";

        [Translatable]
        public string str_SchemesSaveError = "Ошибка или отмена сохранения блоков";

        [Translatable]
        public string str_LoadingError = "Ошибка загрузки: {0}";

        [Translatable]
        public string str_File = "Файл";

        [Translatable]
        public string str_PageMaps = "Карты";

        [Translatable]
        public string str_PageSchemas = "Блоки";

        [Translatable]
        public string str_PageModules = "Программы";

        [Translatable]
        public string str_Error = "Ошибка";

        [Translatable]
        public string str_ReportModuleNotFound = "Модуль отчётов не установлен";

        [Translatable]
        public string str_InvalidResponse = "Некорректный ответ сервера";

        [Translatable] 
        public string str_OpenSchemeQuestion = "Открыть\nполучившуюся\nмодель?";

        [Translatable] 
        public string str_CantDeleteFile = "Не могу удалить файл {0} из-за ошибки {1}";

        [Translatable]
        public string str_FileDownloadingError = "Ошибка загрузки файла {0}";

        #endregion 

        #region Конструктор

        public SyncWithServer()
        {
            InitializeComponent();
        }

        #endregion

        #region  Inner

        private void HandleFormLoad(object sender, EventArgs eventArgs)
        {
            // Returns early when hosted by the designer, so no providers, settings or connections
            // are touched at design time.
            if (DesignMode)
                return;

            TranslateExtendersUi.TranslateForm(new OnlineDeviceProviderModIndOptSheet());

            zennoDor  = new ZennoDor.UI.Classes.ShellProvider();
            // Null when no installed module's Module implements IReporter.
            installedModule = AppBootstrap.AppSettings.installedModules.FirstOrDefault(el => el.Module is GarraTix.UI.IReporter);

            moduleFiles.FileListCheckBoxClick        += OnMapCellChanged;
            downloadCandidates.FileListCheckBoxClick += OnSchemaCellChanged;
            mapFiles.FileListCheckBoxClick           += OnReportCellChanged;
            deleteCandidates.FileListCheckBoxClick   += OnScriptCellChanged;

            // Saved connections are added first, so SelectedIndex 0 below picks a saved host ahead
            // of the defaults.
            recentConnections.AddRange(LoadRecentConnections());

            // Two defaults share this HostSetting's host and credentials: a direct entry on the
            // setting's port and a web entry with the port forced to 80.
            var hostSetting = HostSetting.CreateDefault();
            recentConnections.Add(new RecentConnectionInfo
            {
                Created  = DateTime.UtcNow,
                Host     = hostSetting.Host,
                Port     = hostSetting.Port,
                Login    = hostSetting.Login,
                Password = hostSetting.Password,
                IsWeb    = false,
            });
            recentConnections.Add(new RecentConnectionInfo
                                       {
                                           Created  = DateTime.Now,
                                           Host     = hostSetting.Host,
                                           Port     = 80,
                                           Login    = hostSetting.Login,
                                           Password = hostSetting.Password,
                                           IsWeb    = true,
                                       });

            // Distinct collapses repeated hosts, so the two defaults, which share one host, appear
            // once, as does a saved host equal to it. Since two entries were just appended, this
            // array always has at least one element.
            var connectionHosts = recentConnections.Select(el => el.Host).Distinct().Cast<object>().ToArray();
            if (connectionHosts.Any())
            {
                HostEdit.Properties.Items.AddRange(connectionHosts);
                HostEdit.SelectedIndex = 0;

                // Calls the host-change handler directly with HostEdit as sender, so the setup it
                // does runs for the preselected host.
                OnServerChanged(HostEdit, EventArgs.Empty);
            }

            // The lookup's tree shows one column bound to the field "tcHost", sorted ascending.
            serverLookUp.Properties.TreeList.Columns.Add(new DevExpress.XtraTreeList.Columns.TreeListColumn
                                           {
                                               FieldName = "tcHost",
                                               Visible = true,
                                               SortOrder = SortOrder.Ascending
                                           });
            serverLookUp.Properties.DataSource = userItems;

            // The chained assignment sets every group, the sync button and the progress bar to
            // false; they stay disabled until something enables them, for example
            // SetBusyState(true).
            moduleGroup.Enabled = optionsLayoutGroup.Enabled = fileGroup.Enabled = mapsGroup.Enabled = syncButton.Enabled = progressBar.Enabled = false;
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            // Reads the field once, so the null check and Cancel act on the same instance even if
            // the field is reassigned in between.
            var cancellationTokenSource = cancelSource;
            if (cancellationTokenSource == null)
                return;
            cancellationTokenSource.Cancel();
        }

        private void UpdateSyncButtonState(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e, SyncMode mode)
        {
            // The cast is unchecked: a null value throws NullReferenceException and a non-bool
            // value throws InvalidCastException.
            bool value = (bool)e.Value;

            if (value)
            {
                syncButton.Enabled = true;
                return;
            }

            var fileList = sender as FileList;

            // Looks at the sender list's other rows only, skipping the position equal to
            // e.RowHandle. For example, if rows 0 and 2 are checked and row 2 is being unchecked,
            // row 0 still makes this true.
            var fileCheck = fileList != null && fileList.FileItems != null && fileList.FileItems.Where((el, index) => index != e.RowHandle).Any(el => el.IsChecked);
            // In File mode the module list's state comes from fileCheck; in any other mode it is
            // read directly from moduleFiles. The three lines below mirror this, using fileCheck
            // only in Module mode. So in Module mode, unchecking a module row checks moduleFiles
            // itself, while the other three lists all take the sender's result.
            var moduleFilesCheck = mode != SyncMode.File ? moduleFiles.FileItems != null && moduleFiles.FileItems.Any(el => el.IsChecked) : fileCheck;
            var downloadCheck = mode != SyncMode.Module ? downloadCandidates.FileItems != null && downloadCandidates.FileItems.Any(el => el.IsChecked) : fileCheck;
            var mapFilesCheck = mode != SyncMode.Module ? mapFiles.FileItems != null && mapFiles.FileItems.Any(el => el.IsChecked) : fileCheck;
            var deleteCheck = mode != SyncMode.Module ? deleteCandidates.FileItems != null && deleteCandidates.FileItems.Any(el => el.IsChecked) : fileCheck;

            // Syncing stays enabled if any of the four lists still has a checked item.
            syncButton.Enabled = moduleFilesCheck || downloadCheck || mapFilesCheck || deleteCheck;
        }

        private void SetBusyState(bool enabled)
        {
            // Returns without effect once the form is disposing or disposed, because Invoke on a
            // disposed control throws.
            if (base.Disposing || base.IsDisposed) return;

            // Invoke runs the delegate synchronously on the UI thread, so a worker thread calling
            // this waits until the controls are updated.
            Invoke(new Action(() =>
            {
                fileGroup.Enabled = enabled;
                optionsLayoutGroup.Enabled = enabled;
                moduleGroup.Enabled = enabled;
                mapsGroup.Enabled = enabled;
                syncButton.Enabled = enabled;
                progressBar.Enabled = enabled;
            }));
        }
        #endregion
    }
}
