/*
 * Keeps device parameter groups consistent and turns settings-change notifications into source
 * invalidations. ValidateParameters and SortGroups tidy a group list: a parameter whose group is
 * absent loses its group name, a negative line thickness is clamped, and a parameter's group is
 * moved ahead of it. FireChanges passes each notification to fireChanges, which may reload the
 * address base or rebuild dispatcher channel trackers. It then maps the element and settings flags
 * to a SourceChangeType and calls InvalidSources on the handler exposed by the shell provider. The
 * modbusChanged field carries state between calls, so a Modbus change alters how later
 * notifications are handled.
 */
using GarraTix;
using ZennoDor.Classes;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
#pragma warning disable CS1591

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Works only on the DeviceParameter entries and leaves the order of the list alone, unlike
        /// SortGroups.
        /// </summary>
        private void ValidateParameters(DeviceParametersGroup[] groups)
        {
            foreach (DeviceParameter parameter in groups.OfType<DeviceParameter>())
            {
                // The search covers every entry, parameters included, and IsGroupOf decides what
                // counts as this parameter's group; when nothing matches, the link is dropped by
                // nulling groupName.
                if (!groups.Any(group => IsGroupOf(group, parameter)))
                {
                    parameter.groupName = null;
                }
                // Clamps to zero, so a thickness of -3 becomes 0; zero and positive values pass
                // through unchanged.
                if (parameter.lineThickness < 0)
                {
                    parameter.lineThickness = 0;
                }
                // Runs after the two corrections above, so the parameter's own validation sees the
                // cleared group name and the clamped thickness.
                parameter.validateSettings();
            }
        }

        /// <summary>
        /// Reorders the list in place so that each parameter's group comes before it, and returns
        /// true if any move happened. Example: for [P, G] with G the group of P, at index 0 the
        /// group is found at 1, removed and inserted at 0, giving [G, P] and a result of true.
        /// </summary>
        private bool SortGroups(List<DeviceParametersGroup> groups)
        {
            bool changed = false;
            for (int index = 0; index < groups.Count; index++)
            {
                DeviceParameter parameter = groups[index] as DeviceParameter;
                if (parameter == null)
                {
                    continue;
                }
                // FindIndex returns -1 when no group matches, which is below index, so the
                // parameter is skipped just as it is when its group is already in front.
                int groupIndex = groups.FindIndex(group => IsGroupOf(group, parameter));
                if (groupIndex < index)
                {
                    continue;
                }
                DeviceParametersGroup movedGroup = groups[groupIndex];
                groups.RemoveAt(groupIndex);
                // After the insert the parameter sits at index + 1; the post-increment here plus
                // the loop's own increment step past it instead of handling it a second time.
                groups.Insert(index++, movedGroup);
                changed = true;
            }
            return changed;
        }

        #region IAutoGRAPHModule Members

        /// <summary>
        /// Forwards to the handler that the shell provider exposes, which is not necessarily this
        /// instance.
        /// </summary>
        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            shellProvider.DeviceDataHandler.InvalidSources(changeType, senderGuid);
        }

        /// <summary>
        /// Discards the bool from fireChanges; overriding classes can call fireChanges directly to
        /// learn whether sources were invalidated.
        /// </summary>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            fireChanges(shellProvider, types, element, previousSettings, senderGuid);
        }

        protected bool fireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // A renamed device definition reloads the address base. The loader is resolved from
            // the DI container within its current scope and is given the previous settings.
            if (element == ElementType.DeviceDefinitions && types.HasFlag(SettingsType.Name))
            {
                IResolverContext container = GlobalSettings.Container;
                container.WithCurrentScope(container.CurrentScope).Resolve<IAddressBaseLoader>().Load(shellProvider, previousSettings);
            }
            if (element == ElementType.Dispatcher && types.HasFlag(SettingsType.References))
            {
                // Collects every dispatcher node (empty Guid filter, third argument true) and
                // builds a channel tracker on each in parallel, with parallelism capped by the
                // configured limit; Parallel.For returns only after all iterations finish.
                var uuids = shellProvider.GetElementNodes(ElementType.Dispatcher, default(Guid), true);
                Parallel.For(0, uuids.Length, new ParallelOptions { MaxDegreeOfParallelism = MaxDegreeOfParallelism.CreateValuatorsDeviceDataHandler }, (int i)
                        => uuids[i].CreateChannelTracker());
            }
            if (element == ElementType.DeviceDefinitions && types.HasFlag(SettingsType.Modbus))
            {
                // Once set, modbusChanged is never cleared anywhere in this method, so every later
                // qualifying change also invalidates Functions.
                modbusChanged = true;
            }

            // Conversions, SimpleConversions, SubConversions and ResetDispatcher count for any
            // element; every other flag counts only together with the element type listed beside
            // it.
            bool sourcesChanged =
                (element == ElementType.DeviceDefinitions && types.HasFlag(SettingsType.Name)) ||
                types.HasFlag(SettingsType.Conversions) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Name)) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Definitions)) ||
                types.HasFlag(SettingsType.SimpleConversions) ||
                types.HasFlag(SettingsType.SubConversions) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Name)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.FilterMask)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.FilterMask)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.FilterMask)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Name)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.FilterMask)) ||
                types.HasFlag(SettingsType.ResetDispatcher);

            // Returning false here skips every invalidation below, but the address base load and
            // tracker rebuild above have already run.
            if (!sourcesChanged)
            {
                return false;
            }

            // Tags is the fallback for DeviceDefinitions, Dispatcher and any element not named in
            // the switch. Example: a Graph Name change selects Graphs, while a Dispatcher Columns
            // change keeps Tags.
            SourceChangeType count = SourceChangeType.Tags;
            switch (element)
            {
                case ElementType.Graph:
                    count = SourceChangeType.Graphs;
                    break;
                case ElementType.TextTable:
                    count = SourceChangeType.TextTables;
                    break;
                case ElementType.FastReportTable:
                    count = SourceChangeType.FastTables;
                    break;
                case ElementType.RTControl:
                    count = SourceChangeType.RTControls;
                    break;
            }

            shellProvider.DeviceDataHandler.InvalidSources(count, senderGuid);

            // A dispatcher reset adds a second call for Values after the element-specific one.
            if (types.HasFlag(SettingsType.ResetDispatcher))
            {
                shellProvider.DeviceDataHandler.InvalidSources(SourceChangeType.Values, senderGuid);
            }
            // This is a narrower set than sourcesChanged: it leaves out Conversions,
            // SubConversions, ResetDispatcher and Dispatcher Rows. It applies only once a Modbus
            // change has set modbusChanged.
            if (modbusChanged &&
                ((element == ElementType.DeviceDefinitions && types.HasFlag(SettingsType.Name)) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Name)) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Definitions)) ||
                types.HasFlag(SettingsType.SimpleConversions) ||
                (element == ElementType.Dispatcher && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Name)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.Graph && types.HasFlag(SettingsType.FilterMask)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.TextTable && types.HasFlag(SettingsType.FilterMask)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.FastReportTable && types.HasFlag(SettingsType.FilterMask)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Abbreviations)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Name)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Columns)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.Rows)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.SortingMask)) ||
                (element == ElementType.RTControl && types.HasFlag(SettingsType.FilterMask))))
            {
                // Functions is invalidated on top of the earlier calls, so one notification can
                // lead to as many as three InvalidSources calls.
                shellProvider.DeviceDataHandler.InvalidSources(SourceChangeType.Functions, senderGuid);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Empty body: importing through this interface leaves every ref argument exactly as it was
        /// passed in.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string type, Dictionary<string, string> toModuleAbbreviations, object resolved, object grouped, ref object checkedInType, ref object totalCount, ref object trimmedCurrent, ref object trimmedModules, int currentTrimmed)
        {
        }
    }
}
