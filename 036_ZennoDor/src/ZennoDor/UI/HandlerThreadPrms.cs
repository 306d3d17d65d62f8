/*
 * Bundles the inputs of an import pass (form, mode, serial number list, file names, parent node
 * and two flags) with a list of selected nodes and three counters.
 */
using GarraTix;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public class HandlerThreadPrms
    {
        public List<TreeListNode> selectedNodes;
        public CustomImportForm elementsImportFilesForm;
        public ImportMode importMode;
        public List<int> snList;
        public string[] fileNames;
        public TreeListNode parentNode;
        public bool addGroupsAndElements;
        public bool updateSettings;
        /// <summary>
        /// The three counters are not set by the constructor and start at zero.
        /// </summary>
        public int newGroupsCount;
        public int newElementsCount;
        public int settingsUpdatesCount;

        public HandlerThreadPrms(CustomImportForm elementsImportFilesForm, ImportMode importMode, List<int> snList, string[] fileNames, TreeListNode parentNode, bool addGroupsAndElements,
            bool updateSettings)
        {
            // selectedNodes is the only field created here, so it is never null after
            // construction; the list and array arguments are stored by reference.
            selectedNodes = new List<TreeListNode>();
            this.elementsImportFilesForm = elementsImportFilesForm;
            this.importMode = importMode;
            this.snList = snList;
            this.fileNames = fileNames;
            this.parentNode = parentNode;
            this.addGroupsAndElements = addGroupsAndElements;
            this.updateSettings = updateSettings;
        }
    }
}
