/*
 * Edits per-severity alert behaviours in a grid, with one row per behaviour showing its severity,
 * color and sound file. GetControlSettings fills the severity combo, creates the AudioCache from
 * the shell provider and binds the grid to the settings object's Behaviors list.
 * SetControlSettings releases cached audio, so GetControlSettings must run first or audioCache is
 * still null. The sound-file cell has two buttons: one plays the focused row's file in the
 * background, the other picks a new file and rebinds the grid.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.XtraEditors;

namespace AutoGRAPHMonitor.UI {

    public class ModIndAppearance : ModuleControl {

        /// <summary>
        /// Each entry's Value becomes the combo item value matched against a row's Status, and its
        /// Display becomes the item description.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] Severity = new LookUpEditItem[] {
            new LookUpEditItem(0, "Information"),
            new LookUpEditItem(1, "Warning"),
            new LookUpEditItem(2, "Error")
        };
        [Translatable]
        public string str_Play = "Play";
        [Translatable]
        public string str_SelectFile = "Select sound file";
        internal IZennoDor Shell;
        /// <summary>
        /// Stays null until GetControlSettings runs; shared by SetControlSettings and the play
        /// button.
        /// </summary>
        private AudioCache audioCache;
        private System.ComponentModel.IContainer components;
        public ModIndAppearance() {
            InitializeComponent();
        }
        private void ModIndAppearance_GetControlSettings(object c, ControlSettingsEventArgs @as) {
            // Clearing first keeps repeated GetControlSettings calls from adding duplicate
            // severity entries.
            RuleBehaviorTypes.Items.Clear();
            for (int i = 0; i < Severity.Length; i++) {
                // The array position is used as the image index. For example, Status 1 matches the
                // second item and is shown as "Warning".
                RuleBehaviorTypes.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Severity[i].Value, i) { Description = Severity[i].Display });
            }
            // If the settings object is not a ModIndSettings, the cast gives null and the
            // next-but-one line throws on bx.Behaviors.
            var bx = @as.SettingsObject as ModIndSettings;
            audioCache = new AudioCache(@as.ShellProvider);
            RuleBehaviors.DataSource = bx.Behaviors;
        }
        private void ModIndAppearance_SetControlSettings(object c, ControlSettingsEventArgs @as) {
            audioCache.ReleaseAll();
        }
        private void ModIndAppearance_Load(object c, System.EventArgs @as) {
            // Button indexes follow the order they were added in InitializeComponent: 0 is the
            // glyph (play) button and 1 is the plain (select file) button.
            RepositoryItemButtonSoundFile.Buttons[0].ToolTip = str_Play;
            RepositoryItemButtonSoundFile.Buttons[1].ToolTip = str_SelectFile;
        }

        private void RepositoryItemButtonSoundFile_ButtonClick(object c, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs @as) {
            // Clicks are ignored when no row is focused or the focused row is not a RuleBehavior.
            if (RuleBehaviorsView.GetFocusedRow() is RuleBehavior focused) {
                var index = @as.Button.Index;
                if (index == 0) {
                    // A row with no sound file has nothing to play.
                    if (string.IsNullOrEmpty(focused.SoundFile)) {
                        return;
                    }
                    // Playback waits for the sound to end, so it runs on a task to keep the UI
                    // responsive. Releasing before and after clears any other cached sounds and
                    // then frees this one.
                    Task.Factory.StartNew(() => {
                        audioCache.ReleaseAll();
                        audioCache.WaitForPlaybackEnd(focused.SoundFile);
                        audioCache.ReleaseAll();
                    });
                } else if (index == 1) {
                    // An empty path has no directory, so the dialog keeps its own starting folder
                    // in that case.
                    if (!string.IsNullOrEmpty(focused.SoundFile)) {
                        openFileDialog.InitialDirectory = Path.GetDirectoryName(focused.SoundFile);
                    }
                    openFileDialog.FileName = focused.SoundFile;
                    if (openFileDialog.ShowDialog() != DialogResult.OK) {
                        return;
                    }
                    focused.SoundFile = openFileDialog.FileName;
                    // Detaching and reattaching the same list makes the grid reread it, so the
                    // edited SoundFile value appears in the cell.
                    var backingList = RuleBehaviors.DataSource;
                    RuleBehaviors.DataSource = null;
                    RuleBehaviors.DataSource = backingList;
                }
            }
        }
        protected override void Dispose(bool disposing) {
            bool c = disposing;
            // The designer container also owns flashTimer, so disposing it stops and frees the
            // timer.
            if (c && !(components == null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The track bar is limited to 0–255 with a tick every 16. The grid's flash-delay spin
        /// editor is capped at 3600.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            SoundFileLayout = new DevExpress.XtraLayout.LayoutControl();
            FlashDelayIntegerSpinEdit = new TrackBarControl();
            FlashOverdueCheckEdit = new CheckEdit();
            EnabledCheckEdit = new CheckEdit();
            RuleBehaviors = new DevExpress.XtraGrid.GridControl();
            RuleBehaviorsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            SubjectClassGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            RuleBehaviorTypes = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            RuleNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            RepositoryItemColorColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            SoundFileGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            RepositoryItemButtonSoundFile = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            EnabledGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            RepositoryItemCheckEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            FlashOverdueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            RepositoryItemSpinEditColumn = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            SoundFileLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            LayoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            SoundsLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            LayoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            LayoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            LayoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            flashTimer = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SoundFileLayout)).BeginInit();
            SoundFileLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(FlashDelayIntegerSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FlashDelayIntegerSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FlashOverdueCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(EnabledCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RuleBehaviors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RuleBehaviorsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RuleBehaviorTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemColorColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemButtonSoundFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemCheckEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemSpinEditColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SoundFileLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SoundsLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem26)).BeginInit();
            SuspendLayout();
            // 
            // SoundFileLayout
            // 
            SoundFileLayout.Controls.Add(FlashDelayIntegerSpinEdit);
            SoundFileLayout.Controls.Add(FlashOverdueCheckEdit);
            SoundFileLayout.Controls.Add(EnabledCheckEdit);
            SoundFileLayout.Controls.Add(RuleBehaviors);
            SoundFileLayout.Dock = DockStyle.Fill;
            SoundFileLayout.Location = new Point(0, 0);
            SoundFileLayout.Name = "SoundFileLayout";
            SoundFileLayout.Root = SoundFileLayoutControlGroup;
            SoundFileLayout.Size = new Size(616, 455);
            SoundFileLayout.TabIndex = 0;
            SoundFileLayout.Text = "SoundFileLayout";
            // 
            // FlashDelayIntegerSpinEdit
            // 
            FlashDelayIntegerSpinEdit.DataBindings.Add(new Binding("EditValue", bs, "FlashDelay", true));
            FlashDelayIntegerSpinEdit.EditValue = null;
            FlashDelayIntegerSpinEdit.Location = new Point(134, 349);
            FlashDelayIntegerSpinEdit.Name = "FlashDelayIntegerSpinEdit";
            FlashDelayIntegerSpinEdit.Properties.LabelAppearance.Options.UseTextOptions = true;
            FlashDelayIntegerSpinEdit.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            FlashDelayIntegerSpinEdit.Properties.Maximum = 255;
            FlashDelayIntegerSpinEdit.Properties.TickFrequency = 16;
            FlashDelayIntegerSpinEdit.Size = new Size(480, 45);
            FlashDelayIntegerSpinEdit.StyleController = SoundFileLayout;
            FlashDelayIntegerSpinEdit.TabIndex = 49;
            // 
            // FlashOverdueCheckEdit
            // 
            FlashOverdueCheckEdit.DataBindings.Add(new Binding("EditValue", bs, "FlashOverdue", true));
            FlashOverdueCheckEdit.Location = new Point(310, 426);
            FlashOverdueCheckEdit.Name = "FlashOverdueCheckEdit";
            FlashOverdueCheckEdit.Properties.Caption = "Flash while alert overdue and unacknowledged";
            FlashOverdueCheckEdit.Size = new Size(297, 20);
            FlashOverdueCheckEdit.StyleController = SoundFileLayout;
            FlashOverdueCheckEdit.TabIndex = 48;
            FlashOverdueCheckEdit.ToolTip = "Any color chosen for a severity of alert will be flashed while the alert is overdue and has not been acknowledged.";
            // 
            // EnabledCheckEdit
            // 
            EnabledCheckEdit.DataBindings.Add(new Binding("EditValue", bs, "Enabled", true));
            EnabledCheckEdit.Location = new Point(9, 426);
            EnabledCheckEdit.Name = "EnabledCheckEdit";
            EnabledCheckEdit.Properties.Caption = "Enable visual notifications";
            EnabledCheckEdit.Size = new Size(297, 20);
            EnabledCheckEdit.StyleController = SoundFileLayout;
            EnabledCheckEdit.TabIndex = 47;
            // 
            // RuleBehaviors
            // 
            RuleBehaviors.Location = new Point(2, 2);
            RuleBehaviors.MainView = RuleBehaviorsView;
            RuleBehaviors.Name = "RuleBehaviors";
            RuleBehaviors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { RepositoryItemColorColor, RepositoryItemButtonSoundFile, RepositoryItemCheckEditEnabled, RepositoryItemSpinEditColumn, RuleBehaviorTypes });
            RuleBehaviors.Size = new Size(612, 343);
            RuleBehaviors.TabIndex = 46;
            RuleBehaviors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { RuleBehaviorsView });
            // 
            // RuleBehaviorsView
            // 
            RuleBehaviorsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { SubjectClassGridColumn, RuleNameGridColumn, SoundFileGridColumn, EnabledGridColumn, FlashOverdueGridColumn });
            RuleBehaviorsView.GridControl = RuleBehaviors;
            RuleBehaviorsView.Name = "RuleBehaviorsView";
            RuleBehaviorsView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            RuleBehaviorsView.OptionsView.ShowGroupPanel = false;
            RuleBehaviorsView.OptionsView.ShowIndicator = false;
            // 
            // SubjectClassGridColumn
            // 
            SubjectClassGridColumn.Caption = "Severity";
            SubjectClassGridColumn.ColumnEdit = RuleBehaviorTypes;
            SubjectClassGridColumn.FieldName = "Status";
            SubjectClassGridColumn.Name = "SubjectClassGridColumn";
            SubjectClassGridColumn.OptionsColumn.AllowEdit = false;
            SubjectClassGridColumn.OptionsColumn.FixedWidth = true;
            SubjectClassGridColumn.OptionsColumn.ReadOnly = true;
            SubjectClassGridColumn.Visible = true;
            SubjectClassGridColumn.VisibleIndex = 0;
            SubjectClassGridColumn.Width = 90;
            // 
            // RuleBehaviorTypes
            // 
            RuleBehaviorTypes.AutoHeight = false;
            RuleBehaviorTypes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            RuleBehaviorTypes.Name = "RuleBehaviorTypes";
            // 
            // RuleNameGridColumn
            // 
            RuleNameGridColumn.Caption = "Color";
            RuleNameGridColumn.ColumnEdit = RepositoryItemColorColor;
            RuleNameGridColumn.FieldName = "Color";
            RuleNameGridColumn.Name = "RuleNameGridColumn";
            RuleNameGridColumn.OptionsColumn.FixedWidth = true;
            RuleNameGridColumn.Visible = true;
            RuleNameGridColumn.VisibleIndex = 1;
            RuleNameGridColumn.Width = 130;
            // 
            // RepositoryItemColorColor
            // 
            RepositoryItemColorColor.AutoHeight = false;
            RepositoryItemColorColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            RepositoryItemColorColor.Name = "RepositoryItemColorColor";
            RepositoryItemColorColor.ShowSystemColors = false;
            RepositoryItemColorColor.StoreColorAsInteger = true;
            // 
            // SoundFileGridColumn
            // 
            SoundFileGridColumn.Caption = "Sound File";
            SoundFileGridColumn.ColumnEdit = RepositoryItemButtonSoundFile;
            SoundFileGridColumn.FieldName = "SoundFile";
            SoundFileGridColumn.Name = "SoundFileGridColumn";
            SoundFileGridColumn.Visible = true;
            SoundFileGridColumn.VisibleIndex = 2;
            SoundFileGridColumn.Width = 172;
            // 
            // RepositoryItemButtonSoundFile
            // 
            RepositoryItemButtonSoundFile.AutoHeight = false;
            RepositoryItemButtonSoundFile.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph), new DevExpress.XtraEditors.Controls.EditorButton() });
            RepositoryItemButtonSoundFile.Name = "RepositoryItemButtonSoundFile";
            RepositoryItemButtonSoundFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(RepositoryItemButtonSoundFile_ButtonClick);
            // 
            // EnabledGridColumn
            // 
            EnabledGridColumn.AppearanceCell.Options.UseTextOptions = true;
            EnabledGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            EnabledGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            EnabledGridColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            EnabledGridColumn.Caption = "Enabled";
            EnabledGridColumn.ColumnEdit = RepositoryItemCheckEditEnabled;
            EnabledGridColumn.FieldName = "Enabled";
            EnabledGridColumn.Name = "EnabledGridColumn";
            EnabledGridColumn.OptionsColumn.FixedWidth = true;
            EnabledGridColumn.Width = 70;
            // 
            // RepositoryItemCheckEditEnabled
            // 
            RepositoryItemCheckEditEnabled.AutoHeight = false;
            RepositoryItemCheckEditEnabled.Name = "RepositoryItemCheckEditEnabled";
            // 
            // FlashOverdueGridColumn
            // 
            FlashOverdueGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            FlashOverdueGridColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            FlashOverdueGridColumn.Caption = "Flash delay";
            FlashOverdueGridColumn.ColumnEdit = RepositoryItemSpinEditColumn;
            FlashOverdueGridColumn.FieldName = "FlashDelay";
            FlashOverdueGridColumn.Name = "FlashOverdueGridColumn";
            FlashOverdueGridColumn.OptionsColumn.FixedWidth = true;
            FlashOverdueGridColumn.Width = 65;
            // 
            // RepositoryItemSpinEditColumn
            // 
            RepositoryItemSpinEditColumn.AutoHeight = false;
            RepositoryItemSpinEditColumn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            RepositoryItemSpinEditColumn.MaxValue = new decimal(new int[] { 3600, 0, 0, 0 });
            RepositoryItemSpinEditColumn.Name = "RepositoryItemSpinEditColumn";
            // 
            // SoundFileLayoutControlGroup
            // 
            SoundFileLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            SoundFileLayoutControlGroup.GroupBordersVisible = false;
            SoundFileLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { LayoutControlItem1, SoundsLayoutControlGroup, LayoutControlItem26 });
            SoundFileLayoutControlGroup.Name = "SoundFileLayoutControlGroup";
            SoundFileLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            SoundFileLayoutControlGroup.Size = new Size(616, 455);
            SoundFileLayoutControlGroup.TextVisible = false;
            // 
            // LayoutControlItem1
            // 
            LayoutControlItem1.Control = RuleBehaviors;
            LayoutControlItem1.Location = new Point(0, 0);
            LayoutControlItem1.Name = "LayoutControlItem1";
            LayoutControlItem1.Size = new Size(616, 347);
            LayoutControlItem1.TextSize = new Size(0, 0);
            LayoutControlItem1.TextVisible = false;
            // 
            // SoundsLayoutControlGroup
            // 
            SoundsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { LayoutControlItem24, LayoutControlItem25 });
            SoundsLayoutControlGroup.Location = new Point(0, 396);
            SoundsLayoutControlGroup.Name = "SoundsLayoutControlGroup";
            SoundsLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            SoundsLayoutControlGroup.Size = new Size(616, 59);
            SoundsLayoutControlGroup.Text = "Sound";
            // 
            // LayoutControlItem24
            // 
            LayoutControlItem24.Control = EnabledCheckEdit;
            LayoutControlItem24.Location = new Point(0, 0);
            LayoutControlItem24.Name = "LayoutControlItem24";
            LayoutControlItem24.Size = new Size(301, 24);
            LayoutControlItem24.TextSize = new Size(0, 0);
            LayoutControlItem24.TextVisible = false;
            // 
            // LayoutControlItem26
            // 
            LayoutControlItem26.Control = FlashDelayIntegerSpinEdit;
            LayoutControlItem26.Location = new Point(0, 347);
            LayoutControlItem26.Name = "LayoutControlItem26";
            LayoutControlItem26.Size = new Size(616, 49);
            LayoutControlItem26.Text = "Flash delay";
            LayoutControlItem26.TextSize = new Size(120, 13);
            // 
            // LayoutControlItem25
            // 
            LayoutControlItem25.Control = FlashOverdueCheckEdit;
            LayoutControlItem25.Enabled = false;
            LayoutControlItem25.Location = new Point(301, 0);
            LayoutControlItem25.Name = "LayoutControlItem25";
            LayoutControlItem25.Size = new Size(301, 24);
            LayoutControlItem25.TextSize = new Size(0, 0);
            LayoutControlItem25.TextVisible = false;
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = "Wav files (*.wav)|*.wav|All files|*.*";
            openFileDialog.RestoreDirectory = true;
            // 
            // flashTimer
            // 
            flashTimer.Interval = 10000;
            // 
            // ModIndAppearance
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(SoundFileLayout);
            Name = "ModIndAppearance";
            Size = new Size(616, 455);
            Text = "Appearance";
            SetControlSettings += new ControlSettingsEventHandler(ModIndAppearance_SetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(ModIndAppearance_GetControlSettings);
            Load += new System.EventHandler(ModIndAppearance_Load);
            ((System.ComponentModel.ISupportInitialize)(bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SoundFileLayout)).EndInit();
            SoundFileLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(FlashDelayIntegerSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FlashDelayIntegerSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FlashOverdueCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(EnabledCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RuleBehaviors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RuleBehaviorsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RuleBehaviorTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemColorColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemButtonSoundFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemCheckEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RepositoryItemSpinEditColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SoundFileLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SoundsLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LayoutControlItem26)).EndInit();
            ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl SoundFileLayout;
        private DevExpress.XtraLayout.LayoutControlGroup SoundFileLayoutControlGroup;
        private DevExpress.XtraGrid.GridControl RuleBehaviors;
        private DevExpress.XtraGrid.Views.Grid.GridView RuleBehaviorsView;
        private DevExpress.XtraGrid.Columns.GridColumn SubjectClassGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox RuleBehaviorTypes;
        private DevExpress.XtraGrid.Columns.GridColumn RuleNameGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit RepositoryItemColorColor;
        private DevExpress.XtraGrid.Columns.GridColumn SoundFileGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RepositoryItemButtonSoundFile;
        private DevExpress.XtraGrid.Columns.GridColumn EnabledGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RepositoryItemCheckEditEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn FlashOverdueGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit RepositoryItemSpinEditColumn;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem1;
        private DevExpress.XtraEditors.CheckEdit FlashOverdueCheckEdit;
        private DevExpress.XtraEditors.CheckEdit EnabledCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup SoundsLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem25;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Timer flashTimer;
        private DevExpress.XtraEditors.TrackBarControl FlashDelayIntegerSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItem26;
    }
}
