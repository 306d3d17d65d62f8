/*
 * Fills a FastReport report with data and then builds it. Execute first calls
 * PrepareDataForReport, which swaps the report's styles for the configured collection and writes
 * the title and period into the header. It then sorts the report's enabled data sources by name
 * into device-parameter, sensor and tabular groups. It asks the viewer for each group's data and
 * registers the results under the matching source names. Zone statistics and a counter data set
 * get extra passes, the counter one through the overridable FillCounterDS. PrepareReport then
 * builds the report unless cancellation was requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.Classes;
using ReportDynamicData = GarraTix.ReportDynamicData;
using AutoGraphReports;
using FastReport;
using FastReport.Data;

namespace AutoGRAPHReports
{
	/// <summary>
	/// Предоставляет основной функционал для формирования отчета.
	/// </summary>
	public class ReportCoreGenerator : BasicReportGenerator
	{
		#region == Константы ==
		/// <summary>
		/// Формат даты.
		/// </summary>
		public const string ClassicTimeFormat = "dd.MM.yy   HH:mm:ss";
		#endregion

		#region == Конструкторы ==
		/// <summary>
		/// Конструктор формирования отчетов.
		/// </summary>
		public ReportCoreGenerator(IZennoDor baseShellProvider, AGStyleCollection styleCollection, ExportTrackSettings exportTrackSettings,
			ReportTimeSpan currTimeSpan = default, SourceInfo sourceInfo = null, IEnumerable<Guid> GUIDArray = null, IEnumerable<Guid> gfList = null,
			IEnumerable<Guid> mchpList = null, bool loadMaps = false, SourceType sourceType = SourceType.ST_Archive,
			ReportProgress reportProgress = null, CancellationToken cancel = default)
			: base(baseShellProvider, styleCollection, exportTrackSettings, currTimeSpan, sourceInfo, GUIDArray, gfList, mchpList, loadMaps, sourceType,
				  reportProgress, cancel) { }
		#endregion

		#region == Публичные методы ==
		/// <summary>
		/// Метод для формирования отчета.
		/// </summary>
		/// <param name="workReport">Отчет для формирования.</param>
		/// <param name="reportName">Название отчета.</param>
		/// <param name="TripsSeparate">Сепарация поездок импульсным выходом.</param>
		/// <param name="needParamsReport">Делегат установок.</param>
		/// <param name="shareTrips">Внешняя функция формирования поездки.</param>
		public void Execute(Report workReport, string reportName, int TripsSeparate = -1,
			ReportDynamicData.NeedParamsForReport needParamsReport = null, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null)
		{
			// Order matters: the report is prepared from the data registered during this call.
			PrepareDataForReport(workReport, reportName, TripsSeparate, needParamsReport: needParamsReport,
				shareTrips: shareTrips);
			PrepareReport(workReport, cancel);
		}
		#endregion

		#region == внутренние методы ==
		/// <summary>
		/// Процесс подготовки данных для отчета.
		/// </summary>
		/// <param name="workReport">Отчет для формирования.</param>
		/// <param name="reportName">Название отчета.</param>
		/// <param name="TripsSeparate">Сепарация поездок импульсным выходом.</param>
		/// <param name="needParamsReport">Параметры отчета.</param>
		/// <param name="shareTrips">Делегат установок формирования поездки.</param>
		public virtual void PrepareDataForReport(Report workReport, string reportName, int TripsSeparate,
			ReportDynamicData.NeedParamsForReport needParamsReport = null, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null)
		{
			if (styleCollection != null)
			{
				// Removes each existing style whose name equals an AGStyles member, so AddRange
				// does not add a second style with the same name; styles with other names are
				// kept.
				foreach (AGStyles ags in Enum.GetValues(typeof(AGStyles)))
				{
					string ags_string = ags.ToString();
					int indexOfSt = workReport.Styles.IndexOf(ags_string);
					if (indexOfSt > -1)
						workReport.Styles.Remove(workReport.Styles[indexOfSt]);
				}
				workReport.Styles.AddRange(styleCollection.Styles.Cast<Style>().ToArray());
				workReport.ApplyStyles();
			}
			// The title is written only if the report contains a TextObject with this name;
			// otherwise it is skipped without error.
			if (workReport.FindObject(ReportValues.HeaderTxtControlName) is TextObject HeadL)
				HeadL.Text = reportName + Environment.NewLine +
					currTimeSpan.startDateTime.ToString() + " - " + currTimeSpan.endDateTime.ToString();
			List<DevPrmsType> DevPrmsTypeDSes = new List<DevPrmsType>();
			List<string> SensorsDataSourceServices = new List<string>();
			List<string> TabularDataSourceServices = new List<string>();
			// The counter source is recognised by its full name, compared case-insensitively
			// against the name supplied by the tech-control provider.
			bool hasCounterDS = false; string counterDSName = baseShellProvider.TechControl.CounterDataSetName;
			bool hasStatDS = false; const string statDSName = "Stat";
			foreach (DataSourceBase dsbase in workReport.Dictionary.DataSources.Cast<DataSourceBase>().Where(static X => X.Enabled))
			{
				// Substring(4) requires every enabled source name to have at least four
				// characters, otherwise it throws ArgumentOutOfRangeException. The remainder is
				// parsed case-insensitively as a DevPrmsType, and only names that fail to parse
				// reach the checks below.
				if (Enum.TryParse(dsbase.Name.Substring(4), true, out DevPrmsType outDPT))
					DevPrmsTypeDSes.Add(outDPT);
				else
				{
					if (dsbase.Name.StartsWith(BasicReportGenerator.DatasetPrefix))
					{
						// Only flags that the zone pass below must run; unless it is also the
						// counter source, this source still joins the sensor list.
						if (dsbase.Name.StartsWith(statDSName, StringComparison.OrdinalIgnoreCase))
							hasStatDS = true;
						if (string.Equals(dsbase.Name, counterDSName, StringComparison.OrdinalIgnoreCase))
						{ hasCounterDS = true; if (hasCounterDS) continue; }
						// Sensor services are requested without the prefix, and the prefix is
						// added back when the results are registered.
						SensorsDataSourceServices.Add(dsbase.Name.Replace(BasicReportGenerator.DatasetPrefix, ""));
					}
					else
					{ if (dsbase.Name.StartsWith("DS_")) TabularDataSourceServices.Add(dsbase.Name); }
				}
			}
			// A single call fetches all device-parameter and sensor data for the selected vehicles
			// and period. GUIDArray must not be null here or anywhere below, since ToArray is
			// called on it.
			ReportDynamicData.ReportDataStorage datas = baseShellProvider.Viewer.GetDataStorageForReport(DevPrmsTypeDSes.ToArray(),
			SensorsDataSourceServices.ToArray(), GUIDArray.ToArray(), sourceType, currTimeSpan, sourceInfo, TripsSeparate, shareTrips,
			exportTrackSettings, ImagesSize.Big, ImagesSize.Small, null, gfList: gfList, mchpList: mchpList, cancel: cancel, reportProgress: reportProgress,
			getonlySensors: true, needParamsReport: needParamsReport);
			// Clears registrations left from earlier runs, so only data fetched in this call is
			// registered.
			workReport.Dictionary.ClearRegisteredData();
			if (datas != null && datas.Count > 0)
				foreach (KeyValuePair<string, ReportDynamicData.ReportDataSet> datasSet in datas)
				{
					var list = datasSet.Value.GetDataList();
					// A data set with no records gets one through AddNewRecord before it is
					// registered.
					if (!list.Any())
						datasSet.Value.AddNewRecord();
					workReport.RegisterData(list, BasicReportGenerator.DatasetPrefix + datasSet.Key);
				}

			// Tabular sources are fetched in a separate call with getonlyTabular set. Item1 holds
			// one data object per source, and Item3 holds the period the data actually covers.
			var tables = baseShellProvider.Viewer.GetClassicDataLists(TabularDataSourceServices.ToArray(), GUIDArray.ToArray(),
				sourceType, currTimeSpan, sourceInfo, TripsSeparate, shareTrips,
				exportTrackSettings, gfList: gfList, mchpList: mchpList, cancel: cancel,
				reportProgress: reportProgress, getonlySensors: false, getonlyTabular: true,
				needParamsReport: needParamsReport);
			var dataObjects = tables?.Item1;
			if (dataObjects != null && dataObjects.Length != 0)
			{
				var SourceService = tables.Item3;
				// Only when no period was given are the report's begin and end parameters taken
				// from the span returned with the data.
				if (currTimeSpan == ReportTimeSpan.Empty)
					if (SourceService != ReportTimeSpan.Empty)
					{
						//принудительно выставляем временные интервалы
						workReport.SetParameterValue(ReportValues.BeginTimeParamName, SourceService.startDateTime);
						workReport.SetParameterValue(ReportValues.EndTimeParamName, SourceService.endDateTime);
					}
				// i pairs each non-null list with a tabular source name by position. This assumes
				// the objects come back in the same order as TabularDataSourceServices, and an
				// object of another type does not advance i.
				int i = 0;
				foreach (var dtobject in dataObjects.OfType<object>().Where(static X => X != null))
				{
					if (dtobject is List<AGListFields>) //Отчет по причинам остановки.
					{
						// Stop-reason rows are sorted by serial number, then by S_REAL_TIME parsed
						// as yyyy-MM-dd HH:mm:ss. A value in any other format throws
						// FormatException.
						var dataObject = (dtobject as List<AGListFields>).OrderBy(static SN => SN.SERNUM)
								.ThenBy(static TS => DateTime.ParseExact(TS.S_REAL_TIME, @"yyyy-MM-dd HH\:mm\:ss", System.Globalization.CultureInfo.InvariantCulture))
								.ToList();
						workReport.RegisterData(dataObject, TabularDataSourceServices[i++]);
					}
					if (dtobject is List<AGDataFields>) //Сжатые данные.
					{
						// Compressed data is sorted by serial number, then by DT.
						var dataObject =
						(dtobject as List<AGDataFields>).OrderBy(static SN => SN.SERNUM).ThenBy(static TS => TS.DT).ToList();
						workReport.RegisterData(dataObject, TabularDataSourceServices[i++]);
					}
					// Trip archive rows are registered in the order they were received.
					if (dtobject is List<CarListDatasetFields>) //Архив по поездкам
						workReport.RegisterData(dtobject as List<CarListDatasetFields>, TabularDataSourceServices[i++]);
				}
			}
			//Доп.настройки для отчета по "Зонам"
			if (hasStatDS)
			{
				// All zones are summed by default. A SumAllZones parameter whose expression parses
				// as true or false overrides this.
				bool isSumAllZones = true;
				// Clears the caller's delegate so the zone request below receives none.
				needParamsReport = null;
				Parameter sumAllZonesParam = workReport.GetParameter(ReportValues.SumAllZonesParam);
				{
					if (sumAllZonesParam != null && bool.TryParse(sumAllZonesParam.Expression, out bool parsedSumAllZones))
						isSumAllZones = parsedSumAllZones;
					// Zone data sets are registered with the same prefix as the sensor sets and
					// the same empty-set handling.
					var data_allzone = baseShellProvider.Viewer.GetDataStorageForReportAreaMode(GUIDArray.ToArray(), gfList, sourceType,
					currTimeSpan, exportTrackSettings.NeedMaps, isSumAllZones, ImagesSize.Big, ImagesSize.Small, null,
					cancel: cancel, reportProgress: reportProgress, getonlySensors: true, needParamsReport: needParamsReport);
					if (data_allzone != null && data_allzone.Count > 0)
						foreach (KeyValuePair<string, ReportDynamicData.ReportDataSet> datasSet in data_allzone)
						{
							var list = datasSet.Value.GetDataList();
							if (!list.Any())
								datasSet.Value.AddNewRecord();
							workReport.RegisterData(list, BasicReportGenerator.DatasetPrefix + datasSet.Key);
						}
				}
			}
			//дозаполняем счетчик по доп.полю
			if (hasCounterDS)
				FillCounterDS(baseShellProvider, workReport, GUIDArray.ToArray());
			AutoGraphReports.BasicReportGenerator.AssembliesCorrection(workReport);
		}

		/// <summary>
		/// Does nothing here. A derived class overrides it to fill the counter data set, and it is
		/// called only when the report has an enabled counter source.
		/// </summary>
		protected virtual void FillCounterDS(IZennoDor shellProvider, Report workReport, Guid[] carGuids) { }

		/// <summary>
		/// Метод подготовки отчета.
		/// </summary>
		public static void PrepareReport(Report workReport, CancellationToken cancel)
		{
			// Cancellation is checked once, before Prepare starts; a request made during Prepare
			// is not seen by this method.
			if (!cancel.IsCancellationRequested)
				workReport.Prepare(withoutCloseAndClearSource: false);
		}
		#endregion
	}
}
