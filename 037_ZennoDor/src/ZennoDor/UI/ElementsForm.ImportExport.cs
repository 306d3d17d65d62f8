/*
 * Handles the import and export toolbar actions of the elements tree form. Import first runs
 * ApplyNodeSettings on the focused node. It then builds file-dialog filters for the current
 * ElementType, resolves a target group node and passes the chosen files to ShowImportDialogs.
 * Export picks an exporter from objectExporterFactory by the saved file's ending: xlsx gets every
 * element node, while age and kml get the top-most selected nodes gathered by the two collector
 * methods. The resulting bytes go through WriteExportFile, which logs and reports write failures
 * instead of throwing them.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Controls;
using ZennoDor.Controls.Elements;
using ZennoDor.UI.SchemesGeneration;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        #region Events handlers

        //Событие перед нажатием кнопки импорта
        private void OnImportItemClick(object sender, ItemClickEventArgs e)
        {
            // Получаем родительский узел для нового элемента.
            TreeListNode targetTLN;
            // Import stops here, before any dialog is shown, when ApplyNodeSettings on the focused
            // node returns false.
            if(!this.ApplyNodeSettings(elementTree.FocusedNode, false, false))
            {
                return;
            }

            // Если узел выбрали то установим фильтры в файловом диалоге и откроем его
            switch(this.ElementType)
            {
                // --- Для всего, что может группироваться применяем следующие расширения
                case ElementType.Vehicle:
                    // Each filter string is a chain of description|pattern pairs joined with '|',
                    // and the order here decides what FilterIndex points at. An ElementType with
                    // no case leaves the dialog's previous Filter untouched.
                    this.openDialog.Filter = this.str_allFiles + "|" +
                                             this.str_allSupported + "|" +
                                             this.str_VehiclesGroupFiles + "|" +
                                             this.str_AtgFiles + "|" +
                                             this.str_ExcelWorkbooks + "|" +
                                             this.str_AgeFiles + "|" +
                                             this.str_WlpFiles + "|" +
                                             this.str_WlpArchives;
                    break;
                case ElementType.CheckPoint:
                    this.openDialog.Filter = this.str_allFiles + "|" +
                                             this.str_allSupported + "|" +
                                             this.str_CheckPointsFiles + "|" +
                                             this.str_GoogleEarthFiles + "|" +
                                             this.str_PLTFiles + "|" +
                                             this.str_ExcelWorkbooks + "|" +
                                             this.str_AgeFiles;
                    break;
                case ElementType.FormulaDistance:
                    this.openDialog.Filter = this.str_allFiles + "|" +
                                             this.str_allSupported + "|" +
                                             this.str_CsvFiles + "|" +
                                             this.str_ExcelWorkbooks + "|" +
                                             this.str_AgeFiles + "|" +
                                             this.str_WlpFiles + "|" +
                                             this.str_WlpArchives + "|" +
                                             this.str_DDDFiles;
                    break;
                case ElementType.FormulaTime:
                    this.openDialog.Filter = this.str_allFiles + "|" +
                                             this.str_allSupported + "|" +
                                             this.str_ExcelWorkbooks + "|" +
                                             this.str_AgeFiles + "|" +
                                             this.str_WlpFiles + "|" +
                                             this.str_WlpArchives;
                    break;
            }

            // FilterIndex is 1-based, so 2 preselects the second entry, str_allSupported, in every
            // case above.
            this.openDialog.FilterIndex = 2;

            // Если пользователь ничего не выбрал
            if(this.openDialog.ShowDialog() != DialogResult.OK || this.openDialog.FileNames.Length == 0)
            {
                return;
            }

            // The focused node is read again after the dialog closes. A node whose element is not
            // GROUPED is replaced by its parent, so importing while an ordinary element is focused
            // puts the files into the group that contains it.
            targetTLN = this.elementTree.FocusedNode;

            // Если выбранный элемент не является группой устройств
            if(this.GetElementNode(targetTLN).Type != GroupNodeType.GROUPED)
            {
                // То переходим к родителю
                targetTLN = targetTLN.ParentNode;
            }

            // All selected file names are passed in one call, together with the resolved group
            // node as the target.
            this.ShowImportDialogs(this.openDialog.FileNames, targetTLN);
        }
        //Событие нажатия кнопки экспорта
        private void OnExportItemClick(object sender, ItemClickEventArgs e)
        {
            byte[] filedata;
            // Export, like import, is abandoned when ApplyNodeSettings on the focused node returns
            // false.
            if(!this.ApplyNodeSettings(this.elementTree.FocusedNode, false, false))
            {
                return;
            }

            // Only age and xlsx entries are offered, plus kml for check points. The branch below
            // is chosen by the file name's ending, not by FilterIndex.
            this.saveDialog.Filter = this.str_AgeFiles + "|" +
                                     this.str_ExcelWorkbooks + "|";
            // Для контрольных точек добавляем kml
            if(this.ElementType == ElementType.CheckPoint)
            {
                this.saveDialog.Filter += this.str_KmlFiles + "|";
            }

            if(this.saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // EndsWith here is case-sensitive, so a name with another ending or with different
            // casing matches no branch, and nothing is written.
            if(this.saveDialog.FileName.EndsWith(".xlsx"))
            {
                // The xlsx export ignores the tree selection and passes a new list holding every
                // node in elementNodes.
                IObjectExporterUI exporter = this.objectExporterFactory.CreateExporterInstanceUI(this.ElementType, ExportFormat.XlsxFile, AppBootstrap.Logger);
                // Answering Yes sets the hierarchy flag only when the exporter also implements
                // IObjectExporterXLSX. Otherwise the cast yields null and the call is skipped.
                if(XtraMessageBox.Show(this.str_ExportWithHierarhy, this.str_Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    (exporter as IObjectExporterXLSX)?.SetFlagExportWithHierarchy(true);
                }
                filedata = exporter.Export(new List<ElementTreeViewNode>(this.elementNodes), AppBootstrap.Settings, this.ElementType);

                this.WriteExportFile(filedata, saveDialog.FileName);
            }
            else if(this.saveDialog.FileName.EndsWith(".age"))
            {
                // The age export sends only the top-most selected records returned by
                // CollectSelectedSubElements.
                filedata = this.objectExporterFactory.CreateExporterInstanceUI(this.ElementType, ExportFormat.AgeFile, AppBootstrap.Logger).Export(this.CollectSelectedSubElements(), AppBootstrap.Settings, this.ElementType);
                this.WriteExportFile(filedata, this.saveDialog.FileName);
            }
            else if(this.saveDialog.FileName.EndsWith(".kml") && this.ElementType == ElementType.CheckPoint)
            {
                // kml is accepted only for check points, matching the filter entry added above.
                filedata = this.objectExporterFactory.CreateExporterInstanceUI(this.ElementType, ExportFormat.Kml, AppBootstrap.Logger).Export(this.CollectSelectedElements(), AppBootstrap.Settings, this.ElementType);
                this.WriteExportFile(filedata, this.saveDialog.FileName);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Null data from an exporter is skipped without a message. Any exception while writing is
        /// logged through GlobalSettings.LogError and shown to the user with its message, so the
        /// export handler never receives it.
        /// </summary>
        private void WriteExportFile(byte[] data, String path)
        {
            try
            {
                if(data != null)
                {
                    FileExtenders.Write(data, this.saveDialog.FileName, true);
                }
            }
            catch(Exception ex)
            {
                GlobalSettings.LogError("Запись данных в файл", ex);
                XtraMessageBox.Show(String.Concat(this.str_ExportToFileError, Environment.NewLine, ex.Message), this.str_Export, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the selected records in selection order. A selected node is kept when it is a
        /// root or when its direct parent is not selected. Example: selecting group G and its child
        /// V gives [G], and selecting only V gives [V]. Only the direct parent is checked, so with
        /// a selected grandparent and an unselected parent, the grandchild is still added.
        /// </summary>
        private List<ElementTreeViewNode> CollectSelectedElements()
        {
            // Перебираем выделенные в дереве записи
            List<ElementTreeViewNode> list = new List<ElementTreeViewNode>();
            foreach(TreeListNode node in this.elementTree.Selection)
            {
                ElementTreeViewNode dataRec = (ElementTreeViewNode)this.elementTree.GetDataRecordByNode(node);
                // Если это корневая нода, сразу добавляем и переходим к следующему
                if(node.ParentNode == null)
                {
                    list.Add(dataRec);
                    continue;
                }

                // Если у ноды есть родитель и он не выделен, то добавляем устройство в список
                if(this.elementTree.Selection.OfType<TreeListNode>().FirstOrDefault(n => n == node.ParentNode) == null)
                {
                    // A node whose parent is also selected is left out, because that parent's
                    // entry already stands for it. The parent test scans the whole selection for
                    // every node, so the cost grows with the square of the selection size.
                    list.Add(dataRec);
                }
            }

            return list;
        }

        /// <summary>
        /// Applies the same rule as CollectSelectedElements: roots, and nodes whose direct parent
        /// is not selected, are returned in selection order.
        /// </summary>
        private List<ElementTreeViewNode> CollectSelectedSubElements()
        {
            // Перебираем выделенные в дереве записи
            List<ElementTreeViewNode> list = new List<ElementTreeViewNode>();
            foreach(TreeListNode node in this.elementTree.Selection)
            {
                ElementTreeViewNode dataRec = (ElementTreeViewNode)this.elementTree.GetDataRecordByNode(node);
                // Если это корневая нода, сразу добавляем и переходим к следующему
                if(node.ParentNode == null)
                {
                    list.Add(dataRec);
                    continue;
                }

                // Если у ноды есть родитель и он не выделен, то добавляем устройство в список
                if(this.elementTree.Selection.OfType<TreeListNode>().FirstOrDefault(n => n == node.ParentNode) == null)
                {
                    // Nodes under a selected parent are skipped here, so the list holds no record
                    // together with its direct child.
                    list.Add(dataRec);
                }
            }

            return list;
        }

        #endregion

    }
}
