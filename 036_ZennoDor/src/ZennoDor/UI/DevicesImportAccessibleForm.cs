/*
 * Shows a checkable tree of servers and their devices and hands the checked device ids to the
 * owning ElementsForm for an Accessible-mode import. The constructor stores the server-to-device
 * map, and Load builds the tree from it. Each check change re-enables or disables the accept
 * button. Clicking it either starts the owner's import worker and keeps the form open to show
 * progress through SetProgress, or closes the form when nothing is checked. Closing is refused
 * while ThreadWorking is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.UI.Modules;
using GarraTix;

namespace ZennoDor.UI
{
    public partial class DevicesImportAccessibleForm : CustomImportForm
    {
        /// <summary>
        /// Outer key is the server name shown on a root node; the inner map goes from device id to
        /// notification text, where null means the device has no notification.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, string>> serverDevicesDictionary;

        private System.ComponentModel.IContainer components;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonClear;
        private ProgressBarControl progressBarImport;
        private TreeList treeListSelectedObjects;
        private TreeListColumn clmnName;
        private TreeListColumn clmnNotification;

        /// <summary>
        /// Passing true to Obsolete makes any call from code a compile error, so callers must use
        /// the constructor that supplies the data.
        /// </summary>
        [System.Obsolete("Use constructor with parameters", true)]
        public DevicesImportAccessibleForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ParentNode is kept here so that the click handler can pass it on to RunImportWorker.
        /// </summary>
        public DevicesImportAccessibleForm(TreeListNode parentNode, 
            Dictionary<string, Dictionary<int, string>> serverDevicesDictionary)
        {
            InitializeComponent();

            ParentNode = parentNode;
            this.serverDevicesDictionary = serverDevicesDictionary;
        }

        private void XtraIdentificatorsForm_Load(object sender, EventArgs e)
        {
            FillDevicesTree();
        }

        /// <summary>
        /// Server nodes are added checked. A device with a notification starts unchecked and shows
        /// the text, and a device without one starts checked. For example, server "A" with {1:
        /// null, 2: "msg"} gives device 1 checked and device 2 unchecked beside "msg". The filter
        /// mode is Standard only while nodes are added and is then set back to the saved mode.
        /// </summary>
        private void FillDevicesTree()
        {
            treeListSelectedObjects.BeginUpdate();

            FilterMode currentFilterMode = treeListSelectedObjects.OptionsFilter.FilterMode;

            treeListSelectedObjects.OptionsFilter.FilterMode = FilterMode.Standard;

            foreach (var serverDevicesPair in serverDevicesDictionary)
            {
                TreeListNode serverNode = treeListSelectedObjects.AppendNode(null, 
                    -1, CheckState.Checked);
                serverNode.SetValue(clmnName, serverDevicesPair.Key);
                TreeListNode deviceNode;
                foreach (var devicePair in serverDevicesPair.Value)
                {
                    deviceNode = treeListSelectedObjects.AppendNode(null, serverNode);
                    deviceNode.SetValue(clmnName, devicePair.Key);
                    if (devicePair.Value != null)
                    {
                        deviceNode.SetValue(clmnNotification, devicePair.Value);
                        deviceNode.Checked = false;
                    }
                    else
                    {
                        deviceNode.Checked = true;
                    }
                    // The id stored in Tag is what the click handler casts back to int.
                    deviceNode.Tag = devicePair.Key;
                }
            }
            treeListSelectedObjects.OptionsFilter.FilterMode = currentFilterMode;
            treeListSelectedObjects.EndUpdate();
        }

        /// <summary>
        /// Only second-level device nodes are counted, so a checked server node with no checked
        /// devices leaves the button disabled.
        /// </summary>
        private void treeListSelectedObjects_AfterCheckNode(object sender, NodeEventArgs e)
        {
            int selectedCount = 0;
            foreach (TreeListNode serverNode in treeListSelectedObjects.Nodes)
            {
                foreach (TreeListNode deviceNode in serverNode.Nodes)
                {
                    if (deviceNode.Checked)
                    {
                        selectedCount++;
                    }
                }
            }
            simpleButtonClear.Enabled = selectedCount > 0;
        }

        // The header is drawn by the tree itself, as in 035's twin of this form.
        private void treeListSelectedObjects_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }

        /// <summary>
        /// Wired to the button named simpleButtonClear, which is also the form's AcceptButton. When
        /// at least one id is collected, the tree and button are locked and the form stays open for
        /// the import; otherwise the form just closes. Owner must be an ElementsForm or the cast
        /// throws.
        /// </summary>
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            List<int> checkedDevicePelrimex = new List<int>();
            foreach (TreeListNode serverNode in treeListSelectedObjects.Nodes)
            {
                foreach (TreeListNode deviceNode in serverNode.Nodes)
                {
                    if (deviceNode.Checked)
                        checkedDevicePelrimex.Add((int)deviceNode.Tag);
                }
            }

            if (checkedDevicePelrimex.Count > 0)
            {
                treeListSelectedObjects.Enabled = false;
                progressBarImport.Visible = true;
                simpleButtonClear.Enabled = false;
                ((ElementsForm)Owner).RunImportWorker(this, ImportMode.Accessible,
                    checkedDevicePelrimex, null, ParentNode, true, false);
                return;
            }

            Close();
        }

        /// <summary>
        /// Each closing attempt asks the owner to cancel the import, even when the close then goes
        /// ahead.
        /// </summary>
        private void XtraIdentificatorsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = ThreadWorking;
            ((ElementsForm)Owner).CancelImport();
        }
        internal override void SetProgress(int progress)
        {
            progressBarImport.Position = progress;
            // Update repaints the bar at once rather than waiting for the next paint message.
            progressBarImport.Update();
        }
        private void XtraIdentificatorsForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// With an empty find box the tree's own filtering applies. Otherwise a node's visibility
        /// follows the default match, and each match has its branch expanded so that it can be
        /// seen.
        /// </summary>
        private void treeListSelectedObjects_FilterNode(object sender, FilterNodeEventArgs e)
        {
            var findTextFilter = string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText);
            if (findTextFilter)
            {
                return;
            }

            e.Handled = true;
            e.Node.Visible = e.IsFitDefaultFilter;

            if (e.IsFitDefaultFilter)
            {
                OpenParent(e.Node);
            }
        }

        /// <summary>
        /// The loop starts with the node itself, so a matching node is expanded too, and it walks
        /// up to the root.
        /// </summary>
        private static void OpenParent(TreeListNode node)
        {
            var parent = node;
            while (parent != null)
            {
                if (!parent.Expanded)
                {
                    parent.Expanded = true;
                }
                parent = parent.ParentNode;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Recursive checking ties server and device check states together, and the find panel is
        /// always shown and filters 100 ms after typing stops.
        /// </summary>
        private void InitializeComponent()
        {
            simpleButtonCancel = new SimpleButton();
            simpleButtonClear = new SimpleButton();
            progressBarImport = new ProgressBarControl();
            treeListSelectedObjects = new TreeList();
            clmnName = new TreeListColumn();
            clmnNotification = new TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)progressBarImport.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)treeListSelectedObjects).BeginInit();
            SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonCancel.DialogResult = DialogResult.Cancel;
            simpleButtonCancel.Location = new System.Drawing.Point(305, 234);
            simpleButtonCancel.Margin = new Padding(0);
            simpleButtonCancel.Name = ResourceStrings.DecryptString("", 59619);
            simpleButtonCancel.Size = new System.Drawing.Size(80, 23);
            simpleButtonCancel.TabIndex = 3;
            simpleButtonCancel.Text = ResourceStrings.DecryptString("", 62372);
            // 
            // simpleButtonClear
            // 
            simpleButtonClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonClear.Location = new System.Drawing.Point(221, 234);
            simpleButtonClear.Margin = new Padding(0, 0, 4, 0);
            simpleButtonClear.Name = ResourceStrings.DecryptString("", 60688);
            simpleButtonClear.Size = new System.Drawing.Size(80, 23);
            simpleButtonClear.TabIndex = 2;
            simpleButtonClear.Text = ResourceStrings.DecryptString("", 59536);
            simpleButtonClear.Click += new EventHandler(simpleButtonOk_Click);
            // 
            // progressBarImport
            // 
            progressBarImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            progressBarImport.Location = new System.Drawing.Point(9, 207);
            progressBarImport.Margin = new Padding(0, 0, 0, 9);
            progressBarImport.Name = ResourceStrings.DecryptString("", 63095);
            progressBarImport.Properties.ShowTitle = true;
            progressBarImport.Size = new System.Drawing.Size(376, 18);
            progressBarImport.TabIndex = 1;
            progressBarImport.Visible = false;
            // 
            // treeListSelectedObjects
            // 
            treeListSelectedObjects.AllowDrop = true;
            treeListSelectedObjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeListSelectedObjects.Columns.AddRange(new TreeListColumn[] { clmnName, clmnNotification });
            treeListSelectedObjects.Location = new System.Drawing.Point(9, 9);
            treeListSelectedObjects.Margin = new Padding(0, 0, 0, 4);
            treeListSelectedObjects.Name = ResourceStrings.DecryptString("", 61629);
            treeListSelectedObjects.OptionsBehavior.AllowRecursiveNodeChecking = true;
            treeListSelectedObjects.OptionsBehavior.Editable = false;
            treeListSelectedObjects.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
            treeListSelectedObjects.OptionsFilter.FilterMode = FilterMode.ParentBranch;
            treeListSelectedObjects.OptionsFind.AlwaysVisible = true;
            treeListSelectedObjects.OptionsFind.FindDelay = 100;
            treeListSelectedObjects.OptionsFind.ShowClearButton = false;
            treeListSelectedObjects.OptionsFind.ShowCloseButton = false;
            treeListSelectedObjects.OptionsFind.ShowFindButton = false;
            treeListSelectedObjects.OptionsMenu.EnableColumnMenu = false;
            treeListSelectedObjects.OptionsMenu.EnableFooterMenu = false;
            treeListSelectedObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeListSelectedObjects.OptionsSelection.MultiSelect = true;
            treeListSelectedObjects.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
            treeListSelectedObjects.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            treeListSelectedObjects.OptionsView.ShowColumns = false;
            treeListSelectedObjects.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            treeListSelectedObjects.OptionsView.ShowHorzLines = false;
            treeListSelectedObjects.OptionsView.ShowIndicator = false;
            treeListSelectedObjects.OptionsView.ShowVertLines = false;
            treeListSelectedObjects.Size = new System.Drawing.Size(376, 194);
            treeListSelectedObjects.TabIndex = 0;
            treeListSelectedObjects.FilterNode += new FilterNodeEventHandler(treeListSelectedObjects_FilterNode);
            treeListSelectedObjects.AfterCheckNode += new NodeEventHandler(treeListSelectedObjects_AfterCheckNode);
            treeListSelectedObjects.CustomDrawColumnHeader += new CustomDrawColumnHeaderEventHandler(treeListSelectedObjects_CustomDrawColumnHeader);
            // 
            // clmnName
            // 
            clmnName.Caption = ResourceStrings.DecryptString("", 59961);
            clmnName.FieldName = ResourceStrings.DecryptString("", 63596);
            clmnName.MinWidth = 32;
            clmnName.Name = ResourceStrings.DecryptString("", 61902);
            clmnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            clmnName.SortOrder = SortOrder.Ascending;
            clmnName.Visible = true;
            clmnName.VisibleIndex = 0;
            clmnName.Width = 91;
            // 
            // clmnNotification
            // 
            clmnNotification.AppearanceCell.Options.UseTextOptions = true;
            clmnNotification.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            clmnNotification.Caption = ResourceStrings.DecryptString("", 62592);
            clmnNotification.FieldName = ResourceStrings.DecryptString("", 62592);
            clmnNotification.Name = ResourceStrings.DecryptString("", 59981);
            clmnNotification.Visible = true;
            clmnNotification.VisibleIndex = 1;
            // 
            // DevicesImportAccessibleForm
            // 
            AcceptButton = simpleButtonClear;
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(394, 266);
            Controls.Add(simpleButtonCancel);
            Controls.Add(simpleButtonClear);
            Controls.Add(progressBarImport);
            Controls.Add(treeListSelectedObjects);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceStrings.DecryptString("", 62966);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = ResourceStrings.DecryptString("", 57945);
            FormClosing += new FormClosingEventHandler(XtraIdentificatorsForm_FormClosing);
            Load += new EventHandler(XtraIdentificatorsForm_Load);
            Shown += new EventHandler(XtraIdentificatorsForm_Shown);
            ((System.ComponentModel.ISupportInitialize)progressBarImport.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)treeListSelectedObjects).EndInit();
            ResumeLayout(false);
        }
    }
}
