using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI
{
    public partial class ElementsForm
    {
        /// <summary>Set by the main form when the form is opened with Shift held: the element that owns the stored options
        /// node is focused again.</summary>
        public bool IsDirty { get; set; }

        // The element tree's and the search box's handlers the designer names.

        private void OnExpandAllClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            elementTree.ExpandAll();
        }

        /// <summary>Each change of the search text starts the search timer again; the search runs when it ticks.</summary>
        private void OnSearchEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            RestartSearchTimer();
        }

        /// <summary>The element tree's shortcuts, as its menu items show them: Ctrl+N, Ctrl+C and Ctrl+V.</summary>
        private void OnElementTreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
                addElementItem.PerformClick();
            else if (e.Control && e.KeyCode == Keys.C)
                CopyItem.PerformClick();
            else if (e.Control && e.KeyCode == Keys.V)
                PasteItem.PerformClick();
            else
                return;
            e.Handled = true;
        }

        /// <summary>
        /// The serial number is edited in the spin editor where it may be set (canSetSerialNumber), else shown read-only
        /// (the spin editor's read-only copy made in the constructor).
        /// </summary>
        private void OnElementTreeCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column != SerialNoColumn)
                return;
            ElementTreeViewNode node = GetElementNode(e.Node);
            e.RepositoryItem = node != null && canSetSerialNumber(node.SerialNo) ? spinEditRepository : spinEditItem;
        }

        /// <summary>
        /// The roles' level on the module's settings of the type: the lowest over the module pages shown (the tabs'
        /// controls); as in the form's older twin, there must be a page.
        /// </summary>
        private SecurityLevel GetSecurityLevel(ZennoDor.InstalledModule module, string[] roles, SettingsType type)
        {
            var installed = (ZennoDor.UI.Classes.InstalledModule)module;
            return moduleTabs.TabPages
                .Select(page => page.Tag as global::ControlSettingsPair)
                .Where(pair => pair?.Control != null)
                .Min(pair => installed.GetMinimumSecurityLevel(roles, SelectedElementType, type, pair.Control.GetType()));
        }

        /// <summary>
        /// Gives a pasted node the settings the exchange item carries, module by module, as the node built from an
        /// exchange item takes them: common settings under the module class's key, individual ones under the installed
        /// module's name; settings of a module not installed here are left out.
        /// </summary>
        private static void FillNodeFromExchangeItem(ElementExchangeItem item, ElementTreeViewNode node)
        {
            var modules = global::AppBootstrap.AppSettings.installedModules;
            foreach (var (key, settings) in item.ElmComSettings)
            {
                var module = modules.FirstOrDefault(m => m.ModuleInfo.TypeFullName == key);
                if (module != null)
                    node.ElmComSettings.addSettings(module, settings, -1);
            }
            foreach (var (key, settings) in item.ElmIndSettings)
            {
                var module = modules.FirstOrDefault(m => m.Name == key);
                if (module != null)
                    node.ElmIndSettings.addSettings(module, settings, -1);
            }
            foreach (var (key, settings) in item.GrpComSettings)
            {
                var module = modules.FirstOrDefault(m => m.ModuleInfo.TypeFullName == key);
                if (module != null)
                    node.GrpComSettings.addSettings(module, settings, -1);
            }
            foreach (var (key, settings) in item.GrpIndSettings)
            {
                var module = modules.FirstOrDefault(m => m.Name == key);
                if (module != null)
                    node.GrpIndSettings.addSettings(module, settings, -1);
            }
        }

        /// <summary>
        /// The name a new group or element gets: its kind's caption (GetGroupCaption), numbered from 2 when a node beside
        /// it already has that name (as the administrative window numbers a new role).
        /// </summary>
        private string addGroupName(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, GroupNodeType type)
        {
            string caption = GetGroupCaption(type);
            var siblings = parentNode != null ? parentNode.Nodes : elementTree.Nodes;
            var taken = new System.Collections.Generic.HashSet<string>(siblings
                .Select(n => GetElementNode(n)?.Name)
                .Where(name => name != null));
            string result = caption;
            for (int number = 2; taken.Contains(result); number++)
                result = caption + number.ToString();
            return result;
        }

        /// <summary>
        /// A group with no elements under it has no devices whose rights restrict it: it is judged by the user's own
        /// roles (those Administration.IsFullAccess reads when given none).
        /// </summary>
        private void CompleteSecurityInfo(ref System.Collections.Generic.SortedDictionary<string, ServerSecurityInfo> securityInfo)
        {
            foreach (var role in global::AppBootstrap.AppSettings.getRoles())
                if (!securityInfo.ContainsKey(role.Key))
                    securityInfo.Add(role.Key, role.Value);
        }
    }
}
