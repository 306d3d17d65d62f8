using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;

namespace ZennoDor {

    partial class OptionsForm {

        private IContainer components;
        private SimpleButton okSimpleButton;
		private SimpleButton cancelSimpleButton;
        private SimpleButton applySimpleButton;
		private CheckEdit applyToOtherSchemesCheckEdit;
        private GroupControl groupControl;
        private LabelControl notesLabelControl;
		private XtraTabControl xtraTabControl;
        private TreeList treeList;
		private TreeListColumn nameTreeListColumn;
		private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlRoot;
        private LayoutControlItem layoutControlControl;
		private SplitterItem splitterItem;
		private LayoutControlItem itemLayoutControlItem;

        private ProgressPanel waitPanel;
        private ImageCollection imageCollection;
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        private LookUpEdit moduleLookUpEdit;
        private LayoutControlItem moduleLayoutControlItem;
        private ButtonEdit findButtonEdit;
        private LayoutControlItem findLayoutControlItem;

        private BarManager barManager;
        private BarDockControl barDockControl_Top;
        private BarDockControl barDockControl_Bottom;
        private BarDockControl barDockControl_Left;
        private BarDockControl barDockControl_Right;
        private BarButtonItem barButtonItem_Copy;
        private BarButtonItem barButtonItem_Paste;
        private PopupMenu popupMenu;
        private ImageCollection imageCollection_Tree;

        protected override void Dispose(Boolean disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {

            components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));

            okSimpleButton = new SimpleButton();
            cancelSimpleButton = new SimpleButton();
            applySimpleButton = new SimpleButton();
			applyToOtherSchemesCheckEdit = new CheckEdit();
            groupControl = new GroupControl();
            waitPanel = new ProgressPanel();
            notesLabelControl = new LabelControl();
            xtraTabControl = new XtraTabControl();
            treeList = new TreeList();
			nameTreeListColumn = new TreeListColumn();
			imageCollection = new ImageCollection(components);
            layoutControlMain = new LayoutControl();
            findButtonEdit = new ButtonEdit();
            moduleLookUpEdit = new LookUpEdit();
            layoutControlRoot = new LayoutControlGroup();
            layoutControlControl = new LayoutControlItem();
            splitterItem = new SplitterItem();
			itemLayoutControlItem = new LayoutControlItem();
            moduleLayoutControlItem = new LayoutControlItem();
            findLayoutControlItem = new LayoutControlItem();
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControl_Top = new BarDockControl();
            barDockControl_Bottom = new BarDockControl();
            barDockControl_Left = new BarDockControl();
            barDockControl_Right = new BarDockControl();
            imageCollection_Tree = new ImageCollection(components);
            barButtonItem_Copy = new BarButtonItem();
            barButtonItem_Paste = new BarButtonItem();
            popupMenu = new PopupMenu(components);

            ((ISupportInitialize)applyToOtherSchemesCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)groupControl).BeginInit();
            groupControl.SuspendLayout();
            ((ISupportInitialize)xtraTabControl).BeginInit();
            ((ISupportInitialize)treeList).BeginInit();
            ((ISupportInitialize)imageCollection).BeginInit();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)findButtonEdit.Properties).BeginInit();
            ((ISupportInitialize)moduleLookUpEdit.Properties).BeginInit();
            ((ISupportInitialize)layoutControlRoot).BeginInit();
            ((ISupportInitialize)layoutControlControl).BeginInit();
            ((ISupportInitialize)splitterItem).BeginInit();
            ((ISupportInitialize)itemLayoutControlItem).BeginInit();
            ((ISupportInitialize)moduleLayoutControlItem).BeginInit();
            ((ISupportInitialize)findLayoutControlItem).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)imageCollection_Tree).BeginInit();
            ((ISupportInitialize)popupMenu).BeginInit();
            SuspendLayout();

            // okSimpleButton
            okSimpleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okSimpleButton.Location = new Point(522, 410);
            okSimpleButton.Margin = new Padding(0, 0, 4, 0);
            okSimpleButton.Name = A.ac.ulg(52761);
            okSimpleButton.Size = new Size(80, 23);
            okSimpleButton.TabIndex = 2;
            okSimpleButton.Text = A.ac.ulg(4104);
            okSimpleButton.Click += applySimpleButton_Click;

			// cancelSimpleButton
			cancelSimpleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelSimpleButton.DialogResult = DialogResult.Cancel;
            cancelSimpleButton.Location = new Point(606, 410);
			cancelSimpleButton.Margin = new Padding(0, 0, 9, 0);
			cancelSimpleButton.Name = A.ac.ulg(52778);
			cancelSimpleButton.Size = new Size(80, 23);
			cancelSimpleButton.TabIndex = 3;
            cancelSimpleButton.Text = A.ac.ulg(4109);

            // applySimpleButton
            applySimpleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            applySimpleButton.Location = new Point(695, 410);
            applySimpleButton.Margin = new Padding(0);
            applySimpleButton.Name = A.ac.ulg(57731);
            applySimpleButton.Size = new Size(80, 23);
            applySimpleButton.TabIndex = 4;
            applySimpleButton.Text = A.ac.ulg(10539);
            applySimpleButton.Click += applySimpleButton_Click;

			// applyToOtherSchemesCheckEdit
			applyToOtherSchemesCheckEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			applyToOtherSchemesCheckEdit.EditValue = true;
			applyToOtherSchemesCheckEdit.Location = new Point(9, 412);
			applyToOtherSchemesCheckEdit.Margin = new Padding(0, 2, 9, 2);
			applyToOtherSchemesCheckEdit.Name = A.ac.ulg(57754);
			applyToOtherSchemesCheckEdit.Properties.Caption = A.ac.ulg(98482);
			applyToOtherSchemesCheckEdit.Size = new Size(504, 19);
			applyToOtherSchemesCheckEdit.TabIndex = 1;

            // groupControl
            groupControl.Controls.Add(waitPanel);
            groupControl.Controls.Add(notesLabelControl);
            groupControl.Controls.Add(xtraTabControl);
            groupControl.Location = new Point(316, 0);
            groupControl.Name = A.ac.ulg(57878);
            groupControl.Padding = new Padding(8);
            groupControl.Size = new Size(450, 392);
            groupControl.TabIndex = 1;

            // waitPanel
            waitPanel.Anchor = AnchorStyles.None;
            waitPanel.Appearance.BackColor = Color.Transparent;
            waitPanel.Appearance.Options.UseBackColor = true;
            waitPanel.AppearanceCaption.Font = new Font(A.ac.ulg(57909), 12F);
            waitPanel.AppearanceCaption.Options.UseFont = true;
            waitPanel.AppearanceDescription.Font = new Font(A.ac.ulg(57909), 8.25F);
            waitPanel.AppearanceDescription.Options.UseFont = true;
			waitPanel.BarAnimationElementThickness = 2;
			waitPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            waitPanel.Caption = A.ac.ulg(57950);
            waitPanel.ImageHorzOffset = 20;
            waitPanel.Location = new Point(145, 186);
            waitPanel.Name = A.ac.ulg(57973);
            waitPanel.ShowCaption = false;
            waitPanel.Size = new Size(160, 39);
            waitPanel.TabIndex = 2;
            waitPanel.Visible = false;

            // notesLabelControl
			notesLabelControl.Appearance.Options.UseTextOptions = true;
			notesLabelControl.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			notesLabelControl.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			notesLabelControl.Dock = DockStyle.Fill;
			notesLabelControl.Location = new Point(10, 28);
			notesLabelControl.Name = A.ac.ulg(58000);
			notesLabelControl.Size = new Size(430, 354);
			notesLabelControl.TabIndex = 1;

            // xtraTabControl
            xtraTabControl.Dock = DockStyle.Fill;
            xtraTabControl.Location = new Point(10, 28);
            xtraTabControl.Name = A.ac.ulg(97489);
            xtraTabControl.Padding = new Padding(8);
            xtraTabControl.Size = new Size(430, 354);
            xtraTabControl.TabIndex = 0;
            xtraTabControl.TabPageChanged += xtraTabControl_TabPageChanged;

            // treeList
            treeList.Columns.AddRange(new TreeListColumn[] { nameTreeListColumn });
            treeList.DataSource = null;
            treeList.Location = new Point(0, 48);
			treeList.Name = A.ac.ulg(100198);
			treeList.OptionsBehavior.Editable = false;
			treeList.OptionsMenu.EnableColumnMenu = false;
			treeList.OptionsMenu.EnableFooterMenu = false;
			treeList.OptionsSelection.InvertSelection = true;
			treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
			treeList.OptionsView.ShowColumns = false;
			treeList.OptionsView.ShowHorzLines = false;
			treeList.OptionsView.ShowIndicator = false;
			treeList.OptionsView.ShowVertLines = false;
			treeList.SelectImageList = imageCollection;
			treeList.Size = new Size(311, 344);
			treeList.TabIndex = 0;
            treeList.CompareNodeValues += new CompareNodeValuesEventHandler(treeList_CompareNodeValues);
            treeList.BeforeCollapse += new BeforeCollapseEventHandler(treeList_BeforeCollapse);
			treeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(treeList_BeforeFocusNode);
			treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(treeList_FocusedNodeChanged);
            treeList.KeyDown += new KeyEventHandler(treeList_KeyDown);
			treeList.MouseDown += new MouseEventHandler(treeList_MouseDown);

			// nameTreeListColumn
			nameTreeListColumn.AppearanceHeader.Options.UseTextOptions = true;
			nameTreeListColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			nameTreeListColumn.Caption = A.ac.ulg(5572);
			nameTreeListColumn.MinWidth = 34;
			nameTreeListColumn.Name = A.ac.ulg(100229);
			nameTreeListColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			nameTreeListColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			nameTreeListColumn.Visible = true;
			nameTreeListColumn.VisibleIndex = 0;

			// imageCollection
			imageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(A.ac.ulg(100272))));
			imageCollection.Images.SetKeyName(0, A.ac.ulg(58401));
			imageCollection.Images.SetKeyName(1, A.ac.ulg(58422));

            // layoutControlMain
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            layoutControlMain.Controls.Add(findButtonEdit);
            layoutControlMain.Controls.Add(moduleLookUpEdit);
            layoutControlMain.Controls.Add(groupControl);
            layoutControlMain.Controls.Add(treeList);
            layoutControlMain.Location = new Point(9, 9);
            layoutControlMain.Margin = new Padding(0);
            layoutControlMain.Name = A.ac.ulg(55198);
            layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(819, 373, 250, 350);
            layoutControlMain.OptionsView.UseDefaultDragAndDropRendering = false;
            layoutControlMain.Root = layoutControlRoot;
            layoutControlMain.Size = new Size(766, 392);
            layoutControlMain.TabIndex = 0;

            // findButtonEdit
            findButtonEdit.Location = new Point(41, 24);
            findButtonEdit.Name = A.ac.ulg(98049);
            findButtonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            findButtonEdit.Properties.EditValueChangedDelay = 500;
            findButtonEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            findButtonEdit.Size = new Size(270, 20);
            findButtonEdit.StyleController = layoutControlMain;
            findButtonEdit.TabIndex = 5;
            findButtonEdit.ButtonPressed += findButtonEdit_ButtonPressed;
            findButtonEdit.EditValueChanged += findButtonEdit_EditValueChanged;
            findButtonEdit.EditValueChanging += new ChangingEventHandler(findButtonEdit_EditValueChanging);

            // moduleLookUpEdit
            moduleLookUpEdit.Location = new Point(41, 0);
            moduleLookUpEdit.Name = A.ac.ulg(97524);
            moduleLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            moduleLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(A.ac.ulg(53977), A.ac.ulg(74789))});
			moduleLookUpEdit.Properties.DisplayMember = A.ac.ulg(53977);
			moduleLookUpEdit.Properties.NullText = "";
			moduleLookUpEdit.Properties.PopupFormMinSize = new Size(20, 0);
			moduleLookUpEdit.Properties.ShowFooter = false;
			moduleLookUpEdit.Properties.ShowHeader = false;
			moduleLookUpEdit.Properties.ValueMember = A.ac.ulg(39379);
			moduleLookUpEdit.Size = new Size(270, 20);
			moduleLookUpEdit.StyleController = layoutControlMain;
			moduleLookUpEdit.TabIndex = 4;
			moduleLookUpEdit.EditValueChanged += findButtonEdit_EditValueChanged;

			// layoutControlRoot
			layoutControlRoot.CustomizationFormText = A.ac.ulg(53239);
			layoutControlRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlRoot.GroupBordersVisible = false;
			layoutControlRoot.Items.AddRange(new BaseLayoutItem[] { layoutControlControl, splitterItem, itemLayoutControlItem, moduleLayoutControlItem, findLayoutControlItem });
			layoutControlRoot.Name = A.ac.ulg(100345);
			layoutControlRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlRoot.Size = new Size(766, 392);
			layoutControlRoot.TextVisible = false;

            // layoutControlControl
            layoutControlControl.Control = treeList;
            layoutControlControl.CustomizationFormText = A.ac.ulg(59690);
            layoutControlControl.Location = new Point(0, 48);
            layoutControlControl.Name = A.ac.ulg(59690);
            layoutControlControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlControl.Size = new Size(311, 344);
            layoutControlControl.TextSize = new Size(0, 0);
            layoutControlControl.TextVisible = false;

            // splitterItem
            splitterItem.AllowHotTrack = true;
            splitterItem.CustomizationFormText = A.ac.ulg(59733);
            splitterItem.Location = new Point(311, 0);
            splitterItem.Name = A.ac.ulg(59733);
            splitterItem.Size = new Size(5, 392);

            // itemLayoutControlItem
            itemLayoutControlItem.Control = groupControl;
            itemLayoutControlItem.CustomizationFormText = A.ac.ulg(100382);
            itemLayoutControlItem.Location = new Point(316, 0);
            itemLayoutControlItem.MinSize = new Size(450, 20);
            itemLayoutControlItem.Name = A.ac.ulg(100382);
            itemLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            itemLayoutControlItem.Size = new Size(450, 392);
            itemLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            itemLayoutControlItem.TextSize = new Size(0, 0);
            itemLayoutControlItem.TextVisible = false;

            // moduleLayoutControlItem
            moduleLayoutControlItem.Control = moduleLookUpEdit;
            moduleLayoutControlItem.Location = new Point(0, 0);
            moduleLayoutControlItem.Name = A.ac.ulg(98179);
            moduleLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            moduleLayoutControlItem.Size = new Size(311, 24);
            moduleLayoutControlItem.Text = A.ac.ulg(98226);
            moduleLayoutControlItem.TextSize = new Size(38, 13);

            // findLayoutControlItem
            findLayoutControlItem.Control = findButtonEdit;
            findLayoutControlItem.Location = new Point(0, 24);
            findLayoutControlItem.Name = A.ac.ulg(98241);
            findLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            findLayoutControlItem.Size = new Size(311, 24);
            findLayoutControlItem.Text = A.ac.ulg(98284);
            findLayoutControlItem.TextSize = new Size(38, 13);

            // backgroundWorker
            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;

            // barManager
            barManager.DockControls.Add(barDockControl_Top);
            barManager.DockControls.Add(barDockControl_Bottom);
            barManager.DockControls.Add(barDockControl_Left);
            barManager.DockControls.Add(barDockControl_Right);
            barManager.Form = this;
            barManager.Images = imageCollection_Tree;
            barManager.Items.AddRange(new BarItem[] { barButtonItem_Copy, barButtonItem_Paste });
            barManager.MaxItemId = 17;

            // barDockControl_Top
            barDockControl_Top.CausesValidation = false;
            barDockControl_Top.Dock = DockStyle.Top;
            barDockControl_Top.Location = new Point(0, 0);
            barDockControl_Top.Manager = barManager;
            barDockControl_Top.Size = new Size(784, 0);

            // barDockControl_Bottom
            barDockControl_Bottom.CausesValidation = false;
            barDockControl_Bottom.Dock = DockStyle.Bottom;
            barDockControl_Bottom.Location = new Point(0, 442);
            barDockControl_Bottom.Manager = barManager;
            barDockControl_Bottom.Size = new Size(784, 0);

            // barDockControl_Left
            barDockControl_Left.CausesValidation = false;
            barDockControl_Left.Dock = DockStyle.Left;
            barDockControl_Left.Location = new Point(0, 0);
            barDockControl_Left.Manager = barManager;
            barDockControl_Left.Size = new Size(0, 442);

            // barDockControl_Right
            barDockControl_Right.CausesValidation = false;
            barDockControl_Right.Dock = DockStyle.Right;
            barDockControl_Right.Location = new Point(784, 0);
            barDockControl_Right.Manager = barManager;
            barDockControl_Right.Size = new Size(0, 442);

            // imageCollection_Tree
            imageCollection_Tree.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(A.ac.ulg(93177))));
            imageCollection_Tree.InsertGalleryImage(A.ac.ulg(57452), A.ac.ulg(57399), DevExpress.Images.ImageResourceCache.Default.GetImage(A.ac.ulg(57399)), 0);
            imageCollection_Tree.Images.SetKeyName(0, A.ac.ulg(57452));
            imageCollection_Tree.InsertGalleryImage(A.ac.ulg(57614), A.ac.ulg(57559), DevExpress.Images.ImageResourceCache.Default.GetImage(A.ac.ulg(57559)), 1);
            imageCollection_Tree.Images.SetKeyName(1, A.ac.ulg(57614));

            // barButtonItem_Copy
            barButtonItem_Copy.Caption = A.ac.ulg(96336);
            barButtonItem_Copy.Id = 14;
            barButtonItem_Copy.ImageOptions.ImageIndex = 0;
            barButtonItem_Copy.Name = A.ac.ulg(96947);
            barButtonItem_Copy.ItemClick += barButtonItem_Copy_ItemClick;

            // barButtonItem_Paste
            barButtonItem_Paste.Caption = A.ac.ulg(96502);
            barButtonItem_Paste.Id = 15;
            barButtonItem_Paste.ImageOptions.ImageIndex = 1;
            barButtonItem_Paste.Name = A.ac.ulg(96988);
            barButtonItem_Paste.ItemClick += barButtonItem_Paste_ItemClick;

            // popupMenu
            popupMenu.LinkPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItem_Copy), new LinkPersistInfo(barButtonItem_Paste) });
            popupMenu.Manager = barManager;
            popupMenu.Name = A.ac.ulg(97137);
            popupMenu.BeforePopup += popupMenu_BeforePopup;

            // OptionsForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 442);
            Controls.Add(applySimpleButton);
            Controls.Add(cancelSimpleButton);
            Controls.Add(okSimpleButton);
            Controls.Add(applyToOtherSchemesCheckEdit);
            Controls.Add(layoutControlMain);
            Controls.Add(barDockControl_Left);
            Controls.Add(barDockControl_Right);
            Controls.Add(barDockControl_Bottom);
            Controls.Add(barDockControl_Top);
			KeyPreview = true;
			MinimizeBox = false;
            MinimumSize = new Size(800, 480);
            Name = A.ac.ulg(100427);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
            Text = A.ac.ulg(90433);
            FormClosing += OptionsForm_FormClosing;
            FormClosed += OptionsForm_FormClosed;
            Load += OptionsForm_Load;
            Shown += OptionsForm_Shown;
            KeyDown += OptionsForm_KeyDown;

            ((ISupportInitialize)applyToOtherSchemesCheckEdit.Properties).EndInit();
            ((ISupportInitialize)groupControl).EndInit();
            groupControl.ResumeLayout(false);
            ((ISupportInitialize)xtraTabControl).EndInit();
            ((ISupportInitialize)treeList).EndInit();
            ((ISupportInitialize)imageCollection).EndInit();
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)findButtonEdit.Properties).EndInit();
            ((ISupportInitialize)moduleLookUpEdit.Properties).EndInit();
            ((ISupportInitialize)layoutControlRoot).EndInit();
            ((ISupportInitialize)layoutControlControl).EndInit();
            ((ISupportInitialize)splitterItem).EndInit();
            ((ISupportInitialize)itemLayoutControlItem).EndInit();
            ((ISupportInitialize)moduleLayoutControlItem).EndInit();
            ((ISupportInitialize)findLayoutControlItem).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)imageCollection_Tree).EndInit();
            ((ISupportInitialize)popupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    }

}
