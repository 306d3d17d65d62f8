using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;

namespace ZennoDor.UI
{
    // The element editor's import (the import worker the designer wires, RunImportWorker starts and OnImportCompleted
    // ends) and the members its other files name and no file held, written from their callers.
    public partial class ElementsForm
    {
        /// <summary>
        /// The import worker's work: the accessible devices (by serial number) or the elements of the KML files, each
        /// through ImportKmlElement into the target group; the parameters go back as the result OnImportCompleted reads.
        /// </summary>
        private void ImportElementsInBackground(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;
            var prms = (HandlerThreadPrms)e.Argument;
            e.Result = prms;
            if (prms.importMode == ImportMode.Accessible)
            {
                List<int> serials = prms.snList ?? new List<int>();
                for (int i = 0; i < serials.Count && !worker.CancellationPending; i++)
                {
                    var data = new Dictionary<string, string> { ["Name"] = serials[i].ToString() };
                    ImportKmlElement(prms, data, string.Empty, null, "Name", null, null, null, 0, 0, 0, 0, null, null, -1, null, string.Empty);
                    worker.ReportProgress((i + 1) * 100 / serials.Count, prms.elementsImportFilesForm);
                }
                return;
            }
            string[] files = prms.fileNames ?? new string[0];
            for (int i = 0; i < files.Length && !worker.CancellationPending; i++)
            {
                KML.KMLFile file;
                using (FileStream stream = File.OpenRead(files[i]))
                    file = new KML.KMLFile(stream, 30, files[i].EndsWith(".kmz", StringComparison.OrdinalIgnoreCase));
                ImportKmlItems(prms, worker, file.Items, string.Empty);
                worker.ReportProgress((i + 1) * 100 / files.Length, prms.elementsImportFilesForm);
            }
        }

        private void ImportKmlItems(HandlerThreadPrms prms, BackgroundWorker worker, IEnumerable<KML.KMLBaseObject> items, string path)
        {
            foreach (KML.KMLBaseObject item in items ?? Enumerable.Empty<KML.KMLBaseObject>())
            {
                if (worker.CancellationPending)
                    return;
                if (item is KML.KMLFolder folder)
                    ImportKmlItems(prms, worker, folder.Items, string.IsNullOrEmpty(path) ? folder.Name : path + "\\" + folder.Name);
                else // the element gets the item's outline, as a geofence holds it (ElementTreeViewNode.SetKMLObject)
                    nodesById[ImportKmlElement(prms, new Dictionary<string, string> { ["Name"] = item.Name }, path, null, "Name", null, null, null, 0, 0, 0, 0, null, null, -1, null, "KML")]
                        .SetKMLObject(item, new KML.KMLStyle(), AppBootstrap.AppSettings);
            }
        }

        /// <summary>
        /// An element's name changed in the list (037's twin calls it ChangeDragNodesAndSelectedNodes): its pages are
        /// shown anew (their captions name it); the list itself is compared with the scheme's when it is applied.
        /// </summary>
        private void SetModified(bool refreshPages, bool popup)
        {
            if (refreshPages)
                FillPropertyNode(popup, false);
        }

        /// <summary>
        /// An element's number was read anew (after LoadElementNumber): the element and the groups above it are drawn
        /// again, as a group shows what its children hold.
        /// </summary>
        private void NotifyParentsForChangesInChildCollection(ElementTreeViewNode node)
        {
            for (TreeListNode treeNode = elementTree.FindNodeByKeyID(node.ID); treeNode != null; treeNode = treeNode.ParentNode)
                elementTree.RefreshNode(treeNode);
        }

        /// <summary>
        /// One imported element (ImportKmlElement fills it): it finds or makes, on the form's thread, the element of
        /// that name in the group its path names, under the group the import was started on.
        /// HasNewGroups: the element was made; HasNewElements: a group of its path was made (as ImportKmlElement counts them).
        /// </summary>
        private sealed class ElementImportWorker
        {
            public ElementsForm Owner;
            public HandlerThreadPrms Parameters;
            public Dictionary<string, string> Properties;
            public string Title;
            public int Count;
            public double MinX, MaxX, MinY, MaxY;
            public List<List<KML.KMLSinglePoint>> PrimaryPaths, SecondaryPaths;
            public int Index;
            public Dictionary<string, KML.KMLStyle> Styles;
            public string StyleName;
            public string Name;
            public Color PrimaryColor, SecondaryColor;
            public bool HasNewElements, HasNewGroups, HasErrors;
            public string Description;
            public TreeListNode Result;

            // an element whose group is named in its own properties
            public void RunBuildWithParent() => Build(Properties["Group"]);

            public void RunBuildWithStyle() => Build(Title);

            private void Build(string groupPath)
            {
                ElementTreeViewNode target = Parameters.parentNode == null ? null : Owner.GetElementNode(Parameters.parentNode);
                Guid parentId = target == null ? Guid.Empty : target.Type == GroupNodeType.Group ? target.ID : target.ParentID;
                foreach (string groupName in (groupPath ?? string.Empty).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
                    parentId = FindOrAdd(parentId, groupName, GroupNodeType.Group, ref HasNewElements).ID;
                ElementTreeViewNode element = FindOrAdd(parentId, Name ?? string.Empty, GroupNodeType.Element, ref HasNewGroups);
                element.hue = PrimaryColor;
                if (HasNewGroups)
                    element.ParentID = parentId;
                Result = Owner.elementTree.FindNodeByKeyID(element.ID);
            }

            private ElementTreeViewNode FindOrAdd(Guid parentId, string name, GroupNodeType type, ref bool added)
            {
                ElementTreeViewNode node = Owner.elementNodes.FirstOrDefault(n => n.ParentID == parentId && n.Type == type && n.Name == name);
                if (node != null)
                    return node;
                node = new ElementTreeViewNode { Name = name, ID = Guid.NewGuid(), ParentID = parentId, Type = type, ImageIndex = type == GroupNodeType.Element ? 2 : 0 };
                Owner.elementNodes.Add(node);
                if (type == GroupNodeType.Element)
                {
                    node.ElmComSettings.addMissingSettings(AppBootstrap.AppSettings, SettingsType.Common, Owner.SelectedElementType, false, null, null, node.ID);
                    node.ElmIndSettings.addMissingSettings(AppBootstrap.AppSettings, SettingsType.Individual, Owner.SelectedElementType, false, null, null, node.ID);
                }
                Owner.nodesById[node.ID] = node;
                Owner.treeList_SetImageAndState(node);
                added = true;
                return node;
            }
        }
    }
}
