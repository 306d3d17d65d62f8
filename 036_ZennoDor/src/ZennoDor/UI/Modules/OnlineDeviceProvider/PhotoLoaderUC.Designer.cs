using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        internal LoadMode2 LoadMode;
        internal GarraTix.UI.IZennoDor Shell;
        internal GarraTix.UI.IServerInfo ServerInfo;

        private System.ComponentModel.IContainer components;
        private ImageCollection imageCollection;
        private BarManager barManager;
        private Bar barTools;
        private BarButtonItem getlistfromdevice;
        private BarButtonItem loadphotos;
        private BarEditItem progressItem;
        private RepositoryItemProgressBar progressRepository;
        private BarButtonItem cancelloading;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private GridControl nphotosgrid;
        private GridView nphotosview;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn nphotoncolumn;
        private MemoEdit logMemo;
        private SplitterControl splitterControl;
        private RepositoryItemCheckEdit repositoryCheckEdit1;
        private Bar barStatus;
        private BarButtonItem getlistofphotos;
        private RepositoryItemCheckEdit repositoryCheckEdit2;
        private RepositoryItemTextEdit repositoryTextEdit;
        private BarButtonItem fromgoogle;
        private BarButtonItem deletephoto;
        private BarEditItem infoselector;
        private RepositoryItemComboBox infoselectorRepository;

        #region TranslatableFields
        [Translatable]
        public string str_OnServer = ResourceStrings.DecryptString("Data on server:", 59263);
        [Translatable]
        public string str_OnDevice = ResourceStrings.DecryptString("Data on device:", 59907);
        [Translatable]
        public string str_LoadingFromServer = ResourceStrings.DecryptString("Loading from server", 60055);
        [Translatable]
        public string str_LoadingFromDevice = ResourceStrings.DecryptString("Loading from device", 59091);
        [Translatable]
        public string str_Loaded = ResourceStrings.DecryptString("Loaded", 62280);
        [Translatable]
        public string str_OperationComplete = ResourceStrings.DecryptString("Operation complete", 63201);
        [Translatable]
        public string str_OperationWasCanceled = ResourceStrings.DecryptString("Operation was canceled", 60069);
        [Translatable]
        public string str_RequestListOfPhotosFromServer = ResourceStrings.DecryptString("Sent request for list of photos. Waiting for server response", 62050);
        [Translatable]
        public string str_ListOfPhotosFromDeviceLoaded = ResourceStrings.DecryptString("List of photos loaded", 60673);
        [Translatable]
        public string str_NoNewPhotosFromDevice = ResourceStrings.DecryptString("Device hasn't any new photos", 58323);
        [Translatable]
        public string str_ErrorDownloadingListOfPhotosFromServer = ResourceStrings.DecryptString("Error downloading list of photos from server", 60487);
        [Translatable]
        public string str_ChoosePhotosToLoad = ResourceStrings.DecryptString("Choose photos to load", 62730);
        [Translatable]
        public string str_RequestWasDeletedByTimeout = ResourceStrings.DecryptString("Request was deleted. Server didn't respond on it for a long time", 60124);
        [Translatable]
        public string str_ErrorHasOccured = ResourceStrings.DecryptString("Error has occured", 59204);
        [Translatable]
        public string str_ConnectionMissing = ResourceStrings.DecryptString("Connection with device is missing", 63738);
        [Translatable]
        public string str_LoadingListFromDevice = ResourceStrings.DecryptString("Loading list of photos from device", 58449);
        [Translatable]
        public string str_LoadingPhotosFromDevice = ResourceStrings.DecryptString("Loading photos from device", 61248);
        [Translatable]
        public string str_WaitingForDeviceResponse = ResourceStrings.DecryptString("Setting photo type on device. Please wait", 57930);
        [Translatable]
        public string str_Group = ResourceStrings.DecryptString("Group by server", 61193);
        [Translatable]
        public string str_UnGroup = ResourceStrings.DecryptString("Don't group by server", 63096);
        [Translatable]
        public string str_Info = ResourceStrings.DecryptString("Device info", 62015);
        [Translatable]
        public string str_GSM = ResourceStrings.DecryptString("GSM info", 62863);
        #endregion

        bool isGroupedField = false;
        private bool isinfoselected;

        public bool isGrouped
        {
            get { return isGroupedField; }
            set
            {
                isGroupedField = value;
                barButtonItem1.ImageIndex = isGroupedField ? 2 : 1;
                barButtonItem1.Hint = isGroupedField ? str_UnGroup : str_Group;
                RecordingNo.GroupIndex = isGroupedField ? 0 : -1;
            }

        }

        public bool IsInfoSelected
        {
            get
            {
                return (string)requestTypeEditItem.EditValue == str_Info;
            }
            set
            {
                requestTypeEditItem.EditValue = value ? str_Info : str_GSM;
                isinfoselected = value;
            }
        }


        private bool IsBusy
        {
            set
            {
                Action act = () =>
                {
                    bool p = !value && gridView.DataRowCount > 0;
                    CancelFileTransferBtn.Enabled = DeleteFilesBtn.Enabled = RefreshFileListBtn.Enabled = p;
                    requestTypeEditItem.Enabled = LoadPhotoBtn.Enabled = barButtonItem1.Enabled = !value;
                    barButtonItem11.Enabled = value;
                    ProgressBar.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
                    gridView.OptionsBehavior.Editable = !value;
                    gridControl.Cursor = value ? Cursors.AppStarting : Cursors.Default;
                };
                if (this.Disposing || !this.IsHandleCreated)
                    return;
                if (this.InvokeRequired)
                {
                    this.Invoke(act);
                }
                else
                    act();
            }
        }

        List<PhotoInfoExt> loadedPhotos = new List<PhotoInfoExt>();
        private readonly List<Tuple<IDataLoader, PhotoRequestResult>> pendingRequests = new List<Tuple<IDataLoader, PhotoRequestResult>>();
        private readonly ManualResetEvent cancelSignal = new ManualResetEvent(false);
        private readonly TimeSpan retryDelay = TimeSpan.FromMilliseconds(200);
        private readonly RepositoryItem loadedRepositoryItem = new RepositoryItem();
        private readonly Brush progressBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));

        internal string photosFolder
        {
            get
            {
                if (Shell == null)
                    return string.Empty;
                return Shell.DevicesProvider.GetPhotoFolder();
            }
        }

        public PhotoLoaderUC()
        {
            InitializeComponent();
        }

        internal PhotoLoaderUC(LoadMode2 mode)
        {
            InitializeComponent();
            LoadMode = mode;
        }

        private void PhotoLoaderUC_Load(object sender, EventArgs e)
        {
            barButtonItem1.ImageIndex = isGroupedField ? 2 : 1;
            barButtonItem1.Hint = isGroupedField ? str_UnGroup : str_Group;
            RecordingNo.GroupIndex = isGroupedField ? 0 : -1;

            requestTypeEditItem.Visibility = LoadMode == LoadMode2.Device ? BarItemVisibility.Always : BarItemVisibility.Never;
            RepositoryItemComboBox rIC = requestTypeEditItem.Edit as RepositoryItemComboBox;
            if (rIC!=null)
            {
                rIC.Items.Clear();
                rIC.Items.AddRange(new object[] { str_GSM, str_Info });
                requestTypeEditItem.EditValue = isinfoselected ? str_Info : str_GSM;
            }
        }

        private int? GetSerialNumber(Guid unitGuid)
        {
            return Shell.GetSerialNumber(unitGuid);
        }

        public string GetHostName(Guid guid)
        {
            var ds = Shell.GetMySettings(SettingsType.DataSource, ElementType.Unit, guid, InheritType.Inherited);
            if (ds != null)
            {
                var dataSourceSettings = from d in ds
                                         let hel = d as global::ZennoDor.Modules.OnlineDeviceProvider.DataSourceSettings
                                         where hel != null
                                         select hel;
                if (dataSourceSettings.Any())
                {
                    var remotePoints = dataSourceSettings.FirstOrDefault();

                    if (remotePoints != null && remotePoints.remotePoints != null && remotePoints.remotePoints.Any())
                        return remotePoints.remotePoints[0].hostName;
                }
            }
            return string.Empty;
        }
    }
}
