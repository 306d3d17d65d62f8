/*
 * Moves translatable attribute values of the element tree to and from an Excel workbook through
 * ClosedXML. Export walks the tree depth first and writes one row for each node and attribute: the
 * node path, the attribute name, the current value and the NodeElementOld value. Import reads a
 * sheet whose header row names its columns. It queues the translations by attribute and node path,
 * then walks the tree in the same depth-first order and writes each dequeued value onto the node's
 * NodeElementOld. Both directions use translatableKeys to decide which attributes take part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Classes;
using ClosedXML.Excel;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraEditors;
using DryIoc;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Выгрузка схемы
        /// </summary>
        private void WriteTreeToSheet(IXLWorksheet worksheet, IEnumerable nodes, ref int num)
        {
            // Rows are written in depth-first order. Because num is passed by ref, every recursive
            // call continues on the next free row, and on return num points one past the last row
            // written.
            foreach (var _node in nodes)
            {
                TreeNode node = (TreeNode)_node;
                if (node == null) continue;
                NodeTag sTreeview = (NodeTag)node.Tag;

                // Only columns listed in both columnEntries and translatableKeys are exported.
                foreach (BindingEntry _columnInfo in columnEntries)
                {
                    if (!translatableKeys.Contains(_columnInfo.ColumnName)) continue;

                    //попытка извлечь первичные данные из схемы
                    XmlAttribute attr = sTreeview.NodeElement.GetAttributeNode(_columnInfo.ColumnName);
                    XmlAttribute attrOld = sTreeview.NodeElementOld.GetAttributeNode(_columnInfo.ColumnName);
                    string decodedValue = attr?.Value;
                    string decodedValueOld = attrOld?.Value;

                    //попытка извлечь первичные данные из базовой схемы
                    if (decodedValue != null && translationDocument != null)
                    {
                        // When a base document is loaded, the attribute at the same XPath there
                        // replaces the NodeElement value, but only if it is not blank; otherwise
                        // the NodeElement value is kept.
                        if (translationDocument.SelectSingleNode(attr.getAttributeXPath()) is XmlAttribute xa)
                        {
                            if (!string.IsNullOrWhiteSpace(xa.Value))
                            {
                                decodedValue = xa.Value;
                            }
                        }
                    }

                    // The skip test looks only at the two attributes on the node itself. A pair
                    // that is blank on both elements is left out even when the base document holds
                    // a value for it.
                    if (string.IsNullOrWhiteSpace(attr?.Value) && string.IsNullOrWhiteSpace(attrOld?.Value)) continue;

                    worksheet.Cell(num, 1).Value = node.FullPath;//имя
                    worksheet.Cell(num, 2).Value = _columnInfo.ColumnName;//атрибут
                    worksheet.Cell(num, 3).Value = decodedValue;//первичное значение
                    // Column 4 holds the NodeElementOld value, which is the same attribute that
                    // import later overwrites.
                    worksheet.Cell(num, 4).Value = decodedValueOld;
                    
                    num++;
                }

                if (node.Nodes.Count > 0)
                {
                    WriteTreeToSheet(worksheet, node.Nodes, ref num);
                }
            }
        }

        /// <summary>
        /// Импорт схемы
        /// </summary>
        private void ImportWorkbook(object sender, EventArgs e)
        {
            openFileDialog.Filter = str_ExcelWorkbooks + ResourceStrings.Decrypt("", 58668);
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;
            // The translation column is the one whose header equals the current locale name,
            // compared without regard to case, so the sheet must carry that header.
            string locale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale;
            // Nothing is read when the tree has no nodes, because translations are matched against
            // node paths.
            if (ElementTree == null || ElementTree.Nodes.Count == 0) return;

            try
            {
                XLWorkbook workbook = new XLWorkbook(openFileDialog.FileName);
                XLWorkbook wb = workbook;
                // Only the first worksheet is read.
                IXLWorksheet worksheet = wb.Worksheets.Any() ? wb.Worksheet(1) : null;
                if (worksheet == null) return;

                // The first used row is taken as the header. Headers are matched without regard to
                // case, and when a header repeats, the later column wins for Name, the locale and
                // Attribute.
                IXLRow importationTable = worksheet.FirstRowUsed();
                Dictionary<string, int> importColumns = new Dictionary<string, int>();

                int colNameId = 0, colAttrId = 0, colTranslatedId = 0;

                foreach (var _cell in importationTable.Cells())
                {
                    string headerString = Convert.ToString(_cell.Value);
                    if (string.IsNullOrWhiteSpace(headerString)) continue;

                    int columnNumber = _cell.WorksheetColumn().ColumnNumber();
                    //идентификация столбцов в шаблоне
                    if (string.Compare(headerString, "Name", true) == 0)//имя
                    {
                        colNameId = columnNumber;
                    }
                    else if (string.Compare(headerString, locale, true) == 0)
                    {
                        colTranslatedId = columnNumber;
                    }
                    else if (string.Compare(headerString, "Attribute", true) == 0)//атрибуты объектов
                    {
                        colAttrId = columnNumber;
                    }

                    if (!importColumns.ContainsKey(headerString))
                    {
                        importColumns.Add(headerString, columnNumber);
                    }
                }


                // A file without a Name or locale header is rejected with a warning, and the tree
                // is left unchanged.
                if (colNameId == 0)
                {
                    XtraMessageBox.Show(
                        str_IncorrectStruct,
                        str_ErrorImport,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    GlobalSettings.LogError("Неправильная структура файла выгрузки (не найден столбец \"Name\").");
                    return;
                }
                
                if (colTranslatedId == 0)
                {
                    XtraMessageBox.Show(
                        str_MissingColumnTranslate,
                        str_ErrorImport,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    GlobalSettings.LogError($"Неправильная структура файла выгрузки (не найден столбец \"{str_ExcelWorkbooks}\").");
                    return;
                }

                // The outer key is the attribute name and the inner key is the node FullPath; each
                // queue keeps its translations in sheet order. Only attributes in translatableKeys
                // get an entry, so rows naming any other attribute are dropped by the TryGetValue
                // below.
                Dictionary<string, Dictionary<string, Queue<string>>> translated = new Dictionary<string, Dictionary<string, Queue<string>>>();

                foreach (var _columnInfo in translatableKeys)
                {
                    translated.Add(_columnInfo, new Dictionary<string, Queue<string>>());
                }

                //загрузка переводов
                var rows = worksheet.RowsUsed();
                // Worksheet row 1 is skipped as the header. Rows missing a name, a translation or
                // an attribute are ignored.
                foreach (IXLRow row in rows.Where(r => r.RowNumber() != 1))
                {
                    string name = row.Cell(colNameId).GetString();
                    string translation = row.Cell(colTranslatedId).GetString();
                    string attr = row.Cell(colAttrId).GetString();

                    if (string.IsNullOrWhiteSpace(name)) continue;

                    if (string.IsNullOrWhiteSpace(translation)) continue;

                    if (string.IsNullOrWhiteSpace(attr)) continue;

                    if (!translated.TryGetValue(attr, out var attrDict)) continue;

                    // Two sibling nodes with the same text share one FullPath. For example, two
                    // rows with path P and attribute A give P a queue of two, and
                    // ApplyTranslations hands the first value to the first such node it meets and
                    // the second value to the next.
                    if (!attrDict.ContainsKey(name))
                    {
                        var q = new Queue<string>();
                        q.Enqueue(translation);
                        attrDict.Add(name, q);
                    }
                    else
                    {
                        attrDict[name].Enqueue(translation);
                    }
                }

                // Translation starts at the children of the first root node, so that root never
                // receives a value.
                TreeNode root = ElementTree.Nodes[0];
                ApplyTranslations(root.Nodes, translated);
                // CreateButton is enabled only after a complete import. Any exception goes to the
                // catch below, which only logs, so the button keeps its previous state.
                CreateButton.Enabled = true;
            }
            catch (Exception exc)
            {
                GlobalSettings.LogError("Ошибка импорта структуры сущностей", exc);
            }
        }

        /// <summary>
        /// Импорт схемы
        /// </summary>
        private void ApplyTranslations(IEnumerable nodes, Dictionary<string, Dictionary<string, Queue<string>>> translated)
        {
            string translatedValue;

            // The tree is walked in the same depth-first order as the export, so duplicate paths
            // consume their queued values in matching order. Values are written to NodeElementOld
            // only; NodeElement is untouched.
            foreach (var _node in nodes)
            {
                TreeNode node = (TreeNode)_node;
                if (node == null) continue;
                NodeTag sTreeview = (NodeTag)node.Tag;

                foreach (string _attr in translatableKeys)
                {
                    if (!translated.TryGetValue(_attr, out var byName)) continue;

                    // A node whose path has no queue, or whose queue is already used up, keeps its
                    // current value. Extra rows for a path beyond the number of nodes sharing it
                    // are never used.
                    if (!byName.ContainsKey(node.FullPath) || byName[node.FullPath].Count <= 0)
                        continue;

                    translatedValue = byName[node.FullPath].Dequeue();
                    sTreeview.NodeElementOld.SetAttribute(_attr, translatedValue);
                    // ApplyImageIndexes runs after each attribute that is set, and again on a
                    // parent once its children are processed, so the parent's image reflects
                    // changes in its subtree.
                    ApplyImageIndexes(node);
                }

                if (node.Nodes.Count > 0)
                {
                    ApplyTranslations(node.Nodes, translated);
                    ApplyImageIndexes(node);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is released before the base form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
