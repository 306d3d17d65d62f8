/*
 * Exposes the tracking application to COM clients as an automation object with stateful selection.
 * A client picks a group and then a car by 1-based index, by group file name or by device serial,
 * and reads the car's registry properties and latest online fix from the shell provider.
 * StartComputing or WaitForComputing loads trip lists for a time span on a background task, and
 * the results fill _tripInfoList, _tripsInfo and _dataArrays. TripIndex, CrdEntryIndex and the
 * entry-list setters read those results, so calls must go in order: group, car, computing, trip,
 * then entries or track points. Geo-fence members add, rename, resize, select and query check
 * points through the shell's tree and registry, and four application events are forwarded as COM
 * events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor.Classes.Exporters;
using ZennoDor.UI.OleServer;
using DataLoader;
using KML;

namespace ZennoDor.OleServer
{
	/// <summary>
	/// COM registration: the Guid attribute must stay equal to ClassId, and ComSourceInterfaces
	/// names the interface whose events clients receive by connection point.
	/// </summary>
	[ComVisible(true)]
	[Guid("D8625B15-227D-4927-B466-E80DCACEEBC2")]
	[ProgId("AutoGRAPH.AutoGRAPHAutomation")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IAutoGRAPHAutomationEvents))]
	public class AutoGRAPHAutomation : ReferenceCountedObject, IAutoGRAPHAutomation
	{
		#region shared variables

		/// <summary>
		/// Message prefixes for the ArgumentOutOfRangeException texts; nothing here assigns them,
		/// so they may be null, which string.Concat treats as empty text.
		/// </summary>
		[Translatable] public string StrInvalidGroupIndex;
		[Translatable] public string StrInvalidCarNumber;
		[Translatable] public string StrInvalidVehicleIndex;
		[Translatable] public string StrInvalidTripIndex;
		[Translatable] public string StrInvalidCrdEntryIndex;
		[Translatable] public string StrInvalidGroupFileName;

		/// <summary>
		/// First DataArrays of the last computing run; GetPrmData resolves parameter aliases
		/// against it and SetEntriesList passes it to AddClassicDataEntries.
		/// </summary>
		private DataArrays _dataArrays;
		/// <summary>
		/// Item1 of the last computing result; only its first element, cast to
		/// List&lt;AGListFields&gt;, backs TripsNum and TripIndex, while ExportListToFile flattens
		/// every list it holds.
		/// </summary>
		private object[] _tripInfoList;
		/// <summary>
		/// Per-trip track and stage data taken from _dataArrays; trip n (1-based) is read as
		/// _tripsInfo[n - 1] by TripCrdEntriesNum, CrdEntryIndex and SetEntriesList.
		/// </summary>
		private SharedTripInfo[] _tripsInfo;
		/// <summary>
		/// Entries of the current trip, rebuilt by SetEntriesList and read by EntryIndex; being
		/// readonly, it is cleared and refilled rather than replaced.
		/// </summary>
		private readonly List<AGListFields> _entriesList = new List<AGListFields>();

		#endregion

		#region shared auxiliary member variables

		/// <summary>
		/// Cancellation source of the current computation; RunComputing cancels the old one before
		/// creating the next, and Computing hands its token to the data load.
		/// </summary>
		private CancellationTokenSource _computingCts;

		#endregion

		#region Guids

		/// <summary>
		/// ClassId repeats the class's Guid attribute; change the two together.
		/// </summary>
		internal const string ClassId = "D8625B15-227D-4927-B466-E80DCACEEBC2";
		internal const string InterfaceId = "F5EF148F-5059-43D0-9F70-71DBAE21EAB3";
		internal const string EventsId = "590E3923-C635-4464-B7A5-70A1C3CA652F";
		internal const string TypeLibId = "12BAD3AB-261B-4C71-81EA-3CEA13EFE1B5";

		#endregion

		#region events

		public delegate void OnChangeCarsListsEventHandler();

		public delegate void OnChangeParametersEventHandler();

		public delegate void OnCloseServerEventHandler();

		public delegate void OnEndComputingEventHandler();

		public delegate void OnEndFieldsComputingEventHandler();

		public delegate void OnReceiveOnlineDataEventHandler();

		/// <summary>
		/// Raised only from the handlers hooked in the constructor; OnEndComputing fires on every
		/// AppBootstrap.SettingsChanged, which RunComputing raises after each run.
		/// </summary>
		public event OnChangeCarsListsEventHandler OnChangeCarsLists;

		public event OnReceiveOnlineDataEventHandler OnReceiveOnlineData;

		public event OnCloseServerEventHandler OnCloseServer;

		public event OnChangeParametersEventHandler OnChangeParameters;

		public event OnEndComputingEventHandler OnEndComputing;

		public event OnEndFieldsComputingEventHandler OnEndFieldsComputing;

		/// <summary>
		/// Pairs the stage name that SetEntriesList looks up in rangeStages with the status filter
		/// passed to AddClassicDataEntries.
		/// </summary>
		internal struct PrmData
		{
			/// <summary>
			/// Never assigned, so it holds the default: null Name and StatusFilter 0; any PrmData
			/// with those two values compares equal to it.
			/// </summary>
			internal static readonly PrmData Empty;
			internal string Name;
			internal int StatusFilter;

			internal PrmData(string name, int statusFilter)
			{
				Name = name;
				StatusFilter = statusFilter;
			}
		}

		#endregion

		#region local auxiliary member variables

		/// <summary>
		/// Shell facade for tree nodes, serial numbers, registry properties, online data and
		/// UI-thread calls; the ?. chain in the constructor leaves it null when AppSettings or
		/// oleServerModule is null.
		/// </summary>
		private readonly GarraTix.UI.IZennoDor _shellProvider;

		/// <summary>
		/// Device groups built by CreateDeviceNodes; GroupIndex and CarIndex are positions in this
		/// array and its Elements, and every read of GroupsNum rebuilds it.
		/// </summary>
		private OneLevelGroupOrElement[] _deviceNodes;
		/// <summary>
		/// Geo-fence elements, filled only by reading CheckPointsNum; CheckPointIndex and
		/// DeleteCheckPoint index into it.
		/// </summary>
		private ElementNode[] _geoFences;

		// the registry properties read for a group and a car; their names are not in the code (empty, as the device data
		// handler's number, alias and phone), so the reads leave the values null
		private readonly RegistryProperty _addressProp = new RegistryProperty("");
		private readonly RegistryProperty _contactsProp = new RegistryProperty("");
		private readonly RegistryProperty _fileNameProp = new RegistryProperty("");
		private readonly RegistryProperty _numberProp = new RegistryProperty("");
		private readonly RegistryProperty _aliasProp = new RegistryProperty("");
		private readonly RegistryProperty _phoneNoProp = new RegistryProperty("");

		/// <summary>
		/// GUID of the selected car, set by CarIndex and passed to the data load in Computing.
		/// </summary>
		private Guid _deviceGuid;
		/// <summary>
		/// Group count cached by GroupsNum; SetGroupIndexByFileName loops up to it right after
		/// reading GroupsNum, so it matches _deviceNodes there.
		/// </summary>
		private int _groupsNum;
		/// <summary>
		/// 0-based selections behind the 1-based GroupIndex and CarIndex; _carIndex becomes -1 on a
		/// group change, so CarIndex reads 0 until a car is chosen.
		/// </summary>
		private int _groupIndex, _carIndex;
		private int _checkPointIndex;
		private int _computingTimeout;
		private int _fieldsComputingTimeout;
		private string _tripEntriesListTypeName, _tripEntriesListKindName;
		private string _propertyName;
		private int _crdEntryIndex;
		private int _entryIndex;
		private readonly string[] _dataSetNames;
		private Task _getComputingResultTask;

		#endregion

		#region OneLevelGroupOrElement

		/// <summary>
		/// Tree node reduced to GUID, name and element children; the constructor recurses, so each
		/// element keeps its own element children, and children of other node types are dropped.
		/// </summary>
		private class OneLevelGroupOrElement
		{
			public readonly Guid GUID;
			public readonly string Name;
			public readonly OneLevelGroupOrElement[] Elements;

			public OneLevelGroupOrElement(Guid guid, string name, IEnumerable<GroupOrElementInfo> children)
			{
				GUID = guid;
				Name = name;

				// Null children leave Elements null, which FindGroupByDevice, GroupIndex, CarIndex
				// and SetCarIndexByDevice check before use.
				if (children != null)
				{
					Elements = children.Where(n => n.Type == GroupNodeType.Element)
					                   .Select(p => new OneLevelGroupOrElement(p.GUID, p.Name, p.Children))
					                   .ToArray();
				}
			}
		}

		#endregion

		#region construction

		public AutoGRAPHAutomation()
		{
			_shellProvider = (GarraTix.UI.IZennoDor)AppBootstrap.AppSettings?.oleServerModule?.CreateShellProvider();

			// Built once here so CarIndex and GroupIndex have nodes to index before any client
			// reads GroupsNum.
			_deviceNodes = CreateDeviceNodes();

			// Each application event is forwarded to one COM event; the ?. makes the forward a
			// no-op while no client is subscribed.
			AppBootstrap.LayoutChanged.Add(new EventHandler((sender, e) => OnChangeCarsLists?.Invoke()));
			AppBootstrap.SchemeSaved.Add(new EventHandler((sender, e) => OnReceiveOnlineData?.Invoke()));
			AppBootstrap.DesktopChanged.Add(new EventHandler((sender, e) => OnCloseServer?.Invoke()));
			AppBootstrap.SettingsChanged.Add(new EventHandler((sender, e) => OnEndComputing?.Invoke()));
		}

		#endregion

		#region private methods

		/// <summary>
		/// The trip list keeps its coordinates as the formatter's text; -777 (the missing-position mark) when it is no number.
		/// </summary>
		private static double ParseCrd(string text) => double.TryParse(text, out var value) ? value : -777d;

		/// <summary>
		/// Runs on the worker task started by RunComputing: validates the text arguments, selects
		/// the group and car, then loads the classic data lists for that car and span; null when a
		/// text argument is empty or does not parse.
		/// </summary>
		private Tuple<object[], DataArrays[]> Computing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
		                                                string DataSource, int TakeTripsSetup, CancellationPending cancellationPending)
		{
			if (string.IsNullOrEmpty(FirstTime)
			    || string.IsNullOrEmpty(LastTime)
			    || string.IsNullOrEmpty(DataSource)) return null;

			DateTime firstTime;
			if (!DateTime.TryParse(FirstTime, out firstTime)) return null;

			DateTime lastTime;
			if (!DateTime.TryParse(LastTime, out lastTime)) return null;

			SourceType src;
			// Case is ignored, so the source name may come in any case; Enum.TryParse also accepts
			// numeric text.
			if (!Enum.TryParse(DataSource, true, out src)) return null;

			// An empty name or the Tokens.t160 value asks for the group to be found from the
			// device serial; if none matches the name becomes null and SetGroupIndexByFileName
			// keeps the current group.
			if (string.IsNullOrEmpty(GroupFileName)
			    || GroupFileName == Tokens.t160) GroupFileName = FindGroupByDevice(CarDevice);

			// select group and car
			SetGroupIndexByFileName(GroupFileName);
			// Throws ArgumentOutOfRangeException when no car in the selected group has this
			// serial, which ends the worker task with that exception.
			SetCarIndexByDevice(CarDevice);

			// TakeTripsSetup 0 gives -1 and any other value gives 0: e.g. 0 → -1, 1 → 0, 5 → 0.
			int acceptedTripType = TakeTripsSetup == 0 ? -1 : 0;

			// Progress reports overwrite ComputingPercents, so clients can poll it while
			// ComputingBusy is 1.
			var lists = _shellProvider.Viewer.GetClassicDataLists(_dataSetNames, new[] {_deviceGuid}, src,
				new ReportTimeSpan(firstTime, lastTime), null, acceptedTripType, cancel: _computingCts.Token,
				reportProgress: new ReportProgress((progress, state) => ComputingPercents = progress), needDataArrays: true, disableMultithread: true);
			// Only the first two items of the returned tuple are kept.
			return lists == null ? null : Tuple.Create(lists.Item1, lists.Item2);
		}

		/// <summary>
		/// Returns the first group name that holds an element with this serial; an element without
		/// a serial counts as 0, so device 0 matches it. Reading GroupsNum first rebuilds
		/// _deviceNodes.
		/// </summary>
		private string FindGroupByDevice(int device)
		{
			if (GroupsNum <= 0) return null;
			foreach (var elementNode in _deviceNodes)
			{
				var elementsList = elementNode.Elements;
				if (elementsList == null)
				{
					continue;
				}

				foreach (var oneLevelGroupOrElement in elementsList)
				{
					if ((_shellProvider.GetSerialNumber(oneLevelGroupOrElement.GUID) ?? 0) == device)
					{
						return elementNode.Name;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Keeps only server-type nodes of the device tree as groups; a group's name is GroupPath
		/// joined to Name by Tokens.t58, or just Name when the path is empty, and group lookups by
		/// name compare against this composed text.
		/// </summary>
		private OneLevelGroupOrElement[] CreateDeviceNodes()
		{
			var groupsList = _shellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true);
			return (from n in groupsList where n.Type == GroupNodeType.Server select new OneLevelGroupOrElement(
				n.GUID, string.IsNullOrEmpty(n.GroupPath) ? n.Name : string.Concat(n.GroupPath, Tokens.t58, n.Name),
				n.Children)).ToArray();
		}

		#endregion

		#region Public Automation API properties and methods for shared interface

		#region CurrentVersion

		/// <summary>
		/// Version of the executing assembly, in Version.ToString form.
		/// </summary>
		public string CurrentVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

		#endregion

		#region GroupsNum

		/// <summary>
		/// Each read rebuilds _deviceNodes from the shell, so groups added or removed since the
		/// last read show up, and the positions GroupIndex refers to may shift.
		/// </summary>
		public int GroupsNum
		{
			get
			{
				_deviceNodes = CreateDeviceNodes();
				return _groupsNum = _deviceNodes.Length;
			}
		}

		#endregion

		#region GroupIndex

		/// <summary>
		/// 1-based for COM clients and stored as value - 1: GroupIndex = 3 with 5 groups sets
		/// _groupIndex to 2, while 0 or 6 throws.
		/// </summary>
		public int GroupIndex
		{
			get { return _groupIndex + 1; }
			set
			{
				if (value <= 0 || value > _deviceNodes.Length)
				{
					throw new ArgumentOutOfRangeException(string.Concat(StrInvalidGroupIndex, Tokens.t63, value, Tokens.t64));
				}

				_groupIndex = value - 1;
				// A car chosen earlier belonged to another group, so the car selection is reset
				// and CarIndex reads 0.
				_carIndex = -1;

				var elementNode = _deviceNodes[_groupIndex];
				// The composed name from CreateDeviceNodes, later exposed through GroupFileName.
				CurrentGroupFileName = elementNode.Name;

				// One GetProps call fills all three properties together.
				var entriesArr = new[] {_addressProp, _contactsProp, _fileNameProp};

				_shellProvider.PropertiesRegistry.GetProps(
					ElementType.Car, elementNode.GUID, false, entriesArr, new DateTime());
				GroupAddress = _addressProp.value as string;
				GroupContacts = _contactsProp.value as string;

				// set group fixed (server) properties
				GroupName = _fileNameProp.value as string;
				// Counts only the element children kept by OneLevelGroupOrElement.
				GroupCarsNum = elementNode.Elements != null ? elementNode.Elements.Length : 0;
			}
		}

		#endregion

		#region GroupName

		public string GroupName { get; private set; }

		#endregion

		#region GroupAddress

		public string GroupAddress { get; private set; }

		#endregion

		#region GroupContacts

		public string GroupContacts { get; private set; }

		#endregion

		#region GroupCarsNum

		public int GroupCarsNum { get; private set; }

		#endregion

		#region CarIndex

		/// <summary>
		/// Selects a car in the current group and snapshots its serial, name, registry properties
		/// and newest online fix into the Car properties; before any GroupIndex set, _groupIndex is
		/// 0, so the first group is used.
		/// </summary>
		public int CarIndex
		{
			get { return _carIndex + 1; }
			set
			{
				if (_groupIndex < 0 || _groupIndex >= _deviceNodes.Length)
				{
					throw new ArgumentOutOfRangeException(string.Concat(StrInvalidGroupIndex, Tokens.t63, value, Tokens.t64));
				}

				var groupClassNode = _deviceNodes[_groupIndex];
				// Valid car numbers run from 1 to the group's element count; a group without
				// elements rejects every value.
				if (groupClassNode.Elements == null || value <= 0 || value > groupClassNode.Elements.Length)
				{
					throw new ArgumentOutOfRangeException(string.Concat(StrInvalidVehicleIndex, Tokens.t63, value, Tokens.t64));
				}

				_carIndex = value - 1;
				var elementNode = groupClassNode.Elements[_carIndex];

				// Kept for Computing, which loads trip data for this GUID.
				_deviceGuid = elementNode.GUID;

				OnlineInfo lastOnlineInfo = null;
				var onlinesList = _shellProvider.OleServer.GetOnlineInfoArray(elementNode.GUID);

				if (onlinesList != null)
				{
					// The newest record by UDT wins, because LastOrDefault takes the end of
					// the sort. Among equal times, the last one has the lowest sourceType, the
					// highest binFormatType and the lowest dataBaseGuid.
					lastOnlineInfo =
						onlinesList.OrderBy(p => p.finalFields.UDT)
						           .ThenByDescending(s => s.sourceType)
						           .ThenBy(s => s.binFormatType)
						           .ThenByDescending(s => s.dataBaseGuid)
						           .LastOrDefault();
				}

				int? device = _shellProvider.GetSerialNumber(elementNode.GUID);
				// A car without a serial number gets 0.
				CurrentCarDevice = device.HasValue ? device.Value : 0;
				CarModel = elementNode.Name;

				var carEntriesArr = new[] {_numberProp, _aliasProp, _phoneNoProp};

				_shellProvider.PropertiesRegistry.GetProps(
					ElementType.Car, elementNode.GUID, false, carEntriesArr, new DateTime());
				CarNumber = _numberProp.value as string;
				CarAlias = _aliasProp.value as string;
				CarTelNum = _phoneNoProp.value as string;

				if (lastOnlineInfo != null)
				{
					var ff = lastOnlineInfo.finalFields;
					// Without a true fix the position gets the -777 mark and speed and course -1,
					// the same values used when no online record exists.
					if (ff.IsTrueCoords)
					{
						CarLatitude = ff.Coords.latitude;
						CarLongitude = ff.Coords.longitude;
						CarCourse = ff.Course;
						CarSpeed = ff.Speed;
					}
					else
					{
						CarLongitude = -777d;
						CarLatitude = -777d;
						CarSpeed = -1d;
						CarCourse = -1d;
					}

					// While the car is moving, park time is reported as one second short of a day,
					// which TimeSpan.ToString shows as 23:59:59; otherwise the recorded ParkTime,
					// e.g. 12 min 30 s shows as 00:12:30.
					CarParkTime = (ff.MoveTime > TimeSpan.Zero
						               ? TimeSpan.FromDays(1d).Subtract(TimeSpan.FromSeconds(1d))
						               : ff.ParkTime).ToString();
					// Invariant culture keeps the date text independent of the server's regional
					// settings.
					CarLastTime = ff.UDT.ToString(CultureInfo.InvariantCulture);
					CarLastATime = ff.LastUDT.ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					// No online record: every position field gets its missing mark and the time
					// texts are cleared.
					CarLongitude = -777d;
					CarLatitude = -777d;
					CarSpeed = -1d;
					CarCourse = -1d;
					CarParkTime = null;
					CarLastTime = null;
					CarLastATime = null;
				}
			}
		}

		#endregion

		#region CarDevice

		/// <summary>
		/// Serial found by the last CarIndex set; 0 before any car is chosen or when the car has
		/// none.
		/// </summary>
		public int CarDevice => CurrentCarDevice;

		#endregion

		#region CarModel

		public string CarModel { get; private set; }

		#endregion

		#region CarNumber

		public string CarNumber { get; private set; }

		#endregion

		#region CarAlias

		public string CarAlias { get; private set; }

		#endregion

		#region CarTelNum

		public string CarTelNum { get; private set; }

		#endregion

		#region CarLatitude

		/// <summary>
		/// -777 is the missing-position mark, the same value ParseCrd and the trash point getters
		/// return.
		/// </summary>
		public double CarLatitude { get; private set; } = -777d;

		#endregion

		#region CarLongitude

		public double CarLongitude { get; private set; } = -777d;

		#endregion

		#region CarCourse

		/// <summary>
		/// -1 marks a missing course or speed.
		/// </summary>
		public double CarCourse { get; private set; } = -1d;

		#endregion

		#region CarSpeed

		public double CarSpeed { get; private set; } = -1d;

		#endregion

		#region CarParkTime

		public string CarParkTime { get; private set; }

		#endregion

		#region CarLastTime

		public string CarLastTime { get; private set; }

		#endregion

		#region CarLastATime

		public string CarLastATime { get; private set; }

		#endregion

		#region CarFlags

		/// <summary>
		/// Stays -1; the CarSensor properties test single bits of it.
		/// </summary>
		public int CarFlags { get; } = -1;

		#endregion

		#region CarCheckPointsFile

		public string CarCheckPointsFile { get; private set; }

		#endregion

		#region ShowApplication

		/// <summary>
		/// Invoke hands the restore to the main window rather than running it on the calling
		/// thread.
		/// </summary>
		public void ShowApplication()
		{
			AppBootstrap.MainWindow.Invoke(new Action(() => AppBootstrap.MainWindow.RestoreFromTray()));
		}

		#endregion

		#region HideApplication

		public void HideApplication()
		{
			AppBootstrap.MainWindow.Invoke(new Action(() => AppBootstrap.MainWindow.MinimizeToTray()));
		}

		#endregion

		#region GoToCarLastPosition

		public void GoToCarLastPosition(string GroupFileName, int CarDevice)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region GoToCarLastTrack

		public void GoToCarLastTrack(string GroupFileName, int CarDevice)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region CheckPointsNum

		/// <summary>
		/// Each read reloads the geo-fence tree and keeps only element nodes, refreshing _geoFences
		/// for CheckPointIndex and DeleteCheckPoint.
		/// </summary>
		public int CheckPointsNum
		{
			get
			{
				_geoFences = _shellProvider.GetElementNodes(ElementType.GeoFence, Guid.Empty, true).Where(
					n => n.Type == GroupNodeType.Element).Select(g => g as ElementNode).ToArray();

				return _geoFences == null ? 0 : _geoFences.Length;
			}
		}

		#endregion

		#region CheckPointIndex

		/// <summary>
		/// Read CheckPointsNum first, since this setter indexes _geoFences, which only that getter
		/// fills; values above the count are stored but leave the CheckPoint properties unchanged.
		/// </summary>
		public int CheckPointIndex
		{
			get { return _checkPointIndex + 1; }
			set
			{
				_checkPointIndex = value - 1;

				if (_checkPointIndex >= _geoFences.Length) return;

				var cpNode = _geoFences[_checkPointIndex];
				CheckPointName = cpNode.Name;

				// The ID lives as a registry property of the geo-fence under the Tokens.t161 name,
				// the same name the trash point methods read and write.
				var idProp = new RegistryProperty(Tokens.t161);

				_shellProvider.PropertiesRegistry.GetProps(
					ElementType.GeoFence, cpNode.GUID, false, idProp, new DateTime());
				CheckPointID = idProp.value as string;

				CheckPointLatitude = cpNode.Circle.centr.latitude;
				CheckPointLongitude = cpNode.Circle.centr.longitude;
				// The int cast truncates toward zero, e.g. a radius of 150.9 becomes 150.
				CheckPointRadius = (int) cpNode.Circle.radius;
			}
		}

		#endregion

		#region CheckPointName

		/// <summary>
		/// Settable by clients, but only CheckPointIndex fills it; writing here changes nothing in
		/// the geo-fence tree.
		/// </summary>
		public string CheckPointName { get; set; }

		#endregion

		#region CheckPointAddress

		public string CheckPointAddress { get; set; }

		#endregion

		#region CheckPointID

		public string CheckPointID { get; set; }

		#endregion

		#region CheckPointLatitude

		public double CheckPointLatitude { get; set; }

		#endregion

		#region CheckPointLongitude

		public double CheckPointLongitude { get; set; }

		#endregion

		#region CheckPointRadius

		public int CheckPointRadius { get; set; }

		#endregion

		#region CheckPointFixTime

		public int CheckPointFixTime { get; set; }

		#endregion

		#region CheckPointWeekDays

		public int CheckPointWeekDays { get; set; }

		#endregion

		#region LoadChPFromFile

		public void LoadChPFromFile(string FileName)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region SaveChPToFile

		public void SaveChPToFile(string FileName)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region ClearCheckPoints

		public void ClearCheckPoints()
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region AddCheckPoint

		/// <summary>
		/// Builds a circular KML point in the check point colours and adds it under the first root
		/// of the geo-fence tree, with the tree change running through InvokeMethod.
		/// </summary>
		public void AddCheckPoint(string Name, string Address, string ID, double Latitude, double Longitude, int Radius)
		{
			// Создаем новый пункт мониторинга
			var point = new KMLPoint {Lat = Latitude, Lng = Longitude};
			point.Radius = Radius;
			var style = new KMLStyle(AppBootstrap.CheckPointFillColor, AppBootstrap.CheckPointColor, 1d);
			point.StyleID = style.ID;
			point.Name = Name;

			var node = new ElementNode(Name)
			{
				kmlStyle = style,
				kmlObject = point,
				Parent = _shellProvider.GetElementNodes(ElementType.GeoFence, Guid.Empty, true)[0]
			};
			// The node's GUID is copied into the KML object so both carry the same id.
			point.ID = node.GUID;

			_shellProvider.InvokeMethod(new Action(() =>
			{
				bool ok = _shellProvider.AddNewElementNodes(ElementType.GeoFence, new GroupOrElementInfo[] {node});
			}));
		}

		#endregion

		#region AddCheckPointEx

		public void AddCheckPointEx(string Name, string Address, string ID, double Latitude, double Longitude,
		                            int Radius, int FixTime, int WeekDays)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region WorkDirectory

		public string WorkDirectory => _shellProvider.GetDataFolder();

		#endregion

		#region DeleteCheckPoint

		/// <summary>
		/// Deletes the geo-fence at the current CheckPointIndex; like that setter it needs
		/// CheckPointsNum read first, and an index past the end does nothing.
		/// </summary>
		public void DeleteCheckPoint()
		{
			if (_checkPointIndex >= _geoFences.Length) return;

			var cpNode = _geoFences[_checkPointIndex];

			bool ok = _shellProvider.DeleteElementNodes(ElementType.GeoFence, new[] {cpNode.GUID});
		}

		#endregion

		#region GroupFileName

		/// <summary>
		/// Name of the group chosen by the last GroupIndex set, in the composed form from
		/// CreateDeviceNodes.
		/// </summary>
		public string GroupFileName => CurrentGroupFileName;

		#endregion

		#region SetCarChPParameters

		public void SetCarChPParameters(string GroupFileName, int CarDevice, int CarDefault,
		                                string CarCheckPointsFile,
		                                int CarCallPointsByPark, int CarCallPointsByParkTime,
		                                int CarCallPointsBySens, int CarCallPointsBySensIndex,
		                                int CarCallPointsBySensTime,
		                                string CarGeoZonesFile)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region SetGroupIndexByFileName

		/// <summary>
		/// Selects, through GroupIndex, the first group whose composed name matches exactly and
		/// case-sensitively, which also loads its properties; null matches as empty text, and no
		/// match keeps the current selection.
		/// </summary>
		public void SetGroupIndexByFileName(string GroupFileName)
		{
			if (GroupsNum <= 0) return;

			if (GroupFileName == null) GroupFileName = string.Empty;

			for (int i = 1; i <= _groupsNum; ++i)
			{
				if (_deviceNodes[i - 1].Name != GroupFileName) continue;

				GroupIndex = i;
				return;
			}
		}

		#endregion

		#region StartComputing

		/// <summary>
		/// Starts a computation and returns at once; poll ComputingBusy or wait for OnEndComputing.
		/// </summary>
		public void StartComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
		                           string DataSource, int TakeTripsSetup)
		{
			RunComputing(GroupFileName, CarDevice, FirstTime, LastTime, DataSource, TakeTripsSetup);
		}

		#endregion

		#region ComputingBusy

		/// <summary>
		/// 1 from the start of RunComputing until the continuation has stored the results.
		/// </summary>
		public int ComputingBusy { get; private set; }

		#endregion

		#region ComputingPercents

		/// <summary>
		/// Written by the progress callback in Computing; RunComputing does not reset it when a new
		/// run starts.
		/// </summary>
		public int ComputingPercents { get; private set; } = 0;

		#endregion

		#region ComputingCheck

		/// <summary>
		/// Always 1.
		/// </summary>
		public int ComputingCheck => 1;

		#endregion

		#region TripsNum

		/// <summary>
		/// Counts only the first list of the last result; 0 before any computation or when the
		/// result was null.
		/// </summary>
		public int TripsNum
		{
			get
			{
				if (_tripInfoList == null || !_tripInfoList.Any()) return 0;
				var entries = (List<AGListFields>) _tripInfoList.FirstOrDefault();
				return entries == null ? 0 : entries.Count;
			}
		}

		#endregion

		#region TripIndex

		/// <summary>
		/// 1-based; setting it copies that trip's list fields into the Trip properties.
		/// RunComputing resets it to 0, so it must be set again after each run before track points
		/// or entry lists are read.
		/// </summary>
		public int TripIndex
		{
			get { return CurrentTripIndex; }
			set
			{
				if (value <= 0 || value > TripsNum)
				{
					throw new ArgumentOutOfRangeException(string.Concat(StrInvalidTripIndex, Tokens.t63, value,
						Tokens.t64));
				}

				CurrentTripIndex = value;

				// reset cached crdEntry index
				_crdEntryIndex = 0;

				// return if current entry (trip) does not exist
				if (_tripInfoList == null || !_tripInfoList.Any()) return;
				var entryList = (List<AGListFields>) _tripInfoList.FirstOrDefault();
				if (entryList == null || entryList.Count < value) return;
				// Coordinates arrive as text and go through ParseCrd, so a non-numeric value
				// becomes -777.
				var fls = entryList[value - 1];

				TripCase = fls.SHIFT_ID;
				TripStartRegTime = fls.S_REG_TIME;
				TripEndRegTime = fls.E_REG_TIME;
				TripRegCont = fls.REG_CONT;
				TripRouteName = fls.ROUTE_NAME;
				TripDriverName = fls.DRIVER_NAME;
				TripStartName = fls.S_NAME;
				TripStartAddress = fls.S_ADDRESS;
				TripStartIDP = fls.S_ID;
				TripStartLongitude = ParseCrd(fls.S_LONGITUDE);
				TripDriverID = fls.DRIVER_ID;
				TripStartLatitude = ParseCrd(fls.S_LATITUDE);
				TripStartRealTime = fls.S_REAL_TIME;
				TripEndName = fls.E_NAME;
				TripEndAddress = fls.E_ADDRESS;
				TripImplementNames = fls.IMPL_NAMES;
				TripEndIDP = fls.E_ID;
				TripEndLatitude = ParseCrd(fls.E_LATITUDE);
				TripImplementPelriMex = fls.IMPL_PELRIMEX;
				TripEndRealTime = fls.E_REAL_TIME;
				TripDistance = fls.DISTANCE;
				TripOverCntrMax = fls.PARK_CNTR;
				TripRealCont = fls.REAL_CONT;
				TripTank1StartLevel = fls.T1_S_LEVEL;
				TripTank1EndLevel = fls.T1_E_LEVEL;
				TripTank2StartLevel = fls.T2_S_LEVEL;
				TripTank2EndLevel = fls.T2_E_LEVEL;
				TripTank3StartLevel = fls.T3_S_LEVEL;
				TripTank3EndLevel = fls.T3_E_LEVEL;
				TripTank4StartLevel = fls.T4_S_LEVEL;
				TripTank4EndLevel = fls.T4_E_LEVEL;
				TripMoveCont = fls.MOVE_CONT;
				TripParkCont = fls.PARK_CONT;
				TripMaxSpeed = fls.MAX_SPEED;
				TripAverSpeed = fls.AVER_SPEED;
				TripMotor1Hours = fls.M1_HOURS;
				TripMotor1MoveHours = fls.M1_M_HOURS;
				TripMotor1ParkHours = fls.M1_P_HOURS;
				TripMotor1Fuel = fls.M1_FUEL;
				TripMotor2Hours = fls.M2_HOURS;
				TripMotor2MoveHours = fls.M2_M_HOURS;
				TripMotor2ParkHours = fls.M2_P_HOURS;
				TripMotor2Fuel = fls.M2_FUEL;
				TripSensor1Cntr = fls.I1_COUNTER;
				TripSensor1Distance = fls.I1_DISTANCE;
				TripSensor1Cont = fls.I1_CONT;
				TripSensor2Cntr = fls.I2_COUNTER;
				TripSensor2Distance = fls.I2_DISTANCE;
				TripSensor2Cont = fls.I2_CONT;
				TripSensor3Cntr = fls.I3_COUNTER;
				TripSensor3Distance = fls.I3_DISTANCE;
				TripSensor3Cont = fls.I3_CONT;
				TripSensor4Cntr = fls.I4_COUNTER;
				TripSensor4Distance = fls.I4_DISTANCE;
				TripSensor4Cont = fls.I4_CONT;
				TripSensor5Cntr = fls.I5_COUNTER;
				TripSensor5Distance = fls.I5_DISTANCE;
				TripSensor5Cont = fls.I5_CONT;
				TripSensor6Cntr = fls.I6_COUNTER;
				TripSensor6Distance = fls.I6_DISTANCE;
				TripSensor6Cont = fls.I6_CONT;
				TripSensor7Cntr = fls.I7_COUNTER;
				TripSensor7Distance = fls.I7_DISTANCE;
				TripSensor7Cont = fls.I7_CONT;
				TripSensor8Cntr = fls.I8_COUNTER;
				TripSensor8Distance = fls.I8_DISTANCE;
				TripSensor8Cont = fls.I8_CONT;
				TripTotalArea = fls.TOTL_SQUARE;
			}
		}

		#endregion

		#region TripCase

		public int TripCase { get; private set; }

		#endregion

		#region TripStartName

		public string TripStartName { get; private set; }

		#endregion

		#region TripStartAddress

		public string TripStartAddress { get; private set; }

		#endregion

		#region TripStartIDP

		public string TripStartIDP { get; private set; }

		#endregion

		#region TripStartLongitude

		public double TripStartLongitude { get; private set; }

		#endregion

		#region TripStartLatitude

		public double TripStartLatitude { get; private set; }

		#endregion

		#region TripStartRealTime

		public string TripStartRealTime { get; private set; }

		#endregion

		#region TripStartRegTime

		public string TripStartRegTime { get; private set; }

		#endregion

		#region TripEndName

		public string TripEndName { get; private set; }

		#endregion

		#region TripEndAddress

		public string TripEndAddress { get; private set; }

		#endregion

		#region TripEndIDP

		public string TripEndIDP { get; private set; }

		#endregion

		#region TripEndLongitude

		public double TripEndLongitude { get; private set; }

		#endregion

		#region TripEndLatitude

		public double TripEndLatitude { get; private set; }

		#endregion

		#region TripEndRealTime

		public string TripEndRealTime { get; private set; }

		#endregion

		#region TripEndRegTime

		public string TripEndRegTime { get; private set; }

		#endregion

		#region TripDistance

		public double TripDistance { get; private set; }

		#endregion

		#region TripRealCont

		public string TripRealCont { get; private set; }

		#endregion

		#region TripRegCont

		public string TripRegCont { get; private set; }

		#endregion

		#region TripMoveCont

		public string TripMoveCont { get; private set; }

		#endregion

		#region TripParkCont

		public string TripParkCont { get; private set; }

		#endregion

		#region TripMaxSpeed

		public double TripMaxSpeed { get; private set; }

		#endregion

		#region TripAverSpeed

		public double TripAverSpeed { get; private set; }

		#endregion

		#region TripMotor1Hours

		public double TripMotor1Hours { get; private set; }

		#endregion

		#region TripMotor1MoveHours

		public double TripMotor1MoveHours { get; private set; }

		#endregion

		#region TripMotor1ParkHours

		public double TripMotor1ParkHours { get; private set; }

		#endregion

		#region TripMotor1Fuel

		public double TripMotor1Fuel { get; private set; }

		#endregion

		#region TripMotor2Hours

		public double TripMotor2Hours { get; private set; }

		#endregion

		#region TripMotor2MoveHours

		public double TripMotor2MoveHours { get; private set; }

		#endregion

		#region TripMotor2ParkHours

		public double TripMotor2ParkHours { get; private set; }

		#endregion

		#region TripMotor2Fuel

		public double TripMotor2Fuel { get; private set; }

		#endregion

		#region TripEntriesNum

		/// <summary>
		/// Size of the list built by the last set of TripEntriesListTypeName or
		/// TripEntriesListKindName.
		/// </summary>
		public int TripEntriesNum => _entriesList.Count;

		#endregion

		#region EntryIndex

		/// <summary>
		/// 1-based into _entriesList; the value is stored before the range check, so EntryIndex
		/// reports it even above TripEntriesNum, while the Entry properties keep their earlier
		/// values.
		/// </summary>
		public int EntryIndex
		{
			get { return _entryIndex; }
			set
			{
				_entryIndex = value;
				if (value > _entriesList.Count) return;
				var fields = _entriesList[value - 1];
				// A null slot likewise leaves the previous values in place.
				if (fields == null) return;

				EntryID = fields.ID;
				EntryStartName = fields.S_NAME;
				EntryStartAddress = fields.S_ADDRESS;
				EntryStartIDP = fields.S_ID;
				EntryStartLongitude = ParseCrd(fields.S_LONGITUDE);
				EntryStartLatitude = ParseCrd(fields.S_LATITUDE);
				EntryStartRealTime = fields.S_REAL_TIME;
				EntryEndName = fields.E_NAME;
				EntryEndAddress = fields.E_ADDRESS;
				EntryEndIDP = fields.E_ID;
				EntryEndLongitude = ParseCrd(fields.E_LONGITUDE);
				EntryEndLatitude = ParseCrd(fields.E_LATITUDE);
				EntryEndRealTime = fields.E_REAL_TIME;
				EntryDistance = fields.DISTANCE;
				EntryParkCntr = fields.PARK_CNTR;
				EntryRealCont = fields.REAL_CONT;
				EntryMoveCont = fields.MOVE_CONT;
				EntryParkCont = fields.PARK_CONT;
				EntryMaxSpeed = fields.MAX_SPEED;
				EntryAverSpeed = fields.AVER_SPEED;
				EntryMotor1Hours = fields.M1_HOURS;
				EntryMotor1MoveHours = fields.M1_M_HOURS;
				EntryMotor1ParkHours = fields.MAX_SPEED;
				EntryMotor1Fuel = fields.M1_FUEL;
				// Channel and type values are handed to COM clients as text.
				EntryStartChannel = fields.S_CHANNEL.ToString();
				EntryStartType = fields.S_TYPE.ToString();
				EntryStartPlanTime = fields.FlsStPlanTime;
				EntryEndChannel = fields.FlsEndChannel.ToString();
				EntryEndType = fields.E_TYPE.ToString();
				EntryEndPlanTime = fields.FlsEndPlanTime;
				EntryPlanCont = fields.FlsPlanCont;
				EntryTank1StartLevel = fields.T1_S_LEVEL;
				EntryTank1EndLevel = fields.T1_E_LEVEL;
				EntryTank2StartLevel = fields.T2_S_LEVEL;
				EntryTank2EndLevel = fields.T2_E_LEVEL;
				EntryTank3StartLevel = fields.T3_S_LEVEL;
				EntryTank3EndLevel = fields.T3_E_LEVEL;
				EntryTank4StartLevel = fields.T4_S_LEVEL;
				EntryTank4EndLevel = fields.T4_E_LEVEL;
			}
		}

		#endregion

		#region EntryID

		public int EntryID { get; private set; }

		#endregion

		#region EntryStartName

		public string EntryStartName { get; private set; }

		#endregion

		#region EntryStartAddress

		public string EntryStartAddress { get; private set; }

		#endregion

		#region EntryStartIDP

		public string EntryStartIDP { get; private set; }

		#endregion

		#region EntryStartLongitude

		public double EntryStartLongitude { get; private set; }

		#endregion

		#region EntryStartLatitude

		public double EntryStartLatitude { get; private set; }

		#endregion

		#region EntryStartRealTime

		public string EntryStartRealTime { get; private set; }

		#endregion

		#region EntryEndName

		public string EntryEndName { get; private set; }

		#endregion

		#region EntryEndAddress

		public string EntryEndAddress { get; private set; }

		#endregion

		#region EntryEndIDP

		public string EntryEndIDP { get; private set; }

		#endregion

		#region EntryEndLongitude

		public double EntryEndLongitude { get; private set; }

		#endregion

		#region EntryEndLatitude

		public double EntryEndLatitude { get; private set; }

		#endregion

		#region EntryEndRealTime

		public string EntryEndRealTime { get; private set; }

		#endregion

		#region EntryDistance

		public double EntryDistance { get; private set; }

		#endregion

		#region EntryParkCntr

		public int EntryParkCntr { get; private set; }

		#endregion

		#region EntryRealCont

		public string EntryRealCont { get; private set; }

		#endregion

		#region EntryMoveCont

		public string EntryMoveCont { get; private set; }

		#endregion

		#region EntryParkCont

		public string EntryParkCont { get; private set; }

		#endregion

		#region EntryMaxSpeed

		public double EntryMaxSpeed { get; private set; }

		#endregion

		#region EntryAverSpeed

		public double EntryAverSpeed { get; private set; }

		#endregion

		#region EntryMotor1Hours

		public double EntryMotor1Hours { get; private set; }

		#endregion

		#region EntryMotor1MoveHours

		public double EntryMotor1MoveHours { get; private set; }

		#endregion

		#region EntryMotor1ParkHours

		public double EntryMotor1ParkHours { get; private set; }

		#endregion

		#region EntryMotor1Fuel

		public double EntryMotor1Fuel { get; private set; }

		#endregion

		#region EntryMotor2Hours

		public double EntryMotor2Hours { get; private set; }

		#endregion

		#region EntryMotor2MoveHours

		public double EntryMotor2MoveHours { get; private set; }

		#endregion

		#region EntryMotor2ParkHours

		public double EntryMotor2ParkHours { get; private set; }

		#endregion

		#region EntryMotor2Fuel

		public double EntryMotor2Fuel { get; private set; }

		#endregion

		#region WaitForComputing

		/// <summary>
		/// Same as StartComputing but blocks up to ComputingTimeout seconds; after a timeout the
		/// run continues in the background and ComputingBusy stays 1 until it ends.
		/// </summary>
		public void WaitForComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
		                             string DataSource, int TakeTripsSetup)
		{
			RunComputing(GroupFileName, CarDevice, FirstTime, LastTime, DataSource, TakeTripsSetup, true);
		}

		#endregion

		#region RunComputing

		/// <summary>
		/// Cancels a computation still marked running and waits for its continuation before
		/// starting the next, then loads on a task whose continuation stores the lists, resets
		/// CurrentTripIndex, clears ComputingBusy and raises SettingsChanged, which the constructor
		/// forwards as OnEndComputing.
		/// </summary>
		private void RunComputing(string groupFileName, int carDevice, string firstTime, string lastTime,
		                          string dataSource, int takeTripsSetup, bool isWaitForComputing = false)
		{
			if (_computingCts != null)
			{
				if (!_computingCts.IsCancellationRequested)
				{
					_computingCts.Cancel();

					if (_getComputingResultTask != null)
						Task.WaitAll(_getComputingResultTask);
				}
			}

			ComputingBusy = 1;
			// The new source replaces the old one, so later cancels reach only this run.
			_computingCts = new CancellationTokenSource();

			CancellationPending cancellationPending = () => _computingCts.IsCancellationRequested;

			var firstLoaderTask = Task.Factory.StartNew(() => Computing(groupFileName, carDevice, firstTime, lastTime,
				dataSource, takeTripsSetup, cancellationPending), _computingCts.Token);

			_getComputingResultTask = firstLoaderTask.ContinueWith(computing =>
			{
				var res = computing.Result;
				_tripInfoList = res == null ? null : res.Item1;

				var dataArrays = res == null ? null : res.Item2;
				if (dataArrays != null)
				{
					_dataArrays = dataArrays.FirstOrDefault();
					if (_dataArrays != null)
					{
						_tripsInfo = _dataArrays.tripsInfo;
					}
				}

				// TripIndex reads 0 until a client picks a trip from the new result.
				CurrentTripIndex = 0;
				ComputingBusy = 0;

				// Raising the application-wide SettingsChanged also reaches any other handlers of
				// that event, not only the OnEndComputing forward.
				AppBootstrap.SettingsChanged.Raise(this, EventArgs.Empty);
			});

			if (isWaitForComputing)
			{
				// ComputingTimeout is in seconds: 30 waits up to 30000 ms, and 0 returns at once.
				bool ok = Task.WaitAll(new[] {_getComputingResultTask}, ComputingTimeout * 1000);
			}
		}

		#endregion

		#region ComputingTimeout

		/// <summary>
		/// Seconds WaitForComputing waits; 0 until a client sets it.
		/// </summary>
		public int ComputingTimeout
		{
			get { return _computingTimeout; }
			set { _computingTimeout = value; }
		}

		#endregion

		#region EnterPassword

		public void EnterPassword(string Password)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region ExportTrackToFile

		public void ExportTrackToFile(string FileName, int PropDefault, string Placemark,
		                              int TrackThick, int TrackColorIndex, int IconTypes, int TimeOffset,
		                              int CreateAlways, int WaitForCompleted)
		{
			//function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region TripCrdEntriesNum

		/// <summary>
		/// Needs TripIndex between 1 and TripsNum; counts the track points in that trip's range
		/// info, or 0 when there is no trip data, range info or point array.
		/// </summary>
		public int TripCrdEntriesNum
		{
			get
			{
				if (TripIndex <= 0 || TripIndex > TripsNum)
				{
					throw new ArgumentOutOfRangeException(string.Concat(StrInvalidTripIndex, Tokens.t63, TripIndex, Tokens.t64));
				}

				if (_tripsInfo == null || !_tripsInfo.Any()) return 0;
				var tripInfo = _tripsInfo[TripIndex - 1];

				if (tripInfo.rangeInfo == null) return 0;
				return tripInfo.rangeInfo.trackPoints == null ? 0 : tripInfo.rangeInfo.trackPoints.Length;
			}
		}

		#endregion

		#region CrdEntryIndex

		/// <summary>
		/// 1-based; reads 1 right after TripIndex changes, since that resets _crdEntryIndex.
		/// Setting it checks the trip and the point number, then copies the point's time, position,
		/// run and speed.
		/// </summary>
		public int CrdEntryIndex
		{
			get { return _crdEntryIndex + 1; }
			set
			{
				if (TripIndex <= 0 || TripIndex > TripsNum)
				{
					throw new ArgumentOutOfRangeException(string.Concat(StrInvalidTripIndex, Tokens.t63, TripIndex, Tokens.t64));
				}
				if (value <= 0 || value > TripCrdEntriesNum)
				{
					throw new ArgumentOutOfRangeException(string.Concat(StrInvalidCrdEntryIndex, Tokens.t63, value, Tokens.t64));
				}

				_crdEntryIndex = value - 1;

				if (_tripsInfo == null || !_tripsInfo.Any()) return;

				var tripInfo = _tripsInfo[TripIndex - 1];

				if (tripInfo.rangeInfo == null || tripInfo.rangeInfo.trackPoints == null) return;

				var trackPoint = tripInfo.rangeInfo.trackPoints[_crdEntryIndex];

				// Time text uses the Tokens.t136 format pattern.
				CrdEntryTime = trackPoint.udt.ToString(Tokens.t136);
				CrdEntryLongitude = trackPoint.coordinates.longitude;
				CrdEntryLatitude = trackPoint.coordinates.latitude;
				CrdEntryDistance = trackPoint.run;
				CrdEntrySpeed = trackPoint.speed;
			}
		}

		#endregion

		#region CrdEntryTime

		public string CrdEntryTime { get; private set; }

		#endregion

		#region CrdEntryLatitude

		public double CrdEntryLatitude { get; private set; }

		#endregion

		#region CrdEntryLongitude

		public double CrdEntryLongitude { get; private set; }

		#endregion

		#region CrdEntryDistance

		public double CrdEntryDistance { get; private set; }

		#endregion

		#region CrdEntrySpeed

		public double CrdEntrySpeed { get; private set; }

		#endregion

		#region CrdEntrySensor1

		public int CrdEntrySensor1 { get; private set; }

		#endregion

		#region CrdEntrySensor2

		public int CrdEntrySensor2 { get; private set; }

		#endregion

		#region CrdEntrySensor3

		public int CrdEntrySensor3 { get; private set; }

		#endregion

		#region CrdEntrySensor4

		public int CrdEntrySensor4 { get; private set; }

		#endregion

		#region CrdEntrySensor5

		public int CrdEntrySensor5 { get; private set; }

		#endregion

		#region CrdEntrySensor6

		public int CrdEntrySensor6 { get; private set; }

		#endregion

		#region SetCrdEntryIndexByTime

		public void SetCrdEntryIndexByTime(string Time)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region CarHandle

		public string CarHandle
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region TrackCrdsStr

		public string TrackCrdsStr { get; private set; }

		#endregion

		#region CarRoute

		public string CarRoute { get; private set; }

		#endregion

		#region CarDrivers

		public string CarDrivers { get; private set; }

		#endregion

		#region ExportListToFile

		/// <summary>
		/// Writes every AGListFields entry of every list in the last result into one DBF file with
		/// the AGDataFields layout; does nothing before a computation.
		/// </summary>
		public void ExportListToFile(string FileName, string ListType, string ListKind, int Add, int CreateAlways)
		{
			if (_tripInfoList == null) return;

			_tripInfoList.OfType<List<AGListFields>>().SelectMany(l => l).ExportToDbf(typeof (AGDataFields), FileName);
		}

		#endregion

		#region CrdEntryFlags

		public int CrdEntryFlags { get; private set; }

		#endregion

		#region CarSensor1

		/// <summary>
		/// CarFlags is fixed at -1, so every bit is set and each CarSensor property returns 1.
		/// </summary>
		public int CarSensor1
		{
			get { return (CarFlags & 0x02) == 0 ? 0 : 1; }
		}

		#endregion

		#region CarSensor2

		public int CarSensor2
		{
			get { return (CarFlags & 0x01) == 0 ? 0 : 1; }
		}

		#endregion

		#region CarSensor3

		public int CarSensor3
		{
			get { return (CarFlags & 0x10) == 0 ? 0 : 1; }
		}

		#endregion

		#region CarSensor4

		public int CarSensor4
		{
			get { return (CarFlags & 0x20) == 0 ? 0 : 1; }
		}

		#endregion

		#region CarSensor5

		public int CarSensor5
		{
			get { return (CarFlags & 0x40) == 0 ? 0 : 1; }
		}

		#endregion

		#region CarSensor6

		public int CarSensor6
		{
			get { return (CarFlags & 0x80) == 0 ? 0 : 1; }
		}

		#endregion

		#region TripSensor1Cntr

		public int TripSensor1Cntr { get; private set; }

		#endregion

		#region TripSensor1Distance

		public double TripSensor1Distance { get; private set; }

		#endregion

		#region TripSensor1Cont

		public string TripSensor1Cont { get; private set; }

		#endregion

		#region TripSensor2Cntr

		public int TripSensor2Cntr { get; private set; }

		#endregion

		#region TripSensor2Distance

		public double TripSensor2Distance { get; private set; }

		#endregion

		#region TripSensor2Cont

		public string TripSensor2Cont { get; private set; }

		#endregion

		#region TripSensor3Cntr

		public int TripSensor3Cntr { get; private set; }

		#endregion

		#region TripSensor3Distance

		public double TripSensor3Distance { get; private set; }

		#endregion

		#region TripSensor3Cont

		public string TripSensor3Cont { get; private set; }

		#endregion

		#region TripSensor4Cntr

		public int TripSensor4Cntr { get; private set; }

		#endregion

		#region TripSensor4Distance

		public double TripSensor4Distance { get; private set; }

		#endregion

		#region TripSensor4Cont

		public string TripSensor4Cont { get; private set; }

		#endregion

		#region TripSensor5Cntr

		public int TripSensor5Cntr { get; private set; }

		#endregion

		#region TripSensor5Distance

		public double TripSensor5Distance { get; private set; }

		#endregion

		#region TripSensor5Cont

		public string TripSensor5Cont { get; private set; }

		#endregion

		#region TripSensor6Cntr

		public int TripSensor6Cntr { get; private set; }

		#endregion

		#region TripSensor6Distance

		public double TripSensor6Distance { get; private set; }

		#endregion

		#region TripSensor6Cont

		public string TripSensor6Cont { get; private set; }

		#endregion

		#region PropertyName

		/// <summary>
		/// Looks up a public property by name with underscores removed, e.g. "Car_Number" becomes
		/// CarNumber; a hit sets PropertyCheck 1 and PropertyValue to the value's text, a miss sets
		/// 0 and null. A getter that throws surfaces from GetValue wrapped in
		/// TargetInvocationException.
		/// </summary>
		public string PropertyName
		{
			get { return _propertyName; }
			set
			{
				_propertyName = value;
				var strs = _propertyName.Split(new[] {'_'});
				var name = string.Join("", strs);
				var propertyInfo = GetType().GetProperty(name);

				if (propertyInfo == null)
				{
					PropertyCheck = 0;
					PropertyValue = null;
				}
				else
				{
					PropertyCheck = 1;
					var val = propertyInfo.GetValue(this, null);
					PropertyValue = val == null ? null : val.ToString();
				}
			}
		}

		#endregion

		#region PropertyValue

		/// <summary>
		/// Settable by clients, but the next PropertyName set overwrites it.
		/// </summary>
		public string PropertyValue { get; set; }

		#endregion

		#region WaitForInitializing

		/// <summary>
		/// Polls every 100 ms until AppBootstrap.IsLoading turns true, with no time limit.
		/// </summary>
		public void WaitForInitializing()
		{
			while (!AppBootstrap.IsLoading) Thread.Sleep(100);
		}

		#endregion

		#region SetCarIndexByDevice

		/// <summary>
		/// Searches only the current group in element order and selects, through CarIndex, the
		/// first car whose serial equals CarDevice, a missing serial counting as 0; throws when the
		/// group has no elements or no car matches.
		/// </summary>
		public void SetCarIndexByDevice(int CarDevice)
		{
			if (_groupIndex < 0 || _groupIndex >= _deviceNodes.Length)
			{
				throw new ArgumentOutOfRangeException(string.Concat(StrInvalidGroupIndex, Tokens.t63, _groupIndex, Tokens.t64));
			}

			var group = _deviceNodes[_groupIndex];
			if (group.Elements == null)
			{
				throw new ArgumentOutOfRangeException(string.Concat(StrInvalidCarNumber, Tokens.t63, CarDevice, Tokens.t64));
			}

			for (int num = 1; num <= group.Elements.Length; ++num)
			{
				if ((_shellProvider.GetSerialNumber(group.Elements[num - 1].GUID) ?? 0) != CarDevice) continue;
				CarIndex = num;
				return;
			}

			throw new ArgumentOutOfRangeException(string.Concat(StrInvalidCarNumber, Tokens.t63, CarDevice, Tokens.t64));
		}

		#endregion

		#region ExportDataToFile

		/// <summary>
		/// Returns without doing anything, unlike the other retired members, which throw
		/// NotSupportedException.
		/// </summary>
		public void ExportDataToFile(string FileName, int DataTypes, int CreateAlways)
		{
			// function obsolete
		}

		#endregion

		#region TripEntriesListTypeName

		/// <summary>
		/// Each set stores the value and rebuilds the entry list from the current type and kind
		/// pair, so setting both rebuilds twice and only the second build reflects both; it throws
		/// when TripIndex is not valid, after the value is stored.
		/// </summary>
		public string TripEntriesListTypeName
		{
			get { return _tripEntriesListTypeName; }
			set
			{
				_tripEntriesListTypeName = value;
				SetEntriesList();
			}
		}

		#endregion

		#region TripEntriesListKindName

		public string TripEntriesListKindName
		{
			get { return _tripEntriesListKindName; }
			set
			{
				_tripEntriesListKindName = value;
				SetEntriesList();
			}
		}

		#endregion

		#region SetEntriesList

		/// <summary>
		/// Looks up the stage arrays named by GetPrmData in the current trip's rangeStages and
		/// fills _entriesList from them through AddClassicDataEntries; the list is cleared on every
		/// path past the trip check, so an unknown pair or missing stage leaves it empty.
		/// </summary>
		private void SetEntriesList()
		{
			if (TripIndex <= 0 || TripIndex > TripsNum)
			{
				throw new ArgumentOutOfRangeException(string.Concat(StrInvalidTripIndex, Tokens.t63, TripIndex, Tokens.t64));
			}

			PrmData prmData = GetPrmData();

			StageArrays stageArrays = null;

			if (!prmData.Equals(PrmData.Empty))
			{
				if (!(string.IsNullOrEmpty(prmData.Name)))
				{
					if (this._tripsInfo != null && this._tripsInfo.Any())
					{
						// TryGetValue leaves stageArrays null when the name is not a key, and the
						// ?. skips a trip without stages.
						_tripsInfo[TripIndex - 1].rangeStages?.TryGetValue(prmData.Name, out stageArrays);
					}
				}
			}
			
			_entriesList.Clear();

			if (stageArrays?.stage == null) return;

			// Entries are collected into a temporary list first, so the SHIFT_ID (status) filter below can
			// be applied before they become visible.
			var tempEntriesList = new List<AGListFields>();

			_shellProvider.OleServer.AddClassicDataEntries(tempEntriesList, DevPrmsType.Trip, _dataArrays, stageArrays, prmData.StatusFilter);

			// For the Tokens.t129 stage with status filter -1, entries with SHIFT_ID (status) 0 are dropped.
			if (string.Equals(prmData.Name, Tokens.t129, StringComparison.OrdinalIgnoreCase) && prmData.StatusFilter == -1)
			{
				_entriesList.AddRange(tempEntriesList.Where(e => e.SHIFT_ID != 0));
			}
			else
			{
				_entriesList.AddRange(tempEntriesList);
			}
		}

		/// <summary>
		/// Maps the list kind and type names, compared with Tokens values, to a stage name and
		/// status filter; some kinds resolve the name through GetParameterNameByAlias on
		/// _dataArrays, some use a fixed name, and the numbered kinds append the number GetNum
		/// takes from the type. Unknown pairs and two empty names give PrmData.Empty.
		/// </summary>
		private PrmData GetPrmData()
		{
			string listType = TripEntriesListTypeName;
			string listKind = TripEntriesListKindName;

			if (string.IsNullOrEmpty(listType) && string.IsNullOrEmpty(listKind)) return PrmData.Empty;

			if (listKind == Tokens.t150)
			{
				return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, Tokens.t152), -1);
			}

			if (listKind == Tokens.t144)
			{
				if (listType == Tokens.t145)
				{
					return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, Tokens.t153), -1);
				}
				if (listType == Tokens.t146)
				{
					return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, Tokens.t153), 0);
				}

				return PrmData.Empty;
			}

			if (listKind == Tokens.t147)
			{
				if (listType == Tokens.t148)
				{
					return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, Tokens.t154), -1);
				}
				if (listType == Tokens.t146)
				{
					return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, Tokens.t154), 0);
				}

				return PrmData.Empty;
			}

			if (listKind == Tokens.t140) return new PrmData(Tokens.t155, 1);
			if (listKind == Tokens.t141) return new PrmData(Tokens.t156, 0);
			if (listKind == Tokens.t142) return new PrmData(Tokens.t151, 0);
			if (listKind == Tokens.t143) return new PrmData(Tokens.t157, 1);

			if (listKind == Tokens.t139)
			{
				string num = GetNum(listType);
				if (string.IsNullOrEmpty(num)) return PrmData.Empty;
				return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, Tokens.t158 + num), 1);
			}

			if (listKind == Tokens.t149)
			{
				string num = GetNum(listType);
				if (string.IsNullOrEmpty(num)) return PrmData.Empty;
				return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, Tokens.t159 + num), 1);
			}

			return PrmData.Empty;
		}

		#endregion

		#region GetNum

		/// <summary>
		/// Returns the text after the first three characters when it parses as an int, else null:
		/// "ABC12" → "12", "ABC" → null as too short, "ABCx" → null, "ABC-1" → "-1" since
		/// int.TryParse accepts a sign.
		/// </summary>
		private static string GetNum(string kind)
		{
			if (string.IsNullOrEmpty(kind) || kind.Length < 4) return null;
			var sub = kind.Substring(3, kind.Length - 3);
			if (string.IsNullOrEmpty(sub)) return null;
			int i;
			return int.TryParse(sub, out i) ? sub : null;
		}

		#endregion

		#region PropertyCheck

		public int PropertyCheck { get; private set; }

		#endregion

		#region CrdEntryDriverID

		public string CrdEntryDriverID { get; private set; }

		#endregion

		#region TrackCrdsArray

		public object TrackCrdsArray { get; private set; }

		#endregion

		#region CurrentGroupFileName

		public string CurrentGroupFileName { get; private set; }

		#endregion

		#region CurrentCarDevice

		/// <summary>
		/// Set by CarIndex; 0 when the selected car has no serial.
		/// </summary>
		public int CurrentCarDevice { get; private set; }

		#endregion

		#region CurrentTripIndex

		public int CurrentTripIndex { get; private set; }

		#endregion

		#region Sleep

		/// <summary>
		/// Blocks the caller for the given milliseconds by joining a helper thread that sleeps that
		/// long.
		/// </summary>
		public void Sleep(int Milliseconds)
		{
			var t = new Thread(() => Thread.Sleep(Milliseconds));
			t.Start();
			t.Join();
		}

		#endregion

		#region EntryStartType

		public string EntryStartType { get; private set; }

		#endregion

		#region EntryStartChannel

		public string EntryStartChannel { get; private set; }

		#endregion

		#region EntryStartPlanTime

		public string EntryStartPlanTime { get; private set; }

		#endregion

		#region EntryEndType

		public string EntryEndType { get; private set; }

		#endregion

		#region EntryEndChannel

		public string EntryEndChannel { get; private set; }

		#endregion

		#region EntryEndPlanTime

		public string EntryEndPlanTime { get; private set; }

		#endregion

		#region EntryPlanCont

		public string EntryPlanCont { get; private set; }

		#endregion

		#region TripTank1StartLevel

		public double TripTank1StartLevel { get; private set; }

		#endregion

		#region TripTank1EndLevel

		public double TripTank1EndLevel { get; private set; }

		#endregion

		#region TripTank2StartLevel

		public double TripTank2StartLevel { get; private set; }

		#endregion

		#region TripTank2EndLevel

		public double TripTank2EndLevel { get; private set; }

		#endregion

		#region EntryTank1StartLevel

		public double EntryTank1StartLevel { get; private set; }

		#endregion

		#region EntryTank1EndLevel

		public double EntryTank1EndLevel { get; private set; }

		#endregion

		#region EntryTank2StartLevel

		public double EntryTank2StartLevel { get; private set; }

		#endregion

		#region EntryTank2EndLevel

		public double EntryTank2EndLevel { get; private set; }

		#endregion

		#region CrdEntryLLS1

		public int CrdEntryLLS1 { get; private set; }

		#endregion

		#region CrdEntryLLS2

		public int CrdEntryLLS2 { get; private set; }

		#endregion

		#region CrdEntryLLS3

		public int CrdEntryLLS3 { get; private set; }

		#endregion

		#region CrdEntryLLS4

		public int CrdEntryLLS4 { get; private set; }

		#endregion

		#region CrdEntryLLS5

		public int CrdEntryLLS5 { get; private set; }

		#endregion

		#region CrdEntryLLS6

		public int CrdEntryLLS6 { get; private set; }

		#endregion

		#region CrdEntryLLS7

		public int CrdEntryLLS7 { get; private set; }

		#endregion

		#region CrdEntryLLS8

		public int CrdEntryLLS8 { get; private set; }

		#endregion

		#region TripCntr12EntriesNum

		public int TripCntr12EntriesNum { get; private set; }

		#endregion

		#region TripCntr34EntriesNum

		public int TripCntr34EntriesNum { get; private set; }

		#endregion

		#region Counters12Array

		public object Counters12Array
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region Counters34Array

		public object Counters34Array
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region TripRouteName

		public string TripRouteName { get; private set; }

		#endregion

		#region ExportCarsToFile

		public void ExportCarsToFile(string FileName, string CarDevices, int PropDefault, string Comment,
		                             string Placemark, int TimeOffset, int CreateAlways, int WaitForCompleted)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region CrdEntrySensor7

		public int CrdEntrySensor7 { get; private set; }

		#endregion

		#region CrdEntrySensor8

		public int CrdEntrySensor8 { get; private set; }

		#endregion

		#region CrdEntryChPName

		public string CrdEntryChPName { get; private set; }

		#endregion

		#region CrdEntryChPAddress

		public string CrdEntryChPAddress { get; private set; }

		#endregion

		#region CrdEntryChPID

		public string CrdEntryChPID { get; private set; }

		#endregion

		#region SetCurrentCoords

		public void SetCurrentCoords(double Latitude, double Longitude)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region CurrentCheckPointIndex

		/// <summary>
		/// Same 1-based value the CheckPointIndex getter returns.
		/// </summary>
		public int CurrentCheckPointIndex => _checkPointIndex + 1;

		#endregion

		#region CarSensor7

		public int CarSensor7
		{
			get { return (CarFlags & 0x100) == 0 ? 0 : 1; }
		}

		#endregion

		#region CarSensor8

		public int CarSensor8
		{
			get { return (CarFlags & 0x20) == 0 ? 0 : 1; }
		}

		#endregion

		#region TripTank3StartLevel

		public double TripTank3StartLevel { get; private set; }

		#endregion

		#region TripTank3EndLevel

		public double TripTank3EndLevel { get; private set; }

		#endregion

		#region TripTank4StartLevel

		public double TripTank4StartLevel { get; private set; }

		#endregion

		#region TripTank4EndLevel

		public double TripTank4EndLevel { get; private set; }

		#endregion

		#region TripSensor7Cntr

		public int TripSensor7Cntr { get; private set; }

		#endregion

		#region TripSensor7Distance

		public double TripSensor7Distance { get; private set; }

		#endregion

		#region TripSensor7Cont

		public string TripSensor7Cont { get; private set; }

		#endregion

		#region TripSensor8Cntr

		public int TripSensor8Cntr { get; private set; }

		#endregion

		#region TripSensor8Distance

		public double TripSensor8Distance { get; private set; }

		#endregion

		#region TripSensor8Cont

		public string TripSensor8Cont { get; private set; }

		#endregion

		#region TripCntr56EntriesNum

		public int TripCntr56EntriesNum { get; private set; }

		#endregion

		#region TripCntr78EntriesNum

		public int TripCntr78EntriesNum { get; private set; }

		#endregion

		#region EntryTank3StartLevel

		public double EntryTank3StartLevel { get; private set; }

		#endregion

		#region EntryTank3EndLevel

		public double EntryTank3EndLevel { get; private set; }

		#endregion

		#region EntryTank4StartLevel

		public double EntryTank4StartLevel { get; private set; }

		#endregion

		#region EntryTank4EndLevel

		public double EntryTank4EndLevel { get; private set; }

		#endregion

		#region Counters56Array

		public object Counters56Array
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region Counters78Array

		public object Counters78Array
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region CarGeoZonesFile

		public string CarGeoZonesFile { get; private set; }

		#endregion

		#region CrdEntryGeoZName

		public string CrdEntryGeoZName { get; private set; }

		#endregion

		#region CrdEntryGeoZAddress

		public string CrdEntryGeoZAddress { get; private set; }

		#endregion

		#region CrdEntryGeoZID

		public string CrdEntryGeoZID { get; private set; }

		#endregion

		#region CrdEntryDriverName

		public string CrdEntryDriverName { get; private set; }

		#endregion

		#region TripDriverName

		public string TripDriverName { get; private set; }

		#endregion

		#region TripDriverID

		public string TripDriverID { get; private set; }

		#endregion

		#region CmnExPropertySet

		public void CmnExPropertySet(string PropertyName)
		{
			//function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region CarExPropertySet

		public void CarExPropertySet(string PropertyName, int SerNum)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region CmnExPropertyValue

		public string CmnExPropertyValue
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
			set
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region CarExPropertyValue

		public string CarExPropertyValue
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
			set
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region StartFieldsComputing

		public void StartFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
		                                 string DataSource, double WorkWidth, int WorkSensor)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region WaitForFieldsComputing

		public void WaitForFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
		                                   string DataSource, double WorkWidth, int WorkSensor)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region FieldsComputingTimeout

		public int FieldsComputingTimeout
		{
			get { return _fieldsComputingTimeout; }
			set { _fieldsComputingTimeout = value; }
		}

		#endregion

		#region FieldsComputingBusy

		public int FieldsComputingBusy
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region FieldsComputingPercents

		public int FieldsComputingPercents
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region FieldsComputingCheck

		public int FieldsComputingCheck
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region CurrentLatitude

		public double CurrentLatitude
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region CurrentLongitude

		public double CurrentLongitude
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region CurrentAltitude

		public double CurrentAltitude
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region CarPlacement

		public string CarPlacement { get; private set; }

		#endregion

		#region ShowAddress

		public void ShowAddress(string City, string Street, string House)
		{
			//function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region FindNearestAddress

		public void FindNearestAddress(string City, string Street, string House, double Latitude,
		                               double Longitude, int MaxDistance)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region CurrentTime

		public string CurrentTime
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region ReceiveOnlineData

		public void ReceiveOnlineData(int CarDevice)
		{
			// function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region TripImplementNames

		public string TripImplementNames { get; private set; }

		#endregion

		#region TripImplementPelriMex

		public string TripImplementPelriMex { get; private set; }

		#endregion

		#region FieldsList

		public string FieldsList
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
			set
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region StartFieldsComputingEx

		public void StartFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime,
		                                   string DataSource, string WorkWidths,
		                                   string WorkOffsets, string WorkSensors)
		{
			//function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region WaitForFieldsComputingEx

		public void WaitForFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime,
		                                     string DataSource, string WorkWidths, string WorkOffsets,
		                                     string WorkSensors)
		{
			//function obsolete
			throw new NotSupportedException();
		}

		#endregion

		#region FieldsComputingTotalPercents

		public int FieldsComputingTotalPercents
		{
			get
			{
				// function obsolete
				throw new NotSupportedException();
			}
		}

		#endregion

		#region TripTotalArea

		public double TripTotalArea { get; private set; }

		#endregion

		#region TripComplArea

		public double TripComplArea { get; private set; }

		#endregion

		#region TripIncomplArea

		public double TripIncomplArea { get; private set; }

		#endregion

		#region TripOverArea

		public double TripOverArea { get; private set; }

		#endregion

		#region TripOverCntrMax

		public int TripOverCntrMax { get; private set; }

		#endregion

		#region AddTrashPointByAddress

		/// <summary>
		/// Geocodes the address through the shell, falling back to the screen centre when the
		/// result lies outside ±180° longitude or ±90° latitude, then adds a circular geo-fence and
		/// returns its GUID text, or Guid.Empty's text when the tree rejects the node.
		/// </summary>
		public string AddTrashPointByAddress(string Name, string Id, int Radius, string Address)
		{
			Coordinates crds = Coordinates.Empty;
			// The default parent is the first root of the geo-fence tree; a current selection in
			// the tree can replace it below.
			GroupOrElementInfo parentNode = _shellProvider.GetElementNodes(ElementType.GeoFence, Guid.Empty, true)[0];

			_shellProvider.InvokeMethod(new Action(() =>
			{
				crds = _shellProvider.GetGeoLocationFromAddress(Address);
				if (!(-180d <= crds.longitude && crds.longitude <= 180d && -90d <= crds.latitude && crds.latitude <= 90d))
				{
					crds = _shellProvider.GetGeoLocationCenterScreen();
				}

				Guid selectedGuid = _shellProvider.GetCurrentGSGroupOrGeoFence();
				if (selectedGuid != Guid.Empty)
				{
					var selection = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, selectedGuid);
					if (selection != null)
					{
						// A selected element is swapped for its parent group; a parent with an
						// empty GUID keeps the default parent.
						if (selection.Type == GroupNodeType.Element) selection = selection.Parent;
						if (selection.GUID != Guid.Empty) parentNode = selection;
					}
				}
			}));

			var point = new KMLPoint {Lat = crds.latitude, Lng = crds.longitude};
			point.Radius = Radius;
			// The fill uses the check point colour at alpha 64 of 255, so it draws translucent.
			var style = new KMLStyle(Color.FromArgb(64, AppBootstrap.CheckPointColor), AppBootstrap.TrashPointLineColor, 1d);
			point.StyleID = style.ID;
			point.Name = Name;

			var elementNode = new ElementNode(Name) {kmlStyle = style, kmlObject = point, Parent = parentNode};
			point.ID = elementNode.GUID;

			Guid result = Guid.Empty;
			_shellProvider.InvokeMethod(new Action(() =>
			{
				if (!_shellProvider.AddNewElementNodes(ElementType.GeoFence, new GroupOrElementInfo[] {elementNode})) return;

				result = elementNode.GUID;
				// The ID is written only after a successful add and only when non-empty, under the
				// Tokens.t161 name that CheckPointIndex and GetTrashPointId read.
				if (string.IsNullOrEmpty(Id)) return;

				var idProp = new RegistryProperty(Tokens.t161);
				idProp.type = PropType.String;
				idProp.value = Id;
				_shellProvider.PropertiesRegistry.SetProps(
					ElementType.GeoFence, elementNode.GUID, idProp, false, new DateTime());
			}));

			return result.ToString();
		}

		#endregion

		#region AddTrashPointByCoords

		/// <summary>
		/// Same flow as AddTrashPointByAddress with given coordinates, so no geocoding and no range
		/// check; the parameters take longitude before latitude.
		/// </summary>
		public string AddTrashPointByCoords(string Name, string Id, int Radius, double Lon, double Lat)
		{
			GroupOrElementInfo parentNode = _shellProvider.GetElementNodes(ElementType.GeoFence, Guid.Empty, true)[0];

			_shellProvider.InvokeMethod(new Action(() =>
			{
				Guid selectedGuid = _shellProvider.GetCurrentGSGroupOrGeoFence();
				if (selectedGuid != Guid.Empty)
				{
					var selection = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, selectedGuid);
					if (selection != null)
					{
						if (selection.Type == GroupNodeType.Element) selection = selection.Parent;
						if (selection.GUID != Guid.Empty) parentNode = selection;
					}
				}
			}));

			var point = new KMLPoint {Lat = Lat, Lng = Lon};
			point.Radius = Radius;
			var style = new KMLStyle(Color.FromArgb(64, AppBootstrap.CheckPointColor), AppBootstrap.TrashPointLineColor, 1d);
			point.StyleID = style.ID;
			point.Name = Name;

			var elementNode = new ElementNode(Name) {kmlStyle = style, kmlObject = point, Parent = parentNode};
			point.ID = elementNode.GUID;

			Guid result = Guid.Empty;
			_shellProvider.InvokeMethod(new Action(() =>
			{
				if (!_shellProvider.AddNewElementNodes(ElementType.GeoFence, new GroupOrElementInfo[] {elementNode})) return;

				result = elementNode.GUID;
				if (string.IsNullOrEmpty(Id)) return;

				var idProp = new RegistryProperty(Tokens.t161);
				idProp.type = PropType.String;
				idProp.value = Id;
				_shellProvider.PropertiesRegistry.SetProps(
					ElementType.GeoFence, elementNode.GUID, idProp, false, new DateTime());
			}));

			return result.ToString();
		}

		#endregion

		#region UpdateTrashPoint

		/// <summary>
		/// Returns false for unparsable or empty GUID text or when the GUID is not a geo-fence
		/// element; otherwise renames the node when the name differs, writes the ID when it differs
		/// from the stored one, and returns true.
		/// </summary>
		public bool UpdateTrashPoint(string guidStr, string Name, string Id)
		{
			Guid guid;

			if (!Guid.TryParse(guidStr, out guid)) return false;
			if (guid == Guid.Empty) return false;

			GroupOrElementInfo node = null;
			_shellProvider.InvokeMethod(new Action(() =>
			{
				var found = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid);
				if (found != null && found.Type == GroupNodeType.Element) node = found;
			}));
			if (node == null) return false;

			if (node.Name != Name)
			{
				_shellProvider.InvokeMethod(new Action(() =>
				{
					// The rename goes through a copy of the node that keeps its GUID, handed to
					// SetElementNodes.
					var renamed = new ElementNode(node, ElementType.GeoFence, AppBootstrap.AppSettings);
					renamed.Name = Name;
					renamed.GUID = node.GUID;
					bool ok = _shellProvider.SetElementNodes(ElementType.GeoFence, new GroupOrElementInfo[] {renamed});
				}));
			}

			var idProp = new RegistryProperty(Tokens.t161);
			_shellProvider.PropertiesRegistry.GetProps(
				ElementType.GeoFence, guid, false, new[] {idProp}, new DateTime());
			var value = idProp.value;
			// A missing ID reads as empty text, so an empty Id causes no write when none is
			// stored.
			var regId = (value == null ? null : value.ToString()) ?? string.Empty;

			if (regId != Id)
			{
				idProp.type = PropType.String;
				idProp.value = Id;
				_shellProvider.PropertiesRegistry.SetProps(
					ElementType.GeoFence, guid, idProp, false, new DateTime());
			}

			return true;
		}

		#endregion

		#region GoToTrashPoint

		/// <summary>
		/// Retries selecting the geo-fence every 100 ms for about 3 seconds and returns true as
		/// soon as the shell accepts the GUID, false after that.
		/// </summary>
		public bool GoToTrashPoint(string guidStr)
		{
			Guid guid;

			if (!Guid.TryParse(guidStr, out guid)) return false;
			if (guid == Guid.Empty) return false;

			int start = Environment.TickCount;

			while (true)
			{
				if (_shellProvider.SetCurrentGSGroupOrGeoFence(guid)) return true;

				// Subtracting two TickCount values stays correct across a counter wrap, since int
				// subtraction wraps the same way.
				if (Environment.TickCount - start > 3000) break;

				Thread.Sleep(100);
			}

			return false;
		}

		#endregion

		#region GetTrashPointName

		public string GetTrashPointName(string guidStr)
		{
			Guid guid;
			if (!Guid.TryParse(guidStr, out guid)) return string.Empty;
			if (guid == Guid.Empty) return string.Empty;

			// Empty text when the GUID is unknown or its node has no name.
			return _shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid)?.Name ?? string.Empty;
		}

		#endregion

		#region GetTrashPointId

		public string GetTrashPointId(string guidStr)
		{
			Guid guid;
			if (!Guid.TryParse(guidStr, out guid)) return string.Empty;
			if (guid == Guid.Empty) return string.Empty;

			var idProp = new RegistryProperty(Tokens.t161);
			_shellProvider.PropertiesRegistry.GetProps(
				ElementType.GeoFence, guid, false, new[] {idProp}, new DateTime());
			var value = idProp.value;
			// A null value becomes empty text, the same rule UpdateTrashPoint compares with.
			return (value == null ? null : value.ToString()) ?? string.Empty;
		}

		#endregion

		#region GetTrashPointParent

		public string GetTrashPointParent(string guidStr)
		{
			Guid guid;
			if (!Guid.TryParse(guidStr, out guid)) return string.Empty;
			if (guid == Guid.Empty) return string.Empty;

			var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid);
			// Empty text for an unknown node or one without a parent.
			return node?.Parent?.GUID.ToString() ?? string.Empty;
		}

		#endregion

		#region GetTrashPointLatitude

		public double GetTrashPointLatitude(string guidStr)
		{
			Guid guid;
			if (!Guid.TryParse(guidStr, out guid)) return -777d;
			if (guid == Guid.Empty) return -777d;

			var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid);
			var kmlPoint = node?.kmlObject as KMLPoint;
			// -777 when the GUID text is bad, unknown, or the node holds no KML point.
			return kmlPoint == null ? -777d : kmlPoint.Lat;
		}

		#endregion

		#region GetTrashPointLongitude

		public double GetTrashPointLongitude(string guidStr)
		{
			Guid guid;
			if (!Guid.TryParse(guidStr, out guid)) return -777d;
			if (guid == Guid.Empty) return -777d;

			var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid);
			var kmlPoint = node?.kmlObject as KMLPoint;
			return kmlPoint == null ? -777d : kmlPoint.Lng;
		}

		#endregion

		#region GetTrashPointRadius

		public int GetTrashPointRadius(string guidStr)
		{
			Guid guid;
			if (!Guid.TryParse(guidStr, out guid)) return 0;
			if (guid == Guid.Empty) return 0;

			var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid);
			var kmlPoint = node?.kmlObject as KMLPoint;
			// 0 stands for a missing point, the same as a zero radius.
			return kmlPoint == null ? 0 : kmlPoint.Radius;
		}

		#endregion

		#region SetTrashPointRadius

		/// <summary>
		/// Replaces the node's KML point with a copy carrying the new radius and the old name,
		/// position and style id; returns true for any existing geo-fence element, whether or not
		/// the radius changed.
		/// </summary>
		public bool SetTrashPointRadius(string guidStr, int Radius)
		{
			Guid guid;
			if (!Guid.TryParse(guidStr, out guid)) return false;
			if (guid == Guid.Empty) return false;

			GroupOrElementInfo node = null;
			_shellProvider.InvokeMethod(new Action(() =>
			{
				var found = _shellProvider.GetElementNodeInfo(ElementType.GeoFence, guid);
				if (found != null && found.Type == GroupNodeType.Element) node = found;
			}));
			if (node == null) return false;

			var kmlPoint = node.kmlObject as KMLPoint;
			if (kmlPoint == null) return false;

			if (kmlPoint.Radius != Radius)
			{
				// a new primitive of the same type with the new radius
				var newPoint = new KMLPoint
				{
					Name = kmlPoint.Name,
					Lat = kmlPoint.Lat,
					Lng = kmlPoint.Lng,
					StyleID = kmlPoint.StyleID
				};
				newPoint.Radius = Radius;

				_shellProvider.InvokeMethod(new Action(() =>
				{
					var updated = new ElementNode(node, ElementType.GeoFence, AppBootstrap.AppSettings);
					updated.GUID = node.GUID;
					updated.kmlObject = newPoint;
					bool ok = _shellProvider.SetElementNodes(ElementType.GeoFence, new GroupOrElementInfo[] {updated});
				}));
			}

			return true;
		}

		#endregion

		#endregion
	}
}
