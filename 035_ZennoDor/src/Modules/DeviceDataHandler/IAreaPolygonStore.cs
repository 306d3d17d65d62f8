using System;
using GarraTix;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Where the polygons of the processed areas are kept (the map and image of an area, by the area's guid):
    /// the program registers the store it uses in the container.
    /// </summary>
    public interface IAreaPolygonStore
    {
        /// <summary>Saves the area's polygons; the names of the map and image kept, or null when nothing is saved.</summary>
        AreaPolygonSaveResult Save(IZennoDor shellProvider, Guid areaGuid, InitComputeInfo computeInfo, AreaInfo areaInfo, int? id);

        /// <summary>Deletes the kept area maps that the given data no longer uses.</summary>
        void DeleteUnusedAreaMaps(DataArrays arrays);
    }
}
