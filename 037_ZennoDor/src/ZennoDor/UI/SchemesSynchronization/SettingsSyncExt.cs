/*
 * Gathers up to three copies of one setting, from the servers, sync and local sources, and
 * combines them into a single Content blob. SyncType reports which copies are present as flags,
 * and Merge chooses a result by that combination. A lone servers or local copy is reused as is,
 * and several other combinations clear Content. Servers plus local, with or without sync, are
 * decoded, merged entry by entry into NewSettings and re-encoded through the inherited Serialize.
 * The source fields must be assigned before Merge is called.
 */
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemesSynchronization;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class SettingsSyncExt : SettingsSync
    {
        public SettingsSync ServersSettings;
        public SettingsSync SyncSettings;
        public SettingsSync LocalSettings;

        public SyncType SyncType
        {
            get
            {
                // Starts from EmptyAll and ORs in one flag per non-null source, so the value is
                // recomputed on every read and follows later field assignments.
                var syncType = SyncType.EmptyAll;

                if (this.ServersSettings != null) syncType |= SyncType.Servers;
                if (this.SyncSettings != null) syncType |= SyncType.Sync;
                if (this.LocalSettings != null) syncType |= SyncType.Local;
                
                return syncType;
            }
        }
        
        public SettingsSyncExt(string name, SettingsType settingsType) : base(name, settingsType) { }

        public void Merge(IElementSettingsSerializer serializer)
        {
            // Any combination not matched by a case leaves Content and NewSettings unchanged.
            switch (SyncType)
            {
                case SyncType.EmptyAll:

                    Content = null; return;

                case SyncType.Servers:

                    Content = ServersSettings.Content; return;

                case SyncType.Sync:

                    Content = null; return;

                case SyncType.Local: 

                    Content = LocalSettings.Content; return;

                case SyncType.LocalSync:

                    Content = null; return;

                case SyncType.ServersSync:

                    Content = null; return;

                case SyncType.ServersLocal:
                case SyncType.All:

                    // Each source is decoded from its own Content. Sync may be absent in the
                    // ServersLocal case, which is why it uses the null-conditional call.
                    ServersSettings.Deserialize(serializer);
                    SyncSettings?.Deserialize(serializer);
                    LocalSettings.Deserialize(serializer);

                    int ServersSettingsLength = ServersSettings.NewSettings?.Length ?? 0;
                    int SyncSettingsLength = SyncSettings?.NewSettings?.Length ?? 0;
                    int LocalSettingsLength = LocalSettings.NewSettings?.Length ?? 0;

                    // Example: lengths 3, 0 and 2 give three result slots. At index 2 the local
                    // array is out of range and yields null, so the server entry is the first
                    // non-null value checked below.
                    int count = GarraTix.ExpressionBase.maxOf(ServersSettingsLength, SyncSettingsLength, LocalSettingsLength);

                    NewSettings = new AutoGRAPHSettings[count];

                    for (int i = 0; i < count; i++)
                    {
                        AutoGRAPHSettings localSettings = LocalSettings.NewSettings?.Length > i ? LocalSettings.NewSettings[i] : null;
                        AutoGRAPHSettings serverSettings = ServersSettings.NewSettings?.Length > i ? ServersSettings.NewSettings[i] : null;
                        AutoGRAPHSettings syncSettings = SyncSettings?.NewSettings?.Length > i ? SyncSettings.NewSettings[i] : null;

                        // The first non-null of local, server and sync decides whether the type
                        // supports merging. If it does, all three values, any of which may be
                        // null, are passed in server, sync, local order.
                        if ((localSettings ?? serverSettings ?? syncSettings)?.Settings is IMergeSettings mergeSettings)
                        {
                            NewSettings[i] = new AutoGRAPHSettings()
                            {
                                Settings = mergeSettings.Merge(serverSettings?.Settings, syncSettings?.Settings, localSettings?.Settings)
                            };
                            continue;
                        }

                        // Without merge support, the server entry is taken when settingsEquals
                        // reports the sync and local settings as equal, otherwise the local entry.
                        // A null pick becomes an empty AutoGRAPHSettings.
                        NewSettings[i] = (InstalledModuleExtenders.settingsEquals(syncSettings?.Settings, localSettings?.Settings) ? serverSettings : localSettings) ?? new AutoGRAPHSettings();
                    }

                    // If no slot carries settings, NewSettings is cleared before serializing.
                    if (NewSettings.All(e => e?.Settings == null)) NewSettings = null;
                    
                    // Writes the merged result into this object's Content using its own
                    // SettingsType and Key, which the Deserialize calls on the sources do not
                    // change.
                    Serialize(serializer);
                    break;
            }
        }
    }
}
