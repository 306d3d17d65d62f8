/*
 * Hosts an interactive map area in a WinForms user control, with its UI texts resolved from
 * StringTable by numeric id when the control is built. The constructor creates the map source and
 * three panel layers at the control's current size, binds their callbacks to this control's
 * methods and registers five overlays in mapSlots. Wheel, press and release events go to MapSource
 * first and then to the overlays, from the last slot to the first, stopping at the first overlay
 * that handles the event or reports itself active. Painting goes through DrawOverlay to PaintMap.
 * A right-button release that no overlay consumed opens a context menu, and a recorded left press
 * rearms a hover timer.
 */
using GarraTix;
using GarraTix.UI;
using JallaDex.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWaitForm;
using GeoClasses;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace JallaDex.UI
{
	public partial class ucMapViewerArea : UserControl
	{
		private const string DateTimeFormat = "d.MM.yy - HH:mm:ss";
		private const string CountPlaceholder = "[count]";
		private const string Space = " ";
		private const string Separator = ": ";
		private const string Zero = "0";
		private const float DefaultScale = 2f;
		/// <summary>
		/// Cleared on every mouse press and read on release; a right release opens the right-click
		/// menu only while this is still false.
		/// </summary>
		private bool isPanning;
		private const int IconWidth = 64;
		private const int IconHeight = 64;
		private bool isBackgroundBusy;
		private ToolTipController hintController;
		private ToolTipControllerShowEventArgs hintArgs;
		/// <summary>
		/// Set by DrawOverlay just before PaintMap: 100 for the first paint after a wheel event, 0
		/// for any other paint.
		/// </summary>
		private int pendingScrollOffset;
		private const int MaxHistoryItems = 100;
		private ProgressWorker mapLoadWorker;
		/// <summary>
		/// Raised by OnMouseWheelScroll and consumed by the next DrawOverlay call, so each wheel
		/// event affects one paint.
		/// </summary>
		private bool isMouseWheelActive;
		private bool hasPendingSelection;
		private bool isMenuOpen;
		private Bitmap gridBitmap;
		private Bitmap mapBitmap;
		private Bitmap overlayBitmap;
		private object lastClickedObject;
		private MapControl2 activeMapPanel;
		/// <summary>
		/// Overlays in dispatch order; the mouse handlers walk this array from its end, so the last
		/// entry sees each event first.
		/// </summary>
		private MapOverlayBase[] mapSlots;
		private PointDouble centerPoint;
		private double currentZoom;
		private Stopwatch frameTimer;
		private bool isRedrawPending;
		private object[] cachedItems;
		private Image backgroundImage;
		internal MapControl2 MapSource;
		internal ClassWithGeneralInformationMap ExternalMapInfo;
		internal CheckedItemHelper PoiLayer;
		internal BackgroundMapPanel RouteMapLayer;
		internal OverviewPanel TrackMapLayer;
		internal IZennoDor shell;
		internal bool isShellAttached;
		internal bool isFilterEnabled;
		internal int levelOfDetailLimit;
		internal ImageLayer imageLayer;
		internal GridLayer gridLayer;
		internal ActionCallback actionCallback;
		internal ScaleLayer scaleLayer;
		private IContainer components;
		private System.Windows.Forms.Timer hideTimer;
		private System.Windows.Forms.Timer hoverTimer;
		private BarManager barManager;
		private BarDockControl topDock;
		private BarDockControl bottomDock;
		private BarDockControl leftDock;
		private BarDockControl rightDock;
		private BarButtonItem zoomInItem;
		private PopupMenu mainPopupMenu;
		private BarButtonItem zoomOutItem;
		private BarButtonItem fitToViewItem;
		private BarButtonItem resetViewItem;
		private ProgressPanel progressPanel;
		private PopupMenu contextPopupMenu;
		private BarButtonItem copyDetailsItem;
		private BarEditItem nameItemSecondary;
		private RepositoryItemTextEdit zoomEditRepository;
		private BarSubItem viewSubItem;
		private BarEditItem nameItemPrimary;
		private RepositoryItemTextEdit scaleEditRepository;
		private BarButtonItem showGridItem;
		private RepositoryItemZoomTrackBar zoomTrackBarRepository;
		private BarSubItem layersSubItem;
		private BarButtonItem showImageItem;
		private BarSubItem toolsSubItem;
		private BarButtonItem selectToolItem;
		private BarButtonItem panToolItem;
		private BarSubItem measureSubItem;
		private BarEditItem carsItem;
		private RepositoryItemSpinEdit lineWidthRepository;
		private BarButtonItem exportItem;
		private RepositoryItemTextEdit exportNameRepository;
		private BarButtonItem printItem;
		private BarEditItem opacityEditItem;
		private RepositoryItemSpinEdit opacityRepository;
		private BarButtonItem clearItem;
		private BarButtonItem undoItem;
		private BarSubItem unitsSubItem;
		private BarStaticItem statusStaticItem;
		private BarEditItem distanceEditItem;
		private RepositoryItemSpinEdit distanceRepository;
		private BarEditItem areaEditItem;
		private RepositoryItemSpinEdit areaRepository;
		private BarStaticItem coordinateStaticItem;
		private BarEditItem angleEditItem;
		private RepositoryItemSpinEdit angleRepository;
		private BarEditItem speedEditItem;
		private RepositoryItemSpinEdit speedRepository;
		private BarSubItem geometrySubItem;
		private BarEditItem bufferEditItem;
		private RepositoryItemSpinEdit bufferRepository;
		private BarButtonItem closePolygonItem;
		private System.Windows.Forms.Timer delayTimer;
		private BarButtonItem centerOnObjectItem;
		private BarButtonItem fullExtentItem;
		private BarSubItem bookmarksSubItem;
		private BarEditItem bookmarkEditItem;
		private RepositoryItemSpinEdit bookmarkRepository;
		private PopupMenu rightClickPopupMenu;
		private BarSubItem copySubItem;
		private BarButtonItem copyCoordinatesItem;
		private BarButtonItem copyAddressItem;
		private BarButtonItem copyObjectItem;
		private BarButtonItem pasteItem;
		private SaveFileDialog imageSaveDialog;
		private SaveFileDialog dataSaveDialog;
		private BarButtonItem saveImageItem;
		private BarButtonItem copyToClipboardItem;
		private BarButtonItem saveDataItem;
		private BarButtonItem chooseFolderItem;
		private FolderBrowserDialog folderDialog;
		private System.Windows.Forms.Timer tooltipTimer;
		private BarButtonItem zoomToSelectionItem;
		private BarButtonItem zoomToLayerItem;
		private BarSubItem editSubItem;
		private BarButtonItem deleteItem;
		private BarButtonItem renameItem;
		private BarButtonItem moveItem;
		private BarButtonItem rotateItem;
		private BarEditItem colorEditItem;
		private RepositoryItemColorEdit colorRepository;
		private BarCheckItem showLabelsItem;
		private BarButtonItem copyDetailsItem2;
		[Translatable]
		public string strNoChange = StringTable.Lookup(13754);
		[Translatable]
		public string strCheckingGeofenceNoError = StringTable.Lookup(13728);
		[Translatable]
		public string titleMapSelectObject = StringTable.Lookup(13743);
		[Translatable]
		public string titlePerimeter = StringTable.Lookup(13726);
		[Translatable]
		public string titleArea = StringTable.Lookup(13699);
		[Translatable]
		public string titleGa = StringTable.Lookup(13696);
		[Translatable]
		public string titleKiloMeter = StringTable.Lookup(13701);
		[Translatable]
		public string titleMeter = StringTable.Lookup(13706);
		[Translatable]
		public string titleCentiMeter = StringTable.Lookup(13704);
		[Translatable]
		public string titleMapLevel = StringTable.Lookup(13709);
		[Translatable]
		public string titleToolTipAddress = StringTable.Lookup(13687);
		[Translatable]
		public string titleConvertLine = StringTable.Lookup(13695);
		[Translatable]
		public string titleAbortLine = StringTable.Lookup(13671);
		[Translatable]
		public string strSpanTypeNoTrip = StringTable.Lookup(13673);
		[Translatable]
		public string strSpanTypeBlind = StringTable.Lookup(13649);
		[Translatable]
		public string strSpanTypePark = StringTable.Lookup(13659);
		[Translatable]
		public string titleToolTipChp = StringTable.Lookup(13662);
		[Translatable]
		public string titleToolTipPhoto = StringTable.Lookup(13636);
		[Translatable]
		public string titleToolTipCamera = StringTable.Lookup(13645);
		[Translatable]
		public string titleToolTipDate = StringTable.Lookup(13621);
		[Translatable]
		public string titleToolTipTrack = StringTable.Lookup(13631);
		[Translatable]
		public string titleToolTipDist = StringTable.Lookup(13610);
		[Translatable]
		public string titleToolTipSegment = StringTable.Lookup(13587);
		[Translatable]
		public string incorrectFormat = StringTable.Lookup(13578);
		[Translatable]
		public string[] drawNameNullText = new string[] { StringTable.Lookup(13561), StringTable.Lookup(13537), StringTable.Lookup(13540) };
		[Translatable]
		public string[] arr_columnNameAdd = new string[] { string.Empty, StringTable.Lookup(13549), StringTable.Lookup(13520), StringTable.Lookup(13531) };
		[Translatable]
		public string titleStStart = StringTable.Lookup(13534);
		[Translatable]
		public string titleStEnd = StringTable.Lookup(13532);
		[Translatable]
		public string titleStDuration = StringTable.Lookup(13506);
		[Translatable]
		public string titleStop = StringTable.Lookup(13504);
		[Translatable]
		public string titleKiloMeterHour = StringTable.Lookup(13515);
		[Translatable]
		public string titleTo = StringTable.Lookup(13518);
		[Translatable]
		public string titleAfter = StringTable.Lookup(13495);
		[Translatable]
		public string titleErrorConstructionPolygon = StringTable.Lookup(13497);
		[Translatable]
		public string titleErrorWidthPen = StringTable.Lookup(13441);
		[Translatable]
		public string titleErrorPointsLine = StringTable.Lookup(13421);
		[Translatable]
		public string titleError = StringTable.Lookup(13389);
		[Translatable]
		public string titleRoute = StringTable.Lookup(13367);
		[Translatable]
		public string titleNoData = StringTable.Lookup(13369);
		[Translatable]
		public string titleCopyObjectDetails = StringTable.Lookup(13345);
		[Translatable]
		public string titleCopyObjectDetailsLoading = StringTable.Lookup(13333);
		[Translatable]
		public string titleCopyObjectDetailsNotSupported = StringTable.Lookup(11252);
		[Translatable]
		public string titleErrorAutoSelectMaps = StringTable.Lookup(11224);
		private ReportGenerator reportGenerator = new ReportGenerator();
		private Point lastMousePoint = Point.Empty;
		private Color backgroundColor = Color.Black;
		private MapSettingsStore mapSettings = new MapSettingsStore();
		private DateTime lastRefreshTime = DateTime.Now;
		private ToolTipController pendingController = new ToolTipController();
		private SuperToolTip superTip = new SuperToolTip();
		private SuperToolTipSetupArgs superTipArgs = new SuperToolTipSetupArgs();
		private Bitmap firstBitmap = new Bitmap(1, 1);
		private Bitmap secondBitmap = new Bitmap(1, 1);
		private bool isDirty = true;
		/// <summary>
		/// Paired with borderYCoords: both hold 38 entries and start with two zeros, and each
		/// nonzero value sits at an even index here and at the following odd index there, so the
		/// two arrays are out of step by one position.
		/// </summary>
		private double[] borderXCoords = new double[]
		{
		0,
		0,
		0.016666666666666666,
		0,
		0.03333333333333333,
		0,
		0.08333333333333333,
		0,
		0.16666666666666666,
		0,
		0.25,
		0,
		0.3333333333333333,
		0,
		0.5,
		0,
		1,
		0,
		2,
		0,
		5,
		0,
		10,
		0,
		15,
		0,
		20,
		0,
		30,
		0,
		45,
		0,
		60,
		0,
		90,
		0,
		180,
		0
		};

		private double[] borderYCoords = new double[]
		{
		0,
		0,
		0,
		0.016666666666666666,
		0,
		0.03333333333333333,
		0,
		0.08333333333333333,
		0,
		0.16666666666666666,
		0,
		0.25,
		0,
		0.3333333333333333,
		0,
		0.5,
		0,
		1,
		0,
		2,
		0,
		5,
		0,
		10,
		0,
		15,
		0,
		20,
		0,
		30,
		0,
		45,
		0,
		60,
		0,
		90,
		0,
		180
		};
		/// <summary>
		/// 22 ascending steps in a 1-2-5 pattern, from 5 up to 50,000,000.
		/// </summary>
		private int[] scaleDistances = new int[]
		{
		5,
		10,
		20,
		50,
		100,
		200,
		500,
		1000,
		2000,
		5000,
		10000,
		20000,
		50000,
		100000,
		200000,
		500000,
		1000000,
		2000000,
		5000000,
		10000000,
		20000000,
		50000000
		};
		private bool isScaleVisible = true;
		private bool isImageVisible = true;
		private int markerSize = 56;
		/// <summary>
		/// Half of markerSize (56 / 2 = 28).
		/// </summary>
		private int markerOffset = 28;
		internal bool isToolActive = true;
		internal int externalVectorOpacity = 255;
		internal RouteLayer TrackSettingsValue = new RouteLayer();
		internal CursorTool RouteSettingsValue = new CursorTool();
		internal CarSettings CarSettingsValue = new CarSettings();
		internal PanTool TrackLayerValue = new PanTool();
		internal CarMapRenderer CarLayerValue = new CarMapRenderer();
		internal bool isAntialiased = true;
		internal float lineScale = 1f;
		internal Color backgroundColor2 = Color.FromArgb(128, 128, 128);
		internal List<AGMapType> enabledMapTypes = new List<AGMapType>();

		/// <summary>
		/// InitializeComponent must run first, because mainPopupMenu, contextPopupMenu and
		/// barManager are passed to the overlays' ShowContextMenu calls below and must exist by
		/// then.
		/// </summary>
		public ucMapViewerArea()
		{
			InitializeComponent();
			base.MouseWheel += new MouseEventHandler(OnMouseWheelScroll);
			pendingController.AutoPopDelay = 0;
			hintArgs = new ToolTipControllerShowEventArgs(this, this, string.Empty, string.Empty, ToolTipLocation.TopRight, true, true, 10, ToolTipStyle.Windows7, ToolTipIconType.WindLogo, ToolTipIconSize.Large, null, -1, null, null);
			// MapSource and the three panels are sized from the control's width and height as they
			// stand at this point in construction.
			MapSource = new MapControl2(base.Width, base.Height);
			PoiLayer = new CheckedItemHelper(base.Width, base.Height);
			RouteMapLayer = new BackgroundMapPanel(base.Width, base.Height);
			RouteMapLayer.ObjectSelectedCallback = new ActionHandler(ShowMapSelectInfo);
			RouteMapLayer.ResultCallback = new Action<ResourceLookup>(OnBackgroundPanelChanged);
			TrackMapLayer = new OverviewPanel(base.Width, base.Height);
			// Panels and overlays report back through these delegates, which are bound to instance
			// methods of this control, so each holder keeps a reference to the control while the
			// delegate stays assigned.
			RouteMapLayer.Theme = new ActionCallback(ClearDirtyFlag);
			CarSettingsValue.Selection = new ActionCallback(RefreshView);
			CarSettingsValue.Renderer = new ClickHandler(ApplyViewState);
			CarSettingsValue.Symbology = new MapSymbology(SetWaitCursor);
			CarSettingsValue.Completed = new KeyHandler(SetAbortButtonState);
			CarSettingsValue.ErrorRaised = new DragHandler(ShowConstructionError);
			CarSettingsValue.ShowContextMenu(mainPopupMenu, this, barManager);
			TrackSettingsValue.Selection = new ActionCallback(RedrawView);
			TrackSettingsValue.Renderer = new ClickHandler(ApplyMenuState);
			TrackSettingsValue.ShowContextMenu(contextPopupMenu, this, barManager);
			TrackSettingsValue.routeCompletedCallback = new RouteCompletedCallback(UpdateTitleText);
			// Position sets priority: RouteSettingsValue, placed last, gets mouse events first,
			// and CarSettingsValue, placed first, gets them last.
			mapSlots = new MapOverlayBase[] { CarSettingsValue, TrackLayerValue, TrackSettingsValue, CarLayerValue, RouteSettingsValue };
			backgroundImage = Resources.ResourceBitmap21;
		}

		/// <summary>
		/// Left empty so the base class does not clear the control before each paint; all drawing
		/// happens in DrawOverlay through PaintMap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Trace: after one wheel turn the next paint finds isMouseWheelActive true, passes offset
		/// 100 and clears the flag; the paint after that passes 0. PaintMap receives only the
		/// invalidated clip rectangle.
		/// </summary>
		private void DrawOverlay(object sender, PaintEventArgs e)
		{
			if (isMouseWheelActive)
			{
				pendingScrollOffset = 100;
				isMouseWheelActive = false;
			}
			else
			{
				pendingScrollOffset = 0;
			}
			PaintMap(e.ClipRectangle);
		}

		/// <summary>
		/// Requests a full repaint on each tick; the repaint itself runs later through the normal
		/// paint path.
		/// </summary>
		private void OnInvalidateTick(object sender, EventArgs e)
		{
			base.Invalidate();
		}

		/// <summary>
		/// Runs once per arming: the timer disables itself first, then hides the tooltip only when
		/// its Tag holds true, so code that starts hideTimer must also set Tag to a bool.
		/// </summary>
		private void OnMenuTimerTick(object sender, EventArgs e)
		{
			hideTimer.Enabled = false;
			if ((bool)hideTimer.Tag)
			{
				HideTooltip();
			}
		}

		/// <summary>
		/// Hides the tooltip only when the control itself no longer has focus.
		/// </summary>
		private void OnLeaveFocus(object sender, EventArgs e)
		{
			if (!this.Focused)
			{
				HideTooltip();
			}
		}

		/// <summary>
		/// The wheel delta is reduced to -1, 0 or +1 by Math.Sign and checked by MapSource together
		/// with the cursor position; if MapSource rejects it, the method returns and leaves the
		/// cached bitmaps and overlays untouched.
		/// </summary>
		private void OnMouseWheelScroll(object sender, MouseEventArgs e)
		{
			if (!MapSource.ContainsPoint(Math.Sign(e.Delta), e.X, e.Y, false))
			{
				return;
			}
			// The bitmap caches are dropped and a repaint is queued before the overlays run; the
			// paint happens only after this handler returns, so it reflects whatever the overlays
			// change.
			ClearMapBitmaps();
			isMouseWheelActive = true;
			HideTooltip();
			base.Invalidate();
			// Top-down dispatch: an overlay that returns true consumes the wheel, and an active
			// overlay blocks those below it even when it did not handle the event.
			for (int i = mapSlots.Length - 1; i > -1; i--)
			{
				MapOverlayBase overlay = mapSlots[i];
				if (overlay.OnMouseWheel(e, MapSource))
				{
					return;
				}
				if (overlay.IsActive)
				{
					return;
				}
			}
		}

		private void OnMouseDownArea(object sender, MouseEventArgs e)
		{
			// A middle press fires actionCallback and still falls through to the normal press
			// handling below.
			if (e.Button == MouseButtons.Middle)
			{
				// Copied to a local before the null check so the delegate cannot change between
				// the test and the call.
				ActionCallback callback = actionCallback;
				if (callback != null)
				{
					callback();
				}
			}
			// These three steps run on every press, even when the map is not loaded: panning state
			// is reset, MapSource sees the press and the hover timer stops.
			isPanning = false;
			MapSource.OnMouseDown(sender, e);
			hoverTimer.Enabled = false;
			if (!MapSource.IsLoaded())
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				// Only left presses update lastMousePoint; OnMouseUpArea later hands this point to
				// hoverTimer.
				lastMousePoint = new Point(e.X, e.Y);
			}
			for (int i = mapSlots.Length - 1; i > -1; i--)
			{
				MapOverlayBase overlay = mapSlots[i];
				if (overlay.OnMouseDown(e, MapSource))
				{
					// A consumed press clears any pending selection and repaints; an active
					// overlay that did not handle the press still stops the overlays below it.
					ClearPendingSelection();
					base.Invalidate();
					return;
				}
				if (overlay.IsActive)
				{
					return;
				}
			}
		}

		private void OnMouseUpArea(object sender, MouseEventArgs e)
		{
			// Stays true unless an active overlay stops dispatch without consuming the release;
			// when the map is not loaded the loop is skipped, so a right release can still open
			// the menu.
			bool showMenu = true;
			MapSource.OnMouseUp(sender, e);
			if (MapSource.IsLoaded())
			{
				for (int i = mapSlots.Length - 1; i > -1; i--)
				{
					MapOverlayBase overlay = mapSlots[i];
					// A consumed release returns at once, skipping both the context menu and the
					// hover timer rearm.
					if (overlay.OnMouseUp(e, MapSource))
					{
						ClearPendingSelection();
						base.Invalidate();
						return;
					}
					if (overlay.IsActive)
					{
						showMenu = false;
						break;
					}
				}
			}
			if (showMenu && e.Button == MouseButtons.Right && !isPanning)
			{
				// The copy entries are enabled only when TrackLayerValue.HasMultipleTrackPoints
				// returns true; the menu opens at the cursor, converted to screen coordinates.
				bool canCopy = TrackLayerValue.HasMultipleTrackPoints();
				copySubItem.Enabled = canCopy;
				copyToClipboardItem.Enabled = canCopy;
				rightClickPopupMenu.ShowPopup(base.PointToScreen(e.Location));
			}
			// Point.Empty means no left press has been recorded; otherwise the last left-press
			// point reaches the hover timer through its Tag.
			if (lastMousePoint != Point.Empty)
			{
				hoverTimer.Tag = lastMousePoint;
				hoverTimer.Enabled = true;
			}
		}
	}

}
