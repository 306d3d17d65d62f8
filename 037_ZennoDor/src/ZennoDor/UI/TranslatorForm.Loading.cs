/*
 * Loads the element tree for the selected language on a background worker and restores the
 * previous selection afterwards, with helpers for saving prompts, language discovery, image
 * picking and Excel export. A one-shot poll tick locks the language and action controls, records
 * the language in currentLanguage and starts TreeLoadWorker. LoadTreeWork builds a root node with
 * one of three builders and fills the SampleDocument and LanguageDocument fields.
 * OnLoadTreeCompleted swaps in the tree, finds a node to select (from the builder or from a saved
 * XPath) and unlocks the controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ZennoDor.Classes;
using GarraTix.UI;
using GarraTix;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Xml;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Calling it again does nothing because of the null check. Removing the Tick handler
        /// before dropping the reference stops this timer from calling OnPollTick again.
        /// </summary>
        internal void StopPolling()
        {
            if (pollTimer == null)
                return;
            pollTimer.Stop();
            pollTimer.Tick -= OnPollTick;
            pollTimer = null;
        }

        private void OnPollTick(object sender, EventArgs e)
        {
            // Stopping first makes each poll fire once. If the worker is still busy, the tick is
            // dropped and not retried, because the timer is already gone.
            StopPolling();
            if (TreeLoadWorker.IsBusy)
                return;
            var lang = LanguageLookUp.GetSelectedDataRow() as LangItem;
            // With no language row selected, the content area is disabled and nothing is loaded.
            if (lang == null)
            {
                DisableContent();
                return;
            }
            EnableContent();
            // Set before RunWorkerAsync because both LoadTreeWork and the completion handler read
            // currentLanguage.
            currentLanguage = lang;
            this.Cursor = Cursors.AppStarting;
            // Remembered so the completion handler can give focus back once the controls are
            // enabled again.
            focusedControl = ActiveControl;
            LanguageLookUp.Enabled = false;
            CreateButton.Enabled = DeleteButton.Enabled = ActionGroup.Enabled = LanguageGroup.Enabled = false;
            // Stays true for the whole load and is reset to false at the end of
            // OnLoadTreeCompleted.
            NodeSelectionSaved = true;
            TreeLoadWorker.RunWorkerAsync();
        }

        private void DisableContent()
        {
            ContentSplitter.Enabled = false;
        }
        private void EnableContent()
        {
            ContentSplitter.Enabled = true;
        }

        private void OnLoadStarted(object sender, EventArgs e)
        {
            RestartSearchTimer();
            ProgressPanel.Visible = true;
        }

        private void LoadTreeWork(object sender, DoWorkEventArgs e)
        {
            TreeNode selectedNode = null;
            // Reports use BuildRootNode, and a module named "MainModule" uses
            // BuildTranslationTree, which may also choose the node to select. Any other module
            // uses MakeTreeModule. Each builder assigns the document fields from the worker
            // thread.
            var result = currentLanguage.IsReport ? BuildRootNode(out SampleDocument, out LanguageDocument) : currentLanguage.ModuleName == "MainModule" ? BuildTranslationTree(out SampleDocument, out LanguageDocument, ref selectedNode) : MakeTreeModule(out SampleDocument, out LanguageDocument);
            // Hands the root and the optional preselected node to OnLoadTreeCompleted as a pair.
            e.Result = new Tuple<TreeNode, TreeNode>(result, selectedNode);
        }

        private void OnLoadTreeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may be closing or have no handle by the time the worker finishes, so the
            // controls are left alone.
            if (Disposing || !IsHandleCreated)
                return;
            var result = (Tuple<TreeNode, TreeNode>)e.Result;
            var newTreeRootNode = result.Item1;
            var selectedNode = result.Item2;
            ElementTree.BeginUpdate();
            ElementTree.Nodes.Clear();
            if (newTreeRootNode != null)
                ElementTree.Nodes.Add(newTreeRootNode);
            // The builder chose no node, so the selection saved in TranslatorSettings as an XPath
            // into SampleDocument is restored instead.
            if (selectedNode == null)
            {
                XmlNode selectedXmlNode = null;
                if (TranslatorSettings.SelectedNodeXPath != null)
                    selectedXmlNode = SampleDocument.SelectSingleNode(TranslatorSettings.SelectedNodeXPath);
                var nodes = ElementTree.Nodes;
                if (selectedXmlNode != null)
                {
                    // ancestor-or-self returns the elements from the document element down to the
                    // saved node. For root/a/b/c the count is 4: level 1 finds a among the
                    // top-level nodes by Tag reference, level 2 finds b among a's children, and
                    // level 3 finds c. If a level has no match, the deepest node matched so far
                    // stays selected.
                    var path = selectedXmlNode.SelectNodes("ancestor-or-self::*");
                    if (path != null)
                    {
                        var level = 1;
                        var count = path.Count;
                        while (level < count)
                        {
                            var found = nodes.Cast<TreeNode>().FirstOrDefault(node => ReferenceEquals(node.Tag, path[level]));
                            if (found == null)
                                break;
                            selectedNode = found;
                            nodes = selectedNode.Nodes;
                            level++;
                        }
                    }
                }
                else if (nodes.Count > 0)
                {
                    // Runs when no XPath was saved or it matched nothing, and falls back to the
                    // first top-level node.
                    selectedNode = nodes[0];
                }
            }
            if (selectedNode != null)
            {
                // AfterSelect is detached so the programmatic selection does not run
                // TreeViewAfterSelect. The translation document and node details are then loaded
                // explicitly.
                ElementTree.AfterSelect -= TreeViewAfterSelect;
                ElementTree.SelectedNode = selectedNode;
                ElementTree.SelectedNode.EnsureVisible();
                ElementTree.AfterSelect += TreeViewAfterSelect;
                LoadTranslationDocument();
                ShowNodeDetails(ElementTree.SelectedNode);
            }
            ElementTree.EndUpdate();
            this.Cursor = Cursors.Default;
            ProgressPanel.Visible = false;
            LanguageLookUp.Enabled = true;
            ActionGroup.Enabled = LanguageGroup.Enabled = true;
            // Create is offered only when the language file does not exist, and Delete only when
            // it does.
            CreateButton.Enabled = !currentLanguage.Exists;
            DeleteButton.Enabled = currentLanguage.Exists;
            focusedControl?.Focus();
            NodeSelectionSaved = false;
        }

        private void OnLanguageChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // && binds tighter than ||. The prompt is skipped when Create is disabled, or when the
            // tree is in sync and there is no existing language file.
            if (!CreateButton.Enabled || IsTreeInSync() && (currentLanguage == null || !currentLanguage.Exists))
                return;

            var result = XtraMessageBox.Show(str_SaveCurrentLanguageFileQuestion, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            switch (result)
            {
                case DialogResult.Yes:
                    SaveLanguageFile();
                    break;
                case DialogResult.No:
                    // No and Cancel both discard the modified flag. Cancel also keeps the current
                    // language selected.
                    currentLanguage.Modified = false;
                    LanguageLookUp.Refresh();
                    break;
                case DialogResult.Cancel:
                    currentLanguage.Modified = false;
                    LanguageLookUp.Refresh();
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Lazy iterator that yields nothing if langDir is missing. Every subfolder must hold a
        /// pack named after itself; a missing pack throws mid-enumeration. Folders whose pack has
        /// no CallHomeId are skipped.
        /// </summary>
        private static IEnumerable<LangItem> EnumerateLanguages(string langDir)
        {
            if (!Directory.Exists(langDir))
                yield break;

            foreach (var folder in Directory.GetDirectories(langDir))
            {
                // For a folder "de" this is "de/de.tkLangPack" inside it.
                var tkLangPath = Path.Combine(folder, $"{Path.GetFileName(folder)}.tkLangPack");
                if (!File.Exists(tkLangPath))
                    throw new Exception($"Language package file not found\n{tkLangPath}");

                // The stream is disposed before moving to the next folder, including when the loop
                // continues.
                using (var stream = File.OpenRead(tkLangPath))
                {
                    var callHomeId = ReadFirstAttributeValue(stream);
                    if (string.IsNullOrEmpty(callHomeId))
                        continue;

                    yield return new LangItem
                    {
                        CallHomeId = callHomeId,
                        Path = folder
                    };
                }
            }
        }

        /// <summary>
        /// Reads only as far as the first "module" element. It returns that element's CallHomeId
        /// attribute, or null when the element or the attribute is missing.
        /// </summary>
        private static string ReadFirstAttributeValue(Stream stream)
        {
            using (var reader = XmlReader.Create(stream))
            {
                if (!reader.ReadToFollowing("module"))
                    return null;

                return reader.MoveToAttribute("CallHomeId") ? reader.Value : null;
            }
        }

        private void OnBrowseImageClick(object sender, EventArgs e)
        {
            ImageOpenDialog.Filter = $"{str_ImageFiles}|*.png;*.jpg;*.gif;*.bmp|{str_AllFiles}|*.*";
            if (ImageOpenDialog.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                // The bytes are read once and used both for the preview bitmap and for the Base64
                // text.
                var bytes = File.ReadAllBytes(ImageOpenDialog.FileName);
                // The MemoryStream is not disposed, since GDI+ needs the source stream for the
                // bitmap's lifetime.
                Image img = new Bitmap(new MemoryStream(bytes));
                ImagePreview.Image = img;
                // Tag holds the original file bytes as Base64, not a re-encoding of the bitmap.
                ImagePreview.Tag = Convert.ToBase64String(bytes);
                OnTreeNodeChangedActionPanel(ElementTree.SelectedNode);
            }
            catch
            {
            }
        }

        private void OnPanelResize(object sender, EventArgs e)
        {
            // Each child is sized to the client width minus 6 pixels, so a 300-pixel panel gives
            // 294.
            var newWidth = imagePanel.ClientSize.Width - 6;
            foreach (var control in imagePanel.Controls.Cast<Control>())
            {
                control.Width = newWidth;
            }
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            // Exports the selected node, or else the sole top-level node. When there are several
            // top-level nodes and none is selected, nothing is exported.
            TreeNode node = ElementTree.SelectedNode;
            var nodes = new List<TreeNode>();
            if (node != null)
                nodes.Add(ElementTree.SelectedNode);
            else if (ElementTree.Nodes.Count == 1)
                nodes.Add(ElementTree.Nodes[0]);
            else
                return;

            ExcelSaveDialog.Filter = $"{str_ExcelWorkbooks}|*.xlsx";
            if (ExcelSaveDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                var workbook = new XLWorkbook();
                var worksheet = workbook.Worksheets.Add("Translations");
                int row = 1;

                // Maps each header to its column. Node and XPath (columns 1 and 2) are hidden
                // after the rows are written.
                var titles = new Dictionary<string, int>
                {
                    {"Node", 1}, {"XPath", 2}, {"Description", 3}, {"Translations", 4}
                };

                foreach (var title in titles)
                {
                    worksheet.Cell(row, title.Value).Value = title.Key;
                }

                // Data starts on row 2. WriteTreeToSheet advances row through the ref parameter.
                row++;

                WriteTreeToSheet(worksheet, nodes, ref row);

                worksheet.Columns(1, 2).Hide();

                // The header is the first used row, so only its filled cells get the grey bold
                // style.
                var cellUsed = worksheet.FirstRowUsed().CellsUsed();
                cellUsed.Style.Fill.BackgroundColor = XLColor.LightGray;
                cellUsed.Style.Font.Bold = true;
                cellUsed.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                // Keeps the header visible while scrolling.
                worksheet.SheetView.FreezeRows(1);

                var rangeUsed = worksheet.RangeUsed();
                rangeUsed.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                rangeUsed.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                rangeUsed.Style.Border.TopBorder = XLBorderStyleValues.Thin;
                rangeUsed.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                rangeUsed.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
                rangeUsed.Style.Border.RightBorder = XLBorderStyleValues.Thin;

                workbook.SaveAs(ExcelSaveDialog.FileName);
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message.
                GlobalSettings.LogError("TranslatorForm - OnExportClick", ex);
            }
        }
    }
}
