/*
 * Imports and exports configuration elements shown in the form's tree, and reports progress and
 * results for background imports. Export builds a map from endpoint to device ID to type text
 * before handing off, and import picks file filters by the current element type before handing
 * off. Both resolve a focused element to its parent group first. The file export goes to a
 * gzip-compressed XML file or, for points, to KML, where selected groups become nested folders.
 * The gzip reader feeds an array importer, and the worker's progress and completion handlers
 * receive the progress form through the import arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Reflection;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;

using Polenter.Serialization;

using KML;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor
{
    /// <summary>
    /// Класс управляющий поведением формы управления элементами конфигурации
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        #region Data exchange section

        /// <summary>
        /// Метод возвращает дочерние элементы указанного узла конфигурации
        /// </summary>
        /// <param name="parentNode">Родительский элемент конфигурации</param>
        /// <returns>Дочерние элементы</returns>
        private IEnumerable<ElementTreeViewNode> GetChildElements(ElementTreeViewNode parentNode)
        {
            // Scans every value in wdy and keeps those whose parentNodeGuid equals this node's
            // guidValue, so only direct children come back, not grandchildren. The result is lazy:
            // each enumeration rescans the dictionary, and a node with no children yields an empty
            // sequence.
            return wdy.Where(item => item.Value.parentNodeGuid == parentNode.guidValue).Select(item => item.Value);
        }

        /// <summary>
        /// Обработчик пунтка меню экспорта элементов конфигурации
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListElements_menuExportAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Outer key is an endpoint key as text; inner map goes from device ID to its type
            // text, or to null when the device is not in the tree.
            Dictionary<string, Dictionary<int, string>> deviceTypes = new Dictionary<string, Dictionary<int, string>>();

            #region Fill device types
            // Only modules whose Module implements IDeviceProvider contribute; modules without
            // access info are skipped as well.
            foreach (InstalledModule installedModule in MainGlobals.globals.CurrentAccount.installedModules)
            {
                IDeviceProvider thisProvider = installedModule.Module as IDeviceProvider;
                if (thisProvider != null)
                {
                    IDeviceAccessInfo deviceInfo = UtilsForDeviceExchange.GetDeviceAccessInfo(thisProvider,
                        new IDesciptor(installedModule, ElementType.Unit));
                    if (deviceInfo != null)
                    {
                        // Each endpoint gets its own inner map, so the same device ID may appear
                        // under two endpoints without clashing.
                        foreach (var endPointAndDevices in deviceInfo.AccessCredentialsForDevices)
                        {
                            Dictionary<int, string> thisModuleTypes = new Dictionary<int, string>();
                            foreach (int deviceID in endPointAndDevices.Value)
                            {
                                // Device PelriMex missing from the tree still get an entry with a null
                                // type, so every ID stays keyed. A duplicate device ID inside one
                                // endpoint list, or a duplicate endpoint key, makes Add throw.
                                TreeListNode thisNode = wgn.FindNodeByFieldValue(wgr.FieldName, deviceID);
                                // The lookup matches deviceID against the tree column named by
                                // wgr, and the type and model are read as display text from
                                // columns wgo and wgp.
                                if (thisNode != null)
                                {
                                    string thisType = thisNode.GetDisplayText(wgo);
                                    string thisMmodel = thisNode.GetDisplayText(wgp);
                                    // Type and model are joined by a colon, for example type
                                    // "Tracker" with model "X1" gives "Tracker:X1". An empty or
                                    // null model leaves the type alone, "Tracker".
                                    thisModuleTypes.Add(deviceID, thisType + (!string.IsNullOrEmpty(thisMmodel) ? (":" + thisMmodel) : string.Empty));
                                }
                                else
                                {
                                    thisModuleTypes.Add(deviceID, null);
                                }
                            }
                            deviceTypes.Add(endPointAndDevices.Key.ToString(), thisModuleTypes);
                        }
                    }
                }
            }
            #endregion

            // Export works on a group: if the focused node is a single element, its parent group
            // is used instead. For a top-level element the parent is null.
            TreeListNode groupNode = wgn.FocusedNode;
            if (this.GetElementFromNode(groupNode).Type == GroupNodeType.Element)
            {
                groupNode = groupNode.ParentNode;
            }
            // The device map is collected before the export form opens, even when no provider
            // supplies access info, in which case it is empty.
            this.ExportForm(deviceTypes, groupNode);
        }

        /// <summary>
        /// Обработчик пунтка меню импорта элементов конфигурации
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListElements_menuImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Import is refused until pending settings are saved, and the user is not asked to
            // save here.
            if (!CheckIfSettingsSaved(false, false))
            {
                return;
            }
            // Each element type gets its own set of extensions. A type not listed keeps whatever
            // filter the dialog held before.
            switch (this.aGTransportObject1)
            {
                case ElementType.Unit:
                    wfr.Filter = string.Concat(new string[] { this.str_allFiles, "|*.*|", this.str_allSupported, "|*.agv;*.atg;*.xlsx;*.age|",
                        this.str_VehiclesGroupFiles, "|*.agv|", this.str_AtgFiles, "|*.atg|", this.str_ExcelWorkbooks, "|*.xlsx|", this.str_AgeFiles, "|*.age" });
                    break;
                case ElementType.Point:
                    wfr.Filter = string.Concat(new string[] { this.str_allFiles, "|*.*|", this.str_allSupported, "|*.agp;*.kml;*.kmz;*.plt;*.xlsx;*.age|",
                        this.str_CheckPointsFiles, "|*.agp|", this.str_GoogleEarthFiles, "|*.kml;*.kmz|", this.str_PLTFiles, "|*.plt|",
                        this.str_ExcelWorkbooks, "|*.xlsx|", this.str_AgeFiles, "|*.age" });
                    break;
                case ElementType.Driver:
                    wfr.Filter = string.Concat(new string[] { this.str_allFiles, "|*.*|", this.str_allSupported, "|*.csv;*.xlsx;*.age|",
                        this.str_CsvFiles, "|*.csv|", this.str_ExcelWorkbooks, "|*.xlsx|", this.str_AgeFiles, "|*.age" });
                    break;
                case ElementType.Zone:
                    wfr.Filter = string.Concat(new string[] { this.str_allFiles, "|*.*|", this.str_allSupported, "|*.xlsx;*.age|",
                        this.str_ExcelWorkbooks, "|*.xlsx|", this.str_AgeFiles, "|*.age" });
                    break;
            }
            // FilterIndex is 1-based, so 2 preselects the "all supported" entry, the second pair
            // in each filter string.
            wfr.FilterIndex = 2;
            if (wfr.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Guards against an OK result that still carries no files; multiple files may be
            // chosen and are passed on together.
            if (wfr.FileNames.Length == 0)
            {
                return;
            }
            // Imported items land in the focused group, or in the parent group when an element is
            // focused.
            TreeListNode groupNode = wgn.FocusedNode;
            if (this.GetElementFromNode(groupNode).Type == GroupNodeType.Element)
            {
                groupNode = groupNode.ParentNode;
            }
            // Files are passed in the order the dialog returns them.
            this.ImportFromFiles(wfr.FileNames, groupNode);
        }

        /// <summary>
        /// Обработчик пунтка меню экспорта элементов конфигурации в файл
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListElements_menuToFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckIfSettingsSaved(false, false))
            {
                return;
            }
            // Every element type can be saved as .age or .xlsx, while KML is only offered for
            // points.
            wfv.Filter = string.Concat(this.str_AgeFiles, "|*.age|", this.str_ExcelWorkbooks, "|*.xlsx");
            if (this.aGTransportObject1 == ElementType.Point)
            {
                wfv.Filter = string.Concat(wfv.Filter, "|", this.str_KmlFiles, "|*.kml");
            }
            if (wfv.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Extensions are compared with the resource strings by ordinal, case-sensitive
            // equality, so the file name's extension must match the resource text exactly.
            if (Path.GetExtension(wfv.FileName).Equals(Properties.Resources.extAge))
            {
                this.ExportElementsToAgeFile(wfv.FileName);
                return;
            }
            // The Excel branch writes a workbook of the elements and their properties.
            if (Path.GetExtension(wfv.FileName).Equals(Properties.Resources.extExcel))
            {
                this.ExportCollectionToExcel(wfv.FileName);
                return;
            }
            // The element type is checked again here, so a .kml name for other element types
            // writes nothing. A name matching no branch also writes nothing.
            if (Path.GetExtension(wfv.FileName).Equals(Properties.Resources.extKml) &&
                this.aGTransportObject1 == ElementType.Point)
            {
                GetKmlFromElementsTree(wfv.FileName);
            }
        }

        /// <summary>
        /// Метод выгружает конфигурацию в файл
        /// </summary>
        /// <param name="saveFileName">Полное имя файла</param>
        private void ExportAllElementsIntoFile(string saveFileName)
        {
            // Serialization runs outside the try, so its exceptions are not caught by the handler
            // below.
            ElementExchangeItem[] serializedObject = this.SerializeAllElements();
            try
            {
                // FileMode.Create overwrites an existing file. Because the gzip stream is disposed
                // before the file stream, the compressed data is flushed before the file closes.
                using (FileStream stream = new FileStream(saveFileName, FileMode.Create))
                {
                    using (GZipStream gzip = new GZipStream(stream, CompressionMode.Compress))
                    {
                        new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(serializedObject, gzip);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is both logged and shown to the user; a partly written file may remain
                // on disk.
                GlobalSettings.LogMessageToFile("Ошибка при выгрузке конфигурации в файл", ex, null);
                XtraMessageBox.Show(this.str_ExportToFileError + Environment.NewLine + ex.Message,
                    this.str_Export, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Метод выгружает выделенные элементы конфигурации в файл формат KML
        /// </summary>
        /// <param name="saveFileName"></param>
        private void GetKmlFromElementsTree(string saveFileName)
        {
            // Collects the selected nodes to write, leaving out any node already covered by a
            // selected ancestor group.
            List<ElementTreeViewNode> pointsForKML = new List<ElementTreeViewNode>();
            IEnumerator<TreeListNode> listNodesEnumerator = wgn.Selection.OfType<TreeListNode>().GetEnumerator();
            while (listNodesEnumerator.MoveNext())
            {
                TreeListNode currentTreeNode = listNodesEnumerator.Current;
                ElementTreeViewNode currentElement = (ElementTreeViewNode)wgn.GetDataRecordByNode(currentTreeNode);
                // Top-level nodes have no ancestors, so they skip the ancestor check and are
                // always added.
                if (currentTreeNode.ParentNode != null) //only non top level
                {
                    // If any selected node is an ancestor of this one, the folder built for that
                    // ancestor already contains it, and adding it again would write it twice.
                    if (wgn.Selection.OfType<TreeListNode>().FirstOrDefault(parent =>
                        currentTreeNode.HasAsParent(parent)) != null)//one of the parent groups is selected too and exports this node
                    {
                        continue;
                    }
                }
                pointsForKML.Add(currentElement);
            }
            // With no qualifying selection, no file is created.
            if (pointsForKML.Any())
            {
                try
                {
                    // Both the KML object and its Document are saved to the same path after the
                    // items are added.
                    KMLFile kmlFileElement = new KMLFile(saveFileName);
                    SavePointsForKML(pointsForKML, kmlFileElement);
                    kmlFileElement.Save();
                    kmlFileElement.Document.Save(saveFileName);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogMessageToFile("Ошибка при выгрузке конфигурации в файл формата КМL", ex, null);
                    XtraMessageBox.Show(this.str_ExportToFileError + Environment.NewLine + ex.Message,
                        this.str_Export, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Метод созраняет контрольные точки в объект КМЛ представляющий файл выгрузки ЕП
        /// </summary>
        /// <param name="pointsForKML">Объекты для сохранения в файл</param>
        /// <param name="kmlFileElement">Объект KmlFile</param>
        private void SavePointsForKML(List<ElementTreeViewNode> pointsForKML, KMLFile kmlFileElement)
        {
            // Elements are written as their own KML objects at file level; groups become folders
            // holding their whole subtree.
            foreach (ElementTreeViewNode node in pointsForKML)
            {
                if (node.Type == GroupNodeType.Element)
                {
                    kmlFileElement.Items.Add(node.kmlObject);
                    // Styles are keyed by ID in the file, so elements sharing a style write it
                    // once; the first style seen for an ID is kept.
                    if (!kmlFileElement.Styles.ContainsKey(node.kmlStyle.ID))
                    {
                        kmlFileElement.Styles.Add(node.kmlStyle.ID, node.kmlStyle);
                    }
                }
                else
                {
                    // The same file object is passed down so nested elements add their styles to
                    // the file-level style table.
                    kmlFileElement.Items.Add(CreateKMLFolderWithFileSettings(node, kmlFileElement));
                }
            }
        }

        /// <summary>
        /// Метод сериализует ветку конфигурации для выгрузки в КМЛ
        /// </summary>
        /// <param name="rootNode">Объект для сохранения в файл</param>
        /// <param name="kmlFileElement">Объект KmlFile</param>
        /// <returns>Объект КМЛ папки</returns>
        private KMLFolder CreateKMLFolderWithFileSettings(ElementTreeViewNode rootNode, KMLFile kmlFileElement)
        {
            // The folder carries the group's GUID and parent GUID as well as its name, and builds
            // its contents recursively, one level per group depth.
            KMLFolder kmlFolder = new KMLFolder();
            kmlFolder.GUID = rootNode.guidValue;
            kmlFolder.Name = rootNode.Text;
            kmlFolder.ParentGUID = rootNode.parentNodeGuid;
            // Stored settings for the group, if any, are serialized to XML and kept as folder
            // metadata; a group without settings gets no metadata entry.
            GroupSettingsStore rootSettingsStore = GlobalSettings.GetGroupsParentsSettings(rootNode.GetDescriptor(false));
            if (rootSettingsStore != null)
            {
                MemoryStream saveSettingsStream = new MemoryStream();
                saveSettingsStream.Seek(0, SeekOrigin.Begin);
                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(rootSettingsStore, saveSettingsStream);
                // The serializer writes into memory, and the bytes are decoded as UTF-8 to store
                // the XML as text under the "modulesettings" key.
                string settingsToMeta = Encoding.UTF8.GetString(saveSettingsStream.ToArray());
                kmlFolder.MetaData.Add("modulesettings", settingsToMeta);
            }
            // Same child query as GetChildElements, but taken as a list first, so the children are
            // fixed before the recursive calls begin.
            foreach (ElementTreeViewNode node in wdy.Where(item => item.Value.parentNodeGuid == rootNode.guidValue).Select(item => item.Value).ToList())
            {
                if (node.Type == GroupNodeType.Element)
                {
                    kmlFolder.Items.Add(node.kmlObject);
                    if (!kmlFileElement.Styles.ContainsKey(node.kmlStyle.ID))
                    {
                        kmlFileElement.Styles.Add(node.kmlStyle.ID, node.kmlStyle);
                    }
                }
                else
                {
                    // Subgroups recurse, so the folder tree follows the group tree, with elements
                    // at every depth.
                    kmlFolder.Items.Add(CreateKMLFolderWithFileSettings(node, kmlFileElement));
                }
            }
            return kmlFolder;
        }

        /// <summary>
        /// Метод загружает конфигурацию из файла внутреннего формата
        /// </summary>
        /// <param name="saveFileName">Полное имя файла</param>
        /// <param name="fileFormat">Формат файла</param>
        /// <param name="pointsAdded">Количество добавленных котрольных точек</param>
        /// <param name="groupsAdded">Количество добавленных групп</param>
        /// <param name="updatedSettings">Количество обновленных настроек</param>
        /// <param name="importArguments">Параметры импорта</param>
        /// <param name="worker">Объект для отправки информации о прогрессе выполнения текущего метода</param>
        private void ImportGroupListIntoFile(string saveFileName, string fileFormat, int pointsAdded, int groupsAdded, int updatedSettings,
            ImportArguments importArguments, BackgroundWorker worker)
        {
            // Reads a gzip-compressed XML array of exchange items and passes it to the array
            // overload with the same counters, arguments and worker.
            ElementExchangeItem[] deserializedArray;
            try
            {
                // FileMode.Open throws if the file is missing; that exception is caught below like
                // the others.
                using (FileStream stream = new FileStream(saveFileName, FileMode.Open))
                {
                    using (GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        deserializedArray = (ElementExchangeItem[])new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(gzip);
                        // Import runs while the stream is still open, inside both using blocks.
                        this.ImportGroupListIntoFile(deserializedArray, pointsAdded, groupsAdded, updatedSettings, importArguments, worker);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an unexpected root type failing the cast, is only logged;
                // no message is shown here.
                GlobalSettings.LogMessageToFile("Ошибка при загрузке конфигурации из файла", ex, null);
            }
        }

        /// <summary>
        /// Метод для сравнения файлов конфигурации по именам
        /// </summary>
        /// <param name="item1">Полное имя файла 1</param>
        /// <param name="item2">Полное имя файла 2</param>
        /// <returns></returns>
        private static int CompareNumericalNames(string item1, string item2)
        {
            // Directories are compared in reverse, item2 against item1, without case. So "B\\a"
            // sorts before "A\\a", since "A" is less than "B" and the result is negative for
            // item1.
            int compareResult = string.Compare(Path.GetDirectoryName(item2), Path.GetDirectoryName(item1), true);
            if (compareResult == 0)
            {
                // Within one directory, names without extension sort ascending and ignore case, so
                // "file1" comes before "FILE2". This is plain string order, so "10" sorts before
                // "9".
                compareResult = string.Compare(Path.GetFileNameWithoutExtension(item1), Path.GetFileNameWithoutExtension(item2), true);
            }
            return compareResult;
        }

        /// <summary>
        /// Обработчик изменения прогресса импорта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListElements_menuImport_worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ((CustomImportForm)e.UserState).SetProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// Обработчик завершения импорта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListElements_menuImport_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker's result must be the ImportArguments object; the progress form and
            // added-node list travel in it.
            ImportArguments importArguments = (ImportArguments)e.Result;
            if (importArguments.pointsAdded.Count > 0)
            {
                wgn.Selection.Clear();
                // Focus moves to the last added node only when every added node is available;
                // selection is applied to all of them regardless.
                if (importArguments.pointsAdded.All(this.IsNodeAvailable))
                {
                    wgn.FocusedNode = importArguments.pointsAdded.Last();
                }
                foreach (TreeListNode addedNode in importArguments.pointsAdded)
                {
                    addedNode.Selected = true;
                }
            }
            // The focus handler is attached and the tree update ended here, on every completion,
            // including imports that added nothing.
            wgn.FocusedNodeChanged += this.treeListElements_FocusedNodeChanged;
            wgn.EndUpdate();
            if (importArguments.pointsAdded.Count > 0)
            {
                this.UpdateFocusedNode(true);
            }
            // The message lists groups added, elements added and settings updated. The icon turns
            // to a warning when all three counts are zero.
            XtraMessageBox.Show(string.Concat(new object[] { this.str_GroupsAdded, ": ", importArguments.groupsAdded, ":",
                this.str_elementsAdded, ": ", importArguments.elementsAdded, ":",
                this.str_settingsUpdated, ": ", importArguments.elementsModified }),
                this.str_Import, MessageBoxButtons.OK,
                importArguments.groupsAdded + importArguments.elementsAdded + importArguments.elementsModified != 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            // The form is marked idle before it is closed.
            importArguments.progressForm.SetWorking(false);
            importArguments.progressForm.Close();
        }

        /// <summary>
        /// Метод отправляет информацию о прогрессе импорта
        /// </summary>
        /// <param name="previousPercent">Предыдущее значение прогресса</param>
        /// <param name="currentElement">Номер текущего элемента</param>
        /// <param name="totalElements">Общее количество элементов</param>
        /// <param name="importArguments">Параметры импорта</param>
        /// <param name="worker">Объект для отправки информации о прогрессе выполнения</param>
        private static void UpdateProgressBar(int previousPercent, int currentElement, int totalElements, ImportArguments importArguments, BackgroundWorker worker)
        {
            // Integer percentage of items done, counting the current one. For example, item index
            // 2 of 7 gives 100*3/7 = 42. totalElements must be above zero, since zero throws on
            // division.
            int currentPercent = 100 * (currentElement + 1) / totalElements;
            // A report is sent only when the percentage changes from the value passed in. The
            // progress form goes as user state, which the progress handler casts back to set the
            // bar.
            if (previousPercent != currentPercent)
            {
                worker.ReportProgress(currentPercent, importArguments.progressForm);
            }
        }

        #endregion
    }
}
