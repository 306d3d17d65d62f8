using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Ionic.Zip;
using Newtonsoft.Json;

namespace ZennoDor.UI.Modules.RemoteSupport
{
    public partial class RemoteSupportPanel : XtraForm
    {
#if ZENNODOR037 // 037's copy of RemoteSupportPanel (036 holds it): only its DownloadSource builds
        private const string devSetupFileName = "AGSupportTV.exe";
        private const string partnerSetupFileName = "AGSupportAA.exe";
        private const string devSetopFileUrl = "http://downloads.vendor.example/soft/AGSupport/";
        private const string partnerSetopFileUrl = "http://downloads.vendor.example/soft/AGSupport/Partners";

        private readonly string _shellFolder;
        private readonly Font _senderFont;
        private readonly IServerInfoProvider serverInfoProvider;
        private IContainer components;
        private DevExpress.XtraLayout.EmptySpaceItem _panelButtonPanel;
        private DevExpress.XtraEditors.SimpleButton _gotoDevSupport;
        private DevExpress.XtraEditors.SimpleButton _gotoPartnerSupport;
        private DevExpress.XtraEditors.LabelControl _closeButton;
        private PictureBox _remoteSuportBitmap;
        private DevExpress.XtraEditors.PanelControl _buttonsPanel;
        private DevExpress.XtraGrid.GridControl _gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView _gridView;
        private DevExpress.XtraGrid.Columns.GridColumn _infoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _nameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit _pictureEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit _urlEdit;
        private DevExpress.XtraGrid.Columns.GridColumn _typeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _memoEdit;

        [Translatable]
        public string StrFileAccessError = "Отказано в доступе к файлу";

        [Translatable]
        public string StrDownloadingError = "Ошибка загрузки файла";

        [Translatable]
        public string StrZipError = "Ошибка архива";

        [Translatable]
        public string StrWorkingTimeHeader = "Режим работы";

        [Translatable]
        public string StrWorkingTimeText = "Дата обращения";

        [Translatable]
        public string StrPhone = "Телефон";

        [Translatable]
        public string StrFax = "Факс";

        [Translatable]
        public string StrSite = "Сайт";

        [Translatable]
        public string StrAddress = "Почтовый адрес";

        [Translatable]
        public string StrPartnerSupport = "Техническая поддержка:";

        [Translatable]
        public string StrDevSupport = "Техническая поддержка:";

        private readonly DownloadSource devSupportDownloadInfo = new DownloadSource(new Uri(devSetopFileUrl + devSetupFileName), new Uri(devSetopFileUrl + "version.txt"));
        private readonly DownloadSource partnerUpportDownloadInfo = new DownloadSource(new Uri(devSetopFileUrl + partnerSetupFileName), new Uri(devSetopFileUrl + "version.txt"));

        private readonly string tempFolder = Path.GetTempPath();
        private readonly List<Info> infoList = new List<Info>();
        private readonly Pen linkPen = new Pen(linkColor, 0.5f);
        private readonly GarraTix.IZennoDor _zennoDor = new ShellProvider();
        private bool _success = true;

        [Obsolete("Use constructor with parameters", true)]
        public RemoteSupportPanel()
        {
            InitializeComponent();
        }

        public RemoteSupportPanel(string shellFolder, IServerInfoProvider serverInfoProvider)
        {
            this.serverInfoProvider = serverInfoProvider;
            _shellFolder = Path.Combine(shellFolder, "PlugIns\\Driver USB-TMC/version.txt");
            InitializeComponent();
            _gridControl.DataSource = infoList;
            _senderFont = new Font(_gridView.Appearance.GroupFooter.Font.FontFamily, 9.75f, FontStyle.Bold);
            _infoColumn.AppearanceCell.ForeColor = linkColor;
            _nameColumn.AppearanceCell.ForeColor = Color.White;
            _infoColumn.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            _nameColumn.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
        }

        internal void SetLogo(string bitmapPath)
        {
            _remoteSuportBitmap.Image = ((bitmapPath == "1") ? Properties.Resources.wyd : Properties.Resources.wyc);
            LoadDevInfoFromServer();
            OnAgSupportStopDownload();
        }

        private void OnAgSupportStopDownload()
        {
            _gridView.BeginUpdate();

            infoList.Add(new Info(StrWorkingTimeHeader + @":", StrWorkingTimeText, StrDevSupport));
            infoList.Add(new Info(StrPhone + @":", @"+7 (000) 000-00-03", StrDevSupport));
            infoList.Add(new Info(@"E-mail:", @"support@vendor.example", StrDevSupport));
            infoList.Add(new Info(@"http://www.vendor.example/", @"www.vendor.example", StrDevSupport));
            infoList.Add(new Info("", "", StrDevSupport));
            infoList.Add(new Info(@"+7 (000) 000-00-01,+7 (000) 000-00-02", @"info@vendor.example", StrDevSupport));

            _gridView.EndUpdate();
            _gridControl.RefreshDataSource();
        }

        private bool TryLoadLogo(string url, out Bitmap img)
        {
            try
            {
                Stream stream;
                var uri = url;
                if (!uri.StartsWith("http"))
                {
                    if (!uri.StartsWith("vendor.example"))
                    {
                        if (!uri.StartsWith("//"))
                        {
                            uri = "//" + uri;
                        }
                        uri = "https:" + uri;
                    }
                }

                using (var webResponse = ((GarraTix.UI.IZennoDor)_zennoDor).ProxyProvider.CreateWebRequest(ProxyTarget.Internet, uri)
                    .GetResponse())
                using (stream = webResponse.GetResponseStream())
                {
                    img = LoadLogo(stream);
                    return true;
                }
            }
            catch (Exception)
            {
            }

            img = null;
            return false;
        }

        private void LoadPartners(PartnerFile partner)
        {
            _gridView.BeginUpdate();

            if (!TryLoadLogo(partner.LogoUrl, out var image))
            {
                image = Properties.Resources.wyx;
            }

            infoList.Add(new Info(image, partner.Name, StrPartnerSupport));

            AddEntry(partner.Addresses,
                StrAddress);

            AddEntry(partner.Worktimes,
                StrWorkingTimeHeader);

            foreach (var contact in partner.Contacts)
            {
                string name = string.Empty;
                string prefix = string.Empty;
                switch (contact.Key)
                {
                    case PartnerContactKind.Custom:
                        name = "?";
                        prefix = "";
                        break;
                    case PartnerContactKind.Phone:
                        name = StrPhone;
                        prefix = "+";
                        break;
                    case PartnerContactKind.Fax:
                        name = StrFax;
                        prefix = "+";
                        break;
                    case PartnerContactKind.Email:
                        name = "E-mail";
                        prefix = "mailto:";
                        break;
                    case PartnerContactKind.Github:
                        name = "Github";
                        break;
                    case PartnerContactKind.Vk:
                        name = "VK";
                        break;
                    case PartnerContactKind.Site:
                        name = StrSite;
                        break;
                    case PartnerContactKind.Facebook:
                        name = "Facebook";
                        break;
                    case PartnerContactKind.Twitter:
                        name = "Twitter";
                        break;
                    case PartnerContactKind.YouTube:
                        name = "YouTube";
                        break;
                    case PartnerContactKind.Instagram:
                        name = "Instagram";
                        break;
                }

                AddEntry(contact.Value, name, prefix);
            }

            foreach (var customField in partner.CustomFields)
            {
                AddEntry(customField.Value, customField.Key);
            }

            _gridView.EndUpdate();
            _gridControl.RefreshDataSource();
            _success = true;

            void AddEntry(string[] strings, string postfix, string prefix = null)
            {
                for (int i = 0; i < strings.Length; i++)
                {
                    infoList.Add(new Info(i == 0 ? postfix + @":" : string.Empty, string.IsNullOrWhiteSpace(prefix) ? strings[i] : prefix + strings[i], StrPartnerSupport));
                }
            }
        }

        private void OnSupportRefresh(object sender, EventArgs e)
        {
            FixSizeToRowCount(sender);
        }

        private void FixSizeToRowCount(object sender)
        {
            var view = (GridView) sender;
            var viewInfo = (GridViewInfo) view.GetViewInfo();

            int oldGridHeight = view.GridControl.Height;

            var screen = Screen.GetWorkingArea(this);
            int newGridHeight =
                viewInfo.CalcRealViewHeight(new Rectangle(0, 0, ClientSize.Width, screen.Height), true);
            view.GridControl.Height = newGridHeight;
            Height = Height - oldGridHeight + newGridHeight;
        }

        private static Bitmap LoadLogo(Stream stream)
        {
            var source = new Bitmap(stream);

            if (source.Width <= 100 && source.Height <= 100)
            {
                return source;
            }

            int widyh;
            int height;

            if (source.Width * 100 >= 100 * source.Height)
            {
                widyh = 100;
                height = (int)Math.Round((100 * source.Height) / (double)source.Width,
                    MidpointRounding.AwayFromZero);
            }
            else
            {
                height = 100;
                widyh = (int)Math.Round((100 * source.Width) / (double)source.Height,
                    MidpointRounding.AwayFromZero);
            }

            Image result = new Bitmap(widyh, height);
            Graphics g = Graphics.FromImage(result);

            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(source, 0, 0, widyh, height);

            return result as Bitmap;
        }

        private void DevSupportDownload(object sender, EventArgs e)
        {
            DownloadSetupFile(devSetupFileName, devSupportDownloadInfo);
        }

        private void PartnerSupportDownload(object sender, EventArgs e)
        {
            DownloadSetupFile(partnerSetupFileName, partnerUpportDownloadInfo);
        }

        private void DownloadSetupFile(string fileName, DownloadSource webDownloadInfo)
        {
            HidePanel(false);

            string setopFilePath = Path.Combine(_shellFolder, fileName);

            if (File.Exists(setopFilePath) && !CheckSetupFile(setopFilePath, webDownloadInfo.VersionUri))
            {
                StartSetupFile(setopFilePath);
                HidePanel(true);
                return;
            }

            try
            {
                using (WebClient webClient = ((GarraTix.UI.IZennoDor)_zennoDor).ProxyProvider.CreateWebClient(ProxyTarget.WebUpdateCheck))
                {
                    webClient.DownloadDataCompleted += OnDownloadFileComplete;
                    webClient.DownloadDataAsync(webDownloadInfo.DownloadUri);
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(this, e.Message, StrDownloadingError);
                HidePanel(true);
            }
        }

        private bool CheckSetupFile(string setopFilePath, Uri versionFileUrl)
        {
            Version localVersion;
            try
            {
                var localInfo = FileVersionInfo.GetVersionInfo(setopFilePath);
                if (localInfo.FileVersion == null)
                {
                    return true;
                }

                localVersion = new Version(localInfo.FileVersion);
            }
            catch
            {
                return true;
            }

            Version remoteVersion;
            try
            {
                var webClient = ((GarraTix.UI.IZennoDor)_zennoDor).ProxyProvider.CreateWebClient(ProxyTarget.Internet);
                string jsonToLoad = webClient.DownloadString(versionFileUrl);
                remoteVersion = new Version(jsonToLoad);
            }
            catch
            {
                return false;
            }

            return localVersion < remoteVersion;
        }

        private void OnDownloadFileComplete(object sender, DownloadDataCompletedEventArgs e)
        {
            bool success = e.Error == null;

            if (!success)
            {
                XtraMessageBox.Show(this, e.Error.Message, StrDownloadingError);
                HidePanel(true);
                return;
            }

            string setopFilePath;
            string targetPath;
            try
            {
                try
                {
                    using var ms = new MemoryStream(e.Result);
                    using var zipFile = ZipFile.Read(ms);

                    ZipEntry entry = zipFile.FirstOrDefault();
                    if (entry == null)
                    {
                        return;
                    }

                    // the entry's file name alone: folders in its name (or "..") would miss or leave both folders
                    zipFile.FlattenFoldersOnExtract = true;
                    entry.Extract(tempFolder, ExtractExistingFileAction.OverwriteSilently);
                    setopFilePath = Path.Combine(_shellFolder, Path.GetFileName(entry.FileName));
                    targetPath = Path.Combine(tempFolder, Path.GetFileName(entry.FileName));
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(this, ex.Message, StrZipError);
                    return;
                }

                bool moved = MoveFile(targetPath, setopFilePath);
                StartSetupFile(moved ? setopFilePath : targetPath);
            }
            finally
            {
                HidePanel(true);
            }
        }

        private bool MoveFile(string sourcePath, string targetPath)
        {
            try
            {
                if (!Directory.Exists(_shellFolder))
                {
                    var directoryInfo = Directory.CreateDirectory(_shellFolder);
                }

                if (File.Exists(targetPath))
                {
                    File.Delete(targetPath);
                }

                File.Move(sourcePath, targetPath);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                try
                {
                    if (File.Exists(targetPath))
                    {
                        UACOperations.Delete(new[] { targetPath });
                    }

                    return UACOperations.Move(sourcePath, targetPath) == UACResult.Success;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private void StartSetupFile(string path)
        {
            const string runAsAdmin = "runas";
            try
            {
                var startInfo = new ProcessStartInfo(path)
                {
                    UseShellExecute = true,
                    WindowStyle = ProcessWindowStyle.Normal
                };

                if (IsAdminRightsRequired(path))
                {
                    startInfo.Verb = runAsAdmin;
                }

                Process.Start(startInfo);
            }
            catch (Win32Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, StrFileAccessError);
            }
        }

        #region Permissions

        private static bool IsAdminRightsRequired(string path)
        {
            WindowsIdentity currentUser;
            try
            {
                currentUser = WindowsIdentity.GetCurrent();
            }
            catch (SecurityException ex)
            {
                GlobalSettings.LogError(nameof(IsAdminRightsRequired), ex);
                return true;
            }

            if (currentUser == null)
            {
                GlobalSettings.LogError("Не удалось получить идентификатор текущего пользователя");
                return true;
            }

            FileSecurity security;
            try
            {
                security = (new FileInfo(path))
                    .GetAccessControl(AccessControlSections.Access);
            }
            catch (PlatformNotSupportedException ex)
            {
                GlobalSettings.LogError(nameof(IsAdminRightsRequired), ex);
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                GlobalSettings.LogError(nameof(IsAdminRightsRequired), ex);
                return true;
            }
            catch (SystemException ex)
            {
                GlobalSettings.LogError(nameof(IsAdminRightsRequired), ex);
                return true;
            }

            AuthorizationRuleCollection rules = security.GetAccessRules(true, true, typeof(NTAccount));
            bool ruleFinded = false;
            bool insufficientRight = true;
            foreach (FileSystemAccessRule rule in rules)
            {
                if (!IsRuleApplyToCurrentUser(rule, currentUser))
                {
                    continue;
                }

                ruleFinded = true;
                if (rule.FileSystemRights.HasFlag(FileSystemRights.Modify))
                {
                    insufficientRight = false;
                    break;
                }
            }

            if (!ruleFinded)
            {
                GlobalSettings.LogInfo("Привилегии пользователя " + currentUser.Name + " в файле отсутствуют");
            }
            else if (insufficientRight)
            {
                GlobalSettings.LogInfo("Привилегии пользователя " + currentUser.Name + " в файле недостаточны");
            }

            return insufficientRight;
        }

        private static bool IsRuleApplyToCurrentUser(AuthorizationRule rule, WindowsIdentity currentUser)
        {
            if (rule.IdentityReference.Value.Equals(currentUser.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            var ntAccountType = typeof(NTAccount);
            foreach (IdentityReference group in currentUser.Groups)
            {
                string nameOfGroup = group.Translate(ntAccountType).Value;
                if (rule.IdentityReference.Value.Equals(nameOfGroup, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        private void HidePanel(bool visible)
        {
            this._gotoDevSupport.Enabled = visible;
            this._gotoPartnerSupport.Enabled = visible;
        }

        private void LoadDevInfoFromServer()
        {
            string host = serverInfoProvider?.GetServerInfo(AppBootstrap.Settings.CurrentScheme.GUID)?.Host
                          ?? SchemeServerInfoCrypt.LoadDataFromFile(AppBootstrap.Settings.CurrentScheme.GUID)
                              ?.Host;

            if (host == null)
            {
                return;
            }

            try
            {
                string url = "http://support.vendor.example/pkiweb/urlctl/ControlRemoteData.for_DataLoaded?p_url=&p_agserver_ip="
                             + host
                             + "&p_agserver_port=";

                using (WebClient webClient = ((GarraTix.UI.IZennoDor)_zennoDor).ProxyProvider.CreateWebClient(ProxyTarget.Internet))
                {
                    webClient.DownloadDataCompleted += DevInfoOnDownloadFileComplete;
                    webClient.DownloadDataAsync(new Uri(url));
                }
            }
            catch (Exception)
            {
            }
        }

        private void DevInfoOnDownloadFileComplete(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                return;
            }

            using var ms = new MemoryStream(e.Result);
            string jsonToLoad = new StreamReader(ms).ReadToEnd();

            if (!string.IsNullOrWhiteSpace(jsonToLoad))
            {
                try
                {
                    var partnerFile = JsonConvert.DeserializeObject<PartnerFile>(jsonToLoad);
                    LoadPartners(partnerFile);
                }
                catch (Exception exception)
                {
                    GlobalSettings.LogError("Ошибка загрузки информации об организации", exception);
                }

                return;
            }
        }

        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var cellEditEventArgs = e;
            RepositoryItem item = GetCellEditor(e.CellValue as object);
            cellEditEventArgs.RepositoryItem = item;
            if (e.RepositoryItem == null)
            {
                return;
            }

            e.RepositoryItem.Appearance.BackColor = Color.Black;
            e.RepositoryItem.Appearance.ForeColor = Color.White;
        }

        private RepositoryItem GetCellEditor(object cellValue)
        {
            if (cellValue is Bitmap)
            {
                return _pictureEdit;
            }

            if (cellValue is string url && !string.IsNullOrWhiteSpace(url))
            {
                return IsValidUrl(url) ? _urlEdit : _memoEdit;
            }

            return null;
        }

        private static bool IsPossibleUrl(string url)
        {
            return url.Contains("@") ||
                   url.Contains("+") ||
                   url.Contains("(") ||
                   url.Contains(")");
        }

        private static bool IsValidUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }

            if (
                !(url.StartsWith(@"http://")
                || url.StartsWith(@"https://")
                || url.StartsWith(@"www.")
                || url.StartsWith(devSetopFileUrl + "version.txt")
                || url.StartsWith(@"mailto:")
                || url.StartsWith(@"sip:")
                || url.StartsWith("skype:")))
            {
                return false;
            }

            return true;
        }

        private void OnGotoUrlAdressShowing(object sender, CancelEventArgs e)
        {
            string url = _gridView.FocusedValue as string;

            if (!IsPossibleUrl(url) && !IsValidUrl(url))
            {
                e.Cancel = true;
            }
        }

        private void OnMemoEditCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            var text = e.Value as string;

            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            e.DisplayText = text.
                Replace("\r\n", string.Empty).
                Replace("\n", string.Empty).
                Replace("\r", string.Empty).
                Replace("[", string.Empty).
                Replace("]", string.Empty);
        }

        private void OnGroupRowCollapsing(object sender, RowAllowEventArgs e)
        {
            e.Allow = false;
        }

        private void OnRowStyle(object sender, RowStyleEventArgs e)
        {
            e.Appearance.BackColor = Color.Black;
            e.Appearance.ForeColor = Color.White;
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        }

        private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            e.Handled = true;
        }

        private void OnCustomDrawNullableRowGroup(object sender, RowObjectCustomDrawEventArgs e)
        {
            AppearanceObject appearance = e.Appearance;
            Font font = _senderFont;
            appearance.Font = font;

            if (!_success)
            {
                return;
            }

            FixSizeToRowCount(sender);
            CenterToScreen();
            _success = false;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RemoteSupportPanel));
            _panelButtonPanel = new DevExpress.XtraLayout.EmptySpaceItem();
            _closeButton = new DevExpress.XtraEditors.LabelControl();
            _gotoDevSupport = new DevExpress.XtraEditors.SimpleButton();
            _gotoPartnerSupport = new DevExpress.XtraEditors.SimpleButton();
            _remoteSuportBitmap = new PictureBox();
            _buttonsPanel = new DevExpress.XtraEditors.PanelControl();
            _gridControl = new DevExpress.XtraGrid.GridControl();
            _gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            _typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            _infoColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            _nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            _pictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            _urlEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            _memoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((ISupportInitialize)(_panelButtonPanel)).BeginInit();
            ((ISupportInitialize)(_remoteSuportBitmap)).BeginInit();
            ((ISupportInitialize)(_buttonsPanel)).BeginInit();
            _buttonsPanel.SuspendLayout();
            ((ISupportInitialize)(_gridControl)).BeginInit();
            ((ISupportInitialize)(_gridView)).BeginInit();
            ((ISupportInitialize)(_pictureEdit)).BeginInit();
            ((ISupportInitialize)(_urlEdit)).BeginInit();
            ((ISupportInitialize)(_memoEdit)).BeginInit();
            SuspendLayout();
            // 
            // _panelButtonPanel
            // 
            _panelButtonPanel.AllowHotTrack = false;
            _panelButtonPanel.CustomizationFormText = "_panelButtonPanel";
            _panelButtonPanel.Location = new Point(135, 289);
            _panelButtonPanel.Name = "_panelButtonPanel";
            _panelButtonPanel.Size = new Size(356, 26);
            _panelButtonPanel.TextSize = new Size(0, 0);
            // 
            // _closeButton
            // 
            _closeButton.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            _closeButton.Appearance.ForeColor = Color.White;
            _closeButton.Appearance.Options.UseFont = true;
            _closeButton.Appearance.Options.UseForeColor = true;
            _closeButton.Appearance.Options.UseTextOptions = true;
            _closeButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            _closeButton.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _closeButton.Dock = DockStyle.Top;
            _closeButton.Location = new Point(0, 310);
            _closeButton.Name = "_closeButton";
            _closeButton.Size = new Size(350, 20);
            _closeButton.TabIndex = 5;
            _closeButton.Text = @"Закрыть окно";
            // 
            // _gotoDevSupport
            // 
            _gotoDevSupport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _gotoDevSupport.Appearance.BackColor = Color.Black;
            _gotoDevSupport.Appearance.Options.UseBackColor = true;
            _gotoDevSupport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            _gotoDevSupport.ImageOptions.Image = Properties.Resources.xjr;
            _gotoDevSupport.Location = new Point(7, 7);
            _gotoDevSupport.Margin = new Padding(0);
            _gotoDevSupport.Name = "_gotoDevSupport";
            _gotoDevSupport.Size = new Size(160, 54);
            _gotoDevSupport.TabIndex = 1;
            _gotoDevSupport.Click += DevSupportDownload;
            // 
            // _gotoPartnerSupport
            // 
            _gotoPartnerSupport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _gotoPartnerSupport.Appearance.BackColor = Color.Black;
            _gotoPartnerSupport.Appearance.Options.UseBackColor = true;
            _gotoPartnerSupport.AutoSize = true;
            _gotoPartnerSupport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            _gotoPartnerSupport.ImageOptions.Image = Properties.Resources.wye;
            _gotoPartnerSupport.Location = new Point(181, 8);
            _gotoPartnerSupport.Margin = new Padding(0);
            _gotoPartnerSupport.Name = "_gotoPartnerSupport";
            _gotoPartnerSupport.Size = new Size(158, 54);
            _gotoPartnerSupport.TabIndex = 4;
            _gotoPartnerSupport.Click += PartnerSupportDownload;
            // 
            // _remoteSuportBitmap
            // 
            _remoteSuportBitmap.Dock = DockStyle.Top;
            _remoteSuportBitmap.Location = new Point(0, 0);
            _remoteSuportBitmap.Margin = new Padding(0);
            _remoteSuportBitmap.Name = "_remoteSuportBitmap";
            _remoteSuportBitmap.Size = new Size(350, 110);
            _remoteSuportBitmap.TabIndex = 8;
            _remoteSuportBitmap.TabStop = false;
            // 
            // _buttonsPanel
            // 
            _buttonsPanel.Appearance.BackColor = Color.Black;
            _buttonsPanel.Appearance.Options.UseBackColor = true;
            _buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _buttonsPanel.Controls.Add(_gotoDevSupport);
            _buttonsPanel.Controls.Add(_gotoPartnerSupport);
            _buttonsPanel.Dock = DockStyle.Top;
            _buttonsPanel.Location = new Point(0, 330);
            _buttonsPanel.Name = "_buttonsPanel";
            _buttonsPanel.Size = new Size(350, 68);
            _buttonsPanel.TabIndex = 13;
            // 
            // _gridControl
            // 
            _gridControl.Dock = DockStyle.Top;
            _gridControl.Location = new Point(0, 110);
            _gridControl.MainView = _gridView;
            _gridControl.Name = "_gridControl";
            _gridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            _pictureEdit,
            _urlEdit,
            _memoEdit});
            _gridControl.Size = new Size(350, 200);
            _gridControl.TabIndex = 14;
            _gridControl.ViewCollection.AddRange(new BaseView[] {
            _gridView});
            // 
            // _gridView
            // 
            _gridView.Appearance.Empty.BackColor = Color.Black;
            _gridView.Appearance.Empty.Options.UseBackColor = true;
            _gridView.Appearance.GroupRow.BackColor = Color.Black;
            _gridView.Appearance.GroupRow.Options.UseBackColor = true;
            _gridView.Appearance.Row.BackColor = Color.Black;
            _gridView.Appearance.Row.Options.UseBackColor = true;
            _gridView.AppearancePrint.Row.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            _gridView.AppearancePrint.Row.Options.UseFont = true;
            _gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _gridView.Columns.AddRange(new GridColumn[] {
            _typeColumn,
            _infoColumn,
            _nameColumn});
            _gridView.FocusRectStyle = DrawFocusRectStyle.None;
            _gridView.GridControl = _gridControl;
            _gridView.GroupCount = 1;
            _gridView.GroupFormat = @"[#image]{1} {2}";
            _gridView.GroupRowHeight = 20;
            _gridView.LevelIndent = 0;
            _gridView.Name = "_gridView";
            _gridView.OptionsBehavior.AutoExpandAllGroups = true;
            _gridView.OptionsBehavior.ReadOnly = true;
            _gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            _gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            _gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            _gridView.OptionsSelection.UseIndicatorForSelection = false;
            _gridView.OptionsView.RowAutoHeight = true;
            _gridView.OptionsView.ShowColumnHeaders = false;
            _gridView.OptionsView.ShowGroupedColumns = true;
            _gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            _gridView.OptionsView.ShowGroupPanel = false;
            _gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            _gridView.OptionsView.ShowIndicator = false;
            _gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            _gridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(_typeColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            _gridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            _gridView.CustomDrawCell += OnCustomDrawCell;
            _gridView.CustomDrawGroupRow += OnCustomDrawNullableRowGroup;
            _gridView.RowStyle += OnRowStyle;
            _gridView.CustomRowCellEdit += OnCustomRowCellEdit;
            _gridView.GroupRowCollapsing += OnGroupRowCollapsing;
            _gridView.CustomColumnGroup += OnCustomColumnSort;
            _gridView.ShowingEditor += OnGotoUrlAdressShowing;
            _gridView.RowCountChanged += OnSupportRefresh;
            // 
            // _typeColumn
            // 
            _typeColumn.FieldName = "Type";
            _typeColumn.Name = "_typeColumn";
            // 
            // _infoColumn
            // 
            _infoColumn.AppearanceCell.BackColor = Color.Black;
            _infoColumn.AppearanceCell.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            _infoColumn.AppearanceCell.Options.UseBackColor = true;
            _infoColumn.AppearanceCell.Options.UseFont = true;
            _infoColumn.AppearanceCell.Options.UseTextOptions = true;
            _infoColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _infoColumn.FieldName = "Info";
            _infoColumn.Name = "_infoColumn";
            _infoColumn.OptionsColumn.AllowEdit = false;
            _infoColumn.OptionsColumn.FixedWidth = true;
            _infoColumn.Visible = true;
            _infoColumn.VisibleIndex = 0;
            _infoColumn.Width = 110;
            // 
            // _nameColumn
            // 
            _nameColumn.AppearanceCell.BackColor = Color.Black;
            _nameColumn.AppearanceCell.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            _nameColumn.AppearanceCell.Options.UseBackColor = true;
            _nameColumn.AppearanceCell.Options.UseFont = true;
            _nameColumn.AppearanceCell.Options.UseTextOptions = true;
            _nameColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _nameColumn.FieldName = "Name";
            _nameColumn.Name = "_nameColumn";
            _nameColumn.Visible = true;
            _nameColumn.VisibleIndex = 1;
            // 
            // _pictureEdit
            // 
            _pictureEdit.Name = "_pictureEdit";
            // 
            // _urlEdit
            // 
            _urlEdit.AutoHeight = false;
            _urlEdit.LinkColorUseParentAppearance = true;
            _urlEdit.Name = "_urlEdit";
            _urlEdit.SingleClick = true;
            _urlEdit.StartLinkOnClickingEmptySpace = false;
            _urlEdit.CustomDisplayText += OnMemoEditCustomDisplayText;
            // 
            // _memoEdit
            // 
            _memoEdit.Name = "_memoEdit";
            // 
            // RemoteSupportPanel
            // 
            Appearance.BackColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(350, 400);
            Controls.Add(_buttonsPanel);
            Controls.Add(_closeButton);
            Controls.Add(_gridControl);
            Controls.Add(_remoteSuportBitmap);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            IconOptions.Icon = ((Icon)(resources.GetObject("$this.IconOptions.Icon")));
            MaximizeBox = false;
            Name = "_partnersPanel";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = @"Техническая поддержка";
            ((ISupportInitialize)(_panelButtonPanel)).EndInit();
            ((ISupportInitialize)(_remoteSuportBitmap)).EndInit();
            ((ISupportInitialize)(_buttonsPanel)).EndInit();
            _buttonsPanel.ResumeLayout(false);
            _buttonsPanel.PerformLayout();
            ((ISupportInitialize)(_gridControl)).EndInit();
            ((ISupportInitialize)(_gridView)).EndInit();
            ((ISupportInitialize)(_pictureEdit)).EndInit();
            ((ISupportInitialize)(_urlEdit)).EndInit();
            ((ISupportInitialize)(_memoEdit)).EndInit();
            ResumeLayout(false);
        }

        private static readonly Color linkColor = Color.FromArgb(0xFF, 0xCC, 0);

#endif
        private class DownloadSource
        {
            private readonly Uri downloadUri;
            private readonly Uri versionUri;

            public Uri DownloadUri
            {
                get { return downloadUri; }
            }

            public Uri VersionUri
            {
                get { return versionUri; }
            }

            public DownloadSource(Uri downloadUri, Uri versionUri)
            {
                this.downloadUri = downloadUri;
                this.versionUri = versionUri;
            }
        }
#if ZENNODOR037 // 037's copy of RemoteSupportPanel (036 holds it): only its DownloadSource builds
#endif
    }
}
