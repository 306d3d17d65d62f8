/*
 * Implements the reader interface with no storage behind it. It supports no schemes, and every
 * query returns null instead of an empty dictionary.
 */
namespace AutoGRAPH.Extensions.Storage
{
    using GarraTix;
    using System.Collections.Generic;

    internal class DataReaderStub : DataReaderBase, IDataReader
    {
        public string[] SupportSchemas { get { return new string[0]; } }

        /// <summary>
        /// The base receives a null logger and cache store, plus default options.
        /// </summary>
        public DataReaderStub()
            : base(null, null, new StorageOptions())
        { }

        public Dictionary<ReadRecordRequest, RecordContainer> ReadRecords(IZennoDor shellProvider,
            string dataFolder, ReadRecordRequest[] requests)
        {
            return null;
        }

        public Dictionary<int, SourceInfo[]> GetSourcesInfo(IZennoDor shellProvider, string dataFolder, int[] serials, AddSourceInfoDelegate addSourceInfo)
        {
            return null;
        }

        public Dictionary<int, SourceInfo[]> GetRoutesInfo(IZennoDor shellProvider, string dataFolder, int[] requests, AddSourceInfoDelegate addSourceInfo)
        {
            return null;
        }
    }
}
