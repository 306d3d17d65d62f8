/*
 * Edits one language's translations in a tree of XML attribute nodes. Each AttributeNode pairs a
 * code element, which holds the original values, with a description element, which holds the
 * translated values. When a node is shown, each SetAttributeValueAs* method fills an editor pair:
 * the original value, optionally taken from a separately loaded comparison document (_docOrig),
 * and the translated value. StoreAttributeFromForm rebuilds the description element from those
 * editors through the per-item assign delegates, then marks the language as modified. The find
 * buttons walk the tree through MatchesFindMode. Switching language is debounced by a timer and
 * then hands the tree loading to a background worker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

using DevExpress.XtraEditors;

namespace ZennoDor
{
    public partial class TranslatorForm : XtraForm
    {
        #region Language

        /// <summary>
        /// Sets the small image value from a file. An image that already fits in 16x16 is stored as
        /// the base64 of the file's own bytes. A larger one is scaled to fit, re-encoded as PNG,
        /// stored, and the user is warned with the new size. Any exception is caught and ignored,
        /// so an unreadable file gives no message.
        /// </summary>
        private void tlbImageLoadOriginal_Click(object sender, EventArgs e)
        {
            _dlgImageOpen.Filter = string.Concat(str_ImageFiles, ModuleConstants.ImageFilesFilter, str_AllFiles, ModuleConstants.AllFilesFilter);

            if (_dlgImageOpen.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // The file is read into a byte array first so that the same bytes can be
                    // decoded for display and also kept verbatim as the stored base64 value when
                    // no scaling is needed.
                    byte[] ba = File.ReadAllBytes(_dlgImageOpen.FileName);
                    Bitmap bmpSource = new Bitmap(new MemoryStream(ba));

                    int iMaxWidth = 16;
                    int iMaxHeight = 16;

                    // Both sides must fit. For example, 16x10 is stored unchanged, while 20x10
                    // goes to the scaling branch.
                    if (bmpSource.Width <= iMaxWidth && bmpSource.Height <= iMaxHeight)
                    {
                        pcbValueImageSmall.Image = bmpSource;
                        pcbValueImageSmall.Tag = Convert.ToBase64String(ba);

                        StoreAttributeFromForm(tvElements.SelectedNode);
                    }
                    else
                    {
                        int iNewWidth;
                        int iNewHeight;

                        // Compares the two aspect ratios by cross-multiplying instead of dividing.
                        // For 32x20, 32*16=512 >= 16*20=320, so the width becomes 16 and the
                        // height becomes round(16*20/32)=10. For 20x40, 320 < 640, so the height
                        // becomes 16 and the width becomes round(16*20/40)=8.
                        if (bmpSource.Width * iMaxHeight >= iMaxWidth * bmpSource.Height)
                        {
                            iNewWidth = iMaxWidth;
                            // Rounding away from zero turns a .5 result upward, for example 7.5
                            // into 8. A result of 0 makes the Bitmap constructor below throw, and
                            // the outer catch then leaves the value unstored.
                            iNewHeight = (int)Math.Round((double)(iMaxWidth * bmpSource.Height) / (double)bmpSource.Width, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            iNewWidth = (int)Math.Round((double)(iMaxHeight * bmpSource.Width) / (double)bmpSource.Height, MidpointRounding.AwayFromZero);
                            iNewHeight = iMaxHeight;
                        }

                        Bitmap bmpDest = new Bitmap(iNewWidth, iNewHeight);
                        Graphics gphDest = Graphics.FromImage(bmpDest);
                        // Half pixel offset together with bicubic interpolation is the usual GDI+
                        // setting for smooth downscaling without a half-pixel shift at the edges.
                        gphDest.PixelOffsetMode = PixelOffsetMode.Half;
                        gphDest.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        gphDest.DrawImage(bmpSource, 0, 0, iNewWidth, iNewHeight);

                        MemoryStream ms = new MemoryStream();
                        try
                        {
                            // For a scaled image the Tag holds the PNG encoding of the scaled
                            // bitmap, not the file's bytes, so the stored value matches what the
                            // picture box shows.
                            bmpDest.Save(ms, ImageFormat.Png);

                            pcbValueImageSmall.Image = bmpDest;
                            pcbValueImageSmall.Tag = Convert.ToBase64String(ms.ToArray());
                        }
                        finally
                        {
                            if (ms != null)
                            {
                                ms.Dispose();
                            }
                        }

                        // Must run after both Image and Tag are set, because the rebuild reads the
                        // editors' state; SetValueImageSmallValue, for instance, writes whatever
                        // is in pcbValueImageSmall.Tag.
                        StoreAttributeFromForm(tvElements.SelectedNode);

                        MessageBox.Show(string.Concat(str_ImageSizeReducedWarning, "\n\n", iNewWidth, " x ", iNewHeight), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Rewrites the selected node's description element from the form. All of its attributes
        /// are removed, the code attribute is copied from the code element, and then each attribute
        /// item whose name exists on the code element invokes its dataAssignValue delegate. The
        /// SetValue* methods below have the (attribute name, element) shape that delegate is called
        /// with. The node must be non-null and carry an AttributeNode in its Tag.
        /// </summary>
        private void StoreAttributeFromForm(TreeNode tnAttribute)
        {
            AttributeNode oAttributeNode = (AttributeNode)tnAttribute.Tag;

            XmlElement xlmAttributeCodeElement = oAttributeNode.AttributeCodeElement;
            XmlElement xlmAttributeDescriptionElement = oAttributeNode.AttributeDescriptionElement;

            // Because everything is cleared first and the SetValue* methods skip empty editors,
            // emptying a field removes that translated attribute instead of storing an empty
            // string.
            xlmAttributeDescriptionElement.Attributes.RemoveAll();

            XmlAttribute xatAttributeCode = xlmAttributeCodeElement.GetAttributeNode(ModuleConstants.Code);

            if (xatAttributeCode != null)
            {
                xlmAttributeDescriptionElement.SetAttribute(xatAttributeCode.Name, xatAttributeCode.Value);
            }

            // Items whose attribute is absent from the code element are skipped, so the
            // description element never gains attributes that the original lacks.
            foreach (AttributeItem atiItem in _lstAttributeItems)
            {
                if (xlmAttributeCodeElement.HasAttribute(atiItem.dataSeekAttributeName))
                {
                    atiItem.dataAssignValue(atiItem.dataSeekAttributeName, xlmAttributeDescriptionElement);
                }
            }

            // Every ancestor up to the root is passed to UpdateNodeAppearance too, not only the
            // edited node.
            while (tnAttribute != null)
            {
                UpdateNodeAppearance(tnAttribute);
                tnAttribute = tnAttribute.Parent;
            }

            // Flags the language as modified and enables saving; nothing is written to disk here.
            _lngLang.modified = true;
            tlbSaveFile.Enabled = true;

            cbeLanguage.Refresh();
        }

        /// <summary>
        /// Toggling comparison loads or drops _docOrig and then redisplays the selected node, so
        /// the original-value editors switch between the code element's own values and the
        /// comparison language's values.
        /// </summary>
        private void chkCompareOriginal_CheckedChanged(object sender, EventArgs e)
        {
            cbeOriginalLanguage.Enabled = chkCompareOriginal.Checked;
            LoadOriginalDocument();
            ShowAttributeInForm(tvElements.SelectedNode);
        }

        /// <summary>
        /// Picking another comparison language reloads _docOrig and refreshes the original-value
        /// editors of the selected node in the same way.
        /// </summary>
        private void cbeOriginalLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadOriginalDocument();
            ShowAttributeInForm(tvElements.SelectedNode);
        }

        /// <summary>
        /// Sets _docOrig to the comparison document, or to null when comparison is off or index 0
        /// is selected. Module languages look in the module originals folder for that language and
        /// take the first file matching the language code plus the file pattern. Other languages
        /// build the name from OriginalFileNameFormat with the code and the lowercased language
        /// code. Any exception leaves _docOrig null.
        /// </summary>
        private void LoadOriginalDocument()
        {
            if (!chkCompareOriginal.Checked || cbeOriginalLanguage.SelectedIndex <= 0)
            {
                _docOrig = null;
                return;
            }

            try
            {
                // The combo's selected index is mapped to a language code through the settings
                // list, so both must list languages in the same order.
                string strOrigLanguage = TranslatorSettings.OriginalLanguages.GetLanguageCode(cbeOriginalLanguage.SelectedIndex);
                string strFileName = null;

                if (_lngLang.isModule)
                {
                    DirectoryInfo diFolder = new DirectoryInfo(Path.Combine(new string[] { Classes.GlobalSettings.modulesFolder, ModuleConstants.ModuleLanguagesFolder, ModuleConstants.ModuleOriginalsFolder, strOrigLanguage }));

                    if (!diFolder.Exists)
                    {
                        _docOrig = null;
                    }

                    // FirstOrDefault takes the first match in the order GetFiles returns; with no
                    // match strFileName stays null.
                    FileInfo fiFile = diFolder.GetFiles(string.Concat(_lngLang.code, ModuleConstants.LanguageFilePattern)).FirstOrDefault();

                    if (fiFile != null)
                    {
                        strFileName = fiFile.FullName;
                    }
                }
                else
                {
                    string strFile = string.Format(ModuleConstants.OriginalFileNameFormat, _lngLang.code, strOrigLanguage.ToLower());

                    // The contextual file sits directly in the languages folder. Other codes use a
                    // subfolder whose path is the folder string concatenated with the code,
                    // without Path.Combine adding a separator.
                    strFileName = _lngLang.code == ModuleConstants.FilenameTranslatedsContextual
                        ? Path.Combine(Classes.GlobalSettings.intLanguagesFolder, strFile)
                        : Path.Combine(string.Concat(Classes.GlobalSettings.intLanguagesFolder, _lngLang.code), strFile);
                }

                // When no file was found _docOrig is an empty document rather than null. Its XPath
                // lookups find nothing, so original values fall back to the code element.
                _docOrig = new XmlDocument();

                if (strFileName != null)
                {
                    _docOrig.Load(strFileName);
                }
            }
            catch
            {
                _docOrig = null;
            }
        }

        /// <summary>
        /// Returns the code element's value unless the comparison document has an attribute at the
        /// same path, as built by GetXPath, with a non-empty value. For example, a code value "A"
        /// with comparison value "B" gives "B", while an empty comparison value gives "A".
        /// </summary>
        private string GetOriginalElementValue(XmlAttribute XmlOriginalAttribute)
        {
            string strValue = XmlOriginalAttribute.Value;

            if (_docOrig != null)
            {
                XmlAttribute xatOrigAttribute = _docOrig.SelectSingleNode(XmlOriginalAttribute.GetXPath()) as XmlAttribute;

                if (xatOrigAttribute != null)
                {
                    if (!string.IsNullOrEmpty(xatOrigAttribute.Value))
                    {
                        strValue = xatOrigAttribute.Value;
                    }
                }
            }

            return strValue;
        }

        /// <summary>
        /// A missing translated attribute is shown as an empty editor, so untranslated values
        /// appear blank.
        /// </summary>
        private string GetElementValue(XmlAttribute XmlLocalizedAttribute)
        {
            if (XmlLocalizedAttribute == null)
            {
                return string.Empty;
            }

            return (XmlLocalizedAttribute.Value);
        }

        /// <summary>
        /// The change handler is detached while the editor is filled, so loading a node does not
        /// run Value_Changed as if the user had typed. The same detach, assign, reattach order is
        /// used by every SetAttributeValueAs* method below.
        /// </summary>
        private void SetAttributeValueAsText(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            teValueOriginal.Text = GetOriginalElementValue(XmlOriginalAttribute);
            teValue.EditValueChanged -= new EventHandler(Value_Changed);
            teValue.Text = GetElementValue(XmlLocalizedAttribute);
            teValue.EditValueChanged += new EventHandler(Value_Changed);
        }

        /// <summary>
        /// Writes only a non-empty value. Combined with the clearing in StoreAttributeFromForm, an
        /// empty editor means the attribute is absent.
        /// </summary>
        private void SetValueText(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(teValue.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, teValue.Text);
            }
        }

        private void SetAttributeValueAsMemo(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            meValueOriginal.Text = GetOriginalElementValue(XmlOriginalAttribute);
            meValue.EditValueChanged -= new EventHandler(Value_Changed);
            meValue.Text = GetElementValue(XmlLocalizedAttribute);
            meValue.EditValueChanged += new EventHandler(Value_Changed);
        }

        private void SetValueMemo(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(meValue.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, meValue.Text);
            }
        }

        /// <summary>
        /// Shows a RightToLeft value. Names are parsed case-insensitively into the enum's integer
        /// value, and -1 means nothing parsed. A parsable value in the comparison document
        /// overrides the code element's value. The integer is used directly as a combo index, so
        /// the combo items must follow the enum order No=0, Yes=1, Inherit=2.
        /// </summary>
        private void SetAttributeValueAsRtfRtl(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            int iIndex = -1;

            try
            {
                iIndex = (int)Enum.Parse(typeof(RightToLeft), XmlOriginalAttribute.Value, true);
            }
            catch { }

            if (_docOrig != null)
            {
                XmlAttribute xatOrigAttribute = _docOrig.SelectSingleNode(XmlOriginalAttribute.GetXPath()) as XmlAttribute;

                if (xatOrigAttribute != null)
                {
                    try
                    {
                        iIndex = (int)Enum.Parse(typeof(RightToLeft), xatOrigAttribute.Value, true);
                    }
                    catch { }
                }
            }

            teValueRightToLeftOriginal.Text = iIndex >= 0 ? cmbValueRightToLeft.Items[iIndex].ToString() : string.Empty;

            // Reset so that a missing or unparsable translated value leaves the combo with no
            // selection.
            iIndex = -1;

            if (XmlLocalizedAttribute != null)
            {
                try
                {
                    iIndex = (int)Enum.Parse(typeof(RightToLeft), XmlLocalizedAttribute.Value, true);
                }
                catch { }
            }

            cmbValueRightToLeft.SelectedIndexChanged -= new EventHandler(Value_Changed);
            cmbValueRightToLeft.SelectedIndex = iIndex;
            cmbValueRightToLeft.SelectedIndexChanged += new EventHandler(Value_Changed);
        }

        /// <summary>
        /// Converts the index back through the enum, so the stored text is the enum name, for
        /// example index 1 becomes "Yes". With no selection nothing is written.
        /// </summary>
        private void SetValueRtfRtl(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (cmbValueRightToLeft.SelectedIndex >= 0)
            {
                XmlCurrentElement.SetAttribute(AttributeName, ((RightToLeft)cmbValueRightToLeft.SelectedIndex).ToString());
            }
        }

        /// <summary>
        /// Shows the large image pair. Each picture box is cleared first, so a value that fails
        /// base64 or image decoding shows nothing. The Tag keeps the base64 string exactly as read,
        /// and saving writes that same text back.
        /// </summary>
        private void SetAttributeValueAsImageLarge(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            pcbValueImageLargeOriginal.Image = null;
            pcbValueImageLargeOriginal.Tag = null;

            try
            {
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(XmlOriginalAttribute.Value));
                {
                    Bitmap bmpSource = new Bitmap(ms);

                    pcbValueImageLargeOriginal.Image = bmpSource;
                    pcbValueImageLargeOriginal.Tag = XmlOriginalAttribute.Value;
                }
            }
            catch { }

            // A decodable image in the comparison document replaces the one taken from the code
            // element; if it fails to decode, the earlier image stays.
            if (_docOrig != null)
            {
                XmlAttribute xatOrigAttribute = _docOrig.SelectSingleNode(XmlOriginalAttribute.GetXPath()) as XmlAttribute;

                if (xatOrigAttribute != null)
                {
                    try
                    {
                        Bitmap bmpSource = new Bitmap(new MemoryStream(Convert.FromBase64String(xatOrigAttribute.Value)));

                        pcbValueImageLargeOriginal.Image = bmpSource;
                        pcbValueImageLargeOriginal.Tag = xatOrigAttribute.Value;
                    }
                    catch { }
                }
            }

            pcbValueImageLarge.Image = null;
            pcbValueImageLarge.Tag = null;

            if (XmlLocalizedAttribute != null)
            {
                try
                {
                    Bitmap bmpSource = new Bitmap(new MemoryStream(Convert.FromBase64String(XmlLocalizedAttribute.Value)));

                    pcbValueImageLarge.Image = bmpSource;
                    pcbValueImageLarge.Tag = XmlLocalizedAttribute.Value;
                }
                catch { }
            }
        }

        /// <summary>
        /// A null Tag, which follows from a missing or undecodable image, leaves the attribute out
        /// of the rebuilt element.
        /// </summary>
        private void SetValueImageLargeValue(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (pcbValueImageLarge.Tag != null)
            {
                XmlCurrentElement.SetAttribute(AttributeName, pcbValueImageLarge.Tag.ToString());
            }
        }

        /// <summary>
        /// Same as the large image pair, but a decoded image wider or taller than 16 pixels is not
        /// shown and its Tag stays null. For the translated value this means
        /// SetValueImageSmallValue writes nothing, so the next StoreAttributeFromForm drops that
        /// attribute.
        /// </summary>
        private void SetAttributeValueAsImageSmall(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            pcbValueImageSmallOriginal.Image = null;
            pcbValueImageSmallOriginal.Tag = null;

            try
            {
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(XmlOriginalAttribute.Value));
                {
                    Bitmap bmpSource = new Bitmap(ms);

                    if (bmpSource.Width <= 16 && bmpSource.Height <= 16)
                    {
                        pcbValueImageSmallOriginal.Image = bmpSource;
                        pcbValueImageSmallOriginal.Tag = XmlOriginalAttribute.Value;
                    }
                }
            }
            catch { }

            if (_docOrig != null)
            {
                XmlAttribute xatOrigAttribute = _docOrig.SelectSingleNode(XmlOriginalAttribute.GetXPath()) as XmlAttribute;

                if (xatOrigAttribute != null)
                {
                    try
                    {
                        Bitmap bmpSource = new Bitmap(new MemoryStream(Convert.FromBase64String(xatOrigAttribute.Value)));

                        if (bmpSource.Width <= 16 && bmpSource.Height <= 16)
                        {
                            pcbValueImageSmallOriginal.Image = bmpSource;
                            pcbValueImageSmallOriginal.Tag = xatOrigAttribute.Value;
                        }
                    }
                    catch { }
                }
            }

            pcbValueImageSmall.Image = null;
            pcbValueImageSmall.Tag = null;

            if (XmlLocalizedAttribute != null)
            {
                try
                {
                    Bitmap bmpSource = new Bitmap(new MemoryStream(Convert.FromBase64String(XmlLocalizedAttribute.Value)));

                    if (bmpSource.Width <= 16 && bmpSource.Height <= 16)
                    {
                        pcbValueImageSmall.Image = bmpSource;
                        pcbValueImageSmall.Tag = XmlLocalizedAttribute.Value;
                    }
                }
                catch { }
            }
        }

        private void SetValueImageSmallValue(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (pcbValueImageSmall.Tag != null)
            {
                XmlCurrentElement.SetAttribute(AttributeName, pcbValueImageSmall.Tag.ToString());
            }
        }

        /// <summary>
        /// The following pairs repeat the text scheme: show the original through
        /// GetOriginalElementValue, fill the translated editor with its handler detached, and write
        /// back only a non-empty value. Each pair is bound to its own editors.
        /// </summary>
        private void SetAttributeValueAsMinMaxValue(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            reValueOriginalMinMaxValue.Text = GetOriginalElementValue(XmlOriginalAttribute);
            reValueMinMaxValue.EditValueChanged -= new EventHandler(Value_Changed);
            reValueMinMaxValue.Text = GetElementValue(XmlLocalizedAttribute);
            reValueMinMaxValue.EditValueChanged += new EventHandler(Value_Changed);
        }

        private void SetValueMinMaxValue(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(reValueMinMaxValue.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, reValueMinMaxValue.Text);
            }
        }

        private void SetAttributeValueAsDescriptionInfo(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            meValueOriginalDescriptionInfo.Text = GetOriginalElementValue(XmlOriginalAttribute);
            meValueDescriptionInfo.EditValueChanged -= new EventHandler(Value_Changed);
            meValueDescriptionInfo.Text = GetElementValue(XmlLocalizedAttribute);
            meValueDescriptionInfo.EditValueChanged += new EventHandler(Value_Changed);
        }

        private void SetValueDescriptionInfo(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(meValueDescriptionInfo.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, meValueDescriptionInfo.Text);
            }
        }

        private void SetAttributeValueAsInitialMessage(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            reValueOriginalInitialMessage.Text = GetOriginalElementValue(XmlOriginalAttribute);
            reValueInitialMessage.EditValueChanged -= new EventHandler(Value_Changed);
            reValueInitialMessage.Text = GetElementValue(XmlLocalizedAttribute);
            reValueInitialMessage.EditValueChanged += new EventHandler(Value_Changed);
        }

        private void SetValueInitialMessage(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(reValueInitialMessage.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, reValueInitialMessage.Text);
            }
        }

        private void SetAttributeValueAsMenuItem(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            beOriginalMenuItemCaption.Text = GetOriginalElementValue(XmlOriginalAttribute);
            beMenuItemCaption.EditValueChanged -= new EventHandler(Value_Changed);
            beMenuItemCaption.Text = GetElementValue(XmlLocalizedAttribute);
            beMenuItemCaption.EditValueChanged += new EventHandler(Value_Changed);
        }

        private void SetValueMenuItem(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(beMenuItemCaption.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, beMenuItemCaption.Text);
            }
        }

        private void SetAttributeValueAsForm(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            teOriginalFormTitle.Text = GetOriginalElementValue(XmlOriginalAttribute);
            teFormTitle.EditValueChanged -= new EventHandler(Value_Changed);
            teFormTitle.Text = GetElementValue(XmlLocalizedAttribute);
            teFormTitle.EditValueChanged += new EventHandler(Value_Changed);
        }

        private void SetValueForm(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(teFormTitle.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, teFormTitle.Text);
            }
        }

        private void SetAttributeValueAsCaption(XmlAttribute XmlOriginalAttribute, XmlAttribute XmlLocalizedAttribute)
        {
            teOriginalCaption.Text = GetOriginalElementValue(XmlOriginalAttribute);
            teCaption.EditValueChanged -= new EventHandler(Value_Changed);
            teCaption.Text = GetElementValue(XmlLocalizedAttribute);
            teCaption.EditValueChanged += new EventHandler(Value_Changed);
        }

        private void SetValueCaption(string AttributeName, XmlElement XmlCurrentElement)
        {
            if (!string.IsNullOrEmpty(teCaption.Text))
            {
                XmlCurrentElement.SetAttribute(AttributeName, teCaption.Text);
            }
        }

        /// <summary>
        /// Decides whether a node satisfies the current find mode. Untranslated and Translated
        /// compare attribute counts of the two elements. Text checks the enabled search areas in
        /// order. Differences compares marker counts between the original and translated values.
        /// The Tag must hold an AttributeNode.
        /// </summary>
        private bool MatchesFindMode(TreeNode tnNode)
        {
            bool blnFound = false;

            AttributeNode oAttributeNode = (AttributeNode)tnNode.Tag;

            switch (_findMode)
            {
                case TranslatorFindMode.Untranslated:
                    // Matches when the original has more attributes than the translation. For
                    // example, a code element with code, Caption and Hint (3) against a
                    // description element with code and Caption (2) matches.
                    if (oAttributeNode.AttributeCodeElement.Attributes.Count > oAttributeNode.AttributeDescriptionElement.Attributes.Count)
                    {
                        blnFound = true;
                    }
                    break;

                case TranslatorFindMode.Translated:
                    int iCount = oAttributeNode.AttributeCodeElement.Attributes.Count;

                    if (iCount <= oAttributeNode.AttributeDescriptionElement.Attributes.Count)
                    {
                        // Excludes elements that carry only the code attribute or no attributes at
                        // all, since a 1-to-1 match there means nothing was translatable.
                        if (iCount > 1 || (iCount == 1 && !oAttributeNode.AttributeCodeElement.HasAttribute(ModuleConstants.Code)))
                        {
                            blnFound = true;
                        }
                    }
                    break;

                case TranslatorFindMode.Text:
                    if (chkSearchElementNames.Checked)
                    {
                        // Element names are taken from the description element; IsTextMatch
                        // applies the case, whole-word and regular-expression options.
                        if (Tools.IsTextMatch(oAttributeNode.AttributeDescriptionElement.Name, teSearchText.Text, chkMatchCase.Checked, chkWholeWord.Checked, chkRegularExpression.Checked))
                        {
                            blnFound = true;
                            break;
                        }
                    }

                    if (chkSearchCodes.Checked)
                    {
                        XmlAttribute xatCode = oAttributeNode.AttributeDescriptionElement.GetAttributeNode(ModuleConstants.Code);

                        if (xatCode != null)
                        {
                            if (Tools.IsTextMatch(xatCode.Value, teSearchText.Text, chkMatchCase.Checked, chkWholeWord.Checked, chkRegularExpression.Checked))
                            {
                                blnFound = true;
                                break;
                            }
                        }
                    }

                    if (chkSearchOriginalValues.Checked)
                    {
                        foreach (XmlAttribute xatAttribute in oAttributeNode.AttributeCodeElement.Attributes)
                        {
                            if (xatAttribute.Name != ModuleConstants.Code)
                            {
                                if (Tools.IsTextMatch(GetOriginalElementValue(xatAttribute), teSearchText.Text, chkMatchCase.Checked, chkWholeWord.Checked, chkRegularExpression.Checked))
                                {
                                    blnFound = true;
                                    // This break leaves only the foreach. The later enabled checks
                                    // still run, but none of them resets blnFound.
                                    break;
                                }
                            }
                        }
                    }

                    if (chkSearchTranslatedValues.Checked)
                    {
                        foreach (XmlAttribute xatAttribute in oAttributeNode.AttributeDescriptionElement.Attributes)
                        {
                            if (xatAttribute.Name != ModuleConstants.Code)
                            {
                                if (Tools.IsTextMatch(xatAttribute.Value, teSearchText.Text, chkMatchCase.Checked, chkWholeWord.Checked, chkRegularExpression.Checked))
                                {
                                    blnFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;

                // Checks each translated attribute against its original, using the comparison
                // language when loaded. Any difference in the count of characters accepted by one
                // of the four marker predicates flags the node. Attributes without a translation
                // are not checked.
                case TranslatorFindMode.Differences:
                    foreach (XmlAttribute xatOrigAttribute in oAttributeNode.AttributeCodeElement.Attributes)
                    {
                        if (xatOrigAttribute.Name != ModuleConstants.Code)
                        {
                            XmlAttribute xatDescAttribute = oAttributeNode.AttributeDescriptionElement.GetAttributeNode(xatOrigAttribute.Name);

                            if (xatDescAttribute != null)
                            {
                                string strOrig = GetOriginalElementValue(xatOrigAttribute);
                                string strDesc = xatDescAttribute.Value;

                                if (strOrig.Count(IsFirstMarker) != strDesc.Count(IsFirstMarker))
                                {
                                    blnFound = true;
                                    break;
                                }

                                if (strOrig.Count(IsSecondMarker) != strDesc.Count(IsSecondMarker))
                                {
                                    blnFound = true;
                                    break;
                                }

                                if (strOrig.Count(IsThirdMarker) != strDesc.Count(IsThirdMarker))
                                {
                                    blnFound = true;
                                    break;
                                }

                                if (strOrig.Count(IsFourthMarker) != strDesc.Count(IsFourthMarker))
                                {
                                    blnFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }

            return blnFound;
        }

        /// <summary>
        /// Finds the next matching node after the selection, or after the first root's next node
        /// when nothing is selected. The node is advanced before it is tested, so the start node is
        /// tested last. The loop ends only when tnCurrent comes back to tnStart, so it depends on
        /// GetNextNode eventually leading back to the start.
        /// </summary>
        private void btnFindNext_Click(object sender, EventArgs e)
        {
            TreeNode tnStart = tvElements.SelectedNode;

            if (tnStart == null)
            {
                if (tvElements.Nodes.Count <= 0)
                {
                    return;
                }

                tnStart = tvElements.Nodes[0].GetNextNode();
            }

            bool blnFound = false;

            tvElements.BeginUpdate();

            TreeNode tnCurrent = tnStart;

            do
            {
                if (MatchesFindMode(tnCurrent = tnCurrent.GetNextNode()))
                {
                    blnFound = true;
                    break;
                }
            }
            while (tnCurrent != tnStart);

            // Selecting with AfterSelect detached avoids the normal selection handling;
            // ShowAttributeInForm is called explicitly instead. When nothing matched, tnCurrent
            // equals tnStart, so the selection stays where it was.
            tvElements.AfterSelect -= new TreeViewEventHandler(tvElements_AfterSelect);
            tvElements.SelectedNode = tnCurrent;
            tvElements.SelectedNode.EnsureVisible();
            tvElements.AfterSelect += new TreeViewEventHandler(tvElements_AfterSelect);

            ShowAttributeInForm(tvElements.SelectedNode);

            tvElements.EndUpdate();

            if (!blnFound)
            {
                MessageBox.Show(str_ElementsNotFoundWarning, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Mirror of the forward search using GetPreviousNode. With no selection it starts from the
        /// first root node itself.
        /// </summary>
        private void btnFindPrevious_Click(object sender, EventArgs e)
        {
            TreeNode tnStart = tvElements.SelectedNode;

            if (tnStart == null)
            {
                if (tvElements.Nodes.Count <= 0)
                {
                    return;
                }

                tnStart = tvElements.Nodes[0];
            }

            bool blnFound = false;

            tvElements.BeginUpdate();

            TreeNode tnCurrent = tnStart;

            do
            {
                if (MatchesFindMode(tnCurrent = tnCurrent.GetPreviousNode()))
                {
                    blnFound = true;
                    break;
                }
            }
            while (tnCurrent != tnStart);

            tvElements.AfterSelect -= new TreeViewEventHandler(tvElements_AfterSelect);
            tvElements.SelectedNode = tnCurrent;
            tvElements.SelectedNode.EnsureVisible();
            tvElements.AfterSelect += new TreeViewEventHandler(tvElements_AfterSelect);

            ShowAttributeInForm(tvElements.SelectedNode);

            tvElements.EndUpdate();

            if (!blnFound)
            {
                MessageBox.Show(str_ElementsNotFoundWarning, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Lays out the content panel. Normal expands the parameters group at the bottom and fits
        /// the tree above it with a 35-pixel gap. Full collapses the group and gives the tree the
        /// rest of the height. For example, with a 600-pixel panel and a 200-pixel expanded height,
        /// the group's top is 395 and the tree is 365 tall. The chosen mode is saved to the
        /// settings.
        /// </summary>
        private void SetViewMode(Classes.FormViewMode fvmMode)
        {
            if (fvmMode == Classes.FormViewMode.Normal)
            {
                btnParameters.Text = str_HideParametersButtonText;

                grpParameters.Height = _intParametersHeightExpanded;
                grpParameters.Top = pnlContent.Height - grpParameters.Height - 5;
                tvElements.Height = pnlContent.Height - grpParameters.Height - 35;

                // Centers the progress panel vertically over the tree after its height changes.
                progressPanel.Top = tvElements.Location.Y + tvElements.Height / 2 - progressPanel.Height / 2;
            }
            else if (fvmMode == Classes.FormViewMode.Full)
            {
                btnParameters.Text = str_ShowParametersButtonText;

                tvElements.Height = pnlContent.Height - tvElements.Top - _intParametersHeightCollapsed - 10;
                grpParameters.Height = _intParametersHeightCollapsed;
                grpParameters.Top = pnlContent.Height - _intParametersHeightCollapsed - 5;

                progressPanel.Top = tvElements.Location.Y + tvElements.Height / 2 - progressPanel.Height / 2;
            }

            TranslatorSettings.ViewMode = fvmMode;
        }

        private void btnParameters_Click(object sender, EventArgs e)
        {
            // Any mode other than Full switches to Full; Full switches back to Normal.
            SetViewMode(TranslatorSettings.ViewMode != Classes.FormViewMode.Full ? Classes.FormViewMode.Full : Classes.FormViewMode.Normal);
        }

        private void teSearchText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the single-line search box runs Find Next. Marking the key handled stops
            // the default processing of the key.
            if (e.KeyChar == '\r')
            {
                btnFindNext.PerformClick();
                e.Handled = true;
            }
        }

        private void meSearchText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The memo reacts to a line-feed character rather than '\r', so a plain Enter still
            // inserts a new line in the text. Find Next runs only while it is enabled.
            if (e.KeyChar == '\n')
            {
                if (btnFindNext.Enabled)
                {
                    btnFindNext.PerformClick();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// The find-mode check boxes carry the numeric TranslatorFindMode value in their Tag, so
        /// the Tag must parse as an int. Only the box being checked changes the mode; an uncheck
        /// event leaves it as is.
        /// </summary>
        private void chkFindMode_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit chkMode = (CheckEdit)sender;

            if (chkMode.Checked)
            {
                _findMode = (TranslatorFindMode)int.Parse(chkMode.Tag.ToString());
            }

            // The search text and its option groups are usable only in text mode.
            if (chkMode == chkFindText)
            {
                teSearchText.Enabled = chkFindText.Checked;
                grpSearchIn.Enabled = chkFindText.Checked;
                grpSearchOptions.Enabled = chkFindText.Checked;
            }
        }

        /// <summary>
        /// In text mode, the find buttons need non-whitespace search text and at least one search
        /// area checked. Every other mode keeps them enabled.
        /// </summary>
        private void SearchOptions_Changed(object sender, EventArgs e)
        {
            Boolean blnCheckboxChecked;

            if (chkFindText.Checked)
            {
                if (!string.IsNullOrWhiteSpace(teSearchText.Text))
                {
                    blnCheckboxChecked = chkSearchElementNames.Checked || chkSearchCodes.Checked || chkSearchOriginalValues.Checked || chkSearchTranslatedValues.Checked;
                }
                else
                {
                    blnCheckboxChecked = false;
                }
            }
            else
            {
                blnCheckboxChecked = true;
            }

            btnFindPrevious.Enabled = btnFindNext.Enabled = blnCheckboxChecked;
        }

        private void rteValue_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyData;

            // Ctrl+S saves the file from inside the editor. SuppressKeyPress keeps the keystroke
            // from reaching the editor as a character.
            if (key == (Keys.S | Keys.Control))
            {
                tlbSaveFile.PerformClick();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Debounces reloading. The first call creates and starts a 300 ms timer; later calls
        /// restart it. A burst of language changes therefore triggers a single load, 300 ms after
        /// the last change.
        /// </summary>
        private void ReloadAttributes()
        {
            if (_tmrLoadLanguageAttributes == null)
            {
                _tmrLoadLanguageAttributes = new Timer();
                _tmrLoadLanguageAttributes.Interval = 300;
                _tmrLoadLanguageAttributes.Tick += new EventHandler(tmrLoadLanguageAttributes_Tick);
                _tmrLoadLanguageAttributes.Start();
            }
            else
            {
                _tmrLoadLanguageAttributes.Stop();
                _tmrLoadLanguageAttributes.Start();
            }
        }

        /// <summary>
        /// Stops the timer, unhooks its handler and forgets it, so the next ReloadAttributes starts
        /// with a new timer.
        /// </summary>
        internal void StopTimerLoadLanguageAttributes()
        {
            if (_tmrLoadLanguageAttributes != null)
            {
                _tmrLoadLanguageAttributes.Stop();
                _tmrLoadLanguageAttributes.Tick -= new EventHandler(tmrLoadLanguageAttributes_Tick);
                _tmrLoadLanguageAttributes = null;
            }
        }

        void tmrLoadLanguageAttributes_Tick(object sender, EventArgs e)
        {
            // The timer is stopped at once, so each ReloadAttributes burst leads to one load
            // attempt. If the worker is still busy, the request is dropped, not retried.
            StopTimerLoadLanguageAttributes();

            if (bgwLoader.IsBusy)
            {
                return;
            }

            LangItem li = cbeLanguage.EditValue as LangItem;

            // With no language selected, only the value group is disabled and nothing is loaded.
            if (li == null)
            {
                DisableValue();
                return;
            }

            EnableValue();

            _lngLang = li;

            Cursor = Cursors.WaitCursor;
            // The active control is remembered before input is disabled for the duration of the
            // load.
            _ctlActiveBeforeLoad = ActiveControl;

            cbeLanguage.Enabled = false;

            tlbSaveFile.Enabled = btnSaveAs.Enabled = grpCompare.Enabled = pnlContent.Enabled = false;

            // _blnLoading is set before the worker starts, so it is already true while the load
            // runs.
            _blnLoading = true;

            bgwLoader.RunWorkerAsync();
        }

        private void DisableValue()
        {
            lcgValue.Enabled = false;
        }

        private void EnableValue()
        {
            lcgValue.Enabled = true;
        }

        private void cbeLanguage_EditValueChanged(object sender, EventArgs e)
        {
            ReloadAttributes();
            // The progress panel is shown at once, even though loading starts only after the
            // timer's delay.
            progressPanel.Visible = true;
        }

        /// <summary>
        /// Runs on the worker thread. Picks the tree loader by language kind: module, contextual
        /// file, or complete file. The loaders' out values go straight into _intRootLevel and
        /// _strFilteredAttributeCodes. The result pairs the loaded tree with a node to focus, which
        /// only the filtered loader can set; otherwise it stays null.
        /// </summary>
        private void bgwLoader_DoWork(object Sender, DoWorkEventArgs e)
        {
            TreeNode tnFocusedNode = null;
            TreeNode tnLoadedNode;

            if (_lngLang.isModule)
            {
                tnLoadedNode = LoadOriginalTreeForComparation(out _intRootLevel, out _strFilteredAttributeCodes);
            }
            else
            {
                if (_lngLang.code == ModuleConstants.FilenameTranslatedsContextual)
                {
                    tnLoadedNode = LoadFilteredXMLTreeForTranslation(out _intRootLevel, out _strFilteredAttributeCodes, ref tnFocusedNode);
                }
                else
                {
                    tnLoadedNode = LoadCompleteXMLTreeForTranslation(out _intRootLevel, out _strFilteredAttributeCodes);
                }
            }

            e.Result = Tuple.Create(tnLoadedNode, tnFocusedNode);
        }

        #endregion
    }
}
