/*
 * Sends one binary request for a set of devices to a version-3 server over a socket and turns the
 * reply into typed responses. GetData builds the request with makeRequest and reads the reply
 * header through RHeader. It then reads one fixed-size record per device and, for data requests,
 * reads each device's file bytes in a second pass. Devices that the reply never mentioned come
 * back last as failed responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;

namespace DataLoader
{
    sealed class DataLoader3 : DataLoaderBase
    {
        public override bool AuthenticationSupported { get { return false; } }

        internal DataLoader3(string host, int port)
            : base(host, port)
        {
            CurrentVersion = ServerVersion.V3;
        }
        public override string ToString()
        {
            return string.Format("{0}:{1}/V3", ServerHost, ServerPort);
        }

        /// <summary>
        /// The prefix is 10 bytes: a 4-byte int length, a 2-byte type and a 4-byte int count. So
        /// the length field is 10 plus the payload size, and the count is how many whole requests
        /// of singleRequestLength fit in rData.
        /// </summary>
        byte[] makeRequest(Version3.ServerRequestType rType, byte[] rData, int singleRequestLength)
        {
            return Extenders.Combine(new byte[][] {
                BitConverter.GetBytes(10 + rData.Length),
                BitConverter.GetBytes((ushort)rType),
                BitConverter.GetBytes(rData.Length / singleRequestLength),
                rData
            });
        }

        public override IEnumerable<T> GetData<T>(IEnumerable<RequestData> devices, bool onlyHeaders, FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false)
        {
            // GetData is an iterator, so the socket is opened on the first MoveNext. The finally
            // block closes it even when the caller stops enumerating early.
            Socket sck = getSocket();
            try
            {
            // ToDictionary throws on duplicate IDs, so each device may appear only once in a call.
            Dictionary<int, RequestData> deviceDict = devices.ToDictionary(p => p.ID, p => p);

            // The request type picks between routes and plain files and between headers only and
            // full data. The reply header's own type decides which phase yields the results.
            Version3.ServerRequestType type = loadRoutes
                ? onlyHeaders ? Version3.ServerRequestType.RouteHeaderRequest : Version3.ServerRequestType.RouteDataRequest
                : onlyHeaders ? Version3.ServerRequestType.HeaderRequest : Version3.ServerRequestType.DataRequest;
            sck.Send(makeRequest(type, Extenders.Combine(devices.Select(p => p.Data).ToArray()), Version3.Consts.REQUEST_SIZE));

            var hdr = new RHeader(sck);
            List<T> resp = new List<T>();

            for (int i = 0; i < hdr.Count; i++)
            {
                // Every record is prefixed by its length, and any length other than RESPONSE_SIZE
                // is treated as corrupt.
                int rLength = sck.ReadInt32();
                if (rLength != Version3.Consts.RESPONSE_SIZE)
                    throw new InvalidDataException(string.Format(ERR_CORRUPTED_SIZE, Version3.Consts.RESPONSE_SIZE, rLength));

                T r = new T();
                r.FromSocket(sck);
                byte[] b = sck.ReadBytes(2);

                ServerFlags isnew = (ServerFlags)b[0];
                byte format = b[1];

                // The two raw bytes are reduced to flags: any nonzero first byte sets
                // MoreFilesExists, and any nonzero format byte sets IsSBIN.
                r.Flags = (ServerFlags)(((int)isnew > 0 ? (int)ServerFlags.MoreFilesExists : 0)
                    | (format > 0 ? (int)ServerFlags.IsSBIN : 0));

                if (deviceDict.ContainsKey(r.ID))
                {
                    r.FromRequest = deviceDict[r.ID];
                    r.Tag = deviceDict[r.ID].Tag;
                    resp.Add(r);

                    if (hdr.RequestType == Version3.ServerRequestType.HeaderRequest
                        || hdr.RequestType == Version3.ServerRequestType.RouteHeaderRequest)
                        yield return r;
                }
                else
                {
                    // A record for an unrequested ID ends the header loop only when its raw first
                    // byte carries IncompletedRequest. Otherwise the record is skipped.
                    if (isnew.HasFlag(ServerFlags.IncompletedRequest))
                    {
                        break;
                    }
                }
            }

            if (initResponse != null)
                initResponse(resp.ToDictionary(p => p.ID, r => Math.Max(r.ServerFileLength - r.ClientFileLength, 0)));

            if (hdr.RequestType == Version3.ServerRequestType.DataRequest
                    || hdr.RequestType == Version3.ServerRequestType.RouteDataRequest)
                for (int i = 0; i < resp.Count; i++)
                {
                    T r = resp[i];
                    int diff = r.ServerFileLength - r.ClientFileLength;

                    // For example, server 100 and client 120 give -20. That becomes an empty
                    // payload and a diff of zero, so no bytes are read.
                    if (diff <= 0)
                    {
                        ((ResponseData)(object)r).Data = new byte[0];
                        diff = 0;
                    }

                    // The progress callback can abort the data pass by returning false.
                    if (progress != null && !progress(r.FileName, r.ID, 0, diff, r.Tag))
                        break;

                    if (diff > 0)
                    {
                        ((ResponseData)(object)r).Data = sck.ReadBytes(diff, r.FileName, progress, r.ID);
                        if (progress != null && !progress(r.FileName, r.ID, diff, diff, r.Tag))
                            break;
                    }
                    yield return r;
					InvokeDataArrived((ResponseData)(object)r);
                }
            
            sck.Close();
            
            var d = resp.ToDictionary(p => p.ID, p => p);
            // Requested devices with no record in the reply are yielded as Failed results after
            // the socket is closed.
            foreach (T remainDevice in deviceDict.Where(p => !d.ContainsKey(p.Key)).Select(p => p.Value.Failed<T>()))
            {
                yield return remainDevice;
                if (remainDevice is ResponseData)
					InvokeDataArrived((ResponseData)(object)remainDevice);
            }
            }
            finally
            {
                sck.Close();
            }
        }

        private sealed class RHeader
        {
            internal readonly int MaxLength;
            internal readonly Version3.ServerRequestType RequestType;
            internal readonly int Count;

            /// <summary>
            /// The header fields are read in this order: an int32 MaxLength, an int16 request type
            /// (only when withRequestType is true), then an int32 record count.
            /// </summary>
            internal RHeader(Socket sck, bool withRequestType = true)
            {
                MaxLength = sck.ReadInt32();
                if (withRequestType)
                    RequestType = (Version3.ServerRequestType)(ushort)sck.ReadInt16();
                Count = sck.ReadInt32();
            }
        }

    }
}
