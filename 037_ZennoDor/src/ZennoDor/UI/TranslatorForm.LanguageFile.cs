/*
 * Restores and saves the translator window's settings, and creates, saves, merges and deletes the
 * language file the form edits. ApplySettings pushes stored settings into the window and its
 * search options. SetParametersBeforeClosing reads them back and runs from OnFormClosed.
 * SaveLanguageFile first calls EnsureLanguageFolder, then either writes LanguageDocument whole or
 * merges it into a report file. After a save or delete, currentLanguage.Modified and the enabled
 * state of the Create and Delete buttons are updated. OnFormClosing reads CreateButton.Enabled to
 * decide whether to ask about saving.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.Data.Extensions;
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI;

public partial class TranslatorForm : XtraForm
{
    private void ApplySettings(TranslatorSettings settings)
    {
        // Empty bounds mean nothing was stored yet, so the designer layout stays and the splitter
        // width and window state are skipped too.
        if (!settings.Bounds.IsEmpty)
        {
            base.Bounds = settings.Bounds;
            ContentSplitter.SplitterPosition = settings.PanelWidth;
            base.WindowState = settings.WindowState;
        }
        ApplyViewMode(settings.FindViewMode);
        findMode = settings.FindMode;
        // A value outside these four cases leaves every find-mode check as it was, though findMode
        // still holds the value.
        switch (findMode)
        {
            case TranslatorFindMode.CurrentModuleOnly:
                FindModeZeroCheck.Checked = true;
                break;
            case TranslatorFindMode.InstalledModulesOnly:
                FindModeOneCheck.Checked = true;
                break;
            case TranslatorFindMode.AvailableModulesOnly:
                FindModeTwoCheck.Checked = true;
                break;
            case TranslatorFindMode.AllModules:
                FindModeThreeCheck.Checked = true;
                break;
        }
        FindTextEdit.Text = settings.FindText;
        IgnoreAmpersandCheck.Checked = settings.OptionsIgnoreAmpersandPrefix;
        MatchWholeWordCheck.Checked = settings.OptionsMatchWholeWord;
        TranslationPropertiesCheck.Checked = settings.LookAtTranslationProperties;
        OriginalPropertiesCheck.Checked = settings.LookAtOriginalProperties;
        ElementNamesCheck.Checked = settings.LookAtElementNames;
        ClassNamesCheck.Checked = settings.LookAtClassNames;
        MatchCaseCheck.Checked = settings.OptionsMatchCase;
        if (!string.IsNullOrWhiteSpace(TranslatorSettings.OriginalLang))
        {
            OriginalLanguageCheck.Checked = true;
            // The items are copied to an array so that FindIndex can pick the first font entry
            // that MatchesOriginalLanguage accepts.
            string[] items = FontCombo.Items.OfType<string>().ToArray(FontCombo.Items.Count);
            FontCombo.SelectedIndex = items.FindIndex(MatchesOriginalLanguage);
        }
        else
        {
            OriginalLanguageCheck.Checked = false;
        }
    }

    private static IEnumerable<LangItem> GetLanguageItems(string langFolder)
    {
        // Only modules whose settings types include "ModuleLanguages" get an item. The path is a
        // plain concatenation, so langFolder must end with a separator.
        return from it in GlobalSettingsConstructor.availableModules
               where it.SettingsTypes.Contains("ModuleLanguages")
               let fileName = langFolder + ZennoDor.Classes.GlobalSettings.getLocalizedMarkFile("", it.ModuleName, "xml")
               select new LangItem(it.ModuleName, it.LocalizedModuleName, fileName, it.Assembly);
    }

    public void SetParametersBeforeClosing()
    {
        TranslatorSettings settings = TranslatorSettings;
        settings.WindowState = base.WindowState;
        // When the window is maximized or minimized, Bounds holds that state's size. RestoreBounds
        // is stored instead, so ApplySettings reopens the window at its normal size.
        settings.Bounds = ((base.WindowState != FormWindowState.Normal) ? base.RestoreBounds : base.Bounds);
        settings.PanelWidth = ContentSplitter.SplitterPosition;
        if (currentLanguage != null)
        {
            settings.ModuleName = currentLanguage.ModuleName;
        }
        // If the selection was already stored, it is not overwritten with the current tree
        // selection.
        if (!NodeSelectionSaved)
        {
            settings.SelectedNodeXPath = GetSelectedNodeXPath();
        }
        settings.FindMode = findMode;
        settings.FindText = FindTextEdit.Text;
        settings.OptionsIgnoreAmpersandPrefix = IgnoreAmpersandCheck.Checked;
        settings.OptionsMatchWholeWord = MatchWholeWordCheck.Checked;
        settings.LookAtTranslationProperties = TranslationPropertiesCheck.Checked;
        settings.LookAtOriginalProperties = OriginalPropertiesCheck.Checked;
        settings.LookAtElementNames = ElementNamesCheck.Checked;
        settings.LookAtClassNames = ClassNamesCheck.Checked;
        settings.OptionsMatchCase = MatchCaseCheck.Checked;
        // The first two characters act as the language code, so "de…" becomes "de". Text shorter
        // than two characters stores null, which ApplySettings treats as no original language.
        settings.OriginalLang = ((FontCombo.Text.Length >= 2) ? FontCombo.Text.Substring(0, 2) : null);
    }

    private string GetSelectedNodeXPath()
    {
        TreeNode treeNode = ElementTree.SelectedNode;
        if (treeNode == null)
        {
            return null;
        }
        // Every tree node's Tag is expected to be a NodeTag; any other tag throws on the cast.
        XmlElement element = ((NodeTag)treeNode.Tag).NodeElement;
        return element.getElementXPath();
    }

    private bool EnsureLanguageFolder()
    {
        if (currentLanguage == null)
        {
            return false;
        }
        try
        {
            // GetDirectoryName yields null for a root path, and then nothing is created but the
            // method still returns true.
            if (Path.GetDirectoryName(currentLanguage.FileName) is { } directoryName)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }
            }
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(str_CreateOrOpenLanguagesFolderError + Environment.NewLine + ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        return true;
    }

    private void OnSaveSampleClick(object sender, EventArgs e)
    {
        if (!EnsureLanguageFolder())
        {
            return;
        }
        try
        {
            // The sample is always written under the fixed name Sample.xml in intLanguagesFolder,
            // replacing any earlier sample.
            SampleDocument.Save(ZennoDor.Classes.GlobalSettings.intLanguagesFolder + "Sample.xml");
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(str_SaveSampleError + Environment.NewLine + ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private bool SaveLanguageFile()
    {
        if (!EnsureLanguageFolder())
        {
            return false;
        }
        try
        {
            // Report files are merged into the existing file instead of being overwritten.
            if (!currentLanguage.IsReport)
            {
                LanguageDocument.Save(currentLanguage.FileName);
            }
            else
            {
                // MergeLanguageFile catches and logs its own errors, so a failed merge still
                // reaches the success path below.
                MergeLanguageFile();
            }
            ZennoDor.Classes.GlobalSettings.LogDebug("Report\\Translator file has been saved:\t" + currentLanguage.FileName);
        }
        catch (Exception ex)
        {
            ZennoDor.Classes.GlobalSettings.LogError("Report\\Translator file error:\t" + currentLanguage.FileName + " - " + ex.Message);
            XtraMessageBox.Show(str_SaveLanguageFileError + Environment.NewLine + ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        // The chained assignment clears Modified and disables Create in one step. Delete is
        // enabled because the file now exists.
        CreateButton.Enabled = currentLanguage.Modified = false;
        DeleteButton.Enabled = true;
        LanguageLookUp.Refresh();
        return true;
    }

    /// <summary>
    /// Loads the existing file from disk and copies one attribute from LanguageDocument into it for
    /// panel, label and button elements. Each source element is located in the file by its XPath.
    /// Elements missing from the file are skipped, not added, and all other content in the file is
    /// kept.
    /// </summary>
    private void MergeLanguageFile()
    {
        try
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(currentLanguage.FileName);
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                { "panel", "caption" },
                { "label", "text" },
                { "button", "caption" }
            };
            foreach (KeyValuePair<string, string> keyValuePair in dictionary)
            {
                foreach (XmlNode node in LanguageDocument.GetElementsByTagName(keyValuePair.Key))
                {
                    if (!(node is XmlElement xmlElement))
                    {
                        continue;
                    }
                    string text = xmlElement.getElementXPath();
                    if (xmlDocument.SelectSingleNode(text) is XmlElement xmlElement2)
                    {
                        // GetAttribute returns an empty string when the attribute is absent, so
                        // the target's attribute is then set to empty.
                        string attribute = xmlElement.GetAttribute(keyValuePair.Value);
                        xmlElement2.SetAttribute(keyValuePair.Value, attribute);
                    }
                }
            }
            xmlDocument.Save(currentLanguage.FileName);
        }
        catch (Exception ex2)
        {
            ZennoDor.Classes.GlobalSettings.LogError("Error updating report language file: " + ex2.Message + "\r\nStack trace: " + ex2.StackTrace, ex2, null);
        }
    }

    private bool IsTreeInSync()
    {
        // An empty tree counts as in sync.
        if (ElementTree.GetNodeCount(false) == 0)
        {
            return true;
        }
        NodeTag nodeTag = (NodeTag)ElementTree.Nodes[0].Tag;
        // Sync is judged from the root node's tag alone, by comparing its initial and present
        // values.
        return nodeTag.initialValue == nodeTag.presentValue;
    }

    private void OnSaveClick(object sender, EventArgs e)
    {
        if (SaveLanguageFile())
        {
            // The flag is set before the prompt is shown.
            AppBootstrap.RebootPromptShown = true;
            AppBootstrap.ShowRebootPrompt(null);
        }
    }

    private void OnDeleteClick(object sender, EventArgs e)
    {
        if (currentLanguage == null)
        {
            return;
        }
        try
        {
            File.Delete(currentLanguage.FileName);
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(str_DeleteLanguageFileError + Environment.NewLine + ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // After deleting, the language counts as unsaved, so Create is enabled again and Delete is
        // disabled until the next save.
        CreateButton.Enabled = currentLanguage.Modified = true;
        DeleteButton.Enabled = false;
        LanguageLookUp.Refresh();
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // The prompt appears only while Create is enabled and either the tree has changed or the
        // language file exists.
        if (CreateButton.Enabled && (!IsTreeInSync() || (currentLanguage != null && currentLanguage.Exists)))
        {
            DialogResult dialogResult = XtraMessageBox.Show(str_SaveCurrentLanguageFileQuestion, base.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                if (SaveLanguageFile())
                {
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        AppBootstrap.RebootPromptShown = true;
                    }
                }
                else
                {
                    // A failed save is treated like Cancel, so the form stays open.
                    dialogResult = DialogResult.Cancel;
                }
            }
            if (dialogResult == DialogResult.Cancel)
            {
                // Cancelling also clears any pending restart.
                AppBootstrap.IsRestartPending = false;
                e.Cancel = true;
            }
        }
        // Polling is stopped whether or not the close was cancelled.
        StopPolling();
    }

    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        // Settings are captured here, after the close is final. Then the form unregisters itself
        // and the main window reloads its language.
        SetParametersBeforeClosing();
        AppBootstrap.TranslatorInstance = null;
        AppBootstrap.MainWindow.ReloadLanguage();
        AppBootstrap.ShowRebootPrompt(null);
    }

    private void AddModuleControls(IAutoGRAPHModule autoGRAPHModule, List<ModuleControl> moduleControlList, ElementType elementType, SettingsType settingsType, object m1 = null, object m2 = null, object m3 = null, object m4 = null)
    {
        if (autoGRAPHModule.GetModuleControls(null, settingsType, elementType, ModuleControlsFlags.None, m1, m2, m3, m4) is { } collection)
        {
            // A null result adds nothing, and controls with an empty name are dropped.
            moduleControlList.AddRange(collection.Where((ModuleControl mc) => mc.Name.Length > 0));
        }
    }
}
