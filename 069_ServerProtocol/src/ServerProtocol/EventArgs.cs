using System;

namespace ServerProtocol
{
    /// <summary>
    /// The billing state a server reported for a device.
    /// </summary>
    public class BillingStateEventArgs : EventArgs
    {
        public BillingStateEventArgs(string host, int serialNumber, BillingState billingState)
        {
            Host = host;
            SerialNumber = serialNumber;
            BillingState = billingState;
        }

        public string Host { get; }
        public int SerialNumber { get; }
        public BillingState BillingState { get; }
    }

    /// <summary>
    /// How far the loading of one device file has got.
    /// </summary>
    public class FileLoadingProgressEventArgs : EventArgs
    {
        public FileLoadingProgressEventArgs(string host, int serialNumber, DateTime date, RequestFileType fileType,
            int sizeOnClient, int sizeOnServer, int received, int totalSize)
        {
            Host = host;
            SerialNumber = serialNumber;
            Date = date;
            FileType = fileType;
            SizeOnClient = sizeOnClient;
            SizeOnServer = sizeOnServer;
            Received = received;
            TotalSize = totalSize;
        }

        public string Host { get; }
        public int SerialNumber { get; }
        public DateTime Date { get; }
        public RequestFileType FileType { get; }
        public int SizeOnClient { get; }
        public int SizeOnServer { get; }
        public int Received { get; }
        public int TotalSize { get; }
    }
}
