using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Threading;

namespace GarraTix
{
	/// <summary>
	/// What a computation of a device's data starts from: the device, the initial data of its
	/// expressions, its parameters (the handler's own description of them), how the cursor is
	/// coloured and drawn, the groups and elements and property tables the report uses, the photos,
	/// how addresses are found and shown, how far the report period is widened, the report heads,
	/// the processed areas and the technical-control parameters.
	/// </summary>
	public class InitComputeInfo
	{
		public Guid guid;
		public ExpressionBaseInitInfo initInfo;
		/// <summary>The handler's description of the device's parameters.</summary>
		public object prmsInfo;
		public ColoringSettings cursorColoring;
		public ImagingSettings cursorImaging;
		public Dictionary<GroupOrElementInfo, bool> groupsAndElements;
		public Dictionary<PropertyTable, bool> checkBoxGuids;
		public IPhotoStorage photoStorage;
		/// <summary>The summer norm period.</summary>
		public ReportTimeSpan summerNorm;
		/// <summary>The radius (m) of the device's work zone (0: the default).</summary>
		public double workZone;
		public AddressDisplayPriority addrDisplayPriority;
		public bool addDistanceToAddress;
		// how far the report period is widened at its start and its end
		public TimeSpan reportBeginExtension;
		public TimeSpan reportEndExtension;
		// the captions of the report types and of the implement types, by id
		public Dictionary<int, string> reportHeads;
		public Dictionary<int, string> reportHeadsImpl;
		// the address finder: its context and the full and short address of a location
		public Func<IDisposable> createAddressContext;
		public Func<LocationAddr, IDisposable, string> getAddress;
		public Func<LocationAddr, IDisposable, string> getShortAddress;
		public CancellationToken cancellationToken;
		// the processed areas: their folder, whether the report is by areas, the image format and progress
		public string areaFolder;
		public bool areaMode;
		public ImageFormat areaImageFormat;
		public ReportProgress areaProgress;
		/// <summary>The photos are loaded in full.</summary>
		public bool fullPhoto;
		/// <summary>The parameters the technical control reads.</summary>
		public HashSet<string> techControlPrms;

		public InitComputeInfo()
		{
		}

		public InitComputeInfo(IZennoDor shell, Guid guid, object prmsInfo, ColoringSettings cursorColoring, ImagingSettings cursorImaging,
			Dictionary<GroupOrElementInfo, bool> groupsAndElements, Dictionary<PropertyTable, bool> checkBoxGuids, TimeZoneInfo timeZoneInfo,
			IPhotoStorage photoStorage, ReportTimeSpan summerNorm, double workZone, AddressDisplayPriority addrDisplayPriority, bool addDistanceToAddress,
			TimeSpan reportBeginExtension, TimeSpan reportEndExtension, DateTime nextInspDT, InspectionCalcStatus inspCalcStatus,
			InspectionNotification inspNotification, Dictionary<string, double> techControlValues, Dictionary<string, object> properties,
			Dictionary<int, string> reportHeads, Dictionary<int, string> reportHeadsImpl,
			IElements devices, IElements geoFences, IElements drivers, IElements implements, IElements tasks,
			Func<IDisposable> createAddressContext, Func<LocationAddr, IDisposable, string> getAddress, Func<LocationAddr, IDisposable, string> getShortAddress,
			GeoFenceArrays geoFenceArrays, ZennoDor.Modules.DeviceDataHandler.Route[] routes,
			Dictionary<Guid, ZennoDor.Modules.DeviceDataHandler.CustomRoute> routeByGuidDict, CancellationToken cancellationToken,
			string areaFolder, bool areaMode, ImageFormat areaImageFormat, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress,
			AreaProgressInfo areaProgressInfo, bool fullPhoto, HashSet<string> techControlPrms)
		{
			this.guid = guid;
			this.prmsInfo = prmsInfo;
			this.cursorColoring = cursorColoring;
			this.cursorImaging = cursorImaging;
			this.groupsAndElements = groupsAndElements;
			this.checkBoxGuids = checkBoxGuids;
			this.photoStorage = photoStorage;
			this.summerNorm = summerNorm;
			this.workZone = workZone;
			this.addrDisplayPriority = addrDisplayPriority;
			this.addDistanceToAddress = addDistanceToAddress;
			this.reportBeginExtension = reportBeginExtension;
			this.reportEndExtension = reportEndExtension;
			this.reportHeads = reportHeads;
			this.reportHeadsImpl = reportHeadsImpl;
			this.createAddressContext = createAddressContext;
			this.getAddress = getAddress;
			this.getShortAddress = getShortAddress;
			this.cancellationToken = cancellationToken;
			this.areaFolder = areaFolder;
			this.areaMode = areaMode;
			this.areaImageFormat = areaImageFormat;
			this.areaProgress = areaProgress;
			this.fullPhoto = fullPhoto;
			this.techControlPrms = techControlPrms;
			initInfo = new ExpressionBaseInitInfo
			{
				timeZoneInfo = timeZoneInfo,
				properties = properties,
				nextInspDT = nextInspDT,
				inspCalcStatus = inspCalcStatus,
				inspNotification = inspNotification,
				techControlValues = techControlValues,
				Devices = devices,
				GeoFences = geoFences,
				Drivers = drivers,
				Implements = implements,
				Tasks = tasks,
				geoFenceArrays = geoFenceArrays,
				routes = routes,
				routeByGuidDict = routeByGuidDict,
				AreaCalculation = areaCalculation,
				AreaProgressInfo = areaProgressInfo,
			};
		}
	}
}
