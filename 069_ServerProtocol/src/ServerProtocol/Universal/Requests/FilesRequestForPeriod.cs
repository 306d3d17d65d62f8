/*
 * Request for a device's files within a date range. The shorter constructors fill in defaults: a
 * missing password becomes the empty string, and a missing range runs from DateTime.MinValue to
 * DateTime.MaxValue, the widest span DateTime allows. The password is excluded from the Polenter
 * serializer's output. The serial number can only be set inside the class, while password and
 * dates stay publicly settable.
 */
using System;
using System.Runtime.Serialization;
using Polenter.Serialization;

namespace ServerProtocol.Universal.Requests
{
    [DataContract]
    public class FilesRequestForPeriod
    {
        #region Fields

        private int _deviceSerialNumber;
        private string _devicePassword;
        private DateTime _dateFrom;
        private DateTime _dateTo;
        #endregion

        #region Constructors
        public FilesRequestForPeriod()
        {
        }

        public FilesRequestForPeriod(int deviceSerialNumber)
            : this(deviceSerialNumber, string.Empty) { }

        /// <summary>
        /// Passing MinValue and MaxValue leaves the range open at both ends. Neither this
        /// constructor nor the full one checks that DateFrom is not after DateTo.
        /// </summary>
        public FilesRequestForPeriod(int deviceSerialNumber, string devicePassword)
            : this( deviceSerialNumber, devicePassword, DateTime.MinValue, DateTime.MaxValue)
        { }

        public FilesRequestForPeriod(int deviceSerialNumber, string devicePassword, DateTime dateFrom, DateTime dateTo)
        {
            DeviceSerialNumber = deviceSerialNumber;
            DevicePassword = devicePassword;
            DateFrom = dateFrom;
            DateTo = dateTo;
        } 
        #endregion

        #region Properties

        public int DeviceSerialNumber
        {
            get { return _deviceSerialNumber; }
            private set { _deviceSerialNumber = value; }
        }

        [ExcludeFromSerialization]
        public string DevicePassword
        {
            get { return _devicePassword; }
            set { _devicePassword = value; }
        }

        public DateTime DateFrom
        {
            get { return _dateFrom; }
            set { _dateFrom = value; }
        }

        public DateTime DateTo
        {
            get { return _dateTo; }
            set { _dateTo = value; }
        }
        #endregion
    }
}
