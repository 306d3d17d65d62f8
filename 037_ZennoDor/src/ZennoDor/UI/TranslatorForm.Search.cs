/*
 * Implements the translator form's element search: NodeMatchesSearch decides whether a tree node
 * matches, and the next/previous handlers walk the tree in a ring until a node matches or the
 * start node comes back round. The active mode lives in findMode, which OnFindModeChanged sets
 * from the checked option's Tag. Only the MatchStart mode reads the search text and the scope
 * checkboxes. The other modes compare each node's old and new XML attributes. The remaining
 * handlers manage the search panel layout, keyboard shortcuts, button enabling and a restartable
 * poll timer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using GarraTix.UI.Translator;
using ZennoDor.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using BrariNo.Extenders;
using GarraTix.UI.Extenders;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;
using DevExpress.XtraEditors.Repository;
using System.Xml;
using ZennoDor.UI.SchemesSynchronization.DataLoader;
using GarraTix.UI;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using ZennoDor.UI.TranslatorModule;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel.DataAnnotations;
using ZennoDor.UI.Dialogs;
using DataLoader;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.Dialogs.BlocksSearch;
using DevExpress.XtraWaitForm;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Проверяет узел на соответствие условиям поиска
        /// </summary>
        /// <param name="node">Проверяемый узел</param>
        /// <returns>True - узел соответствует условиям</returns>
        bool NodeMatchesSearch(TreeNode node)
        {
            // Starts false, so a text search finds nothing unless a scope checkbox is ticked and
            // one of its values matches.
            bool result = false;
            NodeTag nodeTag = (NodeTag)node.Tag;
            switch (findMode)
            {
                case TranslatorFindMode.MatchCase:
                    // In MatchCase mode a node matches when its old element has more attributes
                    // than its new one. For example, 3 old against 2 new gives true.
                    if (nodeTag.xmlOld.Attributes.Count > nodeTag.xmlNew.Attributes.Count)
                        result = true;
                    return result;
                case TranslatorFindMode.MatchWholeWord:
                {
                    // In MatchWholeWord mode the node is rejected if the old element has more
                    // attributes than the new one. Otherwise, two or more old attributes match.
                    // With exactly one, the node matches only if that attribute is not the name
                    // attribute, and zero never matches.
                    int count = nodeTag.xmlOld.Attributes.Count;
                    if (count > nodeTag.xmlNew.Attributes.Count)
                        return false;
                    if (count > 1)
                        return true;
                    if (count != 1)
                        return false;
                    return !nodeTag.xmlOld.HasAttribute(TranslatorsKernel.AttributeName);
                }
                case TranslatorFindMode.MatchStart:
                    // Only this mode leaves the switch and goes on to the text search below. Every
                    // other case returns from inside the switch.
                    break;
                case TranslatorFindMode.MatchDeviceType:
                    // In MatchDeviceType mode each old attribute other than the name is paired
                    // with the new attribute of the same name. Old attributes with no partner are
                    // skipped.
                    foreach (XmlAttribute attributeOld in nodeTag.xmlOld.Attributes)
                    {
                        if (attributeOld.Name == TranslatorsKernel.AttributeName)
                            continue;
                        XmlAttribute attributeNew = nodeTag.xmlNew.GetAttributeNode(attributeOld.Name);
                        if (attributeNew == null)
                            continue;
                        // The old side is read through GetAttributeValue while the new side uses
                        // the raw Value, as in the text search below. Example: old "f(a)" against
                        // new "f(a" differs in ')' counts, so the node matches.
                        string attributeOldName = GetAttributeValue(attributeOld);
                        string attributeNewValue = attributeNew.Value;
                        // различается кол-во скобок и кавычек в исходном и переведённом значении
                        if (attributeOldName.Count(c => c == '(') != attributeNewValue.Count(c => c == '('))
                            return true;
                        if (attributeOldName.Count(c => c == ')') != attributeNewValue.Count(c => c == ')'))
                            return true;
                        if (attributeOldName.Count(c => c == '\'') != attributeNewValue.Count(c => c == '\''))
                            return true;
                        if (attributeOldName.Count(c => c == '"') != attributeNewValue.Count(c => c == '"'))
                            return true;
                    }
                    return result;
                default:
                    return result;
            }

            // Each enabled scope is tried in turn with the same case, whole-word and ampersand
            // options. The class-name and element-name scopes return at once on a hit.
            if (ClassNamesCheck.Checked && StringExtenders.FindText(nodeTag.xmlNew.Name, FindTextEdit.Text, MatchCaseCheck.Checked, MatchWholeWordCheck.Checked, IgnoreAmpersandCheck.Checked))
                return true;

            if (ElementNamesCheck.Checked)
            {
                // The element-name scope reads only the name attribute of the new element. A node
                // without that attribute cannot match here.
                XmlAttribute attributeName = nodeTag.xmlNew.GetAttributeNode(TranslatorsKernel.AttributeName);
                if (attributeName != null && StringExtenders.FindText(attributeName.Value, FindTextEdit.Text, MatchCaseCheck.Checked, MatchWholeWordCheck.Checked, IgnoreAmpersandCheck.Checked))
                    return true;
            }

            if (OriginalPropertiesCheck.Checked)
            {
                // The name attribute is skipped because ElementNamesCheck already covers it.
                foreach (XmlAttribute item in nodeTag.xmlOld.Attributes)
                {
                    // имя атрибута ищем отдельно
                    if (item.Name == TranslatorsKernel.AttributeName)
                        continue;

                    if (StringExtenders.FindText(GetAttributeValue(item), FindTextEdit.Text, MatchCaseCheck.Checked, MatchWholeWordCheck.Checked, IgnoreAmpersandCheck.Checked))
                    {
                        result = true;
                        break;
                    }
                }
            }

            if (TranslationPropertiesCheck.Checked)
            {
                // поиск по значениям перевода
                foreach (XmlAttribute item in nodeTag.xmlNew.Attributes)
                {
                    if (item.Name == TranslatorsKernel.AttributeName)
                        continue;
                    if (StringExtenders.FindText(item.Value, FindTextEdit.Text, MatchCaseCheck.Checked, MatchWholeWordCheck.Checked, IgnoreAmpersandCheck.Checked))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        void SelectPreviousMatch(object sender, EventArgs e)
        {
            // The walk advances before it tests, so the start node is tested last, after the full
            // ring. If nothing matches, node ends back on startNode.
            TreeNode node;
            bool bFound = false;

            if ((object)ElementTree.SelectedNode == null)
            {
                if (ElementTree.Nodes.Count <= 0)
                    return;
                // With no selection, the walk starts from the node before the first root node, so
                // the backward walk still covers every node.
                node = ElementTree.Nodes[0].getPrevTreeNode();
            }
            else
                node = ElementTree.SelectedNode;

            // BeginUpdate stops the tree from redrawing while the walk runs. EndUpdate below lets
            // it redraw again.
            ElementTree.BeginUpdate();
            TreeNode startNode = node;
            do
            {
                if (NodeMatchesSearch(node = node.getPrevTreeNode()))
                {
                    bFound = true;
                    break;
                }
            }
            while (node != startNode);

            // Detaching AfterSelect keeps TreeViewAfterSelect from firing on this programmatic
            // selection. The details are then shown once, explicitly, by ShowNodeDetails.
            ElementTree.AfterSelect -= TreeViewAfterSelect;
            // The node is selected even when no match was found, which leaves the start node
            // selected before the warning appears.
            ElementTree.SelectedNode = node;
            ElementTree.SelectedNode.EnsureVisible();
            ElementTree.AfterSelect += TreeViewAfterSelect;
            ShowNodeDetails(ElementTree.SelectedNode);
            ElementTree.EndUpdate();

            if (!bFound)
                XtraMessageBox.Show(str_ElementsNotFoundWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        void SelectNextMatch(object sender, EventArgs e)
        {
            TreeNode node;
            bool bFound = false;

            if ((object)ElementTree.SelectedNode == null)
            {
                if (ElementTree.Nodes.Count <= 0)
                    return;
                // With no selection, the forward walk starts at the first root node, which
                // therefore gets tested last.
                node = ElementTree.Nodes[0];
            }
            else
                node = ElementTree.SelectedNode;

            ElementTree.BeginUpdate();
            TreeNode startNode = node;
            do
            {
                // Matching on a node is done in the same way as in SelectPreviousMatch, but the
                // walk moves forward.
                if (NodeMatchesSearch(node = node.getNextTreeNode()))
                {
                    bFound = true;
                    break;
                }
            }
            while (node != startNode);

            ElementTree.AfterSelect -= TreeViewAfterSelect;
            ElementTree.SelectedNode = node;
            ElementTree.SelectedNode.EnsureVisible();
            ElementTree.AfterSelect += TreeViewAfterSelect;
            ShowNodeDetails(ElementTree.SelectedNode);
            ElementTree.EndUpdate();

            if (!bFound)
                XtraMessageBox.Show(str_ElementsNotFoundWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        void ApplyViewMode(FormViewMode mode)
        {
            switch (mode)
            {
                case FormViewMode.Parameters:       // show parameters
                    // The button caption names the opposite action, so it reads "hide" while the
                    // parameters are shown.
                    removeButton.Text = str_HideParametersButtonText;
                    break;
                case FormViewMode.Find:             // show find only
                    removeButton.Text = str_ShowParametersButtonText;
                    break;
            }

            switch (mode)
            {
                case FormViewMode.Parameters:
                    // Example: with LanguageGroup.Height = 600 and panelHeight = 200, the panel's
                    // Top is 395 and the tree's height is 365.
                    parametersGroup.Height = panelHeight;
                    parametersGroup.Top = LanguageGroup.Height - parametersGroup.Height - 5;
                    ElementTree.Height = LanguageGroup.Height - parametersGroup.Height - 35;
                    // Keeps the progress panel centred vertically over the tree after its height
                    // changes.
                    ProgressPanel.Top = ElementTree.Location.Y + ElementTree.Height / 2 - ProgressPanel.Height / 2;
                    break;
                case FormViewMode.Find:
                    // The find-only layout keeps a panel 54 pixels high, 5 pixels above the
                    // group's bottom. With a height of 600 its Top is 541.
                    ElementTree.Height = LanguageGroup.Height - ElementTree.Top - 54 - 10;
                    parametersGroup.Height = 54;
                    parametersGroup.Top = LanguageGroup.Height - 54 - 5;
                    ProgressPanel.Top = ElementTree.Location.Y + ElementTree.Height / 2 - ProgressPanel.Height / 2;
                    break;
            }

            // The mode is saved so that ToggleViewMode can read it back to pick the opposite mode.
            this.TranslatorSettings.FindViewMode = mode;
        }

        void ToggleViewMode(object sender, EventArgs e) =>
            ApplyViewMode(this.TranslatorSettings.FindViewMode != FormViewMode.Find ? FormViewMode.Find : FormViewMode.Parameters);

        void HandleEnterKeyClick(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                findNextButton.PerformClick();
                // Marking the key handled stops the default handling of Enter once the search has
                // run.
                e.Handled = true;
            }
        }

        void HandleCtrlEnterKeyClick(object sender, KeyPressEventArgs e)
        {
            // Ctrl+Enter arrives in KeyPress as a line feed rather than a carriage return. The key
            // is swallowed even when the button is disabled.
            if (e.KeyChar == '\n')
            {
                if (findNextButton.Enabled)
                    findNextButton.PerformClick();
                e.Handled = true;
            }
        }

        void OnFindModeChanged(object sender, EventArgs e)
        {
            CheckEdit rb = (CheckEdit)sender;
            // Unchecking a radio option also raises this event, so findMode is changed only by the
            // option being checked. Its Tag must hold the mode's integer value.
            if (rb.Checked)
                findMode = (TranslatorFindMode)int.Parse(rb.Tag.ToString());

            if (rb != FindModeTwoCheck)
                return;

            // Only FindModeTwoCheck enables the text box and the detail groups. Switching to it
            // enables them, and switching away disables them.
            FindTextEdit.Enabled = FindModeTwoCheck.Checked;
            advancedGroup.Enabled = FindModeTwoCheck.Checked;
            detailsGroup.Enabled = FindModeTwoCheck.Checked;
        }

        void UpdateControlStates(object sender, EventArgs e)
        {
            // The buttons stay enabled in other modes. In FindModeTwoCheck mode they need
            // non-empty text and at least one scope; for example, text "abc" with no scope ticked
            // disables them.
            bool bEnabled = !FindModeTwoCheck.Checked
                || (!string.IsNullOrEmpty(FindTextEdit.Text)
                    && (ClassNamesCheck.Checked || ElementNamesCheck.Checked || OriginalPropertiesCheck.Checked || TranslationPropertiesCheck.Checked));

            moveDownButton.Enabled = bEnabled;
            findNextButton.Enabled = bEnabled;
        }

        void HandleSearchShortcut(object sender, KeyEventArgs e)
        {
            // Ctrl+S is handled here by clicking CreateButton, and the key is marked as handled.
            if (e.KeyData == (Keys.Control | Keys.S))
            {
                CreateButton.PerformClick();
                e.Handled = true;
            }
        }

        void RestartSearchTimer()
        {
            if (pollTimer == null)
            {
                // The timer is created on first use and OnPollTick is attached only once. Later
                // calls reuse the same timer.
                pollTimer = new Timer()
                {
                    Interval = 300
                };
                pollTimer.Tick += OnPollTick;
                pollTimer.Start();
                return;
            }

            // Stopping and restarting resets the 300 ms wait, so OnPollTick first fires 300 ms
            // after the most recent call.
            pollTimer.Stop();
            pollTimer.Start();
        }
    }
}
