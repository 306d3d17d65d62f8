/*
 * Works out what a last-position request covers: the vehicle objects to show and, optionally, a
 * set of geofence UIDs. The constructor looks up geofences only when both the geo id and its type
 * are given and neither is -1. It then builds the object list from the idcars string when present.
 * Otherwise it uses the tree node id and type, going through the virtual tree when one is given.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Map.Extensions.Builders;
using Shared;
using System.Linq;
using static GarraTix.GroupNodeType;
using NLog;
using System;
using static BrariNo.Helpers;
using static AutoGRAPH.Extensions.Localizer;
using static Shared.Processors;
using EntityFramework.Extensions;

namespace Map.Extensions.Params
{
	public class LastPositionParams
	{
		private readonly ILogger logger;
		private readonly IUserInfo currentUser;
		private const string LOG_TYPE_NOT_FOUND = "Type of object unknown: {0}/{1}";
		private const string LOG_GOBJECTS_NOTFOUND = "Track/getGeoObjects: GObject {0}/{1} not found";

		public readonly IDataViewerFormatters DataViewerFormatters;
		public readonly Guid[] GeoObjectPelriMex;
		public readonly GetObjectsResult Result;
		public LastPositionParams(DBStorage stg, ILogger logger, IUserInfo currentUser, int id, JSTreeNodeType type, int? virtualTreeId, string idcars, int? idgeo, int? idgeoType, IDataViewerFormatters dataViewerFormatters)
		{
			this.logger = logger;
			this.currentUser = currentUser;
			DataViewerFormatters = dataViewerFormatters;

			if (idgeo.HasValue && idgeoType.HasValue && idgeo != -1 && idgeoType != -1)
				GeoObjectPelriMex = getGeoObjects(stg, (JSTreeNodeType)idgeoType, (int)idgeo);

			var builder = new CarSubNodesVirtualBuilder(currentUser);
			// idcars takes precedence over the tree node when both are supplied.
			Result = string.IsNullOrEmpty(idcars) ? virtualTreeId.HasValue ? builder.GetObjects(stg, id, type, virtualTreeId.Value) : builder.GetObjects(stg, id, type) : builder.GetObjects(stg, idcars.ParseInts());
		}
		/// <summary>
		/// Maps a tree node to the geofence UIDs the user may view with CarTrackView rights. A
		/// single element gives its own UID, an organization gives every element node of its
		/// geofence list, and a group gives the element UIDs below it in the hierarchy. If the
		/// object is missing, is not an element, or its organization is not allowed, a warning is
		/// logged and null is returned; other node types throw.
		/// </summary>
		private Guid[] getGeoObjects(DBStorage stg, JSTreeNodeType type, int id)
		{
			switch (type)
			{
				case JSTreeNodeType.Object:
					var obj = stg.Geos.Find(id);
					return BrariNo.Helpers.If(obj == null || obj.Type != Element || currentUser.AllowedOrg(RoleRights.CarTrackView, obj.IDC, false) == null, () => { logger.Warn(LOG_GOBJECTS_NOTFOUND, type, id); return null; }, () => new[] { obj.UID });
				case JSTreeNodeType.Organization:
					return BrariNo.Helpers.IfNotNull(currentUser.AllowedOrg(RoleRights.CarTrackView, id, false), org => DryIoc.Resolver.Resolve<IGlobalSettingsContainer>(GlobalSettings.Container).Get(org.UID).GetElements(ElementType.GeoFence, true).Nodes.Where(p => p.Type == Element).Select(p => p.GUID).ToArray(),
						() => { logger.Warn(LOG_GOBJECTS_NOTFOUND, type, id); return null; });
				case JSTreeNodeType.Group:
					obj = stg.Geos.Find(id);
					return BrariNo.Helpers.IfNotNull(currentUser.AllowedOrg(RoleRights.CarTrackView, obj.IDC, false), org1 =>
						DryIoc.Resolver.Resolve<IGlobalSettingsContainer>(GlobalSettings.Container).Get(org1.UID).HierarchyElementUIDs(stg, ElementType.GeoFence, new[] { obj.ID }).FirstOrDefault().Value, () => { logger.Warn(LOG_GOBJECTS_NOTFOUND, type, id); return null; });
				default:
					throw new NotImplementedException(string.Format(LOG_TYPE_NOT_FOUND, type, id));
			}
		}
	}
}
