// Stand-in for the vector map engine's loader (Maler.BaseLoader), which opens a vector map file and makes the map
// that draws, routes and matches tracks: the engine is not in the code. The stand-in finds the file but makes no
// map: CreateMap fails as for a map it cannot read, so its callers report the map as not loaded.
using System;
using System.IO;

namespace Maler
{
    public class BaseLoader
    {
        private readonly string fileName;

        public BaseLoader()
        {
        }

        private BaseLoader(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>The projection the map is to be opened in.</summary>
        public GeoClasses.MapProjection ProjectionVectorMap { get; set; }

        public static BaseLoader LoaderByFileName(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Vector map not found", fileName);
            return new BaseLoader(fileName);
        }

        public IVectorMap CreateMap(string mapName, bool readOnly)
        {
            throw new NotSupportedException("The vector map engine is not available: " + (mapName ?? fileName));
        }

        /// <summary>Whether a point lies on the map: the map is to be read for that, and no map is made.</summary>
        public bool InsideCard(string mapName, double latitude, double longitude)
        {
            return CreateMap(mapName, true).InsideCard(latitude, longitude);
        }

        public bool InsideCard(string mapName, GeoClasses.IntermediateCoordinates coordinates)
        {
            return CreateMap(mapName, true).InsideCard(coordinates);
        }

        /// <summary>Writing a map file is the engine's: it is not in the code.</summary>
        public bool SaveMap(IVectorMap map, string fileName, Graph graph, string key, bool withGraph)
        {
            throw new NotSupportedException("The vector map engine is not available: " + fileName);
        }

        /// <summary>The map file's protected stream is read by the engine only: no reader is written.</summary>
        public static System.IO.Stream DecryptAga(System.IO.Stream stream)
        {
            throw new NotSupportedException("The vector map engine is not available");
        }

        /// <summary>The user's map key comes from the engine's protection, which is not in the code: there is none.</summary>
        public static string GetKeyMap()
        {
            return string.Empty;
        }

        /// <summary>The map key check stays in force: with no engine, no key is valid.</summary>
        public static bool IsValidKeyMap(string key)
        {
            return false;
        }
    }
}
