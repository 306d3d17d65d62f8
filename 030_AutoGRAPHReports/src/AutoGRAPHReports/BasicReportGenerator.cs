/*
 * Serves as the base for report generators: the constructor stores a shared context for
 * subclasses, including the shell provider, styles, export settings, time span, source info, id
 * lists, progress and cancellation. Two static helpers prepare a FastReport Report and use none of
 * that instance state. AssembliesCorrection adds four runtime assembly names to the report's
 * referenced assemblies. RefreshAllParametersDataTables registers placeholder datasets built from
 * parameter type maps, then registers the typed lists the viewer returns for the known dataset
 * names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using GarraTix;
using GarraTix.Classes;
using FastReport;
using FastReport.Utils;
using FastReport.Engine;
using GarraTix.ReportDynamicData;

namespace AutoGraphReports {
    public abstract class BasicReportGenerator {



        #region ReportSettings
        /// <summary>
        /// AutoGRAPH style wrappers
        /// <para>Used to counting it`s position in AGStyleCollection.styles</para>
        /// </summary>
        public enum AGStyles {
            /// <summary>
            /// The underlying integer of each member follows declaration order, so inserting or
            /// reordering members changes the values of every later member and the position they
            /// point to.
            /// </summary>
            AG_Report_Caption,
            AG_Report_SubCaption,
            AG_Data_Caption,
            AG_Group,
            AG_Data,
            AG_Even_Data,
            AG_Report_Footer,
            AG_Page_Footer,
            AG_Fill,
            AG_Data_Left,
            AG_Data_Right,
            AG_Even_Data_Left,
            AG_Even_Data_Right
        } 

        protected IZennoDor baseShellProvider;
        protected AGStyleCollection styleCollection;
        protected ExportTrackSettings exportTrackSettings;
        protected ReportTimeSpan currTimeSpan;
        protected SourceInfo sourceInfo;
        protected IEnumerable<Guid> GUIDArray;
        /// <summary>
        /// GeoFences Array
        /// </summary>
        protected IEnumerable<Guid> gfList = null;
        /// <summary>
        /// BuildInSensor Array
        /// </summary>
        protected IEnumerable<Guid> mchpList = null; 
        protected SourceType sourceType;
        protected ReportProgress reportProgress;
        protected CancellationToken cancel;

        /// <summary>
        /// Prefix for report datasets
        /// </summary>
        public static string DatasetPrefix = ".";

        #endregion
        
        #region Constructor
        /// <summary>
        /// Default report constructor
        /// </summary>
        protected BasicReportGenerator(IZennoDor baseShellProvider, AGStyleCollection styleCollection, ExportTrackSettings exportTrackSettings,
            ReportTimeSpan currTimeSpan = default, SourceInfo sourceInfo = null, IEnumerable<Guid> GUIDArray = null, IEnumerable<Guid> gfList = null, 
            IEnumerable<Guid> mchpList = null, bool loadMaps = false, 
            SourceType sourceType = SourceType.Device, ReportProgress reportProgress = null, CancellationToken cancel = default) {
            this.baseShellProvider = baseShellProvider;
            this.styleCollection = styleCollection;
            // A null settings object is replaced with a new one so that NeedMaps can be assigned
            // below without a null check; loadMaps always overwrites whatever NeedMaps the caller
            // set.
            this.exportTrackSettings = exportTrackSettings ?? new ExportTrackSettings();
            this.GUIDArray = GUIDArray;
            this.sourceInfo = sourceInfo;
            this.exportTrackSettings.NeedMaps = loadMaps;
            this.cancel = cancel;
            this.reportProgress = reportProgress;
            this.currTimeSpan = currTimeSpan;
            this.sourceType = sourceType;
            this.mchpList = mchpList;
            this.gfList = gfList;
        }
        #endregion

        #region Assemblies Correction
        /// <summary>
        /// Сorrection of the query for the assemblies loaded into the report
        /// </summary>
        /// <param name="workReport"></param>
        public static void AssembliesCorrection(Report workReport) {
            // The array is copied into a list so missing names can be appended; Contains compares
            // exact strings, so a name differing only in case or path counts as missing and is
            // added.
            var refAssem = workReport.ReferencedAssemblies.ToList();
            if (!refAssem.Contains("System.Runtime.dll")) {
                refAssem.Add("System.Runtime.dll");
            }
            if (!refAssem.Contains("System.Collections.dll")) {
                refAssem.Add("System.Collections.dll");
            }
            if (!refAssem.Contains("System.Collections.NonGeneric.dll")) {
                refAssem.Add("System.Collections.NonGeneric.dll");
            }
            if (!refAssem.Contains("System.Drawing.Primitives.dll")) {
                refAssem.Add("System.Drawing.Primitives.dll");
            }
            // Writing the array back is required, because additions to the copied list do not
            // reach the report otherwise.
            workReport.ReferencedAssemblies = refAssem.ToArray();
        }
        #endregion

        #region AllParametersData
        /// <summary>
        /// Refreshes all parameter data in the specified FastReport Report object.
        /// </summary>
        public static void RefreshAllParametersDataTables(IZennoDor baseShellProvider, Report report, Dictionary<string, Type> tripParameters, Dictionary<string, Type> tabularParameters, Dictionary<string, Type> finalParameters) {
            List<string> CommonStatusNameArray = baseShellProvider.Viewer.GetCommonStatusNameArray();
            var AreaDSParameters = baseShellProvider.Viewer.GetAreaDSParameters();
            // When the viewer returns no status names, the Area stage falls back to a single name,
            // the text of DevPrmsType.Area.
            var DevTypes = CommonStatusNameArray ?? new List<string> { DevPrmsType.Area.ToString() }; // список типов потоков параметров, полученных с захоста (основной список)
            // Проверяем, что все необходимые данные присутствуют
            if (tripParameters == null || tabularParameters == null || finalParameters == null) {
                return;
            }
            // Генерируем фиктивные данные для отчета
            var generators = new List<StageTypeGenerator> { new(DevPrmsType.Area, DevTypes, tripParameters), new(DevPrmsType.Table, new List<string> { DevPrmsType.Table.ToString() }, tabularParameters), new(DevPrmsType.Support, new List<string> { DevPrmsType.Support.ToString() }, finalParameters), new(DevPrmsType.Support, new List<string> { DevPrmsType.LastData.ToString() }, AreaDSParameters), new(DevPrmsType.Support, new List<string> { DevPrmsType.Commands.ToString() }, AreaDSParameters), new(DevPrmsType.Support, new List<string> { DevPrmsType.FormulasAlgs.ToString() }, AreaDSParameters) };
            var dsh = new ReportDataStorage(generators);

            string datasetName;

            // Заполняем отчет фиктивными данными
            foreach (KeyValuePair<string, ReportDataSet> item in dsh) {
                datasetName = DatasetPrefix + item.Key;
                // One empty record is added per dataset before registration, so the report
                // designer sees each field with a single dummy row.
                item.Value.AddNewRecord();
                report.RegisterData(item.Value.GetDataList(), datasetName);
            }

            var datasetsList = new List<string>();

            // Names keep the order of DatasetsList.DSlist, and the viewer's results are matched to
            // them by position.
            datasetsList.AddRange(DatasetsList.DSlist.Select(x => x.Name));

            var tempTS = baseShellProvider.Viewer.GetClassicDataLists(datasetsList.ToArray());

            object[] arrTS = tempTS?.Item1;
            // A null tuple or a null Item1 ends the method quietly, leaving only the placeholder
            // datasets registered.
            if (arrTS == null)
                return;
            // Element i is registered under name i; elements of any other type are skipped, and
            // each type check is independent of the others.
            for (int index = 0; index < arrTS.Length; index++) {
                var item1 = arrTS[index];
                if (item1 is List<AGListFields> ls) {
                    report.RegisterData(ls, datasetsList[index]);
                }
                if (item1 is List<AGDataFields> lsA) {
                    report.RegisterData(lsA, datasetsList[index]);
                }
                if (item1 is List<CarListDatasetFields> ch) {
                    report.RegisterData(ch, datasetsList[index]);
                }
            }
        }
#endregion
    }
}
