/*
 * A DevExpress settings page that edits a single folder path stored in a ModIndSettings object.
 * When GetControlSettings is raised, the page caches the shell provider and user data folder,
 * shows the stored path as absolute, and fills the hint label. When SetControlSettings is raised,
 * the page writes the edited text back as a path relative to that same folder. The browse button
 * and text edits update the path, and each edit re-evaluates whether the hint label is visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZennoDor.Modules.DeviceDataBase;

namespace ZennoDor.UI.Modules.DeviceDataBase
{
    /// <summary>
    /// Стандартная страница для управления и контроля свойств, общих для многих входящих модулей
    /// </summary>
    public class DeviceDataBaseModIndOptDataSheet : ModuleControl
    {
        #region Components

        private string userDataFolder;
        private IContainer components;
        private LabelControl lblTitle;
        private ButtonEdit cboDataFolder;
        private FolderBrowserDialog fbdBrowserFolder;
        private IZennoDor cshell;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private DevExpress.XtraEditors.LabelControl lblLoadConditions;

        /// <summary>
        /// Prefix of the hint label text, which is combined with the user data folder in the
        /// GetControlSettings handler.
        /// </summary>
        [Translatable]
        public string str_RelativeTo = ResourceStrings.Decrypt("", 59329);

        /// <summary>
        /// Конструктор
        /// </summary>
        public DeviceDataBaseModIndOptDataSheet()
        {
            InitializeComponent();
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Узел не установлен, берем значения из интерфейса
        /// </summary>
        private void DeviceDataBaseModIndOptDataSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored, so this page only writes to
            // ModIndSettings.
            if (!(e.SettingsObject is ModIndSettings xrecord))
                return;

            // Converts the edited absolute path to one relative to userDataFolder before storing
            // it.
            xrecord.dataFolder = e.ShellProvider.GetRelativeFileName(userDataFolder, cboDataFolder.Text, true);
        }

        /// <summary>
        /// Input node resetted - update interface elements
        /// </summary>
        private void DeviceDataBaseModIndOptDataSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModIndSettings settings))
                return;

            // This must come before the Text assignment below, because that assignment raises
            // EditValueChanged, and CheckFolderName then dereferences cshell.
            cshell = e.ShellProvider;
            userDataFolder = e.ShellProvider.UserDataFolder;
            cboDataFolder.Text = e.ShellProvider.GetAbsoluteFileName(userDataFolder, settings.dataFolder, false);

            lblLoadConditions.Text = str_RelativeTo + ResourceStrings.Decrypt("", 57525) + userDataFolder;
        }

        private void cboDataFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Expands environment variables so the dialog can open at the real location, e.g.
            // "%TEMP%\x" becomes the full temp path plus "\x".
            string ddd = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);

            fbdBrowserFolder.SelectedPath = ddd;
            // If the field is empty or whitespace, the dialog starts in the user data folder
            // instead.
            if (string.IsNullOrWhiteSpace(fbdBrowserFolder.SelectedPath))
                fbdBrowserFolder.SelectedPath = userDataFolder;

            try
            {
                // The case-insensitive compare writes the text only when the choice differs, which
                // avoids a redundant EditValueChanged.
                if (fbdBrowserFolder.ShowDialog(this) == DialogResult.OK
                    && string.Compare(ddd, fbdBrowserFolder.SelectedPath, true) != 0)
                    ((ButtonEdit)sender).Text = fbdBrowserFolder.SelectedPath;
            }
            catch
            {
                // If the dialog throws, the exception is swallowed and the text is left unchanged.
                return;
            }
        }

        private void cboDataFolder_EditValueChanged(object sender, EventArgs e)
        {
            CheckFolderName();
        }
        private void CheckFolderName()
        {
            string val = cshell.GetRelativeFileName(userDataFolder, cboDataFolder.Text, true);
            // The hint is shown only when the relative result begins with this literal prefix; a
            // null result hides it.
            lblLoadConditions.Visible = val != null && val.StartsWith("AutoGRAPH Shell");
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns alertControl, so disposing it releases that control too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.cboDataFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.lblLoadConditions = new DevExpress.XtraEditors.LabelControl();
            this.fbdBrowserFolder = new FolderBrowserDialog();
            ((ISupportInitialize)this.alertControl).BeginInit();
            ((ISupportInitialize)this.cboDataFolder.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(476, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Папка для хранения информации о конфигурации устройств";
            // 
            // alertControl
            // 
            this.alertControl.AutoHeight = true;
            this.alertControl.ShowPinButton = false;
            // 
            // cboDataFolder
            // 
            this.cboDataFolder.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.cboDataFolder.Location = new System.Drawing.Point(0, 24);
            this.cboDataFolder.Margin = new Padding(0, 4, 0, 0);
            this.cboDataFolder.Name = "cboDataFolder";
            this.cboDataFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cboDataFolder.Size = new System.Drawing.Size(476, 20);
            this.cboDataFolder.TabIndex = 1;
            this.cboDataFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboDataFolder_ButtonClick);
            this.cboDataFolder.EditValueChanged += new EventHandler(this.cboDataFolder_EditValueChanged);
            // 
            // lblLoadConditions
            // 
            this.lblLoadConditions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
            this.lblLoadConditions.Appearance.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblLoadConditions.Appearance.Image = Properties.Resources.xer;
            this.lblLoadConditions.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLoadConditions.Appearance.Options.UseFont = true;
            this.lblLoadConditions.Appearance.Options.UseImage = true;
            this.lblLoadConditions.Appearance.Options.UseImageAlign = true;
            this.lblLoadConditions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLoadConditions.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblLoadConditions.Location = new System.Drawing.Point(0, 48);
            this.lblLoadConditions.Margin = new Padding(0, 4, 0, 0);
            this.lblLoadConditions.Name = "lblLoadConditions";
            this.lblLoadConditions.Size = new System.Drawing.Size(476, 20);
            this.lblLoadConditions.TabIndex = 2;
            this.lblLoadConditions.ToolTip = "Путь для загрузки конфигурации";
            // 
            // DeviceDataBaseModIndOptDataSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblLoadConditions);
            this.Controls.Add(this.cboDataFolder);
            this.Controls.Add(this.lblTitle);
            this.Name = "DeviceDataBaseModIndOptDataSheet";
            this.Size = new System.Drawing.Size(476, 89);
            this.Text = "Общие для многих входящих модулей параметры";
            this.SetControlSettings += new ControlSettingsEventHandler(this.DeviceDataBaseModIndOptDataSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.DeviceDataBaseModIndOptDataSheet_GetControlSettings);
            ((ISupportInitialize)this.alertControl).EndInit();
            ((ISupportInitialize)this.cboDataFolder.Properties).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
