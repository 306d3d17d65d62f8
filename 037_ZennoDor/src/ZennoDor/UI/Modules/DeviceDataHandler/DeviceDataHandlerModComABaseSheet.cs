/*
 * A settings sheet that edits a ModComSettings object through two handlers wired in the
 * constructor. GetControlSettings checks one of four radio-style check boxes from the display
 * priority and loads each stored file path into a local list bound to the grid, after making the
 * path absolute against the shell's common data folder. SetControlSettings writes the checked
 * choice back and replaces the stored list with the local entries, made relative to that folder
 * again. The Add and Delete buttons change only the local list, so their edits reach the settings
 * object only when SetControlSettings runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

/// <inheritdoc />
public class DeviceDataHandlerModComABaseSheet : ModuleControl
{
    /// <summary>
    /// Local working list of file entries holding absolute paths; it becomes the grid's data source
    /// in GetControlSettings.
    /// </summary>
    private List<AddrSettings> addrSettings = new List<AddrSettings>();
    private System.ComponentModel.IContainer components;
    private OpenFileDialog loadSettingsDialog;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private DevExpress.XtraEditors.SpinEdit spSampleNsecs;
    private DevExpress.XtraLayout.LayoutControlItem spSampleNsecsItem;
    private OpenFileDialog selectFilesDialog;
    private DevExpress.XtraGrid.GridControl addrTrackingGrid;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraLayout.LayoutControlItem gridViewItem;
    private System.Windows.Forms.BindingSource modComSettingsBindingSource;
    private DevExpress.XtraGrid.Columns.GridColumn loadLocationColumn;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraLayout.LayoutControlItem addLayoutItem;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.LayoutControlItem deleteLayoutItem;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.CheckEdit rbByTypeName;
    private DevExpress.XtraEditors.CheckEdit rbByDescription;
    private DevExpress.XtraEditors.CheckEdit rbBySerialNumber;
    private DevExpress.XtraLayout.LayoutControlItem groupControlItem;
    private DevExpress.XtraEditors.CheckEdit cbGenerateHeaders;
    private DevExpress.XtraLayout.LayoutControlItem cbGenerateHeadersItem;
    private DevExpress.XtraEditors.CheckEdit rbByFriendlyName;
    public DeviceDataHandlerModComABaseSheet()
    {
        InitializeComponent();
        // Copies the settings object into the controls; a settings object of another type leaves
        // them untouched.
        GetControlSettings += (sender, cs) =>
        {
            var ms = cs.SettingsObject as ModComSettings;
            if (ms == null)
                return;
            // A priority other than the four handled values leaves every radio box in its
            // designed, unchecked state.
            switch (ms.ADisplayPriority)
            {
                case GarraTix.AddressDisplayPriority.SerialNumberOnly: rbBySerialNumber.Checked = true; break;
                case GarraTix.AddressDisplayPriority.DescriptionOnly: rbByDescription.Checked = true; break;
                case GarraTix.AddressDisplayPriority.TypeNameOnly: rbByTypeName.Checked = true; break;
                case GarraTix.AddressDisplayPriority.FriendlyName: rbByFriendlyName.Checked = true; break;
            }

            var ss = cs.ShellProvider;
            for (int i = 0; i < ms.addrSettings.Count; i++)
            {
                // Stored paths are relative to the common data folder; expanding them lets the
                // grid and the file dialog work with full paths.
                string s = ss.GetAbsoluteFileName(ss.CommonDataFolder, ms.addrSettings[i].Aga2Location, false);
                addrSettings.Add(new AddrSettings(s));
            }

            modComSettingsBindingSource.DataSource = addrSettings;
        };
        // Copies the controls back into the settings object; if no radio box is checked,
        // ADisplayPriority keeps its previous value.
        SetControlSettings += (sender, cs) =>
        {
            var ms = cs.SettingsObject as ModComSettings;
            if (ms == null)
                return;
            if (rbBySerialNumber.Checked)
                ms.ADisplayPriority = GarraTix.AddressDisplayPriority.SerialNumberOnly;
            else if (rbByDescription.Checked)
                ms.ADisplayPriority = GarraTix.AddressDisplayPriority.DescriptionOnly;
            else if (rbByTypeName.Checked)
                ms.ADisplayPriority = GarraTix.AddressDisplayPriority.TypeNameOnly;
            else if (rbByFriendlyName.Checked)
                ms.ADisplayPriority = GarraTix.AddressDisplayPriority.FriendlyName;
            var ss = cs.ShellProvider;
            // Removing from the last index down keeps each remaining index valid while the list
            // shrinks, emptying the stored list in place.
            for (int i = ms.addrSettings.Count - 1; i >= 0; i--)
            {
                ms.addrSettings.RemoveAt(i);
            }

            for (int i = 0; i < addrSettings.Count; i++)
            {
                // Paths are stored relative to the common data folder, reversing the expansion
                // done in GetControlSettings.
                string s = ss.GetRelativeFileName(ss.CommonDataFolder, addrSettings[i].Aga2Location, true);
                ms.addrSettings.Add(new AddrSettings(s));
            }
        };
    }

    private void BtnAdd_Click(object sender, EventArgs e)
    {
        // Opens the dialog at the focused row's folder and file, or at the common data folder when
        // no row is focused or its path is empty.
        var focusedRow = gridView.GetFocusedRow() as AddrSettings;
        string initialFileName = focusedRow == null ? string.Empty : focusedRow.Aga2Location;
        if (string.IsNullOrEmpty(initialFileName))
            selectFilesDialog.InitialDirectory = Path.Combine(global::ZennoDor.Classes.GlobalSettings.commonDataFolder, "");
        else
            selectFilesDialog.InitialDirectory = Path.GetDirectoryName(initialFileName);
        selectFilesDialog.FileName = Path.GetFileName(initialFileName);
        if (selectFilesDialog.ShowDialog() != DialogResult.OK)
            return;

        // The grid is refreshed only when at least one new path was added.
        if (AddFilesToGrid(selectFilesDialog.FileNames))
            gridView.RefreshData();
    }

    private void BtnDelete_Click(object sender, EventArgs e)
    {
        // Removes the focused row's entry from the local list; with no focused row nothing
        // happens.
        var row = gridView.GetFocusedRow() as AddrSettings;
        if (row != null)
            if (addrSettings.Remove(row))
                gridView.RefreshData();
    }

    /// <summary>
    /// Appends each path not already listed and returns true if any was added; null input returns
    /// false. Example: with C:\A\x.aga2 listed, picking c:\a\X.AGA2 and C:\A\y.aga2 adds only the
    /// second and returns true.
    /// </summary>
    private bool AddFilesToGrid(string[] files)
    {
        bool result = false;
        if (files == null)
            return result;
        for (int i = 0; i < files.Length; i++)
        {
            // Lower-casing both sides makes the duplicate check ignore case, yet the path is
            // stored with its original casing; paths added earlier in the same call also count as
            // duplicates.
            string f = files[i].ToLower();
            int k;
            for (k = 0; k < addrSettings.Count; k++)
                if (addrSettings[k].Aga2Location.ToLower() == f)
                    break;
            // k equals the count only when the inner loop found no match.
            if (k == addrSettings.Count)
            {
                addrSettings.Add(new AddrSettings(files[i]));
                result = true;
            }
        }

        return result;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Disposes the container and the components registered with it, such as the binding
        // source, before the base control cleans up.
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cbGenerateHeaders = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.rbByFriendlyName = new DevExpress.XtraEditors.CheckEdit();
            this.rbByTypeName = new DevExpress.XtraEditors.CheckEdit();
            this.rbByDescription = new DevExpress.XtraEditors.CheckEdit();
            this.rbBySerialNumber = new DevExpress.XtraEditors.CheckEdit();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.addrTrackingGrid = new DevExpress.XtraGrid.GridControl();
            this.modComSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.loadLocationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.spSampleNsecs = new DevExpress.XtraEditors.SpinEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridViewItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.addLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.deleteLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbGenerateHeadersItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spSampleNsecsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loadSettingsDialog = new System.Windows.Forms.OpenFileDialog();
            this.selectFilesDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGenerateHeaders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbByFriendlyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbByTypeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbByDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBySerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrTrackingGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modComSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSampleNsecs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGenerateHeadersItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSampleNsecsItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.cbGenerateHeaders);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Controls.Add(this.btnAdd);
            this.layoutControl1.Controls.Add(this.btnDelete);
            this.layoutControl1.Controls.Add(this.addrTrackingGrid);
            this.layoutControl1.Controls.Add(this.spSampleNsecs);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(758, 79, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(632, 374);
            this.layoutControl1.TabIndex = 0;
            // 
            // cbGenerateHeaders
            // 
            this.cbGenerateHeaders.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.Decrypt("", 61236), true));
            this.cbGenerateHeaders.Location = new System.Drawing.Point(2, 160);
            this.cbGenerateHeaders.Name = "cbGenerateHeaders";
            this.cbGenerateHeaders.Properties.Caption = "Forced Startup Header Generation";
            this.cbGenerateHeaders.Size = new System.Drawing.Size(628, 20);
            this.cbGenerateHeaders.StyleController = this.layoutControl1;
            this.cbGenerateHeaders.TabIndex = 2;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.rbByFriendlyName);
            this.groupControl1.Controls.Add(this.rbByTypeName);
            this.groupControl1.Controls.Add(this.rbByDescription);
            this.groupControl1.Controls.Add(this.rbBySerialNumber);
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Padding = new System.Windows.Forms.Padding(8);
            this.groupControl1.Size = new System.Drawing.Size(628, 130);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Device display mode";
            // 
            // rbByFriendlyName
            // 
            this.rbByFriendlyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbByFriendlyName.Location = new System.Drawing.Point(10, 100);
            this.rbByFriendlyName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.rbByFriendlyName.Name = "rbByFriendlyName";
            this.rbByFriendlyName.Properties.Caption = "Friendly Name";
            this.rbByFriendlyName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbByFriendlyName.Properties.RadioGroupIndex = 0;
            this.rbByFriendlyName.Size = new System.Drawing.Size(608, 19);
            this.rbByFriendlyName.TabIndex = 3;
            this.rbByFriendlyName.TabStop = false;
            // 
            // rbByTypeName
            // 
            this.rbByTypeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbByTypeName.Location = new System.Drawing.Point(10, 76);
            this.rbByTypeName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.rbByTypeName.Name = "rbByTypeName";
            this.rbByTypeName.Properties.Caption = "Type name";
            this.rbByTypeName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbByTypeName.Properties.RadioGroupIndex = 0;
            this.rbByTypeName.Size = new System.Drawing.Size(608, 19);
            this.rbByTypeName.TabIndex = 2;
            this.rbByTypeName.TabStop = false;
            // 
            // rbByDescription
            // 
            this.rbByDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbByDescription.Location = new System.Drawing.Point(10, 52);
            this.rbByDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.rbByDescription.Name = "rbByDescription";
            this.rbByDescription.Properties.Caption = "Description";
            this.rbByDescription.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbByDescription.Properties.RadioGroupIndex = 0;
            this.rbByDescription.Size = new System.Drawing.Size(608, 19);
            this.rbByDescription.TabIndex = 1;
            this.rbByDescription.TabStop = false;
            // 
            // rbBySerialNumber
            // 
            this.rbBySerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbBySerialNumber.Location = new System.Drawing.Point(10, 28);
            this.rbBySerialNumber.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.rbBySerialNumber.Name = "rbBySerialNumber";
            this.rbBySerialNumber.Properties.Caption = "Serial number";
            this.rbBySerialNumber.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbBySerialNumber.Properties.RadioGroupIndex = 0;
            this.rbBySerialNumber.Size = new System.Drawing.Size(608, 19);
            this.rbBySerialNumber.TabIndex = 0;
            this.rbBySerialNumber.TabStop = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(2, 344);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(144, 28);
            this.btnAdd.StyleController = this.layoutControl1;
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(150, 344);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(144, 28);
            this.btnDelete.StyleController = this.layoutControl1;
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // addrTrackingGrid
            // 
            this.addrTrackingGrid.DataSource = this.modComSettingsBindingSource;
            this.addrTrackingGrid.Location = new System.Drawing.Point(2, 183);
            this.addrTrackingGrid.MainView = this.gridView;
            this.addrTrackingGrid.Name = "addrTrackingGrid";
            this.addrTrackingGrid.Size = new System.Drawing.Size(628, 157);
            this.addrTrackingGrid.TabIndex = 3;
            this.addrTrackingGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.loadLocationColumn});
            this.gridView.GridControl = this.addrTrackingGrid;
            this.gridView.Name = "gridView";
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // loadLocationColumn
            // 
            this.loadLocationColumn.Caption = "Device Project";
            this.loadLocationColumn.FieldName = "Aga2Location";
            this.loadLocationColumn.Name = "loadLocationColumn";
            this.loadLocationColumn.OptionsColumn.AllowEdit = false;
            this.loadLocationColumn.Visible = true;
            this.loadLocationColumn.VisibleIndex = 0;
            // 
            // spSampleNsecs
            // 
            this.spSampleNsecs.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SampleNSecs", true));
            this.spSampleNsecs.Location = new System.Drawing.Point(189, 136);
            this.spSampleNsecs.MaximumSize = new System.Drawing.Size(60, 0);
            this.spSampleNsecs.Name = "spSampleNsecs";
            this.spSampleNsecs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spSampleNsecs.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spSampleNsecs.Properties.IsFloatValue = false;
            this.spSampleNsecs.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spSampleNsecs.Properties.Mask.EditMask = "#0000 msec";
            this.spSampleNsecs.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spSampleNsecs.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spSampleNsecs.Size = new System.Drawing.Size(60, 20);
            this.spSampleNsecs.StyleController = this.layoutControl1;
            this.spSampleNsecs.TabIndex = 1;
            this.spSampleNsecs.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridViewItem,
            this.addLayoutItem,
            this.emptySpaceItem1,
            this.deleteLayoutItem,
            this.groupControlItem,
            this.spSampleNsecsItem,
            this.cbGenerateHeadersItem});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(632, 374);
            this.Root.CustomizationFormText = "Root";
            this.Root.TextVisible = false;
            // 
            // gridViewItem
            // 
            this.gridViewItem.Control = this.addrTrackingGrid;
            this.gridViewItem.Location = new System.Drawing.Point(0, 181);
            this.gridViewItem.Name = "gridViewItem";
            this.gridViewItem.Size = new System.Drawing.Size(632, 161);
            this.gridViewItem.TextSize = new System.Drawing.Size(0, 0);
            this.gridViewItem.TextVisible = false;
            // 
            // addLayoutItem
            // 
            this.addLayoutItem.Control = this.btnAdd;
            this.addLayoutItem.Location = new System.Drawing.Point(0, 342);
            this.addLayoutItem.MaxSize = new System.Drawing.Size(148, 32);
            this.addLayoutItem.MinSize = new System.Drawing.Size(148, 32);
            this.addLayoutItem.Name = "addLayoutItem";
            this.addLayoutItem.Size = new System.Drawing.Size(148, 32);
            this.addLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.addLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.addLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(296, 342);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(336, 32);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // deleteLayoutItem
            // 
            this.deleteLayoutItem.Control = this.btnDelete;
            this.deleteLayoutItem.Location = new System.Drawing.Point(148, 342);
            this.deleteLayoutItem.MaxSize = new System.Drawing.Size(148, 32);
            this.deleteLayoutItem.MinSize = new System.Drawing.Size(148, 32);
            this.deleteLayoutItem.Name = "deleteLayoutItem";
            this.deleteLayoutItem.Size = new System.Drawing.Size(148, 32);
            this.deleteLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.deleteLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.deleteLayoutItem.TextVisible = false;
            // 
            // cbGenerateHeadersItem
            // 
            this.cbGenerateHeadersItem.Control = this.cbGenerateHeaders;
            this.cbGenerateHeadersItem.Location = new System.Drawing.Point(0, 158);
            this.cbGenerateHeadersItem.MaxSize = new System.Drawing.Size(0, 23);
            this.cbGenerateHeadersItem.MinSize = new System.Drawing.Size(191, 23);
            this.cbGenerateHeadersItem.Name = "cbGenerateHeadersItem";
            this.cbGenerateHeadersItem.Size = new System.Drawing.Size(632, 23);
            this.cbGenerateHeadersItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cbGenerateHeadersItem.TextSize = new System.Drawing.Size(0, 0);
            this.cbGenerateHeadersItem.TextVisible = false;
            // 
            // groupControlItem
            // 
            this.groupControlItem.Control = this.groupControl1;
            this.groupControlItem.Location = new System.Drawing.Point(0, 0);
            this.groupControlItem.MaxSize = new System.Drawing.Size(0, 134);
            this.groupControlItem.MinSize = new System.Drawing.Size(5, 134);
            this.groupControlItem.Name = "groupControlItem";
            this.groupControlItem.Size = new System.Drawing.Size(632, 134);
            this.groupControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.groupControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.groupControlItem.TextVisible = false;
            // 
            // spSampleNsecsItem
            // 
            this.spSampleNsecsItem.Control = this.spSampleNsecs;
            this.spSampleNsecsItem.Location = new System.Drawing.Point(0, 134);
            this.spSampleNsecsItem.MaxSize = new System.Drawing.Size(0, 24);
            this.spSampleNsecsItem.MinSize = new System.Drawing.Size(232, 24);
            this.spSampleNsecsItem.Name = "spSampleNsecsItem";
            this.spSampleNsecsItem.Size = new System.Drawing.Size(632, 24);
            this.spSampleNsecsItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.spSampleNsecsItem.Text = "Sample Rate, msecs:";
            this.spSampleNsecsItem.TextSize = new System.Drawing.Size(175, 13);
            // 
            // loadSettingsDialog
            // 
            this.loadSettingsDialog.Filter = "XML Files|*.xml|All Files|*.*";
            // 
            // selectFilesDialog
            // 
            this.selectFilesDialog.Filter = "Agility 2 project|*.aga2|All Files|*.*";
            this.selectFilesDialog.Multiselect = true;
            // 
            // DeviceDataHandlerModComABaseSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Name = "DeviceDataHandlerModComABaseSheet";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(632, 374);
            this.Text = "Module settings";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbGenerateHeaders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbByFriendlyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbByTypeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbByDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBySerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrTrackingGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modComSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSampleNsecs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSampleNsecsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGenerateHeadersItem)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion DesignerGeneratedCode
}
