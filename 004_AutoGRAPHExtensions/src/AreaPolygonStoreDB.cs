/*
 * Stores an area's track polygons in the database cache table under a freshly made cache key, tied
 * to the car row that matches the current settings ID and the compute info's GUID. Save returns a
 * result carrying that key, or null when the lookup or the save fails. DeleteUnusedAreaMaps does
 * nothing.
 */
using System;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DryIoc;
using NLog;

namespace AutoGRAPH.Extensions
{
    internal class AreaPolygonStoreDB : IAreaPolygonStore
    {
        private readonly ICustomStageConverter converter;
        private readonly ILogger logger;

        public AreaPolygonStoreDB(ICustomStageConverter converter, ILogger logger)
        {
            this.logger = logger;
            this.converter = converter;
        }

        public AreaPolygonSaveResult Save(IZennoDor shellProvider, Guid areaGuid, InitComputeInfo computeInfo,
            AreaInfo areaInfo, int? tripIndex = null)
        {
            // Both casts sit outside the try, so a shell provider or settings object of another
            // type throws instead of returning null.
            var settings = (GlobalSettingsService)((ShellProvider)shellProvider).settings;
            // A new GUID per call gives every saved entry its own key: ____AREAS- followed by the
            // GUID text.
            var cacheKey = "____AREAS-" + Guid.NewGuid();
            logger.Debug("AreaPolygon[{0}]: [tripIndex={1}, areaGuid={2}] {3}", settings.ID, tripIndex ?? -1, areaGuid,
                cacheKey);
            using (var storage = GlobalSettings.Container.Resolve<DBStorage>())
            {
                try
                {
                    // First throws when no car matches, and the catch turns that into a null
                    // result.
                    var car = storage.Cars.First(p => p.IDC == settings.ID && p.UID == computeInfo.guid);
                    storage.Save(new DBCacheData
                    {
                        CacheKey = cacheKey,
                        Data = converter.ConvertArea(areaInfo.TrackPolygons).GZipPack(),
                        IDCAR = car.ID
                    }, true);
                }
                catch (Exception e)
                {
                    logger.Warn("AreaPolygon[{0}]: [tripIndex={1}, areaGuid={2}] {3} => {4}", settings.ID,
                        tripIndex ?? -1, areaGuid, cacheKey, (e.InnerException ?? e).Message);
                    return null;
                }
            }

            return new AreaPolygonSaveResult(cacheKey, "");
        }

        public void DeleteUnusedAreaMaps(DataArrays arrays)
        {
        }
    }
}
