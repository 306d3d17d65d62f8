/*
 * Matches track points to geofences and routes, and builds legend entries for status indicators.
 * findElements queries a quad tree with a point or a segment and keeps geofences that pass a group
 * filter and a day-of-week mask. It caches each geofence's property tables in scriptPropCache and
 * tests polygon, polyline or circle geometry. findTiles later reads that cache by indexer, so
 * findElements must already have cached an element before findTiles receives it. The tile helpers
 * fill, check and sort columns of three parallel 2D arrays that share row and column indexes,
 * while calcRouteIfGeofence snaps points onto the shorter of two routes and findMinimalCoveringSet
 * recursively splits a geofence sequence among custom routes.
 */
using AddressBaseAga2;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Helpers;
using ZennoDor.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Tiles algorythm
        /// </summary>
        static void findTiles(IZennoDor app,  ElementNode element,
            Guid[,] guidDictList,  int[,] countDict, GroupOrElementInfo[,] refDict,  DateTime[] timeIndexes,
            int i, int k,  int[] tmPoly,  int start,  int fin,  int tilesCount,
            ConcurrentDictionary<Guid, Dictionary<string, PropertyTableItem[]>> scriptPropCache)
        {
            // typeVal is declared outside the time loop, so a time index where the script yields
            // null keeps the value from the previous index; it stays 0 until the script first
            // yields a value.
            int typeVal = 0; // по умолчанию "ничего не известно"
            Guid guid =  element.GUID;
            int timeIndStartPoly = tmPoly[i]; // начало периода точки
            PropertyTableItem[] script;
            int timeIndFinPoly = tmPoly[k]; // конец периода точки
            // The indexer throws KeyNotFoundException when the guid has no cache entry. A missing
            // SCRIPT_PROP key only leaves script null, and then every cell written gets 0.
            scriptPropCache[guid].TryGetValue(DevHandlerConsts.SCRIPT_PROP, out script);

            // осн цикл заполнения таблицы
            for (int startIndex = timeIndStartPoly; startIndex <= timeIndFinPoly; startIndex++)
            {
                if (script!=null)
                {
                    // Reads the script value in effect at the moment of this time column.
                    object result = PropertyTableItem.GetCurrentValue(script, timeIndexes[startIndex]);
                    if (result != null)
                    {
                        // The cast unboxes, so the value must be a boxed decimal or an
                        // InvalidCastException is thrown; decimal.ToInt32 truncates toward zero,
                        // e.g. 2.7m gives 2.
                        typeVal=decimal.ToInt32((decimal)result);
                    }
                }
                // цикл постановки параметра в пустой элемент массива
                for (int t = 0; t < fin; t++)
                {
                    // Rows start to start+fin-1 of this column are scanned top-down, and the
                    // element takes the first empty row. If all of them are taken, the element is
                    // not recorded at this time index. No duplicate check is made here, unlike
                    // setDataInTiles.
                    if (guidDictList[start + t, startIndex] == Guid.Empty)
                    {
                        // The three arrays are written at the same cell so that guid, type value
                        // and element stay aligned row by row.
                        guidDictList[start + t, startIndex] = guid;
                        countDict[start + t, startIndex] = typeVal;
                        refDict[start + t, startIndex] = element;
                        break; // временный выход при заполнении Tiles
                    }
                }
            }
        }

        /// <summary>
        /// Returns geofences hit by crd or by the segment from prevCoord to crd. isRetInters is
        /// filled in step with the result: false means crd lies inside, and true means only the
        /// segment reaches the geofence. Segment tests run only when dist is positive.
        /// </summary>
        private static List<ElementNode> findElements(IZennoDor app, QuadTreeGeoFence<ElementNode> geoTree, 
            ConcurrentDictionary<Guid, Dictionary<string, PropertyTableItem[]>> scriptPropCache, 
            Coordinates prevCoord, Coordinates crd, double dist, DateTime time, int maxTile, 
            TimeZoneInfo timeZone, PropertyTableItem[] filters, out List<bool> isRetInters, 
            RegistryProperty[] tmpPropRegHolder, Stack<QuadTreeNode<ElementNode>> tmpStackHolder)
        {
            // Capacity is only a hint: 4 when maxTile is 4, otherwise 2.
            List<ElementNode> foundedElems = new List<ElementNode>(maxTile == 4 ? maxTile : 2);
            isRetInters = new List<bool>(maxTile == 4 ? maxTile : 2);
            IEnumerable<QuadTreeElem<ElementNode>> items;
            // A point that has not moved is queried alone; otherwise the whole segment is queried,
            // so geofences crossed between two samples are candidates too.
            if (prevCoord == crd)
                items = geoTree.GetContainsWithOutAlloc(crd, tmpStackHolder);
            else
                items = geoTree.GetContainsWithOutAlloc(prevCoord, crd, tmpStackHolder);
            foreach (QuadTreeElem<ElementNode> item in items)
            {
                // Skips geofences whose own group and ancestor groups are all absent from the
                // filter at this time.
                if (!checkAppropriateFilter(filters, item.GeoFence, time))
                    continue;
                Dictionary<string, PropertyTableItem[]> groupElemProp;
                // The cache may be shared with other threads. TryAdd keeps an entry another caller
                // added meanwhile, and this call goes on with its own dictionary.
                if (!scriptPropCache.TryGetValue(item.GeoFence.GUID, out groupElemProp))
                {
                    // GetPropsTable is given tmpPropRegHolder, and slots 0, 1 and 2 are read
                    // afterwards as the day, script and marker-type tables. Each is cached only if
                    // its value is set and its type matches, so a missing key means the property
                    // is not used.
                    app.PropertiesRegistry.GetPropsTable(ElementType.GeoFence, item.GeoFence.GUID, true, tmpPropRegHolder, false);
                    groupElemProp = new Dictionary<string, PropertyTableItem[]>(3);
                    if (tmpPropRegHolder[0].value != null && tmpPropRegHolder[0].type == PropType.ptCODE)
                        groupElemProp.Add(DevHandlerConsts.DAY_PROP, ((PropertyTable)tmpPropRegHolder[0].value).Entries);
                    if (tmpPropRegHolder[1].value != null && tmpPropRegHolder[1].type == PropType.ptScript)
                        groupElemProp.Add(DevHandlerConsts.SCRIPT_PROP, ((PropertyTable)tmpPropRegHolder[1].value).Entries);
                    if (tmpPropRegHolder[2].value != null && tmpPropRegHolder[2].type == PropType.ptScript)
                        groupElemProp.Add(DevHandlerConsts.MARKER_TYPE_PROP, ((PropertyTable)tmpPropRegHolder[2].value).Entries);
                    scriptPropCache.TryAdd(item.GeoFence.GUID, groupElemProp);
                }
                PropertyTableItem[] daysProp;
                if (groupElemProp.TryGetValue(DevHandlerConsts.DAY_PROP, out daysProp))
                {

                    // The day value must be a boxed int for the unboxing cast below.
                    object result = PropertyTableItem.GetCurrentValue(daysProp, time);
                    if (result != null)
                    {
                        // Bit n of the mask stands for DayOfWeek n (Sunday 0 to Saturday 6), so 0
                        // disables the geofence and 127 sets all seven bits and skips the date
                        // conversion. Example: a mask of 2 passes only Mondays, taking the day in
                        // timeZone. ConvertTimeFromUtc throws ArgumentException if time has Local
                        // kind.
                        int enableDaysOfWeek = (int)result;
                        if (enableDaysOfWeek == 0)
                            continue;
                        if ((enableDaysOfWeek != 127) && 
                            ((enableDaysOfWeek & (1 << (int)(TimeZoneInfo.ConvertTimeFromUtc(time, timeZone)).DayOfWeek)) == 0))
                            continue;
                    }
                }
                ElementNode elem = item.GeoFence;
                // Only the first geo object decides the shape. A geofence whose first object is
                // none of polygon, polyline or circle is never added.
                AgGeoObjectPolygon polygon = elem.geoCache.GetFirstGeoObject() as AgGeoObjectPolygon;
                if (polygon != null)
                {
                    //геозона - полигон
                    if (crd.isInsidePolygon(polygon, elem.geoCache.GeoFence.Holes))
                    {
                        //координата находится внутри!
                        foundedElems.Add(elem);
                        // False marks a hit by the current point itself.
                        isRetInters.Add(false);
                    }
                    else if (dist > 0 && prevCoord.isIntersectPolygon(crd, polygon))
                    {
                        //отрезок едет "через" ломаную, не оканчиваясь на ней
                        foundedElems.Add(elem);
                        // True marks a hit found only through the segment from prevCoord.
                        isRetInters.Add(true);
                    }
                }
                else
                {
                    AgGeoObjectPolyline polyline = elem.geoCache.GetFirstGeoObject() as AgGeoObjectPolyline;
                    if (polyline != null)
                    {
                        //геозона - линия
                        int partIndex = 0;
                        // partIndex is passed by ref through the point test and then through both
                        // segment tests.
                        if (crd.pointInsidePolyline(polyline, ref partIndex))
                        {
                            //координата находится внутри!
                            foundedElems.Add(elem);
                            isRetInters.Add(false);
                        }
                        else if (dist > 0 && (prevCoord.isIntersectPolyline(crd, polyline, ref partIndex) || prevCoord.stageInsidePolyline(crd, polyline, ref partIndex)))
                        {
                            //сегмент анализа пересекает ломанную
                            foundedElems.Add(elem);
                            isRetInters.Add(true);
                        }
                    }
                    else
                    {
                        AgGeoObjectCircle circle = elem.geoCache.GetFirstGeoObject() as AgGeoObjectCircle;
                        if (circle != null)
                        {
                            //геозона - окружность
                            Coordinates c = new Coordinates(circle.Centr.Longitude, circle.Centr.Latitude, 0);
                            // The boundary counts as inside, because the test uses
                            // less-than-or-equal.
                            double distCAndCr = c.distanceBest(crd);
                            if (distCAndCr <= circle.Radius)
                            {
                                //координата находится внутри!
                                foundedElems.Add(elem);
                                isRetInters.Add(false);
                            }
                            else if (dist > 0)
                            {
                                // The current point is outside here, so the previous point is
                                // checked next.
                                double distCAndCp = c.distanceBest(prevCoord);
                                if (distCAndCp <= circle.Radius) // целиком внутри, но без вершин
                                {
                                    foundedElems.Add(elem);
                                    isRetInters.Add(true);
                                }
                                else
                                {
                                    // The centre, prevCoord and crd form a triangle with sides
                                    // distCAndCp, distCAndCr and dist; squares are used in the
                                    // law-of-cosines test below.
                                    double distCpSqr = distCAndCp * distCAndCp;
                                    double distCcSqr = distCAndCr * distCAndCr;
                                    double distPpcSqr = dist * dist;
                                    // A negative expression means an obtuse angle at one end of
                                    // the segment, so the closest point to the centre is an
                                    // endpoint, and both endpoints are already known to be
                                    // outside. Otherwise the perpendicular from the centre falls
                                    // on the segment.
                                    if (!(distPpcSqr + distCcSqr - distCpSqr < 0.0 || distPpcSqr + distCpSqr - distCcSqr < 0.0))
                                    {
                                        // пересечение всё-таки есть
                                        double p = (distCAndCp + distCAndCr + dist) / 2;
                                        double dSqr = p * (p - distCAndCp) * (p - distCAndCr) * (p - dist);
                                        // For collinear points rounding can make dSqr zero or
                                        // negative. The height is then taken as 0 rather than
                                        // passing a negative number to Math.Sqrt, which would give
                                        // NaN.
                                        double distP = dSqr > 0 ? 2 * Math.Sqrt(dSqr) / dist : 0;
                                        if (distP <= circle.Radius)
                                        {
                                            foundedElems.Add(elem);
                                            isRetInters.Add(true);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                // условия выхода неравенства
                if (maxTile == 4 && foundedElems.Count == 4)
                {
                    // With maxTile 4 the scan stops at four matches.
                    break;
                }
                // With maxTile 1 the scan stops at two matches, one more than maxTile. For any
                // other maxTile there is no early stop, and every candidate is tested.
                if (maxTile == 1 && foundedElems.Count == 2)
                {
                    break;
                }
            }
            // The order of the result follows the enumeration order of the tree query.
            return foundedElems;
        }

        /// <summary>
        /// Fetches routes from crdStart to crdFin for both labels and keeps the shorter one. It
        /// then moves each point between start and fin that is flagged InRoutePoly or
        /// InRoutePoly_Foreseen onto that route. It returns the route's first and last points with
        /// the chosen label, or null when neither route has points.
        /// </summary>
        private static Tuple<Coordinates, Coordinates, string>  calcRouteIfGeofence(IZennoDor app, DateTime[] timeIndexes, 
            CrdFiltration[] listFilter, Coordinates[] crds,
            int start, int fin, Coordinates crdStart, Coordinates crdFin, string variantAltWayLabel, 
            string defFilterVariantAltWayLabel, ref int processCount, CancellationToken cancellationToken)
        {
            Coordinates[] routeVectorMap_Origin = MapOperation.GetRouteVectorMap(app, variantAltWayLabel, crdStart.latitude, crdStart.longitude, crdFin.latitude, crdFin.longitude, settingsRouteVectorMap, cancellationToken);
            double[] distanceMaskInMeterOrigin = null;
            double distOrigin = 0;
            if (routeVectorMap_Origin != null && routeVectorMap_Origin.Length >= 1)
            {
                // Builds a cumulative distance mask where entry j is the length from the first
                // route point to point j, and entry 0 stays 0. Example: gaps of 100 m and 50 m
                // give [0, 100, 150] and distOrigin 150.
                distanceMaskInMeterOrigin = new double[routeVectorMap_Origin.Length];
                int prevIndex = 0;
                for (int j = 1; j < routeVectorMap_Origin.Length; j++)
                {
                    distOrigin += routeVectorMap_Origin[prevIndex].distanceBest(routeVectorMap_Origin[j]);
                    distanceMaskInMeterOrigin[j] = distOrigin;
                    prevIndex++;
                }
            }
            else
                distOrigin = double.MaxValue;
            Coordinates[] routeVectorMap;
            double[] distanceMaskInMeter;
            double dist;
            // When both labels are the same, the first route is reused instead of being fetched a
            // second time.
            if (defFilterVariantAltWayLabel == variantAltWayLabel)
            {
                routeVectorMap = routeVectorMap_Origin;
                distanceMaskInMeter = distanceMaskInMeterOrigin;
                dist = distOrigin;
            }
            else
            {
                routeVectorMap = MapOperation.GetRouteVectorMap(app, defFilterVariantAltWayLabel, crdStart.latitude, crdStart.longitude, crdFin.latitude, crdFin.longitude, settingsRouteVectorMap, cancellationToken);
                distanceMaskInMeter = null;
                dist = 0;
                if (routeVectorMap != null && routeVectorMap.Length >= 1)
                {
                    distanceMaskInMeter = new double[routeVectorMap.Length];
                    int prevIndex = 0;
                    for (int j = 1; j < routeVectorMap.Length; j++)
                    {
                        dist += routeVectorMap[prevIndex].distanceBest(routeVectorMap[j]);
                        distanceMaskInMeter[j] = dist;
                        prevIndex++;
                    }
                }
                else
                    dist = double.MaxValue;
            }
            Coordinates[] resultRouteVectorMap;
            double[] resultDistanceMaskInMeter;
            double resultDist;
            string resultOpLabel;
            // The shorter route wins. On a tie, including when both are missing, the
            // variantAltWayLabel route is kept.
            if (distOrigin <= dist)
            {
                resultRouteVectorMap = routeVectorMap_Origin;
                resultDistanceMaskInMeter = distanceMaskInMeterOrigin;
                resultDist = distOrigin;
                resultOpLabel = variantAltWayLabel;
            }
            else
            {
                resultRouteVectorMap = routeVectorMap;
                resultDistanceMaskInMeter = distanceMaskInMeter;
                resultDist = dist;
                resultOpLabel = defFilterVariantAltWayLabel;
            }
            if (resultRouteVectorMap == null || resultRouteVectorMap.Length < 1)
            {
                return null;
            }
            // Both intervals are measured in seconds; only their ratio is used below.
            double totalMilSec = (timeIndexes[fin] - timeIndexes[start]).TotalSeconds;
            Dictionary<int, HashSet<int>> replaceCrdsIndex = new Dictionary<int, HashSet<int>>(resultRouteVectorMap.Length);

            // Only points strictly between start and fin are moved, so the two end points stay
            // where they are.
            for (int i = start + 1; i < fin; i++)
            {
                if (listFilter[i] == CrdFiltration.InRoutePoly || listFilter[i] == CrdFiltration.InRoutePoly_Foreseen)
                {
                    // Once a point is marked Filtered it no longer matches the flags, so a later
                    // pass over an overlapping range leaves it alone. processCount keeps counting
                    // across calls through ref.
                    listFilter[i] = CrdFiltration.Filtered;

                    ++processCount;

                    double milSec = (timeIndexes[i] - timeIndexes[start]).TotalSeconds;
                    // A point's distance along the route is proportional to its elapsed time.
                    // Example: on a 150 m route spanning 60 s, a point at 20 s goes to 50 m.
                    double routeDist = (resultDist * milSec) / totalMilSec;
                    // nextIndex is clamped to the last mask index, so the interpolation below
                    // stays inside the arrays.
                    int index = resultDistanceMaskInMeter.getIndexByDist(routeDist, PositionType.RouteDistance);
                    int nextIndex = index + 1;
                    if (nextIndex >= resultDistanceMaskInMeter.Length)
                        nextIndex = index;
                    crds[i].longitude = resultRouteVectorMap[index].longitude;
                    crds[i].latitude = resultRouteVectorMap[index].latitude;
                    crds[i].altitude = resultRouteVectorMap[index].altitude;
                    // The point moves from vertex index toward nextIndex by the share
                    // partDist/totalDist. Example: vertices at 0 m and 100 m with routeDist 50 m
                    // put the point halfway. A zero gap, such as at the clamped last vertex,
                    // leaves the point on the vertex.
                    double totalDist = resultDistanceMaskInMeter[nextIndex] - resultDistanceMaskInMeter[index];
                    if (totalDist > 0)
                    {
                        double partDist = routeDist - resultDistanceMaskInMeter[index];
                        double longitudeDist = resultRouteVectorMap[nextIndex].longitude - resultRouteVectorMap[index].longitude;
                        double latitudeDist = resultRouteVectorMap[nextIndex].latitude - resultRouteVectorMap[index].latitude;
                        double altitudeDist = resultRouteVectorMap[nextIndex].altitude - resultRouteVectorMap[index].altitude;
                        crds[i].longitude += ((longitudeDist * partDist) / totalDist);
                        crds[i].latitude += ((latitudeDist * partDist) / totalDist);
                        crds[i].altitude += ((altitudeDist * partDist) / totalDist);
                    }

                    // Each point is registered under both vertices it lies between, so the map
                    // goes from a route vertex to its neighbouring points.
                    if (!replaceCrdsIndex.TryGetValue(index,out HashSet<int> lower))
                        replaceCrdsIndex.Add(index, lower=new HashSet<int>());
                    if (!replaceCrdsIndex.TryGetValue(nextIndex, out HashSet<int> upper))
                        replaceCrdsIndex.Add(nextIndex, upper=new HashSet<int>());
                    lower.Add(i);
                    upper.Add(i);
                }
            }
            // The first and last route vertices never take part in snapping.
            replaceCrdsIndex.Remove(0);
            replaceCrdsIndex.Remove(resultRouteVectorMap.Length-1);
            // This is a greedy loop. Each pass finds the closest remaining vertex–point pair over
            // all sets and puts that point exactly on that vertex. It then drops the vertex and
            // removes the point from every set, so a vertex takes at most one point and a point is
            // snapped at most once.
            while (replaceCrdsIndex.Any())
            {
                int bestSetIndex = -1;
                int bestElemIndex = -1;
                double best = double.MaxValue;
                foreach (var p in replaceCrdsIndex)
                {
                    foreach (var z in p.Value)
                    {
                        double pointDist = resultRouteVectorMap[p.Key].distanceBest(crds[z]);
                        if (best > pointDist)
                        {
                            best = pointDist;
                            bestSetIndex = p.Key;
                            bestElemIndex = z;
                        }
                    }
                }
                if (bestElemIndex >= 0)
                {
                    crds[bestElemIndex] = resultRouteVectorMap[bestSetIndex];
                    replaceCrdsIndex.Remove(bestSetIndex);
                    foreach (var p in replaceCrdsIndex)
                    {
                        p.Value.Remove(bestElemIndex);
                    }
                    // Sets emptied by the removal are dropped. The keys are copied with ToArray
                    // first, since removing entries while enumerating the dictionary would throw.
                    foreach (var k in replaceCrdsIndex.Select(q => q.Key).Where(q=>replaceCrdsIndex[q].Count==0).ToArray())
                        replaceCrdsIndex.Remove(k);
                }
            }
            // The returned end points come from the chosen route, not from crdStart and crdFin.
            return new Tuple<Coordinates, Coordinates, string>(resultRouteVectorMap.First(), resultRouteVectorMap.Last(), resultOpLabel);
        }

        #region Вспомогательный методы
        /// <summary>
        /// Проверка, подпадает ли данная точка со временем указанному фильтру
        /// </summary>
        /// <param name="filters">Фильтр, при null - всегда ok, иначе проверяем совпадение с группами элемента</param>
        /// <returns>успешность совпадения точки что фильтром</returns>
        private static bool checkAppropriateFilter(PropertyTableItem[] filters, GroupOrElementInfo gr, DateTime dt)
        {
            // если галки ничего не выбрано вернуть true (пропускать всегда)
            if (filters == null)
            {
                return true;
            }
            // The filter value in effect at dt must be a Guid array; null or any other value means
            // no match.
            object result = PropertyTableItem.GetCurrentValue(filters, dt);
            if (!(result is Guid[]))
            {
                return false;
            }
            // Циклы сравнения выбранных галкой и в геофайле
            foreach (Guid item in (Guid[])result)
            {
                // Walks gr and then its ancestors through Parent; gr itself must not be null.
                // Example: an element under group G, with G selected, returns true.
                var grParent = gr;
                do
                {
                    if (grParent.GUID == item)
                        return true;
                    grParent = grParent.Parent;
                } while (grParent != null);
            }
            return false;
        }
        /// <summary>
        /// Проверка на наличия повторонной записи в строке
        /// </summary>
        private static bool checkUniqeGuid(Guid[,] partList, int localStart, int tilesCount, int i, Guid uniqNumber)
        {
            // Scans rows localStart to localStart+tilesCount-1 of column i. The first empty slot
            // is taken as the end of the filled rows and returns false.
            for (int lt = localStart + tilesCount; localStart < lt; localStart++)
            {
                if (partList[localStart, i] == uniqNumber)
                {
                    return true;
                }
                if (partList[localStart, i] == Guid.Empty)
                {
                    return false;
                }
            }

            return false;
        }
        /// <summary>
        /// Итеративное заполнение массивов guidDictList, countDict, refDict в столбце col 
        /// фрагментами элементов в количестве tilesCount, начиная с позиции start
        /// </summary>
        /// <returns>true - всё успешно; false - не успешно, дублирование записи или нет свободного места</returns>
        static bool setDataInTiles(
            Guid[,] guidDictList, int[,] countDict, GroupOrElementInfo[,] refDict,
            int start, int tilesCount, int col, GroupOrElementInfo element, int priority)
        {
            // The first empty slot in rows start to start+tilesCount-1 receives the element. A
            // matching GUID before any empty slot returns false, but one after it is never seen.
            // Example: with column [X, empty] adding X returns false, while adding Y puts Y in row
            // start+1.
            for (int part = start; part < start + tilesCount; ++part)
            {
                //  проверка на "заполненность"
                if (guidDictList[part, col] == Guid.Empty)
                {
                    guidDictList[part, col] = element.GUID;
                    countDict[part, col] = priority;
                    refDict[part, col] = element;
                    return true;
                }
                // Проверка на дублирование записи — если совпадение, то выкинуть элемент.
                if (guidDictList[part, col] == element.GUID)
                {
                    return false;
                }
            }
            // Свободных ячеек не обнаружено
            return false;
        }

        /// <summary>
        /// Сортировка элементов в порядке убывания
        /// </summary>
        /// <param name="guidDictList">Массив списка Guid</param>
        /// <param name="countDict">Массив списка int</param>
        /// <param name="refDict">Массив для структуры Elements</param>
        /// <param name="start">Позиция первого элемента списка</param>
        /// <param name="tilesCount">Количество обрабатываемых элементов</param>
        /// <param name="col">Позиция среза массива</param>
        private static void fastSort(Guid[,] guidDictList, int[,] countDict, GroupOrElementInfo[,] refDict,int start, int tilesCount, int col)
        {
            // Exchange sort: row i swaps with any later row holding a larger Guid, leaving the
            // slice in descending Guid.CompareTo order. All three arrays are swapped together, so
            // each row keeps its guid, priority and element aligned. It takes quadratic time in
            // tilesCount.
            int fin = start + tilesCount;
            for (int i = start; i < fin - 1; i++)
            {
                for (int k = i + 1; k < fin; k++)
                {
                    if (guidDictList[i, col].CompareTo(guidDictList[k, col])<0)
                    {
                        Guid temp = guidDictList[i, col];
                        guidDictList[i, col] = guidDictList[k, col];
                        guidDictList[k, col] = temp;
                        int temp2 = countDict[i, col];
                        countDict[i, col] = countDict[k, col];
                        countDict[k, col] = temp2;
                        GroupOrElementInfo temp3 = refDict[i, col];
                        refDict[i, col] = refDict[k, col];
                        refDict[k, col] = temp3;
                    }
                }
            }
        }
        /// <summary>
        /// Проверка сегмена прямой к квадранту по координатам
        /// </summary>
        private static int countQuad(Coordinates c1, Coordinates c2)
        {
            // Bit 1 is set when c1 has the greater longitude, and bit 2 when c1's latitude is not
            // above c2's, giving 0 to 3. Example: c1 (lon 10, lat 5) and c2 (lon 8, lat 7) give
            // 1|2 = 3.
            int index = 0;
            if (c1.longitude > c2.longitude)
            {
                index |= 1;
            }
            if (c1.latitude <= c2.latitude)
            {
                index |= 2;
            }
            return index;
        }
        #endregion Вспомогательный методы
        /// <summary>
        /// geoArray is an ordered list of geofence guids. The result gives, for custom routes whose
        /// geofence lists occur in it, the first and last positions of each occurrence. Positions
        /// are shifted by offset so that nested calls report them in the caller's array.
        /// </summary>
        private static List<RouteSplitItem> findMinimalCoveringSet(List<Guid> geoArray, IEnumerable<CustomRoute> customRoutes, int offset = 0)
        {
            // Candidates are routes sharing at least one guid with geoArray.
            List<CustomRoute> removeList = customRoutes.Where(q => q.GeoFences.Count >= 1 && q.GeoFences.Any(geoArray.Contains)).ToList();
            // Walks backwards so that removals do not skip items. A route needing some guid more
            // often than geoArray holds it is dropped; e.g. route [A, A] against [A, B] needs A
            // twice but finds it once.
            for (int i = removeList.Count - 1; i > -1; i--)
            {
                CustomRoute r = removeList[i];
                bool can = false;
                foreach (Guid g in r.GeoFences.Distinct())
                {
                    if (geoArray.Count(q => q == g) < r.GeoFences.Count(q => q == g))
                        can = true;
                }
                if (can)
                    removeList.Remove(r);
            }

            List<RouteSplitItem> retList=new List<RouteSplitItem>();
            if (removeList.Count == 0)
                return retList;
            // The route with the most geofences goes first. OrderByDescending is stable, so routes
            // of equal length keep their order from customRoutes.
            removeList = removeList.OrderByDescending(q => q.GeoFences.Count).ToList();
            var best = removeList[0];
            removeList.Remove(best);

            int index = 0;
            int storedOpIndex = -1;
            int currCount = geoArray.Count;
            int curr2Count = best.GeoFences.Count-1;
            // Matching is in order but need not be contiguous: guids that are neither the next
            // expected geofence nor the first one are skipped. Meeting the first geofence again
            // restarts at index 1. Example: best [A, B] over [A, C, B, A, B] yields (0, 2) and (3,
            // 4).
            if (best.GeoFences.Any())
            {
                for (int i = 0; i < currCount; i++)
                {
                    var cfg = geoArray[i];
                    if (cfg == best.GeoFences[index])
                    {
                        if (index == 0)
                            storedOpIndex = i;
                        if (index == curr2Count)
                        {
                            retList.Add(new RouteSplitItem(best.RouteGuid, best.RouteReserveGuid, offset + storedOpIndex, offset + i));
                            // After a full match, i steps back by one, so the match's last element
                            // is tested again as a possible start of the next one. A one-geofence
                            // route does not step back, and each occurrence gives an item whose
                            // first and last positions are equal.
                            if (curr2Count > 0)
                                --i;
                            index = 0;
                            storedOpIndex = -1;
                        }
                        else
                            ++index;
                    }
                    else if (cfg == best.GeoFences[0])
                    {
                        storedOpIndex = i;
                        index = 1;
                    }
                }
            }
            var nextResult = new List<RouteSplitItem>();
            if (removeList.Count > 0)
            {
                // If best never matched, the whole array goes to the remaining routes.
                if (retList.Count == 0)
                {
                    nextResult.AddRange(findMinimalCoveringSet(geoArray, removeList, offset));
                }
                else
                {
                    for (int i = 0; i < retList.Count; i++)
                    {
                        // Subtracting offset turns the item back into positions within this
                        // geoArray.
                        RouteSplitItem freWithOffset = new RouteSplitItem(retList[i].OpGuid, retList[i].OpGuid1, retList[i].TimeIndexFirst - offset, retList[i].TimeIndexLast - offset);
                        List<Guid> nextGeo = new List<Guid>();
                        int currentOffset = 0;
                        if (i == 0)
                        {
                            if (freWithOffset.TimeIndexFirst > 0)
                            {
                                // Before the first match, positions 0 through its first position
                                // are searched, only when that position is above 0.
                                nextGeo = geoArray.GetRange(0, freWithOffset.TimeIndexFirst + 1);
                                currentOffset = 0;
                            }
                        }
                        else
                        {
                            RouteSplitItem prevFreWithOffset = new RouteSplitItem(retList[i - 1].OpGuid, retList[i - 1].OpGuid1, retList[i - 1].TimeIndexFirst - offset, retList[i - 1].TimeIndexLast - offset);
                            // Between matches, the range runs from the previous match's last
                            // position to this match's first, both included, so gaps share their
                            // boundary geofences with the matches.
                            nextGeo = (geoArray.GetRange(prevFreWithOffset.TimeIndexLast, freWithOffset.TimeIndexFirst - prevFreWithOffset.TimeIndexLast + 1));
                            currentOffset = prevFreWithOffset.TimeIndexLast;
                        }
                        if (nextGeo.Count > 0)
                        {
                            nextResult.AddRange(findMinimalCoveringSet(nextGeo, removeList, offset + currentOffset));
                        }
                        // After the last match, the tail from its last position to the end of the
                        // array is searched as well.
                        if (i == retList.Count - 1 && freWithOffset.TimeIndexLast != (geoArray.Count))
                        {
                            nextGeo.Clear();
                            nextGeo = (geoArray.GetRange(freWithOffset.TimeIndexLast, geoArray.Count - freWithOffset.TimeIndexLast));
                            currentOffset = freWithOffset.TimeIndexLast;
                            if (nextGeo.Count > 0)
                            {
                                nextResult.AddRange(findMinimalCoveringSet(nextGeo, removeList, offset + currentOffset));
                            }
                        }
                    }
                }
            }
            // The result lists best's items first, then the items found by the nested calls.
            retList.AddRange(nextResult);
            return retList;
        }


        /// <summary>
        /// Definition of switch-params and preparation of their cache for Device data handler module
        /// </summary>
        internal static GarraTix.DevSwitchPrmStatusInfo[] UpdateCacheOfStatusIndicatorLegend(
            int[] uniqueParams, ref Dictionary<int, int>  indexDict,
            string dataFormatter, Func<int,bool> filter, GFTypeDescription[] proposedNames)
        {
            // Each value that filter returns false for, and that indexDict does not yet hold,
            // becomes one legend entry. indexDict then maps the value to result.Count, its 1-based
            // position in the array this call returns, which also skips repeats within
            // uniqueParams. Returns null when nothing was added.
            List<GarraTix.DevSwitchPrmStatusInfo> result = new List<GarraTix.DevSwitchPrmStatusInfo>();
            Color[] color = GarraTix.ColorProps.lightColorArray;
            // The palette size is used as the modulus when picking colours.
            int lcc = color.Length;

            // The formatter is resolved from the container's current scope. IfUnresolved.Throw
            // makes a missing registration throw instead of returning null.
            IDataViewerFormatters formatters = DryIoc.Resolver.Resolve<IDataViewerFormatters>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), ifUnresolved: DryIoc.IfUnresolved.Throw);

            for (int i = 0, r = uniqueParams.Length; i < r; i++)
            {
                int json = uniqueParams[i];

                if (!filter(json) && !indexDict.ContainsKey(json))
                {
                    GFTypeDescription found = null;
                    // Takes the first description whose id equals the value.
                    for (int j = 0; j < proposedNames.Length; j++)
                    {
                        if (proposedNames[j].id == json)
                        {
                            found = proposedNames[j];
                            break;
                        }
                    }
                    // The caption comes from the description when it has one, otherwise from the
                    // formatted value; the image is null without a description. The colour index
                    // is the absolute value mod the palette size, e.g. -7 with 10 colours gives
                    // entry 7.
                    result.Add(CreateDevSwitchPrmStatusInfoFunc.Invoke(found?.caption ?? formatters.ToCustomString(json, dataFormatter), color[(json >= 0 ? json : -json) % lcc].ToArgb(),
                        StatusesDefinedType.Digital, Operator.Equal, 0.0, found?.image, 0));
                    indexDict.Add(json, result.Count);
                }
            }

            return result.Count == 0 ? null : result.ToArray();
        }

        //Definition of switch-params and preparation of their cache for Device data handler module
        internal static GarraTix.DevSwitchPrmStatusInfo[] UpdateCacheOfStatusIndicatorLegend(
            long[] uniqueParams, ref Dictionary<long, int> indexDict,
            string dataFormatter, Func<long, bool> filter, GFTypeDescription[] proposedNames)
        {
            // Works like the int overload with proposedNames, keyed by long values.
            List<GarraTix.DevSwitchPrmStatusInfo> result=new List<GarraTix.DevSwitchPrmStatusInfo>();
            Color[] color = GarraTix.ColorProps.lightColorArray;
            int lcc = color.Length;


            IDataViewerFormatters formatters = DryIoc.Resolver.Resolve<IDataViewerFormatters>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), ifUnresolved: DryIoc.IfUnresolved.Throw);

            for (int i = 0, r = uniqueParams.Length; i < r; i++)
            {
                long json = uniqueParams[i];

                if (!filter(json) && !indexDict.ContainsKey(json))
                {
                    // FirstOrDefault takes the first description whose id equals the long value,
                    // or null.
                    GFTypeDescription found = proposedNames.FirstOrDefault(q => q.id == json);
                    result.Add(CreateDevSwitchPrmStatusInfoFunc.Invoke(found?.caption ?? formatters.ToCustomString(json, dataFormatter), color[(json >= 0 ? json : -json) % lcc].ToArgb(),
                        StatusesDefinedType.Digital, Operator.Equal, 0.0, found?.image, 0));
                    // The stored index is the 1-based position in this call's array.
                    indexDict.Add(json, result.Count);
                }
            }

            return result.Count == 0 ? null : result.ToArray();
        }

        //Definition of switch-params and preparation of their cache for Device data handler module
        internal static GarraTix.DevSwitchPrmStatusInfo[] UpdateCacheOfStatusIndicatorLegend(
            int[] uniqueParams, ref Dictionary<int, int> indexDict,
            string dataFormatter, Func<int, bool> filter, string defaultImage)
        {
            // Like the overload with descriptions, but the caption is always the formatted value
            // and every entry gets defaultImage.
            List<GarraTix.DevSwitchPrmStatusInfo> result=new List<GarraTix.DevSwitchPrmStatusInfo>();
            Color[] color = GarraTix.ColorProps.lightColorArray;
            int lcc = color.Length;

            IDataViewerFormatters formatters = DryIoc.Resolver.Resolve<IDataViewerFormatters>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), ifUnresolved: DryIoc.IfUnresolved.Throw);

            for (int i = 0, r = uniqueParams.Length; i < r; i++)
            {
                int json = uniqueParams[i];

                if (!filter(json) && !indexDict.ContainsKey(json))
                {
                    result.Add(CreateDevSwitchPrmStatusInfoFunc.Invoke(formatters.ToCustomString(json, dataFormatter), color[(json >= 0 ? json : -json) % lcc].ToArgb(),
                        StatusesDefinedType.Digital, Operator.Equal, 0.0, defaultImage, 0));
                    indexDict.Add(json, result.Count);
                }
            }

            return result.Count == 0 ? null : result.ToArray();
        }
        //Definition of switch-params and preparation of their cache for Device data handler module
        internal static GarraTix.DevSwitchPrmStatusInfo[] UpdateCacheOfStatusIndicatorLegend(
            Location[] uniqueParams, ref Dictionary<int, int> indexDict,
            string dataFormatter, Func<Location, bool> filter, string htmlBlockForCopyBtn, DataArrays aga2Arrays, string nullAddrRepresentation)
        {
            // Entries are keyed by address ID, while filter receives the whole Location.
            List<GarraTix.DevSwitchPrmStatusInfo> result = new List<GarraTix.DevSwitchPrmStatusInfo>();
            Color[] color = GarraTix.ColorProps.lightColorArray;
            int lcc = color.Length;

            IDataViewerFormatters formatters = DryIoc.Resolver.Resolve<IDataViewerFormatters>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), ifUnresolved: DryIoc.IfUnresolved.Throw);

            // The direct cast throws InvalidCastException when aga2Obj is of another non-null
            // type.
            SettingsFindAddressCollection aga2=(SettingsFindAddressCollection)aga2Arrays.aga2Obj;

            for (int i = 0, r = uniqueParams.Length; i < r; i++)
            {
                // Only addrID is the key, so Locations sharing an addrID but differing in baseID
                // give a single entry, taken from the first one.
                int json = uniqueParams[i].addr.addrID;

                if (!filter(uniqueParams[i]) && !indexDict.ContainsKey(json))
                {
                    // The caption is the address text looked up by addrID and baseID when
                    // HasAddress is set, otherwise nullAddrRepresentation. htmlBlockForCopyBtn is
                    // passed in the image position.
                    result.Add(CreateDevSwitchPrmStatusInfoFunc.Invoke(uniqueParams[i].HasAddress ? aga2.GetAddressByIndexToString(uniqueParams[i].addr.addrID, uniqueParams[i].addr.baseID) : nullAddrRepresentation, color[(json >= 0 ? json : -json) % lcc].ToArgb(),
                        StatusesDefinedType.Digital, Operator.Equal, 0.0, htmlBlockForCopyBtn, 0));
                    indexDict.Add(json, result.Count);
                }
            }

            return result.Count == 0 ? null : result.ToArray();
        }
        //Definition of switch-params and preparation of their cache for Device data handler module
        internal static GarraTix.DevSwitchPrmStatusInfo[] UpdateCacheOfStatusIndicatorLegend(
            long[] uniqueParams, ref Dictionary<long, int> indexDict,
            string dataFormatter, Func<long, bool> filter, string defaultImage)
        {
            // Like the int overload with defaultImage, but keyed by long values.
            List<GarraTix.DevSwitchPrmStatusInfo> result=new List<GarraTix.DevSwitchPrmStatusInfo>();
            Color[] color = GarraTix.ColorProps.lightColorArray;
            int lcc = color.Length;

            IDataViewerFormatters formatters = DryIoc.Resolver.Resolve<IDataViewerFormatters>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), ifUnresolved: DryIoc.IfUnresolved.Throw);

            for (int i=0, r= uniqueParams.Length; i<r; i++)
            {
                long json = uniqueParams[i];

                if (!filter(json)  && !indexDict.ContainsKey(json))
                {
                    // The colour index is a long remainder, which C# accepts as an array index.
                    result.Add(CreateDevSwitchPrmStatusInfoFunc.Invoke(formatters.ToCustomString(json, dataFormatter), color[(json >= 0 ? json : -json) % lcc].ToArgb(),
                        StatusesDefinedType.Digital, Operator.Equal, 0.0, defaultImage, 0));
                    indexDict.Add(json, result.Count);
                }
            }

            return result.Count == 0 ? null : result.ToArray();
        }
    }
}
