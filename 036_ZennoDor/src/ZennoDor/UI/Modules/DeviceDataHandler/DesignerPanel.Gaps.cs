using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        // an expression moves up or down past the next expression of its own kind (as 035's twin moves it)
        private bool IsPrecedingMoveTarget(DesignerParam p) => p.ParamGroupType == GetParamForNode(paramTree.FocusedNode).ParamGroupType;

        private bool IsFollowingMoveTarget(DesignerParam p) => p.ParamGroupType == GetParamForNode(paramTree.FocusedNode).ParamGroupType;

        // the kinds of a parameter, one a line
        private static string AppendParameterKind(string text, DeviceParameterKind kind) => text + kind + Environment.NewLine;

        /// <summary>
        /// The device parameters the designer made for an expression (copied with it): the one under its field and those
        /// under its field with a postfix (its statuses and added values, as the synchronizer names them).
        /// </summary>
        public static List<DeviceParameter> GetDeviceParametersByDesignerParam(DesignerParamExpression param, DeviceDataHandlerSynchronizer synchronizer)
            => synchronizer.grpsAndPrms.OfType<DeviceParameter>()
                .Where(p => p.name == param.ParamField || (p.name != null && p.name.StartsWith(param.ParamField + "_"))).ToList();

        /// <summary>The translation numbers of the panel's texts (DesignerPanel.CopyItems.cs); nested, so that discards elsewhere stay.</summary>
        private static class _
        {
            internal const int d1914 = 1914, d1954 = 1954;
        }
    }
}

internal static class DesignerTextExtenders
{
    /// <summary>A text with its translation number: no translation table is in the code, so the text stays as written.</summary>
    internal static string TR(this string text, int number) => text;
}
