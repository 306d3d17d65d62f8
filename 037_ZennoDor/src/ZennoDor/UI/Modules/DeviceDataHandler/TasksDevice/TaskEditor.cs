/*
 * Edits a list of task items. A grid on the left lists the tasks, and four collapsible groups on
 * the right show the focused task's begin conditions and time, body and time, violations, and end
 * conditions and time. GetControlSettings builds the shared parameter list and takes the task
 * list, Load binds that list to the grid, and SetControlSettings flushes the editors into the
 * focused task and hands the list back. Each change of grid focus writes the editors into the task
 * that lost focus, then rebuilds them for the newly focused task. Only one of the four groups is
 * open at a time, and likewise only one violation group. Ctrl+C and Ctrl+V copy and paste a whole
 * task through the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Polenter.Serialization;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class TaskEditor : ModuleControl
    {
        #region Fields

        /// <summary>
        /// The list taken from TasksSettings.TasksList. This same reference is bound to the grid,
        /// is appended to by paste, and is assigned back in SetControlSettings.
        /// </summary>
        private List<TaskItem> tasks;
        /// <summary>
        /// Host interface used for settings lookup and form translation. It is not assigned in this
        /// class, and MakeParametersList dereferences it, so it must be set before settings are
        /// delivered.
        /// </summary>
        internal GarraTix.UI.IZennoDor ZennoDor;
        /// <summary>
        /// Rebuilt on every GetControlSettings and passed to every condition container and
        /// violation editor created afterwards.
        /// </summary>
        private List<TaskParameterItem> parameters;
        private Guid elementGuid;
        /// <summary>
        /// Mirrors the violation groups currently held in violationsLayoutRoot. ExpandOnlyViolation
        /// walks this list, and ClearGridLayout removes a group from both places so the two stay in
        /// step.
        /// </summary>
        private readonly List<LayoutControlGroup> violationGroups = new List<LayoutControlGroup>();

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutRoot;
        private LayoutControlGroup beginGroup;
        private LayoutControlGroup bodyGroup;
        private LayoutControlGroup violationsGroup;
        private LayoutControlGroup endGroup;
        private PanelControl endConditionsPanel;
        private PanelControl violationsPanel;
        private PanelControl bodyPanel;
        private PanelControl beginConditionsPanel;
        private LayoutControlItem beginConditionsLayoutItem;
        private LayoutControlItem bodyLayoutItem;
        private LayoutControlItem violationsLayoutItem;
        private LayoutControlItem endConditionsLayoutItem;
        private XtraScrollableControl endConditionsScrollable;
        private XtraScrollableControl beginConditionsScrollable;
        private XtraScrollableControl bodyScrollable;
        private PanelControl tasksPanel;
        private LayoutControlItem tasksLayoutItem;
        private SplitterItem splitterItem;
        private GridControl tasksGrid;
        private GridView tasksView;
        private GridColumn gridColumn1;
        private RepositoryItemButtonEdit bodyEditColumnItem;
        private BindingSource tasksBindingSource;
        private GridColumn gridColumn2;
        private LayoutControl violationsLayoutControl;
        private SimpleButton addViolationButton;
        private LayoutControlGroup violationsLayoutRoot;
        private PanelControl addViolationPanel;
        private LayoutControlItem addViolationLayoutItem;
        private TaskBodyUC taskBodyUC;
        private PanelControl beginningTimePanel;
        private TimeSpanEdit beginningTimeEdit;
        private LayoutControlItem beginningTimeLayoutItem;
        private LabelControl beginningTimeLabel;
        private PanelControl endingTimePanel;
        private LabelControl endingTimeLabel;
        private TimeSpanEdit endingTimeEdit;
        private LayoutControlItem endingTimeLayoutItem;
        private PanelControl bodyTimePanel;
        private LabelControl bodyTimeLabel;
        private TimeSpanEdit bodyTimeEdit;
        private LayoutControlItem bodyTimeLayoutItem;

        /// <summary>
        /// Translatable captions, resolved once when the control is constructed.
        /// </summary>
        [Translatable]
        public string str_CantPaste = global::ResourceStrings.Decrypt("", 61462);
        [Translatable]
        public string str_NewViolation = global::ResourceStrings.Decrypt("", 61895);
        [Translatable]
        public string str_Confirmation = global::ResourceStrings.Decrypt("", 60650);
        [Translatable]
        public string str_AreYouSure = global::ResourceStrings.Decrypt("", 60981);
        [Translatable]
        public string str_Geofences = global::ResourceStrings.Decrypt("", 63459);
        [Translatable]
        public string str_Sensors = global::ResourceStrings.Decrypt("", 58881);
        [Translatable]
        public string str_NumericParameters = global::ResourceStrings.Decrypt("", 57429);

        #endregion

        #region Ctor

        /// <summary>
        /// Only builds the controls; the tasks and parameters arrive later through the settings
        /// events.
        /// </summary>
        public TaskEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout and wires every handler used below: group expand, add-violation
        /// click, grid key and focus events, the row button clicks, and the settings and Load
        /// events. The violations group starts collapsed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl = new LayoutControl();
            bodyTimePanel = new PanelControl();
            bodyTimeLabel = new LabelControl();
            bodyTimeEdit = new TimeSpanEdit();
            endingTimePanel = new PanelControl();
            endingTimeLabel = new LabelControl();
            endingTimeEdit = new TimeSpanEdit();
            beginningTimePanel = new PanelControl();
            beginningTimeLabel = new LabelControl();
            beginningTimeEdit = new TimeSpanEdit();
            addViolationPanel = new PanelControl();
            addViolationButton = new SimpleButton();
            tasksPanel = new PanelControl();
            tasksGrid = new GridControl();
            tasksBindingSource = new BindingSource(components);
            tasksView = new GridView();
            gridColumn1 = new GridColumn();
            bodyEditColumnItem = new RepositoryItemButtonEdit();
            gridColumn2 = new GridColumn();
            endConditionsPanel = new PanelControl();
            endConditionsScrollable = new XtraScrollableControl();
            violationsPanel = new PanelControl();
            violationsLayoutControl = new LayoutControl();
            violationsLayoutRoot = new LayoutControlGroup();
            bodyPanel = new PanelControl();
            bodyScrollable = new XtraScrollableControl();
            taskBodyUC = new TaskBodyUC();
            beginConditionsPanel = new PanelControl();
            beginConditionsScrollable = new XtraScrollableControl();
            layoutRoot = new LayoutControlGroup();
            beginGroup = new LayoutControlGroup();
            beginConditionsLayoutItem = new LayoutControlItem();
            beginningTimeLayoutItem = new LayoutControlItem();
            bodyGroup = new LayoutControlGroup();
            bodyLayoutItem = new LayoutControlItem();
            bodyTimeLayoutItem = new LayoutControlItem();
            violationsGroup = new LayoutControlGroup();
            violationsLayoutItem = new LayoutControlItem();
            addViolationLayoutItem = new LayoutControlItem();
            endGroup = new LayoutControlGroup();
            endConditionsLayoutItem = new LayoutControlItem();
            endingTimeLayoutItem = new LayoutControlItem();
            tasksLayoutItem = new LayoutControlItem();
            splitterItem = new SplitterItem();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bodyTimePanel).BeginInit();
            bodyTimePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bodyTimeEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endingTimePanel).BeginInit();
            endingTimePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)endingTimeEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)beginningTimePanel).BeginInit();
            beginningTimePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)beginningTimeEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)addViolationPanel).BeginInit();
            addViolationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tasksPanel).BeginInit();
            tasksPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tasksGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tasksBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tasksView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bodyEditColumnItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endConditionsPanel).BeginInit();
            endConditionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)violationsPanel).BeginInit();
            violationsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)violationsLayoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)violationsLayoutRoot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bodyPanel).BeginInit();
            bodyPanel.SuspendLayout();
            bodyScrollable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)beginConditionsPanel).BeginInit();
            beginConditionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutRoot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)beginGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)beginConditionsLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)beginningTimeLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bodyGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bodyLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bodyTimeLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)violationsGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)violationsLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)addViolationLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endConditionsLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endingTimeLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tasksLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(bodyTimePanel);
            layoutControl.Controls.Add(endingTimePanel);
            layoutControl.Controls.Add(beginningTimePanel);
            layoutControl.Controls.Add(addViolationPanel);
            layoutControl.Controls.Add(tasksPanel);
            layoutControl.Controls.Add(endConditionsPanel);
            layoutControl.Controls.Add(violationsPanel);
            layoutControl.Controls.Add(bodyPanel);
            layoutControl.Controls.Add(beginConditionsPanel);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = global::ResourceStrings.Decrypt("", 58648);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(936, 203, 632, 532);
            layoutControl.Root = layoutRoot;
            layoutControl.Size = new Size(613, 420);
            layoutControl.TabIndex = 0;
            layoutControl.GroupExpandChanged += new LayoutGroupEventHandler(GroupsPanelControl_GroupExpandChanged);
            // 
            // bodyTimePanel
            // 
            bodyTimePanel.BorderStyle = BorderStyles.NoBorder;
            bodyTimePanel.Controls.Add(bodyTimeLabel);
            bodyTimePanel.Controls.Add(bodyTimeEdit);
            bodyTimePanel.Location = new Point(230, 156);
            bodyTimePanel.Name = global::ResourceStrings.Decrypt("", 59392);
            bodyTimePanel.Size = new Size(375, 29);
            bodyTimePanel.TabIndex = 3;
            // 
            // bodyTimeLabel
            // 
            bodyTimeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            bodyTimeLabel.Appearance.Options.UseTextOptions = true;
            bodyTimeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            bodyTimeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            bodyTimeLabel.Location = new Point(5, 8);
            bodyTimeLabel.Name = global::ResourceStrings.Decrypt("", 57378);
            bodyTimeLabel.Size = new Size(272, 13);
            bodyTimeLabel.TabIndex = 1;
            bodyTimeLabel.Text = global::ResourceStrings.Decrypt("", 61540);
            // 
            // bodyTimeEdit
            // 
            bodyTimeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bodyTimeEdit.EditValue = TimeSpan.Parse("00:00:00");
            bodyTimeEdit.Location = new Point(283, 5);
            bodyTimeEdit.Name = global::ResourceStrings.Decrypt("", 59494);
            bodyTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            bodyTimeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            bodyTimeEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Clear) });
            bodyTimeEdit.Properties.Mask.EditMask = "HH:mm";
            bodyTimeEdit.Properties.UseMaskAsDisplayFormat = true;
            bodyTimeEdit.Size = new Size(87, 20);
            bodyTimeEdit.TabIndex = 0;
            // 
            // endingTimePanel
            // 
            endingTimePanel.BorderStyle = BorderStyles.NoBorder;
            endingTimePanel.Controls.Add(endingTimeLabel);
            endingTimePanel.Controls.Add(endingTimeEdit);
            endingTimePanel.Location = new Point(230, 374);
            endingTimePanel.Name = global::ResourceStrings.Decrypt("", 62121);
            endingTimePanel.Size = new Size(375, 29);
            endingTimePanel.TabIndex = 2;
            // 
            // endingTimeLabel
            // 
            endingTimeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            endingTimeLabel.Appearance.Options.UseTextOptions = true;
            endingTimeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            endingTimeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            endingTimeLabel.Location = new Point(5, 8);
            endingTimeLabel.Name = global::ResourceStrings.Decrypt("", 62070);
            endingTimeLabel.Size = new Size(272, 13);
            endingTimeLabel.TabIndex = 1;
            endingTimeLabel.Text = global::ResourceStrings.Decrypt("", 62123);
            // 
            // endingTimeEdit
            // 
            endingTimeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            endingTimeEdit.EditValue = TimeSpan.Parse("00:00:00");
            endingTimeEdit.Location = new Point(283, 5);
            endingTimeEdit.Name = global::ResourceStrings.Decrypt("", 59538);
            endingTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            endingTimeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            endingTimeEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Clear) });
            endingTimeEdit.Properties.Mask.EditMask = "HH:mm";
            endingTimeEdit.Properties.UseMaskAsDisplayFormat = true;
            endingTimeEdit.Size = new Size(87, 20);
            endingTimeEdit.TabIndex = 0;
            // 
            // beginningTimePanel
            // 
            beginningTimePanel.BorderStyle = BorderStyles.NoBorder;
            beginningTimePanel.Controls.Add(beginningTimeLabel);
            beginningTimePanel.Controls.Add(beginningTimeEdit);
            beginningTimePanel.Location = new Point(230, 29);
            beginningTimePanel.Name = global::ResourceStrings.Decrypt("", 61794);
            beginningTimePanel.Size = new Size(375, 28);
            beginningTimePanel.TabIndex = 0;
            // 
            // beginningTimeLabel
            // 
            beginningTimeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            beginningTimeLabel.Appearance.Options.UseTextOptions = true;
            beginningTimeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            beginningTimeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            beginningTimeLabel.Location = new Point(5, 7);
            beginningTimeLabel.Name = global::ResourceStrings.Decrypt("", 60994);
            beginningTimeLabel.Size = new Size(272, 13);
            beginningTimeLabel.TabIndex = 1;
            beginningTimeLabel.Text = global::ResourceStrings.Decrypt("", 60847);
            // 
            // beginningTimeEdit
            // 
            beginningTimeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            beginningTimeEdit.EditValue = TimeSpan.Parse("00:00:00");
            beginningTimeEdit.Location = new Point(283, 4);
            beginningTimeEdit.Name = global::ResourceStrings.Decrypt("", 62120);
            beginningTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            beginningTimeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            beginningTimeEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Clear) });
            beginningTimeEdit.Properties.Mask.EditMask = "HH:mm";
            beginningTimeEdit.Properties.UseMaskAsDisplayFormat = true;
            beginningTimeEdit.Size = new Size(87, 20);
            beginningTimeEdit.TabIndex = 0;
            // 
            // addViolationPanel
            // 
            addViolationPanel.BorderStyle = BorderStyles.NoBorder;
            addViolationPanel.Controls.Add(addViolationButton);
            addViolationPanel.Location = new Point(224, 317);
            addViolationPanel.Name = global::ResourceStrings.Decrypt("", 60442);
            addViolationPanel.Size = new Size(265, 26);
            addViolationPanel.TabIndex = 9;
            // 
            // addViolationButton
            // 
            addViolationButton.Location = new Point(5, 1);
            addViolationButton.Name = global::ResourceStrings.Decrypt("", 60835);
            addViolationButton.Size = new Size(128, 23);
            addViolationButton.TabIndex = 0;
            addViolationButton.Text = global::ResourceStrings.Decrypt("", 57654);
            addViolationButton.Click += new EventHandler(AddViolation_Click);
            // 
            // tasksPanel
            // 
            tasksPanel.Controls.Add(tasksGrid);
            tasksPanel.Location = new Point(2, 2);
            tasksPanel.Name = global::ResourceStrings.Decrypt("", 62781);
            tasksPanel.Size = new Size(208, 416);
            tasksPanel.TabIndex = 8;
            // 
            // tasksGrid
            // 
            tasksGrid.DataSource = tasksBindingSource;
            tasksGrid.Dock = DockStyle.Fill;
            tasksGrid.Location = new Point(2, 2);
            tasksGrid.MainView = tasksView;
            tasksGrid.Name = global::ResourceStrings.Decrypt("", 59911);
            tasksGrid.RepositoryItems.AddRange(new RepositoryItem[] { bodyEditColumnItem });
            tasksGrid.ShowOnlyPredefinedDetails = true;
            tasksGrid.Size = new Size(204, 412);
            tasksGrid.TabIndex = 2;
            tasksGrid.ViewCollection.AddRange(new BaseView[] { tasksView });
            tasksGrid.KeyDown += new KeyEventHandler(TasksBodyControl_KeyDown);
            // 
            // tasksView
            // 
            tasksView.Columns.AddRange(new GridColumn[] { gridColumn1, gridColumn2 });
            tasksView.FocusRectStyle = DrawFocusRectStyle.None;
            tasksView.GridControl = tasksGrid;
            tasksView.Name = global::ResourceStrings.Decrypt("", 62819);
            tasksView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            tasksView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            tasksView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            tasksView.OptionsBehavior.FocusLeaveOnTab = true;
            tasksView.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;
            tasksView.OptionsCustomization.AllowColumnMoving = false;
            tasksView.OptionsCustomization.AllowFilter = false;
            tasksView.OptionsCustomization.AllowGroup = false;
            tasksView.OptionsCustomization.AllowQuickHideColumns = false;
            tasksView.OptionsMenu.EnableColumnMenu = false;
            tasksView.OptionsMenu.EnableFooterMenu = false;
            tasksView.OptionsMenu.EnableGroupPanelMenu = false;
            tasksView.OptionsMenu.ShowAutoFilterRowItem = false;
            tasksView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            tasksView.OptionsMenu.ShowGroupSortSummaryItems = false;
            tasksView.OptionsNavigation.UseTabKey = false;
            tasksView.OptionsSelection.EnableAppearanceFocusedCell = false;
            tasksView.OptionsSelection.MultiSelect = true;
            tasksView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            tasksView.OptionsView.ShowGroupPanel = false;
            tasksView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            tasksView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            tasksView.FocusedRowChanged += new FocusedRowChangedEventHandler(TasksList_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn1.Caption = global::ResourceStrings.Decrypt("", 60992);
            gridColumn1.ColumnEdit = bodyEditColumnItem;
            gridColumn1.FieldName = global::ResourceStrings.Decrypt("", 57880);
            gridColumn1.Name = global::ResourceStrings.Decrypt("", 62659);
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // 
            // bodyEditColumnItem
            // 
            bodyEditColumnItem.AutoHeight = false;
            bodyEditColumnItem.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton(ButtonPredefines.Delete) });
            bodyEditColumnItem.Name = global::ResourceStrings.Decrypt("", 57460);
            bodyEditColumnItem.ButtonClick += new ButtonPressedEventHandler(BodyEditColumnItem_ButtonClick);
            // 
            // gridColumn2
            // 
            gridColumn2.FieldName = global::ResourceStrings.Decrypt("", 58683);
            gridColumn2.Name = global::ResourceStrings.Decrypt("", 61866);
            // 
            // endConditionsPanel
            // 
            endConditionsPanel.Controls.Add(endConditionsScrollable);
            endConditionsPanel.Location = new Point(230, 407);
            endConditionsPanel.Name = global::ResourceStrings.Decrypt("", 62777);
            endConditionsPanel.Size = new Size(375, 5);
            endConditionsPanel.TabIndex = 7;
            // 
            // endConditionsScrollable
            // 
            endConditionsScrollable.Dock = DockStyle.Fill;
            endConditionsScrollable.Location = new Point(2, 2);
            endConditionsScrollable.Name = global::ResourceStrings.Decrypt("", 62609);
            endConditionsScrollable.Size = new Size(371, 1);
            endConditionsScrollable.TabIndex = 3;
            // 
            // violationsPanel
            // 
            violationsPanel.BorderStyle = BorderStyles.NoBorder;
            violationsPanel.Controls.Add(violationsLayoutControl);
            violationsPanel.Location = new Point(224, 347);
            violationsPanel.Name = global::ResourceStrings.Decrypt("", 60162);
            violationsPanel.Size = new Size(265, 261);
            violationsPanel.TabIndex = 6;
            // 
            // violationsLayoutControl
            // 
            violationsLayoutControl.Dock = DockStyle.Fill;
            violationsLayoutControl.Location = new Point(0, 0);
            violationsLayoutControl.Name = global::ResourceStrings.Decrypt("", 57427);
            violationsLayoutControl.Root = violationsLayoutRoot;
            violationsLayoutControl.Size = new Size(265, 261);
            violationsLayoutControl.TabIndex = 0;
            // 
            // violationsLayoutRoot
            // 
            violationsLayoutRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            violationsLayoutRoot.GroupBordersVisible = false;
            violationsLayoutRoot.Name = global::ResourceStrings.Decrypt("", 58228);
            violationsLayoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            violationsLayoutRoot.Size = new Size(265, 261);
            violationsLayoutRoot.TextVisible = false;
            // 
            // bodyPanel
            // 
            bodyPanel.Controls.Add(bodyScrollable);
            bodyPanel.Location = new Point(230, 189);
            bodyPanel.Name = global::ResourceStrings.Decrypt("", 57610);
            bodyPanel.Size = new Size(375, 118);
            bodyPanel.TabIndex = 5;
            // 
            // bodyScrollable
            // 
            bodyScrollable.Controls.Add(taskBodyUC);
            bodyScrollable.Dock = DockStyle.Fill;
            bodyScrollable.Location = new Point(2, 2);
            bodyScrollable.Name = global::ResourceStrings.Decrypt("", 58949);
            bodyScrollable.Size = new Size(371, 114);
            bodyScrollable.TabIndex = 1;
            // 
            // taskBodyUC
            // 
            taskBodyUC.Dock = DockStyle.Fill;
            taskBodyUC.Location = new Point(0, 0);
            taskBodyUC.Name = global::ResourceStrings.Decrypt("", 57809);
            taskBodyUC.Size = new Size(371, 114);
            taskBodyUC.TabIndex = 0;
            // 
            // beginConditionsPanel
            // 
            beginConditionsPanel.Controls.Add(beginConditionsScrollable);
            beginConditionsPanel.Location = new Point(230, 61);
            beginConditionsPanel.Name = global::ResourceStrings.Decrypt("", 60766);
            beginConditionsPanel.Size = new Size(375, 58);
            beginConditionsPanel.TabIndex = 4;
            // 
            // beginConditionsScrollable
            // 
            beginConditionsScrollable.Dock = DockStyle.Fill;
            beginConditionsScrollable.Location = new Point(2, 2);
            beginConditionsScrollable.Name = global::ResourceStrings.Decrypt("", 59190);
            beginConditionsScrollable.Size = new Size(371, 54);
            beginConditionsScrollable.TabIndex = 1;
            // 
            // layoutRoot
            // 
            layoutRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutRoot.GroupBordersVisible = false;
            layoutRoot.Items.AddRange(new BaseLayoutItem[] { beginGroup, bodyGroup, violationsGroup, endGroup, tasksLayoutItem, splitterItem });
            layoutRoot.Name = global::ResourceStrings.Decrypt("", 60628);
            layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutRoot.Size = new Size(613, 420);
            layoutRoot.TextVisible = false;
            // 
            // beginGroup
            // 
            beginGroup.AppearanceGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            beginGroup.AppearanceGroup.Options.UseFont = true;
            beginGroup.ExpandButtonVisible = true;
            beginGroup.ExpandOnDoubleClick = true;
            beginGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            beginGroup.Items.AddRange(new BaseLayoutItem[] { beginConditionsLayoutItem, beginningTimeLayoutItem });
            beginGroup.Location = new Point(222, 0);
            beginGroup.Name = global::ResourceStrings.Decrypt("", 62518);
            beginGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            beginGroup.Size = new Size(391, 127);
            beginGroup.Text = global::ResourceStrings.Decrypt("", 62553);
            // 
            // beginConditionsLayoutItem
            // 
            beginConditionsLayoutItem.Control = beginConditionsPanel;
            beginConditionsLayoutItem.Location = new Point(0, 32);
            beginConditionsLayoutItem.Name = global::ResourceStrings.Decrypt("", 60943);
            beginConditionsLayoutItem.Size = new Size(379, 62);
            beginConditionsLayoutItem.TextSize = new Size(0, 0);
            beginConditionsLayoutItem.TextVisible = false;
            // 
            // beginningTimeLayoutItem
            // 
            beginningTimeLayoutItem.Control = beginningTimePanel;
            beginningTimeLayoutItem.Location = new Point(0, 0);
            beginningTimeLayoutItem.MaxSize = new Size(0, 32);
            beginningTimeLayoutItem.MinSize = new Size(5, 32);
            beginningTimeLayoutItem.Name = global::ResourceStrings.Decrypt("", 59738);
            beginningTimeLayoutItem.Size = new Size(379, 32);
            beginningTimeLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            beginningTimeLayoutItem.TextSize = new Size(0, 0);
            beginningTimeLayoutItem.TextVisible = false;
            // 
            // bodyGroup
            // 
            bodyGroup.AppearanceGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            bodyGroup.AppearanceGroup.Options.UseFont = true;
            bodyGroup.ExpandButtonVisible = true;
            bodyGroup.ExpandOnDoubleClick = true;
            bodyGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            bodyGroup.Items.AddRange(new BaseLayoutItem[] { bodyLayoutItem, bodyTimeLayoutItem });
            bodyGroup.Location = new Point(222, 127);
            bodyGroup.Name = global::ResourceStrings.Decrypt("", 62894);
            bodyGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            bodyGroup.Size = new Size(391, 188);
            bodyGroup.Text = global::ResourceStrings.Decrypt("", 58755);
            // 
            // bodyLayoutItem
            // 
            bodyLayoutItem.Control = bodyPanel;
            bodyLayoutItem.Location = new Point(0, 33);
            bodyLayoutItem.Name = global::ResourceStrings.Decrypt("", 59673);
            bodyLayoutItem.Size = new Size(379, 122);
            bodyLayoutItem.TextSize = new Size(0, 0);
            bodyLayoutItem.TextVisible = false;
            // 
            // bodyTimeLayoutItem
            // 
            bodyTimeLayoutItem.Control = bodyTimePanel;
            bodyTimeLayoutItem.Location = new Point(0, 0);
            bodyTimeLayoutItem.MaxSize = new Size(0, 33);
            bodyTimeLayoutItem.MinSize = new Size(5, 33);
            bodyTimeLayoutItem.Name = global::ResourceStrings.Decrypt("", 62698);
            bodyTimeLayoutItem.Size = new Size(379, 33);
            bodyTimeLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            bodyTimeLayoutItem.TextSize = new Size(0, 0);
            bodyTimeLayoutItem.TextVisible = false;
            // 
            // violationsGroup
            // 
            violationsGroup.AppearanceGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            violationsGroup.AppearanceGroup.Options.UseFont = true;
            violationsGroup.ExpandButtonVisible = true;
            violationsGroup.Expanded = false;
            violationsGroup.ExpandOnDoubleClick = true;
            violationsGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            violationsGroup.Items.AddRange(new BaseLayoutItem[] { violationsLayoutItem, addViolationLayoutItem });
            violationsGroup.Location = new Point(222, 315);
            violationsGroup.Name = global::ResourceStrings.Decrypt("", 59653);
            violationsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            violationsGroup.Size = new Size(391, 30);
            violationsGroup.Text = global::ResourceStrings.Decrypt("", 59267);
            // 
            // violationsLayoutItem
            // 
            violationsLayoutItem.Control = violationsPanel;
            violationsLayoutItem.Location = new Point(0, 30);
            violationsLayoutItem.Name = global::ResourceStrings.Decrypt("", 59625);
            violationsLayoutItem.Size = new Size(269, 265);
            violationsLayoutItem.TextSize = new Size(0, 0);
            violationsLayoutItem.TextVisible = false;
            // 
            // addViolationLayoutItem
            // 
            addViolationLayoutItem.Control = addViolationPanel;
            addViolationLayoutItem.Location = new Point(0, 0);
            addViolationLayoutItem.MaxSize = new Size(0, 30);
            addViolationLayoutItem.MinSize = new Size(5, 30);
            addViolationLayoutItem.Name = global::ResourceStrings.Decrypt("", 63717);
            addViolationLayoutItem.Size = new Size(269, 30);
            addViolationLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            addViolationLayoutItem.TextSize = new Size(0, 0);
            addViolationLayoutItem.TextVisible = false;
            // 
            // endGroup
            // 
            endGroup.AppearanceGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            endGroup.AppearanceGroup.Options.UseFont = true;
            endGroup.ExpandButtonVisible = true;
            endGroup.ExpandOnDoubleClick = true;
            endGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            endGroup.Items.AddRange(new BaseLayoutItem[] { endConditionsLayoutItem, endingTimeLayoutItem });
            endGroup.Location = new Point(222, 345);
            endGroup.Name = global::ResourceStrings.Decrypt("", 63584);
            endGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            endGroup.Size = new Size(391, 75);
            endGroup.Text = global::ResourceStrings.Decrypt("", 60871);
            // 
            // endConditionsLayoutItem
            // 
            endConditionsLayoutItem.Control = endConditionsPanel;
            endConditionsLayoutItem.Location = new Point(0, 33);
            endConditionsLayoutItem.Name = global::ResourceStrings.Decrypt("", 59919);
            endConditionsLayoutItem.Size = new Size(379, 9);
            endConditionsLayoutItem.TextSize = new Size(0, 0);
            endConditionsLayoutItem.TextVisible = false;
            // 
            // endingTimeLayoutItem
            // 
            endingTimeLayoutItem.Control = endingTimePanel;
            endingTimeLayoutItem.Location = new Point(0, 0);
            endingTimeLayoutItem.MaxSize = new Size(0, 33);
            endingTimeLayoutItem.MinSize = new Size(5, 33);
            endingTimeLayoutItem.Name = global::ResourceStrings.Decrypt("", 61945);
            endingTimeLayoutItem.Size = new Size(379, 33);
            endingTimeLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            endingTimeLayoutItem.TextSize = new Size(0, 0);
            endingTimeLayoutItem.TextVisible = false;
            // 
            // tasksLayoutItem
            // 
            tasksLayoutItem.Control = tasksPanel;
            tasksLayoutItem.Location = new Point(0, 0);
            tasksLayoutItem.Name = global::ResourceStrings.Decrypt("", 60842);
            tasksLayoutItem.Size = new Size(212, 420);
            tasksLayoutItem.TextSize = new Size(0, 0);
            tasksLayoutItem.TextVisible = false;
            // 
            // splitterItem
            // 
            splitterItem.AllowHotTrack = true;
            splitterItem.Location = new Point(212, 0);
            splitterItem.Name = global::ResourceStrings.Decrypt("", 61869);
            splitterItem.Size = new Size(10, 420);
            // 
            // TaskEditor
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layoutControl);
            Name = global::ResourceStrings.Decrypt("", 62440);
            SettingsGroupIndex = 4;
            Size = new Size(613, 420);
            Text = global::ResourceStrings.Decrypt("", 58556);
            SetControlSettings += new ControlSettingsEventHandler(BeginsDesigner_SetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(BeginsDesigner_GetControlSettings);
            Load += new EventHandler(BeginsDesigner_Load);
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bodyTimePanel).EndInit();
            bodyTimePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bodyTimeEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)endingTimePanel).EndInit();
            endingTimePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)endingTimeEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)beginningTimePanel).EndInit();
            beginningTimePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)beginningTimeEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)addViolationPanel).EndInit();
            addViolationPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tasksPanel).EndInit();
            tasksPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tasksGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)tasksBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)tasksView).EndInit();
            ((System.ComponentModel.ISupportInitialize)bodyEditColumnItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)endConditionsPanel).EndInit();
            endConditionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)violationsPanel).EndInit();
            violationsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)violationsLayoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)violationsLayoutRoot).EndInit();
            ((System.ComponentModel.ISupportInitialize)bodyPanel).EndInit();
            bodyPanel.ResumeLayout(false);
            bodyScrollable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)beginConditionsPanel).EndInit();
            beginConditionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutRoot).EndInit();
            ((System.ComponentModel.ISupportInitialize)beginGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)beginConditionsLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)beginningTimeLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)bodyGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)bodyLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)bodyTimeLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)violationsGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)violationsLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)addViolationLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)endGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)endConditionsLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)endingTimeLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)tasksLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds whatever tasks holds at this moment, so GetControlSettings must have assigned it
        /// first. Calling ExpandOnlyPanel directly closes the other three groups whether or not
        /// setting Expanded raises the expand event.
        /// </summary>
        private void BeginsDesigner_Load(object sender, EventArgs e)
        {
            beginGroup.Expanded = true;
            ExpandOnlyPanel(beginGroup);
            tasksBindingSource.DataSource = tasks;
        }

        private void BeginsDesigner_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            elementGuid = e.Guid;
            // The parameter list is built before the type check, so it is ready even when the
            // settings object is not a TasksSettings.
            parameters = MakeParametersList();
            TasksSettings settings = e.SettingsObject as TasksSettings;
            // On a foreign settings object, tasks keeps its previous value (null the first time)
            // and the body editor is not set up.
            if (settings == null)
                return;
            tasks = settings.TasksList;
            // The body editor is translated before it receives the host and element id.
            TranslateExtendersUi.TranslateForm(taskBodyUC);
            taskBodyUC.SetSettings(ZennoDor, elementGuid);
        }

        private void BeginsDesigner_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            TasksSettings settings = e.SettingsObject as TasksSettings;
            if (settings == null)
                return;
            // Edits to the focused task live only in the editors until focus moves, so they are
            // flushed here before the list is returned.
            TaskItem task = tasksView.GetFocusedRow() as TaskItem;
            if (task != null)
                SaveTask(task);
            settings.TasksList = tasks;
        }

        /// <summary>
        /// Builds a two-level list. Three root entries with indices 0, 1 and 2 and parent -1 come
        /// first, then children whose parent field names those roots. The captured index continues
        /// across all sections. For example, with 2 generated expressions, 3 Number-type parameters
        /// and 1 Int32 parameter, the children get indices 3 and 4 under 0, then 5 to 7 under 1,
        /// then 8 under 2.
        /// </summary>
        private List<TaskParameterItem> MakeParametersList()
        {
            List<TaskParameterItem> result = new List<TaskParameterItem>();
            result.Add(new TaskParameterItem(0, -1, null, str_Geofences, string.Empty, TaskParameterType.GeoFencesList, 0));
            result.Add(new TaskParameterItem(1, -1, null, str_Sensors, string.Empty, TaskParameterType.SensorsList, 0));
            result.Add(new TaskParameterItem(2, -1, null, str_NumericParameters, string.Empty, TaskParameterType.NumberList, 0));
            int index = 3;

            IAutoGRAPHSettings[] settings = ZennoDor.GetMySettings(SettingsType.DevicePrms, ElementType.Task, elementGuid, InheritType.ElementBranch);
            // With no device-parameter settings, or none of type CalcPrmsSettings, only the three
            // root entries are returned.
            if (settings == null)
                return result;
            CalcPrmsSettings calcSettings = settings.OfType<CalcPrmsSettings>().FirstOrDefault();
            if (calcSettings == null)
                return result;

            foreach (DesignerParamExpression expression in calcSettings.designerParamsList.GetExpressionListByType(ParamGroupType.Generated))
            {
                result.Add(new TaskParameterItem(index++, 0, null, expression.ParamDescription, expression.ParamField, TaskParameterType.GeoFencesList, 0));
            }

            // Entries that are not DeviceParameter serve as groups, matched to parameters by name.
            // FirstOrDefault yields null when no name matches, and the first group when several
            // share a name.
            List<DeviceParametersGroup> groups = calcSettings.parameters.Where(g => !(g is DeviceParameter)).ToList();

            // Same caption and list filters as IsNumberParameter, but for ReturnType.Number. These
            // go under root 1, while the Int32, Int64 and Double ones go under root 2.
            result.AddRange(calcSettings.parameters.OfType<DeviceParameter>()
                .Where(p => p.returnType == ReturnType.Number
                            && (p.list == DevPrmsType.Number || p.list == DevPrmsType.Sensor)
                            && !p.name.StartsWith(global::ResourceStrings.Decrypt("", 61240)))
                .Select(p => new TaskParameterItem(index++, 1, groups.FirstOrDefault(g => g.name == p.groupName), p.caption, p.name, TaskParameterType.SensorsList, 0))
                .ToList());

            result.AddRange(calcSettings.parameters.OfType<DeviceParameter>()
                .Where(IsNumberParameter)
                .Select(p => new TaskParameterItem(index++, 2, groups.FirstOrDefault(g => g.name == p.groupName), p.caption, p.name, TaskParameterType.NumberList, 0))
                .ToList());

            return result;
        }

        // a numeric parameter (a whole or real number) of the inputs or sensors, not one of the hidden ones
        private static bool IsNumberParameter(DeviceParameter p)
        {
            return (p.returnType == ReturnType.Int32 || p.returnType == ReturnType.Int64 || p.returnType == ReturnType.Double)
                && (p.list == DevPrmsType.Number || p.list == DevPrmsType.Sensor)
                && !p.name.StartsWith(global::ResourceStrings.Decrypt("", 61240));
        }

        /// <summary>
        /// The ellipsis button edits the task description as a multi-caption in a dialog. The
        /// delete button removes the task.
        /// </summary>
        private void BodyEditColumnItem_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                TaskItem task = tasksView.GetFocusedRow() as TaskItem;
                if (task == null)
                    return;
                // Commits any in-cell typing, then closes the cell editor so it cannot overwrite
                // the description set below.
                tasksView.PostEditor();
                tasksView.HideEditor();
                DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
                multiCaption.LoadMultiCaption(task.description);
                ConstructorEditCaptionForm form = new ConstructorEditCaptionForm() { RightToLeft = RightToLeft };
                TranslateExtendersUi.TranslateForm(form);
                form.multiCaption = multiCaption;
                form.ShowDialog(this);
                // The stored description is replaced only when the dialog reports a change.
                if (form.modified)
                    task.description = multiCaption.CreateStore();
            }
            else if (e.Button.Kind == ButtonPredefines.Delete)
            {
                // Focus events are detached while rows are removed, so no intermediate focus
                // change saves editor state into a task or rebuilds editors mid-delete.
                tasksView.FocusedRowChanged -= new FocusedRowChangedEventHandler(TasksList_FocusedRowChanged);
                GridViewExtenders.HandleDeleteKey<TaskItem>(tasksView, tasks, new KeyEventArgs(Keys.Delete), OnTaskDeleted);
                tasksView.FocusedRowChanged += new FocusedRowChangedEventHandler(TasksList_FocusedRowChanged);
                // A previous handle of -1 maps to no row, so nothing is saved. The editors are
                // then rebuilt for whichever row holds focus after the delete.
                TasksList_FocusedRowChanged(tasksView, new FocusedRowChangedEventArgs(-1, tasksView.FocusedRowHandle));
            }
        }

        /// <summary>
        /// Saves the task that lost focus, resets every editor, then loads the newly focused task.
        /// The reset also runs when nothing is focused, which leaves the editors blank.
        /// </summary>
        private void TasksList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            TaskItem previous = tasksView.GetRow(e.PrevFocusedRowHandle) as TaskItem;
            if (previous != null)
                SaveTask(previous);

            bodyTimeEdit.EditValue = null;
            endingTimeEdit.EditValue = beginningTimeEdit.EditValue = null;
            beginConditionsScrollable.Controls.Clear();
            endConditionsScrollable.Controls.Clear();
            taskBodyUC.Clear();
            // Runs backwards because ClearGridLayout removes each group from
            // violationsLayoutRoot.Items while the loop is indexing it.
            for (int i = violationsLayoutRoot.Items.Count - 1; i > -1; i--)
            {
                LayoutControlGroup group = violationsLayoutRoot.Items[i] as LayoutControlGroup;
                if (group != null)
                    ClearGridLayout(group);
            }

            TaskItem task = tasksView.GetFocusedRow() as TaskItem;
            if (task != null)
            {
                beginningTimeEdit.EditValue = task.BeginningTime;

                // A fresh condition container is created for each task and filled from that task's
                // stored settings. The end conditions below follow the same pattern.
                BasicTaskContainer container = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.And, ZennoDor, Guid.Empty, parameters);
                container.Dock = DockStyle.Top;
                container.RestoreSettings(task.BeginSettings);
                ZennoDor.TranslateForm(container);
                beginConditionsScrollable.Controls.Add(container);

                endingTimeEdit.EditValue = task.EndingTime;

                container = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.And, ZennoDor, Guid.Empty, parameters);
                container.Dock = DockStyle.Top;
                container.RestoreSettings(task.EndSettings);
                ZennoDor.TranslateForm(container);
                endConditionsScrollable.Controls.Add(container);

                bodyTimeEdit.EditValue = task.BodyTime;
                taskBodyUC.StrictOrder = task.StrictOrder;
                taskBodyUC.SetGeoFencesList(task.geoFencesList);

                // Recreates one collapsible group per stored violation, in stored order.
                foreach (TaskViolationSettings violation in task.ViolationSettings)
                    AddViolationGroup(violation);
            }

            UpdateGroupsEnabled();
        }

        /// <summary>
        /// Reads the editors back into the task. The cast to TimeSpan? stores null when a time
        /// field was cleared.
        /// </summary>
        private void SaveTask(TaskItem task)
        {
            if (task == null)
                return;

            task.BeginningTime = beginningTimeEdit.EditValue as TimeSpan?;
            // Each matching control overwrites BeginSettings, so if there were several, the last
            // one's settings would remain.
            foreach (BasicTaskUC uc in beginConditionsScrollable.Controls.OfType<BasicTaskUC>())
                task.BeginSettings = uc.GetSettings();

            task.EndingTime = endingTimeEdit.EditValue as TimeSpan?;
            foreach (BasicTaskUC uc in endConditionsScrollable.Controls.OfType<BasicTaskUC>())
                task.EndSettings = uc.GetSettings();

            task.BodyTime = bodyTimeEdit.EditValue as TimeSpan?;
            task.StrictOrder = taskBodyUC.StrictOrder;
            task.geoFencesList = taskBodyUC.GetGeoFencesList();

            // Walks the nesting built by AddViolationGroup: group, then item, then PanelControl,
            // then scrollable at Controls[0], then violation editor at Controls[0]. Violations are
            // collected in layout order. Changing that nesting means changing this walk too.
            List<TaskViolationSettings> violations = new List<TaskViolationSettings>();
            foreach (LayoutControlGroup group in violationsLayoutRoot.Items.OfType<LayoutControlGroup>())
            {
                foreach (LayoutControlItem item in group.Items.OfType<LayoutControlItem>())
                {
                    if (item.Control is PanelControl)
                    {
                        XtraScrollableControl scrollable = item.Control.Controls[0] as XtraScrollableControl;
                        if (scrollable != null)
                        {
                            TaskViolationUC violationUC = scrollable.Controls[0] as TaskViolationUC;
                            if (violationUC != null)
                                violations.Add(violationUC.GetSettings());
                        }
                    }
                }
            }
            task.ViolationSettings = violations;
        }

        /// <summary>
        /// The four groups stay disabled unless the focused row is a real TaskItem.
        /// </summary>
        private void UpdateGroupsEnabled()
        {
            bool enabled = tasksView.GetFocusedRow() is TaskItem;
            beginGroup.Enabled = bodyGroup.Enabled = violationsGroup.Enabled = endGroup.Enabled = enabled;
        }

        private void TasksBodyControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    GridViewExtenders.HandleDeleteKey<TaskItem>(tasksView, tasks, e, null);
                    break;
                // Same detach, delete, reattach and reload sequence as the row delete button.
                case Keys.Delete:
                    tasksView.FocusedRowChanged -= new FocusedRowChangedEventHandler(TasksList_FocusedRowChanged);
                    GridViewExtenders.HandleDeleteKey<TaskItem>(tasksView, tasks, e, OnTaskRemoved);
                    tasksView.FocusedRowChanged += new FocusedRowChangedEventHandler(TasksList_FocusedRowChanged);
                    TasksList_FocusedRowChanged(tasksView, new FocusedRowChangedEventArgs(-1, tasksView.FocusedRowHandle));
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        CopyTask();
                        // Marked handled so the key is not processed further after the custom
                        // clipboard action.
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        PasteTask();
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Serializes the focused task with the shared SharpSerializer settings and puts the bytes
        /// on the clipboard in the Serializable format. Clipboard failures are logged and shown
        /// rather than thrown. Returning early inside the using block still disposes the stream.
        /// </summary>
        private void CopyTask()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                TaskItem task = tasksView.GetFocusedRow() as TaskItem;
                if (task == null)
                    return;
                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(task, stream);
                try
                {
                    Clipboard.SetData(DataFormats.Serializable, stream.ToArray());
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(global::ResourceStrings.Decrypt("", 62059), ex, null);
                    XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void PasteTask()
        {
            try
            {
                // The cast gives null when the clipboard has no data in this format or holds
                // something other than a byte array, and the paste then does nothing.
                byte[] data = Clipboard.GetData(DataFormats.Serializable) as byte[];
                if (data == null)
                    return;
                using (MemoryStream stream = new MemoryStream(data))
                {
                    TaskItem task = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream) as TaskItem;
                    if (task == null)
                    {
                        GlobalSettings.LogWarn(global::ResourceStrings.Decrypt("", 59723));
                        return;
                    }
                    // The pasted copy gets its own id, so it does not share identity with the task
                    // it was copied from.
                    task.TaskGuid = Guid.NewGuid();
                    tasks.Add(task);
                    // The task was added to the bound list directly, so the grid is told to
                    // re-read it. MoveLast then focuses the new row, which saves the previous task
                    // and loads the pasted one.
                    tasksGrid.RefreshDataSource();
                    tasksView.MoveLast();
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(str_CantPaste, ex, null);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GroupsPanelControl_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            if (e.Group.Expanded)
                ExpandOnlyPanel(e.Group as LayoutControlGroup);
        }

        /// <summary>
        /// Collapses each of the four groups other than the one passed in. A null argument
        /// collapses all four.
        /// </summary>
        private void ExpandOnlyPanel(LayoutControlGroup panel)
        {
            if (panel != beginGroup)
                beginGroup.Expanded = false;
            if (panel != bodyGroup)
                bodyGroup.Expanded = false;
            if (panel != violationsGroup)
                violationsGroup.Expanded = false;
            if (panel != endGroup)
                endGroup.Expanded = false;
        }

        private void AddViolation_Click(object sender, EventArgs e)
        {
            AddViolationGroup(null);
        }

        private void AddViolationGroup(TaskViolationSettings settings)
        {
            // Builds the nesting that SaveTask later walks: group, then item, then PanelControl,
            // then XtraScrollableControl, then TaskViolationUC.
            LayoutControlGroup group = new LayoutControlGroup();
            group.ExpandButtonVisible = true;
            group.HeaderButtonsLocation = GroupElementLocation.AfterText;
            group.ExpandOnDoubleClick = true;

            violationsLayoutControl.GroupExpandChanged += new LayoutGroupEventHandler(ViolationsLayout_GroupExpandChanged);
            // The group is registered in the list and the layout before ExpandOnlyViolation, so
            // every earlier violation group collapses and only this one stays open.
            violationGroups.Add(group);
            violationsLayoutRoot.AddGroup(group);
            ExpandOnlyViolation(group);
            group.Padding = new DevExpress.XtraLayout.Utils.Padding(0);

            DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl btnClose = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl();
            btnClose.UseCaption = false;
            btnClose.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyj;
            // The header close button routes to RemoveViolation_ButtonClick with the group as
            // sender.
            group.CustomHeaderButtons.Add(btnClose);
            group.CustomButtonClick += new BaseButtonEventHandler(RemoveViolation_ButtonClick);

            Skin skin = CommonSkins.GetSkin(layoutControl.LookAndFeel);
            // The header text colour is taken from the current skin's highlight colour.
            group.AppearanceGroup.ForeColor = GarraTix.Extenders.ColorExtenders.normalizedColor(skin.Colors[CommonColors.Highlight]);
            group.Text = settings != null ? settings.ViolationCaption : str_NewViolation;

            PanelControl panel = new PanelControl();
            LayoutControlItem item = group.AddItem();
            item.Control = panel;
            item.Text = string.Empty;
            item.TextVisible = false;
            item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            item.Size = violationsLayoutControl.Size;
            XtraScrollableControl scrollable = new XtraScrollableControl() { Dock = DockStyle.Fill };
            panel.Controls.Add(scrollable);
            panel.BorderStyle = BorderStyles.NoBorder;

            TaskViolationUC violationUC = new TaskViolationUC(ZennoDor, parameters);
            // The editor keeps its group in Tag, so caption edits can retitle the right header.
            violationUC.Tag = group;
            TaskViolationSettings restored = settings;
            // A new violation starts from empty settings that carry the default caption.
            if (restored == null)
            {
                restored = new TaskViolationSettings();
                restored.ViolationCaption = str_NewViolation;
            }
            violationUC.RestoreSettings(restored);
            violationUC.Dock = DockStyle.Fill;
            violationUC.OnChangeTaskViolationText += new ChangeTaskViolationTextDelegate(TaskViolationUC_ChangingViolationText);
            ZennoDor.TranslateForm(violationUC);
            scrollable.Controls.Add(violationUC);
        }

        /// <summary>
        /// An empty caption falls back to the default new-violation caption.
        /// </summary>
        private void TaskViolationUC_ChangingViolationText(TaskViolationUC violationUC, string violationText)
        {
            LayoutControlGroup group = violationUC.Tag as LayoutControlGroup;
            if (group != null)
                group.Text = string.IsNullOrEmpty(violationText) ? str_NewViolation : violationText;
        }

        private void RemoveViolation_ButtonClick(object sender, BaseButtonEventArgs e)
        {
            // Answering No leaves the violation untouched.
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                return;
            LayoutControlGroup group = sender as LayoutControlGroup;
            ClearGridLayout(group);
        }

        /// <summary>
        /// Disposes the control of every item in the group, which in WinForms also disposes the
        /// nested scrollable and violation editor. It then drops the group from violationGroups,
        /// empties it and removes it from the violations layout. The loop runs backwards over the
        /// items.
        /// </summary>
        private void ClearGridLayout(LayoutControlGroup group)
        {
            for (int i = group.Items.Count - 1; i > -1; i--)
            {
                LayoutControlItem item = group.Items[i] as LayoutControlItem;
                if (item != null)
                {
                    item.Control.Dispose();
                    item.Control = null;
                }
            }
            violationGroups.Remove(group);
            group.Items.Clear();
            violationsLayoutRoot.Items.RemoveAt(violationsLayoutRoot.Items.IndexOf(group));
        }

        private void ViolationsLayout_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            if (e.Group.Expanded)
                ExpandOnlyViolation(e.Group as LayoutControlGroup);
        }

        /// <summary>
        /// Collapses every tracked violation group except the one passed in.
        /// </summary>
        private void ExpandOnlyViolation(LayoutControlGroup panel)
        {
            foreach (LayoutControlGroup group in violationGroups)
            {
                if (group != panel)
                    group.Expanded = false;
            }
        }

        /// <summary>
        /// Called after a delete from the row button; it only refreshes the enabled state of the
        /// groups.
        /// </summary>
        private void OnTaskDeleted(GridView view)
        {
            UpdateGroupsEnabled();
        }

        /// <summary>
        /// Called after a delete from the Delete key; it does the same refresh as OnTaskDeleted.
        /// </summary>
        private void OnTaskRemoved(GridView view)
        {
            UpdateGroupsEnabled();
        }

        #endregion
    }
}
