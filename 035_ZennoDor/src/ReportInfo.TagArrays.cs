/*
 * Builds the area-coverage tables of a report when the run is in area mode. For a single trip that
 * carries area tracks, it gathers every distinct area id seen on implement tracks and asks the
 * area calculation for each one. It turns each result into a flat area → device → implement list
 * linked by ID and ParentID. A second pass regroups the implement items of that list into a device
 * → area → implement list, summing coverage values upward and computing percentages against area
 * totals. Both lists go into the DataArrays. Failures are signalled through flags on
 * options.OnlinePoints, and progress through one AreaProgressState that every per-area callback
 * shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing.Imaging;
using DryIoc;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor
{
    public partial class ReportInfo
    {
        /// <summary>
        /// Returns without doing anything if an earlier call has already flagged out-of-memory. It
        /// only works when data.computeInfo.areaMode is set. It fills data.completedAreasByArea and
        /// data.completedAreasByDevice only when the run is not cancelled and at least one area has
        /// coverage. The pelrimex array only gates whether any work is done; the areas themselves
        /// come from the trip's tracks.
        /// </summary>
        private static void LoadTagArrays(ShellProvider shell, IZennoDor agShell, DataArrays data, Guid[] pelrimex, RouteReportResult options, CancellationToken cancellationToken, ReportProgress progress)
        {
            // These locals are declared up front and shared by the nested loops below; index and
            // innerIndex in particular are reused by several loops, so their values do not survive
            // from one loop to the next.
            Dictionary<Guid, GroupOrElementInfo> devices = null;
            Dictionary<Guid, PropertyTable> implements = null;
            ImageFormat imageFormat = null;
            // These two properties act as receivers for registry lookups: each is wrapped in a
            // one-element request array, and after GetProps the code reads its value as the
            // element's number.
            RegistryProperty deviceNumber = default(RegistryProperty), objectNumber = default(RegistryProperty);
            RegistryProperty[] deviceProperties = null, objectProperties = null;
            HashSet<Guid> areaPelrimex = null;
            DeviceTrack[] deviceTracks = null;
            int index = 0;
            ImplementTrack[] implementTracks = null;
            int innerIndex = 0;
            ImplementTrack implementTrack = default(ImplementTrack);
            ImplementInfo implementItem = null;
            // One progress state is shared by every area: it holds the total area count and the
            // running areasDone counter that each per-area callback is tied to through its owner
            // field.
            AreaProgressState progressState = new AreaProgressState();
            progressState.progress = progress;
            // A set outOfMemory flag stays set on the options, so every later call stops here.
            if (options.OnlinePoints != null && options.OnlinePoints.outOfMemory)
            {
                return;
            }
            {
                if (data.computeInfo.areaMode)
                {
                    try
                    {
                        // With no pelrimex ids the else branch flags areaCalcError, but only when
                        // itemsArrays is also present.
                        if (pelrimex != null && pelrimex.Length != 0)
                        {
                            IProcessedAreaCalculation areaCalculation = data.computeInfo.initInfo.AreaCalculation;
                            // Only a report with exactly one trip is handled; with zero or several
                            // trips nothing is computed and no error flag is raised.
                            if (data.tripsInfo != null && data.tripsInfo.Length == 1)
                            {
                                DeviceTrack[] tracks = data.tripsInfo[0].rangeInfo.tracksForArea;
                                // A trip without area tracks cannot be measured, so the else
                                // branch below marks areaCalcError.
                                if (!(tracks == null))
                                {
                                    Dictionary<Guid, PropertyTable> geoFences = data.computeInfo.initInfo.GeoFences.ByGuid;
                                    devices = data.computeInfo.initInfo.Devices.ElementGuids;
                                    implements = data.computeInfo.initInfo.Implements.ByGuid;
                                    imageFormat = data.computeInfo.areaImageFormat;
                                    deviceNumber = new RegistryProperty(yg.hwh("", 57804));
                                    objectNumber = new RegistryProperty(yg.hwh("", 62896));
                                    deviceProperties = new RegistryProperty[] { deviceNumber };
                                    objectProperties = new RegistryProperty[] { objectNumber };
                                    // The HashSet removes duplicates and Guid.Empty is skipped.
                                    // For example, implement tracks with area ids A, A, Empty and
                                    // B give the set {A, B}, so two areas are calculated.
                                    areaPelrimex = new HashSet<Guid>();
                                    deviceTracks = tracks;
                                    for (index = 0; index < deviceTracks.Length; index++)
                                    {
                                        implementTracks = deviceTracks[index].ImplementTracks;
                                        for (innerIndex = 0; innerIndex < implementTracks.Length; innerIndex++)
                                        {
                                            implementTrack = implementTracks[innerIndex];
                                            if (implementTrack.AreaId != Guid.Empty)
                                            {
                                                areaPelrimex.Add(implementTrack.AreaId);
                                            }
                                        }
                                    }
                                    // nextId is shared by the area, device and implement items of
                                    // this list, so every item gets a unique ID starting at 1.
                                    // Children point back to their parent through ParentID.
                                    List<ImplementInfo> areaItems = new List<ImplementInfo>();
                                    int nextId = 1;
                                    progressState.areasDone = 0;
                                    progressState.areaCount = areaPelrimex.Count;
                                    progressState.areaProgressInfo = data.computeInfo.initInfo.AreaProgressInfo;
                                    foreach (Guid areaId in areaPelrimex)
                                    {
                                        // Each area gets its own AreaProgress that carries the
                                        // area id and the shared owner state; its Report method is
                                        // handed to CalculateArea as the progress callback.
                                        AreaProgress areaProgress = new AreaProgress();
                                        areaProgress.owner = progressState;
                                        areaProgress.areaId = areaId;
                                        AreaInfo areaInfo = areaCalculation.CalculateArea(areaProgress.areaId, tracks, true, imageFormat, cancellationToken, new ReportProgress(areaProgress.Report));
                                        // Cancellation is checked only after the calculation
                                        // returns. The result of the interrupted area is dropped,
                                        // and areasDone is not advanced for it.
                                        if (cancellationToken.IsCancellationRequested)
                                        {
                                            break;
                                        }
                                        // Areas with no common area or with a Complete value of
                                        // zero or less add no items, but they still count as done
                                        // for progress.
                                        if (!(areaInfo.CommomArea == null || areaInfo.CommomArea.Complete <= 0))
                                        {
                                            ImplementInfo areaItem = new ImplementInfo(areaId, areaInfo) { ID = nextId++, trackPolygonsForArea = areaInfo.TrackPolygons };
                                            areaItems.Add(areaItem);
                                            // The geofence table's first entry is expected to hold
                                            // a Tuple whose first item is the group. Only when
                                            // that group is found are the name and the registry
                                            // number filled in; otherwise the item keeps no name.
                                            if (geoFences.TryGetValue(areaId, out PropertyTable areaTable) && areaTable.Entries.Length > 0)
                                            {
                                                GroupOrElementInfo areaGroup = (areaTable.Entries[0].value as Tuple<GroupOrElementInfo, string>)?.Item1;
                                                if (!(areaGroup == null))
                                                {
                                                    agShell.PropertiesRegistry.GetProps(ElementType.Area, areaId, false, objectProperties, new DateTime());
                                                    areaItem.Name = areaGroup.Name;
                                                    areaItem.Number = objectNumber.value as string;
                                                }
                                            }
                                            // Image properties are looked up for every area item,
                                            // whether or not a name was found.
                                            areaItem.ImageProps = agShell.GetImageProps(areaItem.Type, areaId);
                                            // Without per-device results only the area item itself
                                            // is listed.
                                            if (!(areaInfo.DeviceAreas == null))
                                            {
                                                string mapFileName = null, imageFileName = null;
                                                // The polygon store is resolved from the global
                                                // container's current scope and asked to save this
                                                // area's map and image. The returned file names go
                                                // on the area item only when a result comes back.
                                                AreaPolygonSaveResult saveResult = DryIoc.Resolver.Resolve<IAreaPolygonStore>((IResolver)((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope)).Save(shell, areaId, data.computeInfo, areaInfo, null);
                                                if (saveResult != null)
                                                {
                                                    areaItem.MapFileName = saveResult.MapFileName;
                                                    areaItem.ImgFileName = saveResult.ImageFileName;
                                                }
                                                DeviceArea[] deviceAreas = areaInfo.DeviceAreas;
                                                for (index = 0; index < deviceAreas.Length; index++)
                                                {
                                                    DeviceArea deviceArea = deviceAreas[index];
                                                    // Device items sit under their area, through
                                                    // ParentID set to the area item's ID.
                                                    ImplementInfo deviceItem = new ImplementInfo(areaItem.AreaId, deviceArea)
                                                    {
                                                        ID = nextId++,
                                                        ParentID = areaItem.ID,
                                                        MapFileName = mapFileName,
                                                        ImgFileName = imageFileName,
                                                        trackPolygonsForArea = areaInfo.TrackPolygons
                                                    };
                                                    areaItems.Add(deviceItem);
                                                    // The device name and number are set only for
                                                    // devices known to the initialisation data; unknown
                                                    // devices stay unnamed.
                                                    if (devices.TryGetValue(deviceArea.Id, out GroupOrElementInfo deviceGroup))
                                                    {
                                                        agShell.PropertiesRegistry.GetProps(ElementType.Device, deviceArea.Id, false, deviceProperties, new DateTime());
                                                        deviceItem.Name = deviceGroup.Name;
                                                        deviceItem.Number = deviceNumber.value as string;
                                                    }
                                                    deviceItem.ImageProps = agShell.GetImageProps(deviceItem.Type, deviceArea.Id);
                                                    ImplementArea[] implementAreas = deviceArea.ImplementAreas;
                                                    for (innerIndex = 0; innerIndex < implementAreas.Length; innerIndex++)
                                                    {
                                                        ImplementArea implementArea = implementAreas[innerIndex];
                                                        // Implement items sit under their device. They carry
                                                        // both the area id and the device id, which the
                                                        // regrouping pass below relies on.
                                                        ImplementInfo implementAreaItem = new ImplementInfo(areaItem.AreaId, deviceItem.DeviceId, implementArea)
                                                        {
                                                            ID = nextId++,
                                                            ParentID = deviceItem.ID,
                                                            MapFileName = mapFileName,
                                                            ImgFileName = imageFileName,
                                                            trackPolygonsForArea = areaInfo.TrackPolygons
                                                        };
                                                        areaItems.Add(implementAreaItem);
                                                        // Implement names come from the first entry of the
                                                        // implement table, read the same way as for
                                                        // geofences.
                                                        if (implements.TryGetValue(implementArea.Id, out PropertyTable implementTable) && implementTable.Entries.Length > 0)
                                                        {
                                                            GroupOrElementInfo implementGroup = (implementTable.Entries[0].value as Tuple<GroupOrElementInfo, string>)?.Item1;
                                                            if (!(implementGroup == null))
                                                            {
                                                                agShell.PropertiesRegistry.GetProps(ElementType.Implement, implementArea.Id, false, objectProperties, new DateTime());
                                                                implementAreaItem.Name = implementGroup.Name;
                                                                implementAreaItem.Number = objectNumber.value as string;
                                                            }
                                                        }
                                                        implementAreaItem.ImageProps = agShell.GetImageProps(implementAreaItem.Type, implementArea.Id);
                                                    }
                                                }
                                            }
                                        }
                                        // This moves the shared areasDone counter on by one after
                                        // each area, reached through the owner reference that is
                                        // the same progressState object. Because index is reused
                                        // here, its value from the device loop is lost.
                                        index = areaProgress.owner.areasDone;
                                        areaProgress.owner.areasDone = index + 1;
                                    }
                                    // When cancelled, nothing is stored and no error flag is set.
                                    if (!cancellationToken.IsCancellationRequested)
                                    {
                                        // If no area had any coverage, the run is flagged as an
                                        // area calculation error instead of storing empty tables.
                                        if (areaItems.Any())
                                        {
                                            // The device view numbers its items afresh from 1, so
                                            // its IDs are unrelated to the IDs of the area view.
                                            List<ImplementInfo> deviceItems = new List<ImplementInfo>();
                                            nextId = 1;
                                            double totalArea = 0d;
                                            // Only implement-level items are regrouped, by device.
                                            // For example, implements of device D found in areas
                                            // A1 and A2 give one device item D with two area
                                            // children under it.
                                            foreach (IGrouping<Guid, ImplementInfo> deviceGroupItems in areaItems.Where(item => item.Type == ElementType.Implement).GroupBy(item => item.DeviceId))
                                            {
                                                // totalArea collects the Total of every area this
                                                // device worked in and is the base of the device's
                                                // percentages.
                                                totalArea = 0d;
                                                ImplementInfo firstDeviceItem = deviceGroupItems.First();
                                                ImplementInfo deviceItem = new ImplementInfo { Type = ElementType.Device, DeviceId = firstDeviceItem.DeviceId, ID = nextId++ };
                                                deviceItems.Add(deviceItem);
                                                if (devices.TryGetValue(deviceItem.DeviceId, out GroupOrElementInfo deviceGroup))
                                                {
                                                    agShell.PropertiesRegistry.GetProps(ElementType.Device, deviceItem.DeviceId, false, deviceProperties, new DateTime());
                                                    deviceItem.Name = deviceGroup.Name;
                                                    deviceItem.Number = deviceNumber.value as string;
                                                }
                                                deviceItem.ImageProps = agShell.GetImageProps(deviceItem.Type, deviceItem.DeviceId);
                                                foreach (IGrouping<Guid, ImplementInfo> areaGroupItems in deviceGroupItems.GroupBy(item => item.AreaId))
                                                {
                                                    ImplementInfo firstAreaItem = areaGroupItems.First();
                                                    // The area node starts as a copy of its first
                                                    // implement item. Its Complete, Overlap and
                                                    // FullOverlap start at the default of a new
                                                    // ImplementInfo and are summed from the implements
                                                    // below.
                                                    ImplementInfo areaItem = new ImplementInfo { Type = ElementType.Area, AreaId = firstAreaItem.AreaId, DeviceId = firstAreaItem.DeviceId, Total = firstAreaItem.Total, Incomplete = firstAreaItem.Incomplete, MapFileName = firstAreaItem.MapFileName, ImgFileName = firstAreaItem.ImgFileName, trackPolygonsForArea = firstAreaItem.trackPolygonsForArea, ID = nextId++, ParentID = deviceItem.ID };
                                                    deviceItems.Add(areaItem);
                                                    if (geoFences.TryGetValue(areaItem.AreaId, out PropertyTable areaTable) && areaTable.Entries.Length > 0)
                                                    {
                                                        GroupOrElementInfo areaGroup = (areaTable.Entries[0].value as Tuple<GroupOrElementInfo, string>)?.Item1;
                                                        if (!(areaGroup == null))
                                                        {
                                                            agShell.PropertiesRegistry.GetProps(ElementType.Area, areaItem.AreaId, false, objectProperties, new DateTime());
                                                            areaItem.Name = areaGroup.Name;
                                                            areaItem.Number = objectNumber.value as string;
                                                        }
                                                    }
                                                    areaItem.ImageProps = agShell.GetImageProps(areaItem.Type, areaItem.AreaId);
                                                    // Total and Incomplete are replaced with those of
                                                    // the first item in the area view with this AreaId.
                                                    // That item is the area-level item, since each area
                                                    // item was added before its children.
                                                    areaItem.Total = areaItems.First(item => item.AreaId == areaItem.AreaId).Total;
                                                    areaItem.Incomplete = areaItems.First(item => item.AreaId == areaItem.AreaId).Incomplete;
                                                    foreach (ImplementInfo item in areaGroupItems)
                                                    {
                                                        // Implement percentages are taken against the whole
                                                        // area's total. For example, Complete 30 in an area
                                                        // with Total 120 gives CompletePercents 25.
                                                        implementItem = new ImplementInfo { Type = ElementType.Implement, AreaId = item.AreaId, DeviceId = item.DeviceId, ImplementId = item.ImplementId, Name = item.Name, Number = item.Number, Total = item.Total, Complete = item.Complete, Overlap = item.Overlap, FullOverlap = item.FullOverlap, MaxOverlapDepth = item.MaxOverlapDepth, CompletePercents = item.Complete * 100d / areaItem.Total.Value, OverlapPercents = item.Overlap * 100d / areaItem.Total.Value, MapFileName = item.MapFileName, ImgFileName = item.ImgFileName, trackPolygonsForArea = item.trackPolygonsForArea, ImageProps = item.ImageProps, ID = nextId++, ParentID = areaItem.ID };
                                                        deviceItems.Add(implementItem);
                                                        // Area coverage is the sum of its implements'
                                                        // values, while MaxOverlapDepth keeps the largest
                                                        // depth of any implement.
                                                        areaItem.Complete += implementItem.Complete;
                                                        areaItem.Overlap += implementItem.Overlap;
                                                        areaItem.FullOverlap += implementItem.FullOverlap;
                                                        areaItem.MaxOverlapDepth = Math.Max(areaItem.MaxOverlapDepth, implementItem.MaxOverlapDepth);
                                                    }
                                                    // The area percentages use the area's own total from
                                                    // the area view.
                                                    areaItem.CompletePercents = areaItem.Complete * 100d / areaItem.Total.Value;
                                                    areaItem.IncompletePercents = areaItem.Incomplete * 100d / areaItem.Total;
                                                    areaItem.OverlapPercents = areaItem.Overlap * 100d / areaItem.Total.Value;
                                                    // Each area's values are added into the device node.
                                                    totalArea += areaItem.Total.Value;
                                                    deviceItem.Complete += areaItem.Complete;
                                                    deviceItem.Overlap += areaItem.Overlap;
                                                    deviceItem.FullOverlap += areaItem.FullOverlap;
                                                    deviceItem.MaxOverlapDepth = Math.Max(deviceItem.MaxOverlapDepth, areaItem.MaxOverlapDepth);
                                                }
                                                // Device percentages use the sum of the totals of
                                                // its areas. For example, areas of 100 and 50 with
                                                // Complete 60 and 30 give 90 / 150 = 60 percent.
                                                deviceItem.CompletePercents = deviceItem.Complete * 100d / totalArea;
                                                deviceItem.OverlapPercents = deviceItem.Overlap * 100d / totalArea;
                                            }
                                            // Both views are stored together, and only on a
                                            // successful, uncancelled run.
                                            data.completedAreasByArea = areaItems.ToArray();
                                            data.completedAreasByDevice = deviceItems.ToArray();
                                        }
                                        else
                                        {
                                            if (!(options.OnlinePoints == null))
                                            {
                                                options.OnlinePoints.areaCalcError = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (!(options.OnlinePoints == null))
                                    {
                                        options.OnlinePoints.areaCalcError = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!(options.OnlinePoints == null || options.itemsArrays == null))
                            {
                                options.OnlinePoints.areaCalcError = true;
                            }
                        }
                    }

                    catch (OutOfMemoryException)
                    {
                        if (!(options.OnlinePoints == null))
                        {
                            options.OnlinePoints.outOfMemory = true;
                        }
                        data.clear();
                        GC.Collect();
                    }
                }
            }
        }
    }
}
