/*
 * Serves the UI side of the device selector by forwarding each request to modules linked to this
 * one in the installed-module graph. Each public method declared here runs its work inside
 * Shell.InCrossWorking tagged with IDeviceSelector. Most of them look up the single module linked
 * as IDeviceDataHandler and call it with a shell provider created for that module, falling back to
 * null or false when none is linked. The receiving-host and route methods instead walk the chain
 * handler → IDeviceDataBase → IDeviceProvider, merging or broadcasting across every provider
 * found. Chat-message ids come from IChat modules linked as IDeviceSelector, and the explicit
 * route members pass straight to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using GarraTix.Extenders;
using ZennoDor;
using ZennoDor.UI.Extenders;
using IDeviceSelector = GarraTix.IDeviceSelector;
using IDeviceDataBase = GarraTix.IDeviceDataBase;
using IChat = GarraTix.UI.IChat;
namespace ZennoDor.UI.Classes.ModuleProviders
{
  /// <summary>
  /// Провайдер модуля обработки информации об объекте.
  /// </summary>
  public class DeviceSelectorProvider : ZennoDor.Classes.ModuleProviders.DeviceSelectorProvider,GarraTix.UI.ModuleProviders.IDeviceSelectorProvider
  {
    /// <summary>
    /// Создает провайдер модуля.
    /// </summary>
    /// <param name="shell">Объект оболочки.</param>
    /// <param name="installedModule">Информация об установленом модуле.</param>
    internal DeviceSelectorProvider(ShellProvider shell, InstalledModule installedModule)
      : base(shell, installedModule)
    {
    }
    /// <summary>
    /// Возвращает адреса источников информации об объекте. 
    /// </summary>
    /// <param name="guid">Уникальный идентификатор объекта.</param>
    /// <returns>Адреса источников информации об объекте.</returns>
    public SourceInfo[] GetSourcesInfo(Guid guid)
    {
      // The handler is called with a shell provider built from the handler's own installed module
      // rather than this one; with no linked handler the result is null, not an empty array.
      return Shell.InCrossWorking(() =>
       {
         var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
         return deviceDataHandler!=null ? ((GarraTix.IDeviceDataHandler)deviceDataHandler.Module).GetSourcesInfo(deviceDataHandler.CreateShellProvider(Shell), guid) : null;
       }, typeof(IDeviceSelector));
    }
    /// <summary>
    /// Возвращает массив оперативной информации об объекте.
    /// </summary>
    /// <param name="guid">Уникальный идентификатор объекта.</param>
    /// <returns>Массив оперативной информации об объекте.</returns>
    public OnlineInfo[] GetOnlineInfoArray(Guid guid)
    {
      // Same lookup-and-delegate pattern as GetSourcesInfo; callers must handle a null array when
      // no IDeviceDataHandler is linked.
      return Shell.InCrossWorking(() =>
       {
         var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
         return deviceDataHandler != null ? ((GarraTix.IDeviceDataHandler)deviceDataHandler.Module).GetOnlineInfoArray(deviceDataHandler.CreateShellProvider(Shell), guid) : null;
       }, typeof(IDeviceSelector));
    }
    /// <summary>
    /// The online information of several devices, from the device data handler.
    /// </summary>
    public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IEnumerable<Guid> guids)
    {
      // Batch overload: the guids sequence is handed to the handler unchanged, and the whole
      // dictionary is null when no handler is linked.
      return Shell.InCrossWorking(() =>
       {
         var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
         return deviceDataHandler != null ? ((GarraTix.IDeviceDataHandler)deviceDataHandler.Module).GetOnlineInfoArray(deviceDataHandler.CreateShellProvider(Shell), guids) : null;
       }, typeof(IDeviceSelector));
    }
    /// <summary>
    /// The online information of a group's children, from the device data handler.
    /// </summary>
    public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid)
    {
      // Delegates to the handler with the group's guid; null when no handler is linked.
      return Shell.InCrossWorking(() =>
       {
         var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
         return deviceDataHandler != null ? ((GarraTix.IDeviceDataHandler)deviceDataHandler.Module).GetChildrenOnlineInfoArrays(deviceDataHandler.CreateShellProvider(Shell), guid) : null;
       }, typeof(IDeviceSelector));
    }
    /// <summary>
    /// Interface callers get the same ImageCollection as the typed method, only typed as object.
    /// </summary>
    object GarraTix.UI.ModuleProviders.IDeviceSelectorProvider.GetStatusImages(ImagesSize imagesSize) => GetStatusImages(imagesSize);
    /// <summary>
    /// Возвращает массив уникальная идентификаторов получающих информацию хостов.
    /// </summary>
    /// <returns>массив уникальная идентификаторов получающих информацию хостов.</returns>
    public HashSet<Guid> GetReceivingArray()
    {
      // The merging work is done in GetReceivingArray_Internal, passed here as a method group.
      return Shell.InCrossWorking(GetReceivingArray_Internal, typeof(IDeviceSelector));
    }
    /// <summary>
    /// Возвращает набор уникальных идентификаторов из сообщений модулей чата.
    /// </summary>
    /// <returns>Набор уникальных идентификаторов из сообщений модулей чата.</returns>
    public HashSet<Guid> GetMessageArray()
    {
      // GetMessageArray_Internal builds the set; this wrapper only adds the InCrossWorking scope.
      return Shell.InCrossWorking(GetMessageArray_Internal, typeof(IDeviceSelector));
    }
    /// <summary>
    /// Запрашивает данные для элементов.
    /// </summary>
    /// <param name="elements">Массив информации об элементах.</param>
    public void RequestDataForElements(GroupOrElementInfo[] elements)
    {
      Shell.InCrossWorking(() =>
     {
         // Modules come from the base helper following the IDeviceDataHandler → IDeviceDataBase →
         // IDeviceProvider chain; each is cast unchecked to the UI IDeviceProvider, so every
         // module returned must implement it.
         var devices = GetModulesByChain(typeof(GarraTix.IDeviceDataHandler), new Type[] { typeof(IDeviceDataBase), typeof(GarraTix.IDeviceProvider) });
       // With no provider found, nothing is requested and only a warning naming this module is
       // logged.
       if (devices.Any())
       {
         // Every provider receives the same elements array.
         foreach (var im in devices)
         {
           ((GarraTix.UI.IDeviceProvider)im.Module).RequestDataForElements((GarraTix.UI.IZennoDor)im.CreateShellProvider(Shell), elements);
         }
       }
       else
         Shell.Logger.LogWarn($"Не найден модуль.Необходимый тип - {typeof(GarraTix.IDeviceProvider)}.Модуль связанный модуль - {InstalledModule.Name}.");
     
     }, typeof(IDeviceSelector));
     }
    /// <summary>
    /// Возвращает дерево параметров объекта.
    /// </summary>
    /// <param name="guid">Уникальный идентификатор объекта.</param>
    /// <param name="type">Тип параметоров.</param>
    /// <param name="imagesSize">Размер изображений.</param>
    /// <returns>Узлы дерева параметоров объекта.</returns>
    public DevPrmTreeListNode[] GetDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize)
    {
      return Shell.InCrossWorking(() =>
      {
        var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
        return deviceDataHandler != null ? ((GarraTix.IDeviceDataHandler)deviceDataHandler.Module).GetDevPrmsGroupInfoTreeListNodes(deviceDataHandler.CreateShellProvider(Shell), guid, type, imagesSize) : null;
      }, typeof(IDeviceSelector));
    }
    /// <summary>
    /// Устанавливает активный маршрут вывода для выбранной группы параметров.
    /// </summary>
    /// <param name="id">Идентификатор  группы.</param>
    /// <param name="routeid">Индекс маршрута.</param>
    public void SetRouteStatus(Guid id, int routeid)
    {
      Shell.InCrossWorking(() =>
    {
        // Unlike the single-handler methods, this one fans out to every provider reachable through
        // the handler.
        var deviceDataHandlers = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
        // With no handler linked, no route is set and only a warning is logged.
        if (deviceDataHandlers!=null)
      {
                var devices = deviceDataHandlers.GetLinkedModules(typeof(GarraTix.IDeviceDataHandler));
          foreach (var device in devices)
          {
            // Linked modules that are not IDeviceDataBase are skipped, so only data bases lead on
            // to providers.
            if (device.Module is IDeviceDataBase)
            {
              var providers = device.GetLinkedModules(typeof(IDeviceDataBase));
              foreach (var provider in providers)
              {
                // The check is on GarraTix.IDeviceProvider but the call casts to the UI
                // IDeviceProvider, so each matching provider is expected to implement both.
                if (provider.Module is GarraTix.IDeviceProvider)
                    ((GarraTix.UI.IDeviceProvider)provider.Module).SetRouteStatus((GarraTix.UI.IZennoDor)provider.CreateShellProvider(Shell),id, routeid);
              }
            }
          }
        }
        else
          Shell.Logger.LogWarn($"Не найден модуль.Необходимый тип - {typeof(GarraTix.IDeviceDataHandler)}.Модуль связанный модуль - {InstalledModule.Name}.");
    
    }, typeof(IDeviceSelector));
    }
    /// <summary>
    /// Возвращает признак возможности расчета площади объекта.
    /// </summary>
    /// <param name="guid">Уникальный индентификатор объекта.</param>
    /// <returns>Признак возможности расчета площади объекта.</returns>
    public bool IsEnableAreaCalculation(Guid guid)
    {
      return Shell.InCrossWorking(() =>
      {
        var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
        // The && short-circuits to false when no handler is linked, so "no handler" reads the same
        // as "calculation not available".
        return deviceDataHandler != null && ((GarraTix.IDeviceDataHandler)deviceDataHandler.Module).IsEnableAreaCalculation(deviceDataHandler.CreateShellProvider(Shell), guid);
      }, typeof(IDeviceSelector));
    }
    /// <summary>
    /// Возвращает изображения отображающие статусы.
    /// </summary>
    /// <param name="imagesSize">Размер изображений.</param>
    /// <returns>Изображения отображающие статусы.</returns>
    public ImageCollection GetStatusImages(ImagesSize imagesSize)
    {
      return Shell.InCrossWorking(() =>
      {
        var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
        // The "as" cast gives null if the handler returns something other than an ImageCollection,
        // and the null-conditional below then returns null too.
        var images = deviceDataHandler != null ? ((GarraTix.UI.IDeviceDataHandler)deviceDataHandler.Module).GetStatusImages((GarraTix.UI.IZennoDor)deviceDataHandler.CreateShellProvider(Shell), imagesSize) as ImageCollection : null;
        // Callers get the result of createCopy rather than the handler's own instance.
        return images?.createCopy();
      }, typeof(IDeviceSelector));
    }
  
    private HashSet<Guid> GetReceivingArray_Internal()
    {
      // A HashSet merges the ids, so a host reported by several providers appears once.
      var result = new HashSet<Guid>();
      var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
      if (deviceDataHandler != null)
      {
        // Walks handler → data bases → providers, the same chain SetRouteStatus uses.
        foreach(var device in deviceDataHandler.GetLinkedModules(typeof(GarraTix.IDeviceDataHandler)))
        {
          if(device.Module is IDeviceDataBase )
          {
            foreach (var provider in device.GetLinkedModules(typeof(IDeviceDataBase)))
            {
              if(provider.Module is GarraTix.IDeviceProvider)
              {
                // Each provider is given a shell provider built from its own installed module.
                var collection = ((GarraTix.IDeviceProvider)provider.Module).GetReceivingArray(provider.CreateShellProvider(Shell));
                // A provider returning null adds nothing instead of failing the union.
                if (collection != null)
                  result.UnionWith(collection);
              }
            }
          }
        }
      }
      else
        Shell.Logger.LogWarn($"Не найден модуль.Необходимый тип - {typeof(GarraTix.IDeviceDataHandler)}.Модуль связанный модуль - {InstalledModule.Name}.");

      // When no handler is linked, the warning is logged and an empty set is returned, never null.
      return result;
    }
    private HashSet<Guid> GetMessageArray_Internal()
    {
      var result = new HashSet<Guid>();
      // Only modules linked as IDeviceSelector that implement IChat are asked; others are silently
      // skipped.
      foreach (var im in InstalledModule.GetLinkedModules(typeof(IDeviceSelector)))
        if (im.Module is IChat messageDataHandler)
        {
          // Each chat module gets its own shell provider; null results are ignored and duplicates
          // merge in the set.
          var items = messageDataHandler.GetMessageArray((GarraTix.UI.IZennoDor)im.CreateShellProvider(Shell));
          if (items != null)
            result.UnionWith(items);
        }
      // Empty when no chat module is linked.
      return result;
    }
    /// <summary>
    /// Route-editing interface members are routed unchanged to the base class implementation,
    /// without an InCrossWorking wrapper here.
    /// </summary>
    void IDeviceSelectorProvider.DeleteDevPrmsRoutes(Guid id, Guid[] groups)
    {
      base.DeleteDevPrmsRoutes(id,groups);
    }
    LookUpEditItem[] IDeviceSelectorProvider.GetRouteTypeDescriptions()
    {
      // Returns the base class descriptions as they are.
      return base.GetRouteTypeDescriptions();
    }
    void IDeviceSelectorProvider.SetDevPrmsRoutes(Guid id, DevPrmsRouteInfo[] collection)
    {
      // Passes the same id and collection to the base implementation.
      base.SetDevPrmsRoutes( id, collection);
    }
  }
}
