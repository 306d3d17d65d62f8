using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using FastReport;
using GarraTix;
using GarraTix.ReportDynamicData;

namespace AutoGraphReports
{
    public static partial class ReportFieldsParser
    {
        private static readonly Regex TableVariable = new Regex(@"\[([A-Za-z_][\w]*)\.([\w]+)\]");

        /// <summary>
        /// The parameters a template's expressions need: each [Table.Variable] of its text goes through the
        /// tables above (AddPatientVariables); the fields found are the parameter names the data must hold.
        /// A template without such expressions gives null (the report then loads every parameter).
        /// </summary>
        public static NeedParamsForReport GetReportParameters(IZennoDor shellProvider, Report report, StreamReader template)
        {
            HashSet<string> tables = new HashSet<string>();
            HashSet<string> fields = new HashSet<string>();
            foreach (Match match in TableVariable.Matches(template.ReadToEnd()))
                AddPatientVariables(match.Groups[2].Value, match.Groups[1].Value, tables, fields);
            if (tables.Count == 0 && fields.Count == 0)
                return null;
            return new NeedParamsForReport(fields, new HashSet<string>());
        }
    }
}
