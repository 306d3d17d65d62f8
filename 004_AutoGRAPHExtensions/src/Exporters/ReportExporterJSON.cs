/*
 * Turns the business-object data sources of a report into UTF-8 JSON. toObject builds a dictionary
 * keyed by data source name, and each value holds the column types and the row objects. Export
 * serializes that with ToJson and returns the bytes under the report's file name.
 */
using DBLayer;
using FastReport;
using FastReport.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterJSON : IReportExporter
    {
        public int Index => 70;
        public string Extension => ".json";
        public string MimeType => "application/json";
        public string Name => "JSON";

        private Dictionary<string, object> toObject(Report workReport)
        {
            // ToDictionary throws if two data sources share a name.
            return workReport.Dictionary.DataSources.OfType<BusinessObjectDataSource>().ToArray().ToDictionary(p => p.Name, p =>
            {
                var columns = ((Column)p).Columns.OfType<Column>().ToDictionary(c => c.Name, c => new
                {
                    dataType = c.DataType.ToString()
                });
                // ToArray walks the indexes in order and moves the data source's position for each
                // one. The source is left on its last row afterwards.
                var rows = Enumerable.Range(0, p.RowCount).Select(rowIndex =>
                {
                    p.CurrentRowNo = rowIndex;
                    return p.CurrentRow;
                }).ToArray();
                return (object)new { columns, rows };
            });
        }

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            var result = toObject(workReport).ToJson();
            byte[] data = Encoding.UTF8.GetBytes(result);
            // GetFileName drops any directory part of ReportInfo.Name before the extension is
            // added.
            return new GetReportResult(System.IO.Path.GetFileName(workReport.ReportInfo.Name + Extension), data, MimeType, period);
        }
    }
}
