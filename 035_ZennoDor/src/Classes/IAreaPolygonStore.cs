using System;
using GarraTix;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Where the processed areas of a report are kept (036's files, 004's database): an area's polygons and image
    /// saved for a device, and the maps no longer used dropped. The report takes it from the container.
    /// </summary>
    public interface IAreaPolygonStore
    {
        AreaPolygonSaveResult Save(IZennoDor shellProvider, Guid areaGuid, InitComputeInfo computeInfo, AreaInfo areaInfo, int? id);

        void DeleteUnusedAreaMaps(DataArrays arrays);
    }

    /// <summary>The names under which an area was saved: its map and its image.</summary>
    public class AreaPolygonSaveResult
    {
        public readonly string MapFileName;
        public readonly string ImageFileName;

        public AreaPolygonSaveResult(string mapFileName, string imageFileName)
        {
            MapFileName = mapFileName;
            ImageFileName = imageFileName;
        }
    }
}
