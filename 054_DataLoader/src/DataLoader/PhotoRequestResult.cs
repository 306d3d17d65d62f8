/*
 * Holds the state of a photo request as reported by the server, along with the photos it lists.
 * The socket constructor reads a fixed header and then FileCount entries, field by field in stream
 * order, so any change in read order shifts every later field. The parameterless constructor gives
 * an empty list.
 */
using System.Net.Sockets;
using System;
using ServerProtocol;
using System.Collections.Generic;

namespace DataLoader
{
    public sealed class PhotoRequestResult
    {
        public PhotoRequestStatus Status;
        public int RequestId;
        public int PercentCompleted;
        public int FileCount;

        internal int RespLength, RespSerial, RespFlags;

        public CameraType CameraType;
        public PhotoListEntry[] Entries;

        public DateTime SDUTC, EDUTC;

        internal PhotoRequestResult()
        {
            Entries = new PhotoListEntry[0];
        }

        /// <summary>
        /// Header order: length, serial, request ID, a status byte, a percent byte, 16-bit flags
        /// and a 32-bit file count.
        /// </summary>
        internal PhotoRequestResult(System.Net.Sockets.Socket sck)
        {
            RespLength = SocketHelpers.ReadInt32(sck);
            RespSerial = SocketHelpers.ReadInt32(sck);
            RequestId = SocketHelpers.ReadInt32(sck);
            Status = (PhotoRequestStatus)SocketHelpers.ReadBytes(sck, 1)[0];
            PercentCompleted = SocketHelpers.ReadBytes(sck, 1)[0];
            RespFlags = SocketHelpers.ReadInt16(sck);
            FileCount = SocketHelpers.ReadInt32(sck);
            var entries = new List<PhotoListEntry>();
            for (int _ = 0; _ < FileCount; _++)
            {
                var ple = new PhotoListEntry();
                ple.Serial = SocketHelpers.ReadInt32(sck);
                ple.Camera = SocketHelpers.ReadBytes(sck, 1)[0];
                int iDt = SocketHelpers.ReadInt32(sck);
                // DT is packed into 32 bits: the year from 1980 sits in bits 25 and up, the month
                // in 21-24, the day in 16-20, the hour in 11-15, the minute in 5-10 and half the
                // seconds in 0-4. Example: year field 37, month 11, day 4, hour 20, minute 24 and
                // seconds field 3 give 2017-11-04 20:24:06 UTC. An out-of-range part makes
                // DateTime throw.
                ple.DT = new DateTime(
                    year: (iDt >> 25) + 1980,
                    month: ((iDt >> 21) & 15),
                    day: (iDt >> 16) & 31,
                    hour: (iDt >> 11) & 31,
                    minute: (iDt >> 5) & 63,
                    second: (iDt & 31) << 1,
                    DateTimeKind.Utc);
                ple.Id = SocketHelpers.ReadInt16(sck);
                ple.Size = SocketHelpers.ReadInt32(sck);
                ple.Loaded = (SocketHelpers.ReadBytes(sck, 1)[0]) > 0;
                entries.Add(ple);
            }
            Entries = entries.ToArray();
        }

        public override string ToString()
        {
            return Status + ": " + RequestId + ", files: " + FileCount + ", completed: " + PercentCompleted;
        }
    }
}
