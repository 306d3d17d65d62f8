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
using ZennoDor.Properties;
using DataLoader;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using Ionic.Zip;
#if ZENNODOR035
using AG = ZennoDor.Classes.ZennoDor;
#endif

namespace ZennoDor.UI.Modules.RemoteSupport
{
	public partial class RemoteSupportPanel
		: XtraForm
	{
#if ZENNODOR035 // 035's members of this panel (an older twin): the program builds 036's (RemoteSupportPanel*.cs)
		private const string _agsupportFileNameTV = "AGSupportTV.exe";

		private const string _agsupportFileNameAA = "AGSupportAA.exe";

		private const string _agsupportUrlRoot = "http://support.example/soft/AGSupport/";

		private const string _partnerDataUrl = "http://support.example/soft/AGSupport/Partners";

		private readonly string _agsupportFilePath;

		private readonly Font _impFont;

		private IContainer components;

		private EmptySpaceItem emptySpaceItem1;

		private SimpleButton Tv;

		private SimpleButton Aa;

		private LabelControl _lblInfo;

		private PictureBox _pbLogo;

		private PanelControl _buttonsPanel;

		private GridControl _infoGrid;

		private GridView XGView;

		private GridColumn _devNameColumn;

		private GridColumn _infoColumn;

		private RepositoryItemPictureEdit _riPictureEdit;

		private RepositoryItemHyperLinkEdit _riHyperLink_Email;

		private GridColumn _groupColumn;

		private RepositoryItemMemoEdit _riMemoEdit;

		[Translatable]
		public string StrFileAccessError = "Ошибка доступа к файлу";

		[Translatable]
		public string StrDownloadingError = "Ошибка скачивания";

		[Translatable]
		public string StrZipError = "Ошибка распаковки";

		[Translatable]
		public string StrWorkingTimeHeader = "Время работы";

		[Translatable]
		public string StrWorkingTimeText = "пн. — пт., с 9:00 по 17:00 (московское)";

		[Translatable]
		public string StrPhone = "Телефон";

		[Translatable]
		public string StrPartnerSupport = "Партнёрская поддержка";

		[Translatable]
		public string StrDevSupport = "Техподдержка разработчика";

		private readonly SupportDownload _downloadTV = new SupportDownload(new Uri("http://support.example/soft/AGSupport/" + _agsupportFileNameTV), new Uri("http://support.example/soft/AGSupport/" + _agsupportFileNameTV + ".txt"));

		private readonly SupportDownload _downloadAA = new SupportDownload(new Uri("http://support.example/soft/AGSupport/" + _agsupportFileNameAA), new Uri("http://support.example/soft/AGSupport/" + _agsupportFileNameAA + ".txt"));

		private readonly string _tempDirPath = Path.GetTempPath();

		private readonly List<Info> _infoList = new List<Info>();

		private readonly Pen _borderPen = new Pen(_devSupportColor, 0.5F);

		private readonly IZennoDor _proxyShell = new WebServiceProxyContainer();

		private bool _needCalculateHorzBounds = true;

		[Obsolete("Use constructor with parameters", true)]
		public RemoteSupportPanel()
		{
			InitializeComponent();
		}

		public RemoteSupportPanel(string shellFolder)
		{
			InitializeComponent();

			_impFont = new Font(XGView.Appearance.GroupRow.Font.FontFamily, 9.75F, FontStyle.Bold);

			_infoGrid.DataSource = _infoList;

			_devNameColumn.AppearanceCell.ForeColor = _devSupportColor;
			_infoColumn.AppearanceCell.ForeColor = Color.Black;
			_devNameColumn.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
			_infoColumn.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;

			_agsupportFilePath = Path.Combine(shellFolder, "Externals");
		}

		private static readonly Color _devSupportColor = Color.FromArgb(255, 204, 0);

		internal void SetWebAsSource(string fileName)
		{
			_pbLogo.Image = StringComparer.OrdinalIgnoreCase.Equals(fileName, "VT")
				? Resources.VT_Remote_Support_284x120px
				: Resources.veryDesk_Remote_Support_284x120px;

			LoadPartners();
			FillPersonalInfo();
		}

		private void FillPersonalInfo()
		{
			XGView.BeginDataUpdate();

			_infoList.Add(new Info(new StackedHeader(StrWorkingTimeHeader, null), StrWorkingTimeText, StrDevSupport));
			_infoList.Add(new Info(new StackedHeader(StrPhone, null), "+7 900 000 00 00", StrDevSupport));
			_infoList.Add(new Info("Skype", "agsupport.user", StrDevSupport));
			_infoList.Add(new Info("E-mail", "support@mail.example", StrDevSupport));
			_infoList.Add(new Info("ICQ", "", StrDevSupport));
			_infoList.Add(new Info("Telegram", "@agsupport_example", StrDevSupport));

			XGView.EndDataUpdate();
			_infoGrid.RefreshDataSource();
		}

		private void LoadPartners(string content)
		{
			XGView.BeginDataUpdate();

			string[] lines = content.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

			for (int i = lines.Length - 1, prefix = 0; prefix <= i; prefix += 2)
			{
				object logo = lines[prefix];
				if (IsUri((string)logo))
				{
					try
					{
						using (WebResponse response = ProxyHelper.CreateWebRequest(_proxyShell.Proxy, ProxyTarget.Web, (string)logo).GetResponse())
							logo = GetBitmap(response.GetResponseStream());
					}
					catch (Exception)
					{
						logo = Resources.NoLogo;
					}
				}
				_infoList.Add(new Info(logo, prefix < i ? lines[prefix + 1] : string.Empty, StrPartnerSupport));
			}

			XGView.EndDataUpdate();
			_infoGrid.RefreshDataSource();

			_needCalculateHorzBounds = true;
		}

		private void TV_View_OnDataSourceChanged(object sender, EventArgs e)
		{
			UpdateGridHeight(sender);
		}

		private void UpdateGridHeight(object sender)
		{
			GridView currentView = (GridView)sender;
			GridViewInfo viewInfo = (GridViewInfo)currentView.GetViewInfo();

			int oldGridHeight = currentView.GridControl.Height;
			Rectangle clientBounds = ClientRectangle;

			int newGridHeight = viewInfo.CalcRealViewHeight(new Rectangle(0, 0, ClientSize.Width, clientBounds.Height), true);
			currentView.GridControl.Height = newGridHeight;
			Height = Height - oldGridHeight + newGridHeight;
		}

		private static Bitmap GetBitmap(Stream imageStream)
		{
			Bitmap decodedImage = new Bitmap(imageStream);
			if (decodedImage.Width <= 100 && decodedImage.Height <= 100)
				return decodedImage;

			int width, height;

			if (decodedImage.Width * 100 >= 100 * decodedImage.Height)
			{
				height = (int)Math.Round((double)(100 * decodedImage.Height) / decodedImage.Width, MidpointRounding.AwayFromZero);
				width = 100;
			}
			else
			{
				width = (int)Math.Round((double)(100 * decodedImage.Width) / decodedImage.Height, MidpointRounding.AwayFromZero);
				height = 100;
			}

			Bitmap resultImage = new Bitmap(width, height);
			Graphics graph = Graphics.FromImage(resultImage);
			graph.PixelOffsetMode = PixelOffsetMode.Half;
			graph.InterpolationMode = InterpolationMode.HighQualityBicubic;

			graph.DrawImage(decodedImage, 0, 0, width, height);

			return resultImage;
		}

		private void Tv_ButtonClick(object sender, EventArgs e)
		{
			Download(_agsupportFileNameTV, _downloadTV);
		}

		private void Aa_ButtonClick(object sender, EventArgs e)
		{
			Download(_agsupportFileNameAA, _downloadAA);
		}

		private void Download(string fileName, SupportDownload download)
		{
			SetButtonsState(false);

			string localFile = Path.Combine(_agsupportFilePath, fileName);
			if (File.Exists(localFile))
			{
				if (!NeedUpdate(localFile, download.VersionUri))
				{
					StartSupportProgram(localFile);
					SetButtonsState(true);
					return;
				}
			}

			try
			{
				using (WebClient client = ProxyHelper.CreateWebClient(_proxyShell.Proxy, ProxyTarget.Server))
				{
					client.DownloadDataCompleted += client_DownloadDataCompleted;
					client.DownloadDataAsync(download.DownloadUri);
				}
			}
			catch (Exception exception)
			{
				DialogResult result = XtraMessageBox.Show(this, exception.Message, StrDownloadingError);
				SetButtonsState(true);
			}
		}

		private bool NeedUpdate(string localFile, Uri verUri)
		{
			Version localVersion;
			try
			{
				FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(localFile);
				if (fileInfo.FileVersion == null)
					return true;
				localVersion = new Version(fileInfo.FileVersion);
			}
			catch (FileNotFoundException)
			{
				return true;
			}
			catch (FormatException)
			{
				return true;
			}
			catch (ArgumentException)
			{
				return true;
			}

			Version remoteVersion;
			try
			{
				remoteVersion = new Version(ProxyHelper.CreateWebClient(_proxyShell.Proxy, ProxyTarget.Web).DownloadString(verUri));
			}
			catch (Exception)
			{
				return false;
			}

			return localVersion < remoteVersion;
		}

		private void client_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				DialogResult result = XtraMessageBox.Show(this, e.Error.Message, StrDownloadingError);
				SetButtonsState(true);
				return;
			}
			try
			{
				string tempFile;
				string localFile;
				try
				{
					using (MemoryStream stream = new MemoryStream(e.Result))
					using (ZipFile zipFile = ZipFile.Read(stream))
					{
						ZipEntry entry = zipFile.FirstOrDefault();
						if (entry == null)
						{
							return;
						}
						// the entry's file name alone: folders in its name (or "..") would miss or leave both folders
						zipFile.FlattenFoldersOnExtract = true;
						entry.Extract(_tempDirPath, ExtractExistingFileAction.OverwriteSilently);
						tempFile = Path.Combine(_tempDirPath, Path.GetFileName(entry.FileName));
						localFile = Path.Combine(_agsupportFilePath, Path.GetFileName(entry.FileName));
					}
				}
				catch (Exception exception)
				{
					DialogResult result = XtraMessageBox.Show(this, exception.Message, StrZipError);
					return;
				}

				StartSupportProgram(TryReplaceExtFile(tempFile, localFile) ? localFile : tempFile);
			}
			finally
			{
				SetButtonsState(true);
			}
		}

		private bool TryReplaceExtFile(string sourceFile, string destFile)
		{
			try
			{
				if (!Directory.Exists(_agsupportFilePath))
					Directory.CreateDirectory(_agsupportFilePath);
				if (File.Exists(destFile))
					File.Delete(destFile);

				File.Move(sourceFile, destFile);

				return true;
			}
			catch (UnauthorizedAccessException)
			{
				try
				{
					if (File.Exists(destFile))
					{
						UACResult result1 = UACHelper.DeleteFiles(new[] { destFile });
					}
					UACResult result = UACHelper.MoveFile(sourceFile, destFile);

					return result == UACResult.Success;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		private void StartSupportProgram(string supportPath)
		{
			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo(supportPath);
				startInfo.UseShellExecute = true;

				startInfo.WindowStyle = ProcessWindowStyle.Normal;

				ProcessStartInfo psInfo = startInfo;
				if (MustRunAsAdmin(supportPath))
				{
					psInfo.Verb = "runas";
				}
				System.Diagnostics.Process.Start(psInfo);
			}
			catch (Win32Exception exception)
			{
				XtraMessageBox.Show(this, exception.Message, StrFileAccessError);
			}
		}

		private static bool MustRunAsAdmin(string fileName)
		{
			WindowsIdentity currentUser;
			try
			{
				currentUser = WindowsIdentity.GetCurrent();
			}
			catch (SecurityException exception)
			{
				GlobalSettings.ShowDebugMessage("Unable to needAdministrator file. Try to start without Administrator privileges.", exception);
				return true;
			}
			if (currentUser == null)
			{
				GlobalSettings.ShowDebugMessage("Користувач не входить в жодну із груп", null);
				return true;
			}

			AuthorizationRuleCollection fileAccessRules;
			try
			{
				FileSecurity fileSecurity = File.GetAccessControl(fileName, AccessControlSections.Access);
				fileAccessRules = fileSecurity.GetAccessRules(true, true, typeof(NTAccount));
			}
			catch (PlatformNotSupportedException exception)
			{
				GlobalSettings.ShowDebugMessage("Unable to needAdministrator file. Try to start without Administrator privileges.", exception);
				return true;
			}
			catch (UnauthorizedAccessException exception)
			{
				GlobalSettings.ShowDebugMessage("Unable to needAdministrator file. Try to start without Administrator privileges.", exception);
				return true;
			}
			catch (SystemException exception)
			{
				GlobalSettings.ShowDebugMessage("Unable to needAdministrator file. Try to start without Administrator privileges.", exception);
				return true;
			}

			bool hasAccess = false;
			bool needAdministrator = true;
			foreach (FileSystemAccessRule rule in fileAccessRules)
			{
				if (!IsApplicableRule(rule, currentUser))
					continue;

				hasAccess = true;
				if ((rule.FileSystemRights & FileSystemRights.Modify) == FileSystemRights.Modify)
				{
					needAdministrator = false;
					break;
				}
			}

			if (!hasAccess)
				GlobalSettings.ShowDebugMessage(
					"No access ACL for current user ('" + currentUser.Name + "') to the file '" + fileName +
					"'. Try to start without Administrator privileges.");
			else if (needAdministrator)
				GlobalSettings.ShowDebugMessage(
					"No 'Modify' ACL for current user ('" + currentUser.Name + "') to the file '" + fileName +
					"'. Try to start with Administrator privileges.");

			return needAdministrator;
		}

		private static bool IsApplicableRule(AuthorizationRule rule, WindowsIdentity identity)
		{
			if (String.Equals(rule.IdentityReference.Value, identity.Name, StringComparison.CurrentCultureIgnoreCase))
				return true;

			Type nTAccountType = typeof(NTAccount);
			foreach (IdentityReference @group in identity.Groups)
			{
				string groupName = @group.Translate(nTAccountType).Value;
				if (String.Equals(rule.IdentityReference.Value, groupName, StringComparison.CurrentCultureIgnoreCase))
					return true;
			}

			return false;
		}

		private void SetButtonsState(bool enable)
		{
			Tv.Enabled = enable;
			Aa.Enabled = enable;
		}

		private void LoadPartners()
		{
			ServerInfo clientInfo = DataBase.Get(AG.Instance.currentScheme.Connection.connectString);
			if (clientInfo == null) return;

			try
			{
				string req = "http://support.example/soft/AGSupport/Partners.php?v=24&vl=743&ci=21&cl=956&a=" + clientInfo.Address + "&action=requestforpartner";
				using (WebClient client = ProxyHelper.CreateWebClient(_proxyShell.Proxy, ProxyTarget.Web))
				{
					client.DownloadDataCompleted += LoadPartners;
					client.DownloadDataAsync(new Uri(req));
				}
			}
			catch (Exception)
			{
			}
		}

		private void LoadPartners(object sender, DownloadDataCompletedEventArgs e)
		{
			if (e.Error != null)
				return;

			using (MemoryStream inputStream = new MemoryStream(e.Result))
			{
				string inputData = new StreamReader(inputStream).ReadToEnd();
				if (!String.IsNullOrWhiteSpace(inputData))
				{
					LoadPartners(inputData);
				}
			}
		}

		private void XGView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			e.RepositoryItem = GetRepositoryItem(e.CellValue);
			if (e.RepositoryItem == null)
				return;

			e.RepositoryItem.Appearance.BackColor = Color.White;
			e.RepositoryItem.Appearance.ForeColor = Color.Black;
		}

		private RepositoryItem GetRepositoryItem(object value)
		{
			if (value is Bitmap)
				return _riPictureEdit;

			string stringValue = value as string;
			if (String.IsNullOrWhiteSpace(stringValue))
				return null;

			if (IsEmail(stringValue))
				return _riHyperLink_Email;

			return _riMemoEdit;
		}

		private static bool IsUri(string str)
		{
			return str.StartsWith("http://")
				|| str.StartsWith("https://")
				|| str.StartsWith("ftp://")
				|| str.StartsWith("file://");
		}

		private static bool IsEmail(string str)
		{
			if (String.IsNullOrWhiteSpace(str))
				return false;

			return str.EndsWith("@gmail.com")
				|| str.EndsWith("@mail.ru")
				|| str.EndsWith("@yandex.ru")
				|| str.EndsWith("@bk.ru")
				|| str.EndsWith("@inbox.ru")
				|| str.EndsWith("@list.ru")
				|| str.EndsWith("@mail.ua");
		}

		private void XGView_ShowingEditor(object sender, CancelEventArgs e)
		{
			string val = ((GridView)sender).FocusedValue as string;
			if (IsUri(val) || IsEmail(val))
				return;
			e.Cancel = true;
		}

		private void XGView_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{
			string val = e.Value as string;
			if (String.IsNullOrWhiteSpace(val))
				return;

			e.DisplayText = val.Replace("@bk.ru", String.Empty)
				.Replace("@inbox.ru", String.Empty)
				.Replace("@yandex.ru", String.Empty)
				.Replace("@list.ru", String.Empty)
				.Replace("@mail.ua", String.Empty);
		}

		private void XGView_RowAllowEvent(object sender, RowAllowEventArgs e)
		{
			e.Allow = false;
		}

		private void XGView_RowStyle(object sender, RowStyleEventArgs e)
		{
			e.Appearance.BackColor = Color.White;
			e.Appearance.ForeColor = Color.Black;
			e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
		}

		private void XGridColumn_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			e.Handled = true;
		}

		private void XGView_RowObjectCustomDrawEvent(object sender, RowObjectCustomDrawEventArgs e)
		{
			e.Appearance.Font = _impFont;

			if (!_needCalculateHorzBounds)
				return;

			UpdateGridHeight(sender);
			CenterToScreen();

			_needCalculateHorzBounds = false;
		}

		private void XGView_RowCellCustomDrawEvent(object sender, RowCellCustomDrawEventArgs e)
		{
			GridView gridView = (GridView)sender;

			int parentRowHandle = gridView.GetParentRowHandle(e.RowHandle);
			int childRowCount = gridView.GetChildRowCount(parentRowHandle);

			if (gridView.GetChildRowHandle(parentRowHandle, childRowCount - 1) != e.RowHandle)
				return;

			e.DefaultDraw();

			int bottom = e.Bounds.Y + e.Bounds.Height;

			e.Graphics.DrawLine(_borderPen, e.Bounds.X, bottom, e.Bounds.X + e.Bounds.Width + 1, bottom);

			e.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RemoteSupportPanel));
			this.emptySpaceItem1 = new EmptySpaceItem();
			this._lblInfo = new LabelControl();
			this.Tv = new SimpleButton();
			this.Aa = new SimpleButton();
			this._pbLogo = new PictureBox();
			this._buttonsPanel = new PanelControl();
			this._infoGrid = new GridControl();
			this.XGView = new GridView();
			this._groupColumn = new GridColumn();
			this._devNameColumn = new GridColumn();
			this._infoColumn = new GridColumn();
			this._riPictureEdit = new RepositoryItemPictureEdit();
			this._riHyperLink_Email = new RepositoryItemHyperLinkEdit();
			this._riMemoEdit = new RepositoryItemMemoEdit();
			((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((ISupportInitialize)(this._pbLogo)).BeginInit();
			((ISupportInitialize)(this._buttonsPanel)).BeginInit();
			this._buttonsPanel.SuspendLayout();
			((ISupportInitialize)(this._infoGrid)).BeginInit();
			((ISupportInitialize)(this.XGView)).BeginInit();
			((ISupportInitialize)(this._riPictureEdit)).BeginInit();
			((ISupportInitialize)(this._riHyperLink_Email)).BeginInit();
			((ISupportInitialize)(this._riMemoEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new Point(135, 289);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new Size(356, 26);
			this.emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// _lblInfo
			// 
			this._lblInfo.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this._lblInfo.Appearance.ForeColor = Color.Black;
			this._lblInfo.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this._lblInfo.AutoSizeMode = LabelAutoSizeMode.None;
			this._lblInfo.Dock = DockStyle.Top;
			this._lblInfo.Location = new Point(0, 310);
			this._lblInfo.Name = "_lblInfo";
			this._lblInfo.Size = new Size(350, 20);
			this._lblInfo.TabIndex = 5;
			this._lblInfo.Text = "Программа удалённого доступа";
			// 
			// Tv
			// 
			this.Tv.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.Tv.Appearance.BackColor = Color.White;
			this.Tv.Appearance.Options.UseBackColor = true;
			this.Tv.ButtonStyle = BorderStyles.UltraFlat;
			this.Tv.Image = Resources.AGSupportTV_160x54;
			this.Tv.Location = new Point(7, 7);
			this.Tv.Margin = new Padding(0);
			this.Tv.Name = "Tv";
			this.Tv.Size = new Size(160, 54);
			this.Tv.TabIndex = 1;
			this.Tv.Click += new EventHandler(this.Tv_ButtonClick);
			// 
			// Aa
			// 
			this.Aa.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.Aa.Appearance.BackColor = Color.White;
			this.Aa.Appearance.Options.UseBackColor = true;
			this.Aa.AutoSize = true;
			this.Aa.ButtonStyle = BorderStyles.UltraFlat;
			this.Aa.Image = Resources.AGSupportAA_160x54;
			this.Aa.Location = new Point(181, 8);
			this.Aa.Margin = new Padding(0);
			this.Aa.Name = "Aa";
			this.Aa.Size = new Size(160, 54);
			this.Aa.TabIndex = 4;
			this.Aa.Click += new EventHandler(this.Aa_ButtonClick);
			// 
			// _pbLogo
			// 
			this._pbLogo.Dock = DockStyle.Top;
			this._pbLogo.Location = new Point(0, 0);
			this._pbLogo.Margin = new Padding(0);
			this._pbLogo.Name = "_pbLogo";
			this._pbLogo.Size = new Size(350, 110);
			this._pbLogo.TabIndex = 8;
			this._pbLogo.TabStop = false;
			// 
			// _buttonsPanel
			// 
			this._buttonsPanel.Appearance.BackColor = Color.White;
			this._buttonsPanel.Appearance.Options.UseBackColor = true;
			this._buttonsPanel.BorderStyle = BorderStyles.NoBorder;
			this._buttonsPanel.Controls.Add(this.Tv);
			this._buttonsPanel.Controls.Add(this.Aa);
			this._buttonsPanel.Dock = DockStyle.Top;
			this._buttonsPanel.Location = new Point(0, 330);
			this._buttonsPanel.Name = "_buttonsPanel";
			this._buttonsPanel.Size = new Size(350, 68);
			this._buttonsPanel.TabIndex = 13;
			// 
			// _infoGrid
			// 
			this._infoGrid.Dock = DockStyle.Top;
			this._infoGrid.Location = new Point(0, 110);
			this._infoGrid.MainView = this.XGView;
			this._infoGrid.Name = "_infoGrid";
			this._infoGrid.RepositoryItems.AddRange(new RepositoryItem[] {
				this._riPictureEdit,
				this._riHyperLink_Email,
				this._riMemoEdit});
			this._infoGrid.Size = new Size(350, 200);
			this._infoGrid.TabIndex = 14;
			this._infoGrid.ViewCollection.AddRange(new BaseView[] {
				this.XGView});
			// 
			// XGView
			// 
			this.XGView.Appearance.Empty.BackColor = Color.White;
			this.XGView.Appearance.Empty.Options.UseBackColor = true;
			this.XGView.Appearance.FocusedRow.BackColor = Color.White;
			this.XGView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.XGView.Appearance.Row.BackColor = Color.White;
			this.XGView.Appearance.Row.Options.UseBackColor = true;
			this.XGView.AppearancePrint.Row.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.XGView.AppearancePrint.Row.Options.UseFont = true;
			this.XGView.BorderStyle = BorderStyles.NoBorder;
			this.XGView.Columns.AddRange(new GridColumn[] {
				this._groupColumn,
				this._devNameColumn,
				this._infoColumn});
			this.XGView.FocusRectStyle = DrawFocusRectStyle.None;
			this.XGView.GridControl = this._infoGrid;
			this.XGView.GroupCount = 1;
			this.XGView.GroupFormat = "{1}";
			this.XGView.GroupRowHeight = 20;
			this.XGView.LevelIndent = 0;
			this.XGView.Name = "XGView";
			this.XGView.OptionsBehavior.AutoExpandAllGroups = true;
			this.XGView.OptionsBehavior.ReadOnly = true;
			this.XGView.OptionsCustomization.AllowColumnMoving = false;
			this.XGView.OptionsCustomization.AllowFilter = false;
			this.XGView.OptionsCustomization.AllowGroup = false;
			this.XGView.OptionsCustomization.AllowQuickHideColumns = false;
			this.XGView.OptionsView.AllowCellMerge = true;
			this.XGView.OptionsView.AllowHtmlDrawGroups = false;
			this.XGView.OptionsView.RowAutoHeight = true;
			this.XGView.OptionsView.ShowColumnHeaders = false;
			this.XGView.OptionsView.ShowGroupPanel = false;
			this.XGView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			this.XGView.OptionsView.ShowIndicator = false;
			this.XGView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.XGView.SortInfo.AddRange(new GridColumnSortInfo[] {
				new GridColumnSortInfo(this._groupColumn, ColumnSortOrder.Ascending)});
			this.XGView.VertScrollVisibility = ScrollVisibility.Never;
			this.XGView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.XGView_RowCellCustomDrawEvent);
			this.XGView.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(this.XGView_RowObjectCustomDrawEvent);
			this.XGView.RowStyle += new RowStyleEventHandler(this.XGView_RowStyle);
			this.XGView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.XGView_CustomRowCellEdit);
			this.XGView.BeforeLeaveRow += new RowAllowEventHandler(this.XGView_RowAllowEvent);
			this.XGView.CustomColumnSort += new CustomColumnSortEventHandler(this.XGridColumn_CustomColumnSort);
			this.XGView.ShowingEditor += new CancelEventHandler(this.XGView_ShowingEditor);
			this.XGView.DataSourceChanged += new EventHandler(this.TV_View_OnDataSourceChanged);
			// 
			// _groupColumn
			// 
			this._groupColumn.FieldName = "Group";
			this._groupColumn.Name = "_groupColumn";
			// 
			// _devNameColumn
			// 
			this._devNameColumn.AppearanceCell.BackColor = Color.White;
			this._devNameColumn.AppearanceCell.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this._devNameColumn.AppearanceCell.Options.UseBackColor = true;
			this._devNameColumn.AppearanceCell.Options.UseFont = true;
			this._devNameColumn.AppearanceCell.Options.UseTextOptions = true;
			this._devNameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			this._devNameColumn.FieldName = "Name";
			this._devNameColumn.Name = "_devNameColumn";
			this._devNameColumn.OptionsColumn.AllowEdit = false;
			this._devNameColumn.OptionsColumn.FixedWidth = true;
			this._devNameColumn.Visible = true;
			this._devNameColumn.VisibleIndex = 0;
			this._devNameColumn.Width = 110;
			// 
			// _infoColumn
			// 
			this._infoColumn.AppearanceCell.BackColor = Color.White;
			this._infoColumn.AppearanceCell.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this._infoColumn.AppearanceCell.Options.UseBackColor = true;
			this._infoColumn.AppearanceCell.Options.UseFont = true;
			this._infoColumn.AppearanceCell.Options.UseTextOptions = true;
			this._infoColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
			this._infoColumn.FieldName = "Value";
			this._infoColumn.Name = "_infoColumn";
			this._infoColumn.Visible = true;
			this._infoColumn.VisibleIndex = 1;
			// 
			// _riPictureEdit
			// 
			this._riPictureEdit.Name = "_riPictureEdit";
			// 
			// _riHyperLink_Email
			// 
			this._riHyperLink_Email.AutoHeight = false;
			this._riHyperLink_Email.ReadOnly = true;
			this._riHyperLink_Email.Name = "_riHyperLink_Email";
			this._riHyperLink_Email.SingleClick = true;
			this._riHyperLink_Email.UseReadOnlyAppearance = false;
			this._riHyperLink_Email.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.XGView_CustomDisplayText);
			// 
			// _riMemoEdit
			// 
			this._riMemoEdit.Name = "_riMemoEdit";
			// 
			// RemoteSupportPanel
			// 
			this.Appearance.BackColor = Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(350, 400);
			this.Controls.Add(this._buttonsPanel);
			this.Controls.Add(this._lblInfo);
			this.Controls.Add(this._infoGrid);
			this.Controls.Add(this._pbLogo);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "RemoteSupportPanel";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Удалённая поддержка";
			((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((ISupportInitialize)(this._pbLogo)).EndInit();
			((ISupportInitialize)(this._buttonsPanel)).EndInit();
			this._buttonsPanel.ResumeLayout(false);
			this._buttonsPanel.PerformLayout();
			((ISupportInitialize)(this._infoGrid)).EndInit();
			((ISupportInitialize)(this.XGView)).EndInit();
			((ISupportInitialize)(this._riPictureEdit)).EndInit();
			((ISupportInitialize)(this._riHyperLink_Email)).EndInit();
			((ISupportInitialize)(this._riMemoEdit)).EndInit();
			this.ResumeLayout(false);
		}

#endif
		private class SupportDownload
		{
			private readonly Uri _downloadUri;

			private readonly Uri _versionUri;

			public SupportDownload(Uri downloadUri, Uri versionUri)
			{
				_downloadUri = downloadUri;
				_versionUri = versionUri;
			}

			public Uri DownloadUri
			{
				get { return _downloadUri; }
			}

			public Uri VersionUri
			{
				get { return _versionUri; }
			}
		}
	}
}
