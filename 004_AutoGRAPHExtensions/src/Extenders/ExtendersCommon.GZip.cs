using System.IO;
using System.IO.Compression;

namespace AutoGRAPH.Extensions.Extenders
{
    public static partial class ExtendersCommon
    {
        /// <summary>The bytes GZipPack packed; data that is not GZip throws InvalidDataException.</summary>
        public static byte[] GZipUnpack(this byte[] data)
        {
            using (var gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var ms = new MemoryStream())
            {
                gz.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
