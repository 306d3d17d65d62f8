/*
 * Shows online map providers in a grouped grid where each provider can be switched on or off and
 * given a personal key, and edits the download thread count and the disk-write flag. On load, the
 * incoming settings are copied, the provider list is rebuilt through BackgroundMapPanel, and each
 * provider gets an icon index matched by MasterName before the list is bound to the grid. On
 * store, the held list and both editor values are written back to the host's object, then the keys
 * are copied and saved. Grid events keep the group captions and key-column editability in step
 * with the rows.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Maler;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JallaDex.UI;

/// <inheritdoc />
public class ucModuleCommonInternetMaps : ModuleControl
{
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Working copy that the grid binds to, so grid edits land in its list; it is replaced on every
    /// load.
    /// </summary>
    setModuleCommon mySettings = new setModuleCommon();

    /// <inheritdoc />
    public ucModuleCommonInternetMaps()
    {
        InitializeComponent();

        // By what the handlers do, GetControlSettings fills the editors from the host's object and
        // SetControlSettings writes the editors back into it.
        SetControlSettings += uc_SetControlSettings;
        GetControlSettings += uc_GetControlSettings;
    }

    void uc_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        // Objects of any other type are ignored and the editors keep their previous state.
        if (!(e.SettingsObject is setModuleCommon set)) return;

        mySettings = new setModuleCommon(set);
        mySettings.OnLineListMap = BackgroundMapPanel.BuildMapInfoList(mySettings.OnLineListMap, ((IZennoDor)e.ShellProvider).TwoLetterLang);

        ImageComboBoxItemCollection myImageCollection = repositoryItemImageComboBox1.Items;
        foreach (ClassWithGeneralInformationMap iMap in mySettings.OnLineListMap)
        {
            // Each provider is matched to an existing combo item by MasterName, so providers with
            // the same MasterName share one index and one grid group; for example, with items "A"
            // and "B" present, a first "C" becomes item 2 and a later "C" reuses 2.
            bool flag = true;
            var j = 0;
            while (j < myImageCollection.Count)
            {
                if (myImageCollection[j].Description == iMap.MasterName)
                {
                    iMap.IndexImageMap = j;
                    flag = false;
                    break;
                }
                j++;
            }
            if (flag)
            {
                imageCollection1.AddImage(iMap.imageMap);
                // The new item's value and image index are both the current item count, so it
                // shows the image at that position in imageCollection1.
                int newindex = myImageCollection.Count;
                myImageCollection.Add(new ImageComboBoxItem(iMap.MasterName, newindex, newindex));
                iMap.IndexImageMap = newindex;
            }
        }

        gridControl1.DataSource = mySettings.OnLineListMap;
        checkEdit1.Checked = mySettings.IsEnabledWriteToHdd;
        spinEdit1.Value = mySettings.numberOfThreadsDownload;
    }

    void uc_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        if (!(e.SettingsObject is setModuleCommon set)) return;
        // A null working list is not written, which leaves the host's list in place.
        if (mySettings.OnLineListMap != null) set.OnLineListMap = mySettings.OnLineListMap;
        // The spin editor holds a decimal limited to 1..20 with a whole-number mask.
        set.numberOfThreadsDownload = Convert.ToInt32(spinEdit1.Value);
        set.IsEnabledWriteToHdd = checkEdit1.Checked;
        // Keys are copied from the edited list before the save so the file gets the current
        // values.
        BackgroundMapPanel.CopyApiKeys(mySettings.OnLineListMap);
        BackgroundMapPanel.TrySaveApiKeyFile(((IZennoDor)e.ShellProvider).UserDataFolder, (IZennoDor)e.ShellProvider);
    }

    #region Управление Картами

    /// <summary>
    /// Counts the group's children: checked parent-type rows are enabled, checked other rows are
    /// disabled, and every non-parent row adds to disabledwerechecked. With 2 checked parent rows,
    /// 1 checked and 1 unchecked other row, the caption is "Name: Enabled: 2, Disabled: 1 (…)";
    /// with nothing checked it says no servers are active. The name comes from the last child read.
    /// </summary>
    private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
    {
        GridView view = (GridView)sender;
        var Hgri = (GridGroupRowInfo)e.Info;
        var cc = view.GetChildRowCount(Hgri.RowHandle);
        int enabled = 0, disabled = 0, disabledwerechecked = 0;
        ClassWithGeneralInformationMap iMap = null;
        for (var k = 0; k < cc; k++)
        {
            iMap = view.GetRow(view.GetChildRowHandle(Hgri.RowHandle, k)) as ClassWithGeneralInformationMap;
            if (iMap!.bUseMap)
            {
                if (BackgroundMapPanel.IsParentMapType(iMap.TypeOnLineMap)) enabled++;
                else
                {
                    disabled++;
                    disabledwerechecked++;
                }
            }
            else
            {
                if (!BackgroundMapPanel.IsParentMapType(iMap.TypeOnLineMap)) disabledwerechecked++;
            }
        }

        if (enabled + disabled > 0)
        {
            if (disabledwerechecked > 0)
                Hgri.GroupText = string.Format("{0}: Enabled: {1}, Disabled: {2} (Included used personal key)", iMap!.MasterName, enabled, disabled);
            else
                Hgri.GroupText = string.Format("{0}: Enabled: {1}", iMap.MasterName, enabled);
            return;
        }
        Hgri.GroupText = "There are no active card servers " + iMap!.MasterName;
    }

    /// <summary>
    /// Writes the checkbox value into the row while it is still changing and redraws the parent
    /// group row, so the caption counts update at once.
    /// </summary>
    private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        if (e.Column != gridColumn1) return;
        GridView view = (GridView)sender;
        ClassWithGeneralInformationMap row = (ClassWithGeneralInformationMap)view.GetRow(e.RowHandle);
        row.bUseMap = (bool)e.Value;
        view.RefreshRow(view.GetParentRowHandle(e.RowHandle));
    }

    private void grid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        // Negative handles are group rows; returning leaves the key column's edit setting
        // unchanged.
        if (e.FocusedRowHandle < 0) return;
        GridView view = (GridView)sender;
        var row = view.GetRow(e.FocusedRowHandle) as ClassWithGeneralInformationMap;
        bool flag = true;
        if (row is not null)
        {
            flag= false;
            // Whether a key may be typed depends on the row's position in the working list.
            gridColumn5.OptionsColumn.AllowEdit = BackgroundMapPanel.IsPersonalKeyAllowed(mySettings.OnLineListMap.IndexOf(row));
        }
        if(flag) gridColumn5.OptionsColumn.AllowEdit = false;

    }


        #endregion

        #region НЕ ТРОГАТЬ!
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
    {
        // The container owns the components created with it, including imageCollection1.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Grid is grouped by one column, gridColumn7 on IndexImageMap, sorted ascending, so each group
    /// holds the providers sharing an icon index.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucModuleCommonInternetMaps));
        gridControl1 = new DevExpress.XtraGrid.GridControl();
        gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
        gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
        gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        imageCollection1 = new DevExpress.Utils.ImageCollection(components);
        repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
        splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
        checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
        labelControl1 = new DevExpress.XtraEditors.LabelControl();
        spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
        ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemHyperLinkEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemImageComboBox1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)imageCollection1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel1).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel2).BeginInit();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).BeginInit();
        SuspendLayout();
        // 
        // gridControl1
        // 
        gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        gridControl1.Location = new System.Drawing.Point(0, 0);
        gridControl1.MainView = gridView1;
        gridControl1.Name = "gridControl1";
        gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemLookUpEdit1, repositoryItemPictureEdit1, repositoryItemHyperLinkEdit1, repositoryItemImageComboBox1, repositoryItemTextEdit1 });
        gridControl1.Size = new System.Drawing.Size(753, 376);
        gridControl1.TabIndex = 0;
        gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
        // 
        // gridView1
        // 
        gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2, gridColumn3, gridColumn6, gridColumn5, gridColumn4, gridColumn7 });
        gridView1.GridControl = gridControl1;
        gridView1.GroupCount = 1;
        gridView1.Name = "gridView1";
        gridView1.OptionsView.ShowGroupPanel = false;
        gridView1.OptionsView.ShowIndicator = false;
        gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gridColumn7, DevExpress.Data.ColumnSortOrder.Ascending) });
        gridView1.CustomDrawGroupRow += gridView1_CustomDrawGroupRow;
        gridView1.FocusedRowChanged += grid_FocusedRowChanged;
        gridView1.CellValueChanging += gridView1_CellValueChanging;
        // 
        // gridColumn1
        // 
        gridColumn1.ColumnEdit = repositoryItemCheckEdit1;
        gridColumn1.FieldName = "bUseMap";
        gridColumn1.Name = "gridColumn1";
        gridColumn1.OptionsColumn.AllowMove = false;
        gridColumn1.OptionsColumn.AllowSize = false;
        gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumn1.OptionsColumn.FixedWidth = true;
        gridColumn1.OptionsColumn.ShowCaption = false;
        gridColumn1.OptionsFilter.AllowFilter = false;
        gridColumn1.ToolTip = "Use map/No use";
        gridColumn1.Visible = true;
        gridColumn1.VisibleIndex = 0;
        gridColumn1.Width = 41;
        // 
        // repositoryItemCheckEdit1
        // 
        repositoryItemCheckEdit1.AutoHeight = false;
        repositoryItemCheckEdit1.Caption = "Check";
        repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
        // 
        // gridColumn2
        // 
        gridColumn2.Caption = "Name";
        gridColumn2.FieldName = "Name";
        gridColumn2.Name = "gridColumn2";
        gridColumn2.OptionsColumn.AllowEdit = false;
        gridColumn2.OptionsColumn.AllowMove = false;
        gridColumn2.OptionsColumn.AllowSize = false;
        gridColumn2.OptionsColumn.FixedWidth = true;
        gridColumn2.OptionsFilter.AllowFilter = false;
        gridColumn2.ToolTip = "Name";
        gridColumn2.Visible = true;
        gridColumn2.VisibleIndex = 1;
        gridColumn2.Width = 210;
        // 
        // gridColumn3
        // 
        gridColumn3.Caption = "CTRL";
        gridColumn3.FieldName = "TypeOnLineMap";
        gridColumn3.Name = "gridColumn3";
        gridColumn3.OptionsColumn.AllowEdit = false;
        gridColumn3.OptionsColumn.AllowMove = false;
        gridColumn3.OptionsFilter.AllowFilter = false;
        // 
        // gridColumn6
        // 
        gridColumn6.Caption = "Link";
        gridColumn6.ColumnEdit = repositoryItemHyperLinkEdit1;
        gridColumn6.FieldName = "Link";
        gridColumn6.Name = "gridColumn6";
        gridColumn6.OptionsColumn.AllowMove = false;
        gridColumn6.OptionsColumn.AllowSize = false;
        gridColumn6.OptionsColumn.FixedWidth = true;
        gridColumn6.OptionsFilter.AllowFilter = false;
        gridColumn6.ToolTip = "Link";
        gridColumn6.Visible = true;
        gridColumn6.VisibleIndex = 2;
        gridColumn6.Width = 180;
        // 
        // repositoryItemHyperLinkEdit1
        // 
        repositoryItemHyperLinkEdit1.AutoHeight = false;
        repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
        repositoryItemHyperLinkEdit1.ReadOnly = true;
        repositoryItemHyperLinkEdit1.SingleClick = true;
        repositoryItemHyperLinkEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        // 
        // gridColumn5
        // 
        gridColumn5.Caption = "Personal Key";
        gridColumn5.ColumnEdit = repositoryItemTextEdit1;
        gridColumn5.FieldName = "PersonalKey";
        gridColumn5.Name = "gridColumn5";
        gridColumn5.OptionsColumn.AllowMove = false;
        gridColumn5.OptionsFilter.AllowFilter = false;
        gridColumn5.ToolTip = "Personal Key";
        gridColumn5.Visible = true;
        gridColumn5.VisibleIndex = 3;
        gridColumn5.Width = 179;
        // 
        // repositoryItemTextEdit1
        // 
        repositoryItemTextEdit1.AutoHeight = false;
        repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
        // 
        // gridColumn4
        // 
        gridColumn4.Caption = "Icon";
        gridColumn4.ColumnEdit = repositoryItemLookUpEdit1;
        gridColumn4.Name = "gridColumn4";
        gridColumn4.OptionsColumn.AllowMove = false;
        gridColumn4.OptionsColumn.AllowSize = false;
        gridColumn4.OptionsColumn.FixedWidth = true;
        gridColumn4.OptionsFilter.AllowFilter = false;
        gridColumn4.Width = 100;
        // 
        // repositoryItemLookUpEdit1
        // 
        repositoryItemLookUpEdit1.AutoHeight = false;
        repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
        repositoryItemLookUpEdit1.NullText = "Icon";
        // 
        // gridColumn7
        // 
        gridColumn7.ColumnEdit = repositoryItemImageComboBox1;
        gridColumn7.FieldName = "IndexImageMap";
        gridColumn7.Name = "gridColumn7";
        gridColumn7.OptionsColumn.AllowMove = false;
        gridColumn7.OptionsFilter.AllowFilter = false;
        gridColumn7.Visible = true;
        gridColumn7.VisibleIndex = 7;
        // 
        // repositoryItemImageComboBox1
        // 
        repositoryItemImageComboBox1.AutoHeight = false;
        repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        repositoryItemImageComboBox1.Name = "imageRepositoryItemComboBox";
        repositoryItemImageComboBox1.SmallImages = imageCollection1;
        // 
        // imageCollection1
        // 
        imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
        // 
        // repositoryItemPictureEdit1
        // 
        repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
        repositoryItemPictureEdit1.ReadOnly = true;
        repositoryItemPictureEdit1.ShowMenu = false;
        // 
        // splitContainer
        // 
        splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
        splitContainer.Horizontal = false;
        splitContainer.IsSplitterFixed = true;
        splitContainer.Location = new System.Drawing.Point(0, 0);
        splitContainer.Name = "splitContainerControl1";
        splitContainer.Panel1.Controls.Add(gridControl1);
        splitContainer.Panel2.Controls.Add(checkEdit1);
        splitContainer.Panel2.Controls.Add(labelControl1);
        splitContainer.Panel2.Controls.Add(spinEdit1);
        splitContainer.Panel2.MinSize = 40;
        splitContainer.Size = new System.Drawing.Size(753, 426);
        splitContainer.SplitterPosition = 40;
        splitContainer.TabIndex = 1;
        // 
        // checkEdit1
        // 
        checkEdit1.Location = new System.Drawing.Point(297, 10);
        checkEdit1.Name = "checkEdit1";
        checkEdit1.Properties.Caption = "Enable writing the downloaded maps to disk";
        checkEdit1.Size = new System.Drawing.Size(257, 20);
        checkEdit1.TabIndex = 4;
        // 
        // labelControl1
        // 
        labelControl1.Location = new System.Drawing.Point(3, 13);
        labelControl1.Name = "labelControl1";
        labelControl1.Size = new System.Drawing.Size(153, 13);
        labelControl1.TabIndex = 3;
        labelControl1.Text = "Maximum number of streams:";
        // 
        // spinEdit1
        // 
        spinEdit1.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        spinEdit1.Location = new System.Drawing.Point(162, 10);
        spinEdit1.Name = "spinEdit1";
        spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        spinEdit1.Properties.Mask.EditMask = "n0";
        spinEdit1.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
        spinEdit1.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        spinEdit1.Size = new System.Drawing.Size(100, 20);
        spinEdit1.TabIndex = 2;
        // 
        // ucModuleCommonInternetMaps
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(splitContainer);
        Name = "ucModuleCommonInternetMaps";
        Size = new System.Drawing.Size(753, 426);
        Text = "Map providers";
        ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemHyperLinkEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemImageComboBox1).EndInit();
        ((System.ComponentModel.ISupportInitialize)imageCollection1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel1).EndInit();
        splitContainer.Panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel2).EndInit();
        splitContainer.Panel2.ResumeLayout(false);
        splitContainer.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).EndInit();
        ResumeLayout(false);
    }

    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.SpinEdit spinEdit1;
    private DevExpress.XtraEditors.CheckEdit checkEdit1;
    /// <summary>
    /// Bound to IndexImageMap and drawn through the image combo, which supplies each group's icon.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
    private DevExpress.Utils.ImageCollection imageCollection1;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
    internal DevExpress.XtraEditors.SplitContainerControl splitContainer;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;

    #endregion
}
