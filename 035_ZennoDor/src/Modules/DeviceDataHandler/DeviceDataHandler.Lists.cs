/*
 * Builds the fixed catalogues of operator symbols and parameter prefixes that the device data
 * handler exposes. Each catalogue is a freshly built list of named groups, and each item pairs a
 * short symbol or letter with a text from the handler's string fields. Two further members read
 * outside state. One turns a dataset output type name into an empty typed list through reflection.
 * The other walks every calculation configuration node of the shell, inspects its parameters and
 * collects the distinct names of those that have statuses. The only state kept between calls is
 * the set of static texts written onto PrefixItem while prefixes are built.
 */
using System;
using GarraTix;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        #region IDeviceDataHandler Members  

        /// <summary>
        /// Returns a new list on every call, so callers may change it without affecting later
        /// calls. It holds seven groups in a fixed order, and the symbols are single characters
        /// chosen by the handler rather than the usual C# operators, for example "@" for
        /// multiplication and "#" for remainder.
        /// </summary>
        public List<OperationGroup> GetOperationsList()
        {
            var operationsList = new List<OperationGroup>();

            var newOperationGroup = new OperationGroup(str_BasicOperations);
            newOperationGroup.OperationItems.Add(new OperationItem(".", str_YFromX));
            newOperationGroup.OperationItems.Add(new OperationItem("$", str_ExplicitConversion));
            operationsList.Add(newOperationGroup);

            newOperationGroup = new OperationGroup(str_UnaryOperations);
            newOperationGroup.OperationItems.Add(new OperationItem("!", str_LogicalNegation));
            newOperationGroup.OperationItems.Add(new OperationItem("_", str_BitByBitDenial));
            operationsList.Add(newOperationGroup);

            newOperationGroup = new OperationGroup(str_MultiplicativeOperations);
            newOperationGroup.OperationItems.Add(new OperationItem("@", str_Multiplication));
            newOperationGroup.OperationItems.Add(new OperationItem("/", str_Division));
            newOperationGroup.OperationItems.Add(new OperationItem("#", str_RemainderOfTheDivision));
            operationsList.Add(newOperationGroup);

            newOperationGroup = new OperationGroup(str_AdditiveOperations);
            newOperationGroup.OperationItems.Add(new OperationItem("+", str_Addition));
            newOperationGroup.OperationItems.Add(new OperationItem("-", str_Subtraction));
            operationsList.Add(newOperationGroup);

            newOperationGroup = new OperationGroup(str_ShiftOperations);
            newOperationGroup.OperationItems.Add(new OperationItem("<", str_LeftShift));
            newOperationGroup.OperationItems.Add(new OperationItem(">", str_RightShift));
            operationsList.Add(newOperationGroup);

            newOperationGroup = new OperationGroup(str_ComparisonOperations);
            // Comparison symbols reuse bracket and punctuation characters: "[" less, "]" more,
            // "\\" (a single backslash at run time) less-or-equal, "?" more-or-equal and "|"
            // not-equal.
            newOperationGroup.OperationItems.Add(new OperationItem("[", str_Less));
            newOperationGroup.OperationItems.Add(new OperationItem("]", str_More));
            newOperationGroup.OperationItems.Add(new OperationItem("\\", str_LessOrEqual));
            newOperationGroup.OperationItems.Add(new OperationItem("?", str_MoreOrEqual));
            newOperationGroup.OperationItems.Add(new OperationItem("=", str_Equal));
            newOperationGroup.OperationItems.Add(new OperationItem("|", str_NotEqual));
            operationsList.Add(newOperationGroup);

            newOperationGroup = new OperationGroup(str_LogicalConditionalOperations);
            // In this group "^" stands for logical OR and ":" for XOR, while "*" and "}" stand for
            // the conditional AND and OR.
            newOperationGroup.OperationItems.Add(new OperationItem("&", str_LogicalAND));
            newOperationGroup.OperationItems.Add(new OperationItem("^", str_LogicalOR));
            newOperationGroup.OperationItems.Add(new OperationItem(":", str_LogicalXOR));
            newOperationGroup.OperationItems.Add(new OperationItem("*", str_ConditionalAND));
            newOperationGroup.OperationItems.Add(new OperationItem("}", str_ConditionalOR));
            // The ternary entry "?:" is the only two-character symbol, and its first character is
            // the same as the more-or-equal symbol "?".
            newOperationGroup.OperationItems.Add(new OperationItem("?:", str_TernaryOperator));
            operationsList.Add(newOperationGroup);
            return operationsList;
        }

        /// <summary>
        /// Builds eleven prefix groups in a fixed order. Letters are unique within each group but
        /// repeat across groups (e, h, l, m, r, t, u, i, a), so a letter alone does not identify
        /// one prefix.
        /// </summary>
        public List<PrefixGroup> GetPrefixesList()
        {
            // These are static fields of PrefixItem, so each call overwrites them for every
            // PrefixItem instance, including items built by earlier calls. They are set first so
            // the texts are in place before any item below is constructed.
            PrefixItem.str_Tabular = str_Tabular;
            PrefixItem.str_Interval = str_Interval;
            PrefixItem.str_Final = str_Final;

            var prefixesList = new List<PrefixGroup>();

            PrefixGroup newPrefixGroup = new PrefixGroup(str_EndIntervalGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("e", str_u, PrefixUsingType.End));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("n", str_count, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("o", str_tcount, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("d", str_duration, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("h", str_distance, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_BeginIntervalGroup);
            // The begin group has the same five meanings as the end group (u, count, tcount,
            // duration, distance) under different letters, all marked BeginInterval instead of End
            // or Tabular.
            newPrefixGroup.PrefixItems.Add(new PrefixItem("b", str_u, PrefixUsingType.BeginInterval));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("m", str_count, PrefixUsingType.BeginInterval));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("p", str_tcount, PrefixUsingType.BeginInterval));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("e", str_duration, PrefixUsingType.BeginInterval));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("l", str_distance, PrefixUsingType.BeginInterval));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_ModificatorsGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("h", str_valid, PrefixUsingType.Modificator));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("l", str_level, PrefixUsingType.Modificator));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("c", str_spec, PrefixUsingType.Modificator));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("t", str_limit, PrefixUsingType.Modificator));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_TableParamIntervalGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("i", str_min, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("a", str_max, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("r", str_average, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_BeginTimeGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("f", str_f_on_time, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("s", str_f_off_time, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("t", str_l_on_time, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("u", str_l_off_time, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_BeginDistanceGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("q", str_f_on_dist, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("r", str_f_off_dist, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("t", str_l_on_dist, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("u", str_l_off_dist, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            // The on and off duration groups hold identical items and differ only in the group
            // title; the two distance groups below follow the same pattern.
            newPrefixGroup = new PrefixGroup(str_OnDurationGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("i", str_min_dur, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("a", str_max_dur, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("r", str_average_dur, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_OffDurationGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("i", str_min_dur, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("a", str_max_dur, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("r", str_average_dur, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_OnDistanceGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("i", str_min_dist, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("a", str_max_dist, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("r", str_average_dist, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_OffDisanceGroup);
            newPrefixGroup.PrefixItems.Add(new PrefixItem("i", str_min_dist, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("a", str_max_dist, PrefixUsingType.Tabular));
            newPrefixGroup.PrefixItems.Add(new PrefixItem("r", str_average_dist, PrefixUsingType.Tabular));
            prefixesList.Add(newPrefixGroup);

            newPrefixGroup = new PrefixGroup(str_FinalGroup);
            // The final group has a single item, and it is the only one of kind OneOfTabular.
            newPrefixGroup.PrefixItems.Add(new PrefixItem("m", str_f, PrefixUsingType.OneOfTabular));
            prefixesList.Add(newPrefixGroup);
            return prefixesList;
        }

        /// <summary>
        /// Explicit implementation, reachable only through IDeviceDataHandler. It takes the first
        /// dataset whose OutputTypeName equals typeName by case-sensitive ordinal comparison and
        /// returns null when none matches. Otherwise it returns, typed as object, an empty
        /// List&lt;T&gt; where T is that dataset's DSType; for example, a DSType of Foo yields a
        /// new, empty List&lt;Foo&gt;.
        /// </summary>
        object IDeviceDataHandler.GetClassicDataList(string typeName)
        {
            ReportDataset datasetClass = DatasetsList.DSlist.FirstOrDefault(c => c.OutputTypeName == typeName);
            if (datasetClass == null)
                return null;
            return Activator.CreateInstance(typeof(List<>).MakeGenericType(datasetClass.DSType));
        }

        /// <summary>
        /// The names of the status streams of the calculation configurations: the tabular parameters that have statuses
        /// (their stages and track statuses are kept by these names).
        /// </summary>
        private List<string> GetCommonStatusNameArray(IZennoDor shell)
        {
            var result = new List<string>();
            // Takes the first application-level common settings entry and casts it; an empty array
            // would throw here before any configuration is read.
            var settings = (ModComSettings)shell.GetMySettings(SettingsType.modCommonSettings, ElementType.application)[0];
            foreach (var calcConfig in shell.GetElementNodes(ElementType.calcAlgorithmConfig))
            {
                var prmSettings = shell.GetMySettings(SettingsType.calcPrmsSettings, ElementType.calcAlgorithmConfig, calcConfig.GUID, InheritType.justThis);
                // A configuration is skipped when its parameter settings are missing, hold fewer
                // than two entries or start with null; only the first entry is passed on.
                if (prmSettings is null || prmSettings.Length < 2 || prmSettings.First() is null) continue;
                // Requests individual, cross-measurement and task-dependent parameters in one flag
                // mask. Through the null-conditional access, a null result or a null Item1 both
                // lead to the skip below.
                var groups = inspect(calcConfig.GUID, DevPrmsType.Individual | DevPrmsType.CrossMeasurement | DevPrmsType.TaskDependent,
                    settings, (CalcPrmsSettings)prmSettings[0])?.Item1;
                if (groups is null) continue;
                foreach (var group in groups)
                {
                    // An entry that is itself a DevPrmInfo counts as one parameter; any other
                    // entry contributes its devPrmInfoArray.
                    var prms = group is DevPrmInfo prm ? new[] { prm } : group.devPrmInfoArray;
                    result.AddRange(prms.Where(p => p.hasStatuses).Select(p => p.name));
                }
            }
            // A name repeated across configurations or groups appears once. With no configurations
            // or no status-bearing parameters, the result is an empty list rather than null.
            return result.Distinct().ToList();
        }

        /// <summary>
        /// Explicit interface entry point that forwards to the private method, so code inside the
        /// class can call the method without casting to the interface.
        /// </summary>
        List<string> IDeviceDataHandler.GetCommonStatusNameArray(IZennoDor shell)
        {
            return GetCommonStatusNameArray(shell);
        }

        #endregion
    }
}
