/*
 * A modal settings dialog for the shell's data folders, two check-on-run flags and the calculation
 * thread count, all kept in the entry executable's appSettings. Load reads each value, shows it
 * and keeps a baseline copy in private fields. FormClosing acts only when the dialog closes with
 * OK. It compares the edited values with those baselines and rewrites the config file only if
 * something differs. Folder paths are compared and stored in the form
 * OtherExtenders.getRelativeFileName gives against GlobalSettings.shellFolder. If saving throws,
 * the close is cancelled and a warning is shown.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZennoDor
{
    public class ShellSettingsForm : XtraForm
    {
        /// <summary>
        /// Reset to false on every close. It becomes true only on OK when either folder's relative
        /// form differs, ignoring case, from the baseline Load recorded. The caller reads it after
        /// the dialog returns.
        /// </summary>
        public bool NeedSchemeReopen = false;
        /// <summary>
        /// Baselines are stored in relative form, so FormClosing can compare them directly with the
        /// editor text converted the same way.
        /// </summary>
        private string _OldAppDataFolder;
        private string _OldUserDataFolder;
        private bool _oldAppCheckOnRun;
        /// <summary>
        /// Both stay false when their key is missing or is not "True"/"False", because TryParse
        /// writes false on failure.
        /// </summary>
        private bool _oldUserCheckOnRun;
        /// <summary>
        /// Stays 0 when the key is missing or not an integer. The spin editor's minimum is 1, so in
        /// that case any OK close counts as a change and triggers a save.
        /// </summary>
        private int _CalculationThreadsCount;

        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private LayoutControlGroup lcgFolders;
        private LayoutControlItem lciAppDataFolder;
        private LayoutControlItem lciUserDataFolder;
        private ButtonEdit edAppDataFolder;
        private ButtonEdit edUserDataFolder;
        private FolderBrowserDialog folderDialog;
        private TextEdit edUserDataFolderInfo;
        private LayoutControlItem lciUserNewFolderInfo;
        private TextEdit edAppDataFolderInfo;
        private LayoutControlItem lciAppNewFolderInfo;
        private CheckEdit chbUserCheckOnRun;
        private CheckEdit chbAppCheckOnRun;
        private LayoutControlGroup lcgCheckOnRun;
        private LayoutControlItem lciAppCheckOnRun;
        private LayoutControlItem lciUserCheckOnRun;
        private SpinEdit seThreadsCount;
        private LayoutControlGroup lcgCalculation;
        private LayoutControlItem lciThreadsCount;
        private LayoutControlItem lciOk;
        private LayoutControlItem lciCancel;
        private EmptySpaceItem emptySpaceItem1;

        [Translatable(),]
        public string str_Warning = "Предупреждение";
        [Translatable(),]
        public string str_RequiredAdmin = "Для изменения параметров в этой папке требуются права администратора";
        [Translatable(),]
        public string str_FolderInformation = "Информация о местоположении папки";
        [Translatable(),]
        public string str_RelativeTo = "Относительно {0}";

        // The configuration keys of the data folders, as the program reads them (GlobalSettings' common and user data folders).
        private static class Constants
        {
            internal const string KeyAppDataFolder = "common-data-directory";
            internal const string KeyUserDataFolder = "user-data-directory";
        }

        public ShellSettingsForm()
        {
            InitializeComponent();
        }
        private void ShellSettingsForm_Load(object sender, EventArgs e)
        {
            // Skips config and registry access while the form is hosted in the designer.
            if (DesignMode)
            {
                return;
            }

            this.RestoreLayoutFromRegistry();

            // Each folder key is resolved against the shell folder. A null or empty result falls
            // back to the GlobalSettings default. Otherwise the path is normalized and resolved
            // again.
            var appTempDataFolder = OtherExtenders.getAbsoluteFileName(ConfigurationManager.AppSettings[Constants.KeyAppDataFolder], GlobalSettings.shellFolder, true);
            var userTempDataFolder = OtherExtenders.getAbsoluteFileName(ConfigurationManager.AppSettings[Constants.KeyUserDataFolder], GlobalSettings.shellFolder, true);
            var AppDataFolder = string.IsNullOrEmpty(appTempDataFolder) ? GlobalSettings.CommonApplicationDataFolder : OtherExtenders.getAbsoluteFileName(GlobalSettings.NormalizeFolderPath(appTempDataFolder), GlobalSettings.shellFolder, true);
            var UserDataFolder = string.IsNullOrEmpty(userTempDataFolder) ? GlobalSettings.ApplicationDataFolder : OtherExtenders.getAbsoluteFileName(GlobalSettings.NormalizeFolderPath(userTempDataFolder), GlobalSettings.shellFolder, true);

            edAppDataFolder.Text = AppDataFolder;
            edUserDataFolder.Text = UserDataFolder;

            edAppDataFolderInfo.Text = String.Format(str_RelativeTo, GlobalSettings.shellFolder);
            edAppDataFolderInfo.ToolTip = str_FolderInformation;
            edAppDataFolderInfo.BackColor = this.BackColor;

            edUserDataFolderInfo.Text = String.Format(str_RelativeTo, GlobalSettings.shellFolder);
            edUserDataFolderInfo.ToolTip = str_FolderInformation;
            edUserDataFolderInfo.BackColor = this.BackColor;

            // Taken after the fallback, so an unset key still gets a baseline equal to the default
            // folder's relative form.
            _OldAppDataFolder = OtherExtenders.getRelativeFileName(AppDataFolder, GlobalSettings.shellFolder, true);
            _OldUserDataFolder = OtherExtenders.getRelativeFileName(UserDataFolder, GlobalSettings.shellFolder, true);

            Boolean.TryParse(ConfigurationManager.AppSettings["AppCheckOnRun"], out _oldAppCheckOnRun);
            Boolean.TryParse(ConfigurationManager.AppSettings["UserCheckOnRun"], out _oldUserCheckOnRun);
            chbAppCheckOnRun.Checked = _oldAppCheckOnRun;
            chbUserCheckOnRun.Checked = _oldUserCheckOnRun;

            // Applied only when parsing succeeds; otherwise the spin editor keeps its designer
            // value of 1.
            if (Int32.TryParse(ConfigurationManager.AppSettings["CalculationThreadsCount"], out _CalculationThreadsCount))
            {
                seThreadsCount.Value = _CalculationThreadsCount;
            }
            // The cap replaces the designer's 100 and is set after the stored value has been
            // assigned.
            seThreadsCount.Properties.MaxValue = Environment.ProcessorCount;

            UpdateFormHeight();
        }

        /// <summary>
        /// Shows each folder's info line only when its relative form starts with ".", for example
        /// "..\Data" or ".\Data". For null or any other result the line is hidden.
        /// </summary>
        private void SetInterfaceState()
        {
            var newAppDataFolder = OtherExtenders.getRelativeFileName(edAppDataFolder.Text, GlobalSettings.shellFolder, true);
            var newUserDataFolder = OtherExtenders.getRelativeFileName(edUserDataFolder.Text, GlobalSettings.shellFolder, true);
            lciAppNewFolderInfo.Visibility = newAppDataFolder != null && newAppDataFolder.StartsWith(".") ? LayoutVisibility.Always : LayoutVisibility.Never;
            lciUserNewFolderInfo.Visibility = newUserDataFolder != null && newUserDataFolder.StartsWith(".") ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
        /// <summary>
        /// Any close without OK (the Cancel button, Escape or the title bar) leaves the config file
        /// untouched.
        /// </summary>
        private void ShellSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NeedSchemeReopen = false;
            if (this.DialogResult == DialogResult.OK)
            {
                var newAppDataFolder = OtherExtenders.getRelativeFileName(edAppDataFolder.Text, GlobalSettings.shellFolder, true);
                var newUserDataFolder = OtherExtenders.getRelativeFileName(edUserDataFolder.Text, GlobalSettings.shellFolder, true);

                // The comparison ignores case, so "Data" and "data" count as no change and
                // NeedSchemeReopen stays false.
                NeedSchemeReopen = String.Compare(_OldAppDataFolder, newAppDataFolder, true) != 0 || String.Compare(_OldUserDataFolder, newUserDataFolder, true) != 0;

                if (NeedSchemeReopen || _oldAppCheckOnRun != chbAppCheckOnRun.Checked || _oldUserCheckOnRun != chbUserCheckOnRun.Checked || _CalculationThreadsCount != Convert.ToInt32(seThreadsCount.Value))
                {
                    try
                    {
                        // Opens the file itself rather than using the cached
                        // ConfigurationManager.AppSettings values Load read from.
                        var configFile = ConfigurationManager.OpenExeConfiguration(System.Reflection.Assembly.GetEntryAssembly().Location);

                        var keyValue = configFile.AppSettings.Settings[Constants.KeyAppDataFolder];

                        // If the new folder matches the default ignoring case, the key is removed
                        // so the default applies on the next read. Otherwise the key is added or
                        // overwritten.
                        if (String.Compare(GlobalSettings.CommonApplicationDataFolder, newAppDataFolder, true) != 0)
                        {
                            if (keyValue == null)
                            {
                                configFile.AppSettings.Settings.Add(Constants.KeyAppDataFolder, newAppDataFolder);
                            }
                            else
                            {
                                keyValue.Value = newAppDataFolder;
                            }
                        }
                        else if (keyValue != null)
                        {
                            configFile.AppSettings.Settings.Remove(Constants.KeyAppDataFolder);
                        }

                        keyValue = configFile.AppSettings.Settings[Constants.KeyUserDataFolder];

                        if (String.Compare(GlobalSettings.ApplicationDataFolder, newUserDataFolder, true) != 0)
                        {
                            if (keyValue == null)
                            {
                                configFile.AppSettings.Settings.Add(Constants.KeyUserDataFolder, newUserDataFolder);
                            }
                            else
                            {
                                keyValue.Value = newUserDataFolder;
                            }
                        }
                        else if (keyValue != null)
                        {
                            configFile.AppSettings.Settings.Remove(Constants.KeyUserDataFolder);
                        }


                        // Once saving is triggered, the two flags and the thread count are written
                        // every time, whether or not they changed. The flags are written as
                        // bool.ToString text, which Load's TryParse reads back.
                        keyValue = configFile.AppSettings.Settings["AppCheckOnRun"];
                        if (keyValue == null)
                        {
                            configFile.AppSettings.Settings.Add("AppCheckOnRun", chbAppCheckOnRun.Checked.ToString());
                        }
                        else
                        {
                            keyValue.Value = chbAppCheckOnRun.Checked.ToString();
                        }

                        keyValue = configFile.AppSettings.Settings["UserCheckOnRun"];
                        if (keyValue == null)
                        {
                            configFile.AppSettings.Settings.Add("UserCheckOnRun", chbUserCheckOnRun.Checked.ToString());
                        }
                        else
                        {
                            keyValue.Value = chbUserCheckOnRun.Checked.ToString();
                        }

                        keyValue = configFile.AppSettings.Settings["CalculationThreadsCount"];
                        if (keyValue == null)
                        {
                            configFile.AppSettings.Settings.Add("CalculationThreadsCount", seThreadsCount.Value.ToString());
                        }
                        else
                        {
                            keyValue.Value = seThreadsCount.Value.ToString();
                        }

                        // Pushes the new count into the running settings object when the
                        // FastReports container currently holds a GlobalSettings. This happens
                        // before Save.
                        if (FastReportsExtFunctions.FastReportsContainer.CurrentSettings is GlobalSettings runningSettings)
                            runningSettings.CalculationThreadsCount = Convert.ToInt32(seThreadsCount.Value);

                        configFile.Save();
                    }
                    catch (Exception ex)
                    {
                        // Any failure while opening, editing or saving is logged and reported as
                        // needing administrator rights. Setting Cancel keeps the dialog open with
                        // the user's edits.
                        GlobalSettings.LogError("Ошибка сохранения настроек", ex, null);
                        XtraMessageBox.Show(this, str_RequiredAdmin, str_Warning);
                        e.Cancel = true;
                    }
                    finally
                    {
                        // Runs on success and on failure, so the next
                        // ConfigurationManager.AppSettings read goes back to the file instead of
                        // cached values.
                        ConfigurationManager.RefreshSection("appSettings");
                    }

                }
            }
        }

        /// <summary>
        /// Shared by both folder editors. The dialog starts at the parent directory of the current
        /// text, or at that editor's default folder when the parent is blank.
        /// </summary>
        private void OpenDirDialog_Click(object sender, ButtonPressedEventArgs e)
        {
            var oldValue = Path.GetDirectoryName((sender as ButtonEdit).Text);
            folderDialog.SelectedPath = oldValue;
            if (String.IsNullOrWhiteSpace(folderDialog.SelectedPath))
            {
                if (sender == edAppDataFolder)
                {
                    folderDialog.SelectedPath = GlobalSettings.CommonApplicationDataFolder;
                }
                else if (sender == edUserDataFolder)
                {
                    folderDialog.SelectedPath = GlobalSettings.ApplicationDataFolder;
                }
            }
            try
            {
                if (folderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The text is replaced only when the chosen path differs, ignoring case, from
                    // the parent directory computed above. Exceptions from showing the dialog are
                    // swallowed.
                    if (String.Compare(oldValue, folderDialog.SelectedPath, true) != 0)
                    {
                        (sender as ButtonEdit).Text = folderDialog.SelectedPath;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Wired to EditValueChanged of both folder editors, so every text change re-evaluates the
        /// info-line visibility.
        /// </summary>
        private void Validating_Event(object sender, EventArgs e)
        {
            SetInterfaceState();
        }

        /// <summary>
        /// Keeps the width and fits the height to the root group's minimum height plus 10 pixels,
        /// which follows from the info lines' visibility.
        /// </summary>
        private void UpdateFormHeight()
        {
            this.ClientSize = new Size(this.ClientSize.Width, layoutControl1.Root.MinSize.Height + 10);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. btnOk and btnCancel carry DialogResult OK and Cancel, which FormClosing
        /// tests. AcceptButton and CancelButton map Enter and Escape to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.seThreadsCount = new DevExpress.XtraEditors.SpinEdit();
            this.chbUserCheckOnRun = new DevExpress.XtraEditors.CheckEdit();
            this.chbAppCheckOnRun = new DevExpress.XtraEditors.CheckEdit();
            this.edAppDataFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.edAppDataFolderInfo = new DevExpress.XtraEditors.TextEdit();
            this.edUserDataFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.edUserDataFolderInfo = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgFolders = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciAppDataFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUserDataFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUserNewFolderInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAppNewFolderInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgCheckOnRun = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciAppCheckOnRun = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUserCheckOnRun = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgCalculation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciThreadsCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seThreadsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbUserCheckOnRun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbAppCheckOnRun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAppDataFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAppDataFolderInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserDataFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserDataFolderInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAppDataFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserDataFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserNewFolderInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAppNewFolderInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCheckOnRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAppCheckOnRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserCheckOnRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCalculation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciThreadsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnOk);
            this.layoutControl1.Controls.Add(this.seThreadsCount);
            this.layoutControl1.Controls.Add(this.chbUserCheckOnRun);
            this.layoutControl1.Controls.Add(this.chbAppCheckOnRun);
            this.layoutControl1.Controls.Add(this.edAppDataFolder);
            this.layoutControl1.Controls.Add(this.edAppDataFolderInfo);
            this.layoutControl1.Controls.Add(this.edUserDataFolder);
            this.layoutControl1.Controls.Add(this.edUserDataFolderInfo);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(833, 122, 700, 724);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(617, 304);
            this.layoutControl1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(548, 274);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnCancel.Size = new System.Drawing.Size(61, 22);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "Отмена";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(501, 274);
            this.btnOk.Name = "btnOk";
            this.btnOk.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnOk.Size = new System.Drawing.Size(43, 22);
            this.btnOk.StyleController = this.layoutControl1;
            this.btnOk.TabIndex = 100;
            this.btnOk.Text = "ОК";
            // 
            // seThreadsCount
            // 
            this.seThreadsCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seThreadsCount.Location = new System.Drawing.Point(235, 239);
            this.seThreadsCount.Name = "seThreadsCount";
            this.seThreadsCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seThreadsCount.Properties.IsFloatValue = false;
            this.seThreadsCount.Properties.Mask.EditMask = "N00";
            this.seThreadsCount.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seThreadsCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seThreadsCount.Size = new System.Drawing.Size(367, 20);
            this.seThreadsCount.StyleController = this.layoutControl1;
            this.seThreadsCount.TabIndex = 6;
            // 
            // chbUserCheckOnRun
            // 
            this.chbUserCheckOnRun.Location = new System.Drawing.Point(15, 184);
            this.chbUserCheckOnRun.Name = "chbUserCheckOnRun";
            this.chbUserCheckOnRun.Properties.Caption = "Проверять папку данных пользователя при запуске";
            this.chbUserCheckOnRun.Size = new System.Drawing.Size(587, 19);
            this.chbUserCheckOnRun.StyleController = this.layoutControl1;
            this.chbUserCheckOnRun.TabIndex = 5;
            // 
            // chbAppCheckOnRun
            // 
            this.chbAppCheckOnRun.Location = new System.Drawing.Point(15, 161);
            this.chbAppCheckOnRun.Name = "chbAppCheckOnRun";
            this.chbAppCheckOnRun.Properties.Caption = "Проверять общую папку данных при запуске";
            this.chbAppCheckOnRun.Size = new System.Drawing.Size(587, 19);
            this.chbAppCheckOnRun.StyleController = this.layoutControl1;
            this.chbAppCheckOnRun.TabIndex = 4;
            // 
            // edAppDataFolder
            // 
            this.edAppDataFolder.Location = new System.Drawing.Point(235, 33);
            this.edAppDataFolder.Name = "edAppDataFolder";
            this.edAppDataFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edAppDataFolder.Size = new System.Drawing.Size(367, 20);
            this.edAppDataFolder.StyleController = this.layoutControl1;
            this.edAppDataFolder.TabIndex = 0;
            this.edAppDataFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OpenDirDialog_Click);
            this.edAppDataFolder.EditValueChanged += new System.EventHandler(this.Validating_Event);
            // 
            // edAppDataFolderInfo
            // 
            this.edAppDataFolderInfo.Location = new System.Drawing.Point(235, 57);
            this.edAppDataFolderInfo.Name = "edAppDataFolderInfo";
            this.edAppDataFolderInfo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.edAppDataFolderInfo.Properties.Appearance.Options.UseFont = true;
            this.edAppDataFolderInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edAppDataFolderInfo.Properties.AppearanceReadOnly.BackColor = System.Drawing.SystemColors.Control;
            this.edAppDataFolderInfo.Properties.ReadOnly = true;
            this.edAppDataFolderInfo.Size = new System.Drawing.Size(367, 18);
            this.edAppDataFolderInfo.StyleController = this.layoutControl1;
            this.edAppDataFolderInfo.TabIndex = 1;
            this.edAppDataFolderInfo.TabStop = false;
            // 
            // edUserDataFolder
            // 
            this.edUserDataFolder.Location = new System.Drawing.Point(235, 83);
            this.edUserDataFolder.Name = "edUserDataFolder";
            this.edUserDataFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edUserDataFolder.Size = new System.Drawing.Size(367, 20);
            this.edUserDataFolder.StyleController = this.layoutControl1;
            this.edUserDataFolder.TabIndex = 2;
            this.edUserDataFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OpenDirDialog_Click);
            this.edUserDataFolder.EditValueChanged += new System.EventHandler(this.Validating_Event);
            // 
            // edUserDataFolderInfo
            // 
            this.edUserDataFolderInfo.EditValue = "";
            this.edUserDataFolderInfo.Location = new System.Drawing.Point(235, 107);
            this.edUserDataFolderInfo.Name = "edUserDataFolderInfo";
            this.edUserDataFolderInfo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.edUserDataFolderInfo.Properties.Appearance.Options.UseFont = true;
            this.edUserDataFolderInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edUserDataFolderInfo.Properties.AppearanceReadOnly.BackColor = System.Drawing.SystemColors.Control;
            this.edUserDataFolderInfo.Properties.ReadOnly = true;
            this.edUserDataFolderInfo.Size = new System.Drawing.Size(367, 18);
            this.edUserDataFolderInfo.StyleController = this.layoutControl1;
            this.edUserDataFolderInfo.TabIndex = 3;
            this.edUserDataFolderInfo.TabStop = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgFolders,
            this.lcgCheckOnRun,
            this.lcgCalculation,
            this.lciOk,
            this.lciCancel,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutControlGroup1.Size = new System.Drawing.Size(617, 304);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcgFolders
            // 
            this.lcgFolders.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciAppDataFolder,
            this.lciUserDataFolder,
            this.lciUserNewFolderInfo,
            this.lciAppNewFolderInfo});
            this.lcgFolders.Location = new System.Drawing.Point(0, 0);
            this.lcgFolders.Name = "lcgFolders";
            this.lcgFolders.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.lcgFolders.Size = new System.Drawing.Size(605, 128);
            this.lcgFolders.Text = "Папки данных";
            // 
            // lciAppDataFolder
            // 
            this.lciAppDataFolder.Control = this.edAppDataFolder;
            this.lciAppDataFolder.Location = new System.Drawing.Point(0, 0);
            this.lciAppDataFolder.Name = "lciAppDataFolder";
            this.lciAppDataFolder.Size = new System.Drawing.Size(591, 24);
            this.lciAppDataFolder.Text = "Общая папка данных";
            this.lciAppDataFolder.TextSize = new System.Drawing.Size(217, 13);
            // 
            // lciUserDataFolder
            // 
            this.lciUserDataFolder.Control = this.edUserDataFolder;
            this.lciUserDataFolder.Location = new System.Drawing.Point(0, 50);
            this.lciUserDataFolder.Name = "lciUserDataFolder";
            this.lciUserDataFolder.Size = new System.Drawing.Size(591, 24);
            this.lciUserDataFolder.Text = "Папка данных пользователя";
            this.lciUserDataFolder.TextSize = new System.Drawing.Size(217, 13);
            // 
            // lciUserNewFolderInfo
            // 
            this.lciUserNewFolderInfo.Control = this.edUserDataFolderInfo;
            this.lciUserNewFolderInfo.Location = new System.Drawing.Point(0, 74);
            this.lciUserNewFolderInfo.Name = "lciUserNewFolderInfo";
            this.lciUserNewFolderInfo.Size = new System.Drawing.Size(591, 22);
            this.lciUserNewFolderInfo.Text = " ";
            this.lciUserNewFolderInfo.TextSize = new System.Drawing.Size(217, 13);
            // 
            // lciAppNewFolderInfo
            // 
            this.lciAppNewFolderInfo.Control = this.edAppDataFolderInfo;
            this.lciAppNewFolderInfo.Location = new System.Drawing.Point(0, 24);
            this.lciAppNewFolderInfo.Name = "lciAppNewFolderInfo";
            this.lciAppNewFolderInfo.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 6);
            this.lciAppNewFolderInfo.Size = new System.Drawing.Size(591, 26);
            this.lciAppNewFolderInfo.Text = " ";
            this.lciAppNewFolderInfo.TextSize = new System.Drawing.Size(217, 13);
            // 
            // lcgCheckOnRun
            // 
            this.lcgCheckOnRun.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciAppCheckOnRun,
            this.lciUserCheckOnRun});
            this.lcgCheckOnRun.Location = new System.Drawing.Point(0, 128);
            this.lcgCheckOnRun.Name = "lcgCheckOnRun";
            this.lcgCheckOnRun.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.lcgCheckOnRun.Size = new System.Drawing.Size(605, 78);
            this.lcgCheckOnRun.Text = "Проверка при запуске";
            // 
            // lciAppCheckOnRun
            // 
            this.lciAppCheckOnRun.Control = this.chbAppCheckOnRun;
            this.lciAppCheckOnRun.Location = new System.Drawing.Point(0, 0);
            this.lciAppCheckOnRun.Name = "lciAppCheckOnRun";
            this.lciAppCheckOnRun.Size = new System.Drawing.Size(591, 23);
            this.lciAppCheckOnRun.TextSize = new System.Drawing.Size(0, 0);
            this.lciAppCheckOnRun.TextVisible = false;
            // 
            // lciUserCheckOnRun
            // 
            this.lciUserCheckOnRun.Control = this.chbUserCheckOnRun;
            this.lciUserCheckOnRun.Location = new System.Drawing.Point(0, 23);
            this.lciUserCheckOnRun.Name = "lciUserCheckOnRun";
            this.lciUserCheckOnRun.Size = new System.Drawing.Size(591, 23);
            this.lciUserCheckOnRun.TextSize = new System.Drawing.Size(0, 0);
            this.lciUserCheckOnRun.TextVisible = false;
            // 
            // lcgCalculation
            // 
            this.lcgCalculation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciThreadsCount});
            this.lcgCalculation.Location = new System.Drawing.Point(0, 206);
            this.lcgCalculation.Name = "lcgCalculation";
            this.lcgCalculation.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.lcgCalculation.Size = new System.Drawing.Size(605, 56);
            this.lcgCalculation.Text = "Расчёты";
            // 
            // lciThreadsCount
            // 
            this.lciThreadsCount.Control = this.seThreadsCount;
            this.lciThreadsCount.Location = new System.Drawing.Point(0, 0);
            this.lciThreadsCount.Name = "lciThreadsCount";
            this.lciThreadsCount.Size = new System.Drawing.Size(591, 24);
            this.lciThreadsCount.Text = "Количество потоков расчёта";
            this.lciThreadsCount.TextSize = new System.Drawing.Size(217, 13);
            // 
            // lciOk
            // 
            this.lciOk.Control = this.btnOk;
            this.lciOk.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.lciOk.Location = new System.Drawing.Point(493, 262);
            this.lciOk.Name = "lciOk";
            this.lciOk.Size = new System.Drawing.Size(47, 30);
            this.lciOk.TextSize = new System.Drawing.Size(0, 0);
            this.lciOk.TextVisible = false;
            this.lciOk.TrimClientAreaToControl = false;
            // 
            // lciCancel
            // 
            this.lciCancel.Control = this.btnCancel;
            this.lciCancel.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.lciCancel.Location = new System.Drawing.Point(540, 262);
            this.lciCancel.Name = "lciCancel";
            this.lciCancel.Size = new System.Drawing.Size(65, 30);
            this.lciCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lciCancel.TextVisible = false;
            this.lciCancel.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 262);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(493, 30);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ShellSettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(617, 304);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShellSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShellSettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.ShellSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seThreadsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbUserCheckOnRun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbAppCheckOnRun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAppDataFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAppDataFolderInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserDataFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserDataFolderInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAppDataFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserDataFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserNewFolderInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAppNewFolderInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCheckOnRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAppCheckOnRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserCheckOnRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCalculation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciThreadsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
