using System;
using System.IO;
using System.Text;
using Ionic.Zip;

namespace ImportExport
{
    static partial class Extenders
    {
        /// <summary>A scheme's zip, its entry names in code page 866 (as 004's and 066's scheme exports write them).</summary>
        internal static ZipFile ReadZip(Stream stream) => ZipFile.Read(stream, new ReadOptions { Encoding = Encoding.GetEncoding(866) });

        /// <summary>Does the action with the item and gives the item back (to add a new item to a list where it is made).</summary>
        internal static T Apply<T>(this T item, Action<T> action)
        {
            action(item);
            return item;
        }
    }
}
