/*
 * Declares the delegates, enums and plain data holders that carry map, route, track and geofence
 * data between methods of this program, with no behaviour beyond constructors and one ToString.
 * The assembly attribute gives the assembly named there access to every internal member declared
 * here. The classes are passed by reference and their fields stay public to the assembly, so any
 * holder can be changed after construction.
 */
using GarraTix;
using GeoClasses;
using KML;
using Maler;
using System;
using System.Drawing;
using System.IO;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AutoGRAPH_019_UI")]

namespace JallaDex
{
	internal delegate void ShowHintInternetMapLayer(string hint, bool isData, bool isScreen, double x, double y);
	internal delegate void InvalidateMap();
	internal delegate void UpdateErrorMessage(string message, bool IsVisible, bool IsClear);
	internal delegate void UpdateProgressBar(int pr, bool IsVisible);
	internal delegate void UpdateRouteError(string MessageError);
	/// <summary>
	/// The route progress callback passes a TypeCalculatedRoute, so it describes which kind of
	/// route work the distance and percent values belong to.
	/// </summary>
	internal delegate void UpdateRouteInfo(bool IsCalculated, TypeCalculatedRoute typeCalculatedRoute, double distance, int percent);
	/// <summary>
	/// The values are fixed at 0, 1 and 2, so casting a stored int back to this enum keeps its
	/// meaning even if members are reordered.
	/// </summary>
	internal enum TypeCalculatedRoute
	{
		Calculated = 0,
		LoadAllRoute = 1,
		Sort = 2,
	}
	/// <summary>
	/// As a struct it is copied on assignment, and a default instance has all four edges at zero.
	/// The constructor takes top, left, button, right in that order.
	/// </summary>
	internal struct BorderScreen
	{
		internal double top;
		internal double left;
		internal double button;
		internal double right;
		internal BorderScreen(double top, double left, double button, double right)
		{
			this.top = top;
			this.left = left;
			this.button = button;
			this.right = right;
		}
	}
	/// <summary>
	/// Unlike BorderScreen, the constructor takes longitude bounds before latitude bounds, so
	/// arguments must follow MapLngMin, MapLngMax, MapLatMin, MapLatMax.
	/// </summary>
	internal class BorderLatLon
	{
		internal double MapLngMin;
		internal double MapLngMax;
		internal double MapLatMin;
		internal double MapLatMax;
		internal BorderLatLon(double MapLngMin, double MapLngMax, double MapLatMin, double MapLatMax)
		{
			this.MapLngMin = MapLngMin;
			this.MapLngMax = MapLngMax;
			this.MapLatMin = MapLatMin;
			this.MapLatMax = MapLatMax;
		}
	}
	internal class ResultLoadMapFileMini
	{
		internal object handleMap;
		internal string strMessageError;
		internal ResultLoadMapFileMini(object handleMap, string strMessageError)
		{
			this.handleMap = handleMap;
			this.strMessageError = strMessageError;
		}
	}
	/// <summary>
	/// It has no constructor, so until set, IsErrorLoad is false, timeLoadMap is zero and both
	/// references are null.
	/// </summary>
	internal class ResultLoadMapFile
	{
		internal double timeLoadMap;       // время загрузки карты
		internal AGMapType resultLoadAGMapType;
		internal object resultLoad;
		internal string strMessageError;
		internal bool IsErrorLoad;
	}
	internal class ParamCopyObjectDetails
	{
		internal bool isLocal;
		/// <summary>
		/// It starts as an empty string rather than null, so readers can append or compare without
		/// a null check.
		/// </summary>
		internal string resultData = string.Empty;
		internal int x;
		internal int y;
		internal bool isError;
		internal ParamCopyObjectDetails(bool isLocal)
		{
			this.isLocal = isLocal;
		}
	}
	class ResultFindExternalMap
	{
	}
	/// <summary>
	/// The drawing flags, track arrays and auto-scaling border come from the given
	/// SettingsFrameMap. The other four flags come from the caller. The arrays are stored as
	/// references, not copied.
	/// </summary>
	internal class ExternalDrawFrameMapOptions
	{
		internal bool IsApi;
		internal bool IsDrawCar;
		internal bool IsDrawTrack;
		internal bool IsDrawGeoFences;
		internal TrackPoint[] externalArrayTrack;
		internal TrackStatusesInfo[] externalArrayTrackStatuses;
		internal BorderFrameMap autoScalingBorder;
		internal bool IsShowDirectionTrack;
		internal bool IsIndentBorder;
		internal bool IsOverlayVectorMap;
		internal bool IsAdditionalInternetMaps;
		internal ExternalDrawFrameMapOptions(SettingsFrameMap settingsFrameMap, bool IsIndentBorder, bool IsOverlayVectorMap, bool IsAdditionalInternetMaps, bool IsApi)
		{
			this.IsDrawCar = settingsFrameMap.IsDrawCar;
			this.IsDrawTrack = settingsFrameMap.IsDrawTrack;
			this.IsDrawGeoFences = settingsFrameMap.IsDrawGeoFences;
			this.externalArrayTrack = settingsFrameMap.externalArrayTrack;
			this.externalArrayTrackStatuses = settingsFrameMap.externalArrayTrackStatuses;
			this.autoScalingBorder = settingsFrameMap.autoScalingBorder;
			this.IsShowDirectionTrack = settingsFrameMap.IsShowDirectionTrack;
			this.IsIndentBorder = IsIndentBorder;
			this.IsOverlayVectorMap = IsOverlayVectorMap;
			this.IsAdditionalInternetMaps = IsAdditionalInternetMaps;
			this.IsApi = IsApi;
		}
	}
	/// <summary>
	/// IsEmpty is a separate flag and is not derived from the bounds. A new instance has all bounds
	/// at zero and IsEmpty false.
	/// </summary>
	internal class GeoRectangle
	{
		internal bool IsEmpty;
		internal double maxLat;
		internal double maxLon;
		internal double minLat;
		internal double minLon;
	}
	internal class ZeroKmInfo
	{
		internal IntermediateCoordinates intermediateCoordinates;
		internal DateTime dtZeroKm;
		internal Color zeroKmColor;
		internal double distance;
		internal ZeroKmInfo(double Lat, double Lon, DateTime dtZeroKm, Color zeroKmColor, double distance)
		{
			// Lat and Lon are not kept as fields of their own; they go into
			// intermediateCoordinates through SetIntermediateCoordinates.
			intermediateCoordinates.SetIntermediateCoordinates(Lat, Lon);
			this.dtZeroKm = dtZeroKm;
			this.zeroKmColor = zeroKmColor;
			this.distance = distance;
		}
	}
	internal class ResultSelectChp
	{
		internal string name;
		internal Guid guidGF;
		internal Guid guidParent;
		internal ResultSelectChp(string name, Guid guidGF, Guid guidParent)
		{
			this.name = name;
			this.guidGF = guidGF;
			this.guidParent = guidParent;
		}
	}
	internal class SizeInfoChp
	{
		internal double perimeterFigure;
		internal double areaFigure;
		internal SizeInfoChp(double perimeterFigure, double areaFigure)
		{
			this.perimeterFigure = perimeterFigure;
			this.areaFigure = areaFigure;
		}
	}
	//Check Figure
	internal class ResultCheckFigure
	{
		internal ParamCheckFigure[] arrayParamCheckFigure;
		/// <summary>
		/// The flag is passed in as given and is not computed from arrayParamCheckFigure.
		/// </summary>
		internal bool IsNoError;
		internal ResultCheckFigure(ParamCheckFigure[] arrayParamCheckFigure, bool IsNoError)
		{
			this.arrayParamCheckFigure = arrayParamCheckFigure;
			this.IsNoError = IsNoError;
		}
	}

	/// <summary>
	/// The values are implicit (0, 1, 2), so inserting a member shifts the values of the ones after
	/// it.
	/// </summary>
	internal enum TypeErrorCheckFigure
	{
		Intersection,
		RepeatingPoint,
		CrossPolygones,
	}
	internal class ParamCheckFigure
	{
		internal string nameFigure;
		internal TypeErrorCheckFigure typeErrorCheckFigure;
		internal KMLSinglePoint point;
		internal ParamCheckFigure(string nameFigure, TypeErrorCheckFigure typeErrorCheckFigure, KMLSinglePoint point)
		{
			this.nameFigure = nameFigure;
			this.typeErrorCheckFigure = typeErrorCheckFigure;
			this.point = point;
		}
		/// <summary>
		/// Desc has no constructor parameter. It is set afterwards and takes the place of the error
		/// type in ToString.
		/// </summary>
		internal string Desc;
		/// <summary>
		/// For example, name "A" with RepeatingPoint and Desc null or empty gives "A -
		/// RepeatingPoint", and with Desc "gap" it gives "A - gap".
		/// </summary>
		public override string ToString()
		{
			if (string.IsNullOrEmpty(Desc))
					return nameFigure + " - " + typeErrorCheckFigure.ToString();
			return nameFigure + " - " + Desc;
		}
	}

	internal class ParamDownloadFileMapsUrls
	{
		internal string path;
		internal IZennoDor shellProvider;
		internal Stream stmResult;
		internal bool IsError;
		internal string strMessage = string.Empty;
		/// <summary>
		/// The local time is recorded when the instance is created, not when a download starts.
		/// </summary>
		internal DateTime DT = DateTime.Now;
		internal ParamDownloadFileMapsUrls(string path, IZennoDor shellProvider)
		{
			this.path = path;
			this.shellProvider = shellProvider;
		}
	}

	internal class ViewRoutePopupMenu
	{
		public ViewRoutePopupMenu() { }
		internal bool enabledToLineChp;
		internal bool enabledEditName;
		internal bool enabledSwapWith;
		internal bool enabledAutoSorting;
		internal int[] receivPointIndex;
		/// <summary>
		/// It defaults to -1, which is no valid array index, so it marks that no source point has
		/// been chosen yet. receivPointIndex stays null until assigned.
		/// </summary>
		internal int sourcePointIndex = -1;
	}
}
