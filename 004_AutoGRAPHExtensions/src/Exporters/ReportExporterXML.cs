/*
 * Writes the business-object data sources of a report as XML. The root is a Report element with
 * one child per data source, and each child holds Columns and Rows elements. Column definitions
 * come from reflection over the current row's public readable properties whose type lives directly
 * in the System namespace. Each row becomes a Row element through rowToElement. Export saves the
 * document to memory and returns the bytes.
 */
using DBLayer;
using FastReport;
using FastReport.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterXML : IReportExporter
    {
        public int Index => 80;
        public string Extension => ".xml";
        public string MimeType => "application/xml";
        public string Name => "XML";

        private XDocument toObject(Report workReport)
        {
            XDocument xDocument = XDocument.Parse("<Report></Report>");

            var dataSources = workReport.Dictionary.DataSources.OfType<BusinessObjectDataSource>().ToArray();

            XElement root = xDocument.Element("Report");
            var dataSets = dataSources.Select(p =>
            {
                // Both start empty, so a data source with no current row still yields empty
                // Columns and Rows elements.
                XElement[] columns = new XElement[] { }, rows = new XElement[] { }; 
                var row = ((DataSourceBase)p).CurrentRow;
                if (row != null)
                {
                    // The property set comes from the current row's runtime type. Int32, String or
                    // DateTime properties are kept. Types from namespaces such as
                    // System.Collections.Generic are dropped because the match must equal "System"
                    // exactly.
                    var props = row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(prop => prop.CanRead && prop.PropertyType.Namespace == "System")
                        .ToDictionary(prop => prop.Name);
                    columns = props.Select(prop => new XElement(prop.Key, new XAttribute("Type", prop.Value.PropertyType.ToString()))).ToArray();
                    // Every row is read through the same property set, moving the data source's
                    // position one index at a time.
                    rows = Enumerable.Range(0, ((DataSourceBase)p).RowCount)
                        .Select(rowIndex =>
                        {
                            ((DataSourceBase)p).CurrentRowNo = rowIndex;
                            return rowToElement(((DataSourceBase)p).CurrentRow, props);
                        }).ToArray();
                }
                // The data source name becomes the element name. XElement throws if it is not a
                // valid XML name.
                return new XElement(((Base)p).Name, new XElement("Columns", columns), new XElement("Rows", rows));
            }).ToArray();
            root.Add(dataSets);
            return xDocument;
        }

        /// <summary>
        /// A property whose value is null gets no attribute, so an absent attribute stands for
        /// null.
        /// </summary>
        private XElement rowToElement(object o, Dictionary<string, PropertyInfo> props)
        {
            var cols = new List<XAttribute>(props.Count);
            foreach(var prop in props)
            {
                var val = prop.Value.GetValue(o);
                if (val != null)
                    cols.Add(new XAttribute(prop.Key, val));
            }
            return new XElement("Row", cols);
        }

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            var doc = toObject(workReport);
            byte[] data;
            using (var stream = new MemoryStream())
            {
                // XDocument.Save writes the XML declaration and encodes as UTF-8 by default.
                doc.Save(stream);
                data = stream.ToArray();
            }
            return new GetReportResult(System.IO.Path.GetFileName(workReport.ReportInfo.Name + Extension), data, MimeType, period);
        }
    }
}
