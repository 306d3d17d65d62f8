using System.Drawing;
using System.Windows.Forms;
using KML;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using System.Threading;

namespace GarraTix.UI
{
	/// <summary>
	/// Интерфейс посылки сигналов из модуля карт модулям шела
	/// </summary>
	public interface ISignalModuleMap : IAutoGRAPHModule
	{	
		/// <summary>
		/// These signals come from shell modules and are answered by the map module.
		/// </summary>
		Coordinates GetGeoLocationCenterScreen(IZennoDor shellProvider);

		/// <summary>
		/// Geocodes an address with the map module's services.
		/// </summary>
		Coordinates GetGeoLocationFromAddress(IZennoDor shellProvider, string address);

		/// <summary>
		/// Sent when a map has been reloaded; loadedMap is the map object.
		/// </summary>
		void SignalReloadMap(IZennoDor shellProvider, object loadedMap);

		/// <summary>
		/// Sent when loading has finished so that dependent views can refresh.
		/// </summary>
		void SignalEndLoadMap(IZennoDor shellProvider, object loadedMap);

		/// <summary>
		/// Fits every geofence into the map view.
		/// </summary>
		void ShowAllGeoFence(IZennoDor shellProvider);

		/// <summary>
		/// The local map is identified by its file path.
		/// </summary>
		void AddLocalMap(IZennoDor shellProvider, string pathMap);

		/// <summary>
		/// Removes the local map at the given path from the list.
		/// </summary>
		void DeleteLocalMap(IZennoDor shellProvider, string pathMap);

		/// <summary>
		/// Shows a local map that was added before.
		/// </summary>
		void ShowLocalMap(IZennoDor shellProvider, string pathMap);

		/// <summary>
		/// Adds the map and then shows it.
		/// </summary>
		void AddAndShowLocalMap(IZennoDor shellProvider, string pathMap);

		/// <summary>
		/// Draws the current map again.
		/// </summary>
		void RefreshCurrentMap(IZennoDor shellProvider);

		/// <summary>
		/// forsed moves the map to the vehicle even when it is already visible; returns true when
		/// the view moved.
		/// </summary>
		bool SetVehicleToCenterScreen(IZennoDor shellProvider, bool forsed);

		/// <summary>
		/// Gives one speed limit for each track point; deviation is the allowed distance from the
		/// road.
		/// </summary>
		int[] GetArraySpeedLimit(IZennoDor shellProvider, ExternalMapOptions options, Coordinates[] arrayTrack, double deviation);

		/// <summary>
		/// Fits the track onto roads, using the same deviation rule.
		/// </summary>
		void MapMatching(IZennoDor shellProvider, ExternalMapOptions options, Coordinates[] arrayTrack, double deviation);

		/// <summary>
		/// True when the street report is available.
		/// </summary>
		bool IsReportPlaton(IZennoDor shellProvider);

		/// <summary>
		/// Current options for the street report.
		/// </summary>
		ReportPlatonOptions GetReportPlatonOptions(IZennoDor shellProvider);

		/// <summary>
		/// Builds the street report along the track; check cancellationPending so that long work
		/// can stop.
		/// </summary>
		ReportStreetsMap[] ReportPlaton(IZennoDor shellProvider, ReportPlatonOptions reportPlatonOptions,
			Coordinates[] arrayTrack, double deviation, CancellationPending cancellationPending);

		/// <summary>
        /// получить информацию об переданных в приложение картографических сервисах
        /// </summary>
        ExternalMapOptions[] GetArrayExternalMapOptions(IZennoDor shellProvider);
        /// <summary>
        /// Draws a map frame of the given size in pixels; the caller owns the bitmap.
        /// </summary>
        Bitmap GetFrameMap(IZennoDor shellProvider, ExternalMapOptions options, int widthPix, int heightPix, SettingsFrameMap settingsFrameMap);

		/// <summary>
		/// Получить векторные данные улиц для поуличного отчета Платона.
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="cancellationToken">токен отмены</param>
		/// <returns>Данные об улицах на экране</returns>
		VectorMapStreets GetVectorMapStreetsPlaton(IZennoDor shellProvider, CancellationToken cancellationToken);

		/// <summary>
		/// Получить векторные данные улиц для поуличного отчета Платона из всех загруженных карт.
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="cancellationToken">токен отмены</param>
		/// <returns>Данные об улицах из карт</returns>
		VectorMapStreets[] GetVectorMapsStreets(IZennoDor shellProvider, CancellationToken cancellationToken);

		/// <summary>
		/// Получить векторные данные улиц из файла.
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="fileName">имя файла с данными</param>
		/// <param name="cancellationToken">токен отмены</param>
		/// <returns>Данные об улицах в файле</returns>
		VectorMapStreets GetVectorMapStreets(IZennoDor shellProvider, string fileName, CancellationToken cancellationToken);
	}
}
