/*
 * Moves picture and text values between XML attributes and the translator form's editor controls.
 * Each Load method takes the attribute being edited plus a base attribute. Images arrive as base64
 * text, are decoded into bitmaps for the preview controls, and the base64 string is kept in the
 * control's Tag. Text values go into a pair of controls. Each Save method writes one control's Tag
 * or text back as a named attribute on a given element, and skips it when that control is empty.
 * The saves read the controls' current state, which the matching load set up.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using System.Xml;


namespace ZennoDor.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        #region Picker

        private void LoadImages(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            // Cleared first so that a failed decode leaves the preview empty instead of showing
            // the previous item's image.
            flagPreview.Image = null;
            flagPreview.Tag = null;

            // Any failure here is swallowed and leaves the preview empty: a null attribute, bad
            // base64, or bytes that are not an image.
            try
            {
                var ms = new MemoryStream(Convert.FromBase64String(attribute.Value));
                {
                    var image = new Bitmap(ms);
                    flagPreview.Image = image;
                    // Tag keeps the original base64 text, so a save writes it back unchanged
                    // instead of re-encoding the bitmap.
                    flagPreview.Tag = attribute.Value;
                }
            }
            catch { }

            // With a translation document loaded, the attribute at the same XPath in that document
            // replaces the preview. If that attribute is missing or fails to decode, the first
            // result stays.
            if (this.translationDocument != null)
            {
                var attributeXPath = GarraTix.Extenders.XmlExtenders.getAttributeXPath(attribute);
                var baseXmlAttribute = this.translationDocument.SelectSingleNode(attributeXPath) as XmlAttribute;
                if (baseXmlAttribute != null)
                {
                    try
                    {
                        var image = new Bitmap(new MemoryStream(Convert.FromBase64String(baseXmlAttribute.Value)));
                        flagPreview.Image = image;
                        flagPreview.Tag = baseXmlAttribute.Value;
                    }
                    catch { }
                }
            }

            // flagPicture shows the base attribute's image, and it is the control
            // SaveSecondaryImage writes out.
            flagPicture.Image = null;
            flagPicture.Tag = null;

            if (baseAttribute != null)
            {
                try
                {
                    var image = new Bitmap(new MemoryStream(Convert.FromBase64String(baseAttribute.Value)));
                    flagPicture.Image = image;
                    flagPicture.Tag = baseAttribute.Value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes only when the last load decoded a base image. Otherwise the element keeps
        /// whatever value it already had under name.
        /// </summary>
        private void SaveSecondaryImage(string name, XmlElement element)
        {
            if (flagPicture.Tag != null)
            {
                element.SetAttribute(name, flagPicture.Tag.ToString());
            }
        }

        #endregion

        #region Icon picker

        private void LoadIcons(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            imagePreview.Image = null;
            imagePreview.Tag = null;

            try
            {
                var ms = new MemoryStream(Convert.FromBase64String(attribute.Value));
                {
                    var image = new Bitmap(ms);
                    // Only icons at most 16 pixels in each direction are shown. A 32x16 image
                    // decodes but fails the width test, so the preview and its Tag stay null.
                    if (image.Width <= 16 && image.Height <= 16)
                    {
                        imagePreview.Image = image;
                        imagePreview.Tag = attribute.Value;
                    }
                }
            }
            catch { }

            // Same override as for images. The translation document's attribute at the matching
            // XPath wins, but only if it also passes the 16x16 limit.
            if (this.translationDocument != null)
            {
                var attributeXPath = GarraTix.Extenders.XmlExtenders.getAttributeXPath(attribute);
                var settingXmlAttribute = this.translationDocument.SelectSingleNode(attributeXPath) as XmlAttribute;
                if (settingXmlAttribute != null)
                {
                    try
                    {
                        var image = new Bitmap(new MemoryStream(Convert.FromBase64String(settingXmlAttribute.Value)));
                        if (image.Width <= 16 && image.Height <= 16)
                        {
                            imagePreview.Image = image;
                            imagePreview.Tag = settingXmlAttribute.Value;
                        }
                    }
                    catch { }
                }
            }

            iconPreview.Image = null;
            iconPreview.Tag = null;

            if (baseAttribute != null)
            {
                try
                {
                    var image = new Bitmap(new MemoryStream(Convert.FromBase64String(baseAttribute.Value)));
                    if (image.Width <= 16 && image.Height <= 16)
                    {
                        iconPreview.Image = image;
                        iconPreview.Tag = baseAttribute.Value;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// iconPreview holds the base attribute's icon, so only a base icon that passed the size
        /// check is saved.
        /// </summary>
        private void SaveSecondaryIcon(string name, XmlElement element)
        {
            if (iconPreview.Tag != null)
            {
                element.SetAttribute(name, iconPreview.Tag.ToString());
            }
        }

        #endregion

        #region TextEdits

        private void LoadValueText(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            captionEdit.Text = GetTranslatedValue(attribute);
            // The handler is detached while the text is set in code, so loading does not run
            // OnTextChanged as if the user had typed. It is reattached straight after.
            imageNameEdit.TextChanged -= this.OnTextChanged;
            imageNameEdit.Text = GetAttributeValue(baseAttribute);
            imageNameEdit.TextChanged += this.OnTextChanged;
        }

        /// <summary>
        /// Empty or whitespace-only text writes nothing, so the element keeps any value it already
        /// had for name.
        /// </summary>
        private void SaveValueText(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(imageNameEdit.Text))
            {
                element.SetAttribute(name, imageNameEdit.Text);
            }
        }

        #endregion

        #region TextEdits

        /// <summary>
        /// Same pattern as LoadValueText. hintEdit shows the translated value, and labelEdit gets
        /// the base value, which is the one SaveLabelText writes.
        /// </summary>
        private void LoadHintText(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            hintEdit.Text = GetTranslatedValue(attribute);
            labelEdit.TextChanged -= this.OnTextChanged;
            labelEdit.Text = GetAttributeValue(baseAttribute);
            labelEdit.TextChanged += this.OnTextChanged;
        }

        private void SaveLabelText(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(labelEdit.Text))
            {
                element.SetAttribute(name, labelEdit.Text);
            }
        }

        #endregion

        #region MemoEdits

        /// <summary>
        /// descriptionTextMemo shows the translated value. descriptionMemo takes the base value and
        /// is the memo that SaveNotesText writes.
        /// </summary>
        private void LoadSummaryText(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            descriptionTextMemo.Text = GetTranslatedValue(attribute);
            descriptionMemo.TextChanged -= this.OnTextChanged;
            descriptionMemo.Text = GetAttributeValue(baseAttribute);
            descriptionMemo.TextChanged += this.OnTextChanged;
        }

        private void SaveNotesText(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(descriptionMemo.Text))
            {
                element.SetAttribute(name, descriptionMemo.Text);
            }
        }

        #endregion

        #region MemoEdits

        /// <summary>
        /// Writes commentMemo, which LoadCommentText fills. Whitespace-only text is skipped, as in
        /// the other saves.
        /// </summary>
        private void SaveCommentText(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(commentMemo.Text))
            {
                element.SetAttribute(name, commentMemo.Text);
            }
        }

        #endregion

        #region MemoEdits

        /// <summary>
        /// parametersTextMemo shows the translated value. commentMemo gets the base value without
        /// triggering OnTextChanged.
        /// </summary>
        private void LoadCommentText(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            parametersTextMemo.Text = GetTranslatedValue(attribute);
            commentMemo.TextChanged -= this.OnTextChanged;
            commentMemo.Text = GetAttributeValue(baseAttribute);
            commentMemo.TextChanged += this.OnTextChanged;
        }

        // the fonts offered for a language: those that have a regular style
        private static bool IsSupportedFontFamily(System.Drawing.FontFamily family) => family.IsStyleAvailable(System.Drawing.FontStyle.Regular);

        /// <summary>
        /// remarksMemo shows the translated value. closingMemo holds the base value and is what
        /// SaveClosingText writes.
        /// </summary>
        private void LoadRemarksText(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            remarksMemo.Text = GetTranslatedValue(attribute);
            closingMemo.TextChanged -= this.OnTextChanged;
            closingMemo.Text = GetAttributeValue(baseAttribute);
            closingMemo.TextChanged += this.OnTextChanged;
        }

        private void SaveClosingText(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(closingMemo.Text))
            {
                element.SetAttribute(name, closingMemo.Text);
            }
        }

        #endregion

        #region Options

        /// <summary>
        /// fontSampleEdit shows the translated value, and fontFamilyCombo takes the base value with
        /// the handler detached.
        /// </summary>
        private void LoadOptionText(XmlAttribute attribute, XmlAttribute baseAttribute)
        {
            fontSampleEdit.Text = GetTranslatedValue(attribute);
            fontFamilyCombo.TextChanged -= this.OnTextChanged;
            fontFamilyCombo.Text = GetAttributeValue(baseAttribute);
            fontFamilyCombo.TextChanged += this.OnTextChanged;
        }

        /// <summary>
        /// Writes the combo's text as it stands. Nothing here checks it against the installed font
        /// families.
        /// </summary>
        private void SaveOptionText(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(fontFamilyCombo.Text))
            {
                element.SetAttribute(name, fontFamilyCombo.Text);
            }
        }

        #endregion
    }
}
