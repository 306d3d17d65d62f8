using System;

namespace Shared
{
	// ClientType and the IPerformanceCounters* interfaces stand in Abstractions.cs too, in the form the
	// classes below implement; that copy is built, this one stays out.
#if PERFORMANCE_COUNTERS_SECOND_COPY
	public enum ClientType
	{
		Web,
		AppAndroid,
		AppiOS
	}
	public interface IPerformanceCountersRS
	{
		void OrganizationLoaded(int count);
		void RulesLoaded(int count);
		void CarsLoaded(int count);
		void AverageQueueRuleCheck(int count);
		void AverageQueueNotify(int count);
		void OLPCache(int count);
	}
	public interface IPerformanceCountersWeb
	{
		void OrganizationLoaded(int count);
		void TimeSpanCache(int count);
		void UsersConnected(ClientType clientType, int count);
		void OLPAverage(int count, TimeSpan duration);
		void MainPageDuration(TimeSpan duration);
		void AverageTrackDuration(TimeSpan trackDuration, TimeSpan requestDuration);
		void AverageReportDuration(TimeSpan reportDuration, TimeSpan requestDuration);
		void OLPCache(int count);
	}
	public interface IPerformanceCountersCommon
	{
		void MessagesSent(int count);
		void MessagesFail(int count);
	}
#endif
	/// <summary>
	/// Класс для управления перфомацнс счетчиками для 
	/// AGRSSrv
	/// AGRBUWorker
	/// AGRStatWorker
	/// AutoGRAPH.Web (Monitoring)
	/// </summary>
	public class PerformanceCountersRS : IPerformanceCountersRS, IPerformanceCountersCommon
	{
		const string CATEGORY_NAME   = "AutoGRAPH.Web (Monitoring)";
		const string PC_ORG_LOADED   = "Organization loaded";
		const string PC_RULES_LOADED = "Rules loaded";
		const string PC_CARS_LOADED  = "Cars loaded";
		const string PC_QUEUE_CHECK  = "Queue: rule checking";
		const string PC_QUEUE_NOTIFY = "Queue: notify";
		const string PC_OLP_CACHE_COUNT = "OnlinePosition count of objects";
		const string PC_MSG_SENT     = "Messages sent";
		const string PC_MSG_FAIL     = "Messages failed";

		private readonly System.Diagnostics.PerformanceCounter pcLoadedOrgs;
		private readonly System.Diagnostics.PerformanceCounter pcLoadedRules;
		private readonly System.Diagnostics.PerformanceCounter pcLoadedCars;
		private readonly System.Diagnostics.PerformanceCounter pcQueueCheck;
		private readonly System.Diagnostics.PerformanceCounter pcQueueNotify;
		private readonly System.Diagnostics.PerformanceCounter pcOLPCache;

		public void OrganizationLoaded(int count) => pcLoadedOrgs.RawValue = count;

		public void RulesLoaded(int count) => pcLoadedRules.RawValue = count;

		public void CarsLoaded(int count) => pcLoadedCars.RawValue = count;
		public void AverageQueueRuleCheck(int count) => pcQueueCheck.RawValue = count;
		public void AverageQueueNotify(int count) => pcQueueNotify.RawValue = count;
		public void OLPCache(int count) => pcOLPCache.RawValue = count;
		
		public void MessagesSent(int count) { }
		public void MessagesFail(int count) { }

		public static void Initialize(Action<string> logger)
		{
			try
			{
				if (System.Diagnostics.PerformanceCounterCategory.Exists(CATEGORY_NAME))
					System.Diagnostics.PerformanceCounterCategory.Delete(CATEGORY_NAME);

				var ccdc = new System.Diagnostics.CounterCreationData[]
				{
					new System.Diagnostics.CounterCreationData(PC_ORG_LOADED,   "Loaded organizations",             System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_CARS_LOADED,  "Loaded cars",                       System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_RULES_LOADED, "Loaded rules",                      System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_QUEUE_CHECK,  "Length of queue for checking",      System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_QUEUE_NOTIFY, "Length of queue for notifying",     System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_OLP_CACHE_COUNT,  "objects in cache",              System.Diagnostics.PerformanceCounterType.NumberOfItems32),
				};
				System.Diagnostics.PerformanceCounterCategory.Create(CATEGORY_NAME, "Counters for AutoGRAPH.Web (Monitoring)", System.Diagnostics.PerformanceCounterCategoryType.MultiInstance, new System.Diagnostics.CounterCreationDataCollection(ccdc));
				logger("Perfomance counters installed in category:  " + CATEGORY_NAME);
				foreach (var ccd in ccdc)
					logger($"{ccd.CounterName,-40}{ccd.CounterHelp}");
			}
			catch (Exception x)
			{
				logger($"Can't create or check counters: {x.Message}");
			}
		}
		private PerformanceCountersRS(string instanceName)
		{
			pcLoadedOrgs = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_ORG_LOADED,   instanceName, false) { RawValue = 0 };
			pcLoadedCars = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_CARS_LOADED,  instanceName, false) { RawValue = 0 };
			pcLoadedRules = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_RULES_LOADED, instanceName, false) { RawValue = 0 };
			pcOLPCache = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_OLP_CACHE_COUNT,  instanceName, false) { RawValue = 0 };

			pcQueueCheck = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_QUEUE_CHECK,  instanceName, false) { RawValue = 0 };
			pcQueueNotify = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_QUEUE_NOTIFY, instanceName, false) { RawValue = 0 };
		}

		public static IPerformanceCountersRS Create(string instanceName, Action<string> logger)
		{
			try
			{
				if (!System.Diagnostics.PerformanceCounterCategory.Exists(CATEGORY_NAME))
				{
					logger("PerfomanceCounters: Can't find category: " + CATEGORY_NAME);
					return new PerformanceCountersRSStub();
				}

				return new PerformanceCountersRS(instanceName);
			}
			catch (Exception x)
			{
				logger("PerfomanceCounters: Can't open category: " + CATEGORY_NAME + ": " + x.Message);
				return new PerformanceCountersRSStub();
			}
		}
	}

	public class PerformanceCountersWeb : IPerformanceCountersWeb, IPerformanceCountersCommon
	{
		const string CATEGORY_NAME = "AutoGRAPH.Web";
		const string PC_ORG_LOADED = "Organization loaded";
		const string PC_TIMESPAN_CACHE = "TimeSpan cache";
		const string PC_USERS_WEB = "Users connected (Web)";
		const string PC_USERS_ANDROID = "Users connected (Android)";
		const string PC_USERS_IOS = "Users connected (iOS)";
		const string PC_MAIN_PAGE_DURATION = "Main page open duration";
		const string PC_OLP_DURATION = "OnlinePosition/per object duration";
		const string PC_OLP_CACHE_COUNT = "OnlinePosition count of objects";
		const string PC_TRACK_DURATION = "Track duration";
		const string PC_TRACK_AVG_DURATION = "Track request duration/per hour";
		const string PC_REPORT_DURATION = "Report duration";
		const string PC_REPORT_AVG_DURATION = "Report request duration/per hour";

		private readonly System.Diagnostics.PerformanceCounter pcOrgsLoaded;
		private readonly System.Diagnostics.PerformanceCounter pcUsersWeb;
		private readonly System.Diagnostics.PerformanceCounter pcUsersAndroid;
		private readonly System.Diagnostics.PerformanceCounter pcUsersIOS;
		private readonly System.Diagnostics.PerformanceCounter pcOLPDuration;
		private readonly System.Diagnostics.PerformanceCounter pcOLPCache;
		private readonly System.Diagnostics.PerformanceCounter pcMainPageDuration;
		private readonly System.Diagnostics.PerformanceCounter pcTimeSpanCache;
		private readonly System.Diagnostics.PerformanceCounter pcTrackDuration;
		private readonly System.Diagnostics.PerformanceCounter pcTrackAvgDuration;
		private readonly System.Diagnostics.PerformanceCounter pcReportDuration;
		private readonly System.Diagnostics.PerformanceCounter pcReportAvgDuration;
		
		public void OrganizationLoaded(int count) => pcOrgsLoaded.RawValue = count;
		public void TimeSpanCache(int count) => pcTimeSpanCache.RawValue = count;

		public void UsersConnected(ClientType clientType, int count)
		{
			switch (clientType)
			{
				case ClientType.Web:
					pcUsersWeb.RawValue = count;
					break;
				case ClientType.AppAndroid:
					pcUsersAndroid.RawValue = count;
					break;
				case ClientType.AppiOS:
					pcUsersIOS.RawValue = count;
					break;
			}
		}

		public void OLPAverage(int count, TimeSpan duration)
		{
			if (count > 0)
				pcOLPDuration.RawValue = (int)(duration.TotalMilliseconds / count);
		}

		public void OLPCache(int count) => pcOLPCache.RawValue = count;

		public void MainPageDuration(TimeSpan duration) => pcMainPageDuration.RawValue = (int)duration.TotalMilliseconds;

		public void AverageTrackDuration(TimeSpan trackDuration, TimeSpan requestDuration)
		{
			pcTrackDuration.RawValue = (int) trackDuration.TotalHours;
			if (requestDuration > TimeSpan.Zero && trackDuration > TimeSpan.Zero)
				pcTrackAvgDuration.RawValue = (int)(requestDuration.TotalMilliseconds / trackDuration.TotalHours);
		}
		public void AverageReportDuration(TimeSpan reportDuration, TimeSpan requestDuration)
		{
			pcReportDuration.RawValue = (int)reportDuration.TotalHours;
			if (requestDuration > TimeSpan.Zero && reportDuration > TimeSpan.Zero)
				pcReportAvgDuration.RawValue = (int)(requestDuration.TotalMilliseconds / reportDuration.TotalHours);
		}


		public static void Initialize(Action<string> logger)
		{
			try
			{
				if (System.Diagnostics.PerformanceCounterCategory.Exists(CATEGORY_NAME))
					System.Diagnostics.PerformanceCounterCategory.Delete(CATEGORY_NAME);

				var ccdc = new System.Diagnostics.CounterCreationData[]
				{
					new System.Diagnostics.CounterCreationData(PC_ORG_LOADED,   "In-memory organizations",                                   System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_TIMESPAN_CACHE,"BIN/SBIN timespan cache items count",                        System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_USERS_WEB,    "Clients of AutoGRAPH Web",                                      System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_USERS_ANDROID,"Clients of Android application",                                System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_USERS_IOS,    "Clients of iOS application",                                    System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_OLP_DURATION, "in milliseconds/object",                                       System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_MAIN_PAGE_DURATION,"in milliseconds",                                         System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_OLP_CACHE_COUNT,  "objects in cache",                                         System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_TRACK_DURATION,  "Track duration in hours",                                   System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_TRACK_AVG_DURATION,  "milliseconds per calculated hour",                      System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_REPORT_DURATION,  "Report duration in hours",                                 System.Diagnostics.PerformanceCounterType.NumberOfItems32),
					new System.Diagnostics.CounterCreationData(PC_REPORT_AVG_DURATION,  "milliseconds per calculated hour",                     System.Diagnostics.PerformanceCounterType.NumberOfItems32),
				};
				System.Diagnostics.PerformanceCounterCategory.Create(CATEGORY_NAME, "Counters for AutoGRAPH.Web", System.Diagnostics.PerformanceCounterCategoryType.MultiInstance, new System.Diagnostics.CounterCreationDataCollection(ccdc));
				logger("Perfomance counters installed in category:  " + CATEGORY_NAME);
				foreach (var ccd in ccdc)
					logger($"{ccd.CounterName,-40}{ccd.CounterHelp}");
			}
			catch (Exception x)
			{
				logger($"Can't create or check counters: {x.Message}");
			}
		}

		private PerformanceCountersWeb(string instanceName)
		{
			pcOrgsLoaded = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_ORG_LOADED,   instanceName, false) { RawValue = 0 };
			pcUsersWeb = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_USERS_WEB,      instanceName, false) { RawValue = 0 };
			pcUsersAndroid = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_USERS_ANDROID,    instanceName, false) { RawValue = 0 };
			pcUsersIOS = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_USERS_IOS,     instanceName, false) { RawValue = 0 };
			pcTimeSpanCache = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_TIMESPAN_CACHE, instanceName, false) { RawValue = 0 };
			pcMainPageDuration = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_MAIN_PAGE_DURATION, instanceName, false) { RawValue = 0 };

			pcOLPDuration = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_OLP_DURATION, instanceName, false) { RawValue = 0 };
			pcOLPCache = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_OLP_CACHE_COUNT, instanceName, false) { RawValue = 0 };

			pcTrackDuration = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_TRACK_DURATION, instanceName, false) { RawValue = 0 };
			pcTrackAvgDuration = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_TRACK_AVG_DURATION, instanceName, false) { RawValue = 0 };

			pcReportDuration = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_REPORT_DURATION, instanceName, false) { RawValue = 0 };
			pcReportAvgDuration = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, PC_REPORT_AVG_DURATION, instanceName, false) { RawValue = 0 };
		}

		public static IPerformanceCountersWeb Create(string instanceName, Action<string> logger)
		{
			try
			{
				if (!System.Diagnostics.PerformanceCounterCategory.Exists(CATEGORY_NAME))
				{
					logger("PerfomanceCounters: Can't find category: " + CATEGORY_NAME);
					return new PerformanceCountersWebStub();
				}

				return new PerformanceCountersWeb(instanceName);
			}
			catch (Exception x)
			{
				logger("PerfomanceCounters: Can't open category: " + CATEGORY_NAME + ": " + x.Message);
				return new PerformanceCountersWebStub();
			}
		}
	}
	
	public class PerformanceCountersWebStub : IPerformanceCountersWeb, IPerformanceCountersCommon
	{
		public void OLPCache(int count) { }
		public void OrganizationLoaded(int count) { }
		public void TimeSpanCache(int count) { }
		public void UsersConnected(ClientType clientType, int count) { }
		public void OLPAverage(int count, TimeSpan duration) { }
		public void MainPageDuration(TimeSpan duration) { }
		public void AverageTrackDuration(TimeSpan trackDuration, TimeSpan requestDuration) { }
		public void AverageReportDuration(TimeSpan reportDuration, TimeSpan requestDuration) { }
		public void MessagesSent(int count) { }
		public void MessagesFail(int count) { }
	}
}
