using System;
using System.Collections.Generic;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// Where a scheme's content lies (its scheme, info and security parts, its items by section and its last
    /// revision), as the scheme stores read and write it; FilesSchemeContentStorage keeps it in files.
    /// </summary>
    public interface ISchemeContentStorage
    {
        IEnumerable<Guid> GetSchemePelrimex();
        byte[] GetSchemeContent(Guid schemeId);
        byte[] GetInfoContent(Guid schemeId);
        byte[] GetSecurityContent(Guid schemeId);
        List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, bool withContent);
        List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, IEnumerable<Guid> itemPelrimex);
        int GetSchemeLastRevision(Guid schemeId);
        void SaveSchemeContent(Guid schemeId, byte[] content);
        void SaveInfoContent(Guid schemeId, byte[] content);
        void SaveSecurityContent(Guid schemeId, byte[] content);
        void SaveItems(Guid schemeId, IEnumerable<ItemContent> items);
        void SaveLastRevision(Guid schemeId, int revisionNumber);
        void RemoveScheme(Guid schemeId);
        void RemoveItems(Guid schemeId, IEnumerable<ItemContent> items);
        void RemoveLastRevision(Guid schemeId);
        bool ExistsStorage(Guid schemeId);
    }
}
