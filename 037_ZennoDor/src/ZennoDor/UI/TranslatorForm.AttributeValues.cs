/*
 * Moves attribute values between XML nodes and the translator form's editors. Each Load method
 * fills one control from the source attribute meta and a second, editable control from the
 * existing translation attribute value. Each Save method writes one control's content onto an
 * element under the given attribute name. The image and right-to-left loaders also look up meta's
 * XPath in translationDocument and, when found, let that attribute replace the source display.
 * Save methods only add or overwrite attributes; empty input leaves the node as it was.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using GarraTix.Extenders;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        #region Private Methods

        /// <summary>
        /// Shows the source text in keyEdit and the current translation in localeEdit; the handler
        /// is detached around the assignment so filling the editor does not run
        /// OnTranslationTextChanged, and reattached so later typing still does.
        /// </summary>
        private void LoadKey(XmlAttribute meta, XmlAttribute value)
        {
            this.keyEdit.Text = this.GetAttributeValue(meta);
            this.localeEdit.TextChanged -= new EventHandler(this.OnTranslationTextChanged);
            this.localeEdit.Text = this.GetAttributeText(value);
            this.localeEdit.TextChanged += new EventHandler(this.OnTranslationTextChanged);
        }

        private void SaveTitle(string name, XmlElement node)
        {
            // Empty or whitespace-only text writes nothing, so an existing attribute called name
            // keeps its old value instead of being cleared.
            if (!string.IsNullOrWhiteSpace(this.localeEdit.Text))
            {
                node.SetAttribute(name, this.localeEdit.Text);
            }
        }

        private void LoadRightToLeft(XmlAttribute meta, XmlAttribute value)
        {
            // -1 means no recognised value; Enum.Parse ignores case here, and a failed parse is
            // swallowed, leaving the previous index in place.
            int index = -1;
            try
            {
                index = (int)Enum.Parse(typeof(RightToLeft), meta.Value, true);
            }
            catch
            {
            }

            // A matching attribute in translationDocument at meta's XPath replaces meta's value,
            // but only if it parses; otherwise the index from meta stays.
            if (this.translationDocument != null)
            {
                XmlAttribute translated = this.translationDocument.SelectSingleNode(meta.getAttributeXPath()) as XmlAttribute;
                if (translated != null)
                {
                    try
                    {
                        index = (int)Enum.Parse(typeof(RightToLeft), translated.Value, true);
                    }
                    catch
                    {
                    }
                }
            }

            // The enum's numeric value is used directly as an index into languageCombo.Items, so
            // the combo's item order must follow RightToLeft; for example "Yes" parses to 1 and
            // shows the second item's text.
            this.rightToLeftTextBox.Text = index >= 0 ? this.languageCombo.Items[index].ToString() : string.Empty;

            // Reset so that a null or unparsable translation leaves the combo with no selection
            // (SelectedIndex -1) rather than inheriting the source value.
            index = -1;
            if (value != null)
            {
                try
                {
                    index = (int)Enum.Parse(typeof(RightToLeft), value.Value, true);
                }
                catch
                {
                }
            }

            this.languageCombo.SelectedIndexChanged -= new EventHandler(this.OnTranslationTextChanged);
            this.languageCombo.SelectedIndex = index;
            this.languageCombo.SelectedIndexChanged += new EventHandler(this.OnTranslationTextChanged);
        }

        private void SaveRightToLeft(string name, XmlElement node)
        {
            // Reverses the load mapping: SelectedIndex 1 becomes RightToLeft.Yes and is written as
            // "Yes", so a loaded "yes" is saved back with the enum's own casing.
            if (this.languageCombo.SelectedIndex >= 0)
            {
                node.SetAttribute(name, ((RightToLeft)this.languageCombo.SelectedIndex).ToString());
            }
        }

        private void LoadLogoAndIcon(XmlAttribute meta, XmlAttribute value)
        {
            // Cleared first so that a failed decode leaves the box empty rather than showing the
            // previous entry's logo.
            this.logoBox.Image = null;
            this.logoBox.Tag = null;
            try
            {
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(meta.Value)))
                {
                    Image image = new Bitmap(memoryStream);
                    this.logoBox.Image = image;
                    // Tag keeps the original Base64 string; saving writes this string back instead
                    // of re-encoding the Bitmap.
                    this.logoBox.Tag = meta.Value;
                }
            }
            catch
            {
            }

            if (this.translationDocument != null)
            {
                XmlAttribute meta2 = this.translationDocument.SelectSingleNode(meta.getAttributeXPath()) as XmlAttribute;
                if (meta2 != null)
                {
                    try
                    {
                        // If this decode fails, the image taken from meta stays shown.
                        Image image3 = new Bitmap(new MemoryStream(Convert.FromBase64String(meta2.Value)));
                        this.logoBox.Image = image3;
                        this.logoBox.Tag = meta2.Value;
                    }
                    catch
                    {
                    }
                }
            }

            // This preview is filled only from value; a null or undecodable value leaves Image and
            // Tag null, which SaveIcon treats as nothing to save.
            this.ImagePreview.Image = null;
            this.ImagePreview.Tag = null;
            if (value != null)
            {
                try
                {
                    Image image5 = new Bitmap(new MemoryStream(Convert.FromBase64String(value.Value)));
                    this.ImagePreview.Image = image5;
                    this.ImagePreview.Tag = value.Value;
                }
                catch
                {
                }
            }
        }

        private void SaveIcon(string name, XmlElement node)
        {
            // Tag, not Image, decides what is written, so only a string that decoded on load is
            // saved.
            if (this.ImagePreview.Tag != null)
            {
                node.SetAttribute(name, this.ImagePreview.Tag.ToString());
            }
        }

        private void LoadThumbnails(XmlAttribute meta, XmlAttribute value)
        {
            this.smallIconBox.Image = null;
            this.smallIconBox.Tag = null;
            try
            {
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(meta.Value)))
                {
                    Image image = new Bitmap(memoryStream);
                    // Only images up to 16 by 16 pixels are accepted: a 16x16 icon is shown, while
                    // a 32x32 or 16x17 one leaves the box and its Tag null.
                    if (image.Width <= 16 && image.Height <= 16)
                    {
                        this.smallIconBox.Image = image;
                        this.smallIconBox.Tag = meta.Value;
                    }
                }
            }
            catch
            {
            }

            if (this.translationDocument != null)
            {
                XmlAttribute meta2 = this.translationDocument.SelectSingleNode(meta.getAttributeXPath()) as XmlAttribute;
                if (meta2 != null)
                {
                    try
                    {
                        Image image2 = new Bitmap(new MemoryStream(Convert.FromBase64String(meta2.Value)));
                        // Same size rule; an oversized translation leaves the image from meta in
                        // place.
                        if (image2.Width <= 16 && image2.Height <= 16)
                        {
                            this.smallIconBox.Image = image2;
                            this.smallIconBox.Tag = meta2.Value;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            this.imagePreview.Image = null;
            this.imagePreview.Tag = null;
            if (value != null)
            {
                try
                {
                    Image image3 = new Bitmap(new MemoryStream(Convert.FromBase64String(value.Value)));
                    // An oversized value leaves imagePreview.Tag null, so SaveThumbnail writes no
                    // attribute for it.
                    if (image3.Width <= 16 && image3.Height <= 16)
                    {
                        this.imagePreview.Image = image3;
                        this.imagePreview.Tag = value.Value;
                    }
                }
                catch
                {
                }
            }
        }

        private void SaveThumbnail(string name, XmlElement node)
        {
            if (this.imagePreview.Tag != null)
            {
                node.SetAttribute(name, this.imagePreview.Tag.ToString());
            }
        }

        /// <summary>
        /// Same pattern as LoadKey, pairing descriptionEdit with captionEdit, the control
        /// SaveCaption reads.
        /// </summary>
        private void LoadDescription(XmlAttribute meta, XmlAttribute value)
        {
            this.descriptionEdit.Text = this.GetAttributeValue(meta);
            this.captionEdit.TextChanged -= new EventHandler(this.OnTranslationTextChanged);
            this.captionEdit.Text = this.GetAttributeText(value);
            this.captionEdit.TextChanged += new EventHandler(this.OnTranslationTextChanged);
        }

        private void SaveCaption(string name, XmlElement node)
        {
            if (!string.IsNullOrWhiteSpace(this.captionEdit.Text))
            {
                node.SetAttribute(name, this.captionEdit.Text);
            }
        }

        /// <summary>
        /// Pairs labelEdit with commentEdit, which SaveComment reads.
        /// </summary>
        private void LoadLabel(XmlAttribute meta, XmlAttribute value)
        {
            this.labelEdit.Text = this.GetAttributeValue(meta);
            this.commentEdit.TextChanged -= new EventHandler(this.OnTranslationTextChanged);
            this.commentEdit.Text = this.GetAttributeText(value);
            this.commentEdit.TextChanged += new EventHandler(this.OnTranslationTextChanged);
        }

        private void SaveComment(string name, XmlElement node)
        {
            if (!string.IsNullOrWhiteSpace(this.commentEdit.Text))
            {
                node.SetAttribute(name, this.commentEdit.Text);
            }
        }

        private void SaveNotes(string name, XmlElement node)
        {
            // No load method here fills notesMemo; its text is written only when it is not blank.
            if (!string.IsNullOrWhiteSpace(this.notesMemo.Text))
            {
                node.SetAttribute(name, this.notesMemo.Text);
            }
        }

        /// <summary>
        /// Pairs remarksMemo with hintMemo, which SaveHint reads.
        /// </summary>
        private void LoadRemarks(XmlAttribute meta, XmlAttribute value)
        {
            this.remarksMemo.Text = this.GetAttributeValue(meta);
            this.hintMemo.TextChanged -= new EventHandler(this.OnTranslationTextChanged);
            this.hintMemo.Text = this.GetAttributeText(value);
            this.hintMemo.TextChanged += new EventHandler(this.OnTranslationTextChanged);
        }

        private void SaveHint(string name, XmlElement node)
        {
            if (!string.IsNullOrWhiteSpace(this.hintMemo.Text))
            {
                node.SetAttribute(name, this.hintMemo.Text);
            }
        }

        /// <summary>
        /// Pairs headerMemo with descriptionEdit2, the control SaveFooter reads.
        /// </summary>
        private void LoadHeader(XmlAttribute meta, XmlAttribute value)
        {
            this.headerMemo.Text = this.GetAttributeValue(meta);
            this.descriptionEdit2.TextChanged -= new EventHandler(this.OnTranslationTextChanged);
            this.descriptionEdit2.Text = this.GetAttributeText(value);
            this.descriptionEdit2.TextChanged += new EventHandler(this.OnTranslationTextChanged);
        }

        private void SaveFooter(string name, XmlElement node)
        {
            if (!string.IsNullOrWhiteSpace(this.descriptionEdit2.Text))
            {
                node.SetAttribute(name, this.descriptionEdit2.Text);
            }
        }

        /// <summary>
        /// Pairs fontNameEdit with alignmentCombo, read by SaveAlignment; the combo's Text, not a
        /// selected index, carries the translation.
        /// </summary>
        private void LoadTooltip(XmlAttribute meta, XmlAttribute value)
        {
            this.fontNameEdit.Text = this.GetAttributeValue(meta);
            this.alignmentCombo.TextChanged -= new EventHandler(this.OnTranslationTextChanged);
            this.alignmentCombo.Text = this.GetAttributeText(value);
            this.alignmentCombo.TextChanged += new EventHandler(this.OnTranslationTextChanged);
        }

        private void SaveAlignment(string name, XmlElement node)
        {
            // Text typed into the combo is saved as it stands, with no check against the combo's
            // items.
            if (!string.IsNullOrWhiteSpace(this.alignmentCombo.Text))
            {
                node.SetAttribute(name, this.alignmentCombo.Text);
            }
        }

        #endregion
    }
}
