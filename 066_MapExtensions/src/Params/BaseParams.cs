/*
 * Holds the request-level state shared by track parameter classes: flags, the permitted
 * organization, a user message, the geofence selection, group names, and services resolved once
 * from the container. getGeoData turns a JSON geofence selection into element UIDs. It reads
 * either a single id array or a list of items with ids, then loads those geo records and keeps all
 * their UIDs. For the group records among them, it adds the UIDs of every element below them in
 * the hierarchy, without duplicates.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Localization;
using Billing;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using Shared;

namespace Map.Extensions.Params
{
	public abstract class BaseParams
	{
		public CarTrackFlags Flags;
		public AllowedOrgItem Org;
		public string Message;

		public Guid[] AreaPelriMex = new Guid[0];
		public NameItem[] Groups = new NameItem[0];

		public readonly CommonFields CommonFields;
		public readonly IDataViewerFormatters DataViewerFormatters;

		protected readonly ISystemParams systemParams;
		protected readonly IBillingManager billingManager;
		protected readonly IUserInfo currentUser;

		protected BaseParams(IResolver resolver, IUserInfo currentUser, CommonFields commonFields, IDataViewerFormatters dataViewerFormatters)
		{
			systemParams = resolver.Resolve<ISystemParams>();
			billingManager = resolver.Resolve<IBillingManager>();
			CommonFields = commonFields;
			DataViewerFormatters = dataViewerFormatters;
			this.currentUser = currentUser;
		}

		protected Guid[] getGeoData(DBStorage stg, string geoData)
		{
			int[] pelrimex = null;
			if (string.IsNullOrEmpty(geoData))
				return new Guid[0];
			// A payload that is not the single-id shape is parsed again as the multi-item shape;
			// that second parse has no catch, so its exception reaches the caller.
			try { pelrimex = geoData.FromJson<TrackGeoData>().id; }
			catch { pelrimex = geoData.FromJson<MultiTrackGeoData>().items?.Select(p => p.id).ToArray(); }
			if (pelrimex?.Any() ?? false)
			{
				var (simpleItems, allItems) = stg.Geos.Where(p => pelrimex.Contains(p.ID)).Convert().SplitByType<SimpleObjectItem>();
				Guid[] geo = allItems.ToUIDs();
				var childPelriMex = simpleItems.ToPelriMex();
				if (childPelriMex.Any())
					geo = geo.Concat(stg.Geos.HierarchyKeys(childPelriMex, c => c.Type == GroupNodeType.Element).Flatten().ProcessBatch(p => stg.Geos.Where(c => p.Contains(c.ID)).ToUIDs(), 2000)).Distinct().ToArray();
				return geo;
			}
			return new Guid[0];
		}

	}

	public class TrackGeoData
	{
		public int[] id { get; set; }
	}

	public class MultiTrackGeoData : MultiTrackGeoDataItem
	{
		public MultiTrackGeoDataItem[] items { get; set; }
	}

	public class MultiTrackGeoDataItem
	{
		public int id { get; set; }
	}
}
