using GarraTix;
using System;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
    /// <summary>
    /// A request for the online info of one element: its GUID, the address base to use, the online info it has
    /// now (null when none) and the data and sources of its slave elements.
    /// </summary>
    public class GetOnlineInfoRequest
    {
        public Guid guid;
        public IDisposable aga2GlobalObj;
        public OnlineInfo[] curOnlineInfoArray;
        public Dictionary<Guid, DataArrays> slavesDataArrays;
        public Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo;

        public GetOnlineInfoRequest(Guid guid, IDisposable aga2GlobalObj, OnlineInfo[] curOnlineInfoArray = null,
            Dictionary<Guid, DataArrays> slavesDataArrays = null, Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo = null)
        {
            this.guid = guid;
            this.aga2GlobalObj = aga2GlobalObj;
            this.curOnlineInfoArray = curOnlineInfoArray;
            this.slavesDataArrays = slavesDataArrays;
            this.slavesSourcesInfo = slavesSourcesInfo;
        }
    }

    /// <summary>
    /// A request to compute and keep the online info of one element in one data store: what the element's
    /// computation starts from, the address base, the online info to reuse, the limits of entries and samples,
    /// the online period and the slaves' data and sources.
    /// </summary>
    public class SaveOnlineInfoRequest
    {
        public InitComputeInfo computeInfo;
        public IDisposable aga2GlobalObj;
        public OnlineInfo[] curOnlineInfoArray;
        public int entriesLimit;
        public int samplesLimit;
        public ReportTimeSpan onlinePeriod;
        public Dictionary<Guid, DataArrays> slavesDataArrays;
        public Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo;

        public SaveOnlineInfoRequest(InitComputeInfo computeInfo, IDisposable aga2GlobalObj, OnlineInfo[] curOnlineInfoArray,
            int entriesLimit, int samplesLimit, ReportTimeSpan onlinePeriod,
            Dictionary<Guid, DataArrays> slavesDataArrays, Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo)
        {
            this.computeInfo = computeInfo;
            this.aga2GlobalObj = aga2GlobalObj;
            this.curOnlineInfoArray = curOnlineInfoArray;
            this.entriesLimit = entriesLimit;
            this.samplesLimit = samplesLimit;
            this.onlinePeriod = onlinePeriod;
            this.slavesDataArrays = slavesDataArrays;
            this.slavesSourcesInfo = slavesSourcesInfo;
        }
    }
}
