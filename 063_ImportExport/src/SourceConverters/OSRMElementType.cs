/*
 * Names the three element kinds, way, node and relation, with fixed values 0 to 2.
 */
namespace ImportExport.SourceConverters {
    public enum OSRMElementType {
        way = 0,
        node = 1,
        relation = 2
    }
}
