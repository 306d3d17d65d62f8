/*
 * Bindable model of one device row. Serial and Guid are fixed at construction; every other stored
 * property raises PropertyChanged only when its value actually changes. Computed properties (the
 * KB values, Percent, IsWaiting) raise no notification of their own and change only through the
 * properties they read. When SynchronizeInvoke is set and the caller is on another thread,
 * notifications are posted to that object's thread, so background updates reach bound UI on the
 * right thread.
 */
using System;
using System.ComponentModel;
using ServerProtocol;

namespace RennoNo.UI.Module
{
    public sealed class PDeviceItem : INotifyPropertyChanged
    {
        private string _name;
        private string _groupName;
        private DateTime? _lastFileDate;
        private int _expected;
        private int _received;
        private int _receivedTotal;
        private DeviceItemState _state;
        private BillingState _billingState;
        private int _sizeOnClient;
        private int _sizeOnServer;
        private bool _isObsolete;
        private string _regNumber;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Optional; while null, PropertyChanged is raised on whatever thread changed the property.
        /// </summary>
        public ISynchronizeInvoke SynchronizeInvoke { get; set; }

        /// <summary>
        /// Serial and Guid have no setter and are assigned only in the constructor.
        /// </summary>
        public int Serial { get; }

        public Guid Guid { get; }

        public string RegNumber
        {
            get => _regNumber;
            set
            {
                // String == compares by value, so assigning an equal string raises no
                // notification.
                if (_regNumber == value)
                {
                    return;
                }

                _regNumber = value;
                OnPropertyChanged(nameof(RegNumber));
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string GroupName
        {
            get => _groupName;
            set
            {
                if (_groupName == value)
                {
                    return;
                }

                _groupName = value;
                OnPropertyChanged(nameof(GroupName));
            }
        }

        public DateTime? LastFileDate
        {
            get => _lastFileDate;
            set
            {
                // Nullable comparison: null equals null, and a change to or from null counts as a
                // change and raises the event.
                if (_lastFileDate == value)
                {
                    return;
                }

                _lastFileDate = value;
                OnPropertyChanged(nameof(LastFileDate));
            }
        }

        public int SizeOnClient
        {
            get => _sizeOnClient;
            set
            {
                if (_sizeOnClient == value)
                {
                    return;
                }

                _sizeOnClient = value;
                OnPropertyChanged(nameof(SizeOnClient));
            }
        }

        public int SizeOnServer
        {
            get => _sizeOnServer;
            set
            {
                if (_sizeOnServer == value)
                {
                    return;
                }

                _sizeOnServer = value;
                OnPropertyChanged(nameof(SizeOnServer));
            }
        }

        public int Expected
        {
            get => _expected;
            set
            {
                if (_expected == value)
                {
                    return;
                }

                _expected = value;
                OnPropertyChanged(nameof(Expected));
            }
        }

        public int Received
        {
            get => _received;
            set
            {
                if (_received == value)
                {
                    return;
                }

                _received = value;
                OnPropertyChanged(nameof(Received));
            }
        }

        public int ReceivedTotal
        {
            get => _receivedTotal;
            set
            {
                if (_receivedTotal == value)
                {
                    return;
                }

                _receivedTotal = value;
                OnPropertyChanged(nameof(ReceivedTotal));
            }
        }

        /// <summary>
        /// No PropertyChanged is raised under this name, only for Received; 1536 bytes reads as
        /// 1.5.
        /// </summary>
        public double ReceivedInKB => Received / 1024.0;

        public double ReceivedTotalInKB => ReceivedTotal / 1024.0;

        /// <summary>
        /// Likewise notified only through State.
        /// </summary>
        public bool IsWaiting => State == DeviceItemState.Waiting;

        public DeviceItemState State
        {
            get => _state;
            set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        public BillingState BillingState
        {
            get => _billingState;
            set
            {
                if (_billingState == value)
                {
                    return;
                }

                _billingState = value;
                OnPropertyChanged(nameof(BillingState));
            }
        }

        /// <summary>
        /// Guards against division by zero when nothing is expected. The float cast avoids integer
        /// division, e.g. 3 of 8 gives 37.5, truncated to 37. The result is not clamped, so
        /// Received above Expected gives more than 100.
        /// </summary>
        public int Percent => Expected == 0
            ? 0
            : (int)((float)Received / Expected * 100);

        public bool IsObsolete
        {
            get => _isObsolete;
            set
            {
                if (_isObsolete == value)
                {
                    return;
                }

                _isObsolete = value;
                OnPropertyChanged(nameof(IsObsolete));
            }
        }

        internal PDeviceItem(int serial, string regNumber, Guid guid, string name, string groupName)
        {
            Serial = serial;
            // Going through the setters raises PropertyChanged, but no handler is subscribed yet
            // and SynchronizeInvoke is null, so nothing is observed.
            RegNumber = regNumber;
            Guid = guid;
            Name = name;
            GroupName = groupName;
            // New items start marked obsolete; the field defaults to false, so this really changes
            // it.
            IsObsolete = true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // A null SynchronizeInvoke counts as no marshalling needed.
            if (SynchronizeInvoke?.InvokeRequired ?? false)
            {
                // BeginInvoke posts without waiting; on the target thread InvokeRequired is false,
                // so the re-entered call raises the event there. Handlers read property values at
                // that later moment, not at the time of the change.
                SynchronizeInvoke.BeginInvoke(new Action(() => OnPropertyChanged(propertyName)), null);
                return;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
