using System.Collections.Concurrent;
using System.IO;

namespace CacheDataStore.MSSQL
{
    /// <summary>Хелпер для распаковки значения в RLE-формате</summary>
    /// <param name="stm">Input stream</param>
    /// <param name="count">Returns value items counts</param>
    /// <typeparam name="T">Item type name</typeparam>
    /// <returns>Unpacked value</returns>
    delegate T RLEUnpackItemDelegate<T>(Stream stm, out int count);
}
