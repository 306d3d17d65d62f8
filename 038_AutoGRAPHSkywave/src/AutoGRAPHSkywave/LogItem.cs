/*
 * Record bundling a ForwardMessage with a timestamp, a delivery flag, the message type and device
 * each by name and Guid, a success flag and result text.
 */
using System;
using System.Xml.Serialization;
using System.IO.Compression;

namespace AutoGRAPHSkywave
{
    [Serializable]
    public class LogItem
    {
        public ForwardMessage msg;
        public DateTime DT { get; set; }
        public bool IsDelivery { get; set; }
        public string MsgType { get; set; }
        public Guid MsgTypeID { get; set; }
        public string DeviceName { get; set; }
        public Guid DeviceID { get; set; }
        public bool isOK { get; set; }
        public string Result { get; set; }
    }
}
