/*
 * Writes one vehicle trip, its named stages and each stage's items to the cache tables. Process
 * saves the trip row first, then calls processStage for every stage range. processStage stores the
 * stage row and then one item row per stage entry, with coordinates from arr.crds and serialized
 * parameter values. getStatus turns an item's numeric status into a caption and up to four UIDs,
 * using either the matching tabular parameter's status definitions or the geofence status map. The
 * byte lengths of all stage and item data are summed and written back to the trip in a second
 * save.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPH.Extensions;
using DBLayer;

namespace CacheDataStore.MSSQL
{
	internal class CDSTrips
	{
		/// <summary>
		/// Holds a caption plus optional UIDs; UIDs stays null when only a caption is known, and
		/// then the stage item's ID fields are left unset.
		/// </summary>
		private class GetStatusResult
		{
			internal readonly Guid[] UIDs;
			internal readonly string Caption;

			internal GetStatusResult(string caption, Guid[] uids = null)
			{
				Caption = caption;
				UIDs = uids;
			}
		}

		/// <summary>
		/// Shared result for "no caption, no PelriMex"; callers must not change it.
		/// </summary>
		private static readonly GetStatusResult empty = new GetStatusResult("");


		private readonly DevPrmInfo[] parmsTrip;
		private readonly DevPrmInfo[] parmsTabular;

		private readonly CDSParameterConverter paramConverter = new CDSParameterConverter();

		private readonly DBStorage db;
		private readonly DataArrays arr;
		private readonly IGlobalSettings settings;
		private readonly SimpleObjectItem car;

		internal CDSTrips(DBStorage db, IGlobalSettings settings, DataArrays arr, SimpleObjectItem car)
		{
			this.car = car;
			this.db = db;
			this.arr = arr;
			this.settings = settings;
			parmsTrip = arr.tripPrmsGroupInfoArray.Flatten();
			parmsTabular = arr.tabularPrmsGroupInfoArray.Flatten();
		}

		internal void Process(int tripIndex)
		{
			SharedTripInfo tripInfo = arr.tripsInfo[tripIndex];
			Coordinates coord1 = arr.crds[tripInfo.startPos];
			Coordinates coord2 = arr.crds[tripInfo.endPos];

			var dbTrip = new DBCacheTrip
			{
				SD = tripInfo.timeSpan.startDateTime,
				ED = tripInfo.timeSpan.endDateTime,
				PStartLat = coord1.latitude,
				PStartLng = coord1.longitude,
				PEndLat = coord2.latitude,
				PEndLng = coord2.longitude,
				IDCAR = car.ID,
				Data = paramConverter.ValuesSerialize(arr.trip, this.parmsTrip, tripIndex),
				Params = parmsTrip.Select(p => new CacheParam { Name = p.name, AddValueType = p.addValueType }).ToArray(),
				_Created = DateTime.UtcNow
			};
			dbTrip.DataLength = dbTrip.Data.Length;

			db.Save(dbTrip, true);

			// Stages are written after the first save and read dbTrip.ID from it; the second save
			// stores the summed stage sizes.
			var dataLengthStages = 0;
			foreach (var kvp in tripInfo.rangeStages)
			{
				dataLengthStages += processStage(dbTrip.ID, kvp.Key, kvp.Value);
			}

			dbTrip.DataLengthStages = dataLengthStages;
			db.Save(dbTrip, true);
		}

		private int processStage(int dbTripID, string stageName, StageArrays stage)
		{
			// The stage row is saved with empty data first so that its ID can be used as each
			// item's IDSTAGE; its zero data length starts the running total.
			var dbStage = new DBCacheStage { Name = stageName, IDTRIP = dbTripID, Data = new byte[0] };
			db.Save(dbStage, true);

			var dataLengthItems = dbStage.Data.Length;
			// The lookup tries the name first and falls back to the alias; a null result makes
			// getStatus return the empty caption for every item.
			var stageParm = parmsTabular.FirstOrDefault(p => p.name == stageName) ?? parmsTabular.FirstOrDefault(p => p.alias == stageName);
			for (var i = 0; i < stage.stagesInfoArray.Length; i++)
			{
				var item = stage.stagesInfoArray[i];
				var coord1 = arr.crds[item.startPos];
				var coord2 = arr.crds[item.endPos];

				var status = getStatus(stageParm, item.Status);
				var uidStatus = status.UIDs;

				// Item values are serialized against parmsTrip, the same parameter list used for
				// the trip itself.
				var dbStageItem = new DBCacheStageItem
				{
					SD = item.startDateTime,
					ED = item.endDateTime,
					PStartLat = coord1.latitude,
					PStartLng = coord1.longitude,
					PEndLat = coord2.latitude,
					PEndLng = coord2.longitude,
					Status = item.Status,
					Caption = status.Caption == null ? "" : status.Caption,
					IDSTAGE = dbStage.ID,
					Data = paramConverter.ValuesSerialize(stage.stage, this.parmsTrip, i)
				};
				if (uidStatus != null)
				{
					// Up to four UIDs map to ID1 through ID4 in order; missing positions become
					// null and any extra ones are ignored.
					dbStageItem.ID1 = uidStatus.Length == 0 ? null : uidStatus[0];
					dbStageItem.ID2 = uidStatus.Length <= 1 ? null : uidStatus[1];
					dbStageItem.ID3 = uidStatus.Length <= 2 ? null : uidStatus[2];
					dbStageItem.ID4 = uidStatus.Length <= 3 ? null : uidStatus[3];
				}
				dataLengthItems += dbStageItem.Data.Length;
				// Each item is saved by its own SaveChanges call inside the loop.
				db.CacheStageItems.Add(dbStageItem);
				db.SaveChanges();
			}
			return dataLengthItems;
		}

		private GetStatusResult getStatus(DevPrmInfo parm, int statusValue)
		{
			if (parm == null)
				return empty;

			// Zero is the off state and uses the first off-status description when one exists.
			if (statusValue == 0)
				return parm.offStatusInfo == null || parm.offStatusInfo.Length == 0 ? empty :
					new GetStatusResult(parm.offStatusInfo[0].description);

			switch (parm.onStatusesDefined)
			{
				case StatusesDefinedType.STATUSES_DEFINED:
					// On-status values are 1-based, so value 3 selects onStatusesInfo[2]; values
					// past the array fall through to empty.
					statusValue -= 1;
					if (parm.onStatusesInfo != null && statusValue < parm.onStatusesInfo.Length)
						return new GetStatusResult(parm.onStatusesInfo[statusValue].description);
					break;
				case StatusesDefinedType.STATUSES_FROM_SET_GEO_STATUS_POINT:
					var statusDict = arr.computeInfo.initInfo.gfStatuses;
					if (statusDict != null)
					{
						// The key of the first map entry whose value equals the status supplies
						// both the geofence names, joined by commas, for the caption and the UIDs.
						var indexes = statusDict.FirstOrDefault(p => p.Value == statusValue).Key.ToArray();
						return new GetStatusResult(
							indexes.Length == 0 ? "" :
							string.Join(",", indexes.ToArray().Select(p => settings.GeoFences.ElementGuids[p].Name)),
							indexes);
					}

					break;
				default:
					return empty;
			}

			return empty;
		}
	}
}
