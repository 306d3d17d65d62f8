/*
 * Wraps a map dictionary; the reference is kept, not copied.
 */
using System.Collections.Generic;

namespace DBLayer.Interfaces
{
    public class TileMapStore
    {
        public readonly Dictionary<string, string> Maps;

        public TileMapStore(Dictionary<string, string> maps)
        {
            Maps = maps;
        }
    }
}
