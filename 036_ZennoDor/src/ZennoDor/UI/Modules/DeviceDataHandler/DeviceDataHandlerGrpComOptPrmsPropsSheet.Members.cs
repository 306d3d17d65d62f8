using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Classes;
using GarraTix.Classes;
using DryIoc;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    // The parameter sheet's members its pieces call that no piece holds (written from their callers).
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet
    {
        // the graph line's thickness of the focused parameter (bound and enabled with the ordinate caption)
        private SpinEdit lineThicknessEdit;

        // after the tree's nodes changed (deleted, moved): the settings panel shows the focused node's settings
        private void PostSetSelectedNode()
        {
            BindNodeSettings();
        }

        // the previews of the column caption and of the graph's ordinate caption, with the parameter's unit
        private void OnCaptionTextValidated(object sender, EventArgs e)
        {
            var parameter = GetFocusedParameter();
            ((TextEdit)sender).Text = parameter == null ? string.Empty : WithUnit(parameter.caption, parameter);
        }

        private void OnOrdinateTextValidated(object sender, EventArgs e)
        {
            var parameter = GetFocusedParameter();
            ((TextEdit)sender).Text = parameter == null ? string.Empty : WithUnit(CurrentLocaleText(parameter.ordinate), parameter);
        }

        private static string CurrentLocaleText(StoreMultiCaption caption) =>
            caption == null ? string.Empty : caption.get(string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);

        private static string WithUnit(string text, DeviceParameter parameter)
        {
            string unit = CurrentLocaleText(parameter.unit);
            return string.IsNullOrEmpty(unit) ? text : text + ", " + unit;
        }

        // the graph's editors (ordinate caption, line thickness) for a parameter drawn as a graph line
        private void UpdateGraphSettingsVisibility()
        {
            var parameter = GetFocusedParameter();
            bool graph = parameter != null && (parameter.list == DevPrmsType.Graph || parameter.lineThickness > 0);
            layoutItem4.Visibility = layoutItem7.Visibility = graph ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        // the add-to-total mode's bits set the rows' trip flags (a row with no trip flag keeps none), as ComputeAddToTotalMode reads them
        private void ApplyAddToTotalMode()
        {
            int flag = 1;
            foreach (PrmTotalAddInfo info in addGridControlArray)
            {
                if (info.Trip != null)
                    info.Trip = ((int)addToTotalMode & flag) != 0;
                flag <<= 1;
            }
        }

        // pastes a group with its parameters into another device's parameter list: into its group of that name (made when
        // it has none); a parameter of the same name is replaced when the subtree is pasted, kept otherwise
        private void pasteGrp(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, List<DeviceParametersGroup> target, DeviceParametersGroup group,
            List<DeviceParameter> children, bool needCopy, bool replace)
        {
            var targetGroup = target.FirstOrDefault(g => !(g is DeviceParameter) && g.name == group.name);
            if (targetGroup == null)
            {
                targetGroup = group;
                target.Add(targetGroup);
            }
            foreach (var child in children)
            {
                var same = target.OfType<DeviceParameter>().FirstOrDefault(p => p.name == child.name);
                if (same != null)
                {
                    if (!replace)
                        continue;
                    target.Remove(same);
                }
                child.groupName = targetGroup.name;
                target.Add(child);
            }
        }
    }

    internal static class PrmsPropsSheetExtenders
    {
        // the base members of the expressions of every group (the sheet's completion lists and highlighting)
        public static IEnumerable<AGBaseMember> GetBaseMembers(this IZennoDor shell, DevPrmsType devPrmsType, bool inclusion, MemberTypes memberTypes) =>
            Enum.GetValues(typeof(AGInfoGroupType)).Cast<AGInfoGroupType>().Distinct()
                .SelectMany(group => shell.GetBaseMembers(devPrmsType, inclusion, memberTypes, group) ?? Enumerable.Empty<AGBaseMember>())
                .GroupBy(member => member.name + "|" + member.memberType).Select(same => same.First());

        // a copy of a parameter (the pasted ones)
        public static DeviceParameter Clone(this DeviceParameter parameter) => parameter.CloneObject<DeviceParameter>();

        // KeyValuePair's Deconstruct, which net48 lacks
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }

    // the names a new group and a new parameter take (numbered until unique); they are identifiers, as a parameter's name is
    internal static class LanguageStrings
    {
        internal static string str_NewGroupName = "Group";
        internal static string str_NewParameterName = "Parameter";
    }

    internal static class SystemClasses
    {
        // names are compared as the sheet compares them elsewhere: without regard to case
        internal static bool AreEqual(string left, string right) => string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
    }

    // the editable list's fixed entries of the switch parameter's combo (the default unit, none, a digital or analog output)
    internal static class GlobalCaptions
    {
        internal static string captionUnitDefault = "(default)";
        internal static string captionNone = "(none)";
        internal static string captionDigitalEmmit = "digital output (";
        internal static string captionAnalogEmmitV = "analog output, V: ";
    }

    // the clipboard format's version prefix of the parameters copied between devices (this program's scheme version)
    internal static class GlobalDefinitions
    {
        internal static string mainAGShProductVersion => typeof(GlobalDefinitions).Assembly.GetName().Version.ToString();
    }
}

namespace ZennoDor.Localization
{
    // the parameter sheet's format help page: the mark of a value type a format fits (a literal key: a blank placeholder)
    internal static class Resources
    {
        internal static string allowableReturnType => string.Empty;
    }
}
