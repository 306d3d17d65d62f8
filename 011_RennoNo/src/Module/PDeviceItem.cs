namespace RennoNo.Module
{
	#region using

	using ServerProtocol;
	using System;
	using System.ComponentModel;

	#endregion using

	/// <summary>
	/// This class stores info about device at any given time and
	/// notifies subscribers of changes
	/// </summary>
	public sealed class PDeviceItem : INotifyPropertyChanged
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PDeviceItem"/> class.
		/// </summary>
		/// <param name="serial">The serial.</param>
		/// <param name="regNumber">The reg number.</param>
		/// <param name="guid">The GUID</param>
		/// <param name="name">The name.</param>
		/// <param name="groupName">Name of the group.</param>
		public PDeviceItem(int serial, string regNumber, Guid guid, string name, string groupName)
		{
			Serial = serial;
			RegNumber = regNumber;
			Guid = guid;
			Name = name;
			GroupName = groupName;
			// New items start obsolete until something marks the device as current.
			IsObsolete = true;
		}

		#endregion Constructors

		#region INotifyPropertyChanged interface

		/// <summary>
		/// Occurs when the value of any public property has been changed
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion INotifyPropertyChanged interface

		#region Public properties

		/// <summary>
		/// Gets or sets the ISynchronizeInvoke implementing control,
		/// note that when this control is not null all the notifications
		/// delivers trough it
		/// </summary>
		/// <value>The synchronize invoke.</value>
		public ISynchronizeInvoke SynchronizeInvoke { get; set; }

		/// <summary>
		/// Gets the serial.
		/// </summary>
		/// <value>The serial.</value>
		public int Serial { get; }

		/// <summary>
		/// Gets the unique responder identifier.
		/// </summary>
		/// <value>The GUID.</value>
		public Guid Guid { get; }

		/// <summary>
		/// Gets and sets registration number.
		/// </summary>
		/// <value>The reg number.</value>
		public string RegNumber
		{
			get
			{
				return _regNumber;
			}
			set
			{
				// Each setter returns early on an equal value so re-assigning the same data raises
				// no PropertyChanged and causes no needless UI refresh.
				if (_regNumber == value)
					return;
				_regNumber = value;
				OnPropertyChanged("RegNumber");
			}
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name == value)
					return;
				_name = value;
				OnPropertyChanged("Name");
			}
		}

		/// <summary>
		/// Gets or sets the name of the group.
		/// </summary>
		/// <value>The name of the group.</value>
		public string GroupName
		{
			get { return _groupName; }
			set
			{
				if (_groupName == value)
					return;
				_groupName = value;
				OnPropertyChanged("GroupName");
			}
		}

		/// <summary>
		/// Gets or sets the date of the last file that has been transferred for this device
		/// </summary>
		/// <value>The last file date.</value>
		public DateTime? LastFileDate
		{
			get { return _lastFileDate; }
			set
			{
				if (_lastFileDate == value)
					return;
				_lastFileDate = value;
				OnPropertyChanged("LastFileDate");
			}
		}

		/// <summary>
		/// Gets or sets the size of device data on client
		/// </summary>
		/// <value>The size on client.</value>
		public int SizeOnClient
		{
			get { return _sizeOnClient; }
			set
			{
				if (_sizeOnClient == value)
					return;
				_sizeOnClient = value;
				OnPropertyChanged("SizeOnClient");
			}
		}

		/// <summary>
		/// Gets or sets the size of device data on server
		/// </summary>
		/// <value>The size on server.</value>
		public int SizeOnServer
		{
			get { return _sizeOnServer; }
			set
			{
				if (_sizeOnServer == value)
					return;
				_sizeOnServer = value;
				OnPropertyChanged("SizeOnServer");
			}
		}

		/// <summary>
		/// Gets or sets the expected size - indicates the full size of file to be transferred
		/// </summary>
		/// <value>The expected size in bytes.</value>
		public int Expected
		{
			get { return _expected; }
			set
			{
				if (_expected == value)
					return;
				_expected = value;
				OnPropertyChanged("Expected");
			}
		}

		/// <summary>
		/// Gets or sets the received - indicates the amount of bytes received in current session
		/// </summary>
		/// <value>The received.</value>
		public int Received
		{
			get { return _received; }
			set
			{
				if (_received == value)
					return;
				_received = value;
				OnPropertyChanged("Received");
			}
		}

		/// <summary>
		/// Gets or sets the total amount of records received for this device
		/// </summary>
		public int ReceivedTotal
		{
			get { return _receivedTotal; }
			set
			{
				if (_receivedTotal == value)
					return;
				_receivedTotal = value;
				OnPropertyChanged("ReceivedTotal");
			}
		}

		/// <summary>
		/// Gets the amount received in current session in KB.
		/// </summary>
		public double ReceivedInKB
		{
			// Computed from Received and has no change notification of its own, so bound views
			// only refresh it when something else raises an event.
			get { return Received / 1024.0; }
		}

		/// <summary>
		/// Gets the received total in KB.
		/// </summary>
		public double ReceivedTotalInKB
		{
			get { return ReceivedTotal / 1024.0; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is waiting.
		/// </summary>
		/// <value><c>true</c> if this instance is waiting; otherwise, <c>false</c>.</value>
		public bool IsWaiting
		{
			// Derived from State; no event is raised under this name when State changes.
			get { return State == DeviceItemState.Waiting; }
		}

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>The state.</value>
		public DeviceItemState State
		{
			get { return _state; }
			set
			{
				if (_state == value)
					return;
				_state = value;
				OnPropertyChanged("State");
			}
		}



		/// <summary>
		/// Gets the state of the billing. If server does not support billing then
		/// BillingState.Unknown is returned.
		/// </summary>
		/// <value>The state of the billing.</value>
		public BillingState BillingState
		{
			get { return _billingState; }
			set
			{
				if (_billingState == value)
					return;
				_billingState = value;
				OnPropertyChanged("BillingState");
			}
		}

		/// <summary>
		/// Gets the percent.
		/// </summary>
		/// <value>The percent.</value>
		public int Percent
		{
			get
			{
				// Guards the division while the expected size is still unknown or zero.
				if (Expected == 0)
					return 0;
				// Float division keeps the fraction before scaling and the cast truncates, e.g.
				// 1536 of 4096 bytes gives 37. Nothing clamps it, so Received above Expected gives
				// more than 100.
				return (int)((Received / (float)Expected) * 100);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is obsolete. In the case of service device offline.
		/// </summary>
		/// <value><c>true</c> if this instance is obsolete; otherwise, <c>false</c>.</value>
		public bool IsObsolete
		{
			get { return _isObsolete; }
			set
			{
				if (_isObsolete == value)
					return;
				_isObsolete = value;
				OnPropertyChanged("IsObsolete");
			}
		}

		#endregion Public properties

		#region Private stuff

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

		private void OnPropertyChanged(string propertyName)
		{
			if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
			{
				// Re-posts this same method on the control's thread, so the event always fires
				// there and never on the caller's thread; the call does not wait for handlers to
				// run.
				SynchronizeInvoke.BeginInvoke(new Action(() => OnPropertyChanged(propertyName)), null);
			}
			else
			{
				// Runs inline when no control is set or the caller is already on its thread.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion Private stuff
	}
}
