using System.Collections.Generic;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet
    {
        private sealed partial class DelegateCache
        {
            // the one instance whose methods the sheet hands on as delegates
            internal static readonly DelegateCache NodeSelectors = new DelegateCache();

            // the nodes the focused group is looked up among, by the sheet's search mode
            internal bool IsAliasNode(TreeListNode node) => node.Tag is DeviceParameter parameter && !string.IsNullOrEmpty(parameter.alias);

            internal bool IsDescriptionNode(TreeListNode node) => node.Tag is DeviceParametersGroup group && group.description != null;

            internal bool IsNameNode(TreeListNode node) => node.Tag is DeviceParametersGroup group && !string.IsNullOrEmpty(group.name);

            internal bool IsDefaultNode(TreeListNode node) => node.Tag is DeviceParametersGroup;

            // the device's properties a value can be read from (the groups hold none)
            internal bool FilterPropType(KeyValuePair<string, PropType> prop) => prop.Value != PropType.None && prop.Value != PropType.Group;

            internal string GetPropName(KeyValuePair<string, PropType> prop) => prop.Key;

            internal string GetSortKey(string name) => name;

            internal LookUpEditItem CreateReturnTypeItem(ReturnType type) => new LookUpEditItem(type, type.ToString());

            internal DeviceParameter GetNodeParameter(TreeListNode node) => node.Tag as DeviceParameter;

            // a group whose parameters the designer made
            internal bool IsParameterMatch(DeviceParameter parameter) => parameter != null && parameter.byDesigner;
        }
    }
}
