/*
 * Lets the user pick a language and switch the application to it. On load, the lookup gets one
 * entry for each neutral culture, keyed by its upper-case two-letter code. When the dialog closes
 * with OK, the chosen code is mapped to a Strings.<code>.xml file in the languages folder, and
 * savetofile writes a skeleton if that file is missing. If the language is new or differs from the
 * current locale, the code is stored in the app settings and a restart is requested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;

namespace ZennoDor.UI
{
    public class AddLanguageForm : XtraForm
    {
        /// <summary>
        /// Maps each upper-case two-letter code to display text such as "DE - Deutsch". It is kept
        /// sorted by code.
        /// </summary>
        private readonly SortedDictionary<string, string> languages = new SortedDictionary<string, string>();

        public AddLanguageForm()
        {
            InitializeComponent();
            // Binds the still-empty dictionary. The Load handler fills it and binds again.
            languageComboBoxEdit.Properties.DataSource = languages;
        }

        private void AddLanguageForm_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            CultureInfo[] cinfo = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            // Only cultures whose ISO language name has exactly two characters are listed.
            foreach (CultureInfo culture in cinfo.Where(c => c.TwoLetterISOLanguageName.Length == 2))
            {
                string key = culture.TwoLetterISOLanguageName.ToUpper();
                // Several neutral cultures can share one code. Only the first is kept, since Add
                // throws on a duplicate key. "HE" is never offered.
                if ("HE" == key || languages.ContainsKey(key))
                    continue;
                languages.Add(key, key + " - " + culture.TextInfo.ToTitleCase(culture.NativeName));
            }
            // With ValueMember "Key" and DisplayMember "Value", the user sees the text while
            // EditValue holds the code.
            languageComboBoxEdit.Properties.DataSource = languages.Select(pair => new KeyValuePair<string, string>(pair.Key, pair.Value));
            // Preselects the current locale when it equals one of the keys. Otherwise nothing is
            // selected.
            languageComboBoxEdit.EditValue = GlobalSettings.Container.Resolve<GarraTix.ILocale>().Locale;
        }

        /// <summary>
        /// Error texts shown by savetofile in message boxes. Their initial values are German.
        /// </summary>
        [GarraTix.Translatable] public string str_CreateOrOpenLanguagesFolderError = @"Fehler beim Erstellen / Einsehen des Sprachen-Ordners";
        [GarraTix.Translatable] public string str_CreateLanguageFileError = @"Fehler beim Erstellen der Sprachdatei";

        private void AddLanguageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Nothing happens when the owner is closing the form or the dialog ended with anything
            // but OK.
            bool processed = false;
            if (e.CloseReason == System.Windows.Forms.CloseReason.FormOwnerClosing ||
                DialogResult != System.Windows.Forms.DialogResult.OK)
                return;

            // Holds the selected key, such as "DE", or null when nothing is chosen.
            string lang = languageComboBoxEdit.EditValue as string;
            if (lang == null)
                return;

            // For "DE" this gives <languages folder>\Strings.de.xml.
            string xmlpath = GlobalSettings.intLanguagesFolder + @"\Strings." +
                             lang.ToLower() + @".xml";
            // An existing file counts only when its language is not the current locale, so
            // choosing the active language again does nothing. A missing file counts only if
            // savetofile succeeds.
            if (File.Exists(xmlpath))
            {
                if (lang != GlobalSettings.Container.Resolve<GarraTix.ILocale>().Locale)
                    processed = true;
            }
            else if (savetofile(lang, xmlpath))
            {
                processed = true;
            }

            if (processed)
            {
                AppBootstrap.AppSettings.SelectedLang = lang;
                AppBootstrap.IsRestoring = true;
                AppBootstrap.PromptRestart(null);
            }
        }

        /// <summary>
        /// Writes a starter language file and returns whether that worked. It reports failures to
        /// the user itself, so the caller only checks the result.
        /// </summary>
        private bool savetofile(string twoletterlangcode, string filepath)
        {
            // A code that resolves to no culture yields false before anything is created.
            CultureInfo cinfo = twoletterlangcode.getCultureInfoByTwoLetter();
            if (cinfo == null)
                return false;
            try
            {
                // Creates the folder on demand. A failure is shown and stops the method before any
                // XML is written.
                if (!new DirectoryInfo(GlobalSettings.intLanguagesFolder).Exists)
                    Directory.CreateDirectory(GlobalSettings.intLanguagesFolder);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(
                    str_CreateOrOpenLanguagesFolderError +
                    Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                // Writes a header comment with the assembly name and version, then root/data
                // carrying the native name, with "Yes" or "No" for right-to-left. Under data come
                // two value entries, both set to default_font_str.
                var doc = new XmlDocument();
                var assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
                doc.AppendChild(doc.CreateComment(string.Format("{0} Language File: {1}", assemblyName.Name,
                assemblyName.Version.Format(), cinfo.EnglishName)));
                var root = doc.CreateElement("root");
                var data = doc.CreateElement("data");
                data.SetAttribute("name", cinfo.TextInfo.ToTitleCase(cinfo.NativeName));
                data.SetAttribute("xml:space", (cinfo.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No).ToString());
                XmlElement id = doc.CreateElement("value");
                id.SetAttribute("name", "str_Identificator");
                id.SetAttribute("value", AppBootstrap.AppSettings.default_font_str);
                data.AppendChild(id);
                XmlElement str_LanguageElements = doc.CreateElement("value");
                str_LanguageElements.SetAttribute("name", "str_LanguageElements");
                str_LanguageElements.SetAttribute("value", AppBootstrap.AppSettings.default_font_str);
                data.AppendChild(str_LanguageElements);
                root.AppendChild(data);
                doc.AppendChild(root);
                doc.Save(filepath);
            }
            catch (Exception ex)
            {
                // Logs the failure with the full exception and also shows it to the user.
                GlobalSettings.LogError(@"Fehler beim Erstellen der Sprachdatei """ + filepath + @""": " + ex.Message, ex);
                XtraMessageBox.Show(str_CreateLanguageFileError +
                                    Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.languageComboBoxEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.languageLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.languageComboBoxEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // languageComboBoxEdit
            // 
            this.languageComboBoxEdit.Location = new System.Drawing.Point(9, 30);
            this.languageComboBoxEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.languageComboBoxEdit.Name = "languageComboBoxEdit";
            this.languageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.languageComboBoxEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 80, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.languageComboBoxEdit.Properties.DisplayMember = "Value";
            this.languageComboBoxEdit.Properties.NullText = "";
            this.languageComboBoxEdit.Properties.ShowFooter = false;
            this.languageComboBoxEdit.Properties.ShowHeader = false;
            this.languageComboBoxEdit.Properties.ShowLines = false;
            this.languageComboBoxEdit.Properties.ValueMember = "Key";
            this.languageComboBoxEdit.Size = new System.Drawing.Size(215, 20);
            this.languageComboBoxEdit.TabIndex = 1;
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(60, 59);
            this.okBtn.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(80, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "OK";
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(144, 59);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(0);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(80, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            // 
            // languageLabelControl
            // 
            this.languageLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.languageLabelControl.Location = new System.Drawing.Point(9, 9);
            this.languageLabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.languageLabelControl.Name = "languageLabelControl";
            this.languageLabelControl.Size = new System.Drawing.Size(215, 21);
            this.languageLabelControl.TabIndex = 0;
            this.languageLabelControl.Text = "Select language:";
            // 
            // AddLanguageForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(233, 91);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.languageComboBoxEdit);
            this.Controls.Add(this.languageLabelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLanguageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change language";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddLanguageForm_FormClosed);
            this.Load += new System.EventHandler(this.AddLanguageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.languageComboBoxEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit languageComboBoxEdit;
        private DevExpress.XtraEditors.SimpleButton okBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;
        private DevExpress.XtraEditors.LabelControl languageLabelControl;
    }
}
