using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor.UI.Modules.ElementSelector
{
    // What the element selector's panel calls on 037's group list editor, which holds none of it.
    public partial class GroupListEditorControl
    {
        /// <summary>The shell the editor translates and pastes with (its AppShell).</summary>
        internal IZennoDor ShellHost
        {
            get => AppShell;
            set => AppShell = value;
        }

        /// <summary>The groups as edited (the panel takes them when the dialog was accepted).</summary>
        internal List<GroupItem> Groups => GroupItems;

        /// <summary>
        /// Opens the editor on copies of the panel's groups (a cancelled dialog leaves those as they were) and on the
        /// device's parameters the groups may be made of.
        /// </summary>
        internal void LoadParams(List<GroupItem> groups, DevPrmTreeListNode[] parameters)
        {
            DialogAccepted = false;
            GroupItems = (groups ?? new List<GroupItem>()).Select(group => group.CloneObject()).ToList();
            deviceParams = parameters ?? new DevPrmTreeListNode[0];
            allParamsTreeList.DataSource = deviceParams;
            groupsBindingSource.DataSource = GroupItems;
            RefreshGroupParams();
        }

        // a group's parameters, by their names, as rows of the device's parameters (those the device no longer has are left out)
        private List<DevPrmTreeListNode> BuildParamNodes(List<string> names)
        {
            var result = new List<DevPrmTreeListNode>();
            foreach (var name in names ?? new List<string>())
            {
                var parameter = deviceParams?.FirstOrDefault(p => !p.IsGroup && p.simpleName == name);
                if (parameter != null)
                    result.Add(CloneParam(parameter, result.Count));
            }
            return result;
        }
    }
}
