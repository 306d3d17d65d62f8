/*
 * Reloads the translation tree after the user picks a language, debounced by a 300 ms timer. When
 * the timer fires, the form locks its controls and a background worker builds a report, shell or
 * module tree along with TranslationsDocument and SourceDocument. On completion the tree is
 * installed on the UI thread and a node is selected: the one the builder returned, else the node
 * matching the saved XPath, else the first root. focusedControl and isLoading carry state from the
 * start of a load to its end. Other handlers prompt to save before a language change, load a flag
 * image and resize panel items.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI
{
	public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Stopping and restarting pushes the tick 300 ms further out on each call, so a burst of
		/// changes produces one reload.
		/// </summary>
		private void RestartRefreshTimer()
		{
			Timer timer = refreshTimer;
			if (timer == null)
			{
				refreshTimer = new Timer
				{
					Interval = 300
				};
				refreshTimer.Tick += OnRefreshTick;
			}
			else
			{
				refreshTimer.Stop();
			}
			refreshTimer.Start();
		}

		/// <summary>
		/// Detaching the handler before dropping the reference stops this timer from firing again;
		/// the next restart creates a new one.
		/// </summary>
		internal void ReleaseRefreshTimer()
		{
			if (refreshTimer == null)
			{
				return;
			}
			refreshTimer.Stop();
			refreshTimer.Tick -= OnRefreshTick;
			refreshTimer = null;
		}

		private void OnRefreshTick(object sender, EventArgs e)
		{
			// Releasing first makes each tick run once; a tick that arrives during a running load
			// is dropped, not rescheduled.
			ReleaseRefreshTimer();
			if (loadWorker.IsBusy)
			{
				return;
			}
			LangItem langItem = attributeLookup.GetSelectedDataRow() as LangItem;
			if (langItem == null)
			{
				DisableMainPanel();
				return;
			}
			EnableMainPanel();
			CurrentLanguage = langItem;
			Cursor = Cursors.AppStarting;
			// Remembered so OnTreeLoaded can give focus back after re-enabling the controls.
			focusedControl = base.ActiveControl;
			attributeLookup.Enabled = false;
			containerGroup.Enabled = (languageGroup.Enabled = (loadButton.Enabled = (saveButton.Enabled = false)));
			isLoading = true;
			loadWorker.RunWorkerAsync();
		}

		private void DisableMainPanel()
		{
			mainSplitContainer.Enabled = false;
		}

		private void EnableMainPanel()
		{
			mainSplitContainer.Enabled = true;
		}

		private void OnLoadStarting(object sender, EventArgs e)
		{
			RestartRefreshTimer();
			progressPanel.Visible = true;
		}

		private void BuildTreeNodes(object sender, DoWorkEventArgs e)
		{
			// Only the shell builder can supply a node to select; for the other builders it stays
			// null.
			TreeNode item = null;
			TreeNode treeRootNode = ((!CurrentLanguage.IsReport) ? ((!(CurrentLanguage.ModuleName == "ZennoDor.UI")) ? BuildModuleTree(out TranslationsDocument, out SourceDocument) : BuildShellTree(out TranslationsDocument, out SourceDocument, ref item)) : BuildReportTree(out TranslationsDocument, out SourceDocument));
			e.Result = new Tuple<TreeNode, TreeNode>(treeRootNode, item);
		}

		private void OnTreeLoaded(object sender, RunWorkerCompletedEventArgs e)
		{
			// The worker can finish after the form closes, when its controls can no longer be
			// used.
			if (base.Disposing || !base.IsHandleCreated)
			{
				return;
			}
			Tuple<TreeNode, TreeNode> tuple = (Tuple<TreeNode, TreeNode>)e.Result;
			TreeNode item = tuple.Item1;
			TreeNode item2 = tuple.Item2;
			nodeTree.BeginUpdate();
			nodeTree.Nodes.Clear();
			if (item != null)
			{
				nodeTree.Nodes.Add(item);
			}
			if (item2 == null)
			{
				XmlNode xmlNode = null;
				if (TranslatorSettings.SelectedNodeXPath != null)
				{
					xmlNode = TranslationsDocument.SelectSingleNode(TranslatorSettings.SelectedNodeXPath);
				}
				TreeNodeCollection nodes = nodeTree.Nodes;
				if (xmlNode != null)
				{
					// The loop starts at index 1, skipping the document element. It walks down
					// level by level, matching each ancestor's second attribute against node Tags.
					// It stops at the first level with no match, so the deepest matched ancestor
					// is selected.
					XmlNodeList xmlNodeList = xmlNode.SelectNodes("ancestor::*");
					if (xmlNodeList != null)
					{
						for (int num = 1; num < xmlNodeList.Count; num++)
						{
							if (!(nodes.Cast<TreeNode>().FirstOrDefault((TreeNode p) => (string)p.Tag == xmlNodeList[num].Attributes[1].Value) is TreeNode treeNode))
							{
								break;
							}
							item2 = treeNode;
							nodes = item2.Nodes;
						}
					}
				}
				else if (nodes.Count > 0)
				{
					item2 = nodes[0];
				}
			}
			if (item2 != null)
			{
				// Detaching AfterSelect keeps the programmatic selection from raising
				// OnTreeNodeSelected; the two calls below do that work explicitly.
				nodeTree.AfterSelect -= OnTreeNodeSelected;
				nodeTree.SelectedNode = item2;
				nodeTree.SelectedNode.EnsureVisible();
				nodeTree.AfterSelect += OnTreeNodeSelected;
				LoadTranslationDocument();
				ShowNodeDetails(nodeTree.SelectedNode);
			}
			nodeTree.EndUpdate();
			progressPanel.Visible = false;
			Cursor = Cursors.Default;
			// Load is enabled only when the language file exists, and save only when it does not.
			loadButton.Enabled = CurrentLanguage.Exists;
			saveButton.Enabled = !CurrentLanguage.Exists;
			attributeLookup.Enabled = (languageGroup.Enabled = (containerGroup.Enabled = true));
			Control control = focusedControl;
			if (control != null)
			{
				control.Focus();
			}
			isLoading = false;
		}

		private void OnLanguageChanging(object sender, ChangingEventArgs e)
		{
			// The prompt appears only while save is enabled and there are pending changes or the
			// language already exists. Cancel also sets e.Cancel, which keeps the current
			// selection.
			if (saveButton.Enabled && (!HasNoPendingChanges() || (CurrentLanguage != null && CurrentLanguage.Exists)))
			{
				DialogResult dialogResult = XtraMessageBox.Show(str_SaveCurrentLanguageFileQuestion, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (dialogResult)
				{
				case DialogResult.Yes:
					SaveCurrentLanguage();
					break;
				case DialogResult.No:
					CurrentLanguage.Modified = false;
					attributeLookup.Refresh();
					break;
				case DialogResult.Cancel:
					CurrentLanguage.Modified = false;
					e.Cancel = true;
					attributeLookup.Refresh();
					break;
				}
			}
		}

		private static IEnumerable<LangItem> ReadLanguages(string e)
		{
			return new LanguageEnumerator(-2) { CultureName = e };
		}

		private static string ReadFirstAttributeValue(Stream e)
		{
			using XmlReader xmlReader = XmlReader.Create(e);
			// Returns null when there is no languages element or no moduleName attribute.
			if (!xmlReader.ReadToFollowing("languages"))
			{
				return null;
			}
			if (!xmlReader.MoveToAttribute("moduleName"))
			{
				return null;
			}
			return xmlReader.Value;
		}

		private void OnChooseImageClick(object sender, EventArgs e)
		{
			imageDialog2.Filter = $"{str_ImageFiles}|*.bmp;*.jpg;*.jpeg;*.png|{str_AllFiles}|*.*";
			if (imageDialog2.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			try
			{
				byte[] array = File.ReadAllBytes(imageDialog2.FileName);
				Image image = new Bitmap(new MemoryStream(array));
				flagPicture.Image = image;
				// Tag holds the raw file bytes as base64, not a re-encoding of the bitmap. Any
				// failure is swallowed and leaves the picture unchanged.
				flagPicture.Tag = Convert.ToBase64String(array);
				ApplyNodeChanges(nodeTree.SelectedNode);
			}
			catch
			{
			}
		}

		private void OnItemsPanelResize(object sender, EventArgs e)
		{
			Size clientSize = itemsPanel.ClientSize;
			// Each item is 6 pixels narrower than the client area; for example, a 300-pixel client
			// area gives 294-pixel items.
			int width = clientSize.Width - 6;
			foreach (Control item in itemsPanel.Controls.Cast<Control>())
			{
				item.Width = width;
			}
		}
	}
}
