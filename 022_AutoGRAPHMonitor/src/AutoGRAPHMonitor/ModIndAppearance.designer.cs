using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using AutoGRAPHMonitor;
using DevExpress.XtraGrid.Columns;

namespace AutoGRAPHMonitor
{
    public class ModIndAppearance : ModuleControl
    {
        internal IZennoDor shell;
        private LayoutControl layoutControl;
        private GridControl gridBehaviors;
        private GridView viewBehaviors;
        private GridColumn colSeverity;
        private RepositoryItemImageComboBox repSeverity;
        private GridColumn colColor;
        private RepositoryItemColorEdit repColor;
        private GridColumn colSoundFile;
        private RepositoryItemButtonEdit repSoundFile;
        private GridColumn colShowWindow;
        private RepositoryItemCheckEdit repShowWindow;
        private GridColumn colRepeatInterval;
        private RepositoryItemSpinEdit repRepeatInterval;
        private LayoutControlGroup layoutRoot;
        private LayoutControlItem itemGrid;
        private CheckEdit checkOption2;
        private CheckEdit checkOption1;
        private LayoutControlGroup groupOptions;
        private LayoutControlItem itemCheckOption1;
        private LayoutControlItem itemCheckOption2;
        private OpenFileDialog openSoundDialog;
        private System.Windows.Forms.Timer timer;
        private TrackBarControl trackTransparency;
        private LayoutControlItem itemTrackTransparency;
        private A.u settingsApplier;
        private IContainer components;
        [Translatable]
        public String str_Play = "PLAY";
        [Translatable]
        public String str_SelectFile = "SELECT FILE";
        [Translatable]
        public LookUpEditItem[] Severity = new LookUpEditItem[]
                                                   {
                                                       new LookUpEditItem(0, "Não"),
                                                       new LookUpEditItem(1, "Sim"),
                                                       new LookUpEditItem(2, "Única vez")};

        #region Form

        public ModIndAppearance()
        {
            InitializeComponent();
        }

        #endregion

        #region Form Event

        private void ModIndAppearance_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            repSeverity.Items.Clear();

            for (int i = 0; i < Severity.Length; i++)
            {
                int index = repSeverity.Items.Add(new ImageComboBoxItem(Severity[i].Value, i) { Description = Severity[i].Display });
            }

            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            gridBehaviors.DataSource = settings.Behaviors;

            settingsApplier = new A.u(e.ShellProvider);
        }

        private void ModIndAppearance_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            settingsApplier.abg();
        }

        private void ModIndAppearance_Load(object sender, EventArgs e)
        {
            repSoundFile.Buttons[0].ToolTip = str_Play;
            repSoundFile.Buttons[1].ToolTip = str_SelectFile;
        }
        #endregion

        #region Edit
        private void repSoundFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            RuleBehavior behavior = viewBehaviors.GetFocusedRow() as RuleBehavior;
            if (behavior == null)
                return;

            switch (e.Button.Index)
            {
                case 0:
                    if (string.IsNullOrEmpty(behavior.SoundFile))
                        return;

                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                    });
                    break;

                case 1:
                    if (!string.IsNullOrEmpty(behavior.SoundFile))
                    {
                        openSoundDialog.InitialDirectory = System.IO.Path.GetDirectoryName(behavior.SoundFile);
                    }

                    openSoundDialog.FileName = behavior.SoundFile;

                    if (openSoundDialog.ShowDialog() != DialogResult.OK)
                        return;

                    behavior.SoundFile = openSoundDialog.FileName;

                    object dataSource = gridBehaviors.DataSource;
                    gridBehaviors.DataSource = null;
                    gridBehaviors.DataSource = dataSource;
                    break;
            }
        }
        #endregion

        #region Dispose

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
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            components = new Container();
            layoutControl = new LayoutControl();
            checkOption2 = new CheckEdit();
            checkOption1 = new CheckEdit();
            gridBehaviors = new GridControl();
            viewBehaviors = new GridView();
            colSeverity = new GridColumn();
            repSeverity = new RepositoryItemImageComboBox();
            colColor = new GridColumn();
            repColor = new RepositoryItemColorEdit();
            colSoundFile = new GridColumn();
            repSoundFile = new RepositoryItemButtonEdit();
            colShowWindow = new GridColumn();
            repShowWindow = new RepositoryItemCheckEdit();
            colRepeatInterval = new GridColumn();
            repRepeatInterval = new RepositoryItemSpinEdit();
            layoutRoot = new LayoutControlGroup();
            itemGrid = new LayoutControlItem();
            groupOptions = new LayoutControlGroup();
            itemCheckOption1 = new LayoutControlItem();
            itemCheckOption2 = new LayoutControlItem();
            openSoundDialog = new OpenFileDialog();
            timer = new System.Windows.Forms.Timer(components);
            trackTransparency = new TrackBarControl();
            itemTrackTransparency = new LayoutControlItem();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)checkOption2.Properties).BeginInit();
            ((ISupportInitialize)checkOption1.Properties).BeginInit();
            ((ISupportInitialize)gridBehaviors).BeginInit();
            ((ISupportInitialize)viewBehaviors).BeginInit();
            ((ISupportInitialize)repSeverity).BeginInit();
            ((ISupportInitialize)repColor).BeginInit();
            ((ISupportInitialize)repSoundFile).BeginInit();
            ((ISupportInitialize)repShowWindow).BeginInit();
            ((ISupportInitialize)repRepeatInterval).BeginInit();
            ((ISupportInitialize)layoutRoot).BeginInit();
            ((ISupportInitialize)itemGrid).BeginInit();
            ((ISupportInitialize)groupOptions).BeginInit();
            ((ISupportInitialize)itemCheckOption1).BeginInit();
            ((ISupportInitialize)itemCheckOption2).BeginInit();
            ((ISupportInitialize)trackTransparency).BeginInit();
            ((ISupportInitialize)trackTransparency.Properties).BeginInit();
            ((ISupportInitialize)itemTrackTransparency).BeginInit();
            SuspendLayout();

            // layoutControl
            layoutControl.Controls.Add(trackTransparency);
            layoutControl.Controls.Add(checkOption2);
            layoutControl.Controls.Add(checkOption1);
            layoutControl.Controls.Add(gridBehaviors);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutRoot;
            layoutControl.Size = new Size(616, 455);
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl";

            // checkOption2
            checkOption2.DataBindings.Add(new Binding("EditValue", bs, "Option2", true));
            checkOption2.Location = new Point(310, 427);
            checkOption2.Name = "checkOption2";
            checkOption2.Properties.Caption = "Option 2";
            checkOption2.Size = new Size(297, 19);
            checkOption2.StyleController = layoutControl;
            checkOption2.TabIndex = 48;
            checkOption2.ToolTip = "Option 2";

            // checkOption1
            checkOption1.DataBindings.Add(new Binding("EditValue", bs, "Option1", true));
            checkOption1.Location = new Point(9, 427);
            checkOption1.Name = "checkOption1";
            checkOption1.Properties.Caption = "Option 1";
            checkOption1.Size = new Size(297, 19);
            checkOption1.StyleController = layoutControl;
            checkOption1.TabIndex = 47;

            // gridBehaviors
            gridBehaviors.Location = new Point(2, 2);
            gridBehaviors.MainView = viewBehaviors;
            gridBehaviors.Name = "gridBehaviors";
            gridBehaviors.RepositoryItems.AddRange(new RepositoryItem[] { repColor, repSoundFile, repShowWindow, repRepeatInterval, repSeverity });
            gridBehaviors.Size = new Size(612, 347);
            gridBehaviors.TabIndex = 46;
            gridBehaviors.ViewCollection.AddRange(new BaseView[] { viewBehaviors });

            // viewBehaviors
            viewBehaviors.Columns.AddRange(new GridColumn[] { colSeverity, colColor, colSoundFile, colShowWindow, colRepeatInterval });
            viewBehaviors.GridControl = gridBehaviors;
            viewBehaviors.Name = "viewBehaviors";
            viewBehaviors.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            viewBehaviors.OptionsView.ShowGroupPanel = false;
            viewBehaviors.OptionsView.ShowIndicator = false;

            // colSeverity
            colSeverity.Caption = "Severity";
            colSeverity.ColumnEdit = repSeverity;
            colSeverity.FieldName = "Severity";
            colSeverity.Name = "colSeverity";
            colSeverity.OptionsColumn.AllowEdit = false;
            colSeverity.OptionsColumn.FixedWidth = true;
            colSeverity.OptionsColumn.ReadOnly = true;
            colSeverity.Visible = true;
            colSeverity.VisibleIndex = 0;
            colSeverity.Width = 90;

            // repSeverity
            repSeverity.AutoHeight = false;
            repSeverity.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repSeverity.Name = "repSeverity";

            // colColor
            colColor.Caption = "Color";
            colColor.ColumnEdit = repColor;
            colColor.FieldName = "Color";
            colColor.Name = "colColor";
            colColor.OptionsColumn.FixedWidth = true;
            colColor.Visible = true;
            colColor.VisibleIndex = 1;
            colColor.Width = 130;

            // repColor
            repColor.AutoHeight = false;
            repColor.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repColor.Name = "repColor";
            repColor.StoreColorAsInteger = true;

            // colSoundFile
            colSoundFile.Caption = "Sound";
            colSoundFile.ColumnEdit = repSoundFile;
            colSoundFile.FieldName = "SoundFile";
            colSoundFile.Name = "colSoundFile";
            colSoundFile.Visible = true;
            colSoundFile.VisibleIndex = 2;
            colSoundFile.Width = 172;

            // repSoundFile
            repSoundFile.AutoHeight = false;
            repSoundFile.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Right), new EditorButton() });
            repSoundFile.Name = "repSoundFile";
            repSoundFile.ButtonClick += new ButtonPressedEventHandler(repSoundFile_ButtonClick);

            // colShowWindow
            colShowWindow.AppearanceCell.Options.UseTextOptions = true;
            colShowWindow.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colShowWindow.AppearanceHeader.Options.UseTextOptions = true;
            colShowWindow.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            colShowWindow.Caption = "Show window";
            colShowWindow.ColumnEdit = repShowWindow;
            colShowWindow.FieldName = "ShowWindow";
            colShowWindow.Name = "colShowWindow";
            colShowWindow.OptionsColumn.FixedWidth = true;
            colShowWindow.Width = 70;

            // repShowWindow
            repShowWindow.AutoHeight = false;
            repShowWindow.Name = "repShowWindow";

            // colRepeatInterval
            colRepeatInterval.AppearanceHeader.Options.UseTextOptions = true;
            colRepeatInterval.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            colRepeatInterval.Caption = "Repeat (sec)";
            colRepeatInterval.ColumnEdit = repRepeatInterval;
            colRepeatInterval.FieldName = "RepeatInterval";
            colRepeatInterval.Name = "colRepeatInterval";
            colRepeatInterval.OptionsColumn.FixedWidth = true;
            colRepeatInterval.Width = 65;

            // repRepeatInterval
            repRepeatInterval.AutoHeight = false;
            repRepeatInterval.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repRepeatInterval.MaxValue = 3600m;
            repRepeatInterval.Name = "repRepeatInterval";

            // layoutRoot
            layoutRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutRoot.GroupBordersVisible = false;
            layoutRoot.Items.AddRange(new BaseLayoutItem[] { itemGrid, groupOptions, itemTrackTransparency });
            layoutRoot.Location = new Point(0, 0);
            layoutRoot.Name = "layoutRoot";
            layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutRoot.Size = new Size(616, 455);
            layoutRoot.TextVisible = false;

            // itemGrid
            itemGrid.Control = gridBehaviors;
            itemGrid.Location = new Point(0, 0);
            itemGrid.Name = "itemGrid";
            itemGrid.Size = new Size(616, 351);
            itemGrid.TextSize = new Size(0, 0);
            itemGrid.TextVisible = false;

            // groupOptions
            groupOptions.Items.AddRange(new BaseLayoutItem[] { itemCheckOption1, itemCheckOption2 });
            groupOptions.Location = new Point(0, 400);
            groupOptions.Name = "groupOptions";
            groupOptions.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            groupOptions.Size = new Size(616, 55);
            groupOptions.Text = "Options";

            // itemCheckOption1
            itemCheckOption1.Control = checkOption1;
            itemCheckOption1.Location = new Point(0, 0);
            itemCheckOption1.Name = "itemCheckOption1";
            itemCheckOption1.Size = new Size(301, 23);
            itemCheckOption1.TextSize = new Size(0, 0);
            itemCheckOption1.TextVisible = false;

            // itemCheckOption2
            itemCheckOption2.Control = checkOption2;
            itemCheckOption2.Enabled = false;
            itemCheckOption2.Location = new Point(301, 0);
            itemCheckOption2.Name = "itemCheckOption2";
            itemCheckOption2.Size = new Size(301, 23);
            itemCheckOption2.TextSize = new Size(0, 0);
            itemCheckOption2.TextVisible = false;

            // openSoundDialog
            openSoundDialog.Filter = "Sound files (*.wav;*.mp3)|*.wav;*.mp3|All files (*.*)|*.*";
            openSoundDialog.RestoreDirectory = true;

            // timer
            timer.Interval = 10000;

            // trackTransparency
            trackTransparency.DataBindings.Add(new Binding("EditValue", bs, "Transparency", true));
            trackTransparency.Location = new Point(125, 353);
            trackTransparency.Name = "trackTransparency";
            trackTransparency.Properties.LabelAppearance.Options.UseTextOptions = true;
            trackTransparency.Properties.LabelAppearance.TextOptions.HAlignment = HorzAlignment.Center;
            trackTransparency.Properties.Maximum = 255;
            trackTransparency.Properties.TickFrequency = 16;
            trackTransparency.Size = new Size(489, 45);
            trackTransparency.StyleController = layoutControl;
            trackTransparency.TabIndex = 49;

            // itemTrackTransparency
            itemTrackTransparency.Control = trackTransparency;
            itemTrackTransparency.Location = new Point(0, 351);
            itemTrackTransparency.Name = "itemTrackTransparency";
            itemTrackTransparency.Size = new Size(616, 49);
            itemTrackTransparency.Text = "Transparency";
            itemTrackTransparency.TextSize = new Size(120, 13);

            // ModIndAppearance
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = "ModIndAppearance";
            Size = new Size(616, 455);
            Text = "Appearance";
            SetControlSettings += new ControlSettingsEventHandler(ModIndAppearance_SetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(ModIndAppearance_GetControlSettings);
            Load += new EventHandler(ModIndAppearance_Load);
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)checkOption2.Properties).EndInit();
            ((ISupportInitialize)checkOption1.Properties).EndInit();
            ((ISupportInitialize)gridBehaviors).EndInit();
            ((ISupportInitialize)viewBehaviors).EndInit();
            ((ISupportInitialize)repSeverity).EndInit();
            ((ISupportInitialize)repColor).EndInit();
            ((ISupportInitialize)repSoundFile).EndInit();
            ((ISupportInitialize)repShowWindow).EndInit();
            ((ISupportInitialize)repRepeatInterval).EndInit();
            ((ISupportInitialize)layoutRoot).EndInit();
            ((ISupportInitialize)itemGrid).EndInit();
            ((ISupportInitialize)groupOptions).EndInit();
            ((ISupportInitialize)itemCheckOption1).EndInit();
            ((ISupportInitialize)itemCheckOption2).EndInit();
            ((ISupportInitialize)trackTransparency.Properties).EndInit();
            ((ISupportInitialize)trackTransparency).EndInit();
            ((ISupportInitialize)itemTrackTransparency).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
