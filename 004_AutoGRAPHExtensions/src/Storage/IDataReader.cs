/*
 * Internal contract for reading stored records, source info and route info from a data folder
 * through an IZennoDor, for the schemas listed in SupportSchemas. Records come back keyed by their
 * ReadRecordRequest, and source and route info are keyed by int.
 */
using GarraTix;
using System.Collections.Generic;
namespace AutoGRAPH.Extensions.Storage {
    interface IDataReader {
        string[] SupportSchemas { get; }
        Dictionary<ReadRecordRequest, RecordContainer> ReadRecords(IZennoDor shellProvider,
            string dataFolder,
            ReadRecordRequest[] requests);
        /// <summary>
        /// Both info queries take an int array and an AddSourceInfoDelegate callback and return
        /// SourceInfo arrays per int key; here the ints are named serials, in GetRoutesInfo
        /// requests.
        /// </summary>
        Dictionary<int, SourceInfo[]> GetSourcesInfo(
            IZennoDor shellProvider, string dataFolder,
            int[] serials,
            AddSourceInfoDelegate addSourceInfo);
        Dictionary<int, SourceInfo[]> GetRoutesInfo(
            IZennoDor shellProvider, string dataFolder,
            int[] requests,
            AddSourceInfoDelegate addSourceInfo);
    }
}
