/*
 * Gathers the devices selected in the device tree, maps each device's serial number to its tree
 * GUID, and starts photo loading for the chosen time span. There are two load modes: asking each
 * loader for a file list, or creating one photo request per serial. Both share a BatchState whose
 * CountdownEvent is waited on a background task, and the InvokeRefresher is then invoked. Requests
 * created in the per-serial mode are kept in pendingRequests so that the next refresh, or
 * CancelPendingRequests, can send them Preserve.
 */
using GarraTix;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CameraType = ServerProtocol.CameraType;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  /// <summary>
  /// Представление загрузчика фотографий с камер фиксации в режиме online или сформированного отчета по данным из ЕХД
  /// </summary>
  public partial class PhotoLoaderUC : UserControl
  {
    /// <summary>
    /// Сформировать список идентификаторов объектов из ГКР, выбранных в дереве справочников или групп
    /// </summary>
    /// <param name="nodeIndex">Идентификатор выбранного узла</param>
    private List<Guid> CollectElementGuids(Guid nodeIndex = new Guid())
    {
      List<Guid> result = null;
      if (Shell == null)
        return null;
      // An empty GUID means no node was passed, so the provider's current group or device is used
      // instead.
      if (nodeIndex == new Guid())
        nodeIndex = Shell.DevicesProvider.GetCurrentDSGroupOrDevice();
      var info = Shell.GetElementNodeInfo(ElementType.DosimetrRadiometr, nodeIndex);
      result = new List<Guid>();
      // Groups recurse into each child and collect device GUIDs at any depth. A pseudo-group
      // contributes its parent. Any other node type adds nothing.
      switch (info.Type)
      {
        case GroupNodeType.Group:
          if (info.Children != null)
          {
            foreach (var child in info.Children)
              result.AddRange(CollectElementGuids(child.GUID));
          }
          break;
        case GroupNodeType.Element:
          result.Add(nodeIndex);
          break;
        case GroupNodeType.PseudoGroup:
          result.Add(info.Parent.GUID);
          break;
      }

      return result;
    }

    /// <summary>
    /// Сопоставить идентификаторы записей в ЕХД идентификаторам объектов из ГКР.
    /// </summary>
    private Dictionary<int, Guid> BuildIndexGuidMap(IEnumerable<Guid> elementsList)
    {
      Dictionary<int, Guid> result = new Dictionary<int, Guid>();
      foreach (var deviceUID in elementsList)
      {
        var logicalDeviceId = GetSerialNumber(deviceUID);
        if (logicalDeviceId != null)
        {
          // Devices without a serial are skipped. For duplicate serials the first GUID wins: A and
          // B both giving 5 yields {5: A}.
          if (!result.ContainsKey(logicalDeviceId.Value))
            result.Add(logicalDeviceId.Value, deviceUID);
        }
      }

      return result;
    }

    private string GetElementDisplayName(int logicalDeviceId, Dictionary<int, Guid> elements)
    {
      // A serial that is not in the map gives an empty display name.
      if (!elements.ContainsKey(logicalDeviceId))
        return "";
      var elementId = elements[logicalDeviceId];
      var address = string.Empty;
      var name = ResourceStrings.DecryptString("", 61259);
      var info = Shell.GetElementNodeInfo(ElementType.DosimetrRadiometr, elementId);
      if (info != null)
      {
        name = info.Name;
        RegistryProperty registryProperty = new RegistryProperty("IP");
        Shell.PropertiesRegistry.GetProps(ElementType.DosimetrRadiometr, elementId, false, registryProperty);
        // A missing or non-string IP property leaves the address empty, so only the name and
        // separator remain.
        address = registryProperty.value is string ? (string)registryProperty.value : string.Empty;
      }
      return name + ResourceStrings.DecryptString("", 58874) + (string.IsNullOrEmpty(address) ? "" : address);
    }


    /// <summary>
    /// Запросить фотографии по выбранным объектам.
    /// </summary>
    private void RefreshPhotos(object sender, ItemClickEventArgs e)
    {
      var refresher = new InvokeRefresher();
      refresher.Owner = this;
      // The cancel signal is reset before any request starts, so the new batch is not cancelled by
      // the previous one.
      cancelSignal.Reset();
      SetProgress(0);
      this.loadedPhotos = null;
      this.gridControl.DataSource = null;
      this.gridControl.RefreshDataSource();
      var timeSpan = Shell.GetTimeSpan();
      Nullable<DateTime> dateStart = null;
      Nullable<DateTime> dateEnd = null;
      {
        if (timeSpan != ReportTimeSpan.Empty)
        {
          dateStart = timeSpan.startDateTime.ToUniversalTime();
          dateEnd = timeSpan.endDateTime.ToUniversalTime();
          {
            // The span is converted to UTC. A start at or after the end clears both bounds, so the
            // request is sent without dates.
            if (dateStart > dateEnd || (dateStart == dateEnd))
            {
              dateStart = null;
              dateEnd = null;
            }
          }
        }
      }
      var elementsList = CollectElementGuids();
      // Null comes back only when Shell is missing. An empty selection goes on with an empty list.
      if (elementsList is null)
        return;
      refresher.HostPelrimex = BuildIndexGuidMap(elementsList);
      var requestedUIDs = this.QueryRequestsOffline(elementsList);
      if (requestedUIDs != null && requestedUIDs.Any())
      {
        var state = new BatchState();
        state.Invoker = refresher;
        this.IsBusy = true;
        // Example: two loaders with 3 and 2 serials give activeRequestsNum 2 and maxActiveRequests
        // 5. Online mode counts one signal per file list, and offline mode counts one per serial.
        var activeRequestsNum = requestedUIDs.Count;
        int maxActiveRequests = requestedUIDs.Sum(x => x.Value.Length);
        state.Countdown = null;
        state.SerialResults = null;
        switch (this.LoadMode)
        {
          case LoadMode2.OnlineRequestPool:
            state.Countdown = new CountdownEvent(activeRequestsNum);
            break;
          case LoadMode2.OfflineRequestPool:
            state.SerialResults = new Dictionary<int, int>();
            state.Countdown = new CountdownEvent(maxActiveRequests); // <- фотографии
            break;
        }
        // Earlier requests are sent Preserve and forgotten before the new ones are recorded.
        CancelPendingRequests();
        foreach (var requestedUID in requestedUIDs)
        {
          var callback = new FileListCallback();
          callback.State = state;
          callback.Loader = requestedUID.Key;
          switch (this.LoadMode)
          {
            case LoadMode2.OnlineRequestPool:
              AppendLog(String.Format(this.str_RequestListOfPhotosFromServer, callback.Loader.Host));
              callback.Loader.GetFileListAsync(requestedUID.Value, FileSource.OfflineServerR9x, dateStart, dateEnd).ContinueWith(callback.OnFileListLoaded);
              break;
            case LoadMode2.OfflineRequestPool:
              foreach (var serial in requestedUID.Value)
              {
                var item = new FileRequestItem();
                item.Parent = callback;
                item.Serial = serial;
                // Serials must be unique across all loaders in the batch, because Dictionary.Add
                // throws on a repeated key.
                item.Parent.State.SerialResults.Add(item.Serial, 0);
                // Without bounds the request covers the last seven days up to now in UTC. The
                // camera type follows the request-type editor.
                var photoChange = item.Parent.Loader.PhotoRequestCreate(item.Serial, dateStart ?? (DateTime.UtcNow.AddDays(-7)), dateEnd ?? DateTime.UtcNow, (string)requestTypeEditItem.EditValue == this.str_Info ? CameraType.CameraNormal : CameraType.CameraSlow);
                // Each request is recorded so that CancelPendingRequests can later send it
                // Preserve.
                pendingRequests.Add(new Tuple<IDataLoader, PhotoRequestResult>(item.Parent.Loader, photoChange));
                item.Parent.Loader.PhotoRequestChangeAsync(photoChange, PhotoRequestType.BasicCompensation).ContinueWith(item.OnPhotoRequestCompleted);
              }
              break;
          }
        }

        // For any other LoadMode no countdown exists, so no refresh is scheduled.
        if (state.Countdown != null)
        {
          // The wait runs on the thread pool, which keeps the UI responsive. The refresher
          // continues once the countdown reaches zero.
          Task.Factory.StartNew(state.Countdown.Wait).ContinueWith(state.Invoker.InvokeRefresh);
        }
      }
    }

    /// <summary>
    /// Завершение восстановительных запросов
    /// </summary>
    internal void CancelPendingRequests()
    {
      // Preserve calls are fired without awaiting their tasks, and the list is cleared straight
      // afterwards.
      foreach (var request in pendingRequests)
        request.Item1.PhotoRequestChangeAsync(request.Item2, PhotoRequestType.Preserve);
      pendingRequests.Clear();
    }
  }
}
