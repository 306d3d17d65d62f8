using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHService;
using ZennoDor;
using DBLayer;
using DryIoc;
using NLog;
using PerformanceCounters;
using Shared;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace AutoGRAPH.Extensions.Service
{
    /// <summary>
    /// Сервисный класс для работы со свойствами
    /// </summary>
    internal partial class ServiceAPIWrapper : IServiceAPIWrapper
    {
        /// <summary>
        /// Получить информацию о геозонах
        /// </summary>
        /// <param name="PelriMex"></param>
        /// <returns></returns>
        public Dictionary<Guid, RGeoFence> GetGeofences(Guid[] PelriMex)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/GetGeofences[1]", $"COUNT={PelriMex.Length}"))
            {
                var elements = settings.GeoFences;

                // Only zones in the caller's enumeration may be returned, even when a requested
                // group contains more.
                var allowedPelriMex = new HashSet<Guid>(enumGeofences().Items.Select(p => p.ID));
                return PelriMex.SelectMany(p => 
                {
                    // An unknown id or a non-element node adds nothing, so a missing zone is left
                    // out of the result rather than returned as null.
                    if (!elements.TryGetElement(p, out var element)) return new ElementNode[0];
                    if (!(element is ElementNode eNode)) return new ElementNode[0];

                    // A requested node is flattened, so a group id expands to all the permitted
                    // zones under it.
                    return eNode.Flatten(null)
                                .Where(ch => ch.Type == GroupNodeType.Element && allowedPelriMex.Contains(ch.GUID))
                                .OfType<ElementNode>()
                                .ToArray();
                })
                .Where(p => p != null)
                .GroupBy(p => p.GUID)
                .Select(p => 
                {
                    var c = p.First();
                    return CF.RGeoFence(c, settings.GetImage(ElementType.GeoFence, c.GUID), settings);
                })
                .ToDictionary(p => p.ID, p => p);
            }
        }

        /// <summary>
        /// Получить информацию о геозонах в заданном регионе
        /// </summary>
        /// <param name="lat1">Широта 1</param>
        /// <param name="lng1">Долгота 1</param>
        /// <param name="lat2">Широта 2</param>
        /// <param name="lng2">Долгота 2</param>
        /// <returns></returns>
        public Dictionary<Guid, RGeoFence> GetGeofences(double lat1, double lng1, double lat2, double lng2)
        {
            // The corners may arrive in any order; min/max normalise them, for example (55,38) and
            // (54,37) become 54..55 and 37..38.
            double latMin = Math.Min(lat1, lat2), lngMin = Math.Min(lng1, lng2);
            double latMax = Math.Max(lat1, lat2), lngMax = Math.Max(lng1, lng2);

            // The corners go into the timing tag with six decimals in invariant culture, so the
            // tag text stays the same whatever the server locale.
            using (pc.Measure(settings.UID,
                              "ServiceAPI/GetGeofences[2]",
                              latMin.ToString("F6", CultureInfo.InvariantCulture) + "," + lngMin.ToString("F6", CultureInfo.InvariantCulture) +
                              "/" +
                              latMax.ToString("F6", CultureInfo.InvariantCulture) + "," + lngMax.ToString("F6", CultureInfo.InvariantCulture)))
            {
                var allowedPelriMex = new HashSet<Guid>(enumGeofences().Items.Select(p => p.ID));
                return settings
                            .GeoFences
                            .Nodes
                            .Where(p => p.Type == GroupNodeType.Element && allowedPelriMex.Contains(p.GUID))
                            .Select(p => 
                            {
                                //проверим, есть ли точка внутри зоны
                                switch (p.geoCache.GeoFence.GeoObjects[0])
                                {
                                    // Only the first geo object of a zone is tested. The lower
                                    // bounds are inclusive and the upper bounds exclusive, so a
                                    // point on the max latitude or longitude edge counts as
                                    // outside.
                                    case AgGeoObjectPolygon poly:
                                    {
                                        // A polygon is kept when at least one of its vertices lies
                                        // inside the rectangle; a polygon that covers the whole
                                        // rectangle with every vertex outside it is dropped.
                                        if (!poly.Points.Any(kPoint => latMin <= kPoint.Latitude && kPoint.Latitude < latMax && lngMin <= kPoint.Longitude && kPoint.Longitude < lngMax))
                                            return null;
                                        break;
                                    }
                                    case AgGeoObjectPolyline pl:
                                    {
                                        if (!pl.Points.Any(kPoint => latMin <= kPoint.Latitude && kPoint.Latitude < latMax && lngMin <= kPoint.Longitude && kPoint.Longitude < lngMax))
                                            return null;
                                        break;
                                    }
                                    case AgGeoObjectCircle c:
                                    {
                                        // A circle is judged by its centre alone; the radius is
                                        // ignored, so a circle that overlaps the rectangle with
                                        // its centre outside is dropped.
                                        if (!(latMin <= c.Centr.Latitude && c.Centr.Latitude < latMax && lngMin <= c.Centr.Longitude && c.Centr.Longitude < lngMax))
                                            return null;
                                        break;
                                    }
                                    // Any other geo object type is never returned by the region
                                    // query.
                                    default:
                                    {
                                        return null;
                                    }
                                }

                                return CF.RGeoFence(p, settings.GetImage(ElementType.GeoFence, p.GUID), settings);
                            })
                            .Where(p => p != null)
                            .ToDictionary(p => p.ID, p => p);
            }
        }

        /// <summary>
        /// Получить события для заданных элементов за указанный период, с привязкой к указанному часовому поясу
        /// </summary>
        /// <param name="devicePelriMex">Объекты наблюдения, по которым будут запрошены события</param>
        /// <param name="time">Заданный период, с привязкой к часовому поясу</param>
        /// <returns></returns>
        public Dictionary<DBLayer.DBCar, RNote[]> GetNotes(Guid[] devicePelriMex, TimeParm time)
        {
            using (pc.Measure(settings.UID,
                              "ServiceAPI/GetNotes",
                              $"COUNT={devicePelriMex.Length}&SD={time.SD:s}&ED={time.ED:s}"))
            {
                using (var dbase = Container.Resolve<DBStorageReadonly>())
                {
                    // Cars are limited to the current organisation, so pelrimex from another
                    // organisation are ignored.
                    var dbCars = dbase.Cars.Where(p => devicePelriMex.Contains(p.UID) && p.IDC == settings.ID)
                                           .ToDictionary(p => p.ID);

                    return dbase.GetNotes(settings.ID, time.SD, time.ED, dbCars.Keys.ToArray())
                                .GroupBy(p => p.IDCAR)
                                .ToDictionary(p => dbCars[p.Key],
                                              p => p.Select(q => new RNote()
                                              {
                                                  UID = q.UID,
                                                  SD = TimeZoneInfo.ConvertTimeFromUtc(q.SD, time.TZInfo),
                                                  ED = TimeZoneInfo.ConvertTimeFromUtc(q.ED ?? q.SD, time.TZInfo),

                                                  StageCaption = q.StageItem,
                                                  Stage = q.Stage,
                                                  
                                                  Comment = q.Comment,
                                                  Image = q.Image,
                                                  Point = new RPoint(q.Lat, q.Lng),
                                                  Severity = (int)q.Severity,
                                                  State = q.State ? 1 : 0
                                              }).ToArray());
                }
            }
        }

        /// <summary>
        /// фильтр доступных элементов
        /// </summary>
        /// <param name="devices"></param>
        /// <param name="devicePelriMex"></param>
        /// <returns></returns>
        public Dictionary<Guid, RDeviceItem> FilterDevices(REnumDevices devices, Guid[] devicePelriMex)
        {
            var allowed = devices.Items.Where(p => devicePelriMex.Contains(p.ID) && p.Allowed)
                                       .ToDictionary(p => p.ID, p => p);

            logger.Debug("FilterDevices: All={0}, Required={1}, AfterFilter={2}",
                         devices.Items.Length,
                         devicePelriMex.Length,
                         allowed.Count);
            return allowed;
        }

        /// <summary>
        /// Получить данные Online для устройств
        /// </summary>
        /// <param name="devicePelriMex">Список устройств, данные которых необходимо получить</param>
        /// <param name="finalParams">Фильтр, по данным о выходных параметрах на возврат</param>
        /// <param name="withMCHP">если true - то вводить в InputParams значения МЧВ и ОТЧВ битов из флагов.</param>
        public Dictionary<Guid, ROnlineInfo> GetOnlineInfo(REnumDevices devices, Guid[] devicePelriMex, string[] finalParams, bool withMCHP)
        {
            if (devicePelriMex == null || devicePelriMex.Length == 0) 
                return new Dictionary<Guid, ROnlineInfo>();

            var allowed = FilterDevices(devices, devicePelriMex);
            if (allowed.Count == 0) 
                return new Dictionary<Guid, ROnlineInfo>();

            var items = new Dictionary<Guid, ROnlineInfo>();
            var dvf = Container.Resolve<IDataViewerFormatters>();
            using (pc.Measure(settings.UID, "ServiceAPI/GetOnlineInfo", $"COUNT={devicePelriMex.Length}"))
            {
                allowed.Select(p => p.Value)
                       .ToArray()
                       .ProcessBatch(batch =>
                       {
                           // The address base is created inside the batch callback, so every batch
                           // gets its own instance on the thread that runs that batch, and it is
                           // disposed before the callback returns.
                           using (var addrBase = Container.Resolve<AddressBaseAga2.SettingsFindAddressCollection>()) //сам addrBase работает только в текущем потоке, где он создан
                           {
                               // Batches may run in parallel above PARALLEL_THRESHOLD_ONLINE while
                               // all of them add to the one shared dictionary, and a duplicate key
                               // makes Add throw.
                               var batchItems = getOnlineInfo(addrBase, batch, withMCHP, dvf);
                               lock (items)
                               {
                                   foreach (var kItem in batchItems)
                                       items.Add(kItem.Key, kItem.Value?.filterByParams(finalParams));
                               }
                               return batch;
                           }
                       },
                       PARALLEL_THRESHOLD_ONLINE);
            }

            return items;
        }

        private Dictionary<Guid, ROnlineInfo> getOnlineInfo(AddressBaseAga2.SettingsFindAddressCollection addrBase, RDeviceItem[] items, bool withMCHP, IDataViewerFormatters dvf)
        {
            var kSettings = Container.Resolve<ISystemSettings>();
            var guidAsArray = kSettings.Convert.HasFlag(ConvertFlags.GuidArray);

            var onlineInfo = settings.GetOnlineInfo(items.Select(p => p.ID).ToArray(), addrBase, tzinfo, null, withMCHP);
            // When settings.GetOnlineInfo returns null the batch adds nothing, so none of these
            // devices appear in the final result, not even as null entries.
            if (onlineInfo == null) return new Dictionary<Guid, ROnlineInfo>();

            var result = onlineInfo.ToDictionary(item => item.Key,
                                                 item =>
                                                 {
                                                     // A record with no final fields, or one whose last
                                                     // time is before DT_MIN, becomes a null entry
                                                     // instead of being dropped, so the caller still sees
                                                     // the device as requested.
                                                     if (item.Value?.finalFields == null || item.Value?.finalFields.LastDT < DT_MIN) 
                                                         return null;

                                                     var first = items.FirstOrDefault(p => p.ID == item.Key);
                                                     if (first == null) return null;

                                                     return ClassFactory.ROnlineInfo(first, item.Value, guidAsArray, dvf);
                                                 });

            //если какие то необходимые устройства не получили данные, то их необходимо вернуть null
            foreach (var kItem in items.Where(p => !result.ContainsKey(p.ID)).ToArray())
                result.Add(kItem.ID, null);

            return result;
        }

        /// <summary>
        /// Получая значение необходимого параметра для перечисленных устройств
        /// </summary>
        /// <param name="pelrimex">Идентификаторы устройств</param>
        /// <param name="propertyName">Наименования свойств</param>
        public Dictionary<Guid, object> GetProperty(Guid[] pelrimex, string propertyName, ElementType eType)
        {
            // Duplicate pelrimex are removed first, because ToDictionary would throw on a repeated key.
            return pelrimex.Distinct().ToDictionary(p => p, p => settings.FilterProp(eType, p, propertyName));
        }

        /// <summary>
        /// Получая значения перечисленных свойств для перечисленных устройств
        /// </summary>
        /// <param name="pelrimex">Идентификаторы устройств</param>
        public Dictionary<Guid, RProperties> GetProperties(Guid[] pelrimex, ElementType eType)
        {
            var elements = settings.GetElements(eType, true).ElementGuids;
            return pelrimex.Distinct()
                      .Select(id =>
                      {
                          // Pelrimex that are not among the elements of this type are skipped, so the
                          // result can be shorter than the request.
                          if (!elements.TryGetValue(id, out var element)) return null;

                          return ClassFactory.RProperties(id, element.Name, settings.FilterProps(eType, id));
                      })
                      .Where(p => p != null)
                      .ToDictionary(p => p.ID, p => p);
        }

        /// <summary>
        /// Получить параметры перемещения объекта наблюдения для заданных элементов за указанный период, с привязкой к указанному часовому поясу
        /// </summary>
        /// <param name="devicePelriMex">Объекты наблюдения, по которым будут запрошены данные</param>
        /// <param name="time">Заданный период, с привязкой к часовому поясу</param>
        /// <param name="tripSplitterIndex">индекс параметра, который разделяет отдельные ходки в пределах указанного периода (0-1, 0 - ходки не разделяются)</param>
        /// <returns></returns>
        public Dictionary<Guid, RTrackInfo[]> GetTrack(REnumDevices devices, Guid[] devicePelriMex, TimeParm time, int tripSplitterIndex)
        {
            // An empty request returns at once, before any database or photo loader is resolved.
            if (devicePelriMex.Length == 0) return new Dictionary<Guid, RTrackInfo[]>();
            var allowedItems = new HashSet<Guid>(devices.Items.Select(p => p.ID));
            var photoLoader = Container.Resolve<IPhotoFileLoader>();

            GetTrackTripParms parms;
            using (var dbase = Container.Resolve<DBStorage>())
            {
                // Trip parameters are built from a short-lived database context that is disposed
                // before the per-device track loading starts.
                parms = new GetTrackTripParms(dbase, devicePelriMex, currentUser.AllowedOrg(RoleRights.View, settings.ID, true), Container.Resolve<IDataViewerFormatters>());
            }

            using (pc.Measure(settings.UID,
                              "ServiceAPI/GetTrack",
                              $"COUNT={devicePelriMex.Length}&SD={time.SD:s}&ED={time.ED:s}"))
            {
                // Device pelrimex are split across at most MaxCPU workers, and each worker loads its
                // slice of the range from..to one device at a time.
                return PartitionerScoped.Create(devicePelriMex.Distinct().ToArray(),
                                                3,
                                                Container.Resolve<ISystemSettings>().ResourceSettings.MaxCPU,
                                                (items, from, to) =>
                                                {
                                                    var result = new List<(Guid, RTrackInfo[])>();
                                                    for (var idx = from; idx < to; idx++)
                                                        result.Add(getTrack(parms, allowedItems, items[idx], time, tripSplitterIndex, photoLoader));
                                                    return result;
                                                },
                                                p => p)
                                        .SelectMany(p => p)
                                        .ToDictionary(p => p.Item1, p => p.Item2 ?? new RTrackInfo[0]);
            }
        }
    }
}
