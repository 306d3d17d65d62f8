/*
 * A module control that lets the user browse a grid of items (servers, users, devices and billing
 * entries) in a grid view or a Windows-Explorer-style view. Captions and the list of view styles
 * are public fields that can be replaced with translations. Construction builds the controls, then
 * Init stores the injected providers, fills the image collections, binds the style list and
 * subscribes to loading-progress, file-loaded and server-list events. Assigning DataSourceItems
 * swaps the grid's data source: it moves event subscriptions from the old collection to the new
 * one, picks which columns to show, and forces an initial refresh. Selection helpers turn the
 * current view's selected rows into ExplorerItem2 objects.
 */
using GarraTix;
using GarraTix.UI;
using RennoNo.Module.Settings;
using RennoNo.UI.Controls;
using RennoNo.UI.Module.Form.ExplorerItems;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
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
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using IZennoDor = GarraTix.UI.IZennoDor;

namespace RennoNo.UI.Module.Form.Settings
{
	public sealed partial class ExplorerForm : ModuleControl
	{
		/// <summary>
		/// These public string fields are marked Translatable and hold the user-visible captions.
		/// The values here are the English defaults.
		/// </summary>
		[Translatable]
		public string str_Servers = "Servers";
		[Translatable]
		public string str_ListIsEmpty = "List is empty";
		[Translatable]
		public string str_Loading = "Loading...";
		[Translatable]
		public string str_RemoveItemsCaption = "Remove items";
		[Translatable]
		public string str_RemoveItemsQuestion = "Are you sure you want to remove selected items?";
		[Translatable]
		public string str_ForAll = "For all";
		[Translatable]
		public string str_ForAuthenticated = "For authenticated";
		[Translatable]
		public string str_ForUnauthenticated = "For unauthenticated";
		/// <summary>
		/// Eight view styles, each pairing a value from ViewAndStyle.GetViewAndStyle with its
		/// display name. Index 3 in this array, the value of DefaultViewStyle, is the
		/// VeryExtraLarge entry.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] listOfStyles = new LookUpEditItem[]
		{
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.List),
					"List"),
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Large),
					"Large"),
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.ExtraLarge),
					"Extra-large"),
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.VeryExtraLarge),
					"Very extra-large"),
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.ExtraExtraLarge),
					"Extra extra-large"),
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Content),
					"Content"),
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.Tile),
					"Tile"),
			new(
					ViewAndStyle.GetViewAndStyle(ExplorerViewStyle.TileLarge),
					"Large tile")
		};
		[Translatable]
		public string str_CannotConnectToServer = "Cannot connect to server";
		[Translatable]
		public string str_AuthError = "An error occurred during authentication on the server";
		/// <summary>
		/// The message is split over two lines with Environment.NewLine, so it shows as two lines
		/// wherever it is displayed.
		/// </summary>
		[Translatable]
		public string str_UnknownError =
				"An unknown error has occurred." + Environment.NewLine +
				"Please try again later.";
		[Translatable]
		public string str_FileSizeStatusDefault = "Unknown";
		[Translatable]
		public string str_FileSizeStatusDifferent = "Different size on the device";
		[Translatable]
		public string str_FileSizeStatusSame = "Same size on the device";
		private const int MaxPathDepth = 3;
		private const string ServerListKey = "serverlist";
		private const string ServerKey = "server";
		private const string UserKey = "user";
		private const string DeviceKey = "device";
		private const string FolderKey = "folder";
		private const string FileKey = "file";
		private const string TickKey = "tick";
		private const string WarningKey = "warning";
		/// <summary>
		/// These three values match the literal keys that InitializeImages passes to SvgImages.Add,
		/// so a lookup by these constants finds those images.
		/// </summary>
		private const string StatusRedKey = "statusred";
		private const string StatusGreenKey = "statusgreen";
		private const string StatusGreyKey = "statusgrey";
		private const int DefaultViewStyle = 3;
		private const int ThumbnailWidth = 50;
		private const int ThumbnailHeight = 50;
		/// <summary>
		/// Created once per form and never reassigned. Only its contents can change.
		/// </summary>
		private readonly ServerList explorerItems = new();
		private IZennoDor shell;
		private FileLoadingTaskNameFormats loadingTaskNameFormats;
		private IFileLoadingTaskProvider taskProvider;
		private IFileProvider fileProvider;
		private ILoadedFileHandler loadedFileHandler;
		private IDirectoryLocker directoryLocker;
		private IPhotoProvider photoProvider;
		private IPhotoDirectoryLocker photoDirectoryLocker;
		private ServerDeviceProvider serverDeviceProvider;
		private IProxyDataLoaderCreator proxyDataLoaderCreator;
		private List<Server> servers;
		private LoadingSettingsForm loadingSettingsForm;
		/// <summary>
		/// Static, so every ExplorerForm instance shares these comparers and this StringFormat.
		/// Instance code must not dispose CenteredFormat.
		/// </summary>
		private static readonly IComparer<string> SortComparer = new NaturalStringComparer();
		private static readonly IComparer<string> NameComparer = new NaturalStringComparer();
		private static readonly StringFormat CenteredFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
		/// <summary>
		/// Maps a path string to a grid row handle. It is readonly, so it is emptied or refilled in
		/// place rather than replaced.
		/// </summary>
		private readonly Dictionary<string, int> RowHandlesByPath = new();
		/// <summary>
		/// Stays null until Init assigns it from BuildElementDictionary.
		/// </summary>
		private Dictionary<int, ElementEntry> elements;
		/// <summary>
		/// Fallback values that DisallowOldDataDownload and OldDataAge return when
		/// loadingSettingsForm is null or not yet Initialized.
		/// </summary>
		private bool disallowDownloadOldData;
		private int oldDataAge;
		private string translatedModuleName;

		#region Configuration properties

		public string TranslatedModuleName
		{
			get => translatedModuleName;
			set => translatedModuleName = value;
		}
		/// <summary>
		/// The setter clamps the value to the lookup's item range. With 8 items, -1 becomes 0 and
		/// 10 becomes 7. With an empty data source, max is 0, so the value ends up as -1. The
		/// assignment is skipped when the index is already equal, so setting the current value
		/// writes nothing.
		/// </summary>
		private int SelectedViewStyleIndex
		{
			get => styleLookUp.ItemIndex;
			set
			{
				var max = ((IList)styleLookUp.Properties.DataSource).Count;
				value = value >= 0 ? value : 0;
				value = value >= max ? max - 1 : value;

				if (styleLookUp.ItemIndex != value)
				{
					styleLookUp.ItemIndex = value;
				}
			}
		}
		/// <summary>
		/// The getter returns null whenever the grid's DataSource is not a DeviceItem. The setter
		/// does nothing for null or for the collection that is already bound.
		/// </summary>
		private DeviceItem DataSourceItems
		{
			get => gridControl.DataSource as DeviceItem;
			set
			{
				if (value is null || gridControl.DataSource == value)
				{
					return;
				}
				// This runs before DataSource changes, so it sees the state of the form at the
				// time of the call.
				UpdateNavigationButtons();

				// The old collection gets OnLoaded and loses all three handlers, so events it
				// raises later no longer reach this form.
				if (DataSourceItems is DeviceItem previousItems)
				{
					previousItems.OnLoaded();
					previousItems.RefreshFailed -= ShowRefreshError;
					previousItems.StateChanged -= OnItemsChanged;
					previousItems.ListChanged -= HandleListChanged;
				}
				gridControl.DataSource = value;

				ColumnVisibilityMode mode;
				// BillingItem is tested first. UserItem and DeviceCollection both select the
				// Devices column layout, and any other collection falls back to Default.
				if (value is BillingItem)
				{
					mode = ColumnVisibilityMode.Billing;
				}
				else if (value is UserItem or DeviceCollection)
				{
					mode = ColumnVisibilityMode.Devices;
				}
				else
				{
					mode = ColumnVisibilityMode.Default;
				}
				ApplyColumnVisibility(mode);

				value.RefreshFailed += ShowRefreshError;
				value.StateChanged += OnItemsChanged;
				value.ListChanged += HandleListChanged;
				// Called directly once, so the form reflects the new collection's current state
				// without waiting for it to raise StateChanged.
				OnItemsChanged(value, EventArgs.Empty);
				// A collection that is not yet Loaded is asked to notify a reset. A loaded one
				// gets a synthetic Reset ListChanged, so HandleListChanged rebuilds from the data
				// it already holds.
				if (value.LoadState != DirectoryCollectionState.Loaded)
				{
					value.NotifyReset(this);
				}
				else
				{
					HandleListChanged(value, new ListChangedEventArgs(ListChangedType.Reset, 0));
				}
				UpdateItemStates();
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException if MainView is not a ColumnView.
		/// </summary>
		private ColumnView MainColumnView => (ColumnView)gridControl.MainView;
		/// <summary>
		/// True only when gridView is the focused view and the user is in its filter row or find
		/// panel. An ordinary focused data row does not count.
		/// </summary>
		private bool IsGridFocused
		{
			get
			{
				return
					gridView.IsFocusedView &&
					(
						gridView.IsFilterRow(gridView.FocusedRowHandle) ||
						gridView.IsFindPanelFocused
					);
			}
		}
		/// <summary>
		/// When gridView is the main view, each selected handle is expanded through
		/// GetChildRowHandles and duplicates are removed, so a handle reached twice appears once.
		/// For any other main view, the raw selection is returned.
		/// </summary>
		private int[] SelectedRowHandles
		{
			get
			{
				return MainColumnView == gridView
					? gridView.GetSelectedRows().SelectMany(GetChildRowHandles).Distinct().ToArray()
					: MainColumnView.GetSelectedRows();
			}
		}
		/// <summary>
		/// Evaluated lazily on each enumeration, so it reflects the selection at that moment. Rows
		/// that are not ExplorerItem2, including null rows, are skipped.
		/// </summary>
		private IEnumerable<ExplorerItem2> SelectedItems
		{
			get
			{
				foreach (var oneIndex in SelectedRowHandles)
				{
					if (MainColumnView.GetRow(oneIndex) is ExplorerItem2 item)
					{
						yield return item;
					}
				}
			}
		}
		/// <summary>
		/// The property pattern is false for null, so a missing settings form falls back to the
		/// stored field just as an uninitialized one does.
		/// </summary>
		private bool DisallowOldDataDownload => loadingSettingsForm is { Initialized: true }
				? loadingSettingsForm.DisallowDownloadOldData
				: disallowDownloadOldData;
		private int OldDataAge => loadingSettingsForm is { Initialized: true }
				? loadingSettingsForm.AgeOfOldData
				: oldDataAge;
		#endregion




		/// <summary>
		/// Builds the controls only. The providers stay null until Init runs.
		/// </summary>
		public ExplorerForm() : base()
		{
			this.BuildControls();
		}

		/// <summary>
		/// Init is skipped in design mode, so the designer can create the form without the
		/// providers.
		/// </summary>
		public ExplorerForm(
				IZennoDor shellProvider,
				FileLoadingTaskNameFormats fileLoadingTaskNameFormats,
				IFileLoadingTaskProvider fileLoadingTaskProvider,
				IFileProvider fileProvider,
				ILoadedFileHandler fileHandler,
				IDirectoryLocker directoryLocker,
				IPhotoProvider photoProvider,
				IPhotoDirectoryLocker photoDirectoryLocker,
				ServerDeviceProvider serverDeviceProvider,
				List<Server> servers,
				LoadingSettingsForm loadingSettingsForm,
				IProxyDataLoaderCreator dataLoaderCreator)
				: this()
		{
			if (!this.DesignMode)
			{
				this.Init(
						shellProvider,
						fileLoadingTaskNameFormats,
						fileLoadingTaskProvider,
						fileProvider,
						fileHandler,
						directoryLocker,
						photoProvider,
						photoDirectoryLocker,
						serverDeviceProvider,
						servers,
						loadingSettingsForm,
						dataLoaderCreator);
			}
		}

		/// <summary>
		/// Nine of the twelve arguments are checked for null. shellProvider, loadingSettingsForm
		/// and dataLoaderCreator may be null, and a null loadingSettingsForm makes the old-data
		/// properties use the stored fields. All checks run before any field is assigned, so a
		/// throw leaves the form's previous state untouched.
		/// </summary>
		public void Init(
				IZennoDor shellProvider,
				FileLoadingTaskNameFormats fileLoadingTaskNameFormats,
				IFileLoadingTaskProvider fileLoadingTaskProvider,
				IFileProvider fileProvider,
				ILoadedFileHandler fileHandler,
				IDirectoryLocker directoryLocker,
				IPhotoProvider photoProvider,
				IPhotoDirectoryLocker photoDirectoryLocker,
				ServerDeviceProvider serverDeviceProvider,
				List<Server> servers,
				LoadingSettingsForm loadingSettingsForm,
				IProxyDataLoaderCreator dataLoaderCreator)
		{
			if (fileLoadingTaskNameFormats is null)
			{
				throw new ArgumentNullException(nameof(fileLoadingTaskNameFormats));
			}
			if (fileLoadingTaskProvider is null)
			{
				throw new ArgumentNullException(nameof(fileLoadingTaskProvider));
			}
			if (fileProvider is null)
			{
				throw new ArgumentNullException(nameof(fileProvider));
			}
			if (fileHandler is null)
			{
				throw new ArgumentNullException(nameof(fileHandler));
			}
			if (directoryLocker is null)
			{
				throw new ArgumentNullException(nameof(directoryLocker));
			}
			if (photoProvider is null)
			{
				throw new ArgumentNullException(nameof(photoProvider));
			}
			if (photoDirectoryLocker is null)
			{
				throw new ArgumentNullException(nameof(photoDirectoryLocker));
			}
			if (serverDeviceProvider is null)
			{
				throw new ArgumentNullException(nameof(serverDeviceProvider));
			}
			if (servers is null)
			{
				throw new ArgumentNullException(nameof(servers));
			}

			this.shell = shellProvider;
			this.loadingTaskNameFormats = fileLoadingTaskNameFormats;
			this.taskProvider = fileLoadingTaskProvider;
			this.fileProvider = fileProvider;
			this.loadedFileHandler = fileHandler;
			this.directoryLocker = directoryLocker;
			this.photoProvider = photoProvider;
			this.photoDirectoryLocker = photoDirectoryLocker;
			this.serverDeviceProvider = serverDeviceProvider;
			this.servers = servers;
			this.loadingSettingsForm = loadingSettingsForm;
			this.proxyDataLoaderCreator = dataLoaderCreator;

			// The image collections are filled after being attached to the view, and
			// BuildElementDictionary runs after the images are loaded. Event handlers are attached
			// last, so they only fire once every field above is set.
			explorerView.ExtraLargeImages = largeImages;
			InitializeImages();
			BindStyleList();
			SetButtonShortcutTips();
			elements = BuildElementDictionary();

			taskProvider.FileLoadingProgress += OnFileLoadingProgress;
			taskProvider.FileLoaded += OnFileLoaded;
			this.serverDeviceProvider.ServerListChanged += RefreshSafely;
		}




		/// <summary>
		/// Tree images go into all four collections. The SVG and button collections are cleared
		/// before they are filled. Button images are added in the order Back, Forward, Up, Refresh,
		/// Cancel, which gives them indices 0 to 4.
		/// </summary>
		private void InitializeImages()
		{
			AddTreeImages(largeImages);
			AddTreeImages(mediumImages);
			AddTreeImages(smallImages);
			AddTreeImages(gridImages);

			SvgImages.Clear();
			SvgImages.Add("statusred", RennoNo.UI.Properties.Resources.StatusRed);
			SvgImages.Add("statusgreen", RennoNo.UI.Properties.Resources.StatusGreen);
			SvgImages.Add("statusgrey", RennoNo.UI.Properties.Resources.StatusGrey);

			buttonImages.Clear();
			buttonImages.Add(RennoNo.UI.Properties.Resources.Back);
			buttonImages.Add(RennoNo.UI.Properties.Resources.Forward);
			buttonImages.Add(RennoNo.UI.Properties.Resources.Up);
			buttonImages.Add(RennoNo.UI.Properties.Resources.Refresh);
			buttonImages.Add(RennoNo.UI.Properties.Resources.Cancel);

			LoadExplorerIcons();
		}

		/// <summary>
		/// Container for the form's components.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// gridControl holds the collection set through DataSourceItems, and styleLookUp backs
		/// SelectedViewStyleIndex.
		/// </summary>
		private BreadCrumbEdit breadCrumbEdit;
		private GridControl gridControl;
		private SimpleButton upButton;
		private SimpleButton backButton;
		private SimpleButton forwardButton;
		private LookUpEdit styleLookUp;
		private ImageCollection largeImages;
		private ImageCollection mediumImages;
		private ImageCollection smallImages;
		private ImageCollection gridImages;
		private PopupMenu ContextMenu;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		/// <summary>
		/// gridView is the view whose selected rows SelectedRowHandles expands into child handles.
		/// </summary>
		private CustomGridView gridView;
		private GridColumn DateColumn;
		private GridColumn ExcludedColumn;
		private CustomBarButtonItem addServerItem;
		private CustomBarButtonItem addUserItem;
		private SimpleButton refreshButton;
		private GridColumn TypeColumn;
		private RepositoryItemDateEdit dateEditor;
		private CustomBarButtonItem downloadItem;
		private CustomBarButtonItem editItem;
		private CustomBarButtonItem renameItem;
		private LayoutControl layoutControl;
		private LayoutControlGroup layoutGroup;
		private LayoutControlItem hideLayoutItem;
		private LayoutControlItem historyLayoutItem;
		private LayoutControlItem breadCrumbLayoutItem;
		private LayoutControlItem viewLayoutItem;
		private LayoutControlItem gridLayoutItem;
		private LayoutControlItem progressBarLayoutItem;
		private LayoutControlItem emptyCollection;
		private GridColumn nameColumn;
		private GridColumn gridColumn7;
		private GridColumn unboundDataColumn;
		private CustomBarButtonItem importItem;
		/// <summary>
		/// explorerView receives largeImages as its ExtraLargeImages in Init.
		/// </summary>
		private WinExplorerView explorerView;
		private MarqueeProgressBarControl loadingProgressBar;
		private LayoutControlItem progressLayoutItem;
		private GridColumn NameColumn;
		private GridColumn StatusColumn;
		private SimpleButton removeButton;
		private SimpleButton applyButton;
		private LayoutControlItem size;
		private LayoutControlItem insertLayoutItem;
		private RepositoryItemImageComboBox statusComboBox;
		private CustomBarCheckItem activateItem;
		private EmptySpaceItem emptySpaceItem1;
		private EmptySpaceItem emptySpaceItem2;
		private CustomBarButtonItem copyItem;
		private DropDownButton dropDownButton2;
		private LayoutControlItem layoutControlItem8;
		private PopupMenu popupContainer;
		private BarButtonItem allAccessItem;
		private BarButtonItem allAccessBarItem;
		private BarButtonItem allAccessMenuItem;
		private BarButtonItem allAccessToolItem;
		private BarButtonItem unauthenticatedItem;
		private BarButtonItem authenticatedItem;
		private BarButtonItem authenticatedBarItem;
		private BarButtonItem unauthenticatedBarItem;
		private BarManager barManager;
		private ImageCollection imageCollection;
		private BarSubItem barSubItem1;
		private BarSubItem barSubItem2;
		private BarSubItem barSubItem3;
		private BarSubItem barSubItem4;
		private BarSubItem barSubItem5;
		private BarSubItem barSubItem6;
		private CustomBarButtonItem removeItem;
		/// <summary>
		/// Filled by InitializeImages: SvgImages by status key, buttonImages by position.
		/// </summary>
		private SvgImageCollection SvgImages;
		private SvgImageCollection buttonImages;
		private GridColumn SizeColumn;
		private GridColumn SecondarySizeColumn;
		private GridColumn DetailsColumn;
	}
}
