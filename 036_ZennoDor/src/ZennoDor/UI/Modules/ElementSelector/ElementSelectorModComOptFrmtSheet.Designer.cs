using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
	public class ElementSelectorModComOptFrmtSheet : ModuleControl
	{
        private IContainer components;

        private TableLayoutPanel tblBasementControl;

        private DevExpress.XtraGrid.GridControl grdSources;

        private DevExpress.XtraGrid.Views.Grid.GridView grdSourcesGridView;

        private DevExpress.XtraGrid.Columns.GridColumn grdSourcesGridViewColumn1;

        private DevExpress.XtraGrid.Columns.GridColumn grdSourcesGridViewColumn2;

        private DevExpress.XtraGrid.Columns.GridColumn grdSourcesGridViewColumn4;

        private DevExpress.XtraGrid.Columns.GridColumn grdSourcesGridViewColumn3;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbSources;

        private static readonly string[] formatInFilesModeStrings = new string[5] { ResourceStrings.DecryptString("", 58888), ResourceStrings.DecryptString("", 57630), ResourceStrings.DecryptString("", 61828), ResourceStrings.DecryptString("", 58393), ResourceStrings.DecryptString("", 63106) };

        private static readonly string[] formatInPeriodMode = new string[5] { ResourceStrings.DecryptString("", 59074), ResourceStrings.DecryptString("", 59028), ResourceStrings.DecryptString("", 62331), ResourceStrings.DecryptString("", 58095), ResourceStrings.DecryptString("", 61155) };

        private LabelControl lcSourceName;

        private LabelControl lcShowSource;

        private ComboBoxEdit cbShowSource;

        private ComboBoxEdit cbFormatInPeriodMode;

        private LabelControl lcFormatInPeriodMode;

        private RepositoryItemComboBox cbFormatInFilesMode;

        public ElementSelectorModComOptFrmtSheet()
            : base()
        {
            InitializeComponent();
        }

        private void ElementSelectorModComOptFrmtSheet_Load(object sender, EventArgs e)
        {
            cbFormatInFilesMode.Items.AddRange(formatInFilesModeStrings);
            cbFormatInFilesMode.DropDownRows = formatInFilesModeStrings.Length;
            cbSources.Items.AddRange(formatInPeriodMode);
            cbSources.DropDownRows = formatInPeriodMode.Length;
        }

        private void ElementSelectorModComOptFrmtSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModDevComSettings modDevComSettings)
            {
                SourceParamsSource[] array = (SourceParamsSource[])grdSources.DataSource;
                int num = 0;
                while (num < array.Length)
                {
                    SourceParamsSource sourceParamsSource = array[num];
                    SourceParams sourceParams = modDevComSettings.sourcesParams[sourceParamsSource.Name];
                    sourceParams.formatInFilesMode = sourceParamsSource.FormatInFilesMode;
                    sourceParams.formatInPeriodMode = sourceParamsSource.FormatInPeriodMode;
                    sourceParams.show = sourceParamsSource.Show;
                    num++;
                }
            }
        }

        private void ElementSelectorModComOptFrmtSheet_GetControlSettings(object? sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModDevComSettings modDevComSettings)
            {
                SourceParamsSource[] array = new SourceParamsSource[modDevComSettings.sourcesParams.Count];
                int num = 0;
                using (Dictionary<string, SourceParams>.Enumerator enumerator = modDevComSettings.sourcesParams.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, SourceParams> current = enumerator.Current;
                        array[num++] = new SourceParamsSource(current.Key, current.Value.formatInFilesMode, current.Value.formatInPeriodMode, current.Value.show);
                    }
                }
                grdSources.DataSource = array;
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

        private void InitializeComponent()
        {
            tblBasementControl = new System.Windows.Forms.TableLayoutPanel();
            lcShowSource = new DevExpress.XtraEditors.LabelControl();
            cbShowSource = new DevExpress.XtraEditors.ComboBoxEdit();
            lcSourceName = new DevExpress.XtraEditors.LabelControl();
            cbFormatInPeriodMode = new DevExpress.XtraEditors.ComboBoxEdit();
            lcFormatInPeriodMode = new DevExpress.XtraEditors.LabelControl();
            grdSources = new DevExpress.XtraGrid.GridControl();
            grdSourcesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            grdSourcesGridViewColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            grdSourcesGridViewColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            cbFormatInFilesMode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            grdSourcesGridViewColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            cbSources = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            grdSourcesGridViewColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            tblBasementControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbShowSource.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbFormatInPeriodMode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdSources).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdSourcesGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbFormatInFilesMode).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbSources).BeginInit();
            SuspendLayout();
            ((System.Windows.Forms.Control)tblBasementControl).BackColor = System.Drawing.Color.Transparent;
            tblBasementControl.ColumnCount = 2;
            tblBasementControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            tblBasementControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
            tblBasementControl.Controls.Add(lcShowSource, 0, 3);
            tblBasementControl.Controls.Add(cbShowSource, 1, 2);
            tblBasementControl.Controls.Add(lcSourceName, 0, 2);
            tblBasementControl.Controls.Add(cbFormatInPeriodMode, 1, 1);
            tblBasementControl.Controls.Add(lcFormatInPeriodMode, 0, 1);
            tblBasementControl.Controls.Add(grdSources, 0, 0);
            ((System.Windows.Forms.Control)tblBasementControl).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)tblBasementControl).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)tblBasementControl).Name = ResourceStrings.DecryptString("", 62109);
            tblBasementControl.RowCount = 4;
            tblBasementControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140f));
            tblBasementControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
            tblBasementControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
            tblBasementControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            ((System.Windows.Forms.Control)tblBasementControl).Size = new System.Drawing.Size(360, 231);
            ((System.Windows.Forms.Control)tblBasementControl).TabIndex = 0;
            lcShowSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tblBasementControl.SetColumnSpan((System.Windows.Forms.Control)(object)lcShowSource, 2);
            ((System.Windows.Forms.Control)lcShowSource).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)lcShowSource).Location = new System.Drawing.Point(0, 188);
            ((System.Windows.Forms.Control)lcShowSource).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)lcShowSource).Name = ResourceStrings.DecryptString("", 63387);
            ((System.Windows.Forms.Control)lcShowSource).Size = new System.Drawing.Size(360, 20);
            ((System.Windows.Forms.Control)lcShowSource).TabIndex = 5;
            ((System.Windows.Forms.Control)lcShowSource).Text = ResourceStrings.DecryptString("", 60970);
            ((System.Windows.Forms.Control)cbShowSource).DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 63267), bs, ResourceStrings.DecryptString("", 62313), true));
            ((System.Windows.Forms.Control)cbShowSource).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)cbShowSource).Location = new System.Drawing.Point(260, 164);
            ((System.Windows.Forms.Control)cbShowSource).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)cbShowSource).Name = ResourceStrings.DecryptString("", 61986);
            cbShowSource.Properties.AutoComplete = false;
            cbShowSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            cbShowSource.Properties.Items.AddRange(new object[1] { ResourceStrings.DecryptString("", 57869) });
            cbShowSource.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            ((System.Windows.Forms.Control)cbShowSource).Size = new System.Drawing.Size(100, 20);
            ((System.Windows.Forms.Control)cbShowSource).TabIndex = 4;
            lcSourceName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            ((System.Windows.Forms.Control)lcSourceName).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)lcSourceName).Location = new System.Drawing.Point(0, 164);
            ((System.Windows.Forms.Control)lcSourceName).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)lcSourceName).Name = ResourceStrings.DecryptString("", 57671);
            ((System.Windows.Forms.Control)lcSourceName).Size = new System.Drawing.Size(260, 20);
            ((System.Windows.Forms.Control)lcSourceName).TabIndex = 3;
            ((System.Windows.Forms.Control)lcSourceName).Text = ResourceStrings.DecryptString("", 61758);
            ((System.Windows.Forms.Control)cbFormatInPeriodMode).DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 63267), bs, ResourceStrings.DecryptString("", 62265), true));
            ((System.Windows.Forms.Control)cbFormatInPeriodMode).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)cbFormatInPeriodMode).Location = new System.Drawing.Point(260, 140);
            ((System.Windows.Forms.Control)cbFormatInPeriodMode).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)cbFormatInPeriodMode).Name = ResourceStrings.DecryptString("", 58684);
            cbFormatInPeriodMode.Properties.AutoComplete = false;
            cbFormatInPeriodMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            cbFormatInPeriodMode.Properties.Items.AddRange(new object[7] { ResourceStrings.DecryptString("", 62635), ResourceStrings.DecryptString("", 60562), ResourceStrings.DecryptString("", 57948), ResourceStrings.DecryptString("", 58190), ResourceStrings.DecryptString("", 61206), ResourceStrings.DecryptString("", 58114), ResourceStrings.DecryptString("", 57382) });
            cbFormatInPeriodMode.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            ((System.Windows.Forms.Control)cbFormatInPeriodMode).Size = new System.Drawing.Size(100, 20);
            ((System.Windows.Forms.Control)cbFormatInPeriodMode).TabIndex = 2;
            lcFormatInPeriodMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            ((System.Windows.Forms.Control)lcFormatInPeriodMode).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)lcFormatInPeriodMode).Location = new System.Drawing.Point(0, 140);
            ((System.Windows.Forms.Control)lcFormatInPeriodMode).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)lcFormatInPeriodMode).Name = ResourceStrings.DecryptString("", 61917);
            ((System.Windows.Forms.Control)lcFormatInPeriodMode).Size = new System.Drawing.Size(260, 20);
            ((System.Windows.Forms.Control)lcFormatInPeriodMode).TabIndex = 1;
            ((System.Windows.Forms.Control)lcFormatInPeriodMode).Text = ResourceStrings.DecryptString("", 62917);
            tblBasementControl.SetColumnSpan((System.Windows.Forms.Control)(object)grdSources, 2);
            ((System.Windows.Forms.Control)grdSources).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)grdSources).Location = new System.Drawing.Point(0, 0);
            grdSources.MainView = grdSourcesGridView;
            ((System.Windows.Forms.Control)grdSources).Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            ((System.Windows.Forms.Control)grdSources).Name = ResourceStrings.DecryptString("", 59353);
            grdSources.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[2] { cbSources, cbFormatInFilesMode });
            ((System.Windows.Forms.Control)grdSources).Size = new System.Drawing.Size(360, 132);
            ((System.Windows.Forms.Control)grdSources).TabIndex = 0;
            grdSources.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1] { grdSourcesGridView });
            grdSourcesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[4] { grdSourcesGridViewColumn1, grdSourcesGridViewColumn2, grdSourcesGridViewColumn4, grdSourcesGridViewColumn3 });
            grdSourcesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            grdSourcesGridView.GridControl = grdSources;
            grdSourcesGridView.Name = ResourceStrings.DecryptString("", 58948);
            ((DevExpress.XtraGrid.Views.Base.ColumnViewOptionsBehavior)grdSourcesGridView.OptionsBehavior).EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            ((DevExpress.XtraGrid.Views.Base.ColumnViewOptionsBehavior)grdSourcesGridView.OptionsBehavior).FocusLeaveOnTab = true;
            grdSourcesGridView.OptionsCustomization.AllowColumnMoving = false;
            grdSourcesGridView.OptionsCustomization.AllowFilter = false;
            grdSourcesGridView.OptionsCustomization.AllowGroup = false;
            grdSourcesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            grdSourcesGridView.OptionsCustomization.AllowSort = false;
            grdSourcesGridView.OptionsMenu.EnableColumnMenu = false;
            grdSourcesGridView.OptionsMenu.EnableFooterMenu = false;
            grdSourcesGridView.OptionsMenu.EnableGroupPanelMenu = false;
            grdSourcesGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            grdSourcesGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            grdSourcesGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            grdSourcesGridView.OptionsNavigation.UseTabKey = false;
            grdSourcesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            grdSourcesGridView.OptionsView.ShowGroupPanel = false;
            grdSourcesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            grdSourcesGridView.OptionsView.ShowIndicator = false;
            grdSourcesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            grdSourcesGridViewColumn1.AppearanceHeader.Options.UseTextOptions = true;
            grdSourcesGridViewColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            grdSourcesGridViewColumn1.Caption = ResourceStrings.DecryptString("", 61791);
            grdSourcesGridViewColumn1.FieldName = ResourceStrings.DecryptString("", 59975);
            grdSourcesGridViewColumn1.Name = ResourceStrings.DecryptString("", 58525);
            grdSourcesGridViewColumn1.OptionsColumn.AllowEdit = false;
            grdSourcesGridViewColumn1.OptionsColumn.AllowSize = false;
            grdSourcesGridViewColumn1.OptionsColumn.FixedWidth = true;
            grdSourcesGridViewColumn1.Visible = true;
            grdSourcesGridViewColumn1.VisibleIndex = 0;
            grdSourcesGridViewColumn1.Width = 100;
            grdSourcesGridViewColumn2.AppearanceHeader.Options.UseTextOptions = true;
            grdSourcesGridViewColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            grdSourcesGridViewColumn2.Caption = ResourceStrings.DecryptString("", 58961);
            grdSourcesGridViewColumn2.ColumnEdit = cbFormatInFilesMode;
            grdSourcesGridViewColumn2.FieldName = ResourceStrings.DecryptString("", 58659);
            grdSourcesGridViewColumn2.Name = ResourceStrings.DecryptString("", 58102);
            grdSourcesGridViewColumn2.OptionsColumn.AllowSize = false;
            grdSourcesGridViewColumn2.Visible = true;
            grdSourcesGridViewColumn2.VisibleIndex = 1;
            grdSourcesGridViewColumn2.Width = 79;
            cbFormatInFilesMode.AutoHeight = false;
            cbFormatInFilesMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            cbFormatInFilesMode.Name = ResourceStrings.DecryptString("", 63150);
            grdSourcesGridViewColumn4.AppearanceHeader.Options.UseTextOptions = true;
            grdSourcesGridViewColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            grdSourcesGridViewColumn4.Caption = ResourceStrings.DecryptString("", 58583);
            grdSourcesGridViewColumn4.ColumnEdit = cbSources;
            grdSourcesGridViewColumn4.FieldName = ResourceStrings.DecryptString("", 62446);
            grdSourcesGridViewColumn4.Name = ResourceStrings.DecryptString("", 62206);
            grdSourcesGridViewColumn4.OptionsColumn.AllowSize = false;
            grdSourcesGridViewColumn4.Visible = true;
            grdSourcesGridViewColumn4.VisibleIndex = 2;
            grdSourcesGridViewColumn4.Width = 79;
            cbSources.AutoHeight = false;
            cbSources.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            cbSources.Name = ResourceStrings.DecryptString("", 63211);
            grdSourcesGridViewColumn3.AppearanceHeader.Options.UseTextOptions = true;
            grdSourcesGridViewColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            grdSourcesGridViewColumn3.Caption = ResourceStrings.DecryptString("", 62706);
            grdSourcesGridViewColumn3.FieldName = ResourceStrings.DecryptString("", 62706);
            grdSourcesGridViewColumn3.Name = ResourceStrings.DecryptString("", 63605);
            grdSourcesGridViewColumn3.OptionsColumn.AllowSize = false;
            grdSourcesGridViewColumn3.OptionsColumn.FixedWidth = true;
            grdSourcesGridViewColumn3.Visible = true;
            grdSourcesGridViewColumn3.VisibleIndex = 3;
            grdSourcesGridViewColumn3.Width = 100;
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.Controls.Add((System.Windows.Forms.Control)(object)tblBasementControl);
            base.Name = ResourceStrings.DecryptString("", 58134);
            base.Size = new System.Drawing.Size(360, 231);
            Text = ResourceStrings.DecryptString("", 63078);
            base.SetControlSettings += new GarraTix.ControlSettingsEventHandler(ElementSelectorModComOptFrmtSheet_SetControlSettings);
            base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(ElementSelectorModComOptFrmtSheet_GetControlSettings);
            base.Load += new System.EventHandler(ElementSelectorModComOptFrmtSheet_Load);
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            tblBasementControl.ResumeLayout(performLayout: false);
            tblBasementControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbShowSource.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbFormatInPeriodMode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdSources).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdSourcesGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbFormatInFilesMode).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbSources).EndInit();
            ResumeLayout(false);
        }
    }
}
