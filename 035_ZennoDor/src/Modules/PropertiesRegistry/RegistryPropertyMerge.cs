/*
 * Performs a three-way merge of one registry property, taking the synced copy as the common base
 * between the server and local copies. SyncType reports which of the three stored fields are set.
 * Merge checks that stored combination first and then works only on its own arguments.
 */
using GarraTix;

using ZennoDor.Extenders;
using ZennoDor.SchemesSynchronization;

namespace ZennoDor.Modules.PropertiesRegistry
{
    internal class RegistryPropertyMerge
    {
        public string Name;
        public RegistryProperty ServerProperty;
        public RegistryProperty SyncProperty;
        public RegistryProperty LocalProperty;

        public RegistryPropertyMerge(string name)
        {
            Name = name;
        }

        public SyncType SyncType
        {
            get
            {
                var result = SyncType.None;
                if (ServerProperty != null) result |= SyncType.OnServer;
                if (SyncProperty != null) result |= SyncType.OnSync;
                if (LocalProperty != null) result |= SyncType.OnLocal;
                return result;
            }
        }

        /// <summary>
        /// Where both sides exist, each field keeps the server value if local still equals the
        /// synced value and takes the local value otherwise: with sync comment "a", local "a" and
        /// server "b" the result gets "b", while a local "c" wins.
        /// </summary>
        public RegistryProperty Merge
            (
            RegistryProperty serverProperty, RegistryProperty syncProperty, RegistryProperty localProperty
            )
        {
            // Из одной ветки запрошено странное сочетание присутствующих разделов
            if (SyncType == SyncType.OnSyncAndLocal) return null;
            // Изменений нет
            if (syncProperty == localProperty) return serverProperty;
            // Exactly one of sync and local is null here, so the local copy is returned as it is,
            // which is null when it was removed locally.
            if (syncProperty == null || localProperty == null) return localProperty;

            // This branch reads serverProperty, so it must not be null; name and NodeType are
            // always taken from the local copy.
            var result = new RegistryProperty
            {
                name = localProperty.name
                                                          ,
                type = syncProperty.type == localProperty.type ? serverProperty.type : localProperty.type
                                                          ,
                value = syncProperty.value.settingsEquals(localProperty.value) ?
                                    serverProperty.value : localProperty.value
                                                          ,
                comment = syncProperty.comment == localProperty.comment ?
                                    serverProperty.comment : localProperty.comment
                                                          ,
                IsReadOnly = syncProperty.IsReadOnly == localProperty.IsReadOnly ?
                                    serverProperty.IsReadOnly : localProperty.IsReadOnly
                                                          ,
                ID = syncProperty.ID == localProperty.ID ? serverProperty.ID : localProperty.ID
                                                          ,
                ParentID = syncProperty.ParentID == localProperty.ParentID ?
                                    serverProperty.ParentID : localProperty.ParentID
                                                          ,
                NodeType = localProperty.NodeType
            };
            return result;
        }
    }
}
