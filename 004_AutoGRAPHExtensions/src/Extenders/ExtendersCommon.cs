using System.IO;
using System.IO.Compression;
using GarraTix;

namespace AutoGRAPH.Extensions.Extenders
{
    /// <summary>
    /// Helpers the server-side parts share: names made fit for file names, and GZip packing of stored buffers.
    /// </summary>
    public static partial class ExtendersCommon
    {
        /// <summary>The name without the characters a file name or path cannot hold (035's rule).</summary>
        public static string FilterInvalidChars(this string name)
        {
            return ZennoDor.SyncServer.HttpExtenders.FilterInvalidChars(name);
        }

        /// <summary>A parameter worth listing: one that is there and has a name.</summary>
        public static bool IsValid(this DevPrmInfo prm)
        {
            return prm != null && !string.IsNullOrEmpty(prm.name);
        }

        /// <summary>The name a parameter is listed and looked up under in a trip's tables (RTrip, ClassFactory): its name.</summary>
        public static string FormatParameterName(this DevPrmInfo prm)
        {
            return prm.name;
        }

        public static byte[] GZipPack(this byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                    gz.Write(data, 0, data.Length);
                return ms.ToArray();
            }
        }
    }
}
