using GarraTix;
using ZennoDor.SchemesSynchronization;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.SchemesSynchronization
{
  /// <summary>
  /// Расширения для SyncExtensions
  /// </summary>
  public static class SyncExtensions
  {
    /// <summary>
    /// Конвертация списка элементов синхронизации в список элементов схем
    /// </summary>
    /// <param name="syncElementsStore">Список элементов синхронизации</param>
    /// <returns>Список элементов схем. Группы превращаются в SchemeSection,
    /// все остальные элементы превращаются в SchemeFile.</returns>
    public static List<SchemeItem> ConvertToSchemeItems(this IEnumerable<IServerSyncBasic> syncElementsStore)
    {
      var schemeItems = new List<SchemeItem>();
      // Groups are ordered before files, so each section appears in the list before the files it
      // contains; the relative order within each kind is kept.
      foreach (var element in syncElementsStore.OrderBy(e => !e.IsGroup))
        schemeItems.Add(element.IsGroup ? new SchemeSection(element.ParentGuid,
                                                                         element.Guid,
                                                                         element.FileName,
                                                                         element.SectionType,
                                                                         element.Content)
                                        : new SchemeFile(element.ParentGuid,
                                                         element.Guid,
                                                         element.Content) { SectionType = element.SectionType });

      return schemeItems;
    }

    /// <summary>
    /// Элементы синхронизации из элементов сервера: настройки безопасности схемы или элементы схемы
    /// </summary>
    public static List<IServerSyncItem> ConvertToSyncElements(this List<ServerSchemeItem> schemeItems)
    {
      var syncItems = new List<IServerSyncItem>();
      foreach (var serverSchemeItem in schemeItems)
      {
        var item = serverSchemeItem.CreateEmptyCopy();
        item.Content = serverSchemeItem.Content;
        item.Rights = serverSchemeItem.Rights;
        syncItems.Add(item);
      }
      return syncItems;
    }

    /// <summary>
    /// Пустой элемент синхронизации того же раздела и с тем же идентификатором
    /// </summary>
    public static IServerSyncItem CreateEmptyCopy(this IServerSyncBasic item)
    {
      switch (item.SectionType)
      {
        case SectionType.Security:
        case SectionType.Reports:
          return new SecurityStoreSync(item.Guid);
        default:
          return new ElementsStoreSync(item);
      }
    }

    /// <summary>
    /// Получение прав родительских групп
    /// </summary>
    /// <param name="item">Элемент синхронизации</param>
    /// <param name="structure">Структура схем (если сервер позволит)</param>
    /// <param name="localSchemeItems">Локальная структура схемы (для случая отсуствия структуры схем, в том случае,
    /// когда у пользовтаеля не достаточно прав)</param>
    /// <returns>Права пользователя</returns>
    public static SchemeItemsRights GetParentsRights(this IServerSyncItem item, Dictionary<Guid, ServerSchemeItem> structure, Dictionary<Guid, IServerSyncItem> localSchemeItems)
    {
      // The loop walks up the parent chain, preferring the server structure and falling back to
      // local items only to keep climbing. It returns the rights of the first ancestor found in
      // structure with a non-null value. Reaching the root or a missing local parent yields
      // CanNothing. A cycle in the local parent links would never end.
      while (true)
      {
        if (item.ParentGuid == Guid.Empty)
          return SchemeItemsRights.CanNothing;

        if (structure.TryGetValue(item.ParentGuid, out var parent))
          if (parent != null)
            return parent.Rights;

        if (localSchemeItems.TryGetValue(item.ParentGuid, out var serverSync) && serverSync != null)
          item = serverSync;
        else
          return SchemeItemsRights.CanNothing;
      }
    }

    /// <summary>
    /// Рекурсивно помечает все вложенные элементы как SyncResult.DeleteFromServer | SyncResult.DeleteFromLocal | SyncResult.DeleteFromSync
    /// </summary>
    /// <param name="syncList">Список всех локальных и удаленных схем</param>
    /// <param name="group">Папка для удаления</param>
    public static void SetDeleted(this List<ElementsStoreSync> syncList, ElementsStoreSync group)
    {
      // Where the item has a server copy, its parent is reset to the server parent before marking,
      // so the item no longer points at the deleted folder.
      foreach (var item in syncList.Where(e => e.ParentGuid == group.Guid))
      {
        if (item.ServerItem != null)
          item.ParentGuid = item.ServerItem.ParentGuid;

        item.SyncResult = SyncResult.DeleteFromServer | SyncResult.DeleteFromLocal | SyncResult.DeleteFromSync;

        // Only groups can contain children, so files are not descended into; recursion depth
        // equals the folder nesting depth.
        if (!item.IsGroup)
          continue;

        SetDeleted(syncList, item);
      }
    }
  }
}
