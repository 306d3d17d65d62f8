using BINParser;
using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataBase
{
    public sealed partial class DeviceDataBase
    {
        /// <summary>The role of a server that names none.</summary>
        private const string DefaultRoleName = "";

        /// <summary>An erased entry of a data file: a record of no type and no time, of the file's block size (16 for SBIN).</summary>
        private static byte[] SerializeEmptyDevData(int blockSize)
        {
            return AGBINFile.Encode(new DeviceRecord { TypeId = RecordType.Unknown, IsSBIN = blockSize == AGBINFile.SBINSize });
        }
    }
}
