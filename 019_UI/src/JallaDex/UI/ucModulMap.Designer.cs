using GarraTix;
using JallaDex.UI.Classes;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;

namespace JallaDex.UI
{
	public partial class ucModulMap : GarraTix.ModuleControl
	{
		private const string DefaultMapFileName = "AG_Платон Карта-схема дорог федерального значения.agv";

		private bool isLoadingMap;

		private ConvertVectorMapForm convertVectorMapForm;

		private DownloadMapForm downloadMapForm;

		private EditChpForm chpEditForm;

		private CheckGeoFenceForm checkGeoFenceForm;

		private const string MapsFolderName = "Maps";

		private DevExpress.XtraBars.BarItem[] layerMenuItems;

		private const int RecentListLimit = 20;

		private const int MinZoomLevel = 5;

		private DevExpress.XtraBars.BarCheckItem[] geoCheckItems;

		private DevExpress.XtraBars.BarCheckItem[] barCheckItems;

		private DevExpress.XtraBars.BarCheckItem[] mapTypeCheckItems;

		private DevExpress.XtraBars.BarCheckItem[] mapTypeItems;

		private DevExpress.XtraBars.BarCheckItem[] intervalItems;

		private DevExpress.XtraBars.BarCheckItem[] addressModeItems;

		private setModuleCommon moduleCommon;

		private int lastCarCount;

		private int lastTrackPointCount;

		private System.Windows.Forms.Form mapForm;

		private ViewLookUp currentView;

		private bool autoFitTrack;

		private bool autoFitArea;

		private bool enableAdjustScaleGeoFence;

		private bool enableAdjustScaleGeoFences;

		private const double DefaultOpacity = 0.4;

		private const double MinOpacity = 0.4;

		private CarInfoForMap selectedCar;

		private GarraTix.SourceInfo dataSource;

		private bool displayToggled;

		private bool isDoNotCenterMultitrackMode;

		internal classIndexName[] indexNames;

		internal InternetServiceMapParam[] InternetServiceParams;

		private bool isDirty;

		private ProgressWorker backgroundWorker;

		private DevExpress.XtraBars.BarCheckItem[] routeModeItems;

		private DevExpress.XtraBars.BarCheckItem[] displayCheckItems;

		private DevExpress.XtraBars.BarCheckItem[] pointCheckItems;

		internal const string CultureCode = "ru-RU";

		internal MapLayerOptions VehicleModeChanged;

		internal GeoFenceModeChangedHandler GeoFenceModeChanged;

		internal CheckChangedHandler CheckChanged;

		internal MapLayerSlot ResetRequested;

		internal MapLayerSlot GeoFenceModeSettled;

		internal classIndexName[] ClassIndexEntries;

		internal const bool UseCache = true;

		private bool isSaving;

		private bool isDeleting;

		private GarraTix.AGBarCheck barCheck;



		private DevExpress.XtraBars.Bar mainBar;

		private DevExpress.XtraBars.Bar bottomBar;

		private DevExpress.XtraBars.BarDockControl dockTop;

		private DevExpress.XtraBars.BarDockControl dockBottom;

		private DevExpress.XtraBars.BarDockControl dockLeft;

		private DevExpress.XtraBars.BarDockControl dockRight;

		private DevExpress.XtraBars.BarEditItem mapFileEdit;

		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit mapLookUp;

		internal DevExpress.XtraBars.BarCheckItem ShowLayerItem;

		private DevExpress.XtraBars.BarCheckItem gridCheck;

		internal DevExpress.XtraBars.BarSubItem LayersMenu;

		private DevExpress.XtraBars.BarCheckItem showLabelsItem;

		private DevExpress.XtraBars.BarCheckItem showNamesItem;

		private DevExpress.XtraBars.BarButtonItem zoomInItem;

		private DevExpress.XtraBars.BarButtonItem zoomOutItem;

		internal DevExpress.XtraBars.BarSubItem ViewMenu;

		private DevExpress.XtraBars.BarCheckItem showTrafficItem;

		private DevExpress.XtraBars.BarCheckItem showSatelliteItem;

		private DevExpress.XtraBars.BarCheckItem showRoadsItem;

		private DevExpress.XtraBars.BarCheckItem showTerrainItem;

		private DevExpress.XtraBars.BarCheckItem showBorderItem;

		private DevExpress.XtraBars.BarCheckItem showCitiesItem;

		private DevExpress.XtraBars.BarCheckItem showRailItem;

		private DevExpress.XtraBars.BarCheckItem showWaterItem;

		private DevExpress.XtraBars.BarCheckItem showForestItem;

		private DevExpress.XtraBars.BarCheckItem showAirportsItem;

		private DevExpress.XtraBars.BarCheckItem showCarsItem;

		private DevExpress.XtraBars.BarCheckItem chpVisibleCheck;

		private DevExpress.XtraBars.BarCheckItem hideTrackCheck;

		private DevExpress.XtraBars.BarCheckItem showScaleItem;

		private DevExpress.XtraBars.BarButtonItem printMapItem;

		private DevExpress.XtraBars.BarCheckItem showLegendItem;

		private DevExpress.XtraBars.BarSubItem displayMenu;

		private System.Windows.Forms.Timer refreshTimer;

		private System.Windows.Forms.Timer animationTimer;

		private DevExpress.XtraBars.Bar secondaryBar;

		private DevExpress.XtraBars.BarCheckItem infoMapCheck;

		internal DevExpress.XtraBars.BarStaticItem CoordinateStatus;

		internal DevExpress.XtraBars.BarStaticItem ScaleStatus;

		internal DevExpress.XtraBars.BarStaticItem ZoomStatus;

		internal DevExpress.XtraBars.BarStaticItem CarCountStatus;

		internal DevExpress.XtraBars.BarStaticItem DateStatus;

		private DevExpress.XtraBars.BarStaticItem timeStatus;

		private DevExpress.XtraBars.BarStaticItem speedStatus;

		private DevExpress.XtraBars.BarStaticItem routeStatus;

		private DevExpress.XtraBars.BarStaticItem geofenceStatus;

		private DevExpress.XtraBars.BarStaticItem mapNameStatus;

		internal DevExpress.XtraBars.BarStaticItem ProgressStatus;

		private DevExpress.XtraBars.BarCheckItem showRouteItem;

		private DevExpress.XtraBars.BarCheckItem rulerCheck;

		private DevExpress.XtraBars.BarEditItem routeIndexEdit;

		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressRepository;

		private ucMapViewerArea mapViewer;

		private DevExpress.XtraBars.BarCheckItem showMarkersItem;

		private DevExpress.XtraBars.BarSubItem geoFenceSubItem;

		private DevExpress.XtraBars.BarCheckItem showTooltipItem;

		private DevExpress.XtraBars.BarCheckItem showLabelItem;

		private DevExpress.XtraBars.BarStaticItem cursorStatus;

		private DevExpress.XtraBars.BarCheckItem geoFenceEnableItem;

		private DevExpress.XtraBars.BarListItem mapListItem;

		internal DevExpress.XtraBars.BarCheckItem MeasureItem;

		private DevExpress.XtraBars.BarEditItem hintItem;

		private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar zoomTrackBar;

		private DevExpress.XtraBars.BarCheckItem autoCenterItem;

		private DevExpress.XtraBars.BarSubItem optionsMenu;

		private DevExpress.XtraBars.BarCheckItem mapTypeRoadItem;

		private DevExpress.XtraBars.BarCheckItem mapTypeSatelliteItem;

		private DevExpress.XtraBars.BarCheckItem mapTypeHybridItem;


		private DevExpress.XtraBars.BarCheckItem convertFormItem;

		private DevExpress.XtraBars.BarStaticItem lastUpdateStatus;

		internal DevExpress.XtraBars.BarStaticItem LocationStatus;

		private DevExpress.XtraBars.BarCheckItem routeEditItem;

		private DevExpress.XtraBars.BarStaticItem distanceStatus;

		private DevExpress.XtraBars.BarSubItem historyMenu;

		private DevExpress.XtraBars.BarCheckItem sortNameItem;

		private DevExpress.XtraBars.BarCheckItem sortIdItem;

		private DevExpress.XtraBars.BarCheckItem sortTimeItem;

		private DevExpress.XtraBars.BarCheckItem sortSpeedItem;

		private DevExpress.XtraBars.BarCheckItem alwaysCenterCheck;

		private DevExpress.XtraBars.BarSubItem geoFenceSelectorItem;

		private DevExpress.XtraBars.BarCheckItem addPointItem;

		private DevExpress.XtraBars.BarCheckItem displayPlatesItem;

		private DevExpress.XtraBars.BarCheckItem displayIconsItem;

		private DevExpress.XtraBars.BarSubItem routesMenu;

		private DevExpress.XtraBars.BarSubItem downloadMenuItem;

		private DevExpress.XtraBars.BarButtonItem exportItem;

		private DevExpress.XtraBars.BarButtonItem importItem;

		private System.Windows.Forms.SaveFileDialog saveDialog;

		private DevExpress.XtraBars.BarCheckItem unitKmItem;

		private DevExpress.XtraBars.BarCheckItem unitMileItem;

		private DevExpress.XtraBars.BarCheckItem unitMeterItem;

		private DevExpress.XtraBars.BarCheckItem unitFootItem;

		private DevExpress.XtraBars.BarButtonItem resetViewItem;

		internal DevExpress.XtraBars.BarSubItem ExportMenu;

		private DevExpress.XtraBars.BarCheckItem exportPdfItem;

		private DevExpress.XtraBars.BarCheckItem exportXlsItem;

		private DevExpress.XtraBars.BarCheckItem exportCsvItem;

		internal DevExpress.XtraBars.BarSubItem ImportMenu;

		internal DevExpress.XtraBars.BarCheckItem ImportMapItem;

		internal DevExpress.XtraBars.BarCheckItem ImportRouteItem;

		private DevExpress.XtraBars.BarEditItem addressEditItem;

		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox addressCombo;

		private DevExpress.XtraBars.BarButtonItem aboutItem;

		private DevExpress.XtraBars.BarSubItem helpMenu;

		private DevExpress.XtraBars.BarCheckItem helpContentsItem;

		private DevExpress.XtraBars.BarCheckItem helpIndexItem;

		private DevExpress.XtraBars.BarCheckItem helpSearchItem;

		private DevExpress.XtraBars.BarCheckItem helpUpdateItem;

		private DevExpress.XtraBars.BarStaticItem progressItem;

		private DevExpress.XtraBars.BarSubItem mapMenu;

		private DevExpress.XtraBars.BarCheckItem serviceStartItem;

		private DevExpress.XtraBars.BarCheckItem serviceStopItem;

		private DevExpress.XtraBars.BarCheckItem serviceRestartItem;

		private DevExpress.XtraBars.BarButtonItem followItem;

		private DevExpress.XtraBars.BarCheckItem alertSoundItem;

		private DevExpress.XtraBars.BarCheckItem alertPopupItem;

		private DevExpress.XtraBars.BarCheckItem alertEmailItem;

		private DevExpress.XtraBars.BarCheckItem alertLogItem;

		private DevExpress.Utils.FlyoutPanel flyoutPanel;

		private DevExpress.Utils.FlyoutPanelControl flyoutContainer;

		private DevExpress.XtraEditors.LabelControl flyoutLabel;

		private DevExpress.XtraBars.BarStaticItem flyoutStatus;

		private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit checkedListEdit;

		private DevExpress.XtraBars.BarButtonItem internetButtonItem;

		private DevExpress.XtraBars.BarCheckItem showDepotItem;

		private DevExpress.XtraBars.BarSubItem convertMenuItem;

		private DevExpress.XtraBars.BarButtonItem addDepotItem;

		private DevExpress.XtraBars.BarButtonItem editDepotItem;

		private DevExpress.XtraBars.BarButtonItem deleteDepotItem;

		private DevExpress.XtraBars.BarButtonItem copyRouteItem;

		private DevExpress.XtraBars.BarButtonItem pasteRouteItem;

		private DevExpress.XtraBars.BarButtonItem clearRoutesItem;

		private DevExpress.XtraBars.BarButtonItem refreshMapItem;

		private DevExpress.XtraBars.BarButtonItem centerMapItem;

		private DevExpress.XtraBars.BarButtonItem fitAllItem;

		private DevExpress.XtraBars.BarButtonItem printPreviewItem;

		private DevExpress.XtraBars.BarCheckItem showTrucksItem;

		private DevExpress.XtraBars.BarCheckItem showBusesItem;

		private DevExpress.XtraBars.BarEditItem progressEditItem;

		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar loadProgressRepository;

		private DevExpress.XtraBars.BarCheckItem autoLoadItem;

		private DevExpress.XtraBars.BarEditItem alphaEdit;

		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar opacityTrackRepository;

		private DevExpress.XtraBars.BarEditItem brightnessEditItem;

		internal DevExpress.XtraBars.BarSubItem SettingsMenu;

		private DevExpress.XtraBars.BarButtonItem saveSettingsItem;

		private DevExpress.XtraBars.BarButtonItem loadSettingsItem;

		private DevExpress.XtraBars.BarButtonItem resetSettingsItem;

		private DevExpress.XtraBars.BarButtonItem restoreItem;

		private DevExpress.XtraBars.BarButtonItem applyItem;

		private DevExpress.XtraBars.BarCheckItem autoRefreshItem;

		private DevExpress.XtraBars.BarCheckItem autoSaveItem;

		private DevExpress.XtraBars.BarCheckItem autoCenterItem2;

		private DevExpress.XtraBars.BarEditItem exportItem2;

		private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar marqueeRepository;

		private DevExpress.XtraBars.BarCheckItem fourthFlagItem;

		private DevExpress.XtraBars.BarSubItem reportsMenu;

		private DevExpress.XtraBars.BarEditItem opacityEdit;

		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar reportDateRepository;

		[TranslatableAttribute]
		public string[] arrayProjection = new string[5] { StringTable.Lookup(214), StringTable.Lookup(203), StringTable.Lookup(184), StringTable.Lookup(172), StringTable.Lookup(155) };

		[TranslatableAttribute]
		public string[] arrayAGMapType = new string[6]
		{
			StringTable.Lookup(136),
			StringTable.Lookup(112),
			StringTable.Lookup(125),
			StringTable.Lookup(105),
			StringTable.Lookup(82),
			StringTable.Lookup(89)
		};

		[TranslatableAttribute]
		public string strMilliSeconds = StringTable.Lookup(66);

		[TranslatableAttribute]
		public string changesSave = StringTable.Lookup(71);

		[TranslatableAttribute]
		public string changesConvertingMap = StringTable.Lookup(38);

		[TranslatableAttribute]
		public string changesDownloadMap = StringTable.Lookup(27);

		[TranslatableAttribute]
		public string[] statusGraph = new string[3]
		{
			StringTable.Lookup(2035),
			StringTable.Lookup(2032),
			StringTable.Lookup(2045)
		};

		[TranslatableAttribute]
		public string strRouteCalculated = StringTable.Lookup(2030);

		[TranslatableAttribute]
		public string strLoadingAllRoutes = StringTable.Lookup(2013);

		[TranslatableAttribute]
		public string strSortRoutes = StringTable.Lookup(1970);

		[TranslatableAttribute]
		public string strNoConnectGeoFenceSelector = StringTable.Lookup(1955);

		[TranslatableAttribute]
		public string strGeofenceEditingUnavailable = StringTable.Lookup(1923);

		[TranslatableAttribute]
		public string strRouteEditingUnavailable = StringTable.Lookup(1841);

		[TranslatableAttribute]
		public string strGeofenceNotInclude = StringTable.Lookup(1762);

		[TranslatableAttribute]
		public string strVehicleNotInclude = StringTable.Lookup(1718);

		[TranslatableAttribute]
		public string strExportIndicator = StringTable.Lookup(1668);

		private VisibilitySettingStore visibilityStore = new VisibilitySettingStore(50);

		private AddressGeocoderService addressSettings = new AddressGeocoderService();

		private string cultureName = StringTable.Lookup(1677);

		private List<CarInfoForMap> carInfoList = new List<CarInfoForMap>();

		private List<int> internetLayerIndices = new List<int>();

		private List<MapCandidate> mapRows = new List<MapCandidate>();

		private List<MapCandidate> filteredMapRows = new List<MapCandidate>();

		private List<object> pendingItems = new List<object>();

		private System.Drawing.Point convertFormLocation = System.Drawing.Point.Empty;

		private System.Drawing.Point formLocation = System.Drawing.Point.Empty;

		private int formWidth = -1;

		private int dragIndex = -1;

		private System.Drawing.Point downloadFormLocation = System.Drawing.Point.Empty;

		private int downloadFormWidth = -1;

		private int downloadFormHeight = -1;

		private int activeIndex = -1;

		private List<ProgressWorker> loadWorkers = new List<ProgressWorker>();

		private CoordinateState[] exportTargets = new CoordinateState[15]
		{
			new CoordinateState(7020, 4980, 600),
			new CoordinateState(3510, 2490, 300),
			new CoordinateState(1755, 1245, 150),
			new CoordinateState(9900, 7020, 600),
			new CoordinateState(4950, 3510, 300),
			new CoordinateState(2475, 1755, 150),
			new CoordinateState(14040, 9900, 600),
			new CoordinateState(7020, 4950, 300),
			new CoordinateState(3510, 2475, 150),
			new CoordinateState(19860, 14040, 600),
			new CoordinateState(9930, 7020, 300),
			new CoordinateState(4965, 3510, 150),
			new CoordinateState(28080, 19860, 600),
			new CoordinateState(14040, 9930, 300),
			new CoordinateState(7020, 4965, 150)
		};

		internal string CurrentMapName = string.Empty;

		internal List<MapCandidate> AllMapRows = new List<MapCandidate>();

		public ucModulMap()
		{
			if (!(base.DesignMode ^ true))
			{
				return;
			}
			InitializeComponent();
			JoinDesignerItems();
			geoCheckItems = new DevExpress.XtraBars.BarCheckItem[2] { showLabelsItem, showNamesItem };
			barCheckItems = new DevExpress.XtraBars.BarCheckItem[11] { showCarsItem, showTrafficItem, showSatelliteItem, showRoadsItem, showTerrainItem, showBorderItem, showCitiesItem, showRailItem, showWaterItem, showForestItem, showAirportsItem };
			layerMenuItems = new DevExpress.XtraBars.BarItem[5] { hideTrackCheck, showScaleItem, showRouteItem, showLegendItem, displayMenu };
			mapTypeCheckItems = new DevExpress.XtraBars.BarCheckItem[3] { mapTypeRoadItem, mapTypeSatelliteItem, mapTypeHybridItem };
			routeModeItems = new DevExpress.XtraBars.BarCheckItem[4] { sortNameItem, sortIdItem, sortTimeItem, showTrucksItem };
			displayCheckItems = new DevExpress.XtraBars.BarCheckItem[5] { addPointItem, displayPlatesItem, displayIconsItem, alertLogItem, showBusesItem };
			pointCheckItems = new DevExpress.XtraBars.BarCheckItem[4] { serviceStartItem, serviceStopItem, serviceRestartItem, showDepotItem };
			mapTypeItems = new DevExpress.XtraBars.BarCheckItem[3] { exportPdfItem, exportXlsItem, exportCsvItem };
			intervalItems = new DevExpress.XtraBars.BarCheckItem[4] { unitKmItem, unitMileItem, unitMeterItem, unitFootItem };
			addressModeItems = new DevExpress.XtraBars.BarCheckItem[4] { helpContentsItem, helpIndexItem, helpSearchItem, helpUpdateItem };
			mapViewer.RouteMapLayer.Palette = new PaletteSettings(SetRouteIndexState);
			mapViewer.RouteMapLayer.Legend = new LegendSettings(UpdateRouteList);
			mapViewer.RouteSettingsValue.StatusReporter = new Action<string>(SetStatusCaption);
			mapViewer.TrackSettingsValue.progressCallback = new ProgressCallback(UpdateRouteStatus);
			addressSettings.ResultCallback = new ResultDelegate(ShowAddressSuggestions);
			addressSettings.StatusCallback = new StatusDelegate(SetProgressVisible);
			mapViewer.imageLayer = new ImageLayer(LoadSelectedFile);
			mapViewer.gridLayer = new GridLayer(ReloadMap);
			mapViewer.actionCallback = new ActionCallback(SyncBarVisibility);
			mapViewer.scaleLayer = new ScaleLayer(OpenGeoFenceForm);
			mapTypeRoadItem.Tag = AGMapType.VectorAG;
			mapTypeSatelliteItem.Tag = AGMapType.RasterAGF;
			mapTypeHybridItem.Tag = AGMapType.Hybrid;
		}

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void OnMapLookUpChanged(object sender, EventArgs e)
		{
			int count = mapRows.Count;
			if (count > 0)
			{
				MapCandidate mapCandidate = (MapCandidate)(sender as DevExpress.XtraEditors.LookUpEdit)!.GetSelectedDataRow();
				if (mapCandidate != null)
				{
					LoadSelectedMap(mapCandidate);
				}
			}
		}

		private void OnMapLoadCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			EndLoadMapNotifier notifier = new EndLoadMapNotifier();
			notifier.owner = this;
			ProgressWorker worker = sender as ProgressWorker;
			loadWorkers.Remove(worker);
			notifier.currentMap = worker.workArgument as ClassWithGeneralInformationMap;
			int idMap = moduleCommon.LocalListMaps.IndexOf(notifier.currentMap);
			if (idMap == -1)
			{
				return;
			}
			notifier.currentMap = moduleCommon.LocalListMaps[idMap];
			MapItemState state = e.Result as MapItemState;
			if (!state.isVisible)
			{
				notifier.currentMap.typeMapFile = state.mapType;
				ClassWithPointerMap classWithPointerMap = new ClassWithPointerMap(idMap);
				classWithPointerMap.AbsFileName = moduleCommon.LocalListMaps[idMap].AbsFileName;
				classWithPointerMap.objectMap = state.source;
				notifier.currentMap.timeLoadMap = state.distance;
				notifier.currentMap.strErrorMessage = state.title;
				AGMapType agmapType = notifier.currentMap.typeMapFile;
				if (agmapType == AGMapType.VectorAG)
				{
					notifier.currentMap.IndexArrayHandle = moduleCommon.arrayVectorMaps.Count;
					moduleCommon.arrayVectorMaps.Add(classWithPointerMap);
				}
				else if (agmapType == AGMapType.RasterAGF)
				{
					notifier.currentMap.IndexArrayHandle = moduleCommon.arrayRasterMaps.Count;
					moduleCommon.arrayRasterMaps.Add(classWithPointerMap);
				}
			}
			else
			{
				notifier.currentMap.typeMapFile = AGMapType.None;
				notifier.currentMap.strErrorMessage = state.title;
				mapViewer.LogError(state.title);
			}
			ApplyMapSelection(notifier.currentMap);
			Guid[] moduleGuids = ((GarraTix.IZennoDor)mapViewer.shell).GetModulesGuidArray(new Func<GarraTix.IAutoGRAPHModule, bool>(notifier.IsForeignSignalModule));
			for (int i = 0; i < moduleGuids.Length; i++)
			{
				((GarraTix.IZennoDor)mapViewer.shell).ExecuteByAnotherProvider(new Func<GarraTix.IZennoDor, object>(notifier.NotifyEndLoadMap), moduleGuids[i]);
			}
		}

		private void OnMapLoadWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			FileLoadResult fileLoadResult = MapControl2.ReadFileInfo(e.Argument as string);
			object result = new MapItemState(fileLoadResult.Tag, fileLoadResult.Scale, fileLoadResult.Name, fileLoadResult.Visible, fileLoadResult.MapType);
			e.Result = result;
		}

		private void OnShowLayerItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			for (DevExpress.XtraBars.BarItemLink barItemLink = e.Link; barItemLink != null; barItemLink = null)
			{
				if (!ShowLayerItem.Checked)
				{
					ShowLayerItem.PerformClick();
				}
				if (!mapViewer.PoiLayer.SelectTypeMode3D(geoCheckItems, ShowLayerItem))
				{
					return;
				}
				if (mapViewer.MapSource.IsRouteLayer)
				{
					((System.Windows.Forms.Control)mapViewer).Invalidate();
				}
			}
		}

		private void OnRefreshItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			for (DevExpress.XtraBars.BarItemLink barItemLink = e.Link; barItemLink != null; barItemLink = null)
			{
				if (mapViewer.PoiLayer.SelectTypeMode3D(geoCheckItems, ShowLayerItem) && mapViewer.MapSource.IsRouteLayer)
				{
					((System.Windows.Forms.Control)mapViewer).Invalidate();
				}
			}
		}
	}
}
