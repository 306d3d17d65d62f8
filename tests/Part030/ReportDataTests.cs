using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AutoGraphReports;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.Part030
{
    public class ReportDataTests
    {
        /// <summary>030: the data sets a report is given for its design (a sample row of each parameter stream, the
        /// viewer's tabular lists under their names) are what the prepared report holds and what its export writes.</summary>
        [Fact]
        public void A_prepared_report_exports_the_data_sets_registered_for_it()
        {
            var cars = new List<CarListDatasetFields>
            {
                new CarListDatasetFields("Fleet", 4711, "Truck", "A123BC", null, null, null, 55.75, 37.61, 0, 0, null, null, null, default, default, default, null)
            };
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetAreaDSParameters"] = _ => new Dictionary<string, Type>(),
                ["GetClassicDataLists"] = _ => Tuple.Create(new object[] { null, null, cars }, new DataArrays[0], ReportTimeSpan.Empty),
            });
            var shell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = _ => viewer });
            var report = new FastReport.Report();
            report.ReportInfo.Name = "Trips";
            string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                BasicReportGenerator.RefreshAllParametersDataTables(shell, report,
                    new Dictionary<string, Type> { ["Speed"] = typeof(double) }, new Dictionary<string, Type> { ["Driver"] = typeof(string) }, new Dictionary<string, Type>());
                AutoGRAPHReports.ReportCoreGenerator.PrepareReport(report, CancellationToken.None);
                report.Export(new FastReport.Export.Pdf.PDFExport(), file);

                var lines = File.ReadAllLines(file);
                // The name, then each data set: its name, its columns, a row of values per record.
                Assert.Equal(new[] { "Trips", "", BasicReportGenerator.DatasetPrefix + "Area", "Speed", "0" }, lines.Take(5));
                Assert.Equal("Driver", lines[Array.IndexOf(lines, BasicReportGenerator.DatasetPrefix + DevPrmsType.Table) + 1]);
                int header = Array.IndexOf(lines, nameof(CarListDatasetFields)) + 1;
                var columns = lines[header].Split('\t');
                var values = lines[header + 1].Split('\t');
                Assert.Equal("4711", values[Array.IndexOf(columns, "SERNUM")]);
                Assert.Equal("A123BC", values[Array.IndexOf(columns, "NUMBER")]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
