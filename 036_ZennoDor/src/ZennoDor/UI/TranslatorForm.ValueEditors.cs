/*
 * Edits per-attribute translations for the selected tree node. Selecting a node loads an optional
 * override translation document, then shows each binding's editor only when the node's source
 * element has that attribute, filling it from the source value (or its override) and the target
 * value. Any edit rebuilds the target element's attributes from every binding, refreshes node
 * images up to the root and marks the language modified. The Bind methods detach the change
 * handler while they set text, so loading a node does not count as an edit.
 */
using GarraTix.Extenders;
using ZennoDor.Classes;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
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
		/// A null node clears the label and hides every editor. Otherwise an editor's visibility
		/// follows whether the source element has its attribute. The target attribute may be null,
		/// which the Bind methods turn into empty text.
		/// </summary>
		private void ShowNodeDetails(TreeNode node)
		{
			if (node != null)
			{
				var tag = (NodeTag)node.Tag;
				loadLabel.Text = string.Format("{0} {1} {2}", tag.Title, str_of, tag.ClassName);
				foreach (var binding in bindings)
				{
					var xaSource = tag.SourceElement.GetAttributeNode(binding.AttributeName);
					if (xaSource != null)
					{
						var xaTarget = tag.TargetElement.GetAttributeNode(binding.AttributeName);
						binding.LoadValue(xaSource, xaTarget);
						binding.Editor.Visible = true;
						continue;
					}
					binding.Editor.Visible = false;
				}
			}
			else
			{
				loadLabel.Text = string.Empty;
				foreach (var binding in bindings)
					binding.Editor.Visible = false;
			}
		}

		/// <summary>
		/// Assumes a node is selected, since ApplyNodeChanges reads its Tag without a null check.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			ApplyNodeChanges(nodeTree.SelectedNode);
		}

		private void OnBrowseImageClick(object sender, EventArgs e)
		{
			imageDialog.Filter = str_ImageFiles + global::ResourceStrings.DecryptString("", 61352) + str_AllFiles + global::ResourceStrings.DecryptString("", 60741);
			if (imageDialog.ShowDialog(this) != DialogResult.OK)
				return;
			// A file that cannot be read or decoded as an image is ignored without any message.
			try
			{
				byte[] rawData = File.ReadAllBytes(imageDialog.FileName);
				// The original bytes are kept so that an image already within 16x16 is stored
				// without being re-encoded.
				var bmp = new Bitmap(new MemoryStream(rawData));
				int maxWidth = 16;
				int maxHeight = 16;
				if (bmp.Width <= maxWidth && bmp.Height <= maxHeight)
				{
					iconPreview.Image = bmp;
					iconPreview.Tag = Convert.ToBase64String(rawData);
					ApplyNodeChanges(nodeTree.SelectedNode);
					return;
				}
				int width, height;
				// Cross products pick the dominant side without dividing. For 64x32, 64*16 >=
				// 16*32, so width is 16 and height is round(16*32/64) = 8. For 20x40 the else
				// branch gives width 8 and height 16.
				if (bmp.Width * maxHeight >= maxWidth * bmp.Height)
				{
					height = (int)Math.Round((double)(maxWidth * bmp.Height) / bmp.Width, MidpointRounding.AwayFromZero);
					width = maxWidth;
				}
				else
				{
					width = (int)Math.Round((double)(maxHeight * bmp.Width) / bmp.Height, MidpointRounding.AwayFromZero);
					height = maxHeight;
				}
				var bmpReduced = new Bitmap(width, height);
				Graphics graphics = Graphics.FromImage(bmpReduced);
				graphics.PixelOffsetMode = PixelOffsetMode.Half;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(bmp, 0, 0, width, height);
				using (var ms = new MemoryStream())
				{
					// The Tag receives the PNG bytes of the reduced bitmap rather than the
					// original file.
					bmpReduced.Save(ms, ImageFormat.Png);
					iconPreview.Image = bmpReduced;
					iconPreview.Tag = Convert.ToBase64String(ms.ToArray());
				}
				ApplyNodeChanges(nodeTree.SelectedNode);
				XtraMessageBox.Show(str_ImageSizeReducedWarning + global::ResourceStrings.DecryptString("", 58384) + width.ToString() + global::ResourceStrings.DecryptString("", 57584) + height.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The target is rebuilt from scratch. It first gets a copy of one source attribute whose
		/// name comes from ResourceStrings, then each binding's value for attributes the source
		/// has. Blank editors write nothing, so clearing a field drops that attribute.
		/// </summary>
		private void ApplyNodeChanges(TreeNode node)
		{
			XmlElement xeSource = ((NodeTag)node.Tag).SourceElement;
			XmlElement xeTarget = ((NodeTag)node.Tag).TargetElement;
			xeTarget.Attributes.RemoveAll();
			XmlAttribute xaKey = xeSource.GetAttributeNode(global::ResourceStrings.DecryptString("", 63173));
			if (xaKey != null)
				xeTarget.SetAttribute(xaKey.Name, xaKey.Value);
			foreach (var binding in bindings)
			{
				if (xeSource.HasAttribute(binding.AttributeName))
					binding.SaveValue(binding.AttributeName, xeTarget);
			}
			// Images are reassigned from the edited node up through every ancestor.
			while (node != null)
			{
				AssignNodeImages(node);
				node = node.Parent;
			}
			saveButton.Enabled = CurrentLanguage.Modified = true;
			attributeLookup.Refresh();
		}

		private void OnNodeSelected(object sender, EventArgs e)
		{
			LoadTranslationDocument();
			ShowNodeDetails(nodeTree.SelectedNode);
		}

		private void LoadTranslationDocument()
		{
			// Overrides apply only when the checkbox is on and an entry past index 0 is selected;
			// otherwise the document is null and lookups use source values.
			if (!OverrideCheck.Checked || LanguageCombo.SelectedIndex <= 0)
			{
				translationDocument = null;
				return;
			}
			try
			{
				string strLang = global::AppBootstrap.MainWindow.GetLanguageCode(LanguageCombo.SelectedIndex);
				string strLangFile = null;
				// Report modules find the file by pattern in a per-language folder. Other modules
				// use ModuleName.code, placed directly in the languages folder for the data loader
				// wizard and in a module subfolder otherwise.
				if (CurrentLanguage.IsReport)
				{
					var dinf = new DirectoryInfo(Path.Combine(GlobalSettings.modulesFolder, DesignerFileTypes.wizards, DesignerFileTypes.DesignerInterfaceTranslations, strLang));
					if (!dinf.Exists)
						translationDocument = null;
					var fi = dinf.GetFiles(CurrentLanguage.ModuleName + DesignerFileTypes.DesignerInterfaceTranslation).FirstOrDefault();
					if (fi != null)
						strLangFile = fi.FullName;
				}
				else
				{
					var strFile = $"{CurrentLanguage.ModuleName}.{strLang.ToLower()}";
					strLangFile = CurrentLanguage.ModuleName == DesignerWizardTypes.DataLoaderWizard ? Path.Combine(GlobalSettings.intLanguagesFolder, strFile) : Path.Combine(GlobalSettings.intLanguagesFolder + CurrentLanguage.ModuleName, strFile);
				}
				// When no file is found, the document stays empty, so lookups run but return
				// nothing. Any load error sets it back to null.
				translationDocument = new XmlDocument { XmlResolver = null };
				if (strLangFile != null)
					translationDocument.Load(strLangFile);
			}
			catch
			{
				translationDocument = null;
			}
		}

		/// <summary>
		/// Looks up the same attribute path in the override document and uses the result only when
		/// it is not blank.
		/// </summary>
		private string GetTranslatedValue(XmlAttribute x)
		{
			string str = x.Value;
			if (translationDocument != null)
			{
				var xaTranslated = translationDocument.SelectSingleNode(GarraTix.Extenders.XmlExtenders.getAttributeXPath(x)) as XmlAttribute;
				if (xaTranslated != null && !string.IsNullOrWhiteSpace(xaTranslated.Value))
					str = xaTranslated.Value;
			}
			return str;
		}

		private string GetAttributeValue(XmlAttribute x)
		{
			return x?.Value ?? string.Empty;
		}

		private void BindValueEditor(XmlAttribute x, XmlAttribute xa)
		{
			tooltipEdit.Text = GetTranslatedValue(x);
			textValueEdit.TextChanged -= OnTextChanged;
			textValueEdit.Text = GetAttributeValue(xa);
			textValueEdit.TextChanged += OnTextChanged;
		}

		private void SaveValueEditor(string strXmlAttributeName, XmlElement xe)
		{
			// Whitespace-only text writes nothing, so the attribute stays absent after
			// ApplyNodeChanges clears the target.
			if (!string.IsNullOrWhiteSpace(textValueEdit.Text))
				xe.SetAttribute(strXmlAttributeName, textValueEdit.Text);
		}

		private void BindDefaultValueEditor(XmlAttribute x, XmlAttribute xa)
		{
			targetEdit.Text = GetTranslatedValue(x);
			secondValueEdit.TextChanged -= OnTextChanged;
			secondValueEdit.Text = GetAttributeValue(xa);
			secondValueEdit.TextChanged += OnTextChanged;
		}

		private void SaveDefaultValueEditor(string strXmlAttributeName, XmlElement xe)
		{
			if (!string.IsNullOrWhiteSpace(secondValueEdit.Text))
				xe.SetAttribute(strXmlAttributeName, secondValueEdit.Text);
		}

		private void BindRightToLeft(XmlAttribute x, XmlAttribute xa)
		{
			// A value of -1 means nothing parsed. Parsing ignores case, and an override replaces
			// the source value only when it parses. The parsed enum value is used as an index into
			// fontComboBox items, so item order must match RightToLeft values.
			int iValue = -1;
			try
			{
				iValue = (int)Enum.Parse(typeof(RightToLeft), x.Value, true);
			}
			catch
			{
			}
			if (translationDocument != null)
			{
				var xaTranslated = translationDocument.SelectSingleNode(GarraTix.Extenders.XmlExtenders.getAttributeXPath(x)) as XmlAttribute;
				if (xaTranslated != null)
				{
					try
					{
						iValue = (int)Enum.Parse(typeof(RightToLeft), xaTranslated.Value, true);
					}
					catch
					{
					}
				}
			}
			fontSizeBox.Text = iValue >= 0 ? fontComboBox.Items[iValue].ToString() : string.Empty;
			// Reset so that a missing or unparsable target attribute leaves the combo with no
			// selection.
			iValue = -1;
			if (xa != null)
			{
				try
				{
					iValue = (int)Enum.Parse(typeof(RightToLeft), xa.Value, true);
				}
				catch
				{
				}
			}
			fontComboBox.SelectedIndexChanged -= OnTextChanged;
			fontComboBox.SelectedIndex = iValue;
			fontComboBox.SelectedIndexChanged += OnTextChanged;
		}

		private void SaveRightToLeft(string strXmlAttributeName, XmlElement xe)
		{
			// The index is cast back to RightToLeft and saved by name, mirroring the parse in
			// BindRightToLeft.
			if (fontComboBox.SelectedIndex >= 0)
				xe.SetAttribute(strXmlAttributeName, ((RightToLeft)fontComboBox.SelectedIndex).ToString());
		}
	}
}
