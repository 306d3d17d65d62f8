/*
 * Moves translatable attribute text between the form's node tree and an Excel workbook through
 * ClosedXML. ExportToExcel writes a header row, then calls WriteNodeRows, which walks the chosen
 * subtree depth first and writes one row per node and translatable attribute, advancing a shared
 * row counter by reference. ImportFromExcel reads the first worksheet, finds its columns by header
 * text and groups translations into queues per culture and key. It hands them to
 * ApplyTranslations, which walks the tree again and writes the dequeued values onto each node's
 * target element. Both walks filter by addedControlNames, and import enables saveButton only after
 * the tree has been updated.
 */
using GarraTix;
using ClosedXML.Excel;
using GarraTix.Extenders;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using ZennoDor.Classes;
using DryIoc;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        #region PrivateMethods

        /// <summary>
        /// Метод обработки клика на кнопке создания Excel файла для перевода
        /// </summary>
        private void ExportToExcel(object sender, EventArgs e)
        {
            IXLWorksheet xlWorksheet = null;
            // num is the current 1-based worksheet row, and the header goes in row 1.
            int num = 1;
            List<TreeNode> list = new List<TreeNode>();
            // A selected node exports only its own subtree; with no selection the tree must have
            // exactly one root, otherwise the method returns without any message.
            if (nodeTree.SelectedNode != null)
            {
                list.Add(nodeTree.SelectedNode);
            }
            else
            {
                if (nodeTree.Nodes.Count != 1)
                {
                    return;
                }
                list.Add(nodeTree.Nodes[0]);
            }
            exportDialog.Filter = str_ExcelWorkbooks + ResourceStrings.DecryptString("", 59906);
            if (exportDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                XLWorkbook xLWorkbook = new XLWorkbook();
                xlWorksheet = xLWorkbook.Worksheets.Add(ResourceStrings.DecryptString("", 57436));
                // Maps header text to column number. Columns 1 and 2 later receive the node path
                // and attribute name, and columns 3 and 4 the source text and the target value.
                // The fourth header uses the same resource string as the sheet name.
                Dictionary<string, int> dictionary = new Dictionary<string, int>
                {
                    { ResourceStrings.DecryptString("", 60707), 1 },
                    { ResourceStrings.DecryptString("", 59588), 2 },
                    { ResourceStrings.DecryptString("", 62787), 3 },
                    { ResourceStrings.DecryptString("", 57436), 4 }
                };

                foreach (KeyValuePair<string, int> item in dictionary)
                {
                    xlWorksheet.Cell(num, item.Value).Value = item.Key;
                }

                // Data rows start at row 2, just below the header.
                num++;

                WriteNodeRows(xlWorksheet, list, ref num);

                // The hidden columns still hold their values and are saved with the file.
                xlWorksheet.Columns(1, 2).Hide();

                // Styling applies only to non-empty cells of the header row.
                var headerCells = xlWorksheet.FirstRowUsed().CellsUsed();
                headerCells.Style.Fill.BackgroundColor = XLColor.LightGray;
                headerCells.Style.Font.Bold = true;
                headerCells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                xlWorksheet.SheetView.FreezeRows(1);

                // RangeUsed spans the header and all written data rows, so every filled cell gets
                // top alignment and thin borders.
                var workbookRangeIncludedData = xlWorksheet.RangeUsed();
                workbookRangeIncludedData.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                workbookRangeIncludedData.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                workbookRangeIncludedData.Style.Border.TopBorder = XLBorderStyleValues.Thin;
                workbookRangeIncludedData.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                workbookRangeIncludedData.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
                workbookRangeIncludedData.Style.Border.RightBorder = XLBorderStyleValues.Thin;

                xLWorkbook.SaveAs(exportDialog.FileName);
            }
            catch (Exception ex)
            {
                // Failures are only logged; no message is shown to the user from here.
                GlobalSettings.LogError(ResourceStrings.DecryptString("", 59481), ex, null);
            }
        }

        /// <summary>
        /// Метод записи строк узлов в лист Excel
        /// </summary>
        private void WriteNodeRows(IXLWorksheet worksheet, IEnumerable nodes, ref int row)
        {
            // nodes is a non-generic IEnumerable, so both the List<TreeNode> from export and a
            // TreeNodeCollection from recursion fit, and each element is cast to TreeNode.
            foreach (TreeNode item in nodes)
            {
                if (item == null)
                {
                    continue;
                }

                // Assumes every Tag is a NodeTag; any other Tag type throws InvalidCastException,
                // which ExportToExcel's try block catches and logs.
                NodeTag container = (NodeTag)item.Tag;
                foreach (AttributeBinding resource in bindings)
                {
                    if (!addedControlNames.Contains(resource.AttributeName))
                    {
                        continue; // Пропускаем то, что не нужно переводить
                    }

                    // Если есть локализованные атрибуты для ресурса - записываем
                    var localizedAttrSet = container.SourceElement.GetAttributeNode(resource.AttributeName);
                    // The value for column 4 comes from the same attribute name on TargetElement.
                    var localizedHintAttrSet = container.TargetElement.GetAttributeNode(resource.AttributeName);
                    string localizedText = localizedAttrSet?.Value;
                    string localizedHint = localizedHintAttrSet?.Value;

                    if (localizedText != null)
                    {
                        if (translationDocument != null)
                        {
                            // When translationDocument has an attribute at the same XPath with a
                            // non-blank value, that value replaces the source text in column 3.
                            if (translationDocument.SelectSingleNode(localizedAttrSet.getAttributeXPath()) is XmlAttribute languageAttribute)
                            {
                                if (!string.IsNullOrWhiteSpace(languageAttribute.Value))
                                {
                                    localizedText = languageAttribute.Value;
                                }
                            }
                        }
                    }

                    // The test uses the original source value, not the override. Example: source
                    // attribute missing and target "Hi" gives a row with column 3 empty and column
                    // 4 "Hi".
                    if (!string.IsNullOrWhiteSpace(localizedAttrSet?.Value) ||
                        !string.IsNullOrWhiteSpace(localizedHintAttrSet?.Value))
                    {
                        worksheet.Cell(row, 1).Value = item.FullPath;
                        worksheet.Cell(row, 2).Value = resource.AttributeName;
                        worksheet.Cell(row, 3).Value = localizedText;
                        worksheet.Cell(row, 4).Value = localizedHint;

                        // row is passed by ref so recursive calls continue the numbering; if a
                        // parent writes rows 2 and 3, its first child starts at row 4.
                        row++;
                    }
                }

                if (item.Nodes.Count > 0)
                {
                    // Children are written after their parent's rows, giving pre-order output.
                    WriteNodeRows(worksheet, item.Nodes, ref row);
                }
            }
        }

        /// <summary>
        /// Метод обработки клика на кнопке выбора Excel файла с переводом
        /// </summary>
        private void ImportFromExcel(object sender, EventArgs e)
        {
            openDialog.Filter = str_ExcelWorkbooks + ResourceStrings.DecryptString("", 62091);
            if (openDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The locale comes from the container's current scope, and a header equal to it
            // (ignoring case) marks the translation column.
            string iLocale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

            // These checks run after the dialog, so a chosen file is ignored when the tree is
            // empty.
            if (nodeTree == null)
            {
                return;
            }
            if (nodeTree.Nodes.Count == 0)
            {
                return;
            }
            try
            {
                XLWorkbook workbook = new XLWorkbook(openDialog.FileName);
                // Only the first worksheet is read.
                IXLWorksheet worksheet = workbook != null && workbook.Worksheets.Any() ? workbook.Worksheet(1) : null;
                if (worksheet == null)
                {
                    return;
                }

                IXLRow firstRow = worksheet.FirstRowUsed();
                Dictionary<string, int> headersColumns = new Dictionary<string, int>();

                int locFileIndex = 0;
                int localeIndex = 0;
                int translatedTextIndex = 0;
                // Headers are compared ignoring case. If a matching header repeats, the later
                // column overwrites the index variable, while headersColumns keeps the first
                // column for that text.
                foreach (IXLCell cell in firstRow.Cells())
                {
                    string header = Convert.ToString(cell.Value);

                    if (!string.IsNullOrWhiteSpace(header))
                    {
                        int columnNumber = cell.WorksheetColumn().ColumnNumber();

                        if (string.Compare(header, ResourceStrings.DecryptString("", 61268), true) == 0)
                        {
                            locFileIndex = columnNumber;
                        }
                        else if (string.Compare(header, iLocale, true) == 0)
                        {
                            translatedTextIndex = columnNumber;
                        }
                        else if (string.Compare(header, ResourceStrings.DecryptString("", 62293), true) == 0)
                        {
                            localeIndex = columnNumber;
                        }

                        if (!headersColumns.ContainsKey(header))
                        {
                            headersColumns.Add(header, columnNumber);
                        }
                    }
                }

                // The key column and translation column are required; localeIndex is not checked
                // here.
                if (locFileIndex == 0)
                {
                    XtraMessageBox.Show(str_IncorrectStruct, str_ErrorImport, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    GlobalSettings.LogError(ResourceStrings.DecryptString("", 59378));
                    return;
                }

                if (translatedTextIndex == 0)
                {
                    XtraMessageBox.Show(str_MissingColumnTranslate, str_ErrorImport, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    GlobalSettings.LogError(ResourceStrings.DecryptString("", 63599));
                    return;
                }

                // Outer keys are the names in addedControlNames, so rows whose culture cell names
                // any other culture are dropped by the lookup below.
                var cultureData = new Dictionary<string, Dictionary<string, Queue<string>>>();
                foreach (string item in addedControlNames)
                {
                    cultureData.Add(item, new Dictionary<string, Queue<string>>());
                }

                // Every used row numbered above 1 is treated as data.
                foreach (IXLRow row in worksheet.RowsUsed().Where(r => r.RowNumber() > 1))
                {
                    string locString = row.Cell(locFileIndex).GetString();
                    string translatedString = row.Cell(translatedTextIndex).GetString();
                    string culture = row.Cell(localeIndex).GetString();

                    // A row counts only when its key, translation and culture cells are all
                    // non-blank.
                    if (!string.IsNullOrWhiteSpace(locString) &&
                        !string.IsNullOrWhiteSpace(translatedString) &&
                        !string.IsNullOrWhiteSpace(culture))
                    {
                        if (cultureData.TryGetValue(culture, out var culdata))
                        {
                            if (!culdata.ContainsKey(locString))
                            {
                                culdata.Add(locString, new Queue<string>());
                            }

                            // The queue keeps file order for repeated keys, so several tree nodes
                            // sharing one FullPath receive successive rows.
                            culdata[locString]

                                .Enqueue(translatedString);
                        }
                    }
                }

                // Only the root's children are passed, so the root node itself receives no
                // translation.
                TreeNode treeRoot = nodeTree.Nodes[0];
                ApplyTranslations(treeRoot.Nodes, cultureData);

                // Reached only when reading and applying finished without an exception.
                saveButton.Enabled = true;
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(ResourceStrings.DecryptString("", 57692), ex, null);
            }
        }

        /// <summary>
        /// Метод Трансляции элемента
        /// </summary>
        private void ApplyTranslations(IEnumerable nodes, Dictionary<string, Dictionary<string, Queue<string>>> translations)
        {
            // Visits nodes depth first, in the same order the export wrote them.
            foreach (TreeNode item in nodes)
            {
                if (item == null)
                {
                    continue;
                }

                NodeTag tag = (NodeTag)item.Tag;
                // Each visit dequeues at most one value per culture and stores it in the attribute
                // named after that culture. Example: if the queue for key P holds A then B, the
                // first node with FullPath P gets A, the second gets B, and a third gets nothing.
                foreach (string culture in addedControlNames)
                {
                    if (translations.TryGetValue(culture, out var locData) &&
                        locData.ContainsKey(item.FullPath) && locData[item.FullPath].Count > 0)
                    {
                        string translatedText = locData[item.FullPath].Dequeue();
                        tag.TargetElement.SetAttribute(culture, translatedText);
                        // Node images are refreshed after the target attribute changes.
                        AssignNodeImages(item);
                    }
                }

                if (item.Nodes.Count > 0)
                {
                    ApplyTranslations(item.Nodes, translations);
                    // The parent's images are refreshed again after its children have been
                    // processed.
                    AssignNodeImages(item);
                }
            }
        }

        #endregion

        #region ProtectedMethods

        /// <summary>
        /// Disposes the designer components when called with disposing true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
