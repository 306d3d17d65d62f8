/*
 * Finds, selects and lays out search results for a tree view whose nodes carry an original and a
 * translated XML element. NodeMatchesFilter decides whether one node passes the current FindMode
 * and the search check boxes. SelectPreviousMatch and SelectNextMatch walk the tree from the
 * selection until a node passes or the walk comes back to where it started. The remaining handlers
 * switch the panel layout and turn key presses into button clicks, and they keep the find mode and
 * button states in step with the check boxes.
 */
using GarraTix;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWaitForm;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;


namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
		/// <summary>
		/// The node's Tag must hold a NodeTag. Every FindMode except SearchText returns from inside
		/// the switch, so the text checks below run only for SearchText.
		/// </summary>
		private Boolean NodeMatchesFilter(TreeNode elementNode)
		{
			Boolean match = false;
			NodeTag tag = (NodeTag)elementNode.Tag;
			switch (FindMode)
			{
				case TranslatorFindMode.Undefined:
					XmlNode orgTagName = tag.origElement;
					XmlNode tagName = tag.transElement;
					if (orgTagName.Attributes.Count > tagName.Attributes.Count)
					{
					    match = true;
                    }
					return match;
				// A node matches only if the translation has at least as many attributes as the
				// original and the original has two or more, or has exactly one that is not
				// "text".
				case TranslatorFindMode.TagsWithEmptyAttributes:
					int attributesCount = tag.origElement.Attributes.Count;
					if (attributesCount > tag.transElement.Attributes.Count)
					{
						return match;
					}
					if (attributesCount == 1)
					{
						if (!tag.origElement.HasAttribute("text"))
						{
							match = true;
						}
					}
					if (attributesCount > 1)
					{
						match = true;
					}
					return match;
				// Compares digit, letter, punctuation and upper-case counts between each non-text
				// original value and its same-named translated attribute. The first count that
				// differs is a match. For example, "Page 3" against "Seite 3" has one digit each
				// but 4 against 5 letters. Attributes missing from the translation are skipped.
				case TranslatorFindMode.TagsWithAttributesWhichContainsSameNumber:
					foreach (XmlAttribute origAttribute in tag.origElement.Attributes)
					{
						if (origAttribute.Name != "text")
						{
							XmlAttribute transAttribute = tag.transElement.GetAttributeNode(origAttribute.Name);
							if (transAttribute != null)
							{
								String origValue = GetTranslatedValue(origAttribute);
								String transValue = transAttribute.Value;
								if (origValue.Count((Char symbol) => char.IsDigit(symbol)) != transValue.Count((Char symbol) => char.IsDigit(symbol)))
								{
									match = true;
									break;
								}
								if (origValue.Count((Char symbol) => char.IsLetter(symbol)) != transValue.Count((Char symbol) => char.IsLetter(symbol)))
								{
									match = true;
									break;
								}
                                if (origValue.Count((Char symbol) => char.IsPunctuation(symbol)) != transValue.Count((Char symbol) => char.IsPunctuation(symbol)))
                                {
                                    match = true;
                                    break;
                                }
                                if (origValue.Count((Char symbol) => char.IsUpper(symbol)) != transValue.Count((Char symbol) => char.IsUpper(symbol)))
                                {
                                    match = true;
                                    break;
                                }
                            }
						}
					}
					return match;
				case TranslatorFindMode.SearchText:
					break;
				default:
					return match;
			}
			// Each enabled scope returns as soon as it matches, in this order: element name,
			// translated "text" attribute, non-text original values, non-text translated values.
			// All scopes use the same search text and option flags.
			if (enabledCheck.Checked)
			{
				if (tag.transElement.Name.FindText(searchEdit.Text, searchRegexCheck.Checked, italicCheck.Checked, boldCheck.Checked))
				{
					match = true;
				}
				if (match)
				{
					return match;
				}
			}
			if (matchNameCheck.Checked)
			{
				XmlAttribute textAttribute = tag.transElement.GetAttributeNode("text");
				if (textAttribute != null && textAttribute.Value.FindText(searchEdit.Text, searchRegexCheck.Checked, italicCheck.Checked, boldCheck.Checked))
				{
					match = true;
				}
				if (match)
				{
					return match;
				}
			}
			if (searchSourceCheck.Checked)
			{
				foreach (XmlAttribute origAttribute in tag.origElement.Attributes)
				{
					if (origAttribute.Name != "text" && GetTranslatedValue(origAttribute).FindText(searchEdit.Text, searchRegexCheck.Checked, italicCheck.Checked, boldCheck.Checked))
					{
						match = true;
						break;
					}
				}
				if (match)
				{
					return match;
				}
			}
			if (rtlCheck.Checked)
			{
				foreach (XmlAttribute transAttribute in tag.transElement.Attributes)
				{
					if (transAttribute.Name != "text" && transAttribute.Value.FindText(searchEdit.Text, searchRegexCheck.Checked, italicCheck.Checked, boldCheck.Checked))
					{
						match = true;
						break;
					}
				}
			}
			return match;
		}
        private void SelectPreviousMatch(Object Sender, EventArgs e)
        {
			TreeNode loopNode = nodeTree.SelectedNode;
			if (loopNode == null)
			{
				if (nodeTree.Nodes.Count <= 0)
				{
					return;
				}
				// With nothing selected, the walk starts one step before the first root node.
				loopNode = nodeTree.Nodes[0].getPrevTreeNode();
			}
			Boolean patientMove = false;
			nodeTree.BeginUpdate();
			TreeNode node = loopNode;
			// Stops on the first match or when stepping returns to loopNode. The start node is
			// therefore tested last, and stays selected when nothing matches.
			do
			{
				if (NodeMatchesFilter(node = node.getPrevTreeNode()))
				{
					patientMove = true;
					break;
				}
			} while (node != loopNode);
			// Detaching the handler keeps the selection change from running OnTreeNodeSelected.
			// ShowNodeDetails is then called directly once the handler is attached again.
			nodeTree.AfterSelect -= new TreeViewEventHandler(OnTreeNodeSelected);
			nodeTree.SelectedNode = node;
			nodeTree.SelectedNode.EnsureVisible();
			nodeTree.AfterSelect += new TreeViewEventHandler(OnTreeNodeSelected);
			ShowNodeDetails(nodeTree.SelectedNode);
			nodeTree.EndUpdate();
			// The warning is shown after EndUpdate, so the tree is redrawn behind the message box.
			if (!patientMove)
			{
				XtraMessageBox.Show(str_ElementsNotFoundWarning, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }

        private void SelectNextMatch(Object Sender, EventArgs e)
        {
			TreeNode loopNode = nodeTree.SelectedNode;
			if (loopNode == null)
			{
				if (nodeTree.Nodes.Count <= 0)
				{
					return;
				}
				// With nothing selected, the walk starts at the first root node, which is checked
				// last.
				loopNode = nodeTree.Nodes[0];
			}
			Boolean patientMove = false;
			nodeTree.BeginUpdate();
			TreeNode node = loopNode;
			do
			{
				if (NodeMatchesFilter(node = node.getNextTreeNode()))
				{
					patientMove = true;
					break;
				}
			} while (node != loopNode);
			nodeTree.AfterSelect -= new TreeViewEventHandler(OnTreeNodeSelected);
			nodeTree.SelectedNode = node;
			nodeTree.SelectedNode.EnsureVisible();
			nodeTree.AfterSelect += new TreeViewEventHandler(OnTreeNodeSelected);
			ShowNodeDetails(nodeTree.SelectedNode);
			nodeTree.EndUpdate();
			if (!patientMove)
			{
				XtraMessageBox.Show(str_ElementsNotFoundWarning, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }

		private void ApplyViewMode(FormViewMode mode)
		{
			switch (mode)
			{
				// Brief puts the parameter group 5 pixels above the container's bottom edge at its
				// default height. The tree takes the remaining height less 35.
				case FormViewMode.Brief:
					removeButton.Text = str_HideParametersButtonText;
					mainGroup.Height = defaultParamsHeight;
					mainGroup.Top = containerGroup.Height - mainGroup.Height - 5;
					nodeTree.Height = containerGroup.Height - mainGroup.Height - 35;
					progressPanel.Top = nodeTree.Location.Y + (nodeTree.Height / 2) - progressPanel.Height / 2;
					break;
				// Short fixes the group at 54 pixels. For a container 600 high and a tree top of
				// 20, the tree gets 600-20-54-10=516 and the group sits at 541.
				case FormViewMode.Short:
					removeButton.Text = str_ShowParametersButtonText;
					nodeTree.Height = containerGroup.Height - nodeTree.Top - 54 - 10;
					mainGroup.Height = 54;
					mainGroup.Top = containerGroup.Height - 54 - 5;
					progressPanel.Top = nodeTree.Location.Y + (nodeTree.Height / 2) - progressPanel.Height / 2;
					break;
			}
			// The mode is stored even for values that match neither case and so leave the layout
			// unchanged.
			this.TranslatorSettings.FindViewMode = mode;
		}

		private void ToggleViewMode(Object Sender, EventArgs e)
		{
			// Any mode other than Short switches to Short.
			ApplyViewMode(this.TranslatorSettings.FindViewMode == FormViewMode.Short ? FormViewMode.Brief : FormViewMode.Short);
		}

		private void HandleEnterKeyPress(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				exportButton.PerformClick();
				// Marking the key handled keeps the Enter character out of the editor.
				e.Handled = true;
			}
		}

		private void HandleCtrlEnterKeyPress(Object sender, KeyPressEventArgs e)
		{
			// Ctrl+Enter arrives in KeyPress as a line feed (10). It clicks export only when that
			// button is enabled, but it is always swallowed.
			if (e.KeyChar == (char)Keys.LineFeed)
			{
				if (exportButton.Enabled)
				{
					exportButton.PerformClick();
				}
				e.Handled = true;
			}
		}

		private void OnFindModeChanged(Object Sender, EventArgs e)
		{
			CheckEdit checkBox = (CheckEdit)Sender;
			bool value = checkBox.Checked;

			// Each check box's Tag must hold the integer value of a TranslatorFindMode. Unchecking
			// a box leaves FindMode unchanged.
			if (value)
			{
				FindMode = (TranslatorFindMode)Int32.Parse(checkBox.Tag.ToString());
			}

			// The filter switch also enables or disables the search editor and its option groups.
			if (checkBox == enableFilterCheck)
            {
				searchEdit.Enabled = enableFilterCheck.Checked;
				filterGroup.Enabled = enableFilterCheck.Checked;
				optionsGroup.Enabled = enableFilterCheck.Checked;
            }
		}

		private void UpdateButtonStates(Object sender, EventArgs e)
		{
			// With filtering on, both buttons need search text and at least one of the four scopes
			// that NodeMatchesFilter checks.
			Boolean enabled = !enableFilterCheck.Checked
				|| (!String.IsNullOrEmpty(searchEdit.Text)
					&& (enabledCheck.Checked || matchNameCheck.Checked || searchSourceCheck.Checked || rtlCheck.Checked));
			importButton.Enabled = enabled;
			exportButton.Enabled = enabled;
		}

		private void HandleSearchKeyDown(Object sender, KeyEventArgs e)
		{
			// KeyData must equal Ctrl+S exactly, so Ctrl+Shift+S does not save.
			if (e.KeyData == (Keys.Control | Keys.S))
			{
				saveButton.PerformClick();
				e.Handled = true;
			}
		}
	}
}
