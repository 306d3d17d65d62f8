/*
 * BlockItem carries one accepted payload from a collector to the monitor and stores: the device
 * ID, the raw bytes and the packet format they came in. The store stub discards everything and
 * does nothing on start or stop.
 */
namespace DataServer
{
    public sealed class BlockItem
    {
        internal int ID;
        internal byte[] Data;
        internal PacketFormat PacketFormat;

        internal BlockItem(int _ID, byte[] _Data, PacketFormat _PacketFormat)
        {
            ID = _ID;
            Data = _Data;
            PacketFormat = _PacketFormat;
        }
    }

    public sealed class DataCollectorStoreStub : IDataCollectorStore, BrariNo.IStartStop
    {
        void IDataCollectorStore.WriteData(BlockItem block) { }
        void IDataCollectorStore.WriteMessage(int serial, string data) { }
        void IDataCollectorStore.WriteConfigLog(int serial, string data) { }
        void BrariNo.IStartStop.Stop() { }
        void BrariNo.IStartStop.Start() { }
    }
}
