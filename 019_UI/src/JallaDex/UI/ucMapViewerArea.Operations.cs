/*
 * Hosts the map viewer's operations: settings are pushed into toolbar editors, cached bitmaps are
 * cleared or re-rendered, and whole maps are rendered into new bitmaps. ClearMapBitmaps and
 * ShouldRefreshMap share mapBitmap, overlayBitmap, frameTimer and isRedrawPending; once mapBitmap
 * is null, refreshes do nothing until it is set again. FillDrawOptions fills a DrawFrameMapOptions
 * that RenderMapBitmap then reads, so it is called first. RenderMapBitmap picks one of three
 * renderers by settings.agMapType, and the track, street and routing helpers work only for the
 * BINARY type. Several setters clear isDirty and call Invalidate only when a value actually
 * changes.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using GeoClasses;
using Maler;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrariNo;


namespace JallaDex.UI;

public partial class ucMapViewerArea : UserControl
{
	/// <summary>
	/// Prefers the selected car and falls back to the car layer's first car when nothing is
	/// selected.
	/// </summary>
	internal Guid GetCurrentCarId()
	{
		CarInfoForMap carInfoForMap = CarLayerValue.selectedCar;
		if (carInfoForMap != null)
		{
			return carInfoForMap.CarGuid;
		}
		return CarLayerValue.GetFirstCarGuid();
	}

	internal void SetBackgroundColor(Color value)
	{
		backgroundColor2 = value;
		progressPanel.BackColor = value;
	}

	/// <summary>
	/// Copies the current car and track settings into their toolbar editors so the UI shows the
	/// stored values.
	/// </summary>
	internal void UpdateEditValues()
	{
		carsItem.EditValue = CarSettingsValue.CountVertex;
		opacityEditItem.EditValue = TrackSettingsValue.routeWidth;
	}

	/// <summary>
	/// Disposes both cached bitmaps and resets the click target, active panel, frame timer and
	/// pending flag. While mapBitmap stays null, ShouldRefreshMap renders nothing and returns
	/// false.
	/// </summary>
	internal void ClearMapBitmaps()
	{
		if (mapBitmap != null)
		{
			mapBitmap.Dispose();
		}
		mapBitmap = null;
		if (overlayBitmap != null)
		{
			overlayBitmap.Dispose();
		}
		overlayBitmap = null;
		lastClickedObject = null;
		activeMapPanel = null;
		frameTimer = null;
		isRedrawPending = false;
	}

	/// <summary>
	/// Throttles re-rendering to about once every 100 ms. For example, a call 40 ms after the last
	/// render with false and no pending redraw skips rendering but still returns true. A call at
	/// 150 ms renders and restarts the timer.
	/// </summary>
	internal bool ShouldRefreshMap(bool checkIfTimeIsElapsed)
	{
		if (mapBitmap != null)
		{
			// The non-short-circuit | still yields true when checkIfTimeIsElapsed is set, even
			// inside the 100 ms window.
			bool flag = (frameTimer == null || frameTimer.ElapsedMilliseconds > 100) | checkIfTimeIsElapsed;
			if (flag || isRedrawPending)
			{
				RenderToBuffer();
				frameTimer = Stopwatch.StartNew();
			}
		}
		return mapBitmap != null;
	}

	internal void ForceRedraw()
	{
		// Marks the car layer before the caches are dropped, so the next rebuild sees edges as
		// changed.
		CarLayerValue.hasEdges = true;
		ClearMapBitmaps();
	}

	internal void CopyMapToClipboard()
	{
		// Copies gridBitmap, not mapBitmap; nothing happens while gridBitmap is null.
		if (gridBitmap != null)
		{
			try
			{
				// Clipboard errors are ignored; a copy that fails leaves no
				// trace.
				Clipboard.SetImage(gridBitmap);
			}
			catch
			{
			}
		}
	}

	internal void SaveMapImage(string fileName)
	{
		if (gridBitmap != null)
		{
			try
			{
				// Always writes PNG data, whatever extension fileName carries. A failure is
				// reported in a message box owned by this control.
				gridBitmap.Save(fileName, ImageFormat.Png);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
			}
		}
	}

	internal void SetRouteMapValue(int visibility)
	{
		// Writes to the layer only when the value differs, which avoids redundant setter work on
		// repeated calls.
		if (RouteMapLayer.GetTrafficInterval() != visibility)
		{
			RouteMapLayer.SetTrafficInterval(visibility);
		}
	}

	internal void ResetRouteMap()
	{
		RouteMapLayer.ResetView();
	}

	internal void UpdateRouteMapSetting(int alpha)
	{
		// Only a changed value clears isDirty and invalidates, so sending the same value again
		// causes no repaint.
		if (RouteMapLayer.GetLoadTileMode() != alpha)
		{
			RouteMapLayer.SetLoadTileMode(alpha);
			isDirty = false;
			Invalidate();
		}
	}

	internal void RefreshIfReady()
	{
		if (!MapSource.IsEditable())
		{
			return;
		}
		isDirty = false;
		Invalidate();
	}

	internal bool IsEditable()
	{
		return !MapSource.IsCarLayer;
	}

	internal void DrawPointLabel(double latFrom, double lonFrom, string titleToolTip)
	{
		// The old tooltip is hidden before the early returns, so a stale hint disappears even when
		// the point cannot be shown.
		HideTooltip();
		if (!MapSource.IsLoaded())
		{
			return;
		}
		if (!MapSource.IsInsideRegion(latFrom, lonFrom))
		{
			return;
		}
		// The centred position is updated before projecting, so the projected point matches the
		// current view.
		MapSource.UpdateCenteredPosition();
		GeoClasses.PointDouble to = new GeoClasses.PointDouble();
		MapSource.DrawObject(latFrom, lonFrom, to, MapSource.GetOverlay());
		// DrawObject writes the screen-projected point into to; its Longitude and Latitude fields
		// become the hint's position.
		float lon = (float)to.Longitude;
		float lat = (float)to.Latitude;
		ShowHint(null, titleToolTip, titleToolTipAddress, lon, lat);
		SetHintTimers(false);
		Invalidate();
	}

	internal bool HasGSViewer()
	{
		return ((IViewerProvider)shell.Viewer).IsGSPresent();
	}

	internal void UpdateNameItemPrimary()
	{
		nameItemPrimary.EditValue = drawNameNullText[0];
	}

	internal void UpdateNameItemSecondary()
	{
		nameItemSecondary.EditValue = drawNameNullText[1];
	}

	/// <summary>
	/// Each layer setup, the border array and the overlay types are filled only when their draw
	/// flag is set and are null otherwise. RenderMapBitmap later tests these fields for null.
	/// </summary>
	internal void FillDrawOptions(DrawFrameMapOptions settings, MapSettings iteratorMaps)
	{
		settings.carsSetup = ((!iteratorMaps.IsDrawCar) ? null : CarLayerValue.ResolveDefaultValue(lineScale, iteratorMaps));
		settings.trackSetup = ((!iteratorMaps.IsDrawTrack) ? null : TrackLayerValue.ResolveDefaultValue(lineScale, iteratorMaps));
		settings.chpSetup = ((!iteratorMaps.IsDrawGeoFences) ? null : CarSettingsValue.ResolveDefaultValue(lineScale, iteratorMaps));
		settings.aExternalVectorMap = externalVectorOpacity;
		settings.enabledMapPoi = PoiLayer.ShowGrid;
		settings.backgroundMapColor = backgroundColor2;
		settings.arrayExternalVectorMap = ((!iteratorMaps.IsDrawBorder) ? null : cachedItems);
		settings.objectAdditionalMaps = ((!iteratorMaps.IsDrawOverlay) ? null : RouteMapLayer.GetActiveMapTypes());
	}

	/// <summary>
	/// Returns null when the size is not positive, when no map object is set, when the type is
	/// unknown, or when the chosen renderer fails. It draws layers over the base map and then
	/// stamps backgroundImage at the top-left corner unless an auto-scaling border is set.
	/// </summary>
	internal Bitmap RenderMapBitmap(DrawFrameMapOptions settings, double topLeftLon, double topLeftLat, int cgi_width, int cgi_height, int zoomLevel, double pch, bool drawMapsWhenTheyAreOutOfMaps, MapSettings iteratorMaps)
	{
		object obj = settings.objectMap;
		if (cgi_width <= 0 || cgi_height <= 0 || obj == null)
		{
			return null;
		}
		BorderFrameMap autoScalingBorder = iteratorMaps.AutoScalingBorder;
		bool isDrawLabels = iteratorMaps.IsDrawLabels;
		AGMapType agMapType = settings.agMapType;
		// Large canvases drop to 16 bits per pixel, half the memory of 32-bit ARGB. For example,
		// 20000×20000 (400,000,000 pixels) stays 32-bit, while 30000×20000 (600,000,000 pixels)
		// switches to 16-bit.
		PixelFormat pixelFormat = ((cgi_width * cgi_height > 536848900) ? PixelFormat.Format16bppRgb565 : PixelFormat.Format32bppArgb);
		Bitmap image = new Bitmap(cgi_width, cgi_height, pixelFormat);
		Graphics graphics = Graphics.FromImage(image);
		graphics.Clear(settings.backgroundMapColor);
		object mapObject = null;
		MapControl2 coVar = null;
		Color color = default(Color);
		// Each branch keeps the renderer's state object and the matching projector (coVar) for the
		// later drawing steps. On failure the bitmap is disposed and nulled.
		if (agMapType == AGMapType.BINARY)
		{
			mapObject = CheckedItemHelper.ExportMapImage(image, obj, topLeftLon, topLeftLat, pch, drawMapsWhenTheyAreOutOfMaps, autoScalingBorder, out color, isDrawLabels, zoomLevel, settings.enabledMapPoi);
			if (mapObject != null)
			{
				coVar = PoiLayer;
			}
			else
			{
				image.Dispose();
				image = null;
			}
		}
		else if (agMapType == AGMapType.BASIC)
		{
			mapObject = OverviewPanel.CreateRenderState(image, obj, topLeftLon, topLeftLat, pch, drawMapsWhenTheyAreOutOfMaps, autoScalingBorder, out color, isDrawLabels);
			if (mapObject != null)
			{
				coVar = TrackMapLayer;
				object[] array = settings.arrayExternalVectorMap;
				if (array != null)
				{
					// External vector maps are drawn only in the BASIC and BING branches, over the
					// base map and before any layer.
					DrawProjectedPoints(array, settings.aExternalVectorMap, image, coVar, mapObject, null);
				}
			}
			else
			{
				image.Dispose();
				image = null;
			}
		}
		else if (agMapType == AGMapType.BING)
		{
			string cachePath = settings.cachePath;
			object[] additionalMaps = settings.objectAdditionalMaps;
			mapObject = BackgroundMapPanel.RenderMapImage(image, obj, additionalMaps, cachePath, topLeftLon, topLeftLat, pch, drawMapsWhenTheyAreOutOfMaps, autoScalingBorder, out color, isDrawLabels);
			if (mapObject != null)
			{
				coVar = RouteMapLayer;
				object[] array = settings.arrayExternalVectorMap;
				if (array != null)
				{
					DrawProjectedPoints(array, settings.aExternalVectorMap, image, coVar, mapObject, null);
				}
			}
			else
			{
				image.Dispose();
				image = null;
			}
		}
		else
		{
			color = Color.Black;
			image.Dispose();
			image = null;
		}
		if (image == null)
		{
			return null;
		}
		graphics.SmoothingMode = SmoothingMode.AntiAlias;
		graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
		object marker = null;
		// The geofence layer returns a marker here, and DrawMarker paints it after tracks and
		// cars, so that pass lands on top.
		if (iteratorMaps.IsDrawGeoFences)
		{
			marker = CarSettingsValue.CreateMarker(graphics, settings.chpSetup, cgi_width, cgi_height, coVar, mapObject, color);
		}
		if (iteratorMaps.IsDrawTrack)
		{
			TrackLayerValue.CreateMarker(graphics, settings.trackSetup, cgi_width, cgi_height, coVar, mapObject, color);
		}
		if (iteratorMaps.IsDrawCar)
		{
			CarLayerValue.CreateMarker(graphics, settings.carsSetup, cgi_width, cgi_height, coVar, mapObject, color);
		}
		if (marker != null)
		{
			CarSettingsValue.DrawMarker(graphics, settings.chpSetup, cgi_width, cgi_height, coVar, mapObject, marker);
		}
		// Bordered (auto-scaled) frames are returned without the corner stamp.
		if (autoScalingBorder != null)
		{
			return image;
		}
		GeoClasses.PointDouble to = new GeoClasses.PointDouble();
		coVar.DrawObject(topLeftLon, topLeftLat, to, mapObject);
		// The top-left coordinate is projected to pixels, and the stamp is centred on it using
		// markerOffset and markerSize.
		Rectangle destRect = new Rectangle((int)(to.Longitude - markerOffset), (int)(to.Latitude - markerOffset), markerSize, markerSize);
		ImageAttributes imageAttributes = new ImageAttributes();
		ColorMatrix colorMatrix = new ColorMatrix();
		// A default ColorMatrix is the identity, so a reported colour of zero ARGB leaves the
		// stamp untinted.
		if (color != Color.FromArgb(0))
		{
			Mathematics.EditColorMatrix(color, colorMatrix);
		}
		imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
		// backgroundImage is shared across calls; the lock serialises GDI+ access to it, since an
		// Image must not be drawn from two threads at once.
		lock (backgroundImage)
		{
			graphics.DrawImage(backgroundImage, destRect, 0, 0, markerSize, markerSize, GraphicsUnit.Pixel, imageAttributes);
		}
		return image;
	}

	internal void DrawTrackMap(DrawFrameMapOptions settings, GeoClasses.TrackPointDouble[] trackPoints, double zl, double pxm, double pym, double cgi_width, double cgi_height, CancellationPending breakPlease)
	{
		object obj = settings.objectMap;
		// Track matching exists only for the BINARY renderer; other map types return without work.
		if (settings.agMapType != AGMapType.BINARY)
		{
			return;
		}
		CheckedItemHelper.MapMatchTrack(obj, trackPoints, zl, pxm, pym, cgi_width, cgi_height, breakPlease);
	}

	internal void DrawStreetsMap(DrawFrameMapOptions settings, GeoClasses.TrackPointDouble[] trackPoints, double zl, double pxm, double pym, double cgi_width, double cgi_height, List<ReportStreetsMap> localizeStreets, CancellationPending breakPlease)
	{
		object obj = settings.objectMap;
		if (settings.agMapType != AGMapType.BINARY)
		{
			return;
		}
		CheckedItemHelper.MatchStreetsToTrack(obj, trackPoints, zl, pxm, pym, cgi_width, cgi_height, localizeStreets, breakPlease);
	}

	internal VectorMapStreets GetVectorMapStreets(DrawFrameMapOptions settings)
	{
		object obj = settings.objectMap;
		// Returns null for non-BINARY maps, as GetRoutingPoints below also does.
		if (settings.agMapType != AGMapType.BINARY)
		{
			return null;
		}
		return CheckedItemHelper.WrapVectorMap(obj);
	}

	internal RoutingPointDouble[] GetRoutingPoints(DrawFrameMapOptions settings, double startPointLat, double startPointLon, double finalPointLat, double finalPointLon, SettingsRouteVectorMap settingsVctRoute, CancellationPending breakPlease)
	{
		object obj = settings.objectMap;
		if (settings.agMapType != AGMapType.BINARY)
		{
			return null;
		}
		return CheckedItemHelper.GetRoutingPoints(obj, startPointLat, startPointLon, finalPointLat, finalPointLon, settingsVctRoute, breakPlease);
	}

	/// <summary>
	/// Returns true only when none of the car, track or route settings is active.
	/// </summary>
	internal bool IsMapLocked()
	{
		if (CarSettingsValue.IsActive)
		{
			return false;
		}
		if (TrackSettingsValue.IsActive)
		{
			return false;
		}
		return !RouteSettingsValue.IsActive;
	}

	internal bool IsCarSettingsEnabled()
	{
		return !CarSettingsValue.IsActive;
	}

	internal bool IsRouteSettingsEnabled()
	{
		return !CarSettingsValue.IsActive;
	}

	internal bool HasCarWithId(Guid csnUID)
	{
		return CarSettingsValue.CanSelect(csnUID, MapSource);
	}

	internal void SetExternalVectorMaps(object[] arrayExternalVectorMap)
	{
		cachedItems = arrayExternalVectorMap;
	}

	internal void SetExternalVectorOpacity(int alpha)
	{
		// Inverts the slider value into opacity: alpha 55 gives 200, and alpha 0 gives fully
		// opaque 255.
		externalVectorOpacity = 255 - alpha;
		// The repaint is skipped when no external vector maps would be drawn.
		if (!HasExternalVectorMaps())
		{
			return;
		}
		isDirty = false;
		Invalidate();
	}

	internal bool HasExternalVectorMaps()
	{
		// External maps count only for these two source types and only once SetExternalVectorMaps
		// has stored a non-null array.
		if (MapSource is BackgroundMapPanel || MapSource is OverviewPanel)
		{
			return cachedItems != null;
		}
		return false;
	}

	internal bool IsTimeInRange(bool notFound)
	{
		// notFound uses the current UTC time. Otherwise the selected car's record time is used,
		// and false is returned when there is no car or record.
		if (notFound)
		{
			return CarSettingsValue.SetChangeTime(DateTime.UtcNow);
		}
		if (CarLayerValue.selectedCar != null && CarLayerValue.selectedCar.Record != null)
		{
			return CarSettingsValue.SetChangeTime(CarLayerValue.selectedCar.Record.Time);
		}
		return false;
	}

	internal bool ApplyStreetSelection(bool insideRegion)
	{
		CarInfoForMap carInfoForMap = CarLayerValue.selectedCar;
		if (carInfoForMap == null)
		{
			return false;
		}
		CarPosition record = CarLayerValue.selectedCar.Record;
		if (record == null)
		{
			return false;
		}
		// insideRegion selects a region containment test instead of a nearness test. A repaint
		// happens only on a hit.
		if (insideRegion)
		{
			if (MapSource.IsInsideRegion(record.Coordinates))
			{
				Invalidate();
				return true;
			}
			return false;
		}
		if (MapSource.IsNearPoint(record.Coordinates))
		{
			Invalidate();
			return true;
		}
		return false;
	}

	internal ExternalMapOptions CreateExternalMapOptions()
	{
		if (ExternalMapInfo != null)
		{
			return new ExternalMapOptions
			{
				FileName = ExternalMapInfo.AbsFileName
			};
		}
		return null;
	}

	internal SettingsFrameMap CreateFrameSettings()
	{
		// Returns null when the map is not loaded, the control has no area, or no border can be
		// built for its size.
		if (!MapSource.IsLoaded() || base.Width <= 0 || base.Height <= 0)
		{
			return null;
		}
		BorderFrameMap autoScalingBorder = MapSource.CreateBorderFrame(base.Width, base.Height);
		if (autoScalingBorder == null)
		{
			return null;
		}
		// Enables car, track and geofence drawing; the other draw flags keep their defaults.
		return new SettingsFrameMap
		{
			autoScalingBorder = autoScalingBorder,
			IsDrawCar = true,
			IsDrawTrack = true,
			IsDrawGeoFences = true
		};
	}
}
