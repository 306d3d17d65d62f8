/*
 * Holds the shell's shared settings and services: keys for stored settings, folder and file names,
 * static folder paths, the installed modules, the current scheme, serializer settings and a
 * central log. A reader-writer lock guards the scheme. Cross-working callers take its read side
 * through EnterCrossWorking/ExitCrossWorking or InCrossWorking, while ModifySchemeAsync and
 * InExclusiveWorking take the write side. A manual-reset event is reset while readers are inside
 * and set again when none remain, and a writer waits on it between short tries. Several static
 * properties resolve services from the static Container, so it must be assigned before they are
 * read.
 */
using GarraTix.Localization;
using ZennoDor.Classes.Storage;
using Polenter.Serialization;
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Advanced.Binary;
using Polenter.Serialization.Advanced.Serializing;
using Polenter.Serialization.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using AddressBaseAga2;
using GarraTix;
using DryIoc;
using ZennoDor.SchemeStorage;
using ZennoDor.Modules;

namespace ZennoDor.Classes
{
	public partial class GlobalSettings : ElementsContainerBase
	{
		// cross working nests (a module provider in cross working calls one that enters it again, e.g. the data handler the tech control)
		private readonly ReaderWriterLockSlim schemeLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
		/// <summary>
		/// Starts signaled, so a writer with no readers never blocks on it. Each EnterCrossWorking
		/// resets it, and only the exit that drops the read count to zero sets it again.
		/// </summary>
		private readonly ManualResetEventSlim writeIdleEvent = new ManualResetEventSlim(true);

		#region Константы настроек

		public const string CFG_CALC_THR_NUM = "threads_count";
		public const string CFG_KML_FIELD_NAME = "FieldName";
		public const string CFG_KML_FIELD_ADDRESS = "FieldAddress";
		public const string CFG_KML_USE_DEFAULT_PROPS = "UseDefaultProps";
		public const string CFG_KML_USE_DEFAULT_COLORS = "UseDefaultColors";
		public const string CFG_KML_FILL_COLOR = "FillColor";
		public const string CFG_KML_LINE_COLOR = "LineColor";
		public const string CFG_KML_FILL_ALFA = "FillAlfa";
		public const string CFG_KML_LINE_WIDTH = "LineWidth";

		#endregion

		#region Константы каталогов

		// подкаталоги в дескторе оболочки
		public const string DIR_SCHEMES = "Schemes";
		public const string DIR_MAPS = "Maps";
		public const string DIR_MODULES = "Modules";
		public const string DIR_DEVICES = "Devices";
		public const string DIR_GEOFENCES = "GeoFences";
		public const string DIR_DRIVERS = "Drivers";
		public const string DIR_IMPLEMENTS = "Implements";
		public const string DIR_TASKS = "Tasks";
		public const string DIR_DESKTOPS = "Desktops";

		// каталоги в ProgramData
		public const string DIR_AG = "AutoGRAPH Shell";
		public const string DIR_BACKUPS = "Backups";
		public const string DIR_SYNC = "Synchronization";

		#endregion

		#region Константы файлов

		public const string FILE_DESKTOP = "ZennoDor.desktop.xml";

		public const string FILE_NETWORK_SETTINGS = "ZennoDor.settings.dat";
		public const string FILE_NETWORK_RECENT = "ZennoDor.recent.dat";

		/// <summary>
		/// Each suffix starts with a dot, so it is appended straight to a base name with no
		/// separator added.
		/// </summary>
		public const string FILE_SUFFIX_SECURITY = ".security.xml";
		public const string FILE_SUFFIX_SCHEME_INFO = ".info";
		public const string FILE_SUFFIX_DESKTOP = ".desktop.xml";
		public const string FILE_SUFFIX_DEVICES = ".devices.agd";
		public const string FILE_SUFFIX_DRIVERS = ".drivers.agd";
		public const string FILE_SUFFIX_GEOFENCES = ".geofences.kml";
		public const string FILE_SUFFIX_GEOFENCESNEW = ".geofences.agd";
		public const string FILE_SUFFIX_IMPLEMENTS = ".implements.agd";
		public const string FILE_SUFFIX_TASKS = ".tasks.agd";

		public const string FILE_LAST_REVISION = "lastRevision";

		#endregion

		#region Константы прочие

		/// <summary>
		/// Lang, CommonFields, FileTimeSpanLoader and addressBaseAga2 all dereference this on every
		/// read, so reading any of them while it is still null throws.
		/// </summary>
		public static IContainer Container;

		public IPhotoStorage PhotoStorage;

		public string default_font_str;
		public static bool IsTranslatorEnabled = false;
		public static bool IsOleDisabled = false;

		public IProgressStatus progressBar;

		private NetworkSettingsChangedDelegate networkSettingsChanged;

		/// <summary>
		/// Lock-free accessors. Each one snapshots the field, builds a new combined (or reduced)
		/// delegate, and installs it only if the field still equals the snapshot. If another thread
		/// changed the field in between, CompareExchange returns the newer value and the loop
		/// retries with it. Removing a handler that was never added leaves the list unchanged.
		/// </summary>
		public event NetworkSettingsChangedDelegate OnNetworkSettingsChanged
		{
			add
			{
				NetworkSettingsChangedDelegate cmp;
				NetworkSettingsChangedDelegate stack = networkSettingsChanged;
				do
				{
					cmp = stack;
					stack = System.Threading.Interlocked.CompareExchange(ref networkSettingsChanged, (NetworkSettingsChangedDelegate)Delegate.Combine(stack, value), cmp);
				} while (!Object.ReferenceEquals(stack, cmp));
			}
			remove
			{
				NetworkSettingsChangedDelegate cmp;
				NetworkSettingsChangedDelegate stack = networkSettingsChanged;
				do
				{
					cmp = stack;
					stack = System.Threading.Interlocked.CompareExchange(ref networkSettingsChanged, (NetworkSettingsChangedDelegate)Delegate.Remove(stack, value), cmp);
				} while (!Object.ReferenceEquals(stack, cmp));
			}
		}

		/// <summary>
		/// The monitor on schemeLock makes entering the read side and resetting the event one step
		/// relative to ExitCrossWorking's count check. Because the lock allows recursion, a thread
		/// already inside can enter again for nested cross working.
		/// </summary>
		internal void EnterCrossWorking()
		{
			lock (schemeLock)
			{
				schemeLock.EnterReadLock();
				writeIdleEvent.Reset();
			}
		}

		/// <summary>
		/// CurrentReadCount counts threads, not entries. For example, thread A enters twice and
		/// thread B once, giving 2. B exits, leaving 1. A's inner exit still leaves 1, and only A's
		/// outer exit reaches 0 and sets the event.
		/// </summary>
		internal void ExitCrossWorking()
		{
			lock (schemeLock)
			{
				schemeLock.ExitReadLock();
				if (schemeLock.CurrentReadCount == 0)
				{
					writeIdleEvent.Set();
				}
			}
		}

		/// <summary>
		/// The whole enter/work/exit sequence runs inside one task on the given scheduler. This
		/// keeps the read lock entered and exited on the same thread, which ReaderWriterLockSlim
		/// requires.
		/// </summary>
		internal async Task<T> InCrossWorkingAsync<T>(Func<T> func, TaskScheduler taskScheduler)
		{
			return await Task.Factory.StartNew(() => InCrossWorking(func), CancellationToken.None, TaskCreationOptions.None, taskScheduler);
		}
		/// <summary>
		/// Same as above, but on the thread pool.
		/// </summary>
		internal async Task<T> InCrossWorkingAsync<T>(Func<T> func)
		{
			return await Task.Run(() => InCrossWorking(func));
		}

		/// <summary>
		/// The finally block releases the read side even when work throws, and the exception still
		/// reaches the caller.
		/// </summary>
		protected internal T InCrossWorking<T>(Func<T> work)
		{
			EnterCrossWorking();
			try { return work(); }
			finally { ExitCrossWorking(); }
		}
		protected internal void InCrossWorking(Action work)
		{
			EnterCrossWorking();
			try { work(); }
			finally { ExitCrossWorking(); }
		}

		/// <summary>
		/// Each try waits up to 50 ms. On failure it blocks on writeIdleEvent until the last reader
		/// leaves, then tries again. If the event is already set because another writer, not a
		/// reader, holds the lock, Wait returns at once and the loop simply polls every 50 ms. A
		/// thread that holds the read side must not call this: the lock throws
		/// LockRecursionException when a read holder asks for write, even with recursion allowed.
		/// </summary>
		internal void EnterExclusiveAccess()
		{
			while (!schemeLock.TryEnterWriteLock(50))
			{
				writeIdleEvent.Wait();
			}
		}

		/// <summary>
		/// Must run on the thread that entered the write lock.
		/// </summary>
		internal void ExitExclusiveAccess()
		{
			schemeLock.ExitWriteLock();
		}

		/// <summary>
		/// Runs work under the write lock on a task of the given scheduler. An exception from work
		/// surfaces at the caller's await.
		/// </summary>
		public async Task<T> ModifySchemeAsync<T>(Func<T> work, TaskScheduler taskScheduler)
		{
			return await Task.Factory.StartNew(() => InExclusiveWorking(work), CancellationToken.None, TaskCreationOptions.None, taskScheduler);
		}

		public async Task ModifySchemeAsync(Action work, TaskScheduler taskScheduler)
		{
			await Task.Factory.StartNew(() => InExclusiveWorking(work), CancellationToken.None, TaskCreationOptions.None, taskScheduler);
		}

		/// <summary>
		/// Thread-pool variant; the write lock is taken and released on that pool thread.
		/// </summary>
		public async Task<T> ModifySchemeAsync<T>(Func<T> work)
		{
			return await Task.Run(() => InExclusiveWorking(work));
		}

		/// <summary>
		/// Небезопастные синхронные функции, по завершению должны возвращать выделенные локи
		/// </summary>
		internal T InExclusiveWorking<T>(Func<T> func)
		{
			// Enter comes before try, so a failed enter never reaches ExitExclusiveAccess.
			EnterExclusiveAccess();
			try { return func(); }
			finally { ExitExclusiveAccess(); }
		}

		/// <summary>
		/// Небезопастные синхронные функции, по завершению должны возвращать выделенные локи
		/// </summary>
		internal void InExclusiveWorking(Action action)
		{
			EnterExclusiveAccess();
			try { action(); }
			finally { ExitExclusiveAccess(); }
		}

		#endregion

		public List<InstalledModule> installedModules;

		/// <summary>
		/// Активный модуль: загружается первым
		/// </summary>
		public InstalledModule activeModule;

		// Вспомогательные модули, не обороабтывающие каталоги, но оказывающие свое действие 

		public InstalledModule mainImageSelectorModule;
		public InstalledModule serialNumberSelectorModule;
		public InstalledModule timeZoneSelectorModule;
		public InstalledModule settingsLoggerModule;
		public InstalledModule oleServerModule;
		public InstalledModule processedAreaCalculationModule;
		public InstalledModule informerModule;
		public InstalledModule techControlModule;
		public InstalledModule deviceDataHandlerModule;
		public InstalledModule parameterMapping;
		public InstalledModule propertiesRegistryModule;

		/// <summary>
		/// Type names are written without assembly version, culture or public key token. These
		/// static instances are shared by all callers.
		/// </summary>
		public static readonly SharpSerializerBinarySettings serializerBinarySettings = new SharpSerializerBinarySettings() { IncludeAssemblyVersionInTypeName = false, IncludeCultureInTypeName = false, IncludePublicKeyTokenInTypeName = false, AdvancedSettings = new AdvancedSharpSerializerBinarySettings() { TypeNameConverter = new AgTypeNameConverter(false, false, false) } };
		public static readonly SharpSerializerXmlSettings serializerXmlSettings = new SharpSerializerXmlSettings() { IncludeAssemblyVersionInTypeName = false, IncludeCultureInTypeName = false, IncludePublicKeyTokenInTypeName = false, AdvancedSettings = new AdvancedSharpSerializerXmlSettings() { TypeNameConverter = new AgTypeNameConverter(false, false, false) } };

		public static readonly char DirectorySeparator = Path.DirectorySeparatorChar;
		public static string shellFolder, modulesFolder, intLanguagesFolder, importFolder, schemesFolder, olddevicesFolder, oldgeoFencesFolder, olddriversFolder, oldimplementsFolder,
			oldtasksFolder, backupsFolder, settingsFilePerSystem;
		private static string commonDataFolderValue;
		private static string settingsFolderPath;
		private static string logFolderPath;
		private static AGLogLevel logLevel2;
		public static string desktopFileName, desktopsFolder, mapsFolder, settingsFilePerUser, temporaryFolder;

		public static string CommonApplicationDataFolder;
		public static string ApplicationDataFolder;
		public static string ApplicationLogFolder;
		public static AGLogLevel ApplicationLogLevel;
		public int CalculationThreadsCount;

		private readonly Elements devices;

		private readonly Elements geoFences;

		private readonly Elements drivers;

		private readonly Elements implements;

		private readonly Elements tasks;

		/// <summary>
		/// Resolves ILocale from the container's current scope on every read, with nothing cached,
		/// so a change of scope shows up on the next read.
		/// </summary>
		public string Lang
		{
			get
			{
				var lcl = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>();
				return lcl.Locale;
			}
		}

		public static CommonFields CommonFields
		{
			get
			{
				var lcl = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>();
				return lcl.LocalizationStorage.CommonFields;
			}
		}

		/// <summary>
		/// Produces one line such as "Devices: 3 | GeoFences: 0 | Drivers: 2 | Implements: 1 |
		/// Tasks: 4 ", including the trailing space after the tasks count.
		/// </summary>
		public string GetElementsCountsForLogger()
		{
			string devices = $"Devices: {Devices.Nodes.Length}",
				geofences = $"GeoFences: {GeoFences.Nodes.Length}",
				drivers = $"Drivers: {Drivers.Nodes.Length}",
				implements = $"Implements: {Implements.Nodes.Length}",
				tasks = $"Tasks: {Tasks.Nodes.Length} ";

			return $"{devices} | {geofences} | {drivers} | {implements} | {tasks}";
		}

		public static IFileTimeSpanLoader FileTimeSpanLoader
		{
			get
			{
				return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IFileTimeSpanLoader>();
			}
		}

		public static IAddressBaseCollection addressBaseAga2
		{
			get
			{
				var gsc = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IAddressBaseCollectionAdapter>();
				return gsc.GetIAddressBaseCollection();
			}
		}

		private AGScheme activeScheme;
		/// <summary>
		/// Reads and writes the field directly, without taking the scheme lock.
		/// </summary>
		public AGScheme CurrentScheme
		{
			get
			{
				return this.activeScheme;
			}
			set
			{
				this.activeScheme = value;
			}
		}

		/// <summary>
		/// Same values as serializerBinarySettings, but a fresh object on each call, so a caller
		/// can alter it without touching the shared static instance.
		/// </summary>
		public static SharpSerializerBinarySettings getSerializerBinarySettings()
		{
			return new SharpSerializerBinarySettings()
			{
				IncludeAssemblyVersionInTypeName = false,
				IncludeCultureInTypeName = false,
				IncludePublicKeyTokenInTypeName = false,
				AdvancedSettings = new AdvancedSharpSerializerBinarySettings()
				{
					TypeNameConverter = new AgTypeNameConverter(false, false, false)
				}
			};
		}

		// The shell's central log, to the loggers 036's ConfigureLogging gives targets: each message to the event log's
		// memory logger and to the file logger of its level (info, warn, error); a message from a module carries its name.
		private static readonly NLog.Logger memoryLog = NLog.LogManager.GetLogger("memory");
		private static readonly NLog.Logger infoLog = NLog.LogManager.GetLogger("fileInfo");
		private static readonly NLog.Logger warnLog = NLog.LogManager.GetLogger("fileWarn");
		private static readonly NLog.Logger errorLog = NLog.LogManager.GetLogger("fileError");

		/// <summary>
		/// Formats only when args is non-empty, so a message containing literal braces passes
		/// through untouched when no args are given. With a module, its name is prefixed. For
		/// example, "Loaded {0}" with 5 and a module named M becomes "M: Loaded 5". Every message
		/// also goes to memoryLog.
		/// </summary>
		private static void Log(NLog.LogLevel level, string message, Exception ex, InstalledModule module, object[] args)
		{
			string text = args != null && args.Length > 0 ? string.Format(message, args) : message;
			text = module == null ? text : module.Name + ": " + text;
			memoryLog.Log(level, ex, text);
			(level >= NLog.LogLevel.Error ? errorLog : level == NLog.LogLevel.Warn ? warnLog : infoLog).Log(level, ex, text);
		}

		/// <summary>
		/// Overloads without an exception or module pass both as null to Log.
		/// </summary>
		public static void LogTrace(string message, params object[] args) => Log(NLog.LogLevel.Trace, message, null, null, args);
		public static void LogDebug(string message, params object[] args) => Log(NLog.LogLevel.Debug, message, null, null, args);
		public static void LogInfo(string message, params object[] args) => Log(NLog.LogLevel.Info, message, null, null, args);
		public static void LogWarn(string message, params object[] args) => Log(NLog.LogLevel.Warn, message, null, null, args);
		public static void LogError(string message, params object[] args) => Log(NLog.LogLevel.Error, message, null, null, args);
		public static void LogFatal(string message, params object[] args) => Log(NLog.LogLevel.Fatal, message, null, null, args);
		/// <summary>
		/// A call like LogError("text {0}", someException) binds here, because Exception matches ex
		/// better than params object[]. The exception then becomes ex rather than a format
		/// argument.
		/// </summary>
		public static void LogTrace(string message, Exception ex, InstalledModule module = null, params object[] args) => Log(NLog.LogLevel.Trace, message, ex, module, args);
		public static void LogDebug(string message, Exception ex, InstalledModule module = null, params object[] args) => Log(NLog.LogLevel.Debug, message, ex, module, args);
		public static void LogInfo(string message, Exception ex, InstalledModule module = null, params object[] args) => Log(NLog.LogLevel.Info, message, ex, module, args);
		public static void LogWarn(string message, Exception ex, InstalledModule module = null, params object[] args) => Log(NLog.LogLevel.Warn, message, ex, module, args);
		public static void LogError(string message, Exception ex, InstalledModule module = null, params object[] args) => Log(NLog.LogLevel.Error, message, ex, module, args);
		public static void LogFatal(string message, Exception ex, InstalledModule module = null, params object[] args) => Log(NLog.LogLevel.Fatal, message, ex, module, args);
	}


}
