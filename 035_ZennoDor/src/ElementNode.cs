/*
 * Represents one node of a group/element tree with four settings stores: common and individual
 * settings at group level and at element level, where the element pair stays empty for groups. The
 * constructors build a node from a name, a tree view node, another node, an undo snapshot, a KML
 * object or a saved store, and take ELEMENT or GROUP from that source. A geofence built from a KML
 * point, polyline or polygon goes into slot 0 of the device data handler entry of ElmComSettings,
 * and its style goes into slot 3 of GrpComSettings. After SetKMLObject or CopyAgGeoFenceSettings
 * stores a fence, setCachedInformation recomputes a latitude/longitude bounding box into geoCache.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using KML;

using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor
{
	public class ElementNode : GroupOrElementInfo
	{

		#region Constructor and iitializers

		/// <summary>
		/// Group-level common and individual settings; GrpComSettings also carries the geofence
		/// style at slot 3 of the device data handler entry.
		/// </summary>
		public ModuleClassSettings GrpComSettings;
		public InstalledModuleSettings GrpIndSettings;

		/// <summary>
		/// Element-level settings, which are empty objects for GROUP nodes; ElmComSettings carries
		/// the GFIndSettings with the fence at slot 0 of the device data handler entry.
		/// </summary>
		public ModuleClassSettings ElmComSettings;
		public InstalledModuleSettings ElmIndSettings;

		/// <summary>
		/// Holds the last fence given to setCachedInformation and its bounding box; it stays null
		/// until that method runs.
		/// </summary>
		public GeoCache geoCache;

		// the centre and radius of a point geofence (the OLE server reads its checkpoints so); default for other shapes
		public Circle Circle => kmlObject is KMLPoint p ? new Circle { centr = new Coordinates(p.Lng, p.Lat, p.Altitude), radius = p.Radius } : default;

		/// <summary>
		/// Leaves every settings field null; only derived types can call it.
		/// </summary>
		protected ElementNode() { }

		public ElementNode(String Name)
		{
			// A fresh GUID is generated, so two nodes with the same name stay distinct.
			GUID = Guid.NewGuid();
			this.Name = Name;
			GrpComSettings = new ModuleClassSettings();
			GrpIndSettings = new InstalledModuleSettings();
			ElmComSettings = new ModuleClassSettings();
			ElmIndSettings = new InstalledModuleSettings();
		}

		/// <summary>
		///     Создройка группы или элемента
		/// </summary>
		public ElementNode(GroupNodeType Type, String Name, GroupOrElementInfo Parent)
		{
			GUID = Guid.NewGuid();
			GrpIndSettings = new InstalledModuleSettings();
			this.Type = Type;
			ElmIndSettings = new InstalledModuleSettings();
			GrpComSettings = new ModuleClassSettings();
			ElmComSettings = new ModuleClassSettings();
			this.Parent = Parent;
			this.Name = Name;
		}

		/// <summary>
		/// Adds missing settings to both element-level stores, keyed to this node's GUID; when
		/// isElement is false nothing happens.
		/// </summary>
		public void AddMissedSettings(Boolean isElement, GlobalSettings s, ElementType elementType)
		{
			if (isElement)
			{
				ElmComSettings.addMissingSettings(s, SettingsType.ELEMENT_COMMON, elementType, false, null, null, GUID);

				ElmIndSettings.addMissingSettings(s, SettingsType.ELEMENT_INDIVIDUAL, elementType, false, null, null, GUID);
			}
		}

		/// <summary>
		/// Специально для восстановления из Undo и Redo save структуры
		/// </summary>
		public ElementNode(GroupOrElementInfo node, ElementType elementType, GlobalSettings settings) : base(node)
		{
			// The restored node starts with empty stores, and only an ELEMENT (Type as set by
			// base(node)) then gets its missing settings added under node.GUID.
			GrpComSettings = new ModuleClassSettings();
			GrpIndSettings = new InstalledModuleSettings();
			ElmComSettings = new ModuleClassSettings();
			ElmIndSettings = new InstalledModuleSettings();
			if (Type == GroupNodeType.ELEMENT)
			{
				ElmComSettings.addMissingSettings(settings, SettingsType.ELEMENT_COMMON, elementType, false, null, null, node.GUID);
				ElmIndSettings.addMissingSettings(settings, SettingsType.ELEMENT_INDIVIDUAL, elementType, false, null, null, node.GUID);
			}
		}

		/// <summary>
		/// The four settings objects are shared with node, not rebuilt, so changes through either
		/// node are seen by both; the bounding box is then rebuilt from the shared element
		/// settings.
		/// </summary>
		public ElementNode(ElementNode node) : base(node)
		{
			GrpComSettings = node.GrpComSettings;
			GrpIndSettings = node.GrpIndSettings;
			ElmComSettings = node.ElmComSettings;
			ElmIndSettings = node.ElmIndSettings;
			setCachedInformation();
		}

		#region Навигатор в локальной копии
		/// <summary>
		/// With copySettings true the tree node's settings objects are shared; otherwise new
		/// objects are built from them. Element settings are taken over only for ELEMENT nodes, and
		/// groups get empty ones.
		/// </summary>
		public ElementNode(ElementTreeViewNode treeViewNode, Boolean copySettings)
		{
			Type = treeViewNode.Type;
			Name = treeViewNode.Name;
			GUID = treeViewNode.ID;
			if (copySettings)
			{
				GrpComSettings = treeViewNode.GrpComSettings;
				GrpIndSettings = treeViewNode.GrpIndSettings;
				if (Type == GroupNodeType.ELEMENT)
				{
					ElmComSettings = treeViewNode.ElmComSettings;
					ElmIndSettings = treeViewNode.ElmIndSettings;
				}
				else
				{
					ElmComSettings = new ModuleClassSettings();
					ElmIndSettings = new InstalledModuleSettings();
				}
			}
			else
			{
				GrpComSettings = new ModuleClassSettings(treeViewNode.GrpComSettings);
				GrpIndSettings = new InstalledModuleSettings(treeViewNode.GrpIndSettings);
				if (Type == GroupNodeType.ELEMENT)
				{
					ElmComSettings = new ModuleClassSettings(treeViewNode.ElmComSettings);
					ElmIndSettings = new InstalledModuleSettings(treeViewNode.ElmIndSettings);
				}
				else
				{
					ElmComSettings = new ModuleClassSettings();
					ElmIndSettings = new InstalledModuleSettings();
				}
			}
			setCachedInformation();
		}

		#endregion

		#region GEO
		/// <summary>
		///  Radius of earth in meter...
		/// </summary>
		private const double METERS_PEER_EARTH = 6371023;

		/// <summary>
		///  Converts degree to radian
		/// </summary>
		private const double DEGREE_TO_RADIAN = Math.PI / 180;

		/// <summary>
		/// Computes the smallest latitude/longitude box that covers every geo object of the fence.
		/// Because the start values are min 90/180 and max -90/-180, an empty object list leaves an
		/// inverted box with min above max.
		/// </summary>
		public void setCachedInformation(AgGeoFence geoFence)
		{
			if (geoCache == null)
				geoCache = new GeoCache();
			geoCache.GeoFence = geoFence;

			double minLat = 90, maxLat = -90;
			double minLon = 180, maxLon = -180, factor;
			foreach (var object_ in geoCache.GeoFence.GeoObjects)
			{
				if (object_ is AgGeoObjectCircle circle)
				{
					// Converts the metre radius into degrees of arc: 1000 m gives 1000 / 6371023 ≈
					// 0.000157 rad, and dividing by π/180 gives ≈ 0.00899°.
					var radiusInDegree = circle.Radius / METERS_PEER_EARTH / DEGREE_TO_RADIAN;
					// The table index is the latitude in hundredths of a degree, rounded: 55.75
					// gives (int)5575.5 = 5575. The longitude half-width is the degree radius
					// divided by this entry.
					factor = MathematicExtenders.CosTable[(int)Math.Abs(circle.Centr.Latitude * 100 + 0.5)];

					var minLat_ = circle.Centr.Latitude - radiusInDegree;
					var maxLat_ = circle.Centr.Latitude + radiusInDegree;
					var minLon_ = circle.Centr.Longitude - radiusInDegree / factor;
					var maxLon_ = circle.Centr.Longitude + radiusInDegree / factor;
					if (minLon > minLon_)
						minLon = minLon_;
					if (minLat > minLat_)
						minLat = minLat_;
					if (maxLon < maxLon_)
						maxLon = maxLon_;
					if (maxLat < maxLat_)
						maxLat = maxLat_;

				}
				else
				{
					// Only a polyline supplies an Exterior margin; polygons and other objects get
					// 0, so their box is just the extent of their points.
					var exterior = (object_ as AgGeoObjectPolyline) == null ? 0 : (object_ as AgGeoObjectPolyline).Exterior;
					var radiusInDegree = exterior / METERS_PEER_EARTH / DEGREE_TO_RADIAN;
					var points = object_.Points;
					if (points != null)
					{
						for (var j = 0; j < points.Length; j++)
						{
							var point = points[j];
							if (minLat > point.Latitude)
								minLat = point.Latitude;
							if (maxLat < point.Latitude)
								maxLat = point.Latitude;
							if (minLon > point.Longitude)
								minLon = point.Longitude;
							if (maxLon < point.Longitude)
								maxLon = point.Longitude;
						}

						// The index uses the midpoint of the box so far in hundredths of a degree:
						// bounds 55 and 56 give 111*50+0.5 = 5550.5, index 5550. The widening
						// applies to the box accumulated over every object seen so far, not only
						// this one.
						factor = MathematicExtenders.CosTable[(int)Math.Abs((minLat + maxLat) * 50 + 0.5)];
						minLat -= radiusInDegree;
						maxLon += radiusInDegree / factor;
						minLon -= radiusInDegree / factor;
						maxLat += radiusInDegree;
					}
				}
			}
			// Altitude is not tracked; both corners are stored as (longitude, latitude, 0).
			geoCache.MinCoord = new Coordinates(minLon, minLat, 0);
			geoCache.MaxCoord = new Coordinates(maxLon, maxLat, 0);
		}
		
		public void setCachedInformation()
		{
			// Picks the settings key whose module type is DeviceDataHandler or derives from it;
			// the null-conditional steps turn a missing store or dictionary into null.
			var settings = ElmComSettings?.Settings?.Keys?.FirstOrDefault(a => typeof(Modules.DeviceDataHandler.DeviceDataHandler).IsAssignableFrom(a.Type)); // where SetKMLObject stores it
			if (settings != null && ElmComSettings.Settings[settings] != null && ElmComSettings.Settings[settings].Length > 0)
			{
				// Slot 0 is where SetKMLObject and CopyAgGeoFenceSettings store the GFIndSettings;
				// if it is absent or has no fence, geoCache is left unchanged.
				var gfindSettings = ElmComSettings.Settings[settings][0] as GFIndSettings;
				if (gfindSettings != null && gfindSettings.GeoFence != null)
					setCachedInformation(gfindSettings.GeoFence);
			}
		}
		#endregion
		#endregion

		#region GeoFence configuration

		/// <summary>
		/// Applies the style first, so a null or folder object still updates the style. A point
		/// becomes a circle, a polyline a polyline, and a polygon a polygon whose holes go into
		/// Holes, while any other type yields an empty fence. The result is passed to addSettings
		/// at index 0, and then the box is recomputed.
		/// </summary>
		public void SetKMLObject(KMLBaseObject kmlObject, KMLStyle kmlStyle, GlobalSettings globalSettings, ElementType setupMode = ElementType.ANY)
		{
			SetKMLStyle(kmlStyle, globalSettings, setupMode);
			if (kmlObject == null)
				return;
			if (kmlObject is KMLFolder)
				return;
			var gfIndSetting = new GFIndSettings();
			var geoFence = gfIndSetting.GeoFence;
			if (kmlObject is KMLPoint point_)
			{
				geoFence.GeoObjects.Add(new AgGeoObjectCircle(point_));
			}
			else if (kmlObject is KMLPolyline polyline_ )
			{
				geoFence.GeoObjects.Add(new AgGeoObjectPolyline(polyline_));
			}
			else if (kmlObject is KMLPolygon polygon_)
			{
				geoFence.GeoObjects.Add(new AgGeoObjectPolygon(polygon_));
				foreach (var hole in polygon_.Holes)
				{
					geoFence.Holes.Add(new AgGeoObjectPolygon(hole));
				}
			}
			ElmComSettings.addSettings(globalSettings.deviceDataHandlerModule, new IAutoGRAPHSettings[] { gfIndSetting, null }, 0);
			setCachedInformation(geoFence);
		}


		/// <summary>
		/// A null style leaves all settings untouched.
		/// </summary>
		public void SetKMLStyle(KMLStyle kmlStyle, GlobalSettings globalSettings, ElementType setupMode = ElementType.ANY)
		{
			if (kmlStyle == null)
				return;
			var deviceDataHandler = globalSettings.deviceDataHandlerModule;
			var newGFStyleSetting = new GFStyleSettings(kmlStyle);
			// Looks up the style inherited through all parents; if slot 3 already equals the new
			// style nothing is stored, so the node keeps inheriting rather than getting its own
			// entry.
			var GFSetting = globalSettings.GetMySettings(SettingsType.GEOFENCE_STYLE, ElementType.GROUP, GUID, InheritType.ALLE_PARENTS, deviceDataHandler, setupMode);
			if (GFSetting != null && GFSetting.Length >= 4)
			{
				// IsEquals comes back through a nullable bool: only true returns, while false or a
				// slot 3 that is not GFStyleSettings (null) falls to default and the style is
				// stored.
				switch ((GFSetting[3] as GFStyleSettings)?.IsEquals(newGFStyleSetting))
				{
					case true:
						return;
					default:
						break;
				}
			}
			SetStyleSettings(deviceDataHandler, newGFStyleSetting);
		}

		/// <summary>
		/// Copies the fence before the style; both steps read from the source node, which therefore
		/// needs a filled geoCache.
		/// </summary>
		public void CopyAgGeoFenceWithStyle(ElementNode from, GlobalSettings globalSettings, ElementType setupMode = ElementType.ANY)
		{
			this.CopyAgGeoFenceSettings(from, globalSettings);
			this.CopyStyleSettings(from, globalSettings, setupMode);
		}


		public void CopyAgGeoFenceSettings(ElementNode node, GlobalSettings globalSettings)
		{
			var deviceDataHandler = globalSettings.deviceDataHandlerModule;
			var newGFSetting = new GFIndSettings();
			// Reads node.geoCache.GeoFence, so a source whose geoCache is still null causes a
			// NullReferenceException.
			var new_geoFence = newGFSetting.GeoFence = node.geoCache.GeoFence.CloneObject();
			ElmComSettings.addSettings(deviceDataHandler, new IAutoGRAPHSettings[] { newGFSetting, null }, 0);
			setCachedInformation(new_geoFence);
		}

		private void CopyStyleSettings(ElementNode from, GlobalSettings globalSettings, ElementType setupMode = ElementType.ANY)
		{
			var deviceDataHandler = globalSettings.deviceDataHandlerModule;
			// Compares the effective styles, own or inherited: nothing changes if the source has
			// no style or both are equal; otherwise a GFStyleSettings built from the source style
			// is stored on this node.
			var ownStyle = GetGeoFenceStyle(globalSettings, setupMode);
			var fromStyle = from.GetGeoFenceStyle(globalSettings, setupMode);
			if (fromStyle == null)
				return;
			if (ownStyle != null && ownStyle.IsEquals(fromStyle))
				return;
			SetStyleSettings(deviceDataHandler, new GFStyleSettings(fromStyle.CloneObject()));
		}

		/// <summary>
		/// The style sits at index 3 of a four-slot array in the group common settings, and slots
		/// 0–2 are passed as null.
		/// </summary>
		public void SetStyleSettings(InstalledModule deviceDataHandler, GFStyleSettings style) => GrpComSettings.addSettings(deviceDataHandler, new IAutoGRAPHSettings[] { null, null, null, style }, 3);

		/// <summary>
		/// Prefers a style stored directly in this node's group common settings and falls back to
		/// the inherited lookup when slot 3 there is missing. Returns null when neither source
		/// gives at least four slots or when slot 3 is not GFStyleSettings.
		/// </summary>
		public AgGeoFenceStyle GetGeoFenceStyle(GlobalSettings globalSettings, ElementType setupMode = ElementType.ANY)
		{
			var deviceDataHandler = globalSettings.deviceDataHandlerModule;
			IAutoGRAPHSettings[] GFSetting = null;

				var grpComSettings = GrpComSettings;
				if (grpComSettings != null && grpComSettings.Settings != null && grpComSettings.Settings.ContainsKey(deviceDataHandler.ModuleInfo))
				{
					GFSetting = GrpComSettings.Settings[deviceDataHandler.ModuleInfo];
				}
			if (GFSetting == null || GFSetting.Length < 4 || GFSetting[3] == null)
				GFSetting = globalSettings.GetMySettings(SettingsType.GEOFENCE_STYLE, ElementType.GROUP, GUID, InheritType.ALLE_PARENTS, deviceDataHandler, setupMode);

			if (GFSetting == null || GFSetting.Length <= 3)
				return null;
			return (GFSetting[3] as GFStyleSettings)?.Style;
		}
		#endregion

		/// <summary>
		/// Builds a node from a KML object, taking GUID and name from it; folders become GROUP
		/// nodes and everything else ELEMENT. For a non-folder object a non-null groupStore must be
		/// an ElementSettingsStore, or the cast throws InvalidCastException. No fence is stored
		/// here.
		/// </summary>
		public ElementNode(KMLBaseObject obj, KMLStyle style, ElementType element, GroupSettingsStore groupStore, GroupOrElementInfo parent, List<ModuleClassInfo> availableModules, InstalledModule[] modulesIncludesAutoAdded, List<InstalledModule> installedModules, Assembly executingAssembly)
		{
			GUID = obj.ID;
			Name = obj.Name;
			if (groupStore != null)
			{
				GrpComSettings = new ModuleClassSettings(availableModules, modulesIncludesAutoAdded, SettingsType.GROUP_COMMON, groupStore.GrpComSettings, executingAssembly);
				GrpIndSettings = new InstalledModuleSettings(installedModules, SettingsType.GROUP_INDIVIDUAL, groupStore.GrpIndSettings);
			}
			else
			{
				GrpComSettings = new ModuleClassSettings();
				GrpIndSettings = new InstalledModuleSettings();
			}

			if (!(obj is KMLFolder))
			{
				Type = GroupNodeType.ELEMENT;
				if (groupStore != null)
				{
					ElmComSettings = new ModuleClassSettings(availableModules, modulesIncludesAutoAdded, SettingsType.ELEMENT_COMMON, ((ElementSettingsStore)groupStore).ElmComSettings, executingAssembly);
					ElmIndSettings = new InstalledModuleSettings(installedModules, SettingsType.ELEMENT_INDIVIDUAL, ((ElementSettingsStore)groupStore).ElmIndSettings);
				}
				else
				{
					ElmComSettings = new ModuleClassSettings();
					ElmIndSettings = new InstalledModuleSettings();
				}
			}
			else
			{
				Type = GroupNodeType.GROUP;
				ElmComSettings = new ModuleClassSettings();
				ElmIndSettings = new InstalledModuleSettings();
			}
			Parent = parent;
		}

		/// <summary>
		/// Restores a node from a saved store: an ElementStore gives an ELEMENT with its element
		/// settings, and any other store gives a GROUP with empty element settings. Unlike the copy
		/// constructors, this one does not rebuild geoCache.
		/// </summary>
		public ElementNode(GroupStore groupStore, ElementType element, List<ModuleClassInfo> availableModules, InstalledModule[] modulesIncludesAutoAdded, List<InstalledModule> installedModules, Assembly executingAssembly)
		{
			GUID = groupStore.GUID;
			Name = groupStore.Name;
			GrpComSettings = new ModuleClassSettings(availableModules, modulesIncludesAutoAdded, SettingsType.GROUP_COMMON, groupStore.GrpComSettings, executingAssembly);
			GrpIndSettings = new InstalledModuleSettings(installedModules, SettingsType.GROUP_INDIVIDUAL, groupStore.GrpIndSettings);
			if (groupStore is ElementStore elementStore)
			{
				Type = GroupNodeType.ELEMENT;
				ElmComSettings = new ModuleClassSettings(availableModules, modulesIncludesAutoAdded, SettingsType.ELEMENT_COMMON, elementStore.ElmComSettings, executingAssembly);
				ElmIndSettings = new InstalledModuleSettings(installedModules, SettingsType.ELEMENT_INDIVIDUAL, elementStore.ElmIndSettings);
			}
			else
			{
				Type = GroupNodeType.GROUP;
				ElmComSettings = new ModuleClassSettings();
				ElmIndSettings = new InstalledModuleSettings();
			}
		}
	}
}
