/*
 * Reads cached stage items for an organisation and turns them into per-car search results. Find
 * queries the read-only storage and looks up the cars. When values are asked for, it also loads
 * the parameter lists of the trips involved. It then groups rows by car and hands each row to
 * buildResultItem, which picks a status and may decode the row's packed values with
 * CDSParameterConverter.
 */
using GarraTix;
using DryIoc;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using System;
using System.Linq;
using System.Collections.Generic;
using DBLayer;

namespace CacheDataStore.MSSQL
{
    internal class CDSLoad : ICacheDataLoad
    {
        private readonly IResolverContext resolver;
        private readonly ILogger logger;
        public CDSLoad(IResolverContext resolver, ILogger logger)
        {
            this.resolver = resolver;
            this.logger = logger;
        }
        public Dictionary<Guid, CacheFindResult> Find(int idorg, DateTime sd, DateTime ed, string stageName, Guid[] pelrimex, int[] valueInts, Guid[] valueUIDs, bool withValues)
        {
            using (var context = resolver.GetService<DBStorageReadonly>())
            {
                var items = context.CacheDataGet(idorg, sd, ed, stageName, pelrimex, valueInts, valueUIDs);
                // No matches gives an empty dictionary rather than null and skips the car and trip
                // lookups.
                if (!items.Any()) return new Dictionary<Guid, CacheFindResult>();

                var paramConverter = new CDSParameterConverter();
                var idcars = items.Select(p => p.IDCAR).Distinct().ToArray();
                var cars = context.Cars.Where(p => idcars.Contains(p.ID)).ToDictionary(p => p.ID);

                // Stays empty when withValues is false; buildResultItem then gets null parameters
                // and leaves Values unset.
                var trips = new Dictionary<int, CacheParam[]>();
                if (withValues)
                {
                    var tripPelriMex = items.Select(p => p.IDTRIP).Distinct().ToArray();
                    trips = context.CacheTrips.Where(p => tripPelriMex.Contains(p.ID)).ToDictionary(p => p.ID, p => p.Params);
                }

                // Keyed by car UID, with each car's items sorted by start time. Everything is
                // turned into arrays and dictionaries here, inside the using, before the context
                // is disposed.
                return items.GroupBy(p => p.IDCAR).ToDictionary(
                    carStageItems => cars[carStageItems.Key].UID,
                    carStageItems => new CacheFindResult(
                        cars[carStageItems.Key],
                        carStageItems.OrderBy(carStageItem => carStageItem.SD).Select(carStageItem => buildResultItem(carStageItem, valueInts, valueUIDs, paramConverter, withValues ? trips[carStageItem.IDTRIP] : null)).ToArray()
                        )
                    );
            }
        }

        private CacheFindResultItem buildResultItem(DBCacheStageItem carStageItem, int[] valueInts, Guid[] valueUIDs, CDSParameterConverter converter, CacheParam[] parameters)
        {
            var result = new CacheFindResultItem(carStageItem);
            // A status code listed in valueInts wins and is reported as its number; values are
            // then not decoded.
            if (valueInts.Contains(carStageItem.Status))
            {
                result.Status = carStageItem.Status.ToString();
            }
            else
            {
                // Otherwise the status is the first UID of valueUIDs, in its own order, that is
                // found among the row's non-null ID1 to ID4.
                var s = (new Guid?[] { carStageItem.ID1, carStageItem.ID2, carStageItem.ID3, carStageItem.ID4 }).Where(g => g != null).Select(g => g.Value).ToArray();
                result.Status = valueUIDs.Intersect(s).FirstOrDefault().ToString();
                if (parameters != null)
                    result.Values = converter.ValueDeserialize(carStageItem.Data, parameters);
            }
            return result;
        }
    }
}
