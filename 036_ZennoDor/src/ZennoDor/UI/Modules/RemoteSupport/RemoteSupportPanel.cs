/*
 * Shows a support window that lists a partner's contact details in a grid and launches one of two
 * remote-support programs, downloading them when needed. SetLogo starts the flow: LoadPartnerInfo
 * finds the server host for the current scheme and fetches a partner JSON file asynchronously.
 * OnPartnerFileDownloaded parses that file, and UpdateSupportProgs turns it into Info rows in
 * dataSource, which is bound to the grid. The grid's event handlers pick an editor for each cell,
 * draw separator lines, and resize and recenter the form to fit the rows. Each button goes through
 * UpdateSupportProg, which runs a current local copy or downloads a zip, extracts it through the
 * temp folder and starts it. The buttons stay disabled from the click until the launch finishes or
 * fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Modules.RemoteSupport;
using ZennoDor.UI.Properties;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Ionic.Zip;
using Newtonsoft.Json;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

#pragma warning disable CS1591

namespace ZennoDor.UI.Modules.RemoteSupport
{
#pragma warning disable CS1591
	public partial class RemoteSupportPanel : XtraForm
	{
		//Константы текущей продукции
		private const string appTeam = "AGSupportTV.exe";
		private const string appAnyDesk = "AGSupportAA.exe";
		private const string serverUrl = "http://support.example/soft/AGSupport/";
		private const string urlPartners = "http://support.example/soft/AGSupport/Partners";

		/// <summary>
		/// The public Str* fields start from Translations.Strs entries and carry [Translatable].
		/// They supply the labels written into grid rows and the titles of error message boxes.
		/// </summary>
		[Translatable]
		public string StrFileAccessError = Translations.Strs.EDF_20;

		[Translatable]
		public string StrDownloadingError = Translations.Strs.EDF_21;

		[Translatable]
		public string StrZipError = Translations.Strs.EDF_22;

		[Translatable]
		public string StrWorkingTimeHeader = Translations.Strs.EDF_30;

		[Translatable]
		public string StrWorkingTimeText = Translations.Strs.EDF_31;

		[Translatable]
		public string StrPhone = Translations.Strs.EDF_32;

		[Translatable]
		public string StrFax = Translations.Strs.EDF_33;

		[Translatable]
		public string StrSite = Translations.Strs.EDF_34;

		[Translatable]
		public string StrAddress = Translations.Strs.EDF_35;

		[Translatable]
		public string StrPartnerSupport = Translations.Strs.EDF_60;

		[Translatable]
		public string StrDevSupport = Translations.Strs.EDF_61;

		private static readonly Color ColorYellow = Color.FromArgb(0xFF, 0xCC, 0x00);
		/// <summary>
		/// Each UpdateLinks pairs the URI of the zipped program with the URI of a text file that
		/// holds its latest version string, which IsFileOutdated reads.
		/// </summary>
		private readonly UpdateLinks teamWebConfig = new UpdateLinks(new Uri(serverUrl + "61b35e2d-96bc-4737-9445-2a72dc64f83c/TeamViewerPortable/TeamViewerPortable.exe"), new Uri(serverUrl + "b55b539d-cc44-4e69-a40c-5006196caa72/TeamViewer/v.txt"));
		private readonly UpdateLinks anyDeskWebConfig = new UpdateLinks(new Uri(serverUrl + "2595dc6c-ac09-40f3-a138-4cb38f021b08/AnyDeskPortable/AnyDeskPortable.exe"), new Uri(serverUrl + "2a3f963f-6f8c-40c3-923f-b55357781ebb/AnyDesk/v.txt"));
		/// <summary>
		/// Downloaded programs are kept here and reused on later clicks, as long as IsFileOutdated
		/// does not report them stale.
		/// </summary>
		private readonly string shellSupportFolder;
		private readonly Font boldFont;
		private readonly string tempFolder = Path.GetTempPath();
		private readonly IServerInfoProvider serverInfoProvider;
		/// <summary>
		/// Rows are added straight to this bound list, so the grid only shows new rows after
		/// UpdateSupportProgs calls RefreshDataSource.
		/// </summary>
		private readonly List<Info> dataSource = new List<Info>();
		private readonly Pen rowSeparator = new Pen(ColorYellow, 0.5f);
		private readonly GarraTix.UI.IZennoDor shell = new ZennoDor.UI.Classes.ShellProvider();
		/// <summary>
		/// Set after each data load so that the next group-row paint resizes and recenters the form
		/// once, then is cleared.
		/// </summary>
		private bool updateRepositoryIcons = true;

		/// <summary>
		/// Passing true to Obsolete makes any call to this constructor a compile error, so callers
		/// must supply the folder and the provider.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public RemoteSupportPanel()
		{
			InitializeComponent();
		}

		public RemoteSupportPanel(string shellFolder, IServerInfoProvider serverInfoProvider)
		{
			// Must run first because the lines after it use the grid, columns and view it creates.
			InitializeComponent();
			this.serverInfoProvider = serverInfoProvider;
			gridControl.DataSource = dataSource;
			boldFont = new Font(grivView.Appearance.GroupFooter.Font.FontFamily, 9.75f, FontStyle.Bold);
			gcInformation.AppearanceCell.ForeColor = ColorYellow;
			gcLink.AppearanceCell.ForeColor = Color.White;
			gcInformation.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
			gcLink.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
			// All program paths are built under this subfolder of shellFolder. MoveFile creates it
			// on demand.
			shellSupportFolder = Path.Combine(shellFolder, "SupportInfo");
		}

		internal void SetLogo(string addr)
		{
			// Only the exact string "team" selects the first image; any other value, including
			// null, selects the other.
			pcbLogo.Image = addr == "team" ? Resources.wyc : Resources.wyb;
			LoadPartnerInfo();
			UpdateSupportProgs();
		}

		/// <summary>
		/// Builds every grid row from one partner file: a logo row, then addresses, work times,
		/// contacts and custom fields, in that order. The rows keep this order because
		/// GriVew_CustomColumnGroup does not reorder the groups.
		/// </summary>
		private void UpdateSupportProgs(PartnerFile content)
		{
			grivView.BeginUpdate();

			// This fallback bitmap is used whenever fetching or decoding the remote logo throws,
			// because the catch below swallows the error.
			Bitmap logo = Resources.wyw;
			try
			{
				string url = content.LogoUrl;
				if (!url.StartsWith("http://")) {
					if (!url.StartsWith("www.")) {
						if (!url.StartsWith("/")) {
							url = "/" + url;
						}

						url = serverUrl + url;
					}
				}

				var response = shell.ProxyProvider.CreateWebRequest(ProxyTarget.UpdateModule, url).GetResponse();

				using (response)
				{
					logo = GetImage(response.GetResponseStream());
				}
			}
			catch (Exception)
			{
				//Ignore
			}
			// The logo row stores a Bitmap, and GetLinkItem maps Bitmap cells to the picture
			// editor.
			dataSource.Add(new Info(logo, content.Name, StrPartnerSupport));

			UpdateSupportProgs(content.Addresses, StrAddress);
			UpdateSupportProgs(content.Worktimes, StrWorkingTimeHeader);

			// Each contact kind picks a label and, for four kinds, an icon name. Kinds without a
			// case fall to default and get an empty label.
			foreach (var contact in content.Contacts)
			{
				string name = string.Empty;
				string icon = string.Empty;
				switch (contact.Key)
				{
					case PartnerContactKind.Email:
						name = "- Email:";
						icon = "env.ico";
						break;
					case PartnerContactKind.Phone:
						name = StrPhone;
						icon = "phone2.ico";
						break;
					case PartnerContactKind.Fax:
						name = StrFax;
						icon = "faxico.ico";
						break;
					case PartnerContactKind.Skype:
						name = "- Skype:";
						icon = "skype.ico";
						break;
					case PartnerContactKind.Telegram:
						name = "- Telegram:";
						break;
					case PartnerContactKind.WhatsApp:
						name = "- WhatsApp:";
						break;
					case PartnerContactKind.Site:
						name = StrSite;
						break;
					case PartnerContactKind.Vk:
						name = "- VK:";
						break;
					case PartnerContactKind.Ok:
						name = "- OK:";
						break;
					case PartnerContactKind.Twitter:
						name = "- Twitter:";
						break;
					case PartnerContactKind.Youtube:
						name = "- YouTube:";
						break;
					default:
						name = string.Empty;
						icon = string.Empty;
						break;
				}
				// When an icon is set, the overload below prefixes it to each value, for example
				// "phone2.ico" plus the value.
				UpdateSupportProgs(contact.Value, name, icon);
			}

			foreach (var customeField in content.CustomFields)
			{
				UpdateSupportProgs(customeField.Value, customeField.Key);
			}

			// EndUpdate is called before RefreshDataSource so that the grid repaints once with all
			// the new rows.
			grivView.EndUpdate();

			gridControl.RefreshDataSource();

			// Re-arms the one-time resize in GriVew_CustomDrawGroupRow for the rows just added.
			updateRepositoryIcons = true;
		}

		/// <summary>
		/// The label goes only on the first value, followed by "\r\n", so a block of three phone
		/// numbers shows the label once and two blank labels after it. A null data array throws
		/// here, and OnPartnerFileDownloaded logs the exception.
		/// </summary>
		private void UpdateSupportProgs(string[] data, string name, string icon = null)
		{
			for (int i = 0; i < data.Length; i++)
			{
				dataSource.Add(new Info(i == 0 ? name + "\r\n" : string.Empty, string.IsNullOrWhiteSpace(icon) ? data[i] : icon + data[i], StrPartnerSupport));
			}
		}

		/// <summary>
		/// Keeps every group expanded; together with AutoExpandAllGroups and the hidden expand
		/// buttons, all rows stay visible.
		/// </summary>
		private void GriVew_GroupRowCollapsing(object? sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
		{
			e.Allow = false;
		}

		/// <summary>
		/// Fits the form to its content. The grid is sized to the height the view needs, with the
		/// form's client width and the screen's working-area height as limits, and the form height
		/// changes by the same amount.
		/// </summary>
		private void GetActualGroupHeight(object? sender)
		{
			var view = (GridView)sender;
			var vi = view.GetViewInfo();
			int prevControlHeight = view.GridControl.Height;
			var workingScreen = Screen.GetWorkingArea(this);
			int calcRealViewHeight = vi.CalcRealViewHeight(new Rectangle(0, 0, this.ClientSize.Width, workingScreen.Height), true);
			view.GridControl.Height = calcRealViewHeight;
			// Example: a grid that was 200 high and now needs 320 makes the form 120 taller, so
			// the other docked controls keep their sizes.
			this.Height = this.Height - prevControlHeight + calcRealViewHeight;
		}

		/// <summary>
		/// Shrinks an image to fit within 100x100 while keeping its aspect ratio. Images already
		/// within the limit are returned unchanged.
		/// </summary>
		private static Bitmap GetImage(Stream stream)
		{
			Bitmap map = new Bitmap(stream);

			int MAX_WIDTH = 100;
			int MAX_HEIGHT = 100;
			if (map.Width <= MAX_WIDTH && map.Height <= MAX_HEIGHT)
			{
				return map;
			}

			int newWidth;
			int newHeight;
			// This test is simply width >= height. A 400x200 image becomes 100x50; a 150x300 image
			// takes the else branch and becomes 50x100.
			if (map.Width * 100 >= 100 * map.Height)
			{
				newWidth = 100;
				newHeight = (int)Math.Round(100 * map.Height / (double)map.Width, MidpointRounding.AwayFromZero);
			}
			else
			{
				newHeight = 100;
				newWidth = (int)Math.Round(100 * map.Width / (double)map.Height, MidpointRounding.AwayFromZero);
			}

			Bitmap result = new Bitmap(newWidth, newHeight);

			Graphics g = Graphics.FromImage(result);
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.DrawImage(map, 0, 0, newWidth, newHeight);

			return result;
		}

		private void CmdTeamViewer_Click(object? sender, EventArgs e)
		{
			UpdateSupportProg(appTeam, teamWebConfig);
		}

		private void CmdAnyDesk_OnClick(object? sender, EventArgs e)
		{
			UpdateSupportProg(appAnyDesk, anyDeskWebConfig);
		}

		/// <summary>
		/// Disables both buttons first. The early-return path and the catch re-enable them, and on
		/// the download path OnSupportProgDownloaded re-enables them when it finishes.
		/// </summary>
		private void UpdateSupportProg(string fileName, UpdateLinks webConfig)
		{
			LockButtons(false);

			string progFilePath = Path.Combine(shellSupportFolder, fileName);
			// A local copy is reused only when it exists and its version is not lower than the
			// version on the server.
			if (File.Exists(progFilePath) && !IsFileOutdated(progFilePath, webConfig.VersionUri))
			{
				StartProcess(progFilePath);
				LockButtons(true);
				return;
			}

			try
			{
				// The download runs asynchronously, and its result arrives in
				// OnSupportProgDownloaded. Only exceptions raised while creating or starting the
				// download reach the catch below.
				using (WebClient webClient = shell.ProxyProvider.CreateWebClient(ProxyTarget.RemoteSupport))
				{
					webClient.DownloadDataCompleted += OnSupportProgDownloaded;
					webClient.DownloadDataAsync(webConfig.DownloadUri);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(this, ex.Message, StrDownloadingError);
				LockButtons(true);
			}
		}

		/// <summary>
		/// Returns true when the program should be downloaded again. If the remote version cannot
		/// be fetched or parsed, the method returns false so that the existing copy still runs. A
		/// local version that cannot be parsed counts as outdated.
		/// </summary>
		private bool IsFileOutdated(string filePath, Uri webLinkToFileVersion)
		{
			try
			{
				var fileVersionInfo = FileVersionInfo.GetVersionInfo(filePath);
				if (fileVersionInfo.FileVersion == null)
				{
					return true;
				}

				Version localVersion = new Version(fileVersionInfo.FileVersion);
				Version webVersion;
				try
				{
					webVersion = new Version(shell.ProxyProvider.CreateWebClient(ProxyTarget.UpdateModule).DownloadString(webLinkToFileVersion));
				}
				catch
				{
					return false;
				}

				// Versions compare part by part, so a local 15.1.0 against a remote 15.2.0 returns
				// true.
				return localVersion < webVersion;
			}
			catch
			{
				return true;
			}
		}

		/// <summary>
		/// Handles the finished program download: it shows the error message if the download
		/// failed, otherwise unpacks the archive and launches the program.
		/// </summary>
		private void OnSupportProgDownloaded(object? sender, System.Net.DownloadDataCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				XtraMessageBox.Show(this, e.Error.Message, StrDownloadingError);
				LockButtons(true);
				return;
			}

			try
			{
				string contentFilePath;
				string contentFileTempPath;
				try
				{
					using (var memoryStream = new MemoryStream(e.Result))
					using (var zip = ZipFile.Read(memoryStream))
					{
						// Only the first entry in the archive is used. An empty archive returns
						// quietly, and the finally block still re-enables the buttons.
						var content = zip.FirstOrDefault();
						if (content == null)
						{
							return;
						}

						// the entry's file name alone: folders in its name (or "..") would miss or leave both folders
						zip.FlattenFoldersOnExtract = true;
						content.Extract(tempFolder, ExtractExistingFileAction.OverwriteSilently);
						// The target path uses only the entry's file name, which matches the
						// flattened file placed in the temp folder.
						contentFilePath = Path.Combine(shellSupportFolder, Path.GetFileName(content.FileName));
						contentFileTempPath = Path.Combine(tempFolder, Path.GetFileName(content.FileName));
					}
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(this, ex.Message, StrZipError);
					return;
				}

				// If moving the file into the support folder fails, the program is started from
				// the temp folder instead.
				StartProcess(MoveFile(contentFileTempPath, contentFilePath) ? contentFilePath : contentFileTempPath);
			}
			finally
			{
				LockButtons(true);
			}
		}

		/// <summary>
		/// Replaces any existing file at the destination and moves the extracted file there,
		/// returning whether the move succeeded. Only UnauthorizedAccessException gets the fallback
		/// below; other exceptions pass to the caller.
		/// </summary>
		private bool MoveFile(string filePath, string filePathDestination)
		{
			try
			{
				if (!Directory.Exists(shellSupportFolder))
				{
					Directory.CreateDirectory(shellSupportFolder);
				}

				if (File.Exists(filePathDestination))
				{
					File.Delete(filePathDestination);
				}

				File.Move(filePath, filePathDestination);
				return true;
			}
			catch (UnauthorizedAccessException)
			{
				try
				{
					if (File.Exists(filePathDestination))
					{
						UACOperations.Delete(new[] { filePathDestination });
					}

					// The fallback counts as success only when UACOperations.Move reports
					// UACResult.Success. Any exception in the fallback gives false.
					return UACOperations.Move(filePath, filePathDestination) == UACResult.Success;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Launches the file through the shell. When IsAdmin returns true, it adds the "runas" verb
		/// to request elevation.
		/// </summary>
		private void StartProcess(string filePath)
		{
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo(filePath);
				// The shell must be used for the Verb property to take effect.
				psi.UseShellExecute = true;
				psi.WindowStyle = ProcessWindowStyle.Normal;

				if (IsAdmin(filePath))
				{
					psi.Verb = "runas";
				}

				Process.Start(psi);
			}
			catch (Win32Exception ex)
			{
				// A refused elevation prompt or a missing file raises Win32Exception, which is
				// shown here instead of propagating.
				XtraMessageBox.Show(this, ex.Message, StrFileAccessError);
			}
		}

		/// <summary>
		/// Returns true, meaning the launch will request elevation, unless some rule in the file's
		/// ACL for the current user or one of their groups includes Modify. It also returns true
		/// when the identity or the ACL cannot be read.
		/// </summary>
		private static bool IsAdmin(string file)
		{
			WindowsIdentity currentIdentity;
			try
			{
				currentIdentity = WindowsIdentity.GetCurrent();
			}
			catch (SecurityException ex)
			{
				GlobalSettings.LogError(Translations.Errs.EDF_02, ex);
				return true;
			}

			if (currentIdentity == null)
			{
				GlobalSettings.LogError(Translations.Errs.EDF_24);
				return true;
			}

			FileSecurity securityDescriptor;
			try
			{
				securityDescriptor = new FileInfo(file).GetAccessControl(AccessControlSections.Access);
			}
			catch (PlatformNotSupportedException ex)
			{
				GlobalSettings.LogError(Translations.Errs.EDF_02, ex);
				return true;
			}
			catch (UnauthorizedAccessException ex)
			{
				GlobalSettings.LogError(Translations.Errs.EDF_02, ex);
				return true;
			}
			catch (SystemException ex)
			{
				GlobalSettings.LogError(Translations.Errs.EDF_02, ex);
				return true;
			}

			// Both explicit and inherited rules are read, with identities resolved to NTAccount
			// names so they can be compared with the user and group names.
			var accessRules = securityDescriptor.GetAccessRules(true, true, typeof(NTAccount));

			bool hasRule = false;
			bool allow = true;

			foreach (FileSystemAccessRule rule in accessRules)
			{
				if (IsRuleForIdentity(rule, currentIdentity))
				{
					hasRule = true;
					// The first matching rule that includes Modify ends the loop with false, so
					// the file is started without elevation.
					if (rule.FileSystemRights.HasFlag(FileSystemRights.Modify))
					{
						allow = false;
						break;
					}
				}
			}

			if (!hasRule)
			{
				GlobalSettings.LogInfo(Translations.Msgs.EDF_02 + currentIdentity.Name + Translations.Msgs.EDF_04);
			}
			else if (allow)
			{
				GlobalSettings.LogInfo(Translations.Msgs.EDF_02 + currentIdentity.Name + Translations.Msgs.EDF_03);
			}

			return allow;
		}

		/// <summary>
		/// Compares names case-insensitively: first the user's own account name, then each group
		/// SID translated to an account name.
		/// </summary>
		private static bool IsRuleForIdentity(AuthorizationRule rule, WindowsIdentity wi)
		{
			bool same = rule.IdentityReference.Value.Equals(wi.Name, StringComparison.CurrentCultureIgnoreCase);
			if (same)
			{
				return true;
			}

			Type targetType = typeof(NTAccount);

			foreach (var x in wi.Groups)
			{
				string groupName = x.Translate(targetType).Value;
				if (rule.IdentityReference.Value.Equals(groupName, StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Passing false disables both buttons and passing true enables them, so a second download
		/// cannot start while one is running.
		/// </summary>
		private void LockButtons(bool enabled)
		{
			cmdTeamViewer.Enabled = enabled;
			cmdAnyDesk.Enabled = enabled;
		}

		/// <summary>
		/// Takes the host from the provider for the current scheme and falls back to
		/// SchemeServerInfoCrypt's stored data. If neither has a host, nothing loads and the grid
		/// stays empty.
		/// </summary>
		private void LoadPartnerInfo()
		{
			string? host = serverInfoProvider?.GetServerInfo(AppBootstrap.AppSettings.CurrentScheme.GUID)?.Host;
			if (host is null)
			{
				host = SchemeServerInfoCrypt.LoadDataFromFile(AppBootstrap.AppSettings.CurrentScheme.GUID)?.Host;
			}

			if (host is null)
				return;

			try
			{
				// The address is built from the host, so each server gets its own partner file.
				string partnerFileAddress = "https://partners.example/" + host + "/partner.json";
				using (var webClient = shell.ProxyProvider.CreateWebClient(ProxyTarget.UpdateModule))
				{
					webClient.DownloadDataCompleted += OnPartnerFileDownloaded;
					webClient.DownloadDataAsync(new Uri(partnerFileAddress));
				}
			}
			catch (Exception)
			{
				//Ignore
			}
		}

		/// <summary>
		/// Download errors and blank responses are ignored without a message. Deserialization or
		/// row-building failures are logged with Translations.Errs.EDF_04.
		/// </summary>
		private void OnPartnerFileDownloaded(object? sender, System.Net.DownloadDataCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				return;
			}

			using (var stream = new MemoryStream(e.Result))
			{
				string json = new StreamReader(stream).ReadToEnd();
				if (!string.IsNullOrWhiteSpace(json))
				{
					try
					{
						PartnerFile content = JsonConvert.DeserializeObject<PartnerFile>(json);
						UpdateSupportProgs(content);
					}
					catch (Exception ex)
					{
						GlobalSettings.LogError(Translations.Errs.EDF_04, ex);
					}
				}
			}
		}

		/// <summary>
		/// Picks each cell's editor from its value. Cells whose value is neither a Bitmap nor a
		/// non-blank string keep the column's default editor.
		/// </summary>
		private void GriVew_CustomRowCellEdit(object? sender, CustomRowCellEditEventArgs e)
		{
			e.RepositoryItem = GetLinkItem(e.CellValue);
			if (e.RepositoryItem == null)
			{
				return;
			}

			// These colours are set on the shared repository item, so they apply to every cell
			// that uses that item.
			e.RepositoryItem.Appearance.BackColor = Color.Black;
			e.RepositoryItem.Appearance.ForeColor = Color.White;
		}

		private void EscLink_CustomDisplayText(object? sender, CustomDisplayTextEventArgs e)
		{
			if (e.Value is not string value || string.IsNullOrWhiteSpace(value))
			{
				return;
			}

			e.DisplayText = value
				.Replace("http://", string.Empty)
				.Replace("https://", string.Empty)
				.Replace("www.", string.Empty)
				.Replace("telegram.me/", string.Empty)
				.Replace("vk.com/", string.Empty);
		}

		private DevExpress.XtraEditors.Repository.RepositoryItem GetLinkItem(object? cellValue)
		{
			if (cellValue is Bitmap)
			{
				return rpeImage;
			}

			// Если ссылка http то делаем ссылку кликабельной
			if (cellValue is string data)
			{
				if (string.IsNullOrWhiteSpace(data))
				{
					return null;
				}

				if (IsLink(data))
				{
					return escLink;
				}

				// Other non-blank strings use the memo editor, which together with RowAutoHeight
				// shows labels that end in "\r\n" over more than one line.
				return remWorkTime;
			}
			return null;
		}

		/// <summary>
		/// Prefix checks are case-sensitive and cover only the four listed starts.
		/// </summary>
		private static bool IsLink(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				return false;
			}

			return value.StartsWith("http://") || value.StartsWith("www.")
				|| value.StartsWith("telegram.me/") || value.StartsWith("vk.com/");
		}

		/// <summary>
		/// The editor opens only for focused string values that look like links or mention archive
		/// or executable extensions. For all other cells it is cancelled, which keeps plain text
		/// from being edited.
		/// </summary>
		private void GriVew_ShowingEditor(object? sender, CancelEventArgs e)
		{
			var data = ((GridView)sender).FocusedValue as string;
			if (data != null && (IsExeFile(data) || IsLink(data)))
			{
				return;
			}

			e.Cancel = true;
		}

		private static bool IsExeFile(string file)
		{
			return file.Contains(".exe") || file.Contains(".rar") || file.Contains(".zip") || file.Contains(".rar");
		}

		/// <summary>
		/// Each change in the row count refits the form to the grid.
		/// </summary>
		private void GriVew_RowCountChanged(object? sender, EventArgs e)
		{
			GetActualGroupHeight(sender);
		}

		/// <summary>
		/// Runs for each row and gives it a black background and white text.
		/// </summary>
		private void GriVew_RowStyle(object? sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
		{
			// Фиксим цвет таблицы
			e.Appearance.BackColor = Color.Black;
			e.Appearance.ForeColor = Color.White;
			e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
		}

		private void GriVew_CustomColumnGroup(object? sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
			// Отменяем сортировку, сохраняя последовательность групп, в которой они добавлялись
			e.Handled = true;
		}

		/// <summary>
		/// The bold font is applied on every paint, but the resize and recentering run only on the
		/// first group-row paint after a data load.
		/// </summary>
		private void GriVew_CustomDrawGroupRow(object? sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
		{
			//Бойльдное граппы
			e.Appearance.Font = boldFont;

			if (!updateRepositoryIcons)
				return;

			GetActualGroupHeight(sender);
			CenterToScreen();
			updateRepositoryIcons = false;
		}

		/// <summary>
		/// Draws a separator under a group's last child row only; with three children, only the row
		/// at child index 2 draws the line.
		/// </summary>
		private void GriVew_CustomDrawCell(object? sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			//Разделительная линия
			var v = (GridView)sender;
			int parentHandle = v.GetParentRowHandle(e.RowHandle);
			int childcount = v.GetChildRowCount(parentHandle);
			if (v.GetChildRowHandle(parentHandle, childcount - 1) != e.RowHandle)
			{
				return;
			}

			//Имитация рендера ячейки грида
			e.DefaultDraw();
			// Handled stops the grid from painting the cell again over the line.
			e.Handled = true;

			Rectangle r = e.Bounds;

			// The line is drawn at the bottom edge of the cell and spans its full width plus one
			// pixel.
			int yPoint = r.Y + r.Height;

			//Линия
			e.Graphics.DrawLine(rowSeparator, r.X, yPoint, r.X + r.Width + 1, yPoint);
		}

		/// <summary>
		/// Holds the immutable pair of download and version URIs for one program.
		/// </summary>
		private class UpdateLinks
		{
			private readonly Uri downloadUri;
			private readonly Uri versionUri;
			public Uri DownloadUri => downloadUri;
			public Uri VersionUri => versionUri;

			public UpdateLinks(Uri webAddress, Uri metaAddress)
			{
				downloadUri = webAddress;
				versionUri = metaAddress;
			}
		}
	}
#pragma warning restore CS1591
}
