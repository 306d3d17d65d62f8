/*
 * Builds the R-prefixed records (groups, geofence items, drivers, devices, implements and geofence
 * shapes) from tree and element data. Properties and images come from IGlobalSettings.FilterProps
 * and GetImage. Image fields are string paths composed by ObjectImage, CarImageBacklayer and
 * FormatImageName, with colors from ToHtmlColor. Geofence shapes are read from the first cached
 * geo object, with coordinates rounded to 7 decimals by convertLL. Their colors come from
 * ExtendersWeb.GetCurrentGFStyle.
 */
using GarraTix;
using AutoGRAPHService;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using BrariNo;

namespace AutoGRAPH.Extensions.Extenders
{
	internal static class CF
	{
		///<summary>
		///Конвертирует запись типа <see cref="SimpleObjectItem"/> в <see cref="RGroupItem"/>
		///</summary>
		internal static RGroupItem RGroupItem(SimpleObjectItem from, Guid? parentID)
		{
			return new RGroupItem
			{
				ID = from.UID,
				ParentID = parentID,
				Name = from.Name
			};
		}

		///<summary>
		///Конвертирует запись типа <see cref="SimpleObjectItem"/> в <see cref="RGeofenceItem"/>
		///</summary>
		internal static RGeofenceItem RGeofenceItem(SimpleObjectItem from, IGlobalSettings settings, Guid? parentID)
		{
			var itemProps = settings.FilterProps(GarraTix.ElementType.GeoFence, from.UID);
			var image = settings.GetImage(GarraTix.ElementType.GeoFence, from.UID);


			// Without an image, ImageColored is an empty string here but null in the driver and
			// implement builders.
			return new RGeofenceItem
			{
				ID = from.UID,
				ParentID = parentID,
				Name = from.Name,
				Properties = itemProps.Properties,
				Image = image?.image ?? "",
				ImageColored = (image != null) ? ObjectImage(image, false) : "",
			};
		}

		internal static RDriverItem RDriverItem(GroupOrElementInfo item, string identifierProperty, IGlobalSettings settings)
		{
			var image = settings.GetImage(GarraTix.ElementType.Driver, item.GUID);
			var itemProps = settings.FilterProps(GarraTix.ElementType.Driver, item.GUID);

			var result = new RDriverItem
			{
				ID = item.GUID,
				ParentID = item.Parent?.GUID,
				Name = item.Name,
				Properties = itemProps.Properties,
				Image = image?.image ?? "",
				ImageColored = (image != null) ? ObjectImage(image, false) : null
			};

			// DriverID is the string value of the first filtered property whose name equals
			// identifierProperty; a missing property or a non-string value yields an empty string.
			result.DriverID = (result.Properties.FirstOrDefault(p => p.Name == identifierProperty)?.Value as string) ?? "";

			return result;
		}

		internal static RDeviceItem RDeviceItem(int serial, Guid id, Guid? parentID, string name, IGlobalSettings settings)
		{
			var itemProps = settings.FilterProps(GarraTix.ElementType.Device, id);
			var image = settings.GetImage(GarraTix.ElementType.Device, id);

			// ImageColored here is a 64-pixel backlayer path, built even when image is null, in
			// which case the name segment is "default".
			var result = new RDeviceItem
			{
				Serial = serial,
				ID = id,
				ParentID = parentID,
				Name = name,
				Properties = itemProps.Properties,
				Image = image?.image ?? "",
				ImageColored = CarImageBacklayer(image, 64, false),
			};

			//check stationary cars
			var settingsSS = settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.Device, GarraTix.ElementType.Device, id, InheritType.Exact);
			var devSettings = settingsSS?.OfType<ElmDevComSettings>().FirstOrDefault();
			if (devSettings != null && devSettings.stationary)
			{
				result.FixedLocation = new RPoint(devSettings.latitude, devSettings.longitude);
			}
			// IsAreaEnabled falls back to false when the data handler module is not an
			// IDeviceDataHandler.
			result.IsAreaEnabled = (settings.CurrentDataHandler.Module as IDeviceDataHandler)?.IsEnableAreaCalculation(settings.CurrentDataHandler.ShellProvider, id) ?? false;

			return result;
		}

		internal static RImplementItem RImplementItem(this GroupOrElementInfo item, IGlobalSettings settings, string identifierProperty)
		{
			var image = settings.GetImage(GarraTix.ElementType.Implement, item.GUID);
			var itemProps = settings.FilterProps(GarraTix.ElementType.Implement, item.GUID);

			var result = new RImplementItem
			{
				ID = item.GUID,
				ParentID = item.Parent?.GUID,
				Name = item.Name,
				Properties = itemProps.Properties,
				Image = image?.image ?? "",
				ImageColored = (image != null) ? ObjectImage(image, false) : null,
			};

			result.ImplementID = (result.Properties.FirstOrDefault(p => p.Name == identifierProperty)?.Value as string) ?? "";

			return result;
		}

		internal static RGeoFence RGeoFence(ElementNode e, MainImageProps mipSettings, IGlobalSettings settings)
		{
			RGeoFence result = new RGeoFence
			{
				ID = e.GUID,
				Name = e.Name,
				ParentID = e.Parent?.GUID,
				ImageName = ""
			};

			if (mipSettings != null)
			{
				result.ImageName = mipSettings.image;
				result.ImageHue = mipSettings.hue;
			}

			// Requires at least one geo object in the cached geofence; only the first decides the
			// shape, and an unmatched type leaves Lat and Lng unset.
			var item = e.geoCache.GeoFence.GeoObjects[0];
			if (item is AgGeoObjectPolygon poly)
			{
				result.IsPolygon = true;

				RGeoFenceHole rgfh = convertLL(poly.Points);

				result.Lat = rgfh.Lat;
				result.Lng = rgfh.Lng;

				// Holes are converted only for polygons and stay unset when the geofence has none.
				if (e.geoCache.GeoFence.Holes.Any())
				{
					result.Holes = e.geoCache.GeoFence.Holes
						.Select(p => convertLL(p.Points))
						.ToArray();
				}
			}
			else if (item is AgGeoObjectPolyline line)
			{
				result.IsPolygon = false;

				RGeoFenceHole rgfh = convertLL(line.Points);

				result.Lat = rgfh.Lat;
				result.Lng = rgfh.Lng;
			}
			else if (item is AgGeoObjectCircle circle)
			{
				// A circle is stored as single-element Lat and Lng arrays for its centre, plus
				// radius R.
				result.IsPolygon = false;
				result.R = circle.Radius;
				result.Lat = new[] { Math.Round(circle.Centr.Latitude, 7) };
				result.Lng = new[] { Math.Round(circle.Centr.Longitude, 7) };
			}

			var gfSettings = ExtendersWeb.GetCurrentGFStyle(e, settings);
			if (gfSettings != null)
			{
				result.Fill = gfSettings.FillColor.ToArgb();
				result.Line = gfSettings.LineColor.ToArgb();
				// The style width is truncated to an int, so 2.7 becomes 2.
				result.LineWidth = (int)gfSettings.LineWidth;
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static RGeoFenceHole convertLL(AgGeoObjectPoint[] points)
		{
			// Builds parallel latitude and longitude arrays of equal length, each value rounded to
			// 7 decimals, so 55.12345678 becomes 55.1234568.
			double[] vLat = new double[points.Length], vLon = new double[points.Length];
			for (int k = 0; k < vLat.Length; k++)
			{
				vLat[k] = Math.Round(points[k].Latitude, 7);
				vLon[k] = Math.Round(points[k].Longitude, 7);
			}
			return new RGeoFenceHole
			{
				Lat = vLat,
				Lng = vLon,
			};
		}

		/// <param name="imageProps">MainImageProps object</param>
		/// <param name="withReplaceToTransparent">When hue == 0 - returns "transparent"</param>
		public static string ToHtmlColor(this MainImageProps imageProps, bool withReplaceToTransparent = true)
		{
			// Null props give "FF0000". With replacement off, hue 0 is shown as red. With it on, a
			// hue whose top (alpha) byte is 0, such as 0x00FF0000, gives "transparent".
			if (imageProps != null)
			{
				if (!withReplaceToTransparent)
					return Color.FromArgb(imageProps.hue == 0 ? Color.Red.ToArgb() : imageProps.hue).ToHtml(true);
				else if (Color.FromArgb(imageProps.hue).A != 0)
					return Color.FromArgb(imageProps.hue).ToHtml(true);
				else
					return "transparent";
			}
			else
				return "FF0000";
		}

		public static string CarImageBacklayer(this MainImageProps imageProps, int size, bool isMobileDevice)
		{
			// The path has the form name/default/color/size/backlayer/FF0000, and size doubles on
			// mobile, so 64 becomes 128. For example, "cars/truck.png" gives the name
			// "cars@truck". Null props give the name "default" and an empty color segment.
			return $"{(String.IsNullOrEmpty(imageProps?.image) ? "default" : Path.GetFileNameWithoutExtension(imageProps?.image.FormatImageName()))}/default/{imageProps?.ToHtmlColor()}/{(isMobileDevice ? size * 2 : size)}/backlayer/FF0000";
		}

		public static string FormatImageName(this string s1)
		{
			// Flattens a path by turning both slash kinds into "@"; null becomes an empty string.
			return (s1 ?? "").Replace("/", "@").Replace("\\", "@") ?? "";
		}


		public static string ObjectImage(this MainImageProps mip, bool withoutColors = false)
		{
			string result = mip == null || string.IsNullOrEmpty(mip.image) ? "" : mip.image.FormatImageName() + (withoutColors ? "" : "/" + mip.hue.ToString("X") + "/100");
			return result.StartsWith("@") ? result.Substring(1) : result;
		}
	}
}
