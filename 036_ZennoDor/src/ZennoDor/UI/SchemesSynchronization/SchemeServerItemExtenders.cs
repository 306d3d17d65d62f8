/*
 * Flattens scheme sections and files into one list of ServerSchemeItem, sections first and files
 * after, and casts such a list back into SchemeItem objects. Both forward entry points split their
 * input into sections and files and pass them to one private builder. That builder also gives each
 * file the section type and rights of its parent, when the parent is among the given sections.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    public static class SchemeServerItemExtenders
    {
        /// <summary>
        /// Метод расширения, преобразующий структуру схемы в список элементов
        /// </summary>
        /// <param name="structure">Данные о структуре</param>
        /// <returns>
        /// Список ServerSchemeItem: сначала разделы, затем файлы
        /// </returns>
        public static List<ServerSchemeItem> ToServerSchemeItemList(this SchemeStructure structure)
        {
            return ToServerSchemeItemList(structure.Sections, structure.Files);
        }
        
        public static List<ServerSchemeItem> ToSchemeItemsList(this List<SchemeItem> schemeItems)
        {
            // OfType keeps list order within each kind and drops items that are neither sections
            // nor files.
            return ToServerSchemeItemList(schemeItems.OfType<SchemeSection>().ToList(), schemeItems.OfType<SchemeFile>().ToList());
        }

        private static List<ServerSchemeItem> ToServerSchemeItemList(List<SchemeSection> sections, List<SchemeFile> files)
        {
            var result = new List<ServerSchemeItem>();

            foreach (var section in sections)
            {
                result.Add(section);
            }

            foreach (var file in files)
            {
                ServerSchemeItem item = file;
                // The parent is looked up only among the sections passed in; a file with no such
                // parent keeps its own type and rights.
                var parent = sections.FirstOrDefault(s => s.Id == item.ParentGuid);
                if (parent is not null)
                {
                    item.SectionType = parent.SectionType;
                    item.ServerRights = parent.Rights;
                }
                result.Add(item);
            }
            return result;
        }

        public static List<SchemeItem> ToSchemeItemsList(this IEnumerable<ServerSchemeItem> serverSchemeItems) => serverSchemeItems.Select(e => (SchemeItem) e).ToList();
    }
}
