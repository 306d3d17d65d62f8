namespace JallaDex
{
	// Enums of the map module named by its settings and by 019; members are the ones the code names.

	/// <summary>Kind of a map (file, online service or layer) and its load state.</summary>
	public enum AGMapType
	{
		None,
		none,
		NoOpenMap,
		NotLoaded,
		NoChanged,
		Unknown,
		Error,
		Group,
		Grid,
		Vector,
		VectorAG,
		VectorBIN,
		VectorMap,
		Raster,
		RasterAGF,
		RasterTIF,
		Hybrid,
		BINARY,
		BASIC,
		BING,
		Internet,
		InternetMap,
		Online,
		eLocalFile,
	}

	/// <summary>Where a local map file is kept.</summary>
	public enum BaseFolderLocalMap
	{
		Shell,
		ShellFolder,
		CommonData,
	}

	public enum InternetServiceMapType
	{
		GOOGLE,
		YANDEX,
		Routing,
		Geocoding,
	}

	/// <summary>Why a polygon could not be built; the default (0) means it was.</summary>
	public enum eErrorConstructionPolygon
	{
		DivPix = 1,
		DivTile,
		LessTwoPolygonPoint,
	}

	/// <summary>Kind of object drawn in the new-object mode of the geofence layer.</summary>
	public enum ParamNewMode
	{
		Point,
		Polyline,
		Polygon,
		Polygone,
		Cat,
		Grigria,
		Prg,
	}

	public enum ChpEditMode
	{
		None,
		New,
		Edit,
		Merger,
		Polygon,
	}

	/// <summary>How geographic coordinates are shown in the geofence editor.</summary>
	public enum ChpEditViewGeoСoordinates
	{
		Degrees,
		DD_MM,
		Sk42,
	}

	public enum RouteMode
	{
		Vectror,
		Directions,
		Driving,
		Bicycle,
	}

	/// <summary>Where addresses are looked up.</summary>
	public enum AddressMode
	{
		Offline,
		Address,
		YandexAddress,
		Yandex,
		Google,
		OSM,
	}

	public enum ModeViewGeoFence
	{
		All,
		Selected,
		Group,
		GroupAndChildren,
		GroupSelector,
		Trip,
	}

	public enum ModeViewVehicle
	{
		All,
		Selected,
		Group,
		GroupAndInsides,
	}

	/// <summary>What the map list shows for a map.</summary>
	public enum ViewLookUp
	{
		NameMapInsd,
		viewShortFileName,
		viewActiveAGMapName,
	}

	/// <summary>When a geofence's name is drawn.</summary>
	public enum GeoFenceNameStatus
	{
		Auto,
		IfPlaced,
		Show,
		ShowNameGeoFence,
	}
}
