/*
 * Builds flat lists of ServerSchemeItem from scheme sections and files, and converts them back,
 * using the implicit conversions on ServerSchemeItem. In the combined list, all sections come
 * before all files. Each file takes its section type and rights from its parent section when that
 * parent is in the given sections.
 */
using ServerProtocol.Universal.Version5.SchemeItems;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.SchemesSynchronization
{
    public static class SchemeServerItemExtenders
    {
        public static List<ServerSchemeItem> ToServerSchemeItemList(this SchemeStructure structure) => CreateSchemeServerItemsList(structure.Sections, structure.Files);

        /// <summary>
        /// Items that are neither SchemeSection nor SchemeFile are dropped, and the output order is
        /// by kind (sections first), not the input order.
        /// </summary>
        public static List<ServerSchemeItem> ToSchemeItemsList(this List<SchemeItem> schemeItems) => CreateSchemeServerItemsList(schemeItems.OfType<SchemeSection>().ToList(), schemeItems.OfType<SchemeFile>().ToList());

        private static List<ServerSchemeItem> CreateSchemeServerItemsList(List<SchemeSection> sections, List<SchemeFile> files)
        {
            List<ServerSchemeItem> serverSchemeItems = new();
            SchemeSection section;
            foreach (var item in sections)
            {
                serverSchemeItems.Add(item);
            }

            // Files are added only after every section, so a file's parent lookup sees the full
            // section list whatever the input order.
            foreach (var file in files)
            {
                ServerSchemeItem serverSchemeItem = file;
                // Matching is by section Id equal to the file's ParentId; with duplicate Ids,
                // FirstOrDefault picks the first section in list order.
                section = sections.FirstOrDefault(sec => sec.Id == file.ParentId);
                if (section != null)
                {
                    // These overwrite the type and rights copied from the file itself; a file
                    // whose parent is not found keeps its own values.
                    serverSchemeItem.SectionType = section.SectionType;
                    serverSchemeItem.ServerRights = section.Rights;
                }
                serverSchemeItems.Add(serverSchemeItem);
            }
            return serverSchemeItems;
        }

        /// <summary>
        /// Each item becomes a SchemeFile or a SchemeSection depending on its IsGroup flag; a
        /// file's FileName does not carry back.
        /// </summary>
        public static List<SchemeItem> ToSchemeItemsList(this IEnumerable<ServerSchemeItem> serverSchemeItems) => serverSchemeItems.Select(item => (SchemeItem)item).ToList();
    }


}
