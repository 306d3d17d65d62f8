using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// The local scheme's items and their last synchronized copy (AppBootstrap's CreateSchemeItemsStorage): two content
    /// stores, the scheme's folder and the sync folder beside it. The scheme's info, settings and security are single
    /// files; the other sections' items (groups and elements) one file each.
    /// </summary>
    public class SchemeItemsStorage : ISchemeItemsStorage
    {
        // the sections whose items the element stores hold
        private static readonly SectionType[] ItemSections = { SectionType.Device, SectionType.GeoFence, SectionType.Driver, SectionType.Implements, SectionType.Task };

        private readonly FilesSchemeContentStorage local;
        private readonly FilesSchemeContentStorage sync;

        public SchemeItemsStorage(FilesSchemeContentStorage local, FilesSchemeContentStorage sync)
        {
            this.local = local;
            this.sync = sync;
        }

        public byte[] GetInfoContent(Guid schemeId) => local.GetInfoContent(schemeId);
        public byte[] GetSyncInfoContent(Guid schemeId) => sync.GetInfoContent(schemeId);
        public void SaveInfoContent(Guid schemeId, byte[] content) => local.SaveInfoContent(schemeId, content);
        public void SaveSyncInfoContent(Guid schemeId, byte[] content) => sync.SaveInfoContent(schemeId, content);
        public int GetSchemeLastRevision(Guid schemeId) => local.GetSchemeLastRevision(schemeId);
        public void SaveSchemeLastRevision(Guid schemeId, int revision) => local.SaveLastRevision(schemeId, revision);
        public bool ExistsSyncStorage(Guid schemeId) => sync.ExistsStorage(schemeId);
        public void DeleteScheme(Guid schemeId) => local.RemoveScheme(schemeId);
        public void DeleteSyncScheme(Guid schemeId) => sync.RemoveScheme(schemeId);

        public List<SchemeItem> GetSchemeItemsForUpload(Guid schemeId) => GetItems(local, schemeId, true).ConvertToSchemeItems();
        public IEnumerable<IServerSyncItem> GetLocalItems(Guid schemeId, bool includeChanges) => GetItems(local, schemeId, includeChanges);
        public IEnumerable<IServerSyncItem> GetLocalSyncItems(Guid schemeId, bool includeChanges) => GetItems(sync, schemeId, includeChanges);

        public void SaveSchemeItems(Guid schemeId, IEnumerable<SchemeItem> items) => Save(local, schemeId, items.Select(ToContent));
        public void SaveSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> items) => Save(local, schemeId, items.Select(e => new ItemContent(e.Guid, e.SectionType, e.Content)));
        public void SaveSchemeItemsToSync(Guid schemeId, IEnumerable<SchemeItem> items) => Save(sync, schemeId, items.Select(ToContent));
        public void SaveSchemeItemsToSync(Guid schemeId, IEnumerable<IServerSyncItem> items, bool uploaded) => Save(sync, schemeId, items.Select(e => new ItemContent(e.Guid, e.SectionType, e.Content)));
        public void DeleteSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> items) => local.RemoveItems(schemeId, items.Select(e => new ItemContent(e.Guid, e.SectionType)).ToList());
        public void DeleteSyncSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> items) => sync.RemoveItems(schemeId, items.Select(e => new ItemContent(e.Guid, e.SectionType)).ToList());

        private static ItemContent ToContent(SchemeItem item) => item is SchemeSection section
            ? new ItemContent(section.Id, section.SectionType, section.Content)
            : new ItemContent(((SchemeFile)item).Id, ((SchemeFile)item).SectionType, item.Content);

        // the security is one item (the sync's SecurityStoreSync); every other item is parsed from its file
        private static IEnumerable<IServerSyncItem> GetItems(FilesSchemeContentStorage store, Guid schemeId, bool includeChanges)
        {
            var security = store.GetSecurityContent(schemeId);
            if (security != null)
                yield return new SecurityStoreSync(schemeId, security);
            foreach (var section in ItemSections)
                foreach (var item in store.GetItems(schemeId, section, true).Where(e => e.Content != null))
                    using (var stream = new MemoryStream(item.Content))
                        yield return new ElementsStoreSync(stream, section, !includeChanges);
        }

        // the info, settings and security go to their own files, the other items one file each
        private static void Save(FilesSchemeContentStorage store, Guid schemeId, IEnumerable<ItemContent> items)
        {
            var rest = new List<ItemContent>();
            foreach (var item in items.Where(e => e.Content != null))
                switch (item.SectionType)
                {
                    case SectionType.Info: store.SaveInfoContent(schemeId, item.Content); break;
                    case SectionType.Scheme: store.SaveSchemeContent(schemeId, item.Content); break;
                    case SectionType.Security: store.SaveSecurityContent(schemeId, item.Content); break;
                    default: rest.Add(item); break;
                }
            store.SaveItems(schemeId, rest);
        }
    }
}
