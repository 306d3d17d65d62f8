using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;

namespace ZennoDor
{
	/// <summary>
	/// Класс
	/// </summary>
	public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Обработчик завершения выполнения задачи фонового исполнения генерации дерева из существующего языкового документа
		/// </summary>
		/// <param name="sender">Источник вызова</param>
		/// <param name="e">Параметры события завершения воркера</param>
		private void bgwFillTree_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The worker can finish after the form was closed or hidden, so the tree and buttons
			// are left untouched then.
			if (this.IsDisposed || !Visible)
			{
				return;
			}
			Tuple<TreeNode, TreeNode> result = (Tuple<TreeNode, TreeNode>)e.Result;
			TreeNode expandTo = result.Item1;
			TreeNode selectTo = result.Item2;
			this.tvItems.BeginUpdate();
			this.tvItems.Nodes.Clear();
			if (expandTo != null)
			{
				this.tvItems.Nodes.Add(expandTo);
			}
			if (selectTo == null)
			{
				XmlNode node_with_langItemName = null;    // Узел дока языка из которого брать имя выбранного узла в дереве
				if (Guard.LanguageItemName != null)      // Узел был закэширован ранее
				{
					node_with_langItemName = docLangData.FindNodeLanguageItemForName(Guard.LanguageItemName);
				}
				TreeNodeCollection srcNodes = this.tvItems.Nodes;
				if (node_with_langItemName != null)
				{
					// A cached name is a path split on '-', '/' or '\'. The first segment is
					// skipped, and each later one is matched by Tag one level deeper.
					string[] pathNodeNames = Guard.LanguageItemName.Split(new char[] { '-', '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 1; i < pathNodeNames.Length; ++i)  // Перебираем "путь" в поисках последней цели, начиная со второго элемента
					{
						TreeNode t = srcNodes.Cast<TreeNode>().FirstOrDefault(x => (string)x.Tag == pathNodeNames[i]);
						if (t == null)
						{
							// Stops at the first segment with no match, so the deepest matched
							// node stays as the selection.
							break;
						}
						else
						{
							selectTo = t;
							srcNodes = selectTo.Nodes;
						}
					}
				}
				else if (srcNodes.Count > 0)
				{
					// With no usable cached name, the first top-level node is selected.
					selectTo = srcNodes[0];
				}
			}
			string itemToSel;
			// This is read before the selection below changes, so Guard keeps the item that was
			// selected before the rebuild.
			if (this.tvItems.SelectedNode == null)
			{
				itemToSel = null;      // Выбранный элемент ("относительный путь" к узлу дерева через узлы "-")
			}
			else
			{
				itemToSel = ((NodeInfo)this.tvItems.SelectedNode.Tag).Item.ToString();
			}
			if (selectTo != null) // В очередь пробуем выбрать элемент из закэшированного имени, или ищем рутовый элемнт 
			{
				// The handler is detached so that setting SelectedNode in code does not run
				// tvItems_AfterSelect. The selection logic then runs once, explicitly, after the
				// panel is refreshed.
				this.tvItems.AfterSelect -= this.tvItems_AfterSelect;
				this.tvItems.SelectedNode = selectTo;
				this.tvItems.SelectedNode.EnsureVisible();
				this.tvItems.AfterSelect += this.tvItems_AfterSelect;
				this.RefreshTranslatePanel();
				this.treeView1_AfterSelect(this.tvItems.SelectedNode);
			}
			this.tvItems.EndUpdate();
			Guard.LanguageItemName = itemToSel;      // Сохранённое имя узла нужного для отображения в дереве
			this.Cursor = Cursors.Default;
			this.progressPanel1.Visible = false;
			this.cmbLanguages.Enabled = true;
			this.gcMain.Enabled = this.gcLanguage.Enabled = true;
			// Default languages can only be saved under a new name.
			this.btnSaveLangFile.Enabled = !this.currentItem.IsDefault;
			this.btnSaveLangFileAs.Enabled = this.currentItem.IsDefault;
			if (ctrlToFill != null)
			{
				ctrlToFill.Focus();
			}
			draw = false;
		}
		/// <summary>
		/// Обработчик изменения индекса языка в списке
		/// </summary>
		/// <param name="sender">Источник вызова</param>
		/// <param name="e">Параметры события изменения языка</param>
		private void cmbLanguages_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// && binds tighter than ||. No prompt is shown when saving is disabled, or when
			// CheckTextBoxesChange is true and the current item is absent or not default.
			if (!this.btnSaveLangFile.Enabled || this.CheckTextBoxesChange() && (currentItem == null || !currentItem.IsDefault))
			{
				return;
			}
			DialogResult dr = MessageBox.Show(this.str_SaveCurrentLanguageFileQuestion, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			switch (dr)
			{
				case DialogResult.Yes:
					this.SaveCurrentLanguageFile();
					break;
				// No and Cancel both drop the edits and roll back the value. Only Cancel also
				// stops the language switch.
				case DialogResult.No:
					this.currentItem.UseChanges = false;
					this.cmbLanguages.RollbackEditValue();
					break;
				case DialogResult.Cancel:
					this.currentItem.UseChanges = false;
					this.cmbLanguages.RollbackEditValue();
					e.Cancel = true;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Метод
		/// </summary>
		/// <param name="source">Имя исходного файла</param>
		/// <returns>Список</returns>
		private static IEnumerable<LangItem> EnumerateLanguages(String source)
		{
			// Evaluated lazily, so each XML file is parsed only as the sequence is enumerated.
			return from String file in Directory.EnumerateFiles(source, "*.xml")
				   select new LangItem
					   {
						   FileName = file,
						   Name = XmlDocExtensions.ImportDocument(file).FindNodeLangName()
					   };
		}
		/// <summary>
		/// Открытие диалога выбора файла иконки языка
		/// </summary>
		/// <param name="sender">Источник вызова</param>
		/// <param name="e">Параметры события</param>
		private void pbFlag_DoubleClick(object sender, EventArgs e)
		{
			// The filter alternates display text and pattern, separated by '|'.
			this.openFileDialog1.Filter = string.Concat(new string[]
			{
				this.str_ImageFiles,
				"|*.jpg;*.jpeg;*.png;*.bmp;*.gif|",
				this.str_AllFiles, "|*.*"
			});
			if (this.openFileDialog1.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			try
			{
				byte[] fileBuf = File.ReadAllBytes(this.openFileDialog1.FileName);
				// Two streams are built from the same bytes, so the Bitmap keeps its own stream
				// and Tag gets an independent copy starting at position 0.
				Bitmap img = new Bitmap(new MemoryStream(fileBuf));
				this.pbFlag.Image = img;
				this.pbFlag.Tag = new MemoryStream(fileBuf);
				this.checkTextBoxesChange(this.tvItems.SelectedNode);
			}
			catch
			{

			}
		}
		/// <summary>
		/// Событие
		/// </summary>
		/// <param name="sender">Источник вызова</param>
		/// <param name="e">Параметры изменения размера переводческой панели</param>
		private void translatePanel_Resize(object sender, EventArgs e)
		{
			// Leaves a 6-pixel margin. A 400-pixel-wide panel gives fields 394 pixels wide.
			int parentWidth = this.pnlTranslatePanel.Size.Width - 6;
			foreach (Control item in this.pnlTranslatePanel.Controls.Cast<Control>())
			{
				item.Width = parentWidth;
			}
		}
		/// <summary>
		/// Освобождает все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">Истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
