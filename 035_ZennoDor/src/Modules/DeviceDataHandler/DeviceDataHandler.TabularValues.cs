/*
 * Builds the per-record tabular arrays of a device report and fills side arrays on DataArrays and
 * HandlerArrays. SetTabularValues computes three parameter lists in a fixed order, and all three
 * write into one arrays.tabular buffer at a copy offset they share. The first list is computed
 * first. Next, addresses are looked up and the records are tested against the mobileChPCrds
 * tracks, after which the second list is computed. Tasks are then assigned to records with their
 * status, progress and violation flags, and the third list is computed. The method ends by filling
 * per-record driver and implement GUIDs and the speed column, and any cancellation check that
 * fires returns at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Extenders;

namespace ZennoDor.Modules.DeviceDataHandler
{
  /// <summary>
  /// Обработчик данных МУ
  /// </summary>
  public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
  {
    /// <summary>
    /// Заполняет массивы обработки данных на основе массива свойств электроники.
    /// </summary>
    /// <param name="shellProvider">Провайдер сервера.</param>
    /// <param name="arrays">Массив данных, предназначенный для обработки загруженных с электроники данных.</param>
    /// <param name="harrays">Массив данных для формирования таблицы и графиков.</param>
    /// <param name="onlineInfo">Записывает в своё поле <see cref="OnlineInfo.finalFields"/> затраченное время на поиск
    /// адресов и на вычисление табличных значений.</param>
    public virtual void SetTabularValues(
            IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo,
            ReportTimeSpan reportTimeSpan, IDisposable aga2GlobalObj,
            Dictionary<Guid, Tuple<string, DateTime[], Coordinates[]>> mobileChPCrds, ref CrdIndependentFields instance,
            CancellationToken cancellationToken, ReportProgressPercent reportProgress, bool disableMultithread)
    {
      // Every array below is sized by itemsCount, so with no records nothing is allocated and
      // onlineInfo gets no timings.
      var crd_length = harrays.itemsCount;
      if (crd_length == 0) return;

      // Measures the whole method; the elapsed time reaches TabularCompTime only if no early
      // return happens.
      var itemsTimerSw = new Stopwatch();
      itemsTimerSw.Start();
      // The cast requires computeInfo.prmsInfo to be a DevPrmInfoExpData; any other type throws
      // InvalidCastException here.
      var DevProperties = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;
      #region Получение массива свойств устройства и установок вычислений.
      set(arrays, harrays);

      //Массив настроек вычисляемых объектов для вычисляемых параметров.
      var calcPrmsSetting = GetInspObjs(DevProperties.calcPrmsSettings);

      //Параметры, по которым будет происходит расчёт и фильтрация значений.
      var prmsCid = DevProperties.tabularCrdIndParameters;
      var prmsCd = DevProperties.tabularCrdDepParameters;
      var prmsInptask = DevProperties.tabularTskDepParameters;
      //Количество параметров.
      var prms_length = getParamsNumber(prmsCid, ParametersAddFilter.AllButUsing) + getParamsNumber(prmsCd, ParametersAddFilter.AllButUsing) + getParamsNumber(prmsInptask, ParametersAddFilter.AllButUsing);
      #endregion
      // One slot for each counted parameter of all three lists, counted with the same AllButUsing
      // filter that every addArrays call below passes.
      arrays.tabular = new Array[prms_length];
      // tickCountDict is replaced with an empty dictionary on every call.
      arrays.tickCountDict = new SortedDictionary<string, int>();
      var total = 0;

      // Only the first list's arrays are added here. The second and third lists get theirs right
      // before their own computation, with total carrying the position forward through the shared
      // buffer.
      addArrays(prmsCid, arrays.tabular, calcPrmsSetting, arrays.computeInfo.techControlPrms, ref total, crd_length, ParametersAddFilter.AllButUsing);

      // Multithreading needs both the caller's permission and the device's modComSettings flag.
      var multithreaded = !disableMultithread && DevProperties.modComSettings.multithreaded;

      // Passed by ref to all three ComputeTabularParameters calls, so each group continues copying
      // from where the previous group stopped.
      var prms_CopyingOffset = 0;

      #region Первый проход.

      // Duration arrays and record flags are filled from the loaded records before the first list
      // is computed.
      DeviceParameter.FillDurationArrays(arrays, harrays);
      DeviceParameter.FillRecordFlags(arrays, harrays);

      // The first list is computed before anything that reads udt, tasks or coordinates below.
      ComputeTabularParameters(shellProvider, prmsCid, arrays, harrays, ref prms_CopyingOffset, prms_length, ref instance, cancellationToken, reportProgress, multithreaded);
      if (cancellationToken.IsCancellationRequested) return;
      var udt = arrays.udt;
      // The section spans the first and last record times; sectionEnd keeps this value throughout,
      // while sectionStart may be replaced by the report span start.
      var sectionStart = udt.First();
      var sectionEnd = udt.Last();
      var fromUTD = 0;
      var beforeUTD = 0;

      //Получение массива таблицы свойств назначенных задач.
      PropertyTableItem[] tableItems = null;
      // Task entries are read only when the third list has parameters and the Prs property is a
      // PropertyTable of type RequestItemSettingsTimes; otherwise tableItems stays null and no
      // task arrays are allocated later.
      if (prmsInptask.Any() && arrays.computeInfo.initInfo.properties.TryGetValue(SettingsValueID.Prs, out var prs) && prs is PropertyTable pt && pt.type == PropType.RequestItemSettingsTimes)
      {
        tableItems = pt.Entries;
        if (tableItems.Length > 0)
        {
          //Формируются таблица свойств относящаяся к выделенному диапазону.
          if (reportTimeSpan != ReportTimeSpan.Empty)
          {
            // The report start is rebuilt with Unspecified kind so that ConvertTimeToUtc reads it
            // as a time in the device's zone. A time inside a daylight-saving gap makes
            // ConvertTimeToUtc throw, so it is first moved to the start of the next hour: 02:30 in
            // a gap becomes 03:00.
            sectionStart = new DateTime(reportTimeSpan.startDateTime.Ticks, DateTimeKind.Unspecified);
            if (arrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(sectionStart)) // для неизвестного времени
              sectionStart = sectionStart.Date.AddHours(sectionStart.Hour + 1);
            sectionStart = TimeZoneInfo.ConvertTimeToUtc(sectionStart, arrays.computeInfo.initInfo.timeZoneInfo);
          }
          // The two adjustments keep only entries starting within the section. Example: entries
          // start at 08:00, 09:00 and 10:00, and the section runs 08:30–09:45. Whichever neighbour
          // the lookup returns, the result is fromUTD = 1 and beforeUTD = 1, so only the 09:00
          // entry is used.
          fromUTD = pt.GetNearestEntryIndex(sectionStart, PositionType.Left);
          if (tableItems[fromUTD].startDT < sectionStart) fromUTD++;
          beforeUTD = pt.GetNearestEntryIndex(sectionEnd, PositionType.Right);
          if (tableItems[beforeUTD].startDT > sectionEnd) beforeUTD--;
        }
        else tableItems = null;
      }

      // For each assigned task in range that uses geofences, a copy of its interval carries the
      // geofence list as its value. This list goes to processDevice and stays null when there is
      // no task table or no tasks list.
      List<PropertyTableItem> grdTableItems = null;
      Dictionary<Guid, TaskItem> tasksDict = null;
      if (tableItems != null)
      {
        var tasks = DevProperties.tasksSettings.TasksList;
        if (tasks != null)
        {
          // Two tasks with the same UnitGUID make ToDictionary throw ArgumentException.
          tasksDict = tasks.ToDictionary(task => task.UnitGUID);
          grdTableItems = new List<PropertyTableItem>(beforeUTD - fromUTD + 1);
          for (var i = fromUTD; i <= beforeUTD; i++)
          {
            var tableItem = tableItems[i];
            // Entries with no start time or a non-Guid value are skipped, and so are GUIDs that
            // are not in the tasks list.
            if (tableItem.startDT != null && tableItem.value is Guid guid)
            {
              if (tasksDict.TryGetValue(guid, out var task))
              {
                var geoFences = task.GetUsedGeoFencesList(prmsCd, shellProvider);
                if (geoFences.Any())
                  grdTableItems.Add(new PropertyTableItem()
                  {
                    startDT = tableItem.startDT,
                    endDT = tableItem.endDT,
                    value = geoFences.ToArray(),
                    comment = tableItem.comment
                  });
              }
            }
          }
        }
      }
      // Both flags are read from the second list's names and stored on arrays before processDevice
      // runs, although that list is computed only in the second pass.
      arrays.searchStreets = prmsCd.Any(prm => prm.returnType == ReturnType.timeScale && prm.name.EndsWith("а$"));
      arrays.searchPlaton = prmsCd.Any(prm => prm.name.Equals("Platon"));

      //Заполняются параметры, относящиеся ко 2-ой группе вычисляемых методом разбора выражений параметров.
      processDevice(shellProvider, prmsCid, DevProperties.calcPrmsSettings, DevProperties.fltrCorrSettings, DevProperties.corrByPrmsSettings, DevProperties.elmDevComSettings, crd_length, arrays, harrays, grdTableItems, onlineInfo, cancellationToken, multithreaded, false);
      // processDevice is given the first list and the task geofence intervals; its result is
      // abandoned here if cancellation was requested meanwhile.
      if (cancellationToken.IsCancellationRequested) return;

      #endregion

      // Counters are filled for the first list only after processDevice has run over it.
      FillCounters(prmsCid, arrays, cancellationToken);

      if (cancellationToken.IsCancellationRequested) return;

      // Address search runs only when the second list has a text parameter whose name ends with
      // the marker checked here and the records have coordinates.
      arrays.searchAddrTabular = prmsCd.Any(prm => prm.returnType == ReturnType.text && prm.name.EndsWith("сюда$"));
      if (arrays.searchAddrTabular && arrays.crds != null)
      {
        // A caller-supplied aga2GlobalObj is preferred over creating one; when creation returns
        // null, no addresses are searched and arrays.address stays unset.
        arrays.aga2Obj = aga2GlobalObj != null ? aga2GlobalObj : shellProvider.CreateAga2Obj(true);
        if (arrays.aga2Obj != null)
        {
          var sfa = (AddressBaseAga2.SettingsFindAddressCollection)arrays.aga2Obj;
          var addrTimer = new Stopwatch(); addrTimer.Start();
          var crds = arrays.crds;
          var addrs = arrays.address = new LocationAddr[crd_length];
          // -777 is not a valid latitude or longitude, so the first record always triggers a
          // lookup. Later records reuse the previous address while their coordinates are
          // unchanged, so a run of 1000 identical points costs a single lookup.
          var oldLon = -777d; var oldLat = -777d;
          var addrThreshold = DevProperties.modComSettings.ABaseThreshold;
          LocationAddr addr = LocationAddr.Empty;
          for (int i = 0; i < crd_length; i++)
          {
            if (oldLon != crds[i].longitude || oldLat != crds[i].latitude)
            {
              oldLon = crds[i].longitude; oldLat = crds[i].latitude;
              // The index search fills addrID, distance and baseID in the current address, and
              // trySearchAddress then returns the address that is stored. That value is copied
              // into every record until the coordinates change.
              addr.addrID = sfa.SearchAddressByLocationIndex(oldLat, oldLon, addrThreshold, out addr.distance, out addr.baseID);
              addr = trySearchAddress(arrays, i, addr, addrThreshold);
            }
            addrs[i] = addr;
          }
          // Only the address loop is timed here, separately from the whole-method timer.
          addrTimer.Stop(); onlineInfo.finalFields.SearchAddrTime = addrTimer.Elapsed;
        }
      }
      // devSwitchPrmInfos receives one status entry for each distinct combination of elements
      // marked on a record. mobileChColors maps that combination to its 1-based position in the
      // list.
      var devSwitchPrmInfos = new List<DevSwitchPrmStatusInfo>();
      var mobileChColors = new Dictionary<Quadro<Guid>, int>();
      if (mobileChPCrds != null && mobileChPCrds.Any())
      {
        int indCount;
        // crdItemsNum counts the records that have coordinates, and crdPos maps each of them to
        // its record index; without such records nothing below is allocated.
        if ((indCount = harrays.crdItemsNum) > 0)
        {
          var zone = arrays.computeInfo.workZone;
          // A zero device work zone is replaced with 10, and each element below uses the larger of
          // this value and its own zone.
          if (zone == 0)
            zone = 10d;
          var crdsIndexes = harrays.crdPos;
          var crds = arrays.crds;
          // mobileChP holds a GUID set for every record. Every bit of outOfMobileChP starts true
          // and is cleared for each record that gets marked.
          var mobileChP = arrays.mobileChP = new Quadro<Guid>[crd_length];
          var bitArray = arrays.outOfMobileChP = new AGBitArray(crd_length);
          bitArray.SetTrue();
          // The same one-item request array is reused for every element's GetProps call.
          var registryProperties = new[] { new RegistryProperty(SettingsValueID.MobileChBeforeZone) };
          var mobileCh = new List<SlaveElementInfo>(mobileChPCrds.Count);
          foreach (var kv in mobileChPCrds)
          {
            var elementInfo = shellProvider.GetElementNodeInfo(ElementType.LineOfPosition, kv.Key);
            // Elements without node info or image props are dropped and never tested.
            if (elementInfo == null)
              continue;
            var imageProps = shellProvider.GetImageProps(ElementType.LineOfPosition, kv.Key);
            if (imageProps == null)
              continue;
            shellProvider.PropertiesRegistry.GetProps(ElementType.LineOfPosition, elementInfo.GUID, true, registryProperties, default(DateTime));
            // A decimal registry value becomes the element's zone; any other value gives 0, which
            // leaves the device zone in force.
            var workZone = registryProperties[0].value is decimal d ? (double)d : 0d;
            var udts = kv.Value.Item2;
            var crds_ = kv.Value.Item3;
            if (udts != null)
            {
              // off is the number of minutes between the section end and the track's last time.
              // Example: the track ends at 11:52 and the section ends at 11:58, so off is 6 and a
              // point at 11:58 repeating the last coordinate is appended. Array.Resize assigns new
              // arrays to these locals, so the tuple in mobileChPCrds keeps its own arrays.
              var off = (sectionEnd - udts.Last()).TotalMinutes;
              if (off > 0 && off < 10)
              {
                Array.Resize(ref udts, udts.Length + 1);
                Array.Resize(ref crds_, crds_.Length + 1);
                udts[crds_.Length - 1] = sectionEnd;
                crds_[crds_.Length - 1] = crds_[crds_.Length - 2];
              }
            }
            // The copied tuple name, the extended times and coordinates, the zone and the image
            // props are kept together for the test and colouring steps.
            mobileCh.Add(new SlaveElementInfo(elementInfo, workZone, imageProps, kv.Value.Item1, udts, crds_));
          }
          // Elements are tested in name order, which fixes the order in which GUIDs enter each
          // record's set.
          foreach (var elementInfo in mobileCh.OrderBy(info => info.name))
          {
            // The larger zone wins, so an element zone of 25 with the device zone of 10 tests
            // against 25.
            var workZone = Math.Max(zone, elementInfo.workZone);
            var mobileChGuid = elementInfo.elementInfo.GUID;
            var udts = elementInfo.udt;
            var crds_ = elementInfo.crds;
            // Testing starts at the first record that has coordinates, and its time and position
            // become the left end of the first step.
            var layeredEntryIndex = crdsIndexes[0];
            var rightUDT = udt[layeredEntryIndex];
            var rightCrd = crds[layeredEntryIndex];

            // If even the track point found on the Left side of rightUDT is earlier, the track
            // ends before the first coordinate record and the whole element is skipped.
            var indSideTo = OtherExtenders.getIndexByDateTime(udts, rightUDT, PositionType.Left);
            var udtSideTo = udts[indSideTo];
            if (udtSideTo < rightUDT)
              continue;

            // The first record is tested only if the track has a point at or before its time.
            var indSideFrom = OtherExtenders.getIndexByDateTime(udts, rightUDT, PositionType.Right);
            var udtSideFrom = udts[indSideFrom];
            if (udtSideFrom <= rightUDT)
            {
              var blockFromForward = crds_[indSideFrom];
              var blockToForward = crds_[indSideTo];
              // When rightUDT falls between track points, the outer polyline ends are interpolated
              // to that moment. Example: points at 10:00:00 and 10:01:00 with longitudes 30.00 and
              // 30.60, and rightUDT at 10:00:15, give 30.00 + 0.60·15/60 = 30.15. Segments of zero
              // duration are left unmoved.
              if (indSideFrom < indSideTo)
              {
                if (udtSideFrom < rightUDT)
                {
                  var indSideFrom1 = indSideFrom + 1;
                  var blockFromForward1 = crds_[indSideFrom1];
                  var durationForward = (udts[indSideFrom1] - udtSideFrom).TotalSeconds;
                  if (durationForward > 0)
                  {
                    var rightDurationFromForward = (rightUDT - udtSideFrom).TotalSeconds;
                    blockFromForward.longitude += ((blockFromForward1.longitude - blockFromForward.longitude) * rightDurationFromForward) / durationForward;
                    blockFromForward.latitude += ((blockFromForward1.latitude - blockFromForward.latitude) * rightDurationFromForward) / durationForward;
                    blockFromForward.altitude += ((blockFromForward1.altitude - blockFromForward.altitude) * rightDurationFromForward) / durationForward;
                  }
                }
                if (rightUDT < udtSideTo)
                {
                  var indSideTo0 = indSideTo - 1;
                  var blockToReverse = crds_[indSideTo0];
                  var durationReverse = (udtSideTo - udts[indSideTo0]).TotalSeconds;
                  if (durationReverse > 0)
                  {
                    var rightDurationToReverse = (udtSideTo - rightUDT).TotalSeconds;
                    blockToForward.longitude -= ((blockToForward.longitude - blockToReverse.longitude) * rightDurationToReverse) / durationReverse;
                    blockToForward.latitude -= ((blockToForward.latitude - blockToReverse.latitude) * rightDurationToReverse) / durationReverse;
                    blockToForward.altitude -= ((blockToForward.altitude - blockToReverse.altitude) * rightDurationToReverse) / durationReverse;
                  }
                }
              }
              // A first record lying OUTSIDE the clipped track section, tested with workZone, gets
              // the element's GUID and loses its bit.
              if (CoordinatesExtenders.pointInsidePolyline(rightCrd, crds_, indSideFrom, blockFromForward, indSideTo, blockToForward, workZone) == ePointToPoly.OUTSIDE)
              {
                mobileChP[layeredEntryIndex].Add(mobileChGuid);
                bitArray[layeredEntryIndex] = false;
              }
            }

            // Each later coordinate record forms a step with the previous one, so records between
            // the two are marked along with them.
            for (var indInd1 = 1; indInd1 < indCount; indInd1++)
            {
              var layeredEntryIndex1 = crdsIndexes[indInd1];
              var entryUDT = udt[layeredEntryIndex1];
              var crd_ = crds[layeredEntryIndex1];
              indSideTo = OtherExtenders.getIndexByDateTime(udts, entryUDT, PositionType.Left);
              udtSideTo = udts[indSideTo];
              // The element's loop stops at the first step where the track no longer has a point
              // at or after the previous record's time.
              if (udtSideTo < rightUDT)
                break;
              indSideFrom = OtherExtenders.getIndexByDateTime(udts, rightUDT, PositionType.Right);
              udtSideFrom = udts[indSideFrom];
              if (udtSideFrom <= entryUDT)
              {
                var blockFromForward = crds_[indSideFrom];
                var blockToForward = crds_[indSideTo];
                if (indSideFrom < indSideTo)
                {
                  if (udtSideFrom < rightUDT)
                  {
                    var indSideFrom1 = indSideFrom + 1;
                    var blockFromForward1 = crds_[indSideFrom1];
                    var durationForward = (udts[indSideFrom1] - udtSideFrom).TotalSeconds;
                    if (durationForward > 0)
                    {
                      var rightDurationFromForward = (rightUDT - udtSideFrom).TotalSeconds;
                      blockFromForward.longitude += ((blockFromForward1.longitude - blockFromForward.longitude) * rightDurationFromForward) / durationForward;
                      blockFromForward.latitude += ((blockFromForward1.latitude - blockFromForward.latitude) * rightDurationFromForward) / durationForward;
                      blockFromForward.altitude += ((blockFromForward1.altitude - blockFromForward.altitude) * rightDurationFromForward) / durationForward;
                    }
                  }
                  if (entryUDT < udtSideTo)
                  {
                    var indSideTo0 = indSideTo - 1;
                    var blockToReverse = crds_[indSideTo0];
                    var durationReverse = (udtSideTo - udts[indSideTo0]).TotalSeconds;
                    if (durationReverse > 0)
                    {
                      var rightDurationToReverse = (udtSideTo - entryUDT).TotalSeconds;
                      blockToForward.longitude -= ((blockToForward.longitude - blockToReverse.longitude) * rightDurationToReverse) / durationReverse;
                      blockToForward.latitude -= ((blockToForward.latitude - blockToReverse.latitude) * rightDurationToReverse) / durationReverse;
                      blockToForward.altitude -= ((blockToForward.altitude - blockToReverse.altitude) * rightDurationToReverse) / durationReverse;
                    }
                  }
                }
                // If the step's end point is OUTSIDE, every record from the previous coordinate
                // record through this one is marked, including the records that have no
                // coordinates.
                if (CoordinatesExtenders.pointInsidePolyline(crd_, crds_, indSideFrom, blockFromForward, indSideTo, blockToForward, workZone) == ePointToPoly.OUTSIDE)
                {
                  for (var i = layeredEntryIndex; i <= layeredEntryIndex1; i++)
                  {
                    mobileChP[i].Add(mobileChGuid);
                    bitArray[i] = false;
                  }
                }
                else if (MathematicExtenders.FastDistance(rightCrd, crd_) > 0d)
                {
                  // When the position moved, the step segment is marked if it crosses the clipped
                  // track or lies inside it within workZone. A zero-length step that passed the
                  // point test is not marked.
                  if (CoordinatesExtenders.stageIntersectPolyline(rightCrd, crd_, crds_, indSideFrom, blockFromForward, indSideTo, blockToForward) || CoordinatesExtenders.stageInsidePolyline(rightCrd, crd_, crds_, indSideFrom, blockFromForward, indSideTo, blockToForward, workZone))
                  {
                    for (var i = layeredEntryIndex; i <= layeredEntryIndex1; i++)
                    {
                      mobileChP[i].Add(mobileChGuid);
                      bitArray[i] = false;
                    }
                  }
                }
              }
              // The current record becomes the left end of the next step.
              layeredEntryIndex = layeredEntryIndex1; rightUDT = entryUDT; rightCrd = crd_;
            }
          }
          // One status entry is built for each distinct non-empty element combination found on
          // coordinate records.
          for (var ind = 0; ind < indCount; ind++)
          {
            var p = mobileChP[crdsIndexes[ind]];
            if (p.IsEmpty)
              continue;
            // A combination seen before keeps its entry. The value stored below is the list count
            // after adding, which is the entry's 1-based position.
            if (mobileChColors.ContainsKey(p))
              continue;
            var contibutors = p.ToArray();
            var list = new List<SlaveElementInfo>(contibutors.Length);
            foreach (var cont in contibutors)
            {
              var item = mobileCh.FirstOrDefault(value => value.elementInfo.GUID == cont);
              if (item != null)
                list.Add(item);
            }

            // Names are joined with "+" in the set's order, and the ARGB channels are averaged
            // with integer division. Example: 0xFF0000FF and 0xFFFF0000 give A 255, R 127, G 0, B
            // 127.
            string name = null;
            var r = 0;
            var g = 0;
            var b = 0;
            var a = 0;
            var count = list.Count;
            var imageNames = new List<string>();
            var hueChs = new List<int>(count);
            foreach (var elementInfo in list)
            {
              if (name == null)
                name = elementInfo.elementInfo.Name;
              else
                name = name + "+" + elementInfo.elementInfo.Name;
              var imageProps = elementInfo.imageProps;
              var color = Color.FromArgb(imageProps.hue);
              r += color.R;
              g += color.G;
              b += color.B;
              a += color.A;
              imageNames.Add(elementInfo.imageName);
              hueChs.Add(imageProps.hue);
            }
            devSwitchPrmInfos.Add(CreateDevSwitchPrmStatusInfoFunc2(name, Color.FromArgb(a / count, r / count, g / count, b / count).ToArgb(), StatusesDefinedType.Mobile, imageNames, hueChs));
            mobileChColors.Add(p, devSwitchPrmInfos.Count);
          }
          // This loop, running from the end, ORs each bit into the next one using values not yet
          // changed; the next loop ORs each bit into the previous one. Together they widen every
          // true run by one record on each side. Example: 0 0 1 0 0 becomes 0 0 1 1 0, then 0 1 1
          // 1 0.
          var last = crd_length - 2;
          var indPlus = crd_length - 1;
          while (last >= 0)
          {
            bitArray[indPlus] |= bitArray[last];
            last--; indPlus--;
          }
          var lastIndex = 0;
          for (var i = 1; i < crd_length; i++)
          {
            bitArray[lastIndex] |= bitArray[i];
            lastIndex++;
          }
        }
      }
      #region Второй проход для расчётов с параметрами прямых настроек электроники.
      // Second pass: the second list's arrays are appended after the first list's, and coordinate
      // indexes are filled before it is computed.
      addArrays(prmsCd, arrays.tabular, calcPrmsSetting, arrays.computeInfo.techControlPrms,
          ref total, crd_length, ParametersAddFilter.AllButUsing);
      DeviceParameter.FillCoordinateIndexes(arrays, harrays);
      ComputeTabularParameters(shellProvider, prmsCd, arrays, harrays, ref prms_CopyingOffset, prms_length, ref instance, cancellationToken, reportProgress,
          !disableMultithread && DevProperties.modComSettings.multithreaded);
      if (cancellationToken.IsCancellationRequested) return;

      if (prmsInptask.Any())
      {
        #region Назначение задач.

        Guid[] tasksGUIDs = null;
        DateTime[] taskBegin = null;
        DateTime[] taskEnd = null;
        byte[] taskStatus = null;
        double[] taskPercents = null;
        long[] taskViolations = null;
        Guid[] taskNexttZones = null;
        if (tableItems != null)
        {
          // The task arrays are created only when task entries exist and are shared with harrays.
          harrays.task = tasksGUIDs = new Guid[crd_length];
          harrays.taskBeginUDT = taskBegin = new DateTime[crd_length];
          harrays.taskEndUDT = taskEnd = new DateTime[crd_length];
          harrays.taskStatus = taskStatus = new byte[crd_length];
          harrays.taskPercent = taskPercents = new double[crd_length];
          harrays.taskViolations = taskViolations = new long[crd_length];

          harrays.taskNextGeoFence = taskNexttZones = new Guid[crd_length];

          // Each entry in range paints its records with its task GUID and status 1; a later entry
          // overwrites overlapping records.
          for (var i = fromUTD; i <= beforeUTD; i++)
          {
            var tableItem = tableItems[i];
            if (tableItem.startDT != null && tableItem.value is Guid guid)
            {
              // The span starts at the record found for the entry's start and ends two records
              // before the record found for the next entry's start, but never before crdInd. The
              // last entry runs to the final record.
              var crdInd = OtherExtenders.getIndexByDateTime(udt, tableItem.startDT.Value, PositionType.Left);
              int tableIndexTo;
              if (i < beforeUTD)
              {
                tableIndexTo = OtherExtenders.getIndexByDateTime(udt, tableItems[i + 1].startDT.Value, PositionType.Left) - 2;
                if (crdInd > tableIndexTo) tableIndexTo = crdInd;
              }
              else tableIndexTo = crd_length - 1;

              // An end time trims the span; when it lies within the section, the record found for
              // it is excluded.
              if (tableItem.endDT != null)
              {
                var tableIndexTo1 = OtherExtenders.getIndexByDateTime(udt, tableItem.endDT.Value, PositionType.Left);
                if (tableItem.endDT.Value <= sectionEnd) tableIndexTo1--;
                tableIndexTo = Math.Min(tableIndexTo1, tableIndexTo);
              }

              for (var ind = crdInd; ind <= tableIndexTo; ind++)
              {
                tasksGUIDs[ind] = guid;
                taskStatus[ind] = 1;
              }
            }
          }
        }

        #endregion

        // Status calculation needs both the painted GUIDs and the tasks dictionary.
        if (tasksGUIDs != null && tasksDict != null && tasksDict.Any())
        {
          #region Расчёт статусов и параметров состояния задачи.

          //Разбиение на непрерывные участки одной задачи.
          var taskList = new List<TaskItemInfo>();
          // Records are split into runs of one task GUID. Example: A A 0 B B gives (A, 0..1) and
          // (B, 3..4). GUIDs missing from the dictionary produce no run.
          var startIndex = -1;
          var currentGuid = Guid.Empty;
          for (var ind = 0; ind < crd_length; ind++)
          {
            if (currentGuid != tasksGUIDs[ind])
            {
              if (startIndex >= 0)
              {
                if (tasksDict.TryGetValue(currentGuid, out var task))
                  taskList.Add(new TaskItemInfo(task, startIndex, ind - 1));
                startIndex = -1;
                currentGuid = Guid.Empty;
              }
              if (tasksGUIDs[ind] != Guid.Empty)
              {
                startIndex = ind;
                currentGuid = tasksGUIDs[ind];
              }
            }
          }
          // Closes the run that reaches the last record.
          if (startIndex >= 0 && tasksDict.TryGetValue(currentGuid, out var lastTask))
            taskList.Add(new TaskItemInfo(lastTask, startIndex, crd_length - 1));

          foreach (var taskInfo in taskList)
          {
            var taskItem = taskInfo.taskItem;
            // The planned end is the run start plus BeginningTime and BodyTime, plus EndingTime
            // when set. It is written only when both of the first two durations exist.
            var taskEndDatTim = taskItem.BeginningTime.HasValue && taskItem.BodyTime.HasValue
              ? udt[taskInfo.startIndex] + taskItem.BeginningTime.Value + taskItem.BodyTime.Value
              : DateTime.MinValue;
            if (taskEndDatTim > DateTime.MinValue)
            {
              if (taskItem.EndingTime.HasValue)
                taskEndDatTim += taskItem.EndingTime.Value;
              for (var i = taskInfo.startIndex; i <= taskInfo.endIndex; i++)
                taskEnd[i] = taskEndDatTim;
            }

            //Поиск момента начала задачи.
            var fromIndex = -1;
            // evaluateConditions returns null when there are no start conditions, and the task
            // then starts with the run. Otherwise bit 0 of the result corresponds to startIndex.
            var conditions = evaluateConditions(taskItem.BeginSettings, prmsCid, prmsCd, prmsInptask, arrays, taskInfo.startIndex, taskInfo.endIndex);
            if (conditions == null)
              fromIndex = taskInfo.startIndex;
            else
            {
              for (int ind = taskInfo.startIndex, bit = 0; ind <= taskInfo.endIndex; ind++, bit++)
                if (conditions[bit]) { fromIndex = ind; break; }

              // When the start is later than run start plus BeginningTime, bit 1 is set from the
              // limit's record up to the start, or up to the run end if the task never started.
              if (taskItem.BeginningTime.HasValue)
              {
                var beforeStart = fromIndex >= 0 ? fromIndex : taskInfo.endIndex;
                var beginLimit = udt[taskInfo.startIndex] + taskItem.BeginningTime.Value;
                if (beginLimit <= udt[beforeStart])
                {
                  for (var ind = OtherExtenders.getIndexByDateTime(udt, beginLimit, PositionType.Left); ind <= beforeStart; ind++)
                    taskViolations[ind] |= 1L;
                }
              }
              // A task that never started keeps status 1 with no begin time.
              if (fromIndex < 0)
                continue;
              // The start record itself never carries the late-start bit.
              taskViolations[fromIndex] &= ~1L;
            }

            var begin = udt[fromIndex];
            // Once the actual start is known, the planned end is recomputed from it instead of
            // from the run start.
            if (taskItem.BodyTime.HasValue)
            {
              taskEndDatTim = begin + taskItem.BodyTime.Value;
              if (taskItem.EndingTime.HasValue)
                taskEndDatTim += taskItem.EndingTime.Value;
            }

            //Поиск момента окончания задачи.
            var toIndex = -1;
            // End conditions are searched from the actual start onward.
            conditions = evaluateConditions(taskItem.EndSettings, prmsCid, prmsCd, prmsInptask, arrays, fromIndex, taskInfo.endIndex);
            if (conditions == null)
              toIndex = taskInfo.endIndex;
            else
            {
              for (int ind = fromIndex, bit = 0; ind <= taskInfo.endIndex; ind++, bit++)
                if (conditions[bit]) { toIndex = ind; break; }
            }
            if (toIndex >= 0)
            {
              // Before the end condition the records have status 2 and the planned end; from the
              // end record to the run end they have status 4, and taskEnd is the actual end time.
              for (var ind = fromIndex; ind < toIndex; ind++)
              {
                taskBegin[ind] = begin;
                taskEnd[ind] = taskEndDatTim;
                taskStatus[ind] = 2;
              }
              var endTime = udt[toIndex];
              for (var ind = toIndex; ind <= taskInfo.endIndex; ind++)
              {
                taskBegin[ind] = begin;
                taskEnd[ind] = endTime;
                taskStatus[ind] = 4;
              }
            }
            else
              for (var ind = fromIndex; ind <= taskInfo.endIndex; ind++)
              {
                taskBegin[ind] = begin;
                taskEnd[ind] = taskEndDatTim;
                taskStatus[ind] = 2;
              }

            //Нарушения условий задачи.
            var breakIndex = int.MaxValue;
            var conditionsEnd = toIndex >= 0 ? toIndex : taskInfo.endIndex;
            // Each violation setting gets its own flag, 8, 16, 32 and so on, above bits 1, 2 and
            // 4, which are used for timing and order.
            var violationFlag = 8L;
            var breakViolation = 0L;
            foreach (var violationSettings in taskItem.ViolationSettings)
            {
              conditions = evaluateConditions(violationSettings.ConditionsList, prmsCid, prmsCd, prmsInptask, arrays, fromIndex, conditionsEnd);
              if (conditions != null)
              {
                var firstInd = -1;
                var firstBit = -1;
                // When the task ended, the end record is not flagged.
                var lastInd = conditionsEnd;
                if (toIndex >= 0)
                  lastInd--;
                for (int ind = fromIndex, bit = 0; ind <= lastInd; ind++, bit++)
                  if (conditions[bit]) { firstInd = ind; firstBit = bit; break; }
                if (firstInd >= 0)
                {
                  for (int ind = firstInd, bit = firstBit; ind <= lastInd; ind++, bit++)
                    if (conditions[bit])
                      taskViolations[ind] |= violationFlag;
                  // Among breaking violations the earliest first occurrence wins, together with
                  // its flag.
                  if (violationSettings.BreakTaskOnViolation && breakIndex > firstInd)
                  {
                    breakIndex = firstInd;
                    breakViolation = violationFlag;
                  }
                }
              }
              violationFlag <<= 1;
            }
            var taskEndIndex = conditionsEnd;
            // A break ends the task at its first record. From there to the run end the status is
            // 5, taskEnd is MinValue, and the violation bits are replaced by the breaking flag
            // alone.
            if (breakIndex < int.MaxValue)
            {
              taskEndIndex = breakIndex;
              for (var ind = breakIndex; ind <= taskInfo.endIndex; ind++)
              {
                taskEnd[ind] = DateTime.MinValue;
                taskStatus[ind] = 5;
                taskViolations[ind] = breakViolation;
              }
            }

            #region Прохождение геозон задачи.

            // completeIndex stays -1 unless every geofence of the task is passed.
            var completeIndex = -1;
            var geoFences = taskItem.geoFencesList;
            var geoFencesCount = geoFences.Count;
            if (geoFencesCount > 0)
            {
              var geoFencesByGuid = arrays.computeInfo.initInfo.GeoFences.ByGuid;
              // Only the first gfRawWithoutAreas rows are scanned, and their lengths are summed
              // into the number of gfRaw rows checked at each record.
              var signalsCount = 0;
              for (var i = 0; i < arrays.gfRawWithoutAreas; i++)
                signalsCount += arrays.gfRawLength[i];

              if (signalsCount > 0)
              {
                var progress = 0d;
                var passed = 0;
                var signals = arrays.gfRaw;
                // Strict order: fences must be entered and left one after another, and each entry
                // and each exit counts as a step.
                if (taskItem.StrictOrder)
                #region Строгий порядок прохождения геозон.
                {
                  // Example: 3 fences give 6 steps, so entering the first fence gives 16.7% and
                  // leaving it 33.3%.
                  var stepsCount = geoFencesCount << 1;
                  var outside = true;
                  var enterIndex = -1;
                  var fenceIndex = 0;
                  var geoFence = geoFences[fenceIndex];
                  GeoFenceForTask prevGeoFence = null;
                  var lin = fromIndex;
                  while (lin <= taskEndIndex)
                  {
                    // Outside a fence, only the expected fence is checked for entry, using
                    // IsInGroup.
                    if (outside)
                    {
                      for (var s = 0; s < signalsCount; s++)
                        if (IsInGroup(signals[s, lin], geoFence.GFGuid, geoFencesByGuid))
                        {
                          progress = 100d * ++passed / stepsCount;
                          outside = false;
                          enterIndex = lin;
                          break;
                        }

                      // Not in the expected fence but in another fence of the task (exact GUID
                      // match), later fences are searched for a jump. prevGeoFence keeps the
                      // expected fence, so these records show it as next zone and get bit 4. That
                      // lasts until the fence is left, even when no later fence matched.
                      if (outside)
                      {
                        var inOtherFence = false;
                        for (var s = 0; s < signalsCount; s++)
                          if (signals[s, lin] != Guid.Empty && geoFences.Any(value => value.GFGuid == signals[s, lin]))
                          {
                            inOtherFence = true;
                            break;
                          }

                        if (inOtherFence)
                        {
                          prevGeoFence = geoFence;
                          var next = fenceIndex;
                          while (++next < geoFencesCount)
                          {
                            var found = false;
                            var nextFence = geoFences[next];
                            for (var s = 0; s < signalsCount; s++)
                              if (IsInGroup(signals[s, lin], nextFence.GFGuid, geoFencesByGuid))
                              {
                                progress = 100d * ++passed / stepsCount;
                                outside = false;
                                enterIndex = lin;
                                fenceIndex = next;
                                geoFence = nextFence;
                                found = true;
                                break;
                              }

                            if (found)
                              break;
                          }
                        }
                        else prevGeoFence = null;
                      }
                    }
                    else
                    {
                      // Inside a fence, the first record outside it counts as leaving, and the
                      // fence's time windows are then checked.
                      var inside = false;
                      for (var s = 0; s < signalsCount; s++)
                        if (IsInGroup(signals[s, lin], geoFence.GFGuid, geoFencesByGuid))
                        {
                          inside = true;
                          break;
                        }

                      if (!inside)
                      {
                        prevGeoFence = null;
                        // The windows are measured from the task start. An arrival or departure
                        // earlier than the After limit sets bit 2 from the event up to that limit.
                        // One later than the Before limit sets bit 1 from the limit up to the
                        // event. udt[lin - 1] is the last record inside.
                        if (geoFence.ArrivalAfter.HasValue)
                        {
                          var time = begin + geoFence.ArrivalAfter.Value;
                          if (time >= udt[enterIndex])
                          {
                            var lastInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Right);
                            if (lastInd > taskEndIndex) lastInd = taskEndIndex;
                            for (var k = enterIndex; k <= lastInd; k++)
                              taskViolations[k] |= 2L;
                          }
                        }
                        if (geoFence.ArrivalBefore.HasValue)
                        {
                          var time = begin + geoFence.ArrivalBefore.Value;
                          if (time <= udt[enterIndex])
                          {
                            var firstInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Left);
                            if (firstInd < fromIndex) firstInd = fromIndex;
                            for (var k = firstInd; k < enterIndex; k++)
                              taskViolations[k] |= 1L;
                          }
                        }
                        if (geoFence.DepartureAfter.HasValue)
                        {
                          var time = begin + geoFence.DepartureAfter.Value;
                          if (time >= udt[lin - 1])
                          {
                            var lastInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Right);
                            if (lastInd > taskEndIndex) lastInd = taskEndIndex;
                            for (var k = lin; k <= lastInd; k++)
                              taskViolations[k] |= 2L;
                          }
                        }
                        if (geoFence.DepartureBefore.HasValue)
                        {
                          var time = begin + geoFence.DepartureBefore.Value;
                          if (time <= udt[lin - 1])
                          {
                            var firstInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Left);
                            if (firstInd < fromIndex) firstInd = fromIndex;
                            for (var k = firstInd; k < lin; k++)
                              taskViolations[k] |= 1L;
                          }
                        }
                        // Leaving counts as a step. After the last fence, completeIndex is the
                        // exit record and the loop stops there.
                        progress = 100d * ++passed / stepsCount;
                        outside = true;
                        if (++fenceIndex >= geoFencesCount)
                        {
                          completeIndex = lin;
                          break;
                        }
                        geoFence = geoFences[fenceIndex];
                      }
                    }
                    // Each record gets the current progress and the fence expected next, or the
                    // skipped fence together with bit 4.
                    taskPercents[lin] = progress;
                    if (prevGeoFence == null)
                      taskNexttZones[lin] = geoFence.GFGuid;
                    else
                    {
                      taskNexttZones[lin] = prevGeoFence.GFGuid;
                      taskViolations[lin] |= 4L;
                    }
                    lin++;
                  }
                  // Records after the loop keep the final progress.
                  for (; lin <= taskInfo.endIndex; lin++)
                    taskPercents[lin] = progress;

                  //Непройденные геозоны.
                  var restIndex = fenceIndex;
                  // Fences never reached start after the current one if it was entered. Each of
                  // them with an ArrivalBefore limit inside the task sets bit 1 from that limit to
                  // the task end.
                  if (!outside)
                    restIndex++;
                  for (; restIndex < geoFencesCount; restIndex++)
                  {
                    var restFence = geoFences[restIndex];
                    if (restFence.ArrivalBefore.HasValue)
                    {
                      var time = begin + restFence.ArrivalBefore.Value;
                      if (time <= udt[taskEndIndex])
                      {
                        var firstInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Left);
                        if (firstInd < fromIndex) firstInd = fromIndex;
                        for (var k = firstInd; k <= taskEndIndex; k++)
                          taskViolations[k] |= 1L;
                      }
                    }
                  }

                  // If the task ends while still inside a fence, its arrival windows are checked
                  // now, because no exit triggered them.
                  if (!outside)
                  {
                    if (geoFence.ArrivalAfter.HasValue)
                    {
                      var time = begin + geoFence.ArrivalAfter.Value;
                      if (time >= udt[enterIndex])
                      {
                        var lastInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Right);
                        if (lastInd > taskEndIndex) lastInd = taskEndIndex;
                        for (var k = enterIndex; k <= lastInd; k++)
                          taskViolations[k] |= 2L;
                      }
                    }
                    if (geoFence.ArrivalBefore.HasValue)
                    {
                      var time = begin + geoFence.ArrivalBefore.Value;
                      if (time <= udt[enterIndex])
                      {
                        var firstInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Left);
                        if (firstInd < fromIndex) firstInd = fromIndex;
                        for (var k = firstInd; k < enterIndex; k++)
                          taskViolations[k] |= 1L;
                      }
                    }
                  }
                  // Still inside, or never having entered any fence, the current fence's departure
                  // deadline falling within the task sets bit 1 up to the task end.
                  if (!outside || enterIndex < 0)
                  {
                    if (geoFence.DepartureBefore.HasValue)
                    {
                      var time = begin + geoFence.DepartureBefore.Value;
                      if (time <= udt[taskEndIndex])
                      {
                        var firstInd = OtherExtenders.getIndexByDateTime(udt, time, PositionType.Left);
                        if (firstInd < fromIndex) firstInd = fromIndex;
                        for (var k = firstInd; k <= taskEndIndex; k++)
                          taskViolations[k] |= 1L;
                      }
                    }
                  }
                }
                #endregion
                else
                #region Нестрогий порядок прохождения геозон.
                {
                  // Non-strict order: any signalled fence is removed from a working copy, and
                  // progress is the share removed. Example: 3 of 4 fences removed gives 75%. The
                  // task is complete once the copy is empty.
                  var fencesTotal = geoFencesCount;
                  var geoFences2 = geoFences.ToList();
                  var ind = fromIndex;
                  for (; ind <= taskEndIndex; ind++)
                  {
                    for (var s = 0; s < signalsCount; s++)
                      for (var fence = geoFences2.Count - 1; fence >= 0; fence--)
                        if (IsInGroup(signals[s, ind], geoFences2[fence].GFGuid, geoFencesByGuid))
                          geoFences2.RemoveAt(fence);
                    progress = 100d * (fencesTotal - geoFences2.Count) / fencesTotal;
                    taskPercents[ind] = progress;
                    if (!geoFences2.Any()) { completeIndex = ind; break; }
                  }
                  for (; ind <= taskInfo.endIndex; ind++)
                    taskPercents[ind] = progress;
                }
                #endregion
              }
            }

            #endregion

            // A task counts as ended if a violation broke it or its end condition was met.
            var ended = breakIndex < int.MaxValue || toIndex >= 0;
            // A body limit reached before completion, or before the task end, sets bit 1 from the
            // limit onward, excluding the end record of an ended task.
            if (taskItem.BodyTime.HasValue)
            {
              var lastInd = completeIndex >= 0 ? completeIndex : taskEndIndex;
              var bodyLimit = begin + taskItem.BodyTime.Value;
              if (bodyLimit <= udt[lastInd])
              {
                if (ended)
                  lastInd--;
                for (var k = OtherExtenders.getIndexByDateTime(udt, bodyLimit, PositionType.Left); k <= lastInd; k++)
                  taskViolations[k] |= 1L;
              }
            }
            // The end record of an ended task has no next zone and loses bits 1, 2 and 4; flags
            // from violation settings (8 and up) remain.
            if (ended)
            {
              taskNexttZones[taskEndIndex] = Guid.Empty;
              taskViolations[taskEndIndex] &= ~7L;
            }
            // From completion on, timing and order bits are cleared and the status is 3.
            // EndingTime then sets a new end time and sets bit 1 again after it passes.
            if (completeIndex >= 0)
            {
              var lastInd = taskEndIndex;
              if (ended)
                lastInd--;
              for (var k = completeIndex; k <= lastInd; k++)
                taskViolations[k] &= ~7L;
              if (taskItem.EndingTime.HasValue)
              {
                var endLimit = udt[completeIndex] + taskItem.EndingTime.Value;
                taskEndDatTim = endLimit;
                if (endLimit <= udt[taskEndIndex])
                {
                  for (var k = OtherExtenders.getIndexByDateTime(udt, endLimit, PositionType.Left); k <= lastInd; k++)
                    taskViolations[k] |= 1L;
                }
              }
              for (var k = completeIndex; k <= lastInd; k++)
              {
                taskEnd[k] = taskEndDatTim;
                taskStatus[k] = 3;
              }
            }
          }
          #endregion
        }

        //Заполняются параметры, относящиеся к 3-ей группе, зависящие от задач.
        addArrays(prmsInptask, arrays.tabular, calcPrmsSetting, arrays.computeInfo.techControlPrms,
            ref total, crd_length, ParametersAddFilter.AllButUsing);
        // The third list's arrays are appended last, so it is computed after the task arrays it
        // can read.
        ComputeTabularParameters(shellProvider, prmsInptask, arrays, harrays, ref prms_CopyingOffset, prms_length, ref instance, cancellationToken, reportProgress,
            !disableMultithread && DevProperties.modComSettings.multithreaded);

        if (cancellationToken.IsCancellationRequested) return;
      }
      #endregion

      // Chart info is built once all three lists have been computed.
      arrays.tabularPrmsGroupChartInfoArray = getDevPrmsChartInfoArray(arrays);

      #region Водитель.
      var driverIndex = -1;
      // The same yg.hwh key is used for the parameter name lookup and for the property lookup
      // below; driverIndex receives the parameter's slot in arrays.tabular.
      var driverPrm = findParameterAndCreationIndexByName(prmsCid, prmsCd, prmsInptask, yg.hwh("", 60640), ref driverIndex);
      if (driverPrm != null && driverPrm.returnType == ReturnType.GUID)
      {
        arrays.driver = new Guid[crd_length];
        arrays.tabular[driverIndex].CopyTo(arrays.driver, 0);
      }
      // A property under that key overrides the parameter values: a non-empty Guid fills every
      // record, and a DriverTimes table fills only records that fall inside one of its entries.
      if (arrays.computeInfo.initInfo.properties.TryGetValue(yg.hwh("", 60640), out var driverValue))
      {
        if (driverValue is Guid driverGuid)
        {
          if (driverGuid != Guid.Empty)
          {
            if (arrays.driver == null)
              arrays.driver = new Guid[crd_length];
            var drivers = arrays.driver;
            for (var i = 0; i < crd_length; i++)
              drivers[i] = driverGuid;
          }
        }
        else if (driverValue is PropertyTable driverTable && driverTable.type == PropType.DriverTimes)
        {
          var entries = driverTable.Entries;
          if (entries.Length != 0)
          {
            if (arrays.driver == null)
              arrays.driver = new Guid[crd_length];
            var drivers = arrays.driver;
            for (var i = 0; i < crd_length; i++)
            {
              var time = udt[i];
              var entryIndex = driverTable.GetNearestEntryIndex(time, PositionType.Right);
              // A time falls in an entry if it is at or after the start and before an end, when
              // one is set. Nullable.Compare ranks a null start below any time, so a null start
              // has no lower bound. Records outside every entry keep their previous value.
              if (Nullable.Compare<DateTime>(time, entries[entryIndex].startDT) >= 0 && (entries[entryIndex].endDT == null || time < entries[entryIndex].endDT.Value))
                drivers[i] = (Guid)entries[entryIndex].value;
            }
          }
        }
      }
      #endregion

      #region Навесное оборудование.
      // Mirrors the driver section with its own key and ImplementTimes table.
      var implementIndex = -1;
      var implementPrm = findParameterAndCreationIndexByName(prmsCid, prmsCd, prmsInptask, yg.hwh("", 62582), ref implementIndex);
      if (implementPrm != null && implementPrm.returnType == ReturnType.GUID)
      {
        arrays.implement = new Guid[crd_length];
        arrays.tabular[implementIndex].CopyTo(arrays.implement, 0);
      }
      if (arrays.computeInfo.initInfo.properties.TryGetValue(yg.hwh("", 62582), out var implementValue))
      {
        if (implementValue is Guid implementGuid)
        {
          if (implementGuid != Guid.Empty)
          {
            if (arrays.implement == null)
              arrays.implement = new Guid[crd_length];
            var implementsArr = arrays.implement;
            for (var i = 0; i < crd_length; i++)
              implementsArr[i] = implementGuid;
          }
        }
        else if (implementValue is PropertyTable implementTable && implementTable.type == PropType.ImplementTimes)
        {
          var entries = implementTable.Entries;
          if (entries.Length != 0)
          {
            if (arrays.implement == null)
              arrays.implement = new Guid[crd_length];
            var implementsArr = arrays.implement;
            for (var i = 0; i < crd_length; i++)
            {
              var time = udt[i];
              var entryIndex = implementTable.GetNearestEntryIndex(time, PositionType.Right);
              if (Nullable.Compare<DateTime>(time, entries[entryIndex].startDT) >= 0 && (entries[entryIndex].endDT == null || time < entries[entryIndex].endDT.Value))
                implementsArr[i] = (Guid)entries[entryIndex].value;
            }
          }
        }
      }

      // Implement widths and area runs are handled only when implements exist and gfRaw has an
      // areas row.
      if (arrays.implement != null && arrays.gfRawAreasOffset >= 0)
      {
        // When no empty-implement filter exists, every record counts as having an implement.
        // Otherwise a record counts only if its implement's total width is positive.
        var allNotEmpty = !arrays.emptyImplFiltrExists;
        var notEmptyImplement = arrays.notEmptyimplement = new BitArray(crd_length, allNotEmpty);
        if (!allNotEmpty)
        {
          var implementsArr = arrays.implement;
          var currentImplement = Guid.Empty;
          var implementWidth = 0d;
          for (var i = 0; i < crd_length; i++)
          {
            if (implementsArr[i] == Guid.Empty)
              continue;
            // Width is recomputed only when the implement changes; records with an empty implement
            // are skipped without resetting it.
            if (currentImplement != implementsArr[i])
            {
              currentImplement = implementsArr[i];
              var units = arrays.computeInfo.initInfo.AreaCalculation.GetUnits(currentImplement);
              if (units != null && units.Any())
              {
                var left = 0d;
                var right = 0d;
                // The width is the outer extent of the units' spans, each span being Offset ±
                // Width/2. Example: Offset -1 with Width 2 gives [-2, 0], and Offset 1.5 with
                // Width 1 gives [1, 2], so the total width is 4.
                for (var j = 0; j < units.Length; j++)
                {
                  if (units[j].Width <= 0d)
                    continue;
                  var halfWidth = units[j].Width / 2d;
                  var unitLeft = units[j].Offset - halfWidth;
                  var unitRight = units[j].Offset + halfWidth;
                  if (j == 0)
                  {
                    left = unitLeft;
                    right = unitRight;
                  }
                  else
                  {
                    if (left > unitLeft) left = unitLeft;
                    if (right < unitRight) right = unitRight;
                  }
                }
                implementWidth = right - left;
              }
              else implementWidth = 0d;
            }
            if (implementWidth > 0d)
              notEmptyImplement[i] = true;
          }
        }

        //Обработка участков прохождения обрабатываемых площадей.
        var areaStart = -1;
        // Records are split into runs of one non-empty area GUID from the areas row, and each run
        // is passed to clearByImplementTracks.
        var currentArea = Guid.Empty;
        // trackMaxDuration is read in minutes.
        var maxDuration = TimeSpan.FromMinutes(DevProperties.trackColoringSettings.trackMaxDuration);
        for (var i = 0; i < crd_length; i++)
        {
          var area = arrays.gfRaw[arrays.gfRawAreasOffset, i];
          if (currentArea != area)
          {
            if (areaStart >= 0)
            {
              // A run closes at the record before the area changes; the run reaching the last
              // record is closed after the loop.
              clearByImplementTracks(areaStart, i - 1, DevProperties, arrays, harrays, maxDuration, notEmptyImplement);
              areaStart = -1;
            }
            if (area != Guid.Empty)
              areaStart = i;
            currentArea = area;
          }
        }
        if (areaStart >= 0)
          clearByImplementTracks(areaStart, crd_length - 1, DevProperties, arrays, harrays, maxDuration, notEmptyImplement);
      }
      #endregion

      var speedIndex = -1;
      // A double0 speed parameter exposes its tabular column itself through speedByPrm; the
      // as-cast yields null if that slot is not a double array.
      var speedPrm = findParameterAndCreationIndexByName(prmsCid, prmsCd, prmsInptask, yg.hwh("", 62412), ref speedIndex);
      if (speedPrm != null && speedPrm.returnType == ReturnType.double0)
        harrays.speedByPrm = arrays.tabular[speedIndex] as double[];

      // Reached only when no cancellation check returned early.
      itemsTimerSw.Stop();
      onlineInfo.finalFields.TabularCompTime = itemsTimerSw.Elapsed;
    }
  }
}
