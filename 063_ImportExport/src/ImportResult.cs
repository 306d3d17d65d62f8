/*
 * Holds two counts produced by an import, elements and groups; only this assembly can create one.
 */
using DBLayer;

namespace ImportExport
{
    public class ImportResult
    {
        public readonly int Elements;
        public readonly int Groups;
        internal ImportResult(int elements, int groups)
        {
            Elements = elements;
            Groups = groups;
        } 
    }
}
