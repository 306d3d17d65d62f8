/*
 * Imports elements into the element tree, mostly on a BackgroundWorker. StartImport marks the
 * import form as working, detaches OnFocusedNodeChanged, calls BeginUpdate and starts importWorker
 * with a HandlerThreadPrms. ReportImportProgress forwards worker progress to the import form.
 * ImportElement builds an ImportRunner for one row, runs its import on the form's thread, applies
 * imported settings and adds to the counters and selectedNodes in that HandlerThreadPrms.
 * OnImportCompleted reattaches the handler, calls EndUpdate, selects the collected nodes, shows
 * the counters and closes the form. ImportNode finds a node by its imported ID, moving or
 * renumbering it, or else adds a new one.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using KML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI {
    public partial class ElementsForm : CustomSetupForm {

        /// <summary>
        /// Returns the ID of the element node for one imported row and adds to the counters in
        /// runner.Parameters. elementNameColumn must be non-null, since Dictionary.TryGetValue
        /// rejects a null key. The invoked import must set runner.ResultNode, because it and its
        /// ParentNode are used below without checks.
        /// </summary>
        private Guid ImportElement(HandlerThreadPrms elementsImportFilesForm, Dictionary<string, string> dictionary, string GroupName, Dictionary<string, string> loadSettings, string elementNameColumn, string GroupColor, string ParserColor, string lineWidthColumn, int nRow, double fLon, double fLat, double fAlt, List<List<KMLSinglePoint>> pointsList, List<List<KMLSinglePoint>> lineList, int serialNo, Dictionary<string, KMLStyle> styles, string typeName) {
            bool isChange = false;
            bool isElementChanged = false;

            ImportRunner runner = new ImportRunner();
            runner.Owner = this;
            runner.Parameters = elementsImportFilesForm;
            runner.Properties = dictionary;
            runner.Index = nRow;
            runner.Description = GroupName;
            runner.Longitude = fLon;
            runner.Altitude = fLat;
            runner.Heading = fAlt;
            runner.PointGroups = pointsList;
            runner.SecondaryPointGroups = lineList;
            runner.Count = serialNo;
            runner.Styles = styles;
            runner.StyleName = typeName;

            #region Формируем имя импортируемого элемента

            runner.Properties.TryGetValue(elementNameColumn, out runner.ImportPath);

            #endregion
            #region ИМПОРТ НАСТРОЕК; цвета элемента и его родителя

            // -- Цвет родительского узла (если такой существует)
            runner.FirstColor = Color.FromArgb(253, 240, 191);
            // The integer keeps red in its low byte, then green, then blue. For "255" the group
            // color is opaque red (255, 0, 0). For Shapefile the top byte becomes alpha:
            // "-16777216" (0xFF000000) shifts arithmetically to 255 alpha with zero RGB, giving
            // opaque black.
            if (GroupColor != null && runner.Properties.TryGetValue(GroupColor, out string colorName)) {
                if (int.TryParse(colorName, out int groupClr)) {
                    if (runner.StyleName == "Shapefile")
                        runner.FirstColor = Color.FromArgb(groupClr >> 24 & 255, groupClr & 255, groupClr >> 8 & 255, groupClr >> 16 & 255);
                    else
                        runner.FirstColor = Color.FromArgb(groupClr & 255, groupClr >> 8 & 255, groupClr >> 16 & 255);
                }
            }

            // -- Цвет элемента
            runner.SecondColor = Color.FromArgb(253, 240, 191); // по-умолчанию для элемента задаем цвет: совпадающий с дефолтным, light yellow
            if (ParserColor != null && runner.Properties.TryGetValue(ParserColor, out string colorName2)) {
                if (int.TryParse(colorName2, out int parserClr)) {
                    runner.SecondColor = Color.FromArgb(parserClr);
                    // FromArgb(int) reads the value as 0xAARRGGBB, and the second call swaps R and
                    // B to match the group color's byte order. Alpha 0 becomes 255. For "255" the
                    // first call gives A=0, B=255, and the result is opaque red.
                    runner.SecondColor = Color.FromArgb(runner.SecondColor.A != 0 ? runner.SecondColor.A : 255, runner.SecondColor.B, runner.SecondColor.G, runner.SecondColor.R);
                }
            }

            // Latitude defaults to 1 and changes only when the line-width cell parses as a double
            // in the current culture.
            runner.Latitude = 1;
            if (lineWidthColumn != null) {
                if (runner.Properties.TryGetValue(lineWidthColumn, out string lineStr)) {
                    if (double.TryParse(lineStr, out double lineWidthDb))
                        runner.Latitude = lineWidthDb;
                }
            }

            // The import methods set these flags. Below, FirstFlag counts a new group, SecondFlag
            // counts a new element, and ThirdFlag counts a settings update.
            runner.FirstFlag = false;
            runner.SecondFlag = false;
            runner.ThirdFlag = false;
            runner.Category = null;
            // For Shapefile the value is passed through DeserializeSettings and stored as its
            // ToString text. A "deviceName" entry is moved under the same key, so
            // ApplyImportedSettings below finds it under one name.
            if (runner.Properties.ContainsKey(ResourceStrings.Decrypt("", 61991))) {
                runner.Category = runner.Properties[ResourceStrings.Decrypt("", 61991)];
                if (runner.StyleName == "Shapefile") {
                    runner.Category = GlobalSettingsExtenders.DeserializeSettings(runner.Category).ToString();
                }
            }
            else if (runner.Properties.ContainsKey("deviceName")) {
                runner.Category = runner.Properties["deviceName"];
                runner.Properties.Remove("deviceName");
                runner.Properties[ResourceStrings.Decrypt("", 61991)] = runner.Category;
            }

            runner.ResultNode = null;
            // Control.Invoke runs the chosen import on the form's thread and blocks until it
            // returns. This is why the flags and ResultNode are already set when the next lines
            // read them.
            if (runner.StyleName == "Shapefile" && runner.Properties.ContainsKey(ResourceStrings.Decrypt("", 60667)))
                this.Invoke(new Action(runner.ImportElements));
            else
                this.Invoke(new Action(runner.ImportElementsDetailed));

            // A new group makes isChange true, which later adds the parent to selectedNodes.
            if (runner.FirstFlag) {
                runner.Parameters.newGroupsCount++;
                isChange = true;
            }
            if (runner.SecondFlag) {
                runner.Parameters.newElementsCount++;
            }

            bool isChangeDeviceTypeNodeInfo = false;
            if (loadSettings != null) {
                if (ApplyImportedSettings(GetElementNode(runner.ResultNode.ParentNode), runner.StyleName, loadSettings, 0, true, out isChangeDeviceTypeNodeInfo)) {
                    runner.Parameters.settingsUpdatesCount++;
                    isChange = true;
                }
            }

            bool isChangeElementInfo = false;
            // A newly created element always counts as changed for selection. copySettings is
            // called before any name or setting changes.
            isElementChanged = runner.SecondFlag;
            ElementTreeViewNode newNode2 = GetElementNode(runner.ResultNode);
            newNode2.copySettings();

            // An existing element is renamed only when the row gives a non-blank name that differs
            // from the current one.
            if (!runner.SecondFlag) {
                if (!string.IsNullOrWhiteSpace(runner.ImportPath)) {
                    if (newNode2.Name != runner.ImportPath) {
                        isChangeElementInfo = isElementChanged = true;
                        newNode2.Name = runner.ImportPath;
                    }
                }
            }

            // The row's own properties are applied with the row index. When the device type info
            // changed, cbw and cbx are called on the node.
            if (ApplyImportedSettings(newNode2, runner.StyleName, runner.Properties, runner.Index, true, out isChangeDeviceTypeNodeInfo)) {
                isChangeElementInfo = isElementChanged = true;
                if (isChangeDeviceTypeNodeInfo) {
                    cbw(newNode2);
                    cbx(newNode2);
                }
            }

            if (isChangeElementInfo || runner.ThirdFlag) {
                runner.Parameters.settingsUpdatesCount++;
            }

            #endregion

            // The same parent can be added once for each row. Every entry is selected in
            // OnImportCompleted.
            if (isChange)
                runner.Parameters.selectedNodes.Add(runner.ResultNode.ParentNode);
            if (isElementChanged)
                runner.Parameters.selectedNodes.Add(runner.ResultNode);

            return newNode2.ID;
        }

        /// <summary>
        /// UserState must be the CustomImportForm passed when progress was reported, or the cast
        /// throws.
        /// </summary>
        private void ReportImportProgress(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
            ((CustomImportForm)e.UserState).ReportProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// e.Result must be the HandlerThreadPrms that the worker returns.
        /// </summary>
        private void OnImportCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            HandlerThreadPrms prms = (HandlerThreadPrms)e.Result;

            if (prms.selectedNodes.Count > 0) {
                TreeListSelection sel = elementTree.Selection;
                ((TreeListMultiSelection)sel).Clear();
                // The selection is cleared first so only imported nodes stay selected. Focus moves
                // to the last collected node only when none of them is focused already.
                if (prms.selectedNodes.All(IsNotFocusedNode))
                    elementTree.FocusedNode = prms.selectedNodes.Last();
                foreach (TreeListNode node in prms.selectedNodes) {
                    node.Selected = true;
                }
            }

            // Undoes the handler removal and BeginUpdate from StartImport. The two must stay
            // paired, or the tree stays frozen or the handler fires twice.
            elementTree.FocusedNodeChanged += OnFocusedNodeChanged;
            elementTree.EndUpdate();
            if (prms.selectedNodes.Count > 0)
                FindMatchingNode(true);

            // The Warning icon appears only when groups, elements and settings updates are all
            // zero; otherwise Information.
            XtraMessageBox.Show(
                str_GroupsAdded + ResourceStrings.Decrypt("", 63613) + prms.newGroupsCount.ToString() + ResourceStrings.Decrypt("", 57469) +
                str_elementsAdded + ResourceStrings.Decrypt("", 63613) + prms.newElementsCount.ToString() + ResourceStrings.Decrypt("", 57469) +
                str_settingsUpdated + ResourceStrings.Decrypt("", 63613) + prms.settingsUpdatesCount.ToString(),
                str_Import,
                MessageBoxButtons.OK,
                prms.newGroupsCount + prms.newElementsCount + prms.settingsUpdatesCount != 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);

            // Clears the working state set in StartImport before the form is closed.
            prms.elementsImportFilesForm.SetThreadWorking(false);
            prms.elementsImportFilesForm.Close();
        }

        private void ShowImportDialogs(string[] files, TreeListNode node) {
            // The KML options dialog appears only when no file fails the case-sensitive .kml/.kmz
            // check. An empty array also passes, because FirstOrDefault returns null.
            if (files.FirstOrDefault(s => !s.EndsWith(".kml") && !s.EndsWith(".kmz")) == null) {
                KMLImportOptionsForm kmlImportOptionsForm = new KMLImportOptionsForm(GlobalSettings.KMLImportOption);
                kmlImportOptionsForm.TranslateForm();
                kmlImportOptionsForm.ShowDialog(this);
            }
            // The import dialog takes this form's RightToLeft setting.
            ElementsImportFromFilesForm elementsImportFilesForm = new ElementsImportFromFilesForm(node, files) { RightToLeft = RightToLeft };
            elementsImportFilesForm.TranslateForm();
            elementsImportFilesForm.ShowDialog(this);
        }

        private void ShowDevicesImport(Dictionary<string, Dictionary<int, string>> devListForImport, TreeListNode node) {
            DevicesImportAccessibleForm importFromAccessibleFilesForm = new DevicesImportAccessibleForm(node, devListForImport) { RightToLeft = RightToLeft };
            importFromAccessibleFilesForm.TranslateForm();
            importFromAccessibleFilesForm.ShowDialog(this);
        }

        /// <summary>
        /// Must not be called while importWorker is busy, since RunWorkerAsync then throws
        /// InvalidOperationException.
        /// </summary>
        internal void StartImport(CustomImportForm elementsImportFilesForm, ImportMode mode, List<int> checkedRowsArray, string[] filesArray, TreeListNode node, bool isUseLoadSettings, bool isUsedClientSettings) {
            elementsImportFilesForm.SetThreadWorking(true);

            elementTree.FocusedNodeChanged -= OnFocusedNodeChanged; // убираем обработчик отображения параметров устройства на форме
            elementTree.BeginUpdate();

            //Вызываем импорт в потоке 
            importWorker.RunWorkerAsync(new HandlerThreadPrms(elementsImportFilesForm, mode, checkedRowsArray, filesArray, node, isUseLoadSettings, isUsedClientSettings));
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which the worker has to poll. It throws
        /// unless WorkerSupportsCancellation is true.
        /// </summary>
        internal void CancelImport() => importWorker.CancelAsync();

        /// <summary>
        /// Returns the existing tree node whose ID matches the imported one, or adds a new
        /// ElementTreeViewNode and returns its tree node. isNewNodeCreated reports which case
        /// happened. isGroupStateChanged reports a move or a serial number change.
        /// </summary>
        private TreeListNode ImportNode(TreeListNode treeListNode, Dictionary<string, string> dictionary, string GroupName, int serialNo, string children, out bool isSerialNoChanged, out bool isNewNodeCreated, out bool isGroupStateChanged) {
            isGroupStateChanged = false;

            Guid nodeID = Guid.Empty;
            Guid parentID = Guid.Empty;
            bool isGroup = false;
            // A missing or unparsable ID leaves Guid.Empty.
            if (dictionary.ContainsKey(ResourceStrings.Decrypt("", 63158)))
                Guid.TryParse(dictionary[ResourceStrings.Decrypt("", 63158)], out nodeID);
            if (dictionary.ContainsKey(ResourceStrings.Decrypt("", 60882)))
                Guid.TryParse(dictionary[ResourceStrings.Decrypt("", 60882)], out parentID);
            // The node is treated as a group only when the type value is exactly "Sensor".
            if (dictionary.ContainsKey(ResourceStrings.Decrypt("", 60854)))
                isGroup = dictionary[ResourceStrings.Decrypt("", 60854)].Equals("Sensor");

            TreeListNode retNode = elementTree.FindNodeByKeyID(nodeID);
            TreeListNode parentTreeNode = elementTree.FindNodeByKeyID(parentID);
            ElementTreeViewNode foundedParentNode = GetElementNode(parentTreeNode);

            GroupNodeType type = isGroup ? GroupNodeType.Group : GroupNodeType.Element;

            isSerialNoChanged = false;

            #region проверка на наличие существующей группы
            isNewNodeCreated = retNode == null;
            if (!isNewNodeCreated) {
                ElementTreeViewNode existentGroupNode = GetElementNode(retNode);
                existentGroupNode.copySettings();

                // Перемещение устройства, если для него указан новый родитель
                if (parentID != Guid.Empty && existentGroupNode.ParentID != Guid.Empty && foundedParentNode != null &&
                    existentGroupNode.ParentID != parentID && foundedParentNode.Type == GroupNodeType.Group) {
                    TreeListNode foundedParentTreeNode = parentTreeNode;
                    // Walks up from the target parent. If the walk reaches retNode, the target
                    // lies inside retNode's own subtree. For example, with A as B's parent, asking
                    // A to move under B meets A and stops, so no move happens.
                    while (foundedParentTreeNode != null) {
                        if (foundedParentTreeNode.Equals(retNode))
                            break;
                        foundedParentTreeNode = foundedParentTreeNode.ParentNode;
                    }
                    if (foundedParentTreeNode == null) {
                        elementTree.MoveNode(retNode, parentTreeNode);
                        existentGroupNode.ParentID = parentID;
                        isGroupStateChanged = true;
                    }
                }

                Nullable<int> existentSerNum = existentGroupNode.SerialNo;
                // Serial numbers apply only to non-group nodes when ElementType is Device. A
                // serial number of 0 leaves the existing one.
                if (!isGroup && ElementType == ElementType.Device) {
                    if (existentSerNum != serialNo && serialNo != 0) {
                        existentGroupNode.SerialNo = serialNo;
                        ApplySerialNumber(serialNo, retNode);
                        isGroupStateChanged = true;
                    }
                }
                return retNode;
            }

            // иначе создаем новую группу
            ElementTreeViewNode newGroupNode = new ElementTreeViewNode {
                Name = string.IsNullOrWhiteSpace(GroupName) ? ccf(treeListNode, type) : GroupName,
                SerialNo = !isGroup && serialNo != 0 ? serialNo : (int?)null,
                ID = nodeID != Guid.Empty ? nodeID : Guid.NewGuid(),
                ParentID = parentID != Guid.Empty && foundedParentNode != null && foundedParentNode.Type == GroupNodeType.Group ? parentID : GetElementNode(treeListNode).ID,
                Type = type,
                ImageIndex = isGroup ? 0 : 2
            };
            // The node is registered in elementNodes and nodesById. The returned tree node is then
            // looked up by its ID, not built here.
            elementNodes.Add(newGroupNode);
            nodesById[newGroupNode.ID] = newGroupNode;
            #endregion

            return elementTree.FindNodeByKeyID(newGroupNode.ID);
        }
    }
}
