/*
 * Extension methods on DBStorage for ESGeo rows, ESData rows and cached stage items. DeleteESGeo
 * runs raw SQL with the service ID bound as a parameter, and SaveESGeo hands the whole array to
 * db.Save. GetESData turns a simple wildcard mask into a prefix, suffix or exact-name filter.
 * CacheDataGet selects stage items overlapping a UTC window and fills IDCAR and IDTRIP from the
 * parent stage and trip after the query runs.
 */
using EntityFramework.Extensions;
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Linq;

namespace DBLayer
{
    public static class DBStorage_Data_Extenders
    {
        #region ESgeo
        public static void DeleteESGeo(this DBStorage db, string serviceId)
        {
            db.Exec("delete from \"ESGeo\" where \"Service\"=@ID", new { ID = serviceId });
        }
        public static int SaveESGeo(this DBStorage db, DBESGeo[] items)
        {
            db.Save(items, true);
            // Reports the length of the input array, not a count returned by the database.
            return items.Length;
        }
        #endregion

        #region ESdata
        public static DBESData[] GetESData(this DBStorage db, int idc, string serviceName, string nameMask, bool withData = true)
        {
            var w1 = db.ESDatas.Where(p => p.IDC == idc && p.Service == serviceName);

            // Only a trailing or a leading star is understood, and the trailing check wins: "*ab*"
            // trims to "*ab" and matches names starting with "*ab". A mask of just "*" trims to ""
            // and matches every name.
            if (nameMask.EndsWith("*"))
            {
                nameMask = nameMask.TrimEnd('*');
                w1 = w1.Where(p => p.Name.StartsWith(nameMask));
            }
            else if (nameMask.StartsWith("*"))
            {
                nameMask = nameMask.TrimStart('*');
                w1 = w1.Where(p => p.Name.EndsWith(nameMask));
            }
            else
            {
                // Without a star the name must match exactly, case rules being those of the
                // database.
                w1 = w1.Where(p => p.Name== nameMask);
            }

            // With withData false only the listed columns are read and every other property of
            // each returned object keeps its default value.
            var i1 = withData ? w1 : w1.Select(p => new DBESData()
            {
                Name = p.Name,
                _Created = p._Created,
                _Updated = p._Updated,
                DataType = p.DataType,
                ID = p.ID,
                IDC = p.IDC,
                UID = p.UID
            });

            return i1.ToArray();
        }
        #endregion

        #region cache data
        public static DBCacheStageItem[] CacheDataGet(this DBStorage db, int idc, DateTime SDUTC, DateTime EDUTC, string stageName,
            Guid[] PelriMex,
            int[] valuesInt,
            Guid[] valuesUIDs)
        {
            // A row must match a status or one of the four UIDs. It must also overlap the window
            // by starting in it, ending in it, or spanning the whole of it.
            var w1 = db.CacheStageItems
                .Where(p => 
                    p.CacheStage.CacheTrip.Car.IDC == idc && p.CacheStage.Name == stageName && (
                        valuesInt.Contains(p.Status) ||
                        (p.ID1.HasValue && valuesUIDs.Contains(p.ID1.Value)) ||
                        (p.ID2.HasValue && valuesUIDs.Contains(p.ID2.Value)) ||
                        (p.ID3.HasValue && valuesUIDs.Contains(p.ID3.Value)) ||
                        (p.ID4.HasValue && valuesUIDs.Contains(p.ID4.Value))
                    ) && (
                        (SDUTC <= p.SD && p.SD < EDUTC) ||
                        (SDUTC <= p.ED && p.ED < EDUTC) ||
                        (p.SD <= SDUTC && EDUTC <= p.ED)
                    ));

            // An empty PelriMex array means no car filter at all, not an empty result.
            if (PelriMex.Any())
            {
                // The Contains over the array becomes a set-membership test in the query, applied
                // on top of the status, UID and window filters.
                w1 = w1.Where(p => PelriMex.Contains(p.CacheStage.CacheTrip.Car.UID));
            }

            // IDCAR and IDTRIP live on the parent stage and trip, so they are projected alongside
            // each item and copied onto it after ToArray executes the query.
            return w1
                .Select(p => new { item = p, p.CacheStage.IDTRIP, IDCAR = p.CacheStage.CacheTrip.IDCAR })
                .ToArray()
                .Select(p =>
                {
                    p.item.IDCAR = p.IDCAR;
                    p.item.IDTRIP = p.IDTRIP;
                    return p.item;
                })
                .ToArray();
        }
        #endregion
    }
}
