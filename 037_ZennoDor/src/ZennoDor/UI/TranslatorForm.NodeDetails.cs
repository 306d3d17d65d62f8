/*
 * Builds a pruned copy of a module's XML and a matching tree view, then lets the user view and
 * edit the translation of the selected tree node. CopyNodeTree walks the module document and fills
 * two parallel skeletons, one for source and one for translation. Each tree node's NodeTag links
 * it to its pair of elements. Selecting a node makes ShowNodeDetails show one editor per bound
 * attribute, while the optional reference document in translationDocument supplies the source-side
 * text. BrowseImage stores a picked icon, shrunk to at most 16x16, as base64 in imagePreview.Tag
 * before SaveNodeTranslation runs, and LoadTranslationDocument must run before ShowNodeDetails so
 * displayed values use the current reference file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Drawing.Imaging;

using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Classes;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        #region Private Methods

        //Рекурсивное построение дерева элементов модуля.
        private int CopyNodeTree(XmlNode sourceParent, XmlNode translationParent, TreeNode parentNode, XmlNode node)
        {
            // Counts item elements in this subtree; the caller adds it to its own count and it
            // decides whether this branch is kept.
            int count = 0;

            // Text, comment and childless nodes contribute nothing, which ends the recursion.
            if (!(node is XmlElement) || !node.HasChildNodes)
            {
                return count;
            }

            // Both copies are created detached and are attached only after the loop, and only if
            // the subtree held at least one item.
            XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(node.Name);
            XmlElement translationElement = translationParent.OwnerDocument.CreateElement(node.Name);
            var treeNode = new TreeNode(sourceElement.Name, 0, 0);

            foreach (XmlNode child in node.ChildNodes)
            {
                // Recursion runs for every child before the item check, so nested branches are
                // added to treeNode ahead of this level's items.
                count += CopyNodeTree(sourceElement, translationElement, treeNode, child);

                // Only children with one of the two item element names become editable items;
                // every other child is handled by the recursion alone.
                if (child.Name != ResourceStrings.Decrypt("", 59535) && child.Name != ResourceStrings.Decrypt("", 60871))
                {
                    continue;
                }

                if (!(child is XmlElement childElement))
                {
                    continue;
                }

                // An item without the name attribute is skipped and not counted.
                if (!childElement.HasAttribute(ResourceStrings.Decrypt("", 60081)))
                {
                    continue;
                }

                string itemName = childElement.GetAttribute(ResourceStrings.Decrypt("", 60081));
                XmlElement sourceItem;
                XmlElement translationItem;
                TreeNode itemNode;

                if (child.Name == ResourceStrings.Decrypt("", 59535))
                {
                    // The value attribute differs per item kind; items lacking it are skipped.
                    if (!childElement.HasAttribute(ResourceStrings.Decrypt("", 60366)))
                    {
                        continue;
                    }

                    string value = childElement.GetAttribute(ResourceStrings.Decrypt("", 60366));

                    sourceItem = sourceElement.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 59535));
                    translationItem = translationElement.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 59535));
                    itemNode = new TreeNode(ResourceStrings.Decrypt("", 60672) + itemName, 6, 6);

                    sourceItem.SetAttribute(ResourceStrings.Decrypt("", 60081), itemName);
                    // The source copy keeps the attribute with an empty value so ShowNodeDetails
                    // finds it and shows an editor. The translation copy gets the value only when
                    // it is not blank.
                    sourceItem.SetAttribute(ResourceStrings.Decrypt("", 60366), string.Empty);
                    translationItem.SetAttribute(ResourceStrings.Decrypt("", 60081), itemName);

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        translationItem.SetAttribute(ResourceStrings.Decrypt("", 60366), value);
                    }
                }
                else
                {
                    if (!childElement.HasAttribute(ResourceStrings.Decrypt("", 60601)))
                    {
                        continue;
                    }

                    string value = childElement.GetAttribute(ResourceStrings.Decrypt("", 60601));

                    sourceItem = sourceElement.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 60871));
                    translationItem = translationElement.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 60871));
                    // Same pattern as the first kind, using its own value attribute and label
                    // prefix.
                    itemNode = new TreeNode(ResourceStrings.Decrypt("", 60430) + itemName, 6, 6);

                    sourceItem.SetAttribute(ResourceStrings.Decrypt("", 60081), itemName);
                    sourceItem.SetAttribute(ResourceStrings.Decrypt("", 60601), string.Empty);
                    translationItem.SetAttribute(ResourceStrings.Decrypt("", 60081), itemName);

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        translationItem.SetAttribute(ResourceStrings.Decrypt("", 60601), value);
                    }
                }

                // Only items that passed every check reach this point, so count equals the number
                // of tree leaves added under treeNode.
                count++;

                sourceElement.AppendChild(sourceItem);
                translationElement.AppendChild(translationItem);

                // Leaf items pass 0 as the count; branch nodes pass their subtree total below.
                itemNode.Tag = new NodeTag(sourceItem, translationItem, 0);

                ApplyImageIndexes(itemNode);

                treeNode.Nodes.Add(itemNode);
            }

            // Branches with no items anywhere below them are dropped entirely, in both XML copies
            // and in the tree.
            if (count == 0)
            {
                return count;
            }

            sourceParent.AppendChild(sourceElement);
            translationParent.AppendChild(translationElement);

            treeNode.Tag = new NodeTag(sourceElement, translationElement, count);

            ApplyImageIndexes(treeNode);

            parentNode.Nodes.Add(treeNode);

            return count;
        }

        //Отображение информации о локализации выбранного элемента модуля.
        private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowNodeDetails(e.Node);
        }

        //Фактическое отображение информациии о локализации выбранного элемента модуля.
        private void ShowNodeDetails(TreeNode node)
        {
            // A null selection, such as after the tree is cleared, blanks the label and hides
            // every editor.
            if (node is null)
            {
                this.infoLabel.Text = string.Empty;

                this.columnEntries.ForEach(x => x.Editor.Visible = false);

                return;
            }

            var tag = (NodeTag)node.Tag;

            // Shows counts in the form "translated of total", with str_of as the localized
            // separator word.
            this.infoLabel.Text = string.Format("{0} {1} {2}", tag.TranslatedCount, str_of, tag.TotalCount);

            //Скрываем все поля ввода, не относящиеся к текущему элементу модуля.
            foreach (BindingEntry entry in this.columnEntries)
            {
                // An editor is shown only when the source element carries its attribute. Items
                // from CopyNodeTree carry just their name and value attributes, so only the
                // matching editors appear.
                XmlAttribute source = tag.SourceElement.GetAttributeNode(entry.AttributeName);

                if (source is null)
                {
                    entry.Editor.Visible = false;
                    continue;
                }

                // The translation attribute may be missing when the item had a blank value.
                // ShowValue receives null in that case.
                XmlAttribute translation = tag.TranslationElement.GetAttributeNode(entry.AttributeName);

                entry.ShowValue(source, translation);

                entry.Editor.Visible = true;
            }
        }

        //Изменение перевода выбранного элемента модуля.
        private void OnTranslationTextChanged(object sender, EventArgs e)
        {
            SaveNodeTranslation(this.ElementTree.SelectedNode);
        }

        //Выбор файла с иконкой.
        private void BrowseImage(object sender, EventArgs e)
        {
            // Filter lists the image extensions first, then an "all files" fallback.
            this.imageDialog.Filter = $@"{this.str_ImageFiles}|*.bmp;*.jpg;*.png;*.ico|{this.str_AllFiles}|*.*";

            if (this.imageDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            try
            {
                // Bytes are read once so the same buffer can be decoded and, for small images,
                // stored unchanged as base64.
                var fileBytes = File.ReadAllBytes(this.imageDialog.FileName);
                Bitmap image;
                int width, height;

                //Уменьшаем размер иконки до 16x16.
                const int maxWidth = 16, maxHeight = 16;

                image = new Bitmap(new MemoryStream(fileBytes));

                // Images already within 16x16 are kept in their original encoding, with no
                // resizing or warning.
                if (image.Width <= maxWidth && image.Height <= maxHeight)
                {
                    this.imagePreview.Image = image;
                    this.imagePreview.Tag = Convert.ToBase64String(fileBytes);

                    SaveNodeTranslation(this.ElementTree.SelectedNode);

                    return;
                }

                // Compares aspect ratios by cross-multiplying, which avoids division. For 64x32,
                // 1024 >= 512 gives 16x8. For 20x30, 320 < 480 gives width round(10.67) = 11, so
                // the result is 11x16.
                if (image.Width * maxHeight >= maxWidth * image.Height)
                {
                    //Ширина больше или равна высоте.
                    width = maxWidth;
                    // MidpointRounding.AwayFromZero makes 0.5 results round up, for example 7.5
                    // becomes 8.
                    height = (int)Math.Round((double)maxWidth * image.Height / image.Width, MidpointRounding.AwayFromZero);
                }
                else
                {
                    //Высота больше ширины.
                    width = (int)Math.Round((double)maxHeight * image.Width / image.Height, MidpointRounding.AwayFromZero);
                    height = maxHeight;
                }

                // The new bitmap has exactly the scaled size, so no padding to 16x16 is added.
                Bitmap resized = new Bitmap(width, height);

                using (Graphics graphics = Graphics.FromImage(resized))
                {
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    graphics.DrawImage(image, 0, 0, width, height);

                    using (var stream = new MemoryStream())
                    {
                        // Resized icons are always re-encoded as PNG, whatever the input format.
                        resized.Save(stream, ImageFormat.Png);

                        this.imagePreview.Image = resized;
                        this.imagePreview.Tag = Convert.ToBase64String(stream.ToArray());
                    }
                }

                SaveNodeTranslation(this.ElementTree.SelectedNode);

                // The warning reports the final size, for example "11x16".
                XtraMessageBox.Show(this.str_ImageSizeReducedWarning + @" " + width + @"x" + height, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch { }
        }

        //Активация выбора языка в зависимости от переключателя и перезагрузка перевода.
        private void OnEnableCheckChanged(object sender, EventArgs e)
        {
            // The language selector is usable only while the checkbox is on, and
            // LoadTranslationDocument also reads the checkbox.
            this.FontCombo.Enabled = this.OriginalLanguageCheck.Checked;

            LoadTranslationDocument();

            ShowNodeDetails(this.ElementTree.SelectedNode);
        }

        //Перезагрузка перевода.
        private void ReloadTranslation(object sender, EventArgs e)
        {
            LoadTranslationDocument();

            ShowNodeDetails(this.ElementTree.SelectedNode);
        }

        //Загрузка перевода модуля для выбранного языка.
        private void LoadTranslationDocument()
        {
            // With the checkbox off or no language chosen, the reference document is null and
            // GetAttributeValue falls back to the attribute itself.
            if (!this.OriginalLanguageCheck.Checked)
            {
                this.translationDocument = null;

                return;
            }

            if (this.FontCombo.SelectedIndex <= 0)
            {
                this.translationDocument = null;

                return;
            }

            try
            {
                // Looks up the language name by the combo index, so combo order must match the
                // main window's language list.
                string language = AppBootstrap.MainWindow.GetLanguageName(this.FontCombo.SelectedIndex);
                string fileName = null;

                if (this.currentLanguage.IsReport)
                {
                    // Report modules look for "<ModuleName>.xml" in
                    // modulesFolder\ws\js\<language>.
                    var directory = new DirectoryInfo(Path.Combine(GlobalSettings.modulesFolder, "ws", "js", language));

                    if (!directory.Exists)
                    {
                        this.translationDocument = null;
                    }

                    FileInfo file = directory.GetFiles(this.currentLanguage.ModuleName + @".xml").FirstOrDefault();

                    // When no file matches, fileName stays null and an empty document is kept
                    // instead of null.
                    if (!(file is null))
                    {
                        fileName = file.FullName;
                    }
                }
                else
                {
                    string name = string.Format("{0}.ru.xml", this.currentLanguage.ModuleName, language.ToLower());

                    // AutoGRAPH files sit directly in intLanguagesFolder. Other modules use
                    // intLanguagesFolder with the module name appended by plain string
                    // concatenation, not as a separate path segment.
                    fileName = this.currentLanguage.ModuleName == "AutoGRAPH" ? Path.Combine(GlobalSettings.intLanguagesFolder, name) : Path.Combine(GlobalSettings.intLanguagesFolder + this.currentLanguage.ModuleName, name);
                }

                this.translationDocument = new XmlDocument();

                if (fileName != null)
                {
                    // A load or parse error falls to the catch and leaves translationDocument
                    // null.
                    this.translationDocument.Load(fileName);
                }
            }
            catch
            {
                this.translationDocument = null;
            }
        }

        //Получения перевода текущего атрибута элемента модуля.
        private string GetAttributeValue(XmlAttribute attribute)
        {
            // Falls back to the attribute's own value when there is no reference document, no node
            // at the same XPath, or only a blank value there.
            string result = attribute.Value;

            if (!(this.translationDocument is null))
            {
                // getAttributeXPath builds the lookup path. A match counts only if the node found
                // is an attribute.
                if (this.translationDocument.SelectSingleNode(attribute.getAttributeXPath()) is XmlAttribute translated)
                {
                    if (!string.IsNullOrWhiteSpace(translated.Value))
                    {
                        result = translated.Value;
                    }
                }
            }

            return result;
        }

        private string GetAttributeText(XmlAttribute attribute)
        {
            // Missing translation attributes show as empty text instead of causing a null
            // reference.
            return ((attribute is null) ? (string.Empty) : (attribute.Value));
        }

        //Отображение перевода текущего атрибута элемента модуля.
        private void ShowAttributeValues(XmlAttribute source, XmlAttribute translation)
        {
            this.sourceTextEdit.Text = GetAttributeValue(source);

            // The handler is detached while the text is set in code, so loading a value does not
            // trigger SaveNodeTranslation and write it back.
            this.titleEdit.TextChanged -= new EventHandler(OnTranslationTextChanged);
            this.titleEdit.Text = GetAttributeText(translation);
            this.titleEdit.TextChanged += new EventHandler(OnTranslationTextChanged);
        }

        //Проверка назначен ли вообще перевод текущему атрибуту элемента модуля
        //и, если назначен, занесение перевода в узел.
        private void SetAttributeIfNotEmpty(string name, XmlElement element)
        {
            // Blank input leaves the element unchanged and does not remove an existing attribute,
            // so a blank edit never writes an empty translation.
            if (!string.IsNullOrWhiteSpace(this.titleEdit.Text))
            {
                element.SetAttribute(name, this.titleEdit.Text);
            }
        }

        #endregion //Private Methods
    }
}
