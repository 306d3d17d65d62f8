/*
 * Exports the selected groups or elements of the tree to .age, .xlsx or, for devices, .kml files,
 * and imports single KML records into the tree. The export handler saves the focused node's
 * settings, lets the user pick a file name, asks the factory for an exporter matching the
 * extension, feeds it either all element nodes or a selection reduced by a parent test, and writes
 * the returned bytes. Import works record by record: ImportKmlElement packs a record into an
 * ElementImportWorker, runs the tree build on the UI thread through Invoke, applies settings, and
 * adds counters and nodes to select in the shared HandlerThreadPrms. OnImportCompleted then
 * selects those nodes, reattaches the focus handler, ends the tree update and shows the totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using ZennoDor.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
namespace ZennoDor.UI
{
    /// <summary>
    /// схема группы.
    ///
    /// В ходе работы формы используются классы::
    ///
    /// - IObjectExporterFactoryUI для формирования файлов схемы.
    /// - BindingList<ElementTreeViewNode> для биндинга к списку групп и элементов.
    /// - SaveFileDialog для обеспечения выбора имени для сохранения файлов схемы.
    /// - TreeList для работы с деревом групп и элементов.
    /// </summary>
    public partial class ElementsForm:CustomSetupForm
    {
        /// <summary>
        /// Метод обработчик клика по кнопке сохранения файлов схемы групп или элементов.
        ///
        /// В процессе выполнения обработчика выполняется:
        ///
        /// 1. Сохраняем настройки выделенного узла; если это не удалось, выходим из обработчика.
        /// 2. Настраиваем фильтр диалога выбора имени файла; для приборов добавляется формат .kml.
        /// 3. Показываем диалог выбора имени файла для сохранения схемы.
        /// 4. В зависимости от выбранного формата файла получаем интерфейс IObjectExporterUI
        /// соотвествующего exporter-а.
        /// 5. Сохраняем возвращенные интерфейсом данные в файл по выбранному пути.
        /// </summary>
        /// <param name="sender">Текущий объект-отправитель.</param>
        /// <param name="e">Аргументы отправителя.</param>
        void ExportButtonClick(object sender, ItemClickEventArgs e)
        {
            // байтовый массив для данных, формируемых при экспорте в .age
            byte[] dataToWriteinFile = null;

            // сохраняем настройки выделенного узла, при неудаче выходим
            if (!SaveNodeSettings(elementTree.FocusedNode, false, false))
                return;

            // настраиваем диалог выбора имени файла для сохранения файла схемы
            saveDialog.Filter = str_AgeFiles + "|*.age|" + str_ExcelWorkbooks + "|*.xlsx";

            // The .kml filter is offered only for devices; the .kml branch below checks the type
            // again, so for other types a name ending in .kml writes nothing.
            if (SelectedElementType == ElementType.Device)
                saveDialog.Filter += "|" + str_KmlFiles + "|*.kml";

            // если нажато ОТМЕНА
            if (saveDialog.ShowDialog() != DialogResult.OK)
                return;

            // варианты сохранения по разным типам файлов
            if (saveDialog.FileName.EndsWith(@".age"))
            {
                // The .age exporter receives a copy of the whole elementNodes list, not the tree
                // selection.
                var exporter = exporterFactory.CreateExporterInstanceUI(SelectedElementType, ExportFormat.AGe,
                    AppBootstrap.Logger);

                // The hierarchy question is asked only for .age; answering No leaves the
                // exporter's default setting untouched.
                if (DevExpress.XtraEditors.XtraMessageBox.Show(str_ExportWithHierarhy, str_Export,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // выбрали сохранение с иерархией
                    var hierarchyExporter = exporter as IObjectExporterXLSX;

                    // The flag is set only when the exporter also implements IObjectExporterXLSX;
                    // otherwise the null-conditional call does nothing and the Yes answer has no
                    // effect.
                    hierarchyExporter?.SetFlagExportWithHierarchy(true);
                }

                // The exporter gets its own list, so adding or removing items in it does not
                // change elementNodes itself.
                dataToWriteinFile = exporter.Export(new List<ElementTreeViewNode>(elementNodes),
                    AppBootstrap.AppSettings, SelectedElementType);

                // запуск сохранения в файл
                WriteExportFile(dataToWriteinFile, saveDialog.FileName);
            }
            else if (saveDialog.FileName.EndsWith(@".xlsx"))
            {
                // получаем данные путем экспорта схемы из приложения в файл excel
                byte[] excelSchema = exporterFactory.CreateExporterInstanceUI(SelectedElementType,
                        ExportFormat.Excel, AppBootstrap.Logger)
                    .Export(CollectSelectedElements(), AppBootstrap.AppSettings, SelectedElementType);

                // запуск сохранения в файл
                WriteExportFile(excelSchema, saveDialog.FileName);
            }
            else if (saveDialog.FileName.EndsWith(@".kml") && SelectedElementType == ElementType.Device)
            {
                // получаем данные путем экспорта схемы из приложения в файл kml
                byte[] kmlSchema = exporterFactory.CreateExporterInstanceUI(SelectedElementType,
                        ExportFormat.KML, AppBootstrap.Logger)
                    .Export(CollectSelectedNodes(), AppBootstrap.AppSettings, SelectedElementType);

                // запуск сохранения в файл
                WriteExportFile(kmlSchema, saveDialog.FileName);
            }
        }

        /// <summary>
        /// Метод для записи данных exporter-а в файл.
        /// </summary>
        /// <param name="dataToWriteinFile">данные для записи в файл, полученные от exporter-а.</param>
        /// <param name="sPath">путь к файлу для сохранения.</param>
        void WriteExportFile(byte[] dataToWriteinFile, string sPath)
        {
            // Null data from an exporter is skipped without any message; any exception from the
            // write is logged and shown in a message box instead of leaving the click handler.
            try
            {
                // проверка на наличие данных и запись в файл
                if (dataToWriteinFile != null)
                {
                    dataToWriteinFile.Write(saveDialog.FileName, tryUAC: true);
                }
            }
            catch (Exception exc)
            {
                // Логируем ошибку и сообщаем пользователю.
                GlobalSettings.LogError("Schema Saving", exc);

                // The message puts the localized error text and the exception message on separate
                // lines.
                DevExpress.XtraEditors.XtraMessageBox.Show(str_ExportToFileError
                                                           + Environment.NewLine + exc.Message, str_Export,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Функция получения данных для экспорта в Excel.
        /// </summary>
        /// <returns>Список выбранных узлов схемы, родители которых не выбраны.</returns>
        List<ElementTreeViewNode> CollectSelectedElements()
        {
            ElementTreeViewNode tempTreeNode;
            var result = new List<ElementTreeViewNode>();
            foreach (TreeListNode selectedNode in elementTree.Selection)
            {
                // A new context is made for each selected node and holds that node as Target; its
                // IsChildOfTarget method is the predicate tested against the selection.
                var searchContext = new ExportSearchContext();
                searchContext.Target = selectedNode;

                // The bound data record is fetched before the test but added to the result only
                // when the test passes.
                tempTreeNode = (ElementTreeViewNode) elementTree.GetDataRecordByNode(searchContext.Target);

                // A root node is always kept; any other node is kept only when no selected node
                // matches the predicate. The scan runs over the whole selection for every selected
                // node, so 100 selected nodes mean up to 10,000 predicate calls.
                if (searchContext.Target.ParentNode == null
                 || elementTree.Selection.OfType<TreeListNode>()
                                .FirstOrDefault(searchContext.IsChildOfTarget) == null)
                {
                    result.Add(tempTreeNode);
                }
            }

            // Order follows elementTree.Selection; an empty selection yields an empty list, which
            // is still passed to the Excel exporter.
            return result;
        }

        /// <summary>
        /// Функция получения данных для картографического представления схемы.
        /// </summary>
        /// <returns>Список узлов схемы для картографического представления.</returns>
        List<ElementTreeViewNode> CollectSelectedNodes()
        {
            ElementTreeViewNode tempTreeNode;

            var result = new List<ElementTreeViewNode>();

            foreach (TreeListNode selectedNode in elementTree.Selection)
            {
                // Same filter as CollectSelectedElements, but the node is held in Parent and
                // IsChildOfParentNode is the predicate; the result feeds the KML exporter.
                var searchContext = new NodeSearchContext();
                searchContext.Parent = selectedNode;

                tempTreeNode = (ElementTreeViewNode) elementTree.GetDataRecordByNode(searchContext.Parent);

                // добавляем узел, если у него нет родителя или родитель не выбран
                if ((searchContext.Parent.ParentNode == null) ||
                    (elementTree.Selection.OfType<TreeListNode>()
                                 .FirstOrDefault(searchContext.IsChildOfParentNode) == null))
                {
                    result.Add(tempTreeNode);
                }
            }

            return result;
        }

        #region Import elements

        /// <summary>
        /// Imports one KML record: copies the inputs into a worker, derives two colours and a scale
        /// value from record fields, normalizes the settings key, builds or finds the node on the
        /// UI thread, applies imported settings, updates the counters in e and returns the ID of
        /// the element node that received the settings.
        /// </summary>
        Guid ImportKmlElement(HandlerThreadPrms e, Dictionary<string, string> dicData, string sPathInCollection,
                                    Dictionary<string, string> dicFieldNames, string sFieldID, string sFieldName,
                                    string sFieldParentID, string sFieldType, int iIsPicture, double dMinValue,
                                    double dMaxValue, double dStepValue, List<List<KML.KMLSinglePoint>> lVertices, List<List<KML.KMLSinglePoint>> lPoints,
                                    int lOpacity, Dictionary<string, KML.KMLStyle> dicKMLStyles, string sFormatColor)
        {
            ElementTreeViewNode NodeForUpdatesSettng;
            string           sBitmap, sOpacity, sStepValue;
            bool             bAdded = false, bFlagSettingUpdated;

            // The worker carries every input and output of the build step; its fields are filled
            // here and read back after Invoke returns.
            var worker = new ElementImportWorker();
            worker.Owner = this;
            worker.Parameters = e;
            worker.Properties = dicData;
            worker.Title = sPathInCollection;
            worker.Count = iIsPicture;
            worker.MaxX = dMinValue;
            worker.MinY = dMaxValue;
            worker.MaxY = dStepValue;
            worker.PrimaryPaths = lVertices;
            worker.SecondaryPaths = lPoints;
            worker.Index = lOpacity;
            worker.Styles = dicKMLStyles;
            worker.StyleName = sFormatColor;

            // If the ID field is absent, TryGetValue leaves worker.Name null and the rename
            // further down is skipped.
            worker.Properties.TryGetValue(sFieldID, out worker.Name);

            // Default first colour, kept when the field name is null, the value is missing or it
            // is not an integer.
            worker.PrimaryColor = Color.FromArgb(253, 240, 191);

            if (sFieldName != null)
                if (worker.Properties.TryGetValue(sFieldName, out sBitmap))
                    if (int.TryParse(sBitmap, out var intColor))
                        if (worker.StyleName == "ARGB")
                            worker.PrimaryColor = Color.FromArgb((intColor >> 24) & 255, intColor & 255, (intColor >> 8) & 255, (intColor >> 16) & 255);
                        else
                            worker.PrimaryColor = Color.FromArgb(intColor & 255, (intColor >> 8) & 255, (intColor >> 16) & 255);


            // Default second colour, kept when its field is absent or not an integer.
            worker.SecondaryColor = Color.FromArgb(253, 240, 191);

            if (sFieldParentID != null)
                if (worker.Properties.TryGetValue(sFieldParentID, out sOpacity))
                    if (int.TryParse(sOpacity, out var intOpacity))
                    {
                        // Color.FromArgb(int) reads the value as ARGB, then red and blue are
                        // swapped and alpha 0 becomes 255. For 255 the first step gives A=0,
                        // B=255; the second gives an opaque pure red.
                        worker.SecondaryColor = Color.FromArgb(intOpacity);
                        worker.SecondaryColor = Color.FromArgb(worker.SecondaryColor.A != 0 ? worker.SecondaryColor.A : 255,
                            worker.SecondaryColor.B, worker.SecondaryColor.G, worker.SecondaryColor.R);
                    }


            // MinX defaults to 1; double.TryParse uses the current culture, so a value such as
            // "1.5" fails where the decimal separator is a comma and the default stays.
            worker.MinX = 1d;

            if (sFieldType != null)
                if (worker.Properties.TryGetValue(sFieldType, out sStepValue))
                    if (double.TryParse(sStepValue, out var dblStepValue))
                        worker.MinX = dblStepValue;


            // Outputs of the build step; they start cleared and are set by the Run method called
            // below.
            worker.HasNewElements = false;
            worker.Description = null;
            worker.HasNewGroups = false;
            worker.HasErrors = false;

            // CommonSettings wins when present; for ELEMENT records it is deserialized and turned
            // back into text with ToString. A record with only Settings has that entry moved to
            // CommonSettings, so the later settings pass sees a single key.
            if (worker.Properties.ContainsKey("CommonSettings"))
            {
                worker.Description = worker.Properties["CommonSettings"];

                if (worker.StyleName == "ELEMENT")
                    worker.Description = ZennoDor.Extenders.GlobalSettingsExtenders.DeserializeSettings(worker.Description).ToString();
            }
            else if (worker.Properties.ContainsKey("Settings"))
            {
                worker.Description = worker.Properties["Settings"];
                worker.Properties.Remove("Settings");
                worker.Properties["CommonSettings"] = worker.Description;
            }


            worker.Result = null;

            // ELEMENT records that name a Group go through RunBuildWithParent, all others through
            // RunBuildWithStyle. Invoke blocks until the build ends, so Result and the flags are
            // ready on the next lines.
            if (worker.StyleName == "ELEMENT" && worker.Properties.ContainsKey("Group"))
                this.Invoke(new Action(worker.RunBuildWithParent));
            else
                this.Invoke(new Action(worker.RunBuildWithStyle));


            // bAdded later makes the parent of the built node part of the final selection.
            if (worker.HasNewElements)
            {
                e.newGroupsCount++;
                bAdded = true;
            }

            if (worker.HasNewGroups)
                e.newElementsCount++;


            bool bSettingAdded = false;

            if (dicFieldNames != null)
            {
                // When dicFieldNames is given it is applied to the element node of the parent with
                // 0 as the count argument; the out flag from this call is overwritten by the next
                // ApplyImportedSettings call.
                if (ApplyImportedSettings(GetElementNode(worker.Result.ParentNode), worker.StyleName, dicFieldNames, 0, true, out bSettingAdded))
                {
                    e.settingsUpdatesCount++;
                    bAdded = true;
                }
            }


            bool bSettingUpdated = false;

            // bFlagSettingUpdated decides whether the node itself is selected after import; it
            // starts as HasNewGroups.
            bFlagSettingUpdated = worker.HasNewGroups;

            NodeForUpdatesSettng = GetElementNode(worker.Result);

            // copySettings is called before the name and settings of the node are changed.
            NodeForUpdatesSettng.copySettings();

            // The file name replaces the current one only when HasNewGroups is false and the name
            // is non-blank and different.
            if (!worker.HasNewGroups)
            {
                if (!string.IsNullOrWhiteSpace(worker.Name) && NodeForUpdatesSettng.Name != worker.Name)
                {
                    bSettingUpdated = bFlagSettingUpdated = true;
                    NodeForUpdatesSettng.Name = worker.Name;
                }
            }

            // When a setting was added, not only changed, the element number is reloaded and the
            // parents are notified that their child collection changed.
            if (ApplyImportedSettings(NodeForUpdatesSettng, worker.StyleName, worker.Properties, worker.Count, true, out bSettingAdded))
            {
                bSettingUpdated = bFlagSettingUpdated = true;
                
                if (bSettingAdded)
                {
                    LoadElementNumber(NodeForUpdatesSettng);
                    NotifyParentsForChangesInChildCollection(NodeForUpdatesSettng);
                }
            }

            // The non-short-circuit | evaluates both sides; a record that set HasErrors is still
            // counted as a settings update.
            if (bSettingUpdated | worker.HasErrors)
            {
                e.settingsUpdatesCount++;
            }

            // Parent and node are added separately, so both may end up in selectedNodes for one
            // record.
            if (bAdded)
                e.selectedNodes.Add(worker.Result.ParentNode);

            if (bFlagSettingUpdated)
                e.selectedNodes.Add(worker.Result);

            return NodeForUpdatesSettng.ID;
        }

        /// <summary>
        /// UserState carries the import form, whose SetProgress receives each reported percentage.
        /// </summary>
        private void OnImportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ((CustomImportForm)e.UserState).SetProgress(e.ProgressPercentage);
        }
        private void OnImportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var bgWorker = (BackgroundWorkerWithToken)sender;
            var handlerResult = (HandlerThreadPrms)e.Result;
            // If the import selected nothing, the current selection and focus are left unchanged.
            if (handlerResult.selectedNodes.Count > 0)
            {
                elementTree.Selection.Clear();

                // Focus moves to the last collected node only when IsNotFocusedNode holds for
                // every collected node.
                if (handlerResult.selectedNodes.All(IsNotFocusedNode))
                {
                    elementTree.FocusedNode = handlerResult.selectedNodes.Last();
                }

                foreach (var node in handlerResult.selectedNodes)
                    node.Selected = true;
            }


            // The focus handler is attached only after focus and selection have been set above.
            elementTree.FocusedNodeChanged += OnFocusedNodeChanged;

            // Ends the tree's update batch so it redraws with the imported nodes and the new
            // selection.
            elementTree.EndUpdate();

            // The filter is reapplied only when some nodes were selected.
            if (handlerResult.selectedNodes.Count > 0)
                FilterOptionsTree(true);

            // Show blocks until the user closes the box; the warning icon is used only when all
            // three counters are zero.
            DevExpress.XtraEditors.XtraMessageBox.Show(str_GroupsAdded + @": " + handlerResult.newGroupsCount + ", " +
                                                       str_elementsAdded + @": " + handlerResult.newElementsCount + ", " +
                                                       str_settingsUpdated + @": " + handlerResult.settingsUpdatesCount,
                str_Import, MessageBoxButtons.OK,
                (handlerResult.newGroupsCount + handlerResult.newElementsCount + handlerResult.settingsUpdatesCount == 0 ?
                 MessageBoxIcon.Warning : MessageBoxIcon.Information));

            // The import form is told the thread has stopped and then closed, both after the
            // summary box is dismissed.
            handlerResult.elementsImportFilesForm.SetThreadWorking(false);

            // Закрываем окно.
            handlerResult.elementsImportFilesForm.Close();
        }

        #endregion
    }
}
