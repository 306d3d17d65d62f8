/*
 * Describes one device file with its serial number, date, type, client and server sizes and raw
 * bytes, and raises PropertyChanged only when a setter really changes a value. Name is recomputed
 * on every read from the serial number, date and type, so it follows them but raises no event of
 * its own. Setting either size also recomputes Status by comparing the two sizes; Status has a
 * private setter and raises its own event.
 */
using System;
using System.ComponentModel;

using ServerClient;

namespace ServerProtocol.Structure
{
    public class BinaryFile : IBinaryFile, INotifyPropertyChanged
    {
        /// <summary>
        /// No handler can be attached while the constructor runs, so these assignments raise no
        /// visible events.
        /// </summary>
        public BinaryFile(int deviceSerialNumber, DateTime date, FileType type)
        {
            DeviceSerialNumber = deviceSerialNumber;
            Date = date;
            Type = type;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private int _deviceSerialNumber;
        private FileType _type;
        private DateTime _date;
        private FileSizeStatus _status;
        private int _sizeClient;
        private int _sizeServer;
        private byte[] _data;

        public int DeviceSerialNumber
        {
            get
            {
                return _deviceSerialNumber;
            }
            set
            {
                // Stops listeners being notified when the same value is assigned again; the other
                // setters use the same guard.
                if (_deviceSerialNumber == value)
                {
                    return;
                }

                _deviceSerialNumber = value;
                OnPropertyChanged(Literal.DeviceSerialNumberPropertyName);
            }
        }

        public string Name
        {
            get
            {
                // Joins the formatted serial number, a separator, the formatted date, another
                // separator and the extension from ToFileExtension; both format strings are
                // fetched by number from LocalizedStrings.
                return String
                       .Concat(
                           DeviceSerialNumber.ToString(LocalizedStrings.GetString2(1144)),
                           Literal.NameSplitterOne,
                           Date.ToString(LocalizedStrings.GetString2(2469)),
                           Literal.NameSplitterThree,
                           Type.ToFileExtension());
            }
        }

        public FileType Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (_type == value)
                {
                    return;
                }

                _type = value;
                OnPropertyChanged(Literal.FileTypePropertyName);
            }
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                if (_date == value)
                {
                    return;
                }

                _date = value;
                OnPropertyChanged(Literal.DatePropertyName);
            }
        }

        public FileSizeStatus Status
        {
            get
            {
                return _status;
            }

            private set
            {
                if (_status == value)
                {
                    return;
                }
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        public int SizeOnClient
        {
            get
            {
                return _sizeClient;
            }
            set
            {
                if (_sizeClient == value)
                {
                    return;
                }
                _sizeClient = value;
                OnPropertyChanged("SizeOnClient");

                // Recomputed after every real size change; with both sizes at 0 the file counts as
                // Same, but Status stays at its default until a size first changes.
                ChangeStatus();
            }
        }

        private void ChangeStatus()
        {
            // For example 100 on client and 120 on server gives Different; once both are 120 it
            // becomes Same.
            Status = (SizeOnClient == SizeOnServer) ? FileSizeStatus.Same : FileSizeStatus.Different;
        }

        public int SizeOnServer
        {
            get
            {
                return _sizeServer;
            }
            set
            {
                if (_sizeServer == value)
                {
                    return;
                }
                _sizeServer = value;
                OnPropertyChanged("SizeOnServer");

                // Runs after the SizeOnServer event, so listeners see the size change before any
                // Status change.
                ChangeStatus();
            }
        }

        public byte[] BinaryData
        {
            get
            {
                return _data;
            }
            set
            {
                // Compares array references, not contents: a new array with the same bytes still
                // raises the event, while changing bytes inside the current array raises nothing.
                if (_data == value)
                {
                    return;
                }
                _data = value;
                OnPropertyChanged("BinaryData");
            }
        }

        #region Private methods.

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first keeps the null check and the call on the same instance,
            // even if subscribers change in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
