/*
 * Declares the library's shared contracts: numeric device-type codes, and interfaces for XML
 * export, KML metadata, object pools, geocoding, IP geolocation, start/stop services, a network
 * message broadcaster and a typed message bus. Everything here is a declaration, so implementers
 * supply the behaviour and callers see only the shapes fixed here.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.IO.Compression;
using KML;

using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using System.Collections.Concurrent;
using BINParser;

namespace BrariNo
{
	#region DeviceType

	/// <summary>
	/// Device codes are grouped by hundreds. Base units sit at 1 to 7, and each family (Info,
	/// Mobile, Telemetry, External and so on) starts at a round hundred with its variants numbered
	/// just after it, so 501 to 513 are all External kinds.
	/// </summary>
	[Flags]
	public enum DeviceType
	{
		/// <summary>
		/// Zero is the value a default or uninitialised DeviceType holds.
		/// </summary>
		Unknown = 0,

		GSM = 1,
		GSMPlus = 2,
		SL = 3,
		GSM_WiFi = 4,
		GSMDrive = 5,
		GSMDrivePlus = 6,
		LC = 7,

		Info = 100,
		Info_TFT = 101,
		Info_Mini = 102,

		Mobile = 200,
		Mobile_ST = 201,
		Mobile_WithoutVoice = 202,
		Mobile_WithoutVoiceButton = 203,
		Mobile_Voiced = 204,
		Mobile_Navigator_CEGSM = 205,

		Reserved = 300,

		Telemetry = 400,
		Telemetry_Novatek = 401,
		Telemetry_HeatCounter = 402,
		Telemetry_Reserved = 403,

		External = 500,
		External_OBD2LOG = 501,
		External_CardReader = 502,
		External_232_485 = 503,
		External_Reserved = 504,
		External_CardReaderLite = 505,
		External_DriveLOG = 506,
		External_CANLOG = 507,
		External_AnalogConverter = 508,
		External_TestBox = 509,
		External_Barrier = 510,
		External_3ChannelModem = 511,
		External_AngleSensor = 512,
		External_BTLabels = 513,

		Foreign = 600,
		Integration = 700,
		TKLS = 800,
		TKLSCheap = 801,

		CANLOG = 900,
	}

	#endregion

	#region Интерфейсы

	public interface IXElement
	{
		XElement ToXElement();
	}

	public interface IHasMetadata
	{
		KMLMetadata Metadata { get; set; }
		XElement MetadataToXElement();
	}

	/// <summary>
	/// Both pool contracts hand items out wrapped in ObjectPoolItem rather than as bare T. InRent
	/// and Available report the items lent out and the items ready to take, and the async variant
	/// lets the taker await an item.
	/// </summary>
	public interface IObjectPoolAsync<T> : IDisposable where T : class
	{
		Task<ObjectPoolItem<T>> TakeAsync();
		void Trim(int N = 0);

		int InRent { get; }
		int Available { get; }
	}

	public interface IObjectPool<T> : IDisposable where T : class
	{
		ObjectPoolItem<T> Take();
		void Trim(int N = 0);

		int InRent { get; }
		int Available { get; }

	}

	public interface IGeoCoder
	{
		/// <summary>
		/// Forward lookup by text can return several matches, while reverse lookup by coordinates
		/// returns one item; both default to the ru_RU locale.
		/// </summary>
		IEnumerable<GeoCoderItem> Find(string text, string locale = "ru_RU");
		GeoCoderItem Find(double lat, double lng, string locale = "ru_RU");
	}

	public interface IGeoIPLocator
	{
		GeoIPLocatorResult Find(string ip);
		GeoIPLocatorResult Find(System.Net.IPAddress ip);
	}

	public interface IStartStop
	{
		void Start();
		void Stop();
	}

	public interface IMessageBroadcaster : IStartStop
	{
		string ID { get; }
		bool Send(string command, string message = null);
		event OnMessageBroadcastDelegate OnReceive;
	}

	/// <summary>
	/// Handlers receive the sender's ID, whether the message came from this broadcaster itself, the
	/// remote endpoint, and the command with its payload.
	/// </summary>
	public delegate void OnMessageBroadcastDelegate(string senderId, bool fromMe, IPEndPoint remoteAddress, string command, string data);

	#endregion

	#region KML Types



	public enum KObjectType
	{
		Point,
		Track,
		Polygon,
		Folder
	}



	#endregion

	#region GeoCoding Types



	public enum GeoCoderKind
	{
		House,
		Street,
		District,
		City,
		Country,
		Locality,
		Airport
	}

	#endregion

	#region MessageBus

	/// <summary>
	/// Each flag is a distinct bit, so options combine with |, e.g. AllowOnlyRegistered |
	/// NewThreads equals 5.
	/// </summary>
	[Flags]
	public enum MessageBusFlags
	{
		None = 0,
		AllowOnlyRegistered = 1,
		AllowOnlyOneSubscriber = 2,
		NewThreads = 4
	}

	public interface IMessageBus : IDisposable
	{
		bool State { get; set; }

		/// <summary>
		/// Every method returns the bus, so calls chain, e.g. bus.On&lt;A&gt;(h).Enable&lt;A&gt;().
		/// </summary>
		IMessageBus Send<MSG>(MSG o) where MSG : MessageBusEvent;
		IMessageBus On<MSG>(Action<MSG> onItem, Func<MSG, bool> filter = null) where MSG : MessageBusEvent;
		IMessageBus Off<MSG>(Action<MSG> onItem = null) where MSG : MessageBusEvent;
		IMessageBus Disable<MSG>() where MSG : MessageBusEvent;
		IMessageBus Enable<MSG>() where MSG : MessageBusEvent;
	}

	#endregion
}
