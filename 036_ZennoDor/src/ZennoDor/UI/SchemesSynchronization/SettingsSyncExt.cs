/*
 * Combines up to three copies of a settings group (server, synchronized and local) into this
 * object's own settings, then serializes the result. SyncType reports which copies are non-null as
 * flags, and Merge picks a strategy from that combination. A lone server or local copy is taken as
 * is, and combinations lacking server or local clear Content. When both server and local are
 * present, all copies are deserialized and merged entry by entry. Serialize is called after every
 * branch.
 */
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemesSynchronization;
using System.Linq;

namespace ZennoDor.UI.SchemesSynchronization
{
  /// <summary>
  /// Дополнительные возможности синхронизации
  /// </summary>
  public class SettingsSyncExt : SettingsSync
  {
    /// <summary>
    /// Настройки сервера
    /// </summary>
    public SettingsSync ServersSettings;

    /// <summary>
    /// Синхронизированные настройки
    /// </summary>
    public SettingsSync SyncSettings;

    /// <summary>
    /// Локальные настройки
    /// </summary>
    public SettingsSync LocalSettings;

    /// <summary>
    /// Тип синхронизации
    /// </summary>
    public SyncType SyncType
    {
      // Each non-null copy adds its flag; for example, server and local present with synchronized
      // null gives Server | Local, which Merge handles like the three-way case.
      get
      {
        var syncType = SyncType.None;

        if (ServersSettings != null)
          syncType |= SyncType.Server;

        if (SyncSettings != null)
          syncType |= SyncType.Synchronized;

        if (LocalSettings != null)
          syncType |= SyncType.Local;

        return syncType;
      }
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="name">Имя группы настроек</param>
    /// <param name="settingsType">Тип настроек</param>
    public SettingsSyncExt(string name, SettingsType settingsType)
      : base(name, settingsType)
    { }

    /// <summary>
    /// Returns null when the array is null or shorter than index + 1, so arrays of different
    /// lengths can be read at the same index.
    /// </summary>
    private static AutoGRAPHSettings At(AutoGRAPHSettings[] items, int index)
    {
      return items != null && index < items.Length ? items[index] : null;
    }

    /// <summary>
    /// Объединяет настройки с сервера, синхронизированные и локальные
    /// </summary>
    public void Merge(IElementSettingsSerializer serializer)
    {
      switch (SyncType)
      {
        case SyncType.None:
          Content = null;
          break;
        case SyncType.Server:
          Content = ServersSettings.Content;
          break;
        case SyncType.Synchronized:
          Content = null;
          break;
        case SyncType.Local:
          Content = LocalSettings.Content;
          break;
        case SyncType.Local | SyncType.Synchronized:
          Content = null;
          break;
        case SyncType.Server | SyncType.Synchronized:
          Content = null;
          break;
        case SyncType.Server | SyncType.Local | SyncType.Synchronized:
        case SyncType.Server | SyncType.Local:
          // Only this branch deserializes; SyncSettings is null in the Server | Local case, hence
          // the null-conditional calls on it.
          ServersSettings.Deserialize(serializer);
          SyncSettings?.Deserialize(serializer);
          LocalSettings.Deserialize(serializer);

          // The result is as long as the longest array; e.g. server with 3 entries, local with 2
          // and no synchronized copy gives count 3, and index 2 then reads null from local.
          int count = new[]
          {
            ServersSettings.NewSettings?.Length ?? 0,
            SyncSettings?.NewSettings?.Length ?? 0,
            LocalSettings.NewSettings?.Length ?? 0
          }.Max();

          NewSettings = new AutoGRAPHSettings[count];
          for (int i = 0; i < count; i++)
          {
            // The entry that decides whether to use IMergeSettings is taken from Local first, then
            // Server, then Synchronized. A shorter array gives null for this index.
            var merge = ((At(LocalSettings.NewSettings, i) ?? At(ServersSettings.NewSettings, i)) ??
                         At(SyncSettings?.NewSettings, i))?.Settings as IMergeSettings;
            if (merge != null)
              NewSettings[i] = new AutoGRAPHSettings
              {
                Settings = merge.Merge(At(ServersSettings.NewSettings, i)?.Settings, At(SyncSettings?.NewSettings, i)?.Settings,
                  At(LocalSettings.NewSettings, i)?.Settings)
              };
            else
            {
              var s = LocalSettings.NewSettings != null && LocalSettings.NewSettings.Length > i
                ? LocalSettings.NewSettings[i]
                : null;
              var r = SyncSettings != null && SyncSettings.NewSettings != null && SyncSettings.NewSettings.Length > i
                ? SyncSettings.NewSettings[i]
                : null;
              var p = ServersSettings.NewSettings != null && ServersSettings.NewSettings.Length > i
                ? ServersSettings.NewSettings[i]
                : null;
              // When the synchronized and local entries compare equal the server entry is taken,
              // otherwise the local one; if that choice is null, an empty AutoGRAPHSettings fills
              // the slot.
              NewSettings[i] = (InstalledModuleExtenders.settingsEquals(r?.Settings, s?.Settings)
                                 ? p
                                 : s) ?? new AutoGRAPHSettings();
            }
          }

          // Проверяет, являются ли синхронизированные настройки допустимыми
          if (NewSettings.All(e => e?.Settings == null))
            NewSettings = null;
          break;
      }

      // Runs for every SyncType, including the cases that only set Content.
      Serialize(serializer);
    }
  }
}
