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

        private BaseLoader(string fileName)
        {
            this.fileName = fileName;
        }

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
    }
}
