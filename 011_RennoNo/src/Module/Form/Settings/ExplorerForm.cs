/*
 * Hosts a grid-based explorer of servers, users, devices, folders and files, with history buttons,
 * a view-style picker and file-loading feedback. Init must run first: it checks and stores the
 * injected services, fills every image collection from resource icons, caches device descriptions,
 * and subscribes to file-loading and server-list events. The Load handler then builds the lists
 * and the file-size status editor, and sets menu captions from the translatable strings.
 * Collection events can arrive on any thread. Each handler first re-invokes itself on the UI
 * thread. It then updates the progress bar, the refresh button, error messages or the list-change
 * helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using RennoNo.Controls;
using RennoNo.Module.Form.ExplorerItems;
using RennoNo.Module.Loading;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraLayout;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.Module.Form.Settings
{
	public sealed partial class ExplorerForm : ModuleControl
	{
		#region Constants

		private const int _historyButtonCount = 3;
		/// <summary>
		/// Names under which each image is added to the image collections and looked up through
		/// imageIndexes by GetImageIndex.
		/// </summary>
		private const string _imageNameServers = "serverlist";
		private const string _imageNameServer = "server";
		private const string _imageNameUser = "user";
		private const string _imageNameDevice = "device";
		private const string _imageNameFolder = "folder";
		private const string _imageNameFile = "file";
		private const string _imageNameTick = "tick";
		private const string _imageNameWarning = "warning";
		private const string _imageNameStatusRed = "statusred";
		private const string _imageNameStatusGreen = "statusgreen";
		private const string _imageNameStatusGrey = "statusgrey";
		/// <summary>
		/// Matches the three status icons (red, green, grey) that PopulateImageLists adds to
		/// iclStatus.
		/// </summary>
		private const int _statusImageCount = 3;
		private const int _minimumColumnWidth = 50;
		private const int _defaultColumnWidth = 50;

		#endregion


		#region Fields

		/// <summary>
		/// Services and data supplied through Init; the constructor that takes no arguments leaves
		/// them all null until Init is called.
		/// </summary>
		private IZennoDor shellProvider;
		private FileLoadingTaskNameFormats fileLoadingTaskNameFormats;
		private IFileLoadingTaskProvider fileLoadingTaskProvider;
		private IFileProvider fileProvider;
		private ILoadedFileHandler fileHandler;
		private IDirectoryLocker directoryLocker;
		private IPhotoProvider photoProvider;
		private IPhotoDirectoryLocker photoDirectoryLocker;
		private ServerDeviceProvider serverDeviceProvider;
		private List<Server> servers;
		private LoadingSettingsForm loadingSettingsForm;
		/// <summary>
		/// Device identifier to description; stays null when the shell provider is absent or yields
		/// no described devices.
		/// </summary>
		private Dictionary<int, string> deviceDescriptionsCache;
		/// <summary>
		/// Fallback values read by DisallowDownloadOldData and AgeOfOldData when
		/// loadingSettingsForm is null or not yet initialised.
		/// </summary>
		private bool _disallowDownloadOldData;
		private int _ageOfOldData;
		private string translatedModuleName;

		private IContainer components;
		private BreadCrumbEdit breadCrumbEdit;
		private GridControl grdcExplorerView;
		private SimpleButton sbtnListUp;
		private SimpleButton sbtnListBack;
		private SimpleButton sbtnListForward;
		private LookUpEdit cmbxExplorerStyle;
		private ImageCollection iclImagesExtraLarge;
		private ImageCollection iclImagesLarge;
		private ImageCollection iclImagesMedium;
		private ImageCollection iclImages;
		private PopupMenu popup;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private CustomGridView grdvTable;
		private GridColumn gridColumn1;
		private GridColumn gridColumn2;
		private CustomBarButtonItem customBarButtonItem1;
		private CustomBarButtonItem customBarButtonItem2;
		private SimpleButton sbtnRefresh;
		private GridColumn gridColumn3;
		private RepositoryItemDateEdit repositoryItemDateEdit;
		private CustomBarButtonItem customBarButtonItem3;
		private CustomBarButtonItem customBarButtonItem4;
		private CustomBarButtonItem customBarButtonItem5;
		private LayoutControl layoutControl;
		private LayoutControlGroup layoutControlGroup;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem3;
		private LayoutControlItem layoutControlItem4;
		private LayoutControlItem layoutControlItem5;
		private LayoutControlItem layoutControlItem6;
		private LayoutControlItem layoutControlItem7;
		private GridColumn gridColumn4;
		private GridColumn gridColumn5;
		private GridColumn gridColumn6;
		private CustomBarButtonItem customBarButtonItem6;
		private WinExplorerView exlvwWindowsView;
		private MarqueeProgressBarControl marqueeProgressBarControl1;
		private LayoutControlItem layoutControlItem8;
		private ImageCollection imageCollection1;
		private GridColumn gridColumn7;
		private GridColumn gridColumn8;
		private SimpleButton simpleButton1;
		private SimpleButton simpleButton2;
		private LayoutControlItem layoutControlItem9;
		private LayoutControlItem layoutControlItem10;
		private RepositoryItemImageComboBox repositoryItemFileSizeStatus;
		private CustomBarCheckItem customBarCheckItem1;
		private EmptySpaceItem emptySpaceItem1;
		private EmptySpaceItem emptySpaceItem2;
		private ImageCollection iclStatus;
		private CustomBarButtonItem customBarButtonItem7;
		private DropDownButton dropDownButton1;
		private LayoutControlItem layoutControlItem11;
		private PopupMenu popupMenu2;
		private BarButtonItem bbiForAll1;
		private BarButtonItem bbiForAll2;
		private BarButtonItem bbiForAll3;
		private BarButtonItem bbiForAll4;
		private BarButtonItem bbiForUnauthenticated1;
		private BarButtonItem bbiForAuthenticated1;
		private BarButtonItem bbiForAuthenticated2;
		private BarButtonItem bbiForUnauthenticated2;
		private BarManager barManager1;
		private ImageCollection iclDataLoader;
		private BarSubItem barSubItem1;
		private BarSubItem barSubItem2;
		private BarSubItem barSubItem3;
		private BarSubItem barSubItem4;
		private BarSubItem barSubItem5;
		private BarSubItem barSubItem6;
		private CustomBarButtonItem customBarButtonItem8;

		/// <summary>
		/// Public user-visible texts marked for translation; the values shown here are the English
		/// defaults.
		/// </summary>
		[Translatable]
		public string str_Servers = "Servers";
		[Translatable]
		public string str_ListIsEmpty = "The list is empty";
		[Translatable]
		public string str_Loading = "Loading...";
		[Translatable]
		public string str_RemoveItemsCaption = "Remove items";
		[Translatable]
		public string str_RemoveItemsQuestion = "Remove the selected items?";
		[Translatable]
		public string str_ForAll = "For all";
		[Translatable]
		public string str_ForAuthenticated = "For authenticated users";
		[Translatable]
		public string str_ForUnauthenticated = "For unauthenticated users";
		/// <summary>
		/// Pairs each explorer view style with its caption; eight entries ordered from extra large
		/// icons to table, and SelectedViewStyleIndex clamps to this count.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] listOfStyles = new LookUpEditItem[]
		{
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.ExtraLarge), "Extra large icons"),
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Large), "Large icons"),
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Medium), "Medium icons"),
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Small), "Small icons"),
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Content), "Content"),
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.List), "List"),
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Tiles), "Tiles"),
			new LookUpEditItem(ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Table), "Table")
		};
		/// <summary>
		/// {0} receives the active device server's address, which becomes empty text when no server
		/// is found.
		/// </summary>
		[Translatable]
		public string str_CannotConnectToServer = "Cannot connect to server {0}.";
		[Translatable]
		public string str_AuthError = "Authentication error.";
		/// <summary>
		/// {0} receives the exception message; used when the error is not one of the recognised
		/// server error codes.
		/// </summary>
		[Translatable]
		public string str_UnknownError = "An unknown error has occurred." + Environment.NewLine + "{0}";
		[Translatable]
		public string str_FileSizeStatusDefault = "Not checked";
		[Translatable]
		public string str_FileSizeStatusDifferent = "Sizes differ";
		[Translatable]
		public string str_FileSizeStatusSame = "Sizes match";

		/// <summary>
		/// Root item for the server list; its Name is set to str_Servers in the Load handler, after
		/// translation can have changed it.
		/// </summary>
		private readonly ServersRootItem serversRoot = new ServersRootItem();
		/// <summary>
		/// Image name to index within a collection; GetImageIndex returns -1 for a missing or null
		/// name.
		/// </summary>
		private readonly Dictionary<string, int> imageIndexes = new Dictionary<string, int>();

		private static readonly IComparer<string> primaryComparer = new NaturalStringComparer();
		private static readonly IComparer<string> secondaryComparer = new NaturalStringComparer();
		/// <summary>
		/// Draws paths on one line, trimming the middle with an ellipsis so the start and end of a
		/// long path stay visible.
		/// </summary>
		private static readonly StringFormat pathStringFormat = new StringFormat { FormatFlags = StringFormatFlags.NoWrap, Trimming = StringTrimming.EllipsisPath };

		#endregion


		/// <summary>
		/// Builds only the designer components; Init has to be called afterwards before the form is
		/// usable.
		/// </summary>
		public ExplorerForm()
		{
			InitializeComponent();
		}

		public ExplorerForm(IZennoDor shellProvider,
			FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IFileLoadingTaskProvider fileLoadingTaskProvider,
			IFileProvider fileProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker,
			IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker,
			ServerDeviceProvider serverDeviceProvider, List<Server> servers, LoadingSettingsForm loadingSettingsForm) : this()
		{
			// In design mode no services exist, so initialisation is skipped and only the designer
			// components are built.
			if (DesignMode) return;

			Init(shellProvider, fileLoadingTaskNameFormats, fileLoadingTaskProvider, fileProvider, fileHandler, directoryLocker, photoProvider, photoDirectoryLocker, serverDeviceProvider, servers, loadingSettingsForm);
		}


		#region Properties


		#region TranslatedModuleName

		public string TranslatedModuleName
		{
			get { return translatedModuleName; }
			set { translatedModuleName = value; }
		}

		#endregion


		#region SelectedViewStyleIndex

		private int SelectedViewStyleIndex
		{
			get { return cmbxExplorerStyle.ItemIndex; }
			set
			{
				// Clamps into the data source range, e.g. with eight styles -2 becomes 0 and 10
				// becomes 7, and assigns only when the index really changes.
				int listLast = ((IList)cmbxExplorerStyle.Properties.DataSource).Count;
				value = value >= 0 ? value : 0;
				value = value < listLast ? value : listLast - 1;

				if (cmbxExplorerStyle.ItemIndex != value)
				{
					cmbxExplorerStyle.ItemIndex = value;
				}
			}
		}

		#endregion


		#region FilesDataCollection

		private IDirectoryCollection FilesDataCollection
		{
			// Null whenever the grid's data source is not a directory collection, for example
			// before any list has been bound.
			get { return grdcExplorerView.DataSource as IDirectoryCollection; }
		}

		#endregion


		#region SelectedView

		private ColumnView SelectedView
		{
			// The cast throws if the grid's main view is ever not a column view.
			get { return (ColumnView)grdcExplorerView.MainView; }
		}

		#endregion


		#region IsFilterEditorFocused

		/// <summary>
		/// Indicates whether the filter row or the find panel of the table view has focus.
		/// </summary>
		private bool IsFilterEditorFocused
		{
			get
			{
				// True only when the table view has focus and either its focused row is the filter
				// row or its find panel is focused; any other view gives false.
				if (grdvTable.IsFocusedView)
				{
					if (!grdvTable.IsFilterRow(grdvTable.FocusedRowHandle))
					{
						return grdvTable.IsFindPanelFocused;
					}

					return true;
				}

				return false;
			}
		}

		#endregion


		#region SelectedRows

		/// <summary>
		/// Array of handles of currently selected rows in the currently selected view.
		/// </summary>
		private int[] SelectedRows
		{
			get { return SelectedView.GetSelectedRows(); }
		}

		#endregion


		#region CurrentSelection

		/// <summary>
		/// Provides a list of selected row items.
		/// </summary>
		private IEnumerable<Directory> CurrentSelection
		{
			// Evaluated lazily, so it reflects the selection at the moment it is enumerated; the
			// cast throws if a selected row is not a Directory.
			get { return SelectedRows.Select(i => (Directory)SelectedView.GetRow(i)); }
		}

		#endregion


		#region LoadedFileHandlingSettings

		/// <summary>
		/// If <see cref="LoadingSettingsForm"/> is set and initialised, returns its value; otherwise returns the own value.
		/// </summary>
		private bool DisallowDownloadOldData
		{
			get
			{
				// The null-conditional compared with true treats both a missing form and an
				// uninitialised one as "use the own field".
				return loadingSettingsForm?.Initialized == true ? loadingSettingsForm.DisallowDownloadOldData : _disallowDownloadOldData;
			}
		}

		/// <summary>
		/// If <see cref="LoadingSettingsForm"/> is set and initialised, returns its value; otherwise returns the own value.
		/// </summary>
		private int AgeOfOldData
		{
			get
			{
				return loadingSettingsForm?.Initialized == true ? loadingSettingsForm.AgeOfOldData : _ageOfOldData;
			}
		}

		#endregion

		#endregion


		#region Methods


		#region Initialisers

		public void Init(IZennoDor shellProvider,
			FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IFileLoadingTaskProvider fileLoadingTaskProvider,
			IFileProvider fileProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker,
			IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker,
			ServerDeviceProvider serverDeviceProvider, List<Server> servers, LoadingSettingsForm loadingSettingsForm)
		{
			// shellProvider and loadingSettingsForm are not checked: a null shell provider yields
			// no device descriptions, and a null settings form makes the settings properties use
			// the own fields.
			if (fileLoadingTaskNameFormats == null) throw new ArgumentNullException(nameof(fileLoadingTaskNameFormats));
			if (fileLoadingTaskProvider == null) throw new ArgumentNullException(nameof(fileLoadingTaskProvider));
			if (fileProvider == null) throw new ArgumentNullException(nameof(fileProvider));
			if (fileHandler == null) throw new ArgumentNullException(nameof(fileHandler));
			if (directoryLocker == null) throw new ArgumentNullException(nameof(directoryLocker));
			if (photoProvider == null) throw new ArgumentNullException(nameof(photoProvider));
			if (photoDirectoryLocker == null) throw new ArgumentNullException(nameof(photoDirectoryLocker));
			if (serverDeviceProvider == null) throw new ArgumentNullException(nameof(serverDeviceProvider));
			if (servers == null) throw new ArgumentNullException(nameof(servers));

			this.shellProvider = shellProvider;
			this.fileLoadingTaskNameFormats = fileLoadingTaskNameFormats;
			this.fileLoadingTaskProvider = fileLoadingTaskProvider;
			this.fileProvider = fileProvider;
			this.fileHandler = fileHandler;
			this.directoryLocker = directoryLocker;
			this.photoProvider = photoProvider;
			this.photoDirectoryLocker = photoDirectoryLocker;
			this.serverDeviceProvider = serverDeviceProvider;
			this.servers = servers;
			this.loadingSettingsForm = loadingSettingsForm;

			// Only the extra large collection is assigned here; the other collections and the view
			// styles are set up by InitialiseViewStyles.
			exlvwWindowsView.ExtraLargeImages = iclImagesExtraLarge;

			// Image lists are filled before the view styles and tooltips are set up, and device
			// descriptions are read once here and not refreshed later.
			PopulateImageLists();
			InitialiseViewStyles();
			InitialiseToolTips();

			deviceDescriptionsCache = GetDeviceDescriptions();

			// Loading progress, completed files and server list changes are all reported through
			// these events, which may be raised off the UI thread.
			fileLoadingTaskProvider.FileLoadingProgress += FileLoadingProgress;
			fileLoadingTaskProvider.FileLoaded += FileLoaded;

			serverDeviceProvider.ServerListChanged += ServerDeviceProviderServerListChanged;
		}

		private void PopulateImageLists()
		{
			// Each of the four size collections gets the same eleven images in the same order,
			// each at its own ImageSize, so one image index is valid in all of them.
			foreach (var list in new[] { iclImagesExtraLarge, iclImagesLarge, iclImagesMedium, iclImages })
			{
				PopulateImageList(list);
			}

			// The status collection holds only the red, green and grey status icons, rendered at
			// its own size.
			Size size = iclStatus.ImageSize;
			iclStatus.AddImage(new Icon(Resources.ExplorerStatusRed, size).ToBitmap(), _imageNameStatusRed);
			iclStatus.AddImage(new Icon(Resources.ExplorerStatusGreen, size).ToBitmap(), _imageNameStatusGreen);
			iclStatus.AddImage(new Icon(Resources.ExplorerStatusGrey, size).ToBitmap(), _imageNameStatusGrey);

			PopulateExtraImageLists();
		}

		private void PopulateExtraImageLists()
		{
			// Builds six images in this order: server, server with tick, server with cross, user,
			// user with tick, user with cross, giving indexes 0 to 5.
			ImageCollection list = iclDataLoader;

			Size size = list.ImageSize;
			Bitmap server = new Icon(Resources.ExplorerServer, size).ToBitmap();
			Bitmap user = new Icon(Resources.ExplorerUser, size).ToBitmap();
			Bitmap tick = new Icon(Resources.ExplorerTick, size).ToBitmap();
			Bitmap cross = new Icon(Resources.ExplorerCross, size).ToBitmap();

			// Clones are drawn on so the plain server and user bitmaps stay unmarked; the tick or
			// cross is painted unscaled at the top-left corner.
			Bitmap sct = (Bitmap)server.Clone();
			Graphics.FromImage(sct).DrawImageUnscaled(tick, Point.Empty);
			Bitmap uct = (Bitmap)user.Clone();
			Graphics.FromImage(uct).DrawImageUnscaled(tick, Point.Empty);

			Bitmap scc = (Bitmap)server.Clone();
			Graphics.FromImage(scc).DrawImageUnscaled(cross, Point.Empty);
			Bitmap ucc = (Bitmap)user.Clone();
			Graphics.FromImage(ucc).DrawImageUnscaled(cross, Point.Empty);

			list.AddImage(server);
			list.AddImage(sct);
			list.AddImage(scc);
			list.AddImage(user);
			list.AddImage(uct);
			list.AddImage(ucc);
		}

		private void PopulateImageList(ImageCollection list)
		{
			Size size = list.ImageSize;
			// The index counts up with each added image, so the index recorded for a name is its
			// position: servers 0, server 1, up to grey status 10.
			int index = 0;

			list.AddImage(new Icon(Resources.ExplorerServers, size).ToBitmap(), _imageNameServers);
			AddSizesToImageNames(_imageNameServers, index++);

			list.AddImage(new Icon(Resources.ExplorerServer, size).ToBitmap(), _imageNameServer);
			AddSizesToImageNames(_imageNameServer, index++);

			list.AddImage(new Icon(Resources.ExplorerUser, size).ToBitmap(), _imageNameUser);
			AddSizesToImageNames(_imageNameUser, index++);

			list.AddImage(new Icon(Resources.ExplorerDevice, size).ToBitmap(), _imageNameDevice);
			AddSizesToImageNames(_imageNameDevice, index++);

			list.AddImage(new Icon(Resources.ExplorerFolder, size).ToBitmap(), _imageNameFolder);
			AddSizesToImageNames(_imageNameFolder, index++);

			list.AddImage(new Icon(Resources.ExplorerFile, size).ToBitmap(), _imageNameFile);
			AddSizesToImageNames(_imageNameFile, index++);

			list.AddImage(new Icon(Resources.ExplorerTick, size).ToBitmap(), _imageNameTick);
			AddSizesToImageNames(_imageNameTick, index++);

			list.AddImage(new Icon(Resources.ExplorerWarning, size).ToBitmap(), _imageNameWarning);
			AddSizesToImageNames(_imageNameWarning, index++);

			list.AddImage(new Icon(Resources.ExplorerStatusRed, size).ToBitmap(), _imageNameStatusRed);
			AddSizesToImageNames(_imageNameStatusRed, index++);

			list.AddImage(new Icon(Resources.ExplorerStatusGreen, size).ToBitmap(), _imageNameStatusGreen);
			AddSizesToImageNames(_imageNameStatusGreen, index++);

			list.AddImage(new Icon(Resources.ExplorerStatusGrey, size).ToBitmap(), _imageNameStatusGrey);
			AddSizesToImageNames(_imageNameStatusGrey, index++);
		}

		private void InitialiseFileSizeStatusComboBox()
		{
			string text;

			// Each text falls back to the enum name when TryGetFileSizeStatusText has no
			// translation. This first entry carries a null value, so a cell with no status still
			// shows the untested text and the grey image.
			if (!TryGetFileSizeStatusText(FileSizeStatus.UNTESTED_FILE, out text))
			{
				text = FileSizeStatus.UNTESTED_FILE.ToString();
			}
			repositoryItemFileSizeStatus.Items.Add(text, null, GetImageIndex(_imageNameStatusGrey));

			FileSizeStatus fss = FileSizeStatus.UNTESTED_FILE;
			if (!TryGetFileSizeStatusText(fss, out text))
			{
				text = fss.ToString();
			}
			// Untested maps to grey, differing sizes to red and matching sizes to green; the image
			// indexes come from imageIndexes, so the image lists must already be filled.
			repositoryItemFileSizeStatus.Items.Add(text, fss, GetImageIndex(_imageNameStatusGrey));

			fss = FileSizeStatus.FILE_SIZES_DIFFER;
			if (!TryGetFileSizeStatusText(fss, out text))
			{
				text = fss.ToString();
			}
			repositoryItemFileSizeStatus.Items.Add(text, fss, GetImageIndex(_imageNameStatusRed));

			fss = FileSizeStatus.FILE_SIZES_SAME;
			if (!TryGetFileSizeStatusText(fss, out text))
			{
				text = fss.ToString();
			}
			int index = repositoryItemFileSizeStatus.Items.Add(text, fss, GetImageIndex(_imageNameStatusGreen));
		}

		private void InitialiseToolTips()
		{
			SimpleButton tooltip = sbtnListBack;
			// Appends the shortcut to the existing tooltip text, e.g. " (Alt+Left)" for the back
			// button and " (F5)" for refresh.
			tooltip.ToolTip = tooltip.ToolTip + string.Format(" ({0}+{1})", Keys.Alt, Keys.Left);

			tooltip = sbtnListForward;
			tooltip.ToolTip = tooltip.ToolTip + string.Format(" ({0}+{1})", Keys.Alt, Keys.Right);

			tooltip = sbtnListUp;
			tooltip.ToolTip = tooltip.ToolTip + string.Format(" ({0}+{1})", Keys.Alt, Keys.Up);

			tooltip = sbtnRefresh;
			tooltip.ToolTip = tooltip.ToolTip + string.Format(" ({0})", Keys.F5);
		}

		private Dictionary<int, string> GetDeviceDescriptions()
		{
			// Asks the shell provider for device nodes; a null provider gives null devices, and
			// the null propagates until the method returns null.
			GroupOrElementInfo[] devices = shellProvider?.GetElementNodes(ElementType.Device, default(Guid), true);

			// Keeps only nodes with an element id and a non-blank remark, and turns them into (id,
			// remark) pairs.
			var pairs = devices?
				.Where(info => info?.ElementId != null && string.IsNullOrWhiteSpace(info?.Remark) == false)
				.Select(item => new Tuple<int, string>((int)item.ElementId, item.Remark));
			pairs = pairs?.Where(pair => pair != null);

			IEnumerable<Tuple<int, string>> descriptions = pairs;

			if (descriptions == null)
				return null;

			Dictionary<int, string> cachedDict = new Dictionary<int, string>();
			foreach (var item in descriptions)
			{
				// When several devices share an id, the first remark seen is kept and later ones
				// are ignored.
				if (cachedDict.ContainsKey(item.Item1) == false)
					cachedDict.Add(item.Item1, item.Item2);
			}
			// An empty result is returned as null, so GetDeviceTypeFor only has to check for null.
			if (cachedDict.Any() == false)
				return null;

			return cachedDict;
		}


		#endregion


		#region Event Handlers


		private void ExplorerForm_Load(object sender, EventArgs e)
		{
			// The marquee bar takes the form's background colour so it blends in when idle.
			marqueeProgressBarControl1.BackColor = BackColor;
			serversRoot.Name = str_Servers;

			// Lists and the status editor depend on the image indexes that Init filled, so they
			// are built only at run time.
			if (!DesignMode)
			{
				InitialiseLists();
				InitialiseFileSizeStatusComboBox();
			}

			// Menu captions are set here from the translatable strings; one text is shared by
			// several menu items.
			bbiForAll1.Caption = bbiForAll2.Caption = bbiForAll3.Caption = bbiForAll4.Caption = str_ForAll;
			bbiForAuthenticated2.Caption = bbiForAuthenticated1.Caption = str_ForAuthenticated;
			bbiForUnauthenticated2.Caption = bbiForUnauthenticated1.Caption = str_ForUnauthenticated;
		}

		private void RefreshViewData(object sender, EventArgs e)
		{
			SelectedView.RefreshData();
		}

		private void ServerDeviceProviderServerListChanged(object sender, EventArgs e)
		{
			// BeginInvoke returns without waiting; the same handler then runs again on the UI
			// thread with the same arguments.
			if (InvokeRequired)
			{
				var invokeResult = BeginInvoke(new Action(delegate { ServerDeviceProviderServerListChanged(sender, e); }));
				return;
			}

			// Passes the currently bound collection, which is null when the grid holds no
			// directory collection.
			ServerListChanged(FilesDataCollection);
		}


		/// <summary>
		/// Retrieve a device description for a device with specified identifier.
		/// </summary>
		/// <param name="identifier">Device identifier.</param>
		/// <returns>Description or null if device is unknown.</returns>
		private string GetDeviceTypeFor(int identifier)
		{
			// Returns null both when no descriptions were cached and when the identifier is
			// unknown, because TryGetValue leaves value null on a miss.
			if (deviceDescriptionsCache == null) return null;

			string value;
			bool success = deviceDescriptionsCache.TryGetValue(identifier, out value);
			return value;
		}

		/// <summary>
		/// Retrieves an image index for an image with specified name.
		/// </summary>
		private int GetImageIndex(string imageName)
		{
			int value;
			return imageName != null && imageIndexes.TryGetValue(imageName, out value) ? value : -1;
		}

		private void OnRefreshExceptionOccurred(object sender, RefreshExceptionEventArgs e)
		{
			// Invoke waits for the UI thread. An InvalidOperationException is swallowed only while
			// the window handle does not exist, as before creation or after disposal; otherwise it
			// is rethrown.
			if (InvokeRequired)
			{
				try
				{
					var invokeResult = Invoke(new Action(delegate { OnRefreshExceptionOccurred(sender, e); }));
				}
				catch (InvalidOperationException)
				{
					if (IsHandleCreated)
						throw;
				}

				return;
			}

			// Starts with the generic message and replaces it for access-denied and
			// server-not-found loader errors.
			var text = string.Format(str_UnknownError, e.Exception.Message);

			if (e.Exception is DataLoaderException)
			{
				var dlex = (DataLoaderException)e.Exception;
				var code = dlex.ErrorCode;
				if (code == ServerErrorCode.ACCESS_DENIED)
				{
					text = str_AuthError;
				}
				else if (code == ServerErrorCode.SERVER_NOT_FOUND)
				{
					// Uses the address of the server behind the active device; if there is none,
					// the placeholder stays empty.
					text = string.Format(str_CannotConnectToServer, GetActiveDeviceServer()?.Address);
				}
			}

			var result = XtraMessageBox.Show(this, text, TranslatedModuleName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void OnRefreshStarted(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				try
				{
					var invokeResult = Invoke(new Action(delegate { OnRefreshStarted(sender, e); }));
				}
				catch (InvalidOperationException)
				{
					if (IsHandleCreated)
						throw;
				}

				return;
			}

			// Only directory collections are handled; any other sender is ignored.
			var dataCollection = sender as IDirectoryCollection;

			if (dataCollection == null) return;

			marqueeProgressBarControl1.Properties.Paused = false;
			// Unpaused, but stopped unless the sending collection is still loading.
			marqueeProgressBarControl1.Properties.Stopped = dataCollection.State != DirectoryCollectionState.Loading;

			// Switches the refresh button between image indexes 4 and 3, depending on whether the
			// bound collection (not the sender) is loading.
			sbtnRefresh.ImageIndex = FilesDataCollection.State == DirectoryCollectionState.Loading ? 4 : 3;

			// Repaints the grid so rows reflect the new loading state.
			grdcExplorerView.Refresh();
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				try
				{
					var invokeResult = Invoke(new Action(delegate { OnListChanged(sender, e); }));
				}
				catch (InvalidOperationException)
				{
					if (IsHandleCreated)
						throw;
				}

				return;
			}

			var dataCollection = sender as IDirectoryCollection;
			if (dataCollection == null) return;

			// Every list change first goes through server-list handling, whatever kind of
			// collection raised it.
			ServerListChanged(dataCollection, e);

			// Active-device handling runs only for device collections and for network collections
			// that are not the server list itself.
			if ((dataCollection is NetworkDirectoryCollection && !(dataCollection is ServersDirectoryCollection))
				|| dataCollection is DeviceDirectoryCollection)
			{
				ActiveDeviceChanged(dataCollection, e);
			}

			// Host data and the remove command are updated for every collection type, after the
			// server and device steps above.
			NetworkHostDataChanged(dataCollection, e);

			UpdateRemoveCommand(dataCollection, e);
		}


		#endregion


		#endregion
	}
}
