/*
 * Lets the user pick a language by two-letter code and then either switch to an existing language
 * file or create a new starter XML file for it, saving the choice in settings and showing a reboot
 * prompt. Load fills a sorted dictionary from the neutral cultures, binds it to the lookup and
 * preselects the current locale resolved from the container. When the dialog closes with OK,
 * FormClosed decides whether to switch, calling createLanguageFile only when the file is missing.
 * createLanguageFile makes sure the languages folder exists before it writes the file.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DryIoc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI
{
    public class AddLanguageForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LookUpEdit comboBoxLanguage;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.LabelControl labelLanguage;

        /// <summary>
        /// Marked Translatable so this message text can come from a language file; it is shown when
        /// the languages folder cannot be created or opened.
        /// </summary>
        [Translatable]
        public string str_CreateOrOpenLanguagesFolderError = "An error occurred during creating or opening the languages file!";
        [Translatable]
        public string str_CreateLanguageFileError = "An error occurred during creating the new language file!";

        /// <summary>
        /// Keyed by uppercase two-letter code, so the lookup lists the codes in alphabetical order
        /// and each code appears at most once.
        /// </summary>
        readonly SortedDictionary<string, string> langauges = new SortedDictionary<string, string>();

        public AddLanguageForm()
        {
            InitializeComponent();

            this.comboBoxLanguage.Properties.DataSource = langauges;
        }

        private void AddLanguageForm_Load(object sender, EventArgs e)
        {
            // Skips culture enumeration and container resolution while the form is open in the
            // designer.
            if (DesignMode)
                return;

            CultureInfo[] cinfo = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            // Keeps only cultures whose two-letter name is exactly two characters long.
            foreach (var ci in cinfo.Where(_ci => _ci.TwoLetterISOLanguageName.Length == 2))
            {
                // For example, German gives the key "DE" and the display text "DE - Deutsch", with
                // the native name title-cased.
                string twolettercode = ci.TwoLetterISOLanguageName.ToUpper();

                if (twolettercode != "zA" && !langauges.ContainsKey(twolettercode))
                    langauges.Add(twolettercode, twolettercode + " - " + ci.TextInfo.ToTitleCase(ci.NativeName));
            }
            // Rebinds the lookup to key/value pairs whose Key and Value match the ValueMember and
            // DisplayMember set in InitializeComponent.
            comboBoxLanguage.Properties.DataSource = langauges.Select(pair => new KeyValuePair<string, string>(pair.Key, pair.Value));
            // Preselects the current locale from the scoped ILocale, so EditValue starts as a key.
            comboBoxLanguage.EditValue = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;
        }

        private void AddLanguageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            string slang = null;
            bool bswitch = false;

            // Nothing is switched when the form closes only because its owner is closing.
            if (e.CloseReason == CloseReason.FormOwnerClosing)
                return;

            if (DialogResult == DialogResult.OK)
            {
                if (comboBoxLanguage.EditValue == null)
                    return;
                slang = comboBoxLanguage.EditValue as string;

                if (slang != null)
                {
                    // For the key "DE" this is the languages folder plus "de.xml".
                    string sfname = GlobalSettings.intLanguagesFolder + Path.DirectorySeparatorChar + slang.ToLower() + ".xml";

                    if (File.Exists(sfname))
                    {
                        // An existing file for the language already in use needs no switch or
                        // reboot.
                        if (slang == GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale)
                            return;
                        bswitch = true;
                    }
                    else if (createLanguageFile(slang, sfname))
                        bswitch = true;
                }
            }
            else
                return;

            if (!bswitch)
                return;
            // The settings change and the reboot prompt happen only after a file was found or was
            // just created.
            AppBootstrap.Settings.SelectedLang = slang;
            AppBootstrap.RebootPromptShown = true;
            AppBootstrap.ShowRebootPrompt(null);
        }

        /// <summary>
        /// Returns false with nothing written when the code maps to no culture, or when the folder
        /// or the file fails; each failure is reported in a message box, and file errors are also
        /// logged.
        /// </summary>
        private bool createLanguageFile(string language,string filename)
        {
            CultureInfo ci = language.getCultureInfoByTwoLetter();
            if (ci == null)
                return false;
            try
            {
                DirectoryInfo di = new DirectoryInfo(GlobalSettings.intLanguagesFolder);
                if (!di.Exists)
                    di.Create();
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(str_CreateOrOpenLanguagesFolderError + Environment.NewLine + e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                XmlDocument xmlDoc = new();
                AssemblyName aname= Assembly.GetExecutingAssembly().GetName();

                // The document starts with a comment that holds the assembly name, version and the
                // culture's English name.
                xmlDoc.AppendChild(xmlDoc.CreateComment(string.Format("New language resource file for the {0} Version {1}. Created: {2}.", aname.Name, aname.Version.Format(), ci.EnglishName)));

                // Builds a root Lang element with one L element holding the native name and the
                // RTL flag, which has two F children named Default and Bold that both use the
                // default font string.
                XmlElement ElementInner = xmlDoc.CreateElement("Lang");
                XmlElement ElementInner3 = xmlDoc.CreateElement("L");
                ElementInner3.SetAttribute("Text", ci.TextInfo.ToTitleCase(ci.NativeName));
                ElementInner3.SetAttribute("RTL", ci.TextInfo.IsRightToLeft ? RightToLeft.Yes.ToString() : RightToLeft.No.ToString());
                XmlElement ElementInner4 = xmlDoc.CreateElement("F");
                ElementInner4.SetAttribute("N", "Default");
                ElementInner4.SetAttribute("F", AppBootstrap.Settings.default_font_str);
                ElementInner3.AppendChild(ElementInner4);
                XmlElement ElementInner55 = xmlDoc.CreateElement("F");
                ElementInner55.SetAttribute("N", "Bold");
                ElementInner55.SetAttribute("F", AppBootstrap.Settings.default_font_str);
                ElementInner3.AppendChild(ElementInner55);
                ElementInner.AppendChild(ElementInner3);
                xmlDoc.AppendChild(ElementInner);
                xmlDoc.Save(filename);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("create language file failed to create file " + filename + ":" + ex.Message, ex);
                XtraMessageBox.Show(str_CreateLanguageFileError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: OK and Cancel set DialogResult, which FormClosed reads, and the lookup
        /// shows only the Value column.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxLanguage = new DevExpress.XtraEditors.LookUpEdit();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelLanguage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.Location = new System.Drawing.Point(9, 30);
            this.comboBoxLanguage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxLanguage.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 80, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.comboBoxLanguage.Properties.DisplayMember = "Value";
            this.comboBoxLanguage.Properties.NullText = "";
            this.comboBoxLanguage.Properties.ShowFooter = false;
            this.comboBoxLanguage.Properties.ShowHeader = false;
            this.comboBoxLanguage.Properties.ShowLines = false;
            this.comboBoxLanguage.Properties.ValueMember = "Key";
            this.comboBoxLanguage.Size = new System.Drawing.Size(215, 20);
            this.comboBoxLanguage.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(60, 59);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(144, 59);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelLanguage.Location = new System.Drawing.Point(9, 9);
            this.labelLanguage.Margin = new System.Windows.Forms.Padding(0);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(215, 21);
            this.labelLanguage.TabIndex = 0;
            this.labelLanguage.Text = "Language:";
            // 
            // AddLanguageForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(233, 91);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLanguageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add language";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddLanguageForm_FormClosed);
            this.Load += new System.EventHandler(this.AddLanguageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
