/*
 * Builds a module panel with a tab group of four memo editors bound through bs on top and a
 * two-column details list view below. Description and summary share the first tab, while the other
 * two tabs hold one memo each. The layout is built in the constructor, and at Load, outside design
 * mode, the lookup dictionary is passed to the list view.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace AutoGRAPHMonitor.UI
{
    public class ModIndSheet : ModuleControl
    {
        // 初始化方法
        public ModIndSheet()
        {
            InitializeComponent();
        }

        private void GetControlSettings1(object sender, ControlSettingsEventArgs e)
        {
        }

        private void SetControlSettings1(object sender, ControlSettingsEventArgs e)
        {
        }

        /// <summary>
        /// 加载数据并绑定到视图。
        /// </summary>
        private void ModIndSheet_Load(object sender, EventArgs e)
        {
            // 非设计模式下的真实加载逻辑
            if (DesignMode)
                return;

            // LookUpItems is read only here, so it must be set before the Load event for the list
            // view to get it.
            listview.AddActionLookupItem(LookUpItems);
        }

        internal Dictionary<string, LookUpEditItem[]> LookUpItems;

        #region Designer generated code

// 清理资源
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps disposal from
            // throwing.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

/// <summary>
/// 初始化组件
/// </summary>
#pragma warning disable CA1506
        private void InitializeComponent()
        {
            layoutControl = new LayoutControl();
            listview = new System.Windows.Forms.ListView();
            cnote = new System.Windows.Forms.ColumnHeader();
            ckey = new System.Windows.Forms.ColumnHeader();
            descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            summaryMemo = new DevExpress.XtraEditors.MemoEdit();
            overviewMemo = new DevExpress.XtraEditors.MemoEdit();
            notesMemo = new DevExpress.XtraEditors.MemoEdit();
            rootGroup = new LayoutControlGroup();
            notesItem = new LayoutControlItem();
            notesGroup = new LayoutControlGroup();
            overviewItem = new LayoutControlItem();
            keyGroup = new LayoutControlGroup();
            listviewItem = new LayoutControlItem();
            tabbedGroup = new TabbedControlGroup();
            basicGroup = new LayoutControlGroup();
            summaryItem = new LayoutControlItem();
            descriptionItem = new LayoutControlItem();
            overviewGroup = new LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)descriptionMemo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)summaryMemo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)overviewMemo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)notesMemo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rootGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)keyGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listviewItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabbedGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)basicGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)summaryItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)overviewGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)overviewItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)notesGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)notesItem).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(listview);
            layoutControl.Controls.Add(descriptionMemo);
            layoutControl.Controls.Add(summaryMemo);
            layoutControl.Controls.Add(overviewMemo);
            layoutControl.Controls.Add(notesMemo);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "xtraLayoutControl1";
            layoutControl.Root = rootGroup;
            layoutControl.Size = new System.Drawing.Size(606, 632);
            layoutControl.TabIndex = 0;
            layoutControl.Text = "xtraLayoutControl1";
            // 
            // listview
            // 
            listview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            listview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { cnote, ckey });
            listview.FullRowSelect = true;
            listview.HideSelection = false;
            listview.Location = new System.Drawing.Point(5, 429);
            listview.Name = StringDecoder.Lookup(17958);
            listview.Size = new System.Drawing.Size(596, 198);
            listview.TabIndex = 39;
            listview.UseCompatibleStateImageBehavior = false;
            listview.View = System.Windows.Forms.View.Details;
            // 
            // cnote
            // 
            cnote.Text = StringDecoder.Lookup(17691);
            cnote.Width = 180;
            // 
            // ckey
            // 
            ckey.Text = StringDecoder.Lookup(17694);
            ckey.Width = 198;
            // 
            // descriptionMemo
            // 
            descriptionMemo.DataBindings.Add(new System.Windows.Forms.Binding(StringDecoder.Lookup(18268), bs, StringDecoder.Lookup(17674), true));
            descriptionMemo.Location = new System.Drawing.Point(11, 50);
            descriptionMemo.Name = StringDecoder.Lookup(17996);
            descriptionMemo.Size = new System.Drawing.Size(584, 153);
            descriptionMemo.StyleController = layoutControl;
            descriptionMemo.TabIndex = 8;
            // 
            // summaryMemo
            // 
            summaryMemo.DataBindings.Add(new System.Windows.Forms.Binding(StringDecoder.Lookup(18268), bs, StringDecoder.Lookup(17989), true));
            summaryMemo.Location = new System.Drawing.Point(11, 223);
            summaryMemo.Name = StringDecoder.Lookup(18103);
            summaryMemo.Size = new System.Drawing.Size(584, 169);
            summaryMemo.StyleController = layoutControl;
            summaryMemo.TabIndex = 7;
            // 
            // overviewMemo
            // 
            overviewMemo.DataBindings.Add(new System.Windows.Forms.Binding(StringDecoder.Lookup(18268), bs, StringDecoder.Lookup(18250), true));
            overviewMemo.Location = new System.Drawing.Point(11, 34);
            overviewMemo.Name = StringDecoder.Lookup(18363);
            overviewMemo.Size = new System.Drawing.Size(584, 358);
            overviewMemo.StyleController = layoutControl;
            overviewMemo.TabIndex = 6;
            overviewMemo.Visible = false;
            // 
            // notesMemo
            // 
            notesMemo.DataBindings.Add(new System.Windows.Forms.Binding(StringDecoder.Lookup(18268), bs, StringDecoder.Lookup(18048), true));
            notesMemo.Location = new System.Drawing.Point(11, 34);
            notesMemo.Name = StringDecoder.Lookup(18162);
            notesMemo.Size = new System.Drawing.Size(584, 358);
            notesMemo.StyleController = layoutControl;
            notesMemo.TabIndex = 4;
            notesMemo.Visible = false;
            // 
            // rootGroup
            // 
            rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            rootGroup.GroupBordersVisible = false;
            rootGroup.Items.AddRange(new BaseLayoutItem[] { keyGroup, tabbedGroup });
            rootGroup.Name = StringDecoder.Lookup(18409);
            rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootGroup.Size = new System.Drawing.Size(606, 632);
            rootGroup.TextVisible = false;
            // 
            // notesItem
            // 
            notesItem.Control = notesMemo;
            notesItem.Location = new System.Drawing.Point(0, 0);
            notesItem.MinSize = new System.Drawing.Size(152, 36);
            notesItem.Name = "layoutControlItem1";
            notesItem.Size = new System.Drawing.Size(588, 362);
            notesItem.SizeConstraintsType = SizeConstraintsType.Custom;
            notesItem.TextLocation = DevExpress.Utils.Locations.Top;
            notesItem.TextSize = new System.Drawing.Size(0, 0);
            notesItem.TextVisible = false;
            // 
            // notesGroup
            // 
            notesGroup.Items.AddRange(new BaseLayoutItem[] { notesItem });
            notesGroup.Location = new System.Drawing.Point(0, 0);
            notesGroup.Name = "layoutControlGroup3";
            notesGroup.Size = new System.Drawing.Size(588, 362);
            notesGroup.Text = "笔记";
            // 
            // overviewItem
            // 
            overviewItem.Control = overviewMemo;
            overviewItem.Location = new System.Drawing.Point(0, 0);
            overviewItem.MinSize = new System.Drawing.Size(152, 36);
            overviewItem.Name = "layoutControlItem2";
            overviewItem.Size = new System.Drawing.Size(588, 362);
            overviewItem.SizeConstraintsType = SizeConstraintsType.Custom;
            overviewItem.TextLocation = DevExpress.Utils.Locations.Top;
            overviewItem.TextSize = new System.Drawing.Size(0, 0);
            overviewItem.TextVisible = false;
            // 
            // keyGroup
            // 
            keyGroup.Items.AddRange(new BaseLayoutItem[] { listviewItem });
            keyGroup.Location = new System.Drawing.Point(0, 403);
            keyGroup.Name = "layoutControlGroup2";
            keyGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            keyGroup.Size = new System.Drawing.Size(606, 229);
            keyGroup.Text = "key";
            // 
            // listviewItem
            // 
            listviewItem.Control = listview;
            listviewItem.Location = new System.Drawing.Point(0, 0);
            listviewItem.Name = "layoutControlItem9";
            listviewItem.Size = new System.Drawing.Size(600, 202);
            listviewItem.TextSize = new System.Drawing.Size(0, 0);
            listviewItem.TextVisible = false;
            // 
            // tabbedGroup
            // 
            tabbedGroup.Location = new System.Drawing.Point(0, 0);
            tabbedGroup.Name = "layoutControlGroup7";
            tabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            tabbedGroup.SelectedTabPage = basicGroup;
            tabbedGroup.Size = new System.Drawing.Size(606, 403);
            tabbedGroup.TabPages.AddRange(new BaseLayoutItem[] { basicGroup, overviewGroup, notesGroup });
            // 
            // basicGroup
            // 
            basicGroup.Items.AddRange(new BaseLayoutItem[] { summaryItem, descriptionItem });
            basicGroup.Location = new System.Drawing.Point(0, 0);
            basicGroup.Name = "layoutControlGroup8";
            basicGroup.Size = new System.Drawing.Size(588, 362);
            basicGroup.Text = "基础";
            // 
            // summaryItem
            // 
            summaryItem.Control = summaryMemo;
            summaryItem.Location = new System.Drawing.Point(0, 173);
            summaryItem.MinSize = new System.Drawing.Size(152, 36);
            summaryItem.Name = "layoutControlItem6";
            summaryItem.Size = new System.Drawing.Size(588, 189);
            summaryItem.SizeConstraintsType = SizeConstraintsType.Custom;
            summaryItem.Text = "summary";
            summaryItem.TextLocation = DevExpress.Utils.Locations.Top;
            summaryItem.TextSize = new System.Drawing.Size(40, 13);
            // 
            // descriptionItem
            // 
            descriptionItem.Control = descriptionMemo;
            descriptionItem.Location = new System.Drawing.Point(0, 0);
            descriptionItem.MinSize = new System.Drawing.Size(152, 36);
            descriptionItem.Name = "layoutControlItem7";
            descriptionItem.Size = new System.Drawing.Size(588, 173);
            descriptionItem.SizeConstraintsType = SizeConstraintsType.Custom;
            descriptionItem.Text = "description";
            descriptionItem.TextLocation = DevExpress.Utils.Locations.Top;
            descriptionItem.TextSize = new System.Drawing.Size(40, 13);
            // 
            // overviewGroup
            // 
            overviewGroup.Items.AddRange(new BaseLayoutItem[] { overviewItem });
            overviewGroup.Location = new System.Drawing.Point(0, 0);
            overviewGroup.Name = "layoutControlGroup6";
            overviewGroup.Size = new System.Drawing.Size(588, 362);
            overviewGroup.Text = "概览";
            // 
            // ModIndSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(layoutControl);
            Name = "ModIndSheet";
            Size = new System.Drawing.Size(606, 632);
            Text = "AutoGRAPH Monitor";
            SetControlSettings += SetControlSettings1;
            GetControlSettings += GetControlSettings1;
            Load += ModIndSheet_Load;
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)descriptionMemo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)summaryMemo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)overviewMemo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)notesMemo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)rootGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)keyGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)listviewItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabbedGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)basicGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)summaryItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)overviewGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)overviewItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)notesGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)notesItem).EndInit();
            ResumeLayout(false);
        }
#pragma warning restore CA1506

        // 声明控件
        private DevExpress.XtraEditors.MemoEdit descriptionMemo;

        private DevExpress.XtraEditors.MemoEdit summaryMemo;
        /// <summary>
        /// overviewMemo and notesMemo start hidden at the same location, and each sits on its own
        /// tab page.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit overviewMemo;
        private DevExpress.XtraEditors.MemoEdit notesMemo;
        private System.ComponentModel.IContainer components;

        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;

        private LayoutControlItem notesItem;
        private LayoutControlItem overviewItem;
        private TabbedControlGroup tabbedGroup;
        private LayoutControlGroup basicGroup;
        private LayoutControlItem summaryItem;
        private LayoutControlItem descriptionItem;
        private LayoutControlGroup overviewGroup;
        private LayoutControlGroup notesGroup;
        private LayoutControlGroup keyGroup;
        private System.Windows.Forms.ListView listview;
        private System.Windows.Forms.ColumnHeader cnote;
        private System.Windows.Forms.ColumnHeader ckey;
        private LayoutControlItem listviewItem;
        #endregion
    }
}
