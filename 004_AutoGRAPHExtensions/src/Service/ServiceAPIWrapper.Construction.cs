/*
 * Exposes device trip tables and geofence editing on top of the global settings of one
 * organization. The constructor takes shared services, and With then binds the settings, user and
 * time zone that every other method here reads, so With must run first. getTripTables loads trip
 * report data through the current trip selector and turns each trip into a table item.
 * SetGeofences saves named geofences through updateGeoObject and deletes nameless ones.
 * updateGeoObject writes both the database row and the in-memory element tree, building the shape
 * with convertToGeocache and toPoints.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Logger;
using AutoGRAPHService;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Extenders;
using BrariNo;
using KML;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ProcessedAreaCalculation;
using System.Drawing;
using ZennoDor;
using PerformanceCounters;
using AutoGRAPH.Extensions.Extenders;
using Microsoft.Extensions.DependencyInjection;
using Shared;
using System.Runtime.CompilerServices;
using Billing;
using DryIoc;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.Modules;
using DBLayer.Interfaces;
using AddressBaseAga2;
using EntityFramework.Extensions;
using Object = System.Object;
using NLog;

namespace AutoGRAPH.Extensions.Service
{
	partial class ServiceAPIWrapper : IServiceAPIWrapper
	{
		private readonly int DEF_COMMAND_TIMEOUT = 5;
		private static readonly DateTime DT_MIN = new DateTime(2000, 1, 1);
		/// <summary>
		/// Shared empty array, so a device with no trips yields an empty item list instead of null.
		/// </summary>
		private static readonly RTripTableItem[] TRIP_TABLE_ITEMS_EMPTY = new RTripTableItem[0];

		/// <summary>
		/// _logger keeps the raw logger, while logger is later replaced by a prefixed wrapper in
		/// With.
		/// </summary>
		public ServiceAPIWrapper(Billing.IBillingManager billingManager, IAllowedOrgStore allowedOrgStore, ICacheStore cacheStore, IPerformanceCounters pc, NLog.ILogger logger)
		{
			this.Container = global::ZennoDor.Classes.GlobalSettings.Container;
			this.billingManager = billingManager;
			this.allowedOrgStore = allowedOrgStore;
			this.cacheStore = cacheStore;
			this.pc = pc;
			this._logger = this.logger = logger;
		}

		/// <summary>
		/// Reconfigures and returns this same instance; wrapping _logger rather than logger keeps
		/// repeated With calls from stacking prefixes.
		/// </summary>
		public IServiceAPIWrapper With(IGlobalSettings _settings, IUserInfo userInfo, TimeZoneInfo timeZoneInfo)
		{
			settings = _settings;
			currentUser = userInfo;
			tzinfo = timeZoneInfo;
			logger = new ConstPrefixLogger(_logger, $"ServiceAPI [{_settings.UID}]");  //all logger statemtns of this instance are prefixed with ServiceAPI [UID]
			return this;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private string formatUser(IUserInfo user) => user==null? null: ($"USER={user.ID}&LOGIN={user.Login}");

		private RTripTables getTripTables(GetTrackTripParms parms, TimeParm time, RDeviceItem device, string[] requiredTabularParamNames, bool convertStatuses, int tripSplitterIndex, byte[] onlyTypePelriMex, SettingsFindAddressCollection addrBase)
		{
			// Duplicate names are dropped so each tabular parameter is requested once.
			requiredTabularParamNames = requiredTabularParamNames.Distinct().ToArray();
			var data = new DataArrays();
			var span = time.ToReportTimeSpan();
			// CheckParams may narrow span through ref; a failed check returns null rather than an
			// empty table.
			if (!parms.CheckParams(device.ID, currentUser, ref span))
				return null;
			var source = new SourceInfo { sourceType = SourceType.Database, dataBaseGuid = settings.CurrentDeviceDatabase.GUID };
			settings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(settings.CurrentDeviceSelector.GUID, device.ID, data, source, span, tripSplitterIndex, null, null, time.TZInfo, null, null, false);
			// When more than one data record came back but no trips were formed, the query is
			// repeated into a fresh DataArrays with splitter index -1, so nothing from the first
			// call remains.
			if (data.udt != null && data.udt.Length > 1 && data.tripsInfo == null)
			{
				data = new DataArrays();
				settings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(settings.CurrentDeviceSelector.GUID, device.ID, data, source, span, -1, null, null, time.TZInfo, null, null, false);
			}
			// A null or empty type filter is passed as null instead of an empty set.
			var stageArgs = new RTripStageArguments(settings, data, addrBase, parms.DataViewerFormatters, onlyTypePelriMex == null || onlyTypePelriMex.Length == 0 ? null : new HashSet<byte>(onlyTypePelriMex));
			RTripTableItem[] items = null;
			// Items are built only when both trips and data records exist, one per trip index.
			if (data.tripsInfo != null && data.udt != null)
			{
				items = new RTripTableItem[data.tripsInfo.Length];
				for (int i = 0; i < data.tripsInfo.Length; i++)
				{
					items[i] = ClassFactory.RTripTableItem(data, i, requiredTabularParamNames, convertStatuses, stageArgs);
				}
			}
			var result = ClassFactory.RTripTables(device, items ?? TRIP_TABLE_ITEMS_EMPTY);
			result.Serial = device.Serial;
			return result;
		}

		#region GEOFENCE
		public RGeofenceSetResult SetGeofences(RGeoFence[] objects)
		{
			var uidsModified = new List<Guid>();
			var uidsCreated = new List<Guid>();
			var uidsDeleted = new List<Guid>();
			// The second lambda receives any error and logs its message with the organization ID.
			settings.InChange(() =>
			{
				using var db = Container.GetService<DBStorage>();
				// A null Name marks an entry for deletion; every other entry is created or
				// updated.
				foreach(var obj in objects.Where(p=> p.Name != null))
				{
					// An entry sent without an ID gets a new one, which the caller sees in
					// Created.
					if(obj.ID == Guid.Empty)
						obj.ID = Guid.NewGuid();
					// An empty parent is turned into null, which makes updateGeoObject place the
					// object under the root group.
					if(obj.ParentID == Guid.Empty)//root geo-object
						obj.ParentID = null;
					if(updateGeoObject(db, settings, obj))
						uidsCreated.Add(obj.ID);//needs to be created
					else uidsModified.Add(obj.ID);//updated
				}
				uidsDeleted.AddRange(objects.Where(p=>p.Name == null).Select(p=>p.ID));
				// Deletion is limited to the current organization, so PelriMex belonging to another
				// organization are ignored, yet they are still reported as deleted.
				db.Geos.Where(p => uidsDeleted.Contains(p.UID) && p.IDC == settings.ID).DeleteByQuery();
				// Reloads geofences from the database after the saves and deletes.
				settings.Refresh(db, ElementTypes.GeoFence);
			}, e =>
			{
				logger.Warn("SetGeofences [{0}] {1}", settings.ID, e.Message);
			});
			return new RGeofenceSetResult {Created = uidsCreated.ToArray(), Deleted = uidsDeleted.ToArray(), Modified = uidsModified.ToArray()};
		}

		private bool updateGeoObject(DBStorage stg, IGlobalSettings settings, RGeoFence obj)
		{
			// With no parent, or a parent unknown to settings, the first node without a Parent is
			// used as the root.
			var parentUID = !obj.ParentID.HasValue || !settings.GeoFences.TryGetElement(obj.ParentID.Value, out var parentElem) ? settings.GeoFences.Nodes.First(p=>p.Parent == null).GUID : parentElem.GUID;
			var parent = stg.Geos.FirstOrDefault(p=>p.UID == parentUID && p.IDC == settings.ID).ThrowIfNull($"Can't find group by ID: {parentUID}");
			// Only element rows of this organization match; otherwise a new row is made, whose ID
			// stays 0 until saved.
			var dbGeo = stg.Geos.FirstOrDefault(p=>p.UID == obj.ID && p.IDC == settings.ID && p.Type == GarraTix.GroupNodeType.Element);
			if(dbGeo == null)
			{
				dbGeo = new DBGeoObject{IDC = settings.ID, IDG = parent.ID, UID = obj.ID};
			}
			dbGeo.Type = GarraTix.GroupNodeType.Element;
			dbGeo.IDG = parent.ID;
			// An empty but non-null name is still saved, under the localized Unnamed label.
			dbGeo.Name = string.IsNullOrEmpty(obj.Name) ? Localizer.Common.Unnamed : obj.Name;
			ElementNode el;
			// Reuses the existing in-memory element, or creates one under the parent element.
			if(settings.GeoFences.TryGetElement(dbGeo.UID, out var _elem))
				el = (ElementNode)_elem;
			else
			{
				el = new ElementNode(dbGeo.Name) {GUID = dbGeo.UID,Children = new GroupOrElementInfo[]{}, Type = GarraTix.GroupNodeType.Element, Parent = settings.GeoFences.ElementGuids[parentUID]};
			}
			el.geoCache = convertToGeocache(obj);
			el.CopyAgGeoFenceSettings(el, (ZennoDor.Classes.GlobalSettings) settings);
			el.SetStyleSettings(settings.CurrentDataHandler, new GFStyleSettings
			{
				Style = new AgGeoFenceStyle(Color.FromArgb(obj.Fill), Color.FromArgb(obj.Line), obj.LineWidth)
			});
			if (!settings.GeoFences.ElementGuids.ContainsKey(el.GUID))
				settings.GeoFences.ElementGuids.Add(el.GUID, el);
			// Area and perimeter are computed from the KML form of the shape just converted.
			settings.SetAreaProps(ElementType.GeoFence, el.GUID, ElementType.Vehicle, ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(el.geoCache.GetKMLObject("kml")), true);
			// Backslashes in the image path become forward slashes; opacity is fixed at 100.
			var mainImagePath = new MainImageProps(obj.ImageName?.Replace("\\", "/")) {opaque = 100, hue = obj.ImageHue};
			settings.CurrentMainImageSelector?.ShellProvider.SetImageProps(ElementType.GeoObject, mainImagePath, dbGeo.UID);
			var store = new ElementStore(el);
			dbGeo.ConfigStore = store.Serialize();
			// Captured before Save, since a zero ID is what marks the row as new.
			var isNew = dbGeo.ID == 0;
			stg.Save(dbGeo);
			return isNew;
		}

		private GeoCache convertToGeocache(RGeoFence obj)
		{
			// A circle uses only the first latitude and longitude, and R is truncated, so 150.7
			// becomes 150.
			if(obj.IsPolygon)
				return new GeoCache { GeoFence = new AgGeoFence {
						GeoObjects = new List<AgGeoObject>{new AgGeoObjectPolygon {Points = toPoints(obj.Lat, obj.Lng)}},
						Holes = obj.Holes!=null && obj.Holes.Any()?obj.Holes.Select(p => new AgGeoObjectPolygon{Points = toPoints(p.Lat, p.Lng)}).ToList<AgGeoObject>():new List<AgGeoObject>()}
				};
			else
				return new GeoCache
				{
					GeoFence = new AgGeoFence
					{
						GeoObjects = new List<AgGeoObject>{new AgGeoObjectCircle(obj.Lng[0], obj.Lat[0], (int)obj.R, 0)},
						Holes = new List<AgGeoObject>()
					}
				};
		}

		/// <summary>
		/// lat and lng are parallel arrays, and lng must be at least as long as lat; each point
		/// takes longitude first.
		/// </summary>
		private AgGeoObjectPoint[] toPoints(double[] lat, double[] lng)
		{
			var pts = new List<AgGeoObjectPoint>();
			for (int i = 0; i < lat.Length; i++)
			{
				pts.Add(new AgGeoObjectPoint(lng[i], lat[i], 0));
			}
			// A closed ring A,B,C,A becomes B,C,A; an empty lat array makes Last throw.
			if (pts.Last().IsEqual(pts.First()))//Inconvenient if the area end point is the same as the beginning- so remove it
				pts.RemoveAt(0);
			return pts.ToArray();
		}
		#endregion
	}
}
