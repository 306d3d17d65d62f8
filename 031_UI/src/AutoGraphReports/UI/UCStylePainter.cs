/*
 * A user control that previews a report style collection as a grid of colored sample panels and
 * lets the user pick its main and sub colors, select the preview, clone it or delete it. The
 * constructor loads both colors from the collection into bar color editors, tags each sample panel
 * with an AGStyles value, and walks the panel tree to hook click, double-click and paint handlers.
 * Color edits write back into the shared collection and repaint the preview, while toolbar clicks
 * and selection reach the owner only through the three public delegate fields. A base style hides
 * the editing items and gets no double-click handlers.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using AutoGraphReports;
using static AutoGraphReports.BasicReportGenerator;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;

namespace AutoGraphReports.UI
{
    public partial class UCStylePainter : UserControl
    {
        #region Fields (9)

        /// <summary>
        /// Each delegate is raised only when non-null: OnDelete and OnChangeSelected pass this
        /// control, while OnClone passes the style collection.
        /// </summary>
        public OnDeleteDelegate OnDelete;
        public OnChangeSelectedDelegate OnChangeSelected;
        public OnCloneDelegate OnClone;

        /// <summary>
        /// Shared with the owner, so color edits change the collection directly rather than a copy
        /// made here.
        /// </summary>
        public AGStyleCollection agStyleCollection;

        private bool _isBase = false;
        public bool isBase { 
            get { return _isBase; }
            set {
                _isBase = value;
                // Base styles hide both color editors and the two items named Delete and Clone,
                // but barButtonItem1, which raises OnClone, stays visible. The setter touches bar
                // items, so it only works after InitializeComponent.
                barButtonItem_Delete.Visibility = barButtonItem_Clone.Visibility = barEditItem_nameOfStyle.Visibility = barEditItem_nameOfStyle_ForSub.Visibility = (value ? BarItemVisibility.Never : BarItemVisibility.Always);
            }
        }

        private bool _selected = false;        
        public bool Selected { 
            get { return _selected; }
            set {
                // Only a change to true notifies the owner, and it fires again on every click even
                // if already selected. Setting false raises nothing and only hides
                // simpleButton_Clone.
                _selected = value;
                if (value) {
                    if (OnChangeSelected != null) OnChangeSelected(this);
                }
                simpleButton_Clone.Visible = value;
            }
        }

        /// <summary>
        /// Nine entries with an empty last one; the parameterized constructor replaces them with
        /// looked-up resource strings in the same order.
        /// </summary>
        [Translatable]
        public string[] TextSamples = new string[] { "Header 1", "Header 2", "Report Caption", "Report Sub Caption", "Footer", "Column Caption", "Cell", "Last", "" };

        [Translatable]
        public string str_Confirmation = "Confirmation";
        [Translatable]
        public string str_SureConfirmation = "Are you sure?";

        #endregion Fields

        #region Constructors (2)

        public UCStylePainter()
        {
            InitializeComponent();
        }

        public UCStylePainter(AGStyleCollection _styleCollection, bool _isBase = false)
        {
            TextSamples = new string[] { ResourceStrings.LookupString(30800), ResourceStrings.LookupString(30791), ResourceStrings.LookupString(30842), ResourceStrings.LookupString(30834), ResourceStrings.LookupString(30824), ResourceStrings.LookupString(30821), ResourceStrings.LookupString(30873), ResourceStrings.LookupString(30871), "" };
            str_Confirmation = ResourceStrings.LookupString(30859);
            str_SureConfirmation = ResourceStrings.LookupString(30904);
            // InitializeComponent must run before isBase is assigned, because the setter changes
            // the visibility of bar items it creates.
            InitializeComponent();
            agStyleCollection = _styleCollection;
            //토대 체크
            this.isBase = _isBase;
            //팔레트 초기값 입력
            barEditItem_nameOfStyle.EditValueChanged -= new EventHandler(colorPalette);
            // InitializeComponent already attached colorPalette once to each editor. Removing it
            // before loading the stored colors keeps the initial load from writing back to the
            // collection and refreshing, and re-adding leaves exactly one subscription each.
            barEditItem_nameOfStyle_ForSub.EditValueChanged -= new EventHandler(colorPalette);
            barEditItem_nameOfStyle.EditValue = agStyleCollection.GetMainColor();
            barEditItem_nameOfStyle_ForSub.EditValue = agStyleCollection.GetSubColor();
            barEditItem_nameOfStyle.EditValueChanged += new EventHandler(colorPalette);
            barEditItem_nameOfStyle_ForSub.EditValueChanged += new EventHandler(colorPalette);
            //대표 토대 입력
            panel_Small_Middle_Center.Tag = AGStyles.AG_Fill;
            // Several panels share a style: six data cells carry AG_Data, six even-row cells
            // AG_Even_Data, and three caption cells AG_Data_Caption, while panel_Group2 and the
            // three small bottom cells share AG_Group.
            panel_Report_Caption.Tag = AGStyles.AG_Report_Caption;
            panel_Report_SubCaption.Tag = AGStyles.AG_Report_SubCaption;
            panel_Data_Caption_WithoutBorder.Tag = AGStyles.AG_Data_Caption;
            panel_Data_Caption2.Tag = AGStyles.AG_Data_Caption;
            panel_Data_Caption3.Tag = AGStyles.AG_Data_Caption;
            panel_Group2.Tag = AGStyles.AG_Group;
            panel_Data.Tag = panel_Data2.Tag = panel_Data3.Tag = panel_Data4.Tag = panel_Data5.Tag = panel_Data6.Tag = AGStyles.AG_Data;
            panel_EvenRow.Tag = panel_EvenRow2.Tag = panel_EvenRow3.Tag = panel_EvenRow4.Tag = panel_EvenRow5.Tag = panel_EvenRow6.Tag = AGStyles.AG_Even_Data;
            panel_Small_Left_Bottom.Tag = panel_Small_Middle_Bottom.Tag = panel_Small_Right_Bottom.Tag = AGStyles.AG_Group;
            panel_PageFooter.Tag = panel_Report_Footer.Tag = panel_Footer.Tag = AGStyles.AG_Report_Footer;
            panel_Small_Right_Center.Tag = AGStyles.AG_Page_Footer;
            // isBase is already set here, so AttachHandlers below sees the same flag; the control
            // and its descendants get the double-click handler only for non-base styles.
            if (!isBase) DoubleClick += new EventHandler(dblClicked);
            //클릭 체크
            AttachHandlers(this.panel1);
        }

        #endregion Constructors
        //재귀 함수
        private void AttachHandlers(Control control)
        {
            //클릭시 자신을 선택으로
            control.Click += new EventHandler(clicked);
            //토대가 아닐시 더블클릭 입력
            if (!isBase) control.DoubleClick += new EventHandler(dblClicked);
            //패널일시 그리기 연결
            if ((control as PanelControl) != null || ((control as Panel) != null))
            {
                // Panel matches the plain sample panels and PanelControl matches panel1 itself, so
                // the root and every sample panel are hooked to draw. Other controls get only the
                // click handlers.
                control.Paint += new PaintEventHandler(draw);
            }

            // Recursion reaches nested panels such as the two caption panels inside
            // panel_Small_Middle_Center. Each call adds handlers without removing any, so it must
            // run once per control tree.
            foreach (Control child in control.Controls)
            {
                //자식 붙이기
                AttachHandlers(child);
            }
        }

        private void UCStylePainter_Enter(object sender, EventArgs e)
        {
            //포커스 얻었을 때
        }

        private void UCStylePainter_Leave(object sender, EventArgs e)
        {
        }

        private void clicked(object sender, EventArgs e)
        {
            //클릭했을 시 선택
            Selected = true;
        }

        private void colorPalette(object sender, EventArgs e)
        {
            //팔레트 채우기
            if (sender == barEditItem_nameOfStyle)
                agStyleCollection.SetMainColor((Color)barEditItem_nameOfStyle.EditValue);
            else if (sender == barEditItem_nameOfStyle_ForSub)
                agStyleCollection.SetSubColor((Color)barEditItem_nameOfStyle_ForSub.EditValue);
            // Refresh invalidates panel1 and its children and redraws them immediately, so the
            // preview shows the new color at once.
            panel1.Refresh();
        }

        private void barButtonItem_Delete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passing null and EventArgs.Empty reuses the double-click handler for this toolbar
            // item.
            dblClicked(null, EventArgs.Empty);
        }

        private void barButtonItem_Clone_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Answering No returns before OnDelete. Yes raises OnDelete with this control, and
            // nothing happens when no owner subscribed.
            if ((DevExpress.XtraEditors.XtraMessageBox.Show(str_SureConfirmation, str_Confirmation, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)) == System.Windows.Forms.DialogResult.No) return;
            if (OnDelete != null) OnDelete(this);
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Hands the owner the style collection rather than this control.
            if (OnClone != null) OnClone(agStyleCollection);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the two image collections and the bar manager, which were created
            // with it as their container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStylePainter));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.panel_Small_Right_Bottom = new System.Windows.Forms.Panel();
            this.panel_Small_Right_Center = new System.Windows.Forms.Panel();
            this.panel_Footer = new System.Windows.Forms.Panel();
            this.panel_Report_Footer = new System.Windows.Forms.Panel();
            this.panel_Small_Left_Bottom = new System.Windows.Forms.Panel();
            this.panel_Group2 = new System.Windows.Forms.Panel();
            this.panel_Report_SubCaption = new System.Windows.Forms.Panel();
            this.panel_Small_Middle_Bottom = new System.Windows.Forms.Panel();
            this.panel_PageFooter = new System.Windows.Forms.Panel();
            this.panel_Small_Middle_Center = new System.Windows.Forms.Panel();
            this.panel_Data_Caption_WithoutBorder = new System.Windows.Forms.Panel();
            this.panel_Data_Caption2 = new System.Windows.Forms.Panel();
            this.panel_Data_Caption3 = new System.Windows.Forms.Panel();
            this.panel_Report_Caption = new System.Windows.Forms.Panel();
            this.panel_Data = new System.Windows.Forms.Panel();
            this.panel_Data2 = new System.Windows.Forms.Panel();
            this.panel_Data3 = new System.Windows.Forms.Panel();
            this.panel_Data4 = new System.Windows.Forms.Panel();
            this.panel_Data5 = new System.Windows.Forms.Panel();
            this.panel_Data6 = new System.Windows.Forms.Panel();
            this.panel_EvenRow = new System.Windows.Forms.Panel();
            this.panel_EvenRow2 = new System.Windows.Forms.Panel();
            this.panel_EvenRow3 = new System.Windows.Forms.Panel();
            this.panel_EvenRow4 = new System.Windows.Forms.Panel();
            this.panel_EvenRow5 = new System.Windows.Forms.Panel();
            this.panel_EvenRow6 = new System.Windows.Forms.Panel();
            this.simpleButton_Clone = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem_Clone = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_nameOfStyle = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditItem_nameOfStyle_ForSub = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorPickEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel_Small_Middle_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.panel_Small_Right_Bottom);
            this.panel1.Controls.Add(this.panel_Small_Right_Center);
            this.panel1.Controls.Add(this.panel_Small_Middle_Bottom);
            this.panel1.Controls.Add(this.panel_Footer);
            this.panel1.Controls.Add(this.panel_Small_Left_Bottom);
            this.panel1.Controls.Add(this.panel_Group2);
            this.panel1.Controls.Add(this.panel_Report_Footer);
            this.panel1.Controls.Add(this.panel_Data_Caption3);
            this.panel1.Controls.Add(this.panel_PageFooter);
            this.panel1.Controls.Add(this.panel_Data_Caption2);
            this.panel1.Controls.Add(this.panel_Data_Caption_WithoutBorder);
            this.panel1.Controls.Add(this.panel_Small_Middle_Center);
            this.panel1.Controls.Add(this.panel_EvenRow6);
            this.panel1.Controls.Add(this.panel_EvenRow3);
            this.panel1.Controls.Add(this.panel_Data6);
            this.panel1.Controls.Add(this.panel_Data3);
            this.panel1.Controls.Add(this.panel_EvenRow5);
            this.panel1.Controls.Add(this.panel_EvenRow2);
            this.panel1.Controls.Add(this.panel_Data5);
            this.panel1.Controls.Add(this.panel_Data2);
            this.panel1.Controls.Add(this.panel_EvenRow4);
            this.panel1.Controls.Add(this.panel_EvenRow);
            this.panel1.Controls.Add(this.panel_Data4);
            this.panel1.Controls.Add(this.panel_Data);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(278, 319);
            this.panel1.TabIndex = 0;
            // 
            // panel_Small_Right_Bottom
            // 
            this.panel_Small_Right_Bottom.Location = new System.Drawing.Point(185, 230);
            this.panel_Small_Right_Bottom.Name = "panel_Small_Right_Bottom";
            this.panel_Small_Right_Bottom.Size = new System.Drawing.Size(90, 20);
            this.panel_Small_Right_Bottom.TabIndex = 31;
            // 
            // panel_Small_Right_Center
            // 
            this.panel_Small_Right_Center.Location = new System.Drawing.Point(5, 292);
            this.panel_Small_Right_Center.Name = "panel_Small_Right_Center";
            this.panel_Small_Right_Center.Size = new System.Drawing.Size(270, 19);
            this.panel_Small_Right_Center.TabIndex = 29;
            // 
            // panel_Footer
            // 
            this.panel_Footer.Location = new System.Drawing.Point(185, 255);
            this.panel_Footer.Name = "panel_Footer";
            this.panel_Footer.Size = new System.Drawing.Size(90, 20);
            this.panel_Footer.TabIndex = 28;
            // 
            // panel_Report_Footer
            // 
            this.panel_Report_Footer.Location = new System.Drawing.Point(95, 255);
            this.panel_Report_Footer.Name = "panel_Report_Footer";
            this.panel_Report_Footer.Size = new System.Drawing.Size(90, 20);
            this.panel_Report_Footer.TabIndex = 27;
            // 
            // panel_Small_Left_Bottom
            // 
            this.panel_Small_Left_Bottom.Location = new System.Drawing.Point(5, 230);
            this.panel_Small_Left_Bottom.Name = "panel_Small_Left_Bottom";
            this.panel_Small_Left_Bottom.Size = new System.Drawing.Size(90, 20);
            this.panel_Small_Left_Bottom.TabIndex = 29;
            // 
            // panel_Group2
            // 
            this.panel_Group2.Location = new System.Drawing.Point(5, 110);
            this.panel_Group2.Name = "panel_Group2";
            this.panel_Group2.Size = new System.Drawing.Size(270, 30);
            this.panel_Group2.TabIndex = 15;
            // 
            // panel_Report_SubCaption
            // 
            this.panel_Report_SubCaption.Location = new System.Drawing.Point(5, 45);
            this.panel_Report_SubCaption.Name = ResourceStrings.LookupString(30956);
            this.panel_Report_SubCaption.Size = new System.Drawing.Size(260, 27);
            this.panel_Report_SubCaption.TabIndex = 17;
            // 
            // panel_Small_Middle_Bottom
            // 
            this.panel_Small_Middle_Bottom.Location = new System.Drawing.Point(95, 230);
            this.panel_Small_Middle_Bottom.Name = "panel_Small_Middle_Bottom";
            this.panel_Small_Middle_Bottom.Size = new System.Drawing.Size(90, 20);
            this.panel_Small_Middle_Bottom.TabIndex = 30;
            // 
            // panel_PageFooter
            // 
            this.panel_PageFooter.Location = new System.Drawing.Point(5, 255);
            this.panel_PageFooter.Name = "panel_PageFooter";
            this.panel_PageFooter.Size = new System.Drawing.Size(90, 20);
            this.panel_PageFooter.TabIndex = 26;
            // 
            // panel_Small_Middle_Center
            // 
            this.panel_Small_Middle_Center.Controls.Add(this.panel_Report_SubCaption);
            this.panel_Small_Middle_Center.Controls.Add(this.panel_Report_Caption);
            this.panel_Small_Middle_Center.Location = new System.Drawing.Point(5, 5);
            this.panel_Small_Middle_Center.Name = "panel_Small_Middle_Center";
            this.panel_Small_Middle_Center.Size = new System.Drawing.Size(270, 77);
            this.panel_Small_Middle_Center.TabIndex = 16;
            // 
            // panel_Data_Caption_WithoutBorder
            // 
            this.panel_Data_Caption_WithoutBorder.Location = new System.Drawing.Point(5, 86);
            this.panel_Data_Caption_WithoutBorder.Name = "panel_Data_Caption_WithoutBorder";
            this.panel_Data_Caption_WithoutBorder.Size = new System.Drawing.Size(90, 20);
            this.panel_Data_Caption_WithoutBorder.TabIndex = 26;
            // 
            // panel_Data_Caption2
            // 
            this.panel_Data_Caption2.Location = new System.Drawing.Point(95, 86);
            this.panel_Data_Caption2.Name = ResourceStrings.LookupString(31136);
            this.panel_Data_Caption2.Size = new System.Drawing.Size(90, 20);
            this.panel_Data_Caption2.TabIndex = 27;
            // 
            // panel_Data_Caption3
            // 
            this.panel_Data_Caption3.Location = new System.Drawing.Point(185, 86);
            this.panel_Data_Caption3.Name = ResourceStrings.LookupString(31156);
            this.panel_Data_Caption3.Size = new System.Drawing.Size(90, 20);
            this.panel_Data_Caption3.TabIndex = 28;
            // 
            // panel_Report_Caption
            // 
            this.panel_Report_Caption.Location = new System.Drawing.Point(5, 5);
            this.panel_Report_Caption.Name = ResourceStrings.LookupString(31210);
            this.panel_Report_Caption.Size = new System.Drawing.Size(260, 37);
            this.panel_Report_Caption.TabIndex = 16;
            // 
            // panel_EvenRow6
            // 
            this.panel_EvenRow6.Location = new System.Drawing.Point(185, 205);
            this.panel_EvenRow6.Name = ResourceStrings.LookupString(31258);
            this.panel_EvenRow6.Size = new System.Drawing.Size(90, 20);
            this.panel_EvenRow6.TabIndex = 25;
            // 
            // panel_EvenRow3
            // 
            this.panel_EvenRow3.Location = new System.Drawing.Point(185, 165);
            this.panel_EvenRow3.Name = ResourceStrings.LookupString(31246);
            this.panel_EvenRow3.Size = new System.Drawing.Size(90, 20);
            this.panel_EvenRow3.TabIndex = 19;
            // 
            // panel_Data6
            // 
            this.panel_Data6.Location = new System.Drawing.Point(185, 185);
            this.panel_Data6.Name = ResourceStrings.LookupString(31234);
            this.panel_Data6.Size = new System.Drawing.Size(90, 20);
            this.panel_Data6.TabIndex = 21;
            // 
            // panel_Data3
            // 
            this.panel_Data3.Location = new System.Drawing.Point(185, 145);
            this.panel_Data3.Name = ResourceStrings.LookupString(31290);
            this.panel_Data3.Size = new System.Drawing.Size(90, 20);
            this.panel_Data3.TabIndex = 16;
            // 
            // panel_EvenRow5
            // 
            this.panel_EvenRow5.Location = new System.Drawing.Point(95, 205);
            this.panel_EvenRow5.Name = ResourceStrings.LookupString(31282);
            this.panel_EvenRow5.Size = new System.Drawing.Size(90, 20);
            this.panel_EvenRow5.TabIndex = 24;
            // 
            // panel_EvenRow2
            // 
            this.panel_EvenRow2.Location = new System.Drawing.Point(95, 165);
            this.panel_EvenRow2.Name = ResourceStrings.LookupString(31270);
            this.panel_EvenRow2.Size = new System.Drawing.Size(90, 20);
            this.panel_EvenRow2.TabIndex = 18;
            // 
            // panel_Data5
            // 
            this.panel_Data5.Location = new System.Drawing.Point(95, 185);
            this.panel_Data5.Name = ResourceStrings.LookupString(31435);
            this.panel_Data5.Size = new System.Drawing.Size(90, 20);
            this.panel_Data5.TabIndex = 22;
            // 
            // panel_Data2
            // 
            this.panel_Data2.Location = new System.Drawing.Point(95, 145);
            this.panel_Data2.Name = ResourceStrings.LookupString(31427);
            this.panel_Data2.Size = new System.Drawing.Size(90, 20);
            this.panel_Data2.TabIndex = 16;
            // 
            // panel_EvenRow4
            // 
            this.panel_EvenRow4.Location = new System.Drawing.Point(5, 205);
            this.panel_EvenRow4.Name = ResourceStrings.LookupString(31483);
            this.panel_EvenRow4.Size = new System.Drawing.Size(90, 20);
            this.panel_EvenRow4.TabIndex = 23;
            // 
            // panel_EvenRow
            // 
            this.panel_EvenRow.Location = new System.Drawing.Point(5, 165);
            this.panel_EvenRow.Name = ResourceStrings.LookupString(31399);
            this.panel_EvenRow.Size = new System.Drawing.Size(90, 20);
            this.panel_EvenRow.TabIndex = 17;
            // 
            // panel_Data4
            // 
            this.panel_Data4.Location = new System.Drawing.Point(5, 185);
            this.panel_Data4.Name = ResourceStrings.LookupString(31451);
            this.panel_Data4.Size = new System.Drawing.Size(90, 20);
            this.panel_Data4.TabIndex = 20;
            // 
            // panel_Data
            // 
            this.panel_Data.Location = new System.Drawing.Point(5, 145);
            this.panel_Data.Name = ResourceStrings.LookupString(31443);
            this.panel_Data.Size = new System.Drawing.Size(90, 20);
            this.panel_Data.TabIndex = 15;
            // 
            // simpleButton_Clone
            // 
            this.simpleButton_Clone.Appearance.BackColor = System.Drawing.Color.White;
            this.simpleButton_Clone.Appearance.BackColor2 = System.Drawing.Color.White;
            this.simpleButton_Clone.Appearance.Options.UseBackColor = true;
            this.simpleButton_Clone.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButton_Clone.Enabled = false;
            this.simpleButton_Clone.ImageOptions.ImageIndex = 0;
            this.simpleButton_Clone.ImageOptions.ImageList = this.imageCollection1;
            this.simpleButton_Clone.Location = new System.Drawing.Point(246, 0);
            this.simpleButton_Clone.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton_Clone.Name = "simpleButton_Clone";
            this.simpleButton_Clone.Size = new System.Drawing.Size(44, 44);
            toolTipItem1.Text = "Default";
            superToolTip1.Items.Add(toolTipItem1);
            this.simpleButton_Clone.SuperTip = superToolTip1;
            this.simpleButton_Clone.TabIndex = 5;
            this.simpleButton_Clone.Visible = false;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(38, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Capture.JPG");
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.CloseButtonAffectAllTabs = false;
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection2;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_Delete,
            this.barButtonItem_Clone,
            this.barEditItem_nameOfStyle,
            this.barEditItem_nameOfStyle_ForSub,
            this.barButtonItem1});
            this.barManager1.MaxItemId = 6;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorPickEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemColorPickEdit2});
            this.barManager1.ShowFullMenusAfterDelay = false;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem_nameOfStyle, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem_nameOfStyle_ForSub),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Clone, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barButtonItem_Clone
            // 
            this.barButtonItem_Clone.Hint = "Delete this style.";
            this.barButtonItem_Clone.Id = 1;
            this.barButtonItem_Clone.ImageOptions.ImageIndex = 2;
            this.barButtonItem_Clone.Name = "barButtonItem_Clone";
            this.barButtonItem_Clone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Clone_ItemClick);
            // 
            // barButtonItem_Delete
            // 
            this.barButtonItem_Delete.Hint = "Default";
            this.barButtonItem_Delete.Id = 0;
            this.barButtonItem_Delete.ImageOptions.ImageIndex = 1;
            this.barButtonItem_Delete.Name = "barButtonItem_Delete";
            this.barButtonItem_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Delete_ItemClick);
            // 
            // barEditItem_nameOfStyle
            // 
            this.barEditItem_nameOfStyle.Edit = this.repositoryItemColorPickEdit1;
            this.barEditItem_nameOfStyle.Hint = "Header color of the report";
            this.barEditItem_nameOfStyle.Id = 2;
            this.barEditItem_nameOfStyle.Name = "barEditItem_nameOfStyle";
            this.barEditItem_nameOfStyle.EditValueChanged += new System.EventHandler(this.colorPalette);
            // 
            // repositoryItemColorPickEdit1
            // 
            this.repositoryItemColorPickEdit1.AutoHeight = false;
            this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
            this.repositoryItemColorPickEdit1.ShowSystemColors = false;
            // 
            // barEditItem_nameOfStyle_ForSub
            // 
            this.barEditItem_nameOfStyle_ForSub.Edit = this.repositoryItemColorPickEdit2;
            this.barEditItem_nameOfStyle_ForSub.Hint = "Sub Color";
            this.barEditItem_nameOfStyle_ForSub.Id = 4;
            this.barEditItem_nameOfStyle_ForSub.Name = "barEditItem_nameOfStyle_ForSub";
            this.barEditItem_nameOfStyle_ForSub.EditValueChanged += new System.EventHandler(this.colorPalette);
            // 
            // repositoryItemColorPickEdit2
            // 
            this.repositoryItemColorPickEdit2.AutoHeight = false;
            this.repositoryItemColorPickEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorPickEdit2.Name = "repositoryItemColorPickEdit2";
            this.repositoryItemColorPickEdit2.ShowSystemColors = false;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Hint = "Default";
            this.barButtonItem1.Id = 5;
            this.barButtonItem1.ImageOptions.ImageIndex = 3;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.barManager1;
            this.barDockControl1.Size = new System.Drawing.Size(290, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 337);
            this.barDockControl2.Manager = this.barManager1;
            this.barDockControl2.Size = new System.Drawing.Size(290, 24);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Manager = this.barManager1;
            this.barDockControl3.Size = new System.Drawing.Size(0, 337);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(290, 0);
            this.barDockControl4.Manager = this.barManager1;
            this.barDockControl4.Size = new System.Drawing.Size(0, 337);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "disk.png");
            this.imageCollection2.Images.SetKeyName(1, "Erase.png");
            this.imageCollection2.Images.SetKeyName(2, "sel.JPG");
            this.imageCollection2.Images.SetKeyName(3, "delete.png");
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // UCStylePainter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.simpleButton_Clone);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "UCStylePainter";
            this.Size = new System.Drawing.Size(290, 361);
            this.Enter += new System.EventHandler(this.UCStylePainter_Enter);
            this.Leave += new System.EventHandler(this.UCStylePainter_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel_Small_Middle_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Fields (45)


        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root of the preview; AttachHandlers starts here, and colorPalette refreshes it.
        /// </summary>
        private PanelControl panel1;
        private System.Windows.Forms.Panel panel_Small_Right_Bottom;
        private System.Windows.Forms.Panel panel_Small_Right_Center;
        private System.Windows.Forms.Panel panel_Footer;
        private System.Windows.Forms.Panel panel_Report_Footer;
        private System.Windows.Forms.Panel panel_Small_Left_Bottom;
        private System.Windows.Forms.Panel panel_Group2;
        private System.Windows.Forms.Panel panel_Report_SubCaption;
        private System.Windows.Forms.Panel panel_Small_Middle_Bottom;
        private System.Windows.Forms.Panel panel_PageFooter;
        private System.Windows.Forms.Panel panel_Small_Middle_Center;
        private System.Windows.Forms.Panel panel_Data_Caption_WithoutBorder;
        private System.Windows.Forms.Panel panel_Data_Caption2;
        private System.Windows.Forms.Panel panel_Data_Caption3;
        private System.Windows.Forms.Panel panel_Report_Caption;
        private System.Windows.Forms.Panel panel_Data;
        private System.Windows.Forms.Panel panel_Data2;
        private System.Windows.Forms.Panel panel_Data3;
        private System.Windows.Forms.Panel panel_Data4;
        private System.Windows.Forms.Panel panel_Data5;
        private System.Windows.Forms.Panel panel_Data6;
        private System.Windows.Forms.Panel panel_EvenRow;
        private System.Windows.Forms.Panel panel_EvenRow2;
        private System.Windows.Forms.Panel panel_EvenRow3;
        private System.Windows.Forms.Panel panel_EvenRow4;
        private System.Windows.Forms.Panel panel_EvenRow5;
        private System.Windows.Forms.Panel panel_EvenRow6;
        /// <summary>
        /// The designer creates it disabled and hidden; Selected toggles only its visibility.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton_Clone;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Hidden for base styles; its click asks for confirmation and then raises OnDelete.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Clone;
        /// <summary>
        /// Hidden for base styles; its click runs the double-click handler.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Delete;
        /// <summary>
        /// Edits the main color, loaded from GetMainColor and written back through SetMainColor.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditItem_nameOfStyle;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorPickEdit1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        /// <summary>
        /// Edits the sub color, loaded from GetSubColor and written back through SetSubColor.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditItem_nameOfStyle_ForSub;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorPickEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        /// <summary>
        /// Stays visible for base styles; its click raises OnClone.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;

        #endregion Fields
    }
}
