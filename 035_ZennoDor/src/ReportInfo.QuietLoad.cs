using GarraTix;
using BINParser;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using ReportLoaderResult = ZennoDor.ReportInfo.LoadResult;

namespace ZennoDor
{
  public partial class ReportInfo
  {
    /// <summary>
    /// Суммирует количества записей по типам, где это указано в массиве битов.
    /// </summary>
    /// <param name="info">Информация исходных записей.</param>
    /// <param name="filters">Массивы обработчика, из которых берётся общее количество записей.</param>
    /// <param name="target">Место для записи результата.</param>
    private static void SumDevRecsByTypes(DataArrays info, HandlerArrays filters, OnlineInfo target)
    {
      BitArray intermedArray = info.intermedArray;
      if (intermedArray == null)
      {
        return;
      }
      int[] counter = new int[maxType - minType + 1];
      int[] intermedCounter = new int[counter.Length];
      int k = 0; //Индекс обрабатываемой записи в массиве битов.
      foreach (LoaderInfo loaderInfo in from i in info.loadersInfo where i != null select i)
      {
        List<DeviceRecord> items = loaderInfo.items;
        int c = items.Count;
        for (int l = 0; l < c; l++)
        {
          int typedIndex = (int)items[l].TypeId - minType;
          counter[typedIndex]++;
          if (intermedArray[k])
          {
            intermedCounter[typedIndex]++;
          }
          k++;
        }
      }
      FinalFields finalFields = target.finalFields;
      finalFields.EntriesNum = filters.itemsCount;
      finalFields.TypifiedEntriesNumArray = counter;
      finalFields.TypifiedIntermedEntriesNumArray = intermedCounter;
    }

    /// <summary>
    /// Выполняет загрузку записей с фильтрацией по источникам и временным границам.
    /// </summary>
    /// <param name="parent">Ссылка на объект, отвечающий за исполнение кода интефейсов плагинов из вызывающего модуля.</param>
    /// <param name="aDDatabase">Модуль с основными методами автоматизированной базы данных.</param>
    /// <param name="trace">Ссылка на объект, отвечающий за исполнение кода интефейсов плагинов из вызывающего модуля.</param>
    /// <param name="dataHandler">Обработчик данных с дополнительными полями.</param>
    /// <param name="bundle">Параметры загрузки: СЗУ, источники, временной интервал и признак загрузки "не в".</param>
    /// <param name="timeZoneInfo">Часовоц пояс даты и времени.</param>
    /// <param name="sourcesInfoDict">Словарь, связывающий полные наименования файлов с информацией о них.</param>
    /// <param name="cacheInfo">Информация, необходимая для загрузки файлов кеша.</param>
    /// <param name="cancellationToken">Токен отмены действий из вызывающего модуля.</param>
    /// <param name="reportProgress">Делегат, сообщающий о ходе выполнения. Может быть null.</param>
    /// <param name="fromTo">Информация о занятости и готовности элементов отчета и об отчете в целом.</param>
    /// <returns>Результат загрузки.</returns>
    private static ReportLoaderResult QuietLoad(IZennoDor parent, InstalledModule aDDatabase, IZennoDor trace, InstalledModule dataHandler, ReportInfo.RouteReportData bundle, TimeZoneInfo timeZoneInfo, Dictionary<string, FileTimeSpanCache> sourcesInfoDict, Classes.Storage.CacheFilesInfo cacheInfo, CancellationToken cancellationToken, [AllowNull] ReportProgress reportProgress, [AllowNull] ReportProgressInfo fromTo)
    {
      int devNumber = bundle.devNumber;
      SourceInfo[] sources = bundle.sources;
      ReportTimeSpan range = bundle.range;
      bool loadNotIn = bundle.loadNotIn;
      if (sources == null || sources.Length == 0)
      {
        return null;
      }
      IDeviceDataBase plugin = (IDeviceDataBase)aDDatabase.Module;
      IDeviceDataHandler handler = (IDeviceDataHandler)dataHandler.Module;
      string root = plugin.GetDataFolder(parent);
      List<SearchSourceInfo> searchSources = new List<SearchSourceInfo>(sources.Length);
      foreach (SourceInfo source in sources)
      {
        searchSources.Add(new SearchSourceInfo(source));
      }
      int searchStep = 0;

      SearchSourceInfo startSource = null;
      int startRecord = -1;
      int searchStepsMax = 2 * ((int)Math.Ceiling(Math.Log(sources.Length, 2d)) + 1);
      int startIndex = -1;
      if (!SearchStart(parent, plugin, trace, handler, devNumber, loadNotIn, searchSources, timeZoneInfo, sourcesInfoDict, cacheInfo, root, range.startDateTime, ref startSource, ref startRecord, cancellationToken, percent => reportProgress?.Invoke(percent, new ReportProgressInfo(fromTo)), ref searchStep, searchStepsMax))
      {
        return null;
      }
      startIndex = Array.FindIndex(sources, s => s.fileName == startSource.fileName);
      if (cancellationToken.IsCancellationRequested)
      {
        return null;
      }

      int endIndex = -1;
      SearchSourceInfo endSource = null;
      int endRecord = -1;
      if (!SearchEnd(parent, plugin, trace, handler, devNumber, loadNotIn, searchSources, timeZoneInfo, sourcesInfoDict, cacheInfo, root, range.endDateTime, ref endSource, ref endRecord, cancellationToken, percent => reportProgress?.Invoke(percent, new ReportProgressInfo(fromTo)), ref searchStep, searchStepsMax))
      {
        return null;
      }
      endIndex = Array.FindIndex(sources, s => s.fileName == endSource.fileName);
      if (cancellationToken.IsCancellationRequested)
      {
        return null;
      }

      if (reportProgress != null)
      {
        fromTo.completed |= ReportOperations.SourcesSearch;
      }
      ReportLoaderResult result = null;
      if (startIndex < 0 || endIndex < 0 || endIndex >= startIndex && startRecord > endRecord)
      {
        return result;
      }
      int entriesCount = 0;
      Dictionary<ReadRecordRequest, LoaderInfo> requests = new Dictionary<ReadRecordRequest, LoaderInfo>();
      for (int idx = endIndex; idx <= startIndex; idx++)
      {
        SourceInfo source = sources[idx];
        int binFormatTypeSize = (int)source.binFormatType;
        int fileLengthInEntries = (int)(source.fileLength / binFormatTypeSize);
        int tailEntries = fileLengthInEntries;
        if (idx == startIndex)
        {
          tailEntries -= startRecord;
        }
        int entriesToRead = tailEntries;
        if (idx == endIndex)
        {
          entriesToRead -= fileLengthInEntries - 1 - endRecord;
        }
        requests.Add(new ReadRecordRequest(devNumber, source.fileName, fileLengthInEntries - tailEntries, entriesToRead, loadNotIn), new LoaderInfo(devNumber, source, fileLengthInEntries - tailEntries, entriesToRead, null));
        entriesCount += entriesToRead;
      }
      result = new ReportLoaderResult(entriesCount, requests)
      {
        success = true
      };
      Dictionary<ReadRecordRequest, List<DeviceRecord>> loadedRecords = null;
      try
      {
        loadedRecords = plugin.LoadDeviceData(parent, result.requests.Keys.ToArray());
      }
      catch (Exception ex)
      {
        Trace.WriteLine("" + ex.Message);
        result.success = false;
      }
      if (cancellationToken.IsCancellationRequested)
      {
        return null;
      }
      if (loadedRecords != null)
      {
        foreach (KeyValuePair<ReadRecordRequest, LoaderInfo> keyValuePair in result.requests)
        {
          if (!loadedRecords.TryGetValue(keyValuePair.Key, out List<DeviceRecord> records))
          {
            result.success = false;
            break;
          }
          if ((records == null ? 0 : records.Count) == keyValuePair.Key.entriesToRead)
          {
            LoaderInfo loaderInfo = keyValuePair.Value;
            SearchSourceInfo searchedSource = searchSources.FirstOrDefault(s => s.fileName == loaderInfo.fileName);
            if (searchedSource != null && searchedSource.firstDT.HasValue && searchedSource.lastDT.HasValue)
            {
              loaderInfo.firstDT = searchedSource.firstDT;
              loaderInfo.lastDT = searchedSource.lastDT;
            }
            loaderInfo.items = records;
          }
          else
          {
            Trace.WriteLine("");
            result.success = false;
            break;
          }
        }
      }
      else
      {
        result.success = false;
      }
      if (result.success)
      {
        if (reportProgress != null)
        {
          reportProgress(100, new ReportProgressInfo(fromTo));
        }
      }
      else
      {
        result.entriesCount = 0;
        foreach (KeyValuePair<ReadRecordRequest, LoaderInfo> keyValuePair in result.requests)
        {
          keyValuePair.Value.items = null;
        }
      }
      return result;
    }

    /// <summary>
    /// Определяет временные границы источника: из кеша, по черновику записей или загрузкой всех записей файла.
    /// </summary>
    /// <param name="parent">Ссылка на объект, отвечающий за исполнение кода интефейсов плагинов из вызывающего модуля.</param>
    /// <param name="plugin">Модуль с основными методами автоматизированной базы данных.</param>
    /// <param name="trace">Ссылка на объект, отвечающий за исполнение кода интефейсов плагинов из вызывающего модуля.</param>
    /// <param name="handler">Обработчик данных с дополнительными полями.</param>
    /// <param name="devNumber">СЗУ.</param>
    /// <param name="loadNotIn">Загружать записи из источников "не в", а из "в".</param>
    /// <param name="info">Источник, для которого определяются временные границы.</param>
    /// <param name="sourcesInfo">Словарь, связывающий полные наименования файлов с информацией о них.</param>
    /// <param name="cacheInfo">Информация, необходимая для загрузки файлов кеша.</param>
    /// <param name="root">Имя корневого каталога с данными.</param>
    /// <returns>Метод возвращает true, если временные границы источника определены.</returns>
    private static bool LoadCore(IZennoDor parent, IDeviceDataBase plugin, IZennoDor trace, IDeviceDataHandler handler, int devNumber, bool loadNotIn, SearchSourceInfo info, Dictionary<string, FileTimeSpanCache> sourcesInfo, Classes.Storage.CacheFilesInfo cacheInfo, string root)
    {
      if (info.firstDT.HasValue && info.lastDT.HasValue)
      {
        return true;
      }
      if (cacheInfo.sourcesInfoDict.TryGetValue(info.fullFileName, out SearchSourceInfo cachedSource))
      {
        info.CopyFrom(cachedSource);
        return true;
      }
      if (!sourcesInfo.TryGetValue(info.fullFileName, out FileTimeSpanCache fileTimeSpanCache))
      {
        fileTimeSpanCache = Classes.GlobalSettings.FileTimeSpanLoader.Load(new SearchSourceInfo[]
        {
          info
        })?.FirstOrDefault<FileTimeSpanCache>();
      }
      FileTimeSpanCache fileTimeSpanCache2 = fileTimeSpanCache;
      if (fileTimeSpanCache2 != null && fileTimeSpanCache2.Check(info, cacheInfo.affectTimeSettings))
      {
        info.firstDT = fileTimeSpanCache2.firstDateTime;
        info.lastDT = fileTimeSpanCache2.lastDateTime;
        return true;
      }
      bool result = false;
      int binFormatTypeSize = (int)info.binFormatType;
      int fileLengthInEntries = (int)(info.fileLength / binFormatTypeSize);
      try
      {
        LoaderDraftInfo loaderDraftInfo = ReportInfo.LoadDraftCoreFinally(parent, devNumber, fileLengthInEntries, plugin, handler, info, cacheInfo.affectTimeSettings);
        if (loaderDraftInfo != null)
        {
          info.firstDT = loaderDraftInfo.firstDT;
          info.lastDT = loaderDraftInfo.lastDT;
          info.udt = loaderDraftInfo.udt;
          cacheInfo.sourcesInfoDict[info.fullFileName] = info;
          return true;
        }
        ReadRecordRequest readRecordRequest = new ReadRecordRequest(devNumber, info.fileName, 0, fileLengthInEntries, loadNotIn);
        if (plugin.LoadDeviceData(parent, new ReadRecordRequest[]
        {
          readRecordRequest
        }).TryGetValue(readRecordRequest, out List<DeviceRecord> loadedRecords))
        {
          int entriesRead = (loadedRecords == null) ? 0 : loadedRecords.Count;
          if (entriesRead == fileLengthInEntries)
          {
            LoaderInfo loaderInfo = new LoaderInfo(devNumber, info, 0, fileLengthInEntries, loadedRecords);
            LoaderInfo[] loaders = new LoaderInfo[]
            {
              loaderInfo
            };
            Tuple<DateTime[], HandlerArrays, TimeSpan> timeValues = handler.SetTimeDependentValues(trace, loaders, cacheInfo.affectTimeSettings);
            info.firstDT = loaderInfo.firstDT;
            info.lastDT = loaderInfo.lastDT;
            info.udt = timeValues?.Item1;
            result = true;
            cacheInfo.sourcesInfoDict[info.fullFileName] = info;
          }
          else
          {
            Classes.GlobalSettings.LogError("", null, null, new object[] { fileLengthInEntries, entriesRead, loadNotIn, root, info.fileName });
          }
        }
      }
      catch (Exception ex)
      {
        Classes.GlobalSettings.LogError(ArGrLanguagesResources.Current[358], ex, null, new object[0]);
        Trace.WriteLine(ArGrLanguagesResources.Current[358] + ex.Message);
      }
      return result;
    }

    /// <summary>
    /// Получает черновик записей источника и по нему временные границы.
    /// </summary>
    /// <param name="parent">Ссылка на объект, отвечающий за исполнение кода интефейсов плагинов из вызывающего модуля.</param>
    /// <param name="devNumber">СЗУ.</param>
    /// <param name="fileLengthInEntries">Количество записей в файле источника.</param>
    /// <param name="plugin">Модуль с основными методами автоматизированной базы данных.</param>
    /// <param name="handler">Обработчик данных с дополнительными полями.</param>
    /// <param name="info">Источник.</param>
    /// <param name="affectTimeSettings">Настройки, влияющие на время.</param>
    /// <returns>Информация черновика или null, если черновик недоступен или неполон.</returns>
    private static LoaderDraftInfo LoadDraftCoreFinally(IZennoDor parent, int devNumber, int fileLengthInEntries, IDeviceDataBase plugin, IDeviceDataHandler handler, SearchSourceInfo info, object affectTimeSettings)
    {
      if (fileLengthInEntries <= 0)
      {
        return null;
      }
      ReadRecordRequest readRecordRequest = new ReadRecordRequest(devNumber, info.fileName, 0, fileLengthInEntries, false);
      DraftItems draftItems = plugin.GetDraftItems(parent, readRecordRequest);
      if (draftItems == null || draftItems.itemsCount != fileLengthInEntries)
      {
        return null;
      }
      LoaderDraftInfo loaderDraftInfo = new LoaderDraftInfo(draftItems, info.dateTime);
      handler.SetDTArrayFromDraft(loaderDraftInfo, affectTimeSettings);
      return loaderDraftInfo;
    }
  }
}
