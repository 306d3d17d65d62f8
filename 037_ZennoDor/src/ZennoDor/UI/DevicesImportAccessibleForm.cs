/*
 * Shows a checkable tree of vendors and their devices from a dictionary, then hands the checked
 * device ids to the owning ElementsForm to import. FillTree builds the tree on Load. Each check
 * change enables Import only while some device is checked. Import locks the tree and shows a
 * progress bar that the owner drives through SetProgress. Closing is refused while ThreadWorking
 * is true, and every closing attempt calls the owner's CancelImport.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.UI.Properties;
using System.ComponentModel;
using System.Drawing;

namespace ZennoDor.UI
{
    public partial class DevicesImportAccessibleForm : CustomImportForm
    {
        /// <summary>
        /// Maps each vendor name to its devices, keyed by device id; a non-null string is shown in
        /// the second column.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, string>> serverDevices;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton importButton;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraTreeList.TreeList devicesTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn;
        /// <summary>
        /// Using this constructor is a compile error, and it leaves serverDevices and ParentNode
        /// unset.
        /// </summary>
        [System.Obsolete("Use constructor with parameters", true)]
        public DevicesImportAccessibleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ParentNode is kept so the import button can pass it on to StartImport.
        /// </summary>
        public DevicesImportAccessibleForm(TreeListNode parentNode, Dictionary<string, Dictionary<int, string>> serverDevicesDictionary)
        {
            InitializeComponent();
            ParentNode = parentNode;
            serverDevices = serverDevicesDictionary;
        }

        private void DevicesImportAccessibleForm_Load(object sender, System.EventArgs e)
        {
            FillTree();
        }

        private void FillTree()
        {
            devicesTreeList.BeginUpdate();

            // The current filter mode is restored after the nodes are added, so the designer's
            // Smart mode stays in effect for the find panel.
            var currentFilterMode = devicesTreeList.OptionsFilter.FilterMode;
            devicesTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Standard;
            foreach (var vendor in serverDevices)
            {
                var vendorNode = devicesTreeList.AppendNode(null, -1, CheckState.Checked);
                vendorNode.SetValue(nameColumn, vendor.Key);
                foreach (var device in vendor.Value)
                {
                    var deviceNode = devicesTreeList.AppendNode(null, vendorNode);
                    deviceNode.SetValue(nameColumn, device.Key);
                    // Devices without a value start checked; devices with a value start unchecked
                    // and show that value.
                    deviceNode.Checked = device.Value == null;
                    if (device.Value != null)
                    {
                        deviceNode.SetValue(valueColumn, device.Value);
                    }
                    // The int key is stored in Tag and cast back to int by the import button.
                    deviceNode.Tag = device.Key;
                }
            }
            devicesTreeList.OptionsFilter.FilterMode = currentFilterMode;
            devicesTreeList.EndUpdate();
        }

        private void devicesTreeList_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            var checkedNodesCount = 0;

            // Only second-level nodes are counted, so checking an empty vendor node leaves Import
            // disabled. For example, two vendors with three devices each and one device checked
            // gives a count of 1, which enables it.
            foreach (var vendorNode in devicesTreeList.Nodes)
            {
                foreach (TreeListNode deviceNode in ((TreeListNode) vendorNode).Nodes)
                {
                    if (deviceNode.Checked)
                    {
                        checkedNodesCount++;
                    }
                }
            }

            importButton.Enabled = checkedNodesCount > 0;
        }

        private void importButton_Click(object sender, System.EventArgs e)
        {
            var checkedPelrimex = new List<int>();
            foreach (var vendorNode in devicesTreeList.Nodes)
            {
                foreach (TreeListNode deviceNode in ((TreeListNode)vendorNode).Nodes)
                {
                    if (deviceNode.Checked)
                    {
                        // The cast needs an Owner that is an ElementsForm; otherwise it throws
                        // InvalidCastException.
                        checkedPelrimex.Add((int)deviceNode.Tag);
                    }
                }
            }
            if (checkedPelrimex.Count > 0)
            {
                // The tree and the button stay disabled so the selection cannot change while the
                // import runs.
                devicesTreeList.Enabled = false;
                importButton.Enabled = false;
                progressBar.Visible = true;
                ((ElementsForm)Owner).StartImport(this, ImportMode.Accessible, checkedPelrimex, null, ParentNode, true, false);
            }
            else
            {
                Close();
            }
        }

        private void DevicesImportAccessibleForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = ThreadWorking;
            ((ElementsForm)Owner).CancelImport();
        }

        internal override void SetProgress(int e)
        {
            progressBar.Position = e;
            // Update repaints the bar at once instead of waiting for the message loop.
            progressBar.Update();
        }

        private void DevicesImportAccessibleForm_Shown(object sender, System.EventArgs e)
        {
            Refresh();
        }

        private void devicesTreeList_FilterNode(object sender, DevExpress.XtraTreeList.FilterNodeEventArgs e)
        {
            // With empty or whitespace find text, the event is left unhandled and the tree's
            // default filtering applies.
            if (string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText)) return;

            e.Handled = true;
            e.Node.Visible = e.IsFitDefaultFilter;

            // A matching node is expanded along with all its ancestors, so a found device is
            // visible under its collapsed vendor.
            if (e.IsFitDefaultFilter) ExpandNodeWithParents(e.Node);
        }

        private static void ExpandNodeWithParents(TreeListNode e)
        {
            // The loop walks up the ParentNode chain to the root and skips nodes that are already
            // expanded.
            for (var node = e; node != null; node = node.ParentNode)
            {
                if (node.Expanded) continue;

                node.Expanded = true;
            }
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
        /// The name column sorts ascending by value, so vendors and devices are listed in that
        /// order regardless of dictionary order.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.importButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.devicesTreeList = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicesTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 234);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = Strings.CancelButton;
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Location = new System.Drawing.Point(221, 234);
            this.importButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(80, 23);
            this.importButton.TabIndex = 2;
            this.importButton.Text = Strings.ImportButton;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(9, 207);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(376, 18);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // devicesTreeList
            // 
            this.devicesTreeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.devicesTreeList.AllowDrop = true;
            this.devicesTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.valueColumn});
            this.devicesTreeList.Location = new System.Drawing.Point(9, 9);
            this.devicesTreeList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.devicesTreeList.Name = "devicesTreeList";
            this.devicesTreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.devicesTreeList.OptionsBehavior.Editable = false;
            this.devicesTreeList.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.devicesTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.devicesTreeList.OptionsFind.AlwaysVisible = true;
            this.devicesTreeList.OptionsFind.FindDelay = 100;
            this.devicesTreeList.OptionsFind.ShowClearButton = false;
            this.devicesTreeList.OptionsFind.ShowCloseButton = false;
            this.devicesTreeList.OptionsFind.ShowFindButton = false;
            this.devicesTreeList.OptionsMenu.EnableColumnMenu = false;
            this.devicesTreeList.OptionsMenu.EnableFooterMenu = false;
            this.devicesTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.devicesTreeList.OptionsSelection.MultiSelect = true;
            this.devicesTreeList.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.devicesTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.devicesTreeList.OptionsView.ShowColumns = false;
            this.devicesTreeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.devicesTreeList.OptionsView.ShowHorzLines = false;
            this.devicesTreeList.OptionsView.ShowIndicator = false;
            this.devicesTreeList.OptionsView.ShowVertLines = false;
            this.devicesTreeList.Size = new System.Drawing.Size(376, 194);
            this.devicesTreeList.TabIndex = 0;
            this.devicesTreeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.devicesTreeList_FilterNode);
            this.devicesTreeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.devicesTreeList_AfterCheckNode);
            this.devicesTreeList.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.devicesTreeList_CustomDrawColumnHeader);
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = Resources.VendorColumn;
            this.nameColumn.FieldName = "VendorColumn";
            this.nameColumn.MinWidth = 32;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 91;
            // 
            // valueColumn
            // 
            this.valueColumn.AppearanceCell.Options.UseTextOptions = true;
            this.valueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.valueColumn.Caption = "DeviceColumn";
            this.valueColumn.FieldName = "DeviceColumn";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 1;
            // 
            // DevicesImportAccessibleForm
            // 
            this.AcceptButton = this.importButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 266);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.devicesTreeList);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DevicesImportAccessibleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Strings.ImportDevicesTitle;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevicesImportAccessibleForm_FormClosing);
            this.Load += new System.EventHandler(this.DevicesImportAccessibleForm_Load);
            this.Shown += new System.EventHandler(this.DevicesImportAccessibleForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicesTreeList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
