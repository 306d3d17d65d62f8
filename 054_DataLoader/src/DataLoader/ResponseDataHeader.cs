/*
 * Carries the header of a server response for one device file and turns it into the next request.
 * FromSocket fills ID, a six-character file name and both lengths from the stream, but it does not
 * read Flags.
 */
using System;
using System.Net.Sockets;

namespace DataLoader
{
    public class ResponseDataHeader : IDPassPair
    {
        public string FileName;
        public ServerFlags Flags;
        public int ClientFileLength;
        public int ServerFileLength;

        internal RequestData FromRequest;
        public object Tag;
        const ServerFlags ERR_FLAG = ServerFlags.IncompletedRequest | ServerFlags.DeviceNotInService | ServerFlags.DeviceDisabledByBilling | ServerFlags.NotAllowed | 
            ServerFlags.PositionUnknown | ServerFlags.UserNotFound | ServerFlags.UnableProcessRequest | ServerFlags.ErrorWritingATG |
            ServerFlags.V5_NoFiles | ServerFlags.V5_NoData | ServerFlags.V5_CantRead;
        /// <summary>
        /// True only when none of the flags in ERR_FLAG is set.
        /// </summary>
        public Boolean IsSuccess
        {
            get
            {
                return (Flags & ERR_FLAG) == 0;
            }
        }

        /// <summary>
        /// Builds a request for the same device, password and version, carrying this file name and
        /// the server length; FromRequest must be set, or this throws.
        /// </summary>
        public RequestData Continue()
        {
            return new RequestData(FromRequest.requestVersion, FromRequest.ID, FromRequest.Pass, FileName, ServerFileLength) { requestVersion = FromRequest.requestVersion };
        }

        /// <summary>
        /// Returns the original request object itself, not a copy.
        /// </summary>
        public RequestData Repeat()
        {
            return FromRequest;
        }

        internal void FromSocket(Socket sck)
        {
            ID = SocketHelpers.ReadInt32(sck);
            FileName = SocketHelpers.ReadString(sck, 6);
            ClientFileLength = SocketHelpers.ReadInt32(sck);
            ServerFileLength = SocketHelpers.ReadInt32(sck);
        }

        public override string ToString()
        {
            return string.Format("{0}, FileName={1}, Client={2}, Server={3}", ID, FileName, ClientFileLength, ServerFileLength);
        }
    }
}
