using System;
using GarraTix;

namespace ZennoDor.Classes
{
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
